/*
 * Wraps the controller-wide MCC_SW shared block. Each field gets a port built from its address and
 * a property that reads it straight from the block. The three writable properties never store into
 * the block: they format a one-line settings text and pass it to the owning RTMCC through
 * ReadSetting. A later read returns whatever the block holds at that moment.
 */
using Bravevia.MotionControl;

namespace Bravevia.MotionControl
{
    public unsafe class SWMCC : BaseSwitchAreaObject<MCC_SW>
    {
        /// <summary>
        /// Used only by the setters, to hand over settings text.
        /// </summary>
        readonly RTMCC mcc;
        public InSWPort<int> NumOfController_Obj { get; }
        public InSWPort<int> NumOfAxis_Obj { get; }
        public OutSWPort<bool> EnableRawFeedback_Obj { get; }
        public OutSWPort<double> EstopTime_Obj { get; }
        public OutSWPort<int> ALECType_Obj { get; }
        public InSWPort<int> SIndex_Obj { get; }
        public InSWPort<int> ZIndex_Obj { get; }
        public InSWPort<double> DrillTapRatio_Obj { get; }
        public InSWPort<bool> DrillTapEnable_Obj { get; }
        public OutSWPort<double> InterruptCycle_Obj { get; set; }
        public SWMCC(RTMCC mcc, MCC_SW* pointer) : base(pointer)
        {
            this.mcc = mcc;
            // Each port is built from the address of one field in the block that pointer refers
            // to.
            NumOfController_Obj = new InSWPort<int>(&pointer->NumOfController);
            NumOfAxis_Obj = new InSWPort<int>(&pointer->NumOfAxis);
            EnableRawFeedback_Obj = new OutSWPort<bool>(&pointer->EnableRawFeedback);
            EstopTime_Obj = new OutSWPort<double>(&pointer->EstopTime);
            ALECType_Obj = new OutSWPort<int>(&pointer->ALECType);
            SIndex_Obj = new InSWPort<int>(&pointer->SIndex);
            ZIndex_Obj = new InSWPort<int>(&pointer->ZIndex);
            DrillTapRatio_Obj = new InSWPort<double>(&pointer->DrillTapRatio);
            DrillTapEnable_Obj = new InSWPort<bool>(&pointer->DrillTapEnable);
            InterruptCycle_Obj = new OutSWPort<double>(&pointer->InterruptCycle);
        }
        public int NumOfController { get { return Pointer->NumOfController; } }
        public int NumOfAxis { get { return Pointer->NumOfAxis; } }
        public bool EnableRawFeedback
        {
            get { return Pointer->EnableRawFeedback; }
            // Produces Mcc={EnableRawFeedback = true} or Mcc={EnableRawFeedback = false}; each
            // doubled brace in the format becomes one literal brace.
            set { mcc.ReadSetting(string.Format("Mcc={{EnableRawFeedback = {0}}}", value == true ? "true" : "false")); }
        }
        public double EstopTime
        {
            get { return Pointer->EstopTime; }
            // Formatted with the invariant culture so the decimal separator is always a period.
            set { mcc.ReadSetting(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Mcc={{EstopTime = {0}}}", value)); }
        }
        public int ALECType
        {
            get { return Pointer->ALECType; }
            // For ALECType 2 the text is Mcc={ALECType = 2}.
            set { mcc.ReadSetting(string.Format("Mcc={{ALECType = {0}}}", value)); }
        }
        public int SIndex { get { return Pointer->SIndex; } }
        public int ZIndex { get { return Pointer->ZIndex; } }
        public double DrillTapRatio { get { return Pointer->DrillTapRatio; } }
        public bool DrillTapEnable { get { return Pointer->DrillTapEnable; } }
        public double InterruptCycle { get { return Pointer->InterruptCycle; } }
    }
}
