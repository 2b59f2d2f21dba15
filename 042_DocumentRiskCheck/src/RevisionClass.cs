/// <summary>
/// Assembly version constants; FullVersion joins the four parts.
/// </summary>
internal static class RevisionClass
{
    public const string Major = "3";
    public const string Minor = "18";
    public const string Build = "0";
    public const string Revision = "0";
    public const string VersionName = null;
    public const string FullVersion = "3.18.0.0";
}
