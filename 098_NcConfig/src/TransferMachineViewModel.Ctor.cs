namespace NcConfig
{
    public partial class TransferMachineViewModel
    {
        /// <summary>The component of the given name (BasicAddin reads its Port.xml/NcprogStub.xml beside this DLL).</summary>
        private TransferMachineViewModel(string name) : base(name)
        {
        }
    }
}
