namespace Bravevia.Phoenix.Framework.ModType
{
    /// <summary>
    /// A machine parameter that a port is mapped to; its group and machine name describe the
    /// mapping.
    /// </summary>
    public class PMappingMachParam
    {
        public string Group { get; set; }
        public string Machine { get; set; }
    }
}
