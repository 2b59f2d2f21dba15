/*
 * Starts a windowless child executable from the application folder and copies its standard output,
 * line by line, to this process's console. The target is a fixed executable name unless an App.cfg
 * XML file in the same folder names another assembly in its Name element. Any failure, including a
 * missing target, ends the launcher without a message.
 */
using System;
using System.Xml.Linq;
using System.IO;
using System.Diagnostics;

namespace NcTune
{
    class Program
    {
        private const string PROCESSARGS = "-n -prompt";
        private const string APPCFGNAME = "App.cfg";

        [STAThread]
        static void Main(string[] args)
        {
            try
            {
                //为方便铣机调试，显示所有信息
                String exeName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MelroRix.exe");
                //获取信息配置文件，获得面向具体客户端的应用程序
                string cfgFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Program.APPCFGNAME);
                if (File.Exists(cfgFilePath))
                {
                    // Malformed XML makes Load throw, and a missing Name element makes Element
                    // return null so that reading Value throws; the empty catch swallows both.
                    string assemblyName = XElement.Load(cfgFilePath).Element("Name").Value;
                    exeName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, assemblyName + ".exe");
                }

                if(!File.Exists(exeName))
                {
                    return;
                }

                Process myProcess = new Process();
                myProcess.StartInfo = new ProcessStartInfo();
                myProcess.StartInfo.RedirectStandardOutput = true;
                myProcess.StartInfo.FileName = exeName;
                myProcess.StartInfo.Arguments = Program.PROCESSARGS;
                myProcess.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
                // Standard output can only be redirected when UseShellExecute is false, and
                // CreateNoWindow keeps the child from opening a console of its own.
                myProcess.StartInfo.UseShellExecute = false;
                myProcess.StartInfo.CreateNoWindow = true;
                myProcess.Start();

                StreamReader myStreamReader = myProcess.StandardOutput;
                while (!myStreamReader.EndOfStream)
                {
                    Console.WriteLine(myStreamReader.ReadLine());
                }
                // The output stream is read to its end before the wait, so the child cannot stall
                // on a full output pipe.
                myProcess.WaitForExit();
            }
            catch
            { }
        }
    }
}
