namespace SystemFunction
{
    /// <summary>
    /// The datum-setting confirmation (G object of DatumSetDialog): ShowDialog = true opens the dialog; IsCancelDatum
    /// then tells whether the datum setting was cancelled (closed without confirming).
    /// </summary>
    public class WoodSetDatum
    {
        public static WoodSetDatum Instance { get; } = new WoodSetDatum();

        public bool IsCancelDatum { get; set; }

        public bool ShowDialog
        {
            set
            {
                if (value)
                    new DatumSetDialog().ShowDialog();
            }
        }
    }
}
