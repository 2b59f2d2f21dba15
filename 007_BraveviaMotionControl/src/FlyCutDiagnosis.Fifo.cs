namespace Bravevia.MotionControl
{
    public partial class FlyCutDiagnosis
    {
        /// <summary>Asks the kernel for the exchange fifo of the fly-cut diagnosis of this controller.</summary>
        private unsafe void InitFlyCutDiagnosisFifo(string fnapName)
        {
            FNAP_FLYCUT_DIAGNOSIS_CONFIGURE fnap = new FNAP_FLYCUT_DIAGNOSIS_CONFIGURE();
            FNAP_HEADER.Initialize(out fnap.Header, sizeof(FNAP_FLYCUT_DIAGNOSIS_CONFIGURE), sizeof(FNAP_FLYCUT_DIAGNOSIS_CONFIGURE), fnapName, "FnapConfigureFlyCutDiagnosis");
            Owner.Owner.Owner.Owner.DeviceIoControl(&fnap.Header);
            m_pFlyCutDiagnosisFifo = fnap.pFlyCutDiagnosisFifo;
        }
    }
}
