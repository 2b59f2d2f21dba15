internal static class RevisionClass
{
    public const string Major = "3";
    public const string Minor = "105";
    public const string Build = "6";
    public const string Revision = "0";
    public const string CopyRight = "Copyright © 2018 - 2022 Example Corp.，版权所有";
}
