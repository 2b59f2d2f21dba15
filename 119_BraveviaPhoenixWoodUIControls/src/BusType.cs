namespace Bravevia.Phoenix.Wood.UI.Controls
{
    /// <summary>
    /// None (-1) is distinct from NoBus (0).
    /// </summary>
    public enum BusType
    {
        None = -1,

        NoBus=0,
        Bus=1
        
    }
}
