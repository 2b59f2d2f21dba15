/// <summary>
/// Values are const strings, so referencing assemblies bake them in at compile time and need
/// rebuilding after changes.
/// </summary>
internal static class RevisionClass
{
    public const string Major = "2";
    public const string Minor = "715";
    public const string Build = "0";
    public const string Revision = "0";
    public const string CopyRight = "© 示例工作室，版权所有";
}
