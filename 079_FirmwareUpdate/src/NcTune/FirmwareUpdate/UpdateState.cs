namespace NcTune.FirmwareUpdate
{
    /// <summary>
    /// Status of one row. Each value maps to an icon in FirmwareUpdateEntity.ImageSource, and Idle
    /// and Updating show none.
    /// </summary>
    public enum UpdateState
    {
        /// <summary>
        /// 空闲
        /// </summary>
        Idle=0,
        /// <summary>
        /// 等待
        /// </summary>
        Waiting =1,
        /// <summary>
        /// 正在升级
        /// </summary>
        Updating =2,
        /// <summary>
        /// 升级成功
        /// </summary>
        Succeed = 3,
        /// <summary>
        /// 升级失败
        /// </summary>
        Failed = 4,
        /// <summary>
        /// 升级被中止
        /// </summary>
        Interupted = 5,
    }
}
