namespace NcTune
{
    /// <summary>A bus servo axis of the drive parameter pads: its index (the servo's) and its name (Value, the column key).</summary>
    public class BusAxisEntity
    {
        public BusAxisEntity(int index, string value)
        {
            Index = index;
            Value = value;
        }

        public int Index { get; private set; }

        public string Value { get; private set; }

        public override string ToString()
        {
            return Value;
        }
    }
}
