internal static class RevisionClass
{
    #region in this region you only need to write the new version itself

    /// <summary>
    /// Only these four values change for a new version; the parts stay strings.
    /// </summary>
    public const string Major = "3";
    public const string Minor = "110";
    public const string Build = "0";
    public const string Revision = "0";

    #endregion in this region you only need to write the new version itself

    public const string CopyRight = "© 示例软件，版权所有";
}
