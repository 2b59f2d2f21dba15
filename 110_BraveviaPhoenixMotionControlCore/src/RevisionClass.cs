internal static class RevisionClass
{
    public const string Major = "3";
    public const string Minor = "200";
    public const string Build = "0";
    /// <summary>
    /// These version parts are strings so they can be joined into a version attribute at compile
    /// time.
    /// </summary>
    public const string Revision = "0";
    public const string CopyRight = "© 示例软件有限公司，版权所有";
}
