// 以下提供有关通用 Version 信息
internal static class RevisionClass
{
	/// 程序集的主要版本
	public const string Major = "2";

	/// 程序集的次要版本
	public const string Minor = "758";

	/// 程序集的内部版本号
	public const string Build = "0";

	/// 程序集的修订号
	public const string Revision = "0";

	/// 程序集版权
	public const string CopyRight = "© 样例集团，版权所有";
}
