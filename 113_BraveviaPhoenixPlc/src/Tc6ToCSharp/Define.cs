/*
 * Names the types, with and without the System. prefix, that Block treats as primitive when it
 * picks a suffixed instruction class such as ADD_Int32 over a generic one.
 */
namespace Bravevia.Phoenix.Plc.Tc6ToCSharp {
	public static class Define {
		public static string[] BoolTypes = new string[] { "System.Boolean", "Boolean" };
		public static string[] StringTypes = new string[] { "String", "System.String" };
		public static string[] NumberTypes = new string[] {
				"Byte", "System.Byte", "SByte", "System.SByte",
				"Int16", "System.Int16", "UInt16", "System.UInt16",
				"Int32", "System.Int32", "UInt32", "System.UInt32",
				"Int64", "System.Int64", "UInt64", "System.UInt64",
				"Double", "System.Double"
		};
	}
}
