/*
 * Declares two install target kinds and the three auto-start choices, None, Complate and
 * Exclusive.
 */
using System.Windows.Forms;
using System.Xml.Serialization;
using ICSharpCode.SharpZipLib.Zip;
using Packup.Library;
using PackUp.Properties;

namespace PackUp
{
	internal enum InstallType
	{
		PC,
		AIO
	}
	public enum AutoStartType
	{
		None,
		Complate,
		Exclusive
	}
}
