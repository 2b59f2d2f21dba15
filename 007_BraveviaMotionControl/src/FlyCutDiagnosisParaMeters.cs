/*
 * Carries the axis orders and their count into the configure callback, and its success flag back
 * out.
 */
namespace Bravevia.MotionControl
{
    public class FlyCutDiagnosisParaMeters
    {
        public byte[] AxisOrders { get; set; }
        public int AxisNum { get; set; }
        public bool Result { get; set; }
    }
}
