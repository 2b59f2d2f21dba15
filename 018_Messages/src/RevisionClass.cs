using System;

using System.Reflection;

[assembly: AssemblyTitle("EDGECAMAPP.SERVICE - EdgeCAM应用程序服务")]
[assembly: AssemblyDescription("EdgeCAMApp COM Service")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany(RevisionClass.CopyRight)]
[assembly: AssemblyProduct("EDGECAMAPP.SERVICE - EdgeCAM应用程序服务")]
[assembly: AssemblyCopyright(RevisionClass.CopyRight)]
[assembly: AssemblyTrademark("Phoneix Series Development Team")]
[assembly: AssemblyCulture("")]

#region Version
[assembly: AssemblyVersion(RevisionClass.Major + "." + RevisionClass.Minor + "." + RevisionClass.Build + "." + RevisionClass.Revision)]

/// <summary>
/// Revision class for internal version control.
/// </summary>
#pragma warning disable 1591
static class RevisionClass
{
    /// <summary>
    /// These are joined into AssemblyVersion, so each must stay a whole number from 0 to 65534 or
    /// the attribute is rejected at build time.
    /// </summary>
    public const string Major = "2";
    public const string Minor = "522";
    public const string Build = "3";
    public const string Revision = "0";

    /// <summary>
    /// Used for both AssemblyCompany and AssemblyCopyright.
    /// </summary>
    public const string CopyRight = "© 示例科技有限公司，版权所有";
}
#pragma warning restore 1591
#endregion // Version
