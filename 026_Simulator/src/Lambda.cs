namespace Simulator
{
    /// <summary>LD21A board: the LD20A's (PCL6045) packages under its own name.</summary>
    class LD21A : LD20A
    {
        public LD21A(string name) : base(5, 38, 18, 1, 1)
        {
            SetName(name);
            if (name == "LD21A")
                m_strInMap = "..2#114###..........\0";   // the host's LD21A driver has one in-map byte more
        }
    }

    /// <summary>
    /// Program.Lambda of Lambda21ASimulator.exe: the board named on the command line, LD20A or
    /// (any other name) LD21A.
    /// </summary>
    class Lambda : LD21A
    {
        public Lambda(string typeName) : base(typeName == "LD20A" ? "LD20A" : "LD21A")
        {
            IsLD21A = typeName != "LD20A";
        }

        public bool IsLD21A { get; }
    }
}
