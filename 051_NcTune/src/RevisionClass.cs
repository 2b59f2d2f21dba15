/// <summary>
/// Version parts are kept as strings so they can be joined into attribute text.
/// </summary>
internal static class RevisionClass
{
    public const string Major = "3";
    public const string Minor = "110";
    public const string Build = "0";
    public const string Revision = "0";
    public const string CopyRight = "© 示例科技有限公司，版权所有";
}
