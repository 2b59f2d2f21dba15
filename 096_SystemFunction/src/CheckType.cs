namespace SystemFunction
{
    /// <summary>
    /// 进行参数范围校验的方式
    /// </summary>
    public enum CheckType
    {
        /// <summary>
        /// 枚举模式，参数逐个枚举
        /// </summary>
        Check_Enum ,
        /// <summary>
        /// 左开右开的范围
        /// </summary>
        Check_L_G ,
        /// <summary>
        /// 左闭右闭的范围
        /// </summary>
        Check_LE_GE ,
        /// <summary>
        /// 左闭右开的范围
        /// </summary>
        Check_L_GE ,
        /// <summary>
        /// 左开右闭的范围
        /// </summary>
        Check_LE_G ,
        /// <summary>
        /// 使用函数进行范围检查
        /// </summary>
        Check_Func ,
    }
}
