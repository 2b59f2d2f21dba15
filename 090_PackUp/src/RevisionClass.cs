/// <summary>
/// All parts are strings; joined with dots they read 3.311.0.0.
/// </summary>
internal static class RevisionClass
{
	public const string Major = "3";

	public const string Minor = "311";

	public const string Build = "0";

	public const string Revision = "0";

	public const string CopyRight = "© 示例软件，版权所有";
}
