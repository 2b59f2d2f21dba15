namespace NcConfig
{
    public partial class LabelViewModel
    {
        /// <summary>The component of the given name (BasicAddin reads its Port.xml/NcprogStub.xml beside this DLL).</summary>
        private LabelViewModel(string name) : base(name)
        {
        }
    }
}
