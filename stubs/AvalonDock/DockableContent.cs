// Stand-in for AvalonDock's DockableContent: the container of a docked pad, with its title.
using System.Windows.Controls;

namespace AvalonDock
{
    public class DockableContent : ContentControl
    {
        public string Title { get; set; }
    }
}
