/*
 * Looks up the axis name for an index in Core.toc, read from the boot directory, using a regular
 * expression.
 */
using ICSharpCode.SharpDevelop;
using System;
using System.IO;
using System.Text.RegularExpressions;

namespace NcConfig.ConfigHelper
{
    public class TopologyHelper
    {
        public static string GetAxesName(string index)
        {
            string axesname = "";
            string buf;
            using (var reader = new StreamReader(Path.Combine(Phoenix.Instance.BootDir, "Core.toc")))
            {
                buf = reader.ReadToEnd();
            }

            var regex = new Regex("Bravevia.Phoenix.MotionControl.Core.(.*)Axis\"\\s?,(.*),\\s?" + index + "");
            var value = regex.Match(buf).Value;
            // Splitting the match by the same pattern yields its captured groups. The first piece
            // that contains a double quote, with the quotes trimmed, is the name; no match gives
            // "".
            foreach (var v in regex.Split(value))
            {
                if (!string.IsNullOrEmpty(v) && (v.IndexOf('"') >= 0))
                {
                    //去掉“
                    axesname = v.Trim(new char[] { '"' });
                    break;
                }
            }
            return axesname;
        }
    }
}
