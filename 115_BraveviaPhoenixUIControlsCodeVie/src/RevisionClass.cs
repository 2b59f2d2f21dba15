/// <summary>
/// const values are copied into assemblies that use them, so those assemblies must be rebuilt after
/// a change.
/// </summary>
internal static class RevisionClass
{
    /// <summary>
    /// 主。
    /// </summary> 
    public const string Major = "2";

    /// <summary>
    /// 次。
    /// </summary> 
    public const string Minor = "724";

    /// <summary>
    /// 内部。
    /// </summary> 
    public const string Build = "0";

    /// <summary>
    ///文件号。
    /// </summary> 
    public const string Revision = "0";

    /// <summary>
    /// 版权。
    /// </summary> 
    public const string CopyRight = "© 示例科技有限公司，版权所有";
}
