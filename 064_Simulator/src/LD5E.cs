namespace Simulator
{
    /// <summary>
    /// LD5E board, the model 069 starts as "LambdaSimulator.exe LD5E": the LD5E-08 board's packages
    /// under the LD5E name.
    /// </summary>
    class LD5E : LD5E_08
    {
        public LD5E(int numofAxes, int numofInPorts, int numofOutPorts, int numofHandWheels, int numofAVCs)
            : base(numofAxes, numofInPorts, numofOutPorts, numofHandWheels, numofAVCs)
        {
            SetName("LD5E\0\0\0\0");
        }
    }
}
