/*
 * Menu command that launches the external PackUp tool as a separate process without waiting for
 * it.
 */
using Bravevia.Phoenix.MotionControl.Channel;
using Bravevia.Phoenix.LogService;
using ICSharpCode.Core;
using Bravevia.Phoenix.MotionControl.Channel.Motions;
using System;
using System.IO;
using ICSharpCode.SharpDevelop;
using System.Diagnostics;

namespace NcTune
{
	public class PackUpMenuItem : AbstractCheckableMenuCommand
	{
		public PackUpMenuItem()
		{
		}

		public override void Run()
		{
            string baseDir = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
            string exePath = baseDir + "PackUp.exe";
            // Looks first in the application base directory, then in its Tools\PackUp subfolder,
            // and throws IOException naming the last path tried when neither exists.
            if (!File.Exists(exePath))
            {
                exePath = baseDir + @"Tools\PackUp\PackUp.exe";
                if(!File.Exists(exePath))
                    throw new IOException(string.Format("{0}不存在", exePath));
            }

            Process p = new Process();
            p.StartInfo.CreateNoWindow = true;
            p.StartInfo.FileName = exePath;
            // Passes -l en-US only when the UI language is en; otherwise no arguments are given.
            p.StartInfo.Arguments = (ICSharpCode.SharpDevelop.SD.ResourceService.Language == "en") ? "-l en-US" : "";            
            p.Start();
        }
	}
}
