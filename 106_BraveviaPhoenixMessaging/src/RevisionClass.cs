internal static class RevisionClass
{
    /// <summary>
    /// Version parts are strings, for joining into a version text.
    /// </summary>
    public const string Major = "2";
    public const string Minor = "522";
    public const string Build = "3";
    public const string Revision = "0";
    public const string CopyRight = "© 示例软件有限公司，版权所有";
}
