namespace NcConfig
{
    public partial class WiringDiagramViewModel
    {
        /// <summary>The component of the given name (BasicAddin reads its Port.xml/NcprogStub.xml beside this DLL).</summary>
        private WiringDiagramViewModel(string name) : base(name)
        {
        }
    }
}
