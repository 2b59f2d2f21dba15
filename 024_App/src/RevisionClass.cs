/// <summary>
/// 版本信息
/// </summary>
static class RevisionClass
{
    // 主版本号
    public const string Major = "2";
    // 次版本号
    public const string Minor = "724";
    // 动态版本号
    public const string Build = "0";
    // 生成版本号
    public const string Revision = "0";
    // 版权信息
    public const string CopyRight = "© 示例科技有限公司，版权所有";
}
