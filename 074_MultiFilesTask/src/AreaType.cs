namespace MultiFilesTask
{
    /// <summary>
    /// Values are explicit, so reordering members keeps each stored number.
    /// </summary>
    internal enum AreaType
    {
        /// <summary>
        /// 单区域选中
        /// </summary>
        SingleArea = 0,
        /// <summary>
        /// 区域1选中
        /// </summary>
        DoubleArea_Area1 = 1,
        /// <summary>
        /// 区域2选中
        /// </summary>
        DoubleArea_Area2 = 2
    }
}
