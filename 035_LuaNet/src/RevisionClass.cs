/// <summary>
/// 版本定义
/// </summary>
static class RevisionClass
{
    #region Public Fields

    /// <summary>
    /// 主版本号
    /// </summary>
    public const string Major = "2";

    /// <summary>
    /// 次版本号
    /// </summary>
    public const string Minor = "521";

    /// <summary>
    /// 编译次数
    /// </summary>
    public const string Build = "13";

    /// <summary>
    /// 补丁号
    /// </summary>
    public const string Revision = "0";

    /// <summary>
    /// Copyright
    /// </summary>
    public const string CopyRight = "© 示例公司，版权所有";

    #endregion
}
