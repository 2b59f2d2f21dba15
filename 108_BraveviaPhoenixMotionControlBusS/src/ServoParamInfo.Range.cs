namespace Bravevia.Phoenix.MotionControl.BusServo
{
    public partial class ServoParamInfo
    {
        /// <summary>
        /// Reads the limits in the parameter's own data type (nMinEx, nMaxEx) into minStr and maxStr, in
        /// shown units.
        /// </summary>
        private unsafe void GetRange()
        {
            byte[] min = new byte[8];
            byte[] max = new byte[8];
            for (int i = 0; i < 8; i++)
            {
                min[i] = paramInfo->nMinEx[i];
                max[i] = paramInfo->nMaxEx[i];
            }
            minStr = ((dynamic)GetValue(paramInfo->nDataType, min) / Multiple).ToString();
            maxStr = ((dynamic)GetValue(paramInfo->nDataType, max) / Multiple).ToString();
        }
    }
}
