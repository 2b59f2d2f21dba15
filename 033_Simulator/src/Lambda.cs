namespace Simulator
{
    /// <summary>LD3S board of Lambda3SSimulator.exe: 3 axes, 7 inputs, 5 outputs on the LD5S's packages.</summary>
    public class Lambda : LD5S
    {
        public Lambda() : base(3, 7, 5, 1, 1)
        {
            SetName("LD3S");
        }
    }
}
