/// <summary>
/// Const values are copied into callers, so edits require recompiling them.
/// </summary>
internal static class RevisionClass {
    public const string Major = "2";
    public const string Minor = "522";
    public const string Build = "3";
    public const string Revision = "0";
    public const string CopyRight = "© 示例科技有限公司，版权所有";
}
