/// <summary>
/// Parts are strings, so they are concatenated rather than compared numerically.
/// </summary>
static class RevisionClass
{
	public const string Major = "2";
	public const string Minor = "521";
	public const string Build = "13";
	public const string Revision = "0";
	public const string CopyRight = "© 示例公司，版权所有";
}
