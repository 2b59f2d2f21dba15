internal static class RevisionClass
{
    /// <summary>
    /// Matches the 2/724/0 folder prefix used by the source paths.
    /// </summary>
    public const string Major = "2";
    public const string Minor = "724";
    public const string Build = "0";
    public const string Revision = "0";
    public const string CopyRight = "© 示例软件公司，版权所有";
}
