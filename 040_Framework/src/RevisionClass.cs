using System.Reflection;

[assembly: AssemblyTitle("版本信息")]
[assembly: AssemblyDescription("版本信息")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("Example Corp")]
[assembly: AssemblyProduct("Phoenix")]
[assembly: AssemblyCopyright("© Example Corp，版权所有")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]
[assembly: AssemblyVersion("2.522.3.0")]
[assembly: AssemblyFileVersion("2.522.3.0")]

internal static class RevisionClass
{
    public const string Major = "2"; // v2
    public const string Minor = "522"; // v2.x
    public const string Build = "3"; // v2.0.x
    public const string Revision = "0"; // v2.0.0.x
    public const string CopyRight = "© Example Corp，版权所有";
}
