/*
 * Exposes a single four-part version string as a compile-time constant.
 */
using System.Reflection;

namespace PaketVersionTool
{
	internal static class AssemblyVersion
	{
		public const string VERSION = "2.647.0.0";
	}
}
