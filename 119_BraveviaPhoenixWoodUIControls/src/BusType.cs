namespace Bravevia.Phoenix.Wood.UI.Controls
{
    /// <summary>
    /// None (-1) is distinct from NoBus (0).
    /// </summary>
    public enum BusType
    {
        None = -1,

        NoBus=0,
        Bus=1,
        // Names of the ParameterView layout's Bus attribute for the same values.
        Local = NoBus,
        MasterController = Bus
        
    }
}
