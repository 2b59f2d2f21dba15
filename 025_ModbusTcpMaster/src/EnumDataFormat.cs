namespace ModbusTcpMaster
{
    /// <summary>
    /// Letters give byte positions from most significant A to least significant D, in the order
    /// they come on the wire. None means no format is set.
    /// </summary>
    public enum EnumDataFormat
    {
        None,
        /// <summary>
        /// 高位在前, 高位字在前
        /// </summary>
        ABCD,
        /// <summary>
        /// 低位在前, 高位字在前
        /// </summary>
        BADC,
        /// <summary>
        /// 高位在前, 低位字在前
        /// </summary>
        CDAB,
        /// <summary>
        /// 低位在前, 低位字在前
        /// </summary>
        DCBA,
    }
}
