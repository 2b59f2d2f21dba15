namespace Simulator
{
    /// <summary>
    /// EX41A terminal board: the EX45A's ports, analog, PWM and capture set (the form shows a part of
    /// it) under its own name.
    /// </summary>
    public class EX41A : EX45A
    {
        public unsafe EX41A()
        {
            fixed (sbyte* p = m_baseInfo.szName)
                p[3] = (sbyte)'1';
        }
    }
}
