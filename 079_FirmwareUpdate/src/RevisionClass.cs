/// <summary>
/// The version parts are string constants, so they can be concatenated at compile time.
/// </summary>
internal static class RevisionClass
{
    public const string Major = "3";
    public const string Minor = "105";
    public const string Build = "6";
    public const string Revision = "0";
    public const string CopyRight = "Copyright © 2018 - 2022 示例公司，版权所有";
}
