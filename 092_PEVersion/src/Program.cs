/*
 * Reads the embedded dependency list, echoes it, and compares each listed package version with the
 * DLLs in the current working directory, then waits for Enter before exiting.
 */
using System;
using System.Text;
using System.IO;
using System.Reflection;

namespace PEVersion
{
    class Program
    {
        static void Main(string[] args)
        {
            Stream fileStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("PEVersion.paket.dependencies");
            Byte[] arry = new Byte[fileStream.Length];
            fileStream.Read(arry, 0, (int)fileStream.Length);
            fileStream.Close();
           
            String paket = Encoding.GetEncoding("GB2312").GetString(arry);
            Console.WriteLine(paket);
            Paket paketObj = new Paket(paket);

            // Files are looked up in the working directory, not the executable's folder.
            String path = Environment.CurrentDirectory;
            FileDescs fileDescs = new FileDescs(path);
                       
            fileDescs.CompareVersion(paketObj.versions);

            Console.ReadLine();
        }
    }
}
