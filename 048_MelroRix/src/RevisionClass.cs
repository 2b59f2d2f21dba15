/// <summary>
/// Const values compile into callers; rebuild every assembly using them.
/// </summary>
internal static class RevisionClass
{
    public const string Build = "0";
    public const string Major = "2";
    public const string Minor = "724";
    public const string Revision = "0";
    public const string CopyRight = "© 上海维宏电子科技股份有限公司，版权所有";
}
