/*
 * Pairs a reference path, fixed at construction, with a settable item it is attached to.
 */
namespace NcConfig.ConfigHelper
{
    public class PhoenixReference : IPhoenixReference
    {
        public PhoenixReference(string refPath)
        {
            RefPath = refPath;
        }

        public string RefPath { get;private set; }
        public IPhoenixItem DockItem { get; set; }
    }
}
