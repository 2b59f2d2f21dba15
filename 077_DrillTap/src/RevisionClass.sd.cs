internal static class RevisionClass
{
	/// <summary>
	/// The four version parts are kept as strings.
	/// </summary>
	public const string Major = "3";
	public const string Minor = "105";
	public const string Build = "6";
	public const string Revision = "0";
	
	public const string CopyRight = "Copyright © 2018 - 2022 Example Corp. All rights reserved.";
}
