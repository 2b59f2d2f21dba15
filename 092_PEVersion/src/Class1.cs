/*
 * Reads version resources of DLL files and prints colored version comparisons to the console.
 * FileDescs collects the top-level *.dll files of one directory and wraps each one in a FileDesc,
 * which holds its FileVersionInfo and a bare file name cut from its path. CompareVersion uses that
 * bare name as the key to pair files with another FileDescs or with (name, version) pairs. The
 * color of each row marks equal, different or missing versions.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using System.Text.RegularExpressions;

namespace PEVersion
{
    public class FileDesc
    {
        public String FileName
        {
            get;
            private set;
        }

        public FileVersionInfo Info
        {
            get;     
            private set;
        }

        /// <summary>
        /// A failing path is only reported to the console; when the file is absent or the path is
        /// rejected, both Info and FileName stay null.
        /// </summary>
        public FileDesc(String path)
        {
            System.IO.FileInfo file = null;
            try
            {
                file = new System.IO.FileInfo(path);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            
            if (file != null && file.Exists)
            {
                Info = System.Diagnostics.FileVersionInfo.GetVersionInfo(path);
                // Takes the part after the last separator of an absolute drive or Unix path. A name
                // holding spaces or dashes stops matching at that character, so "a-b.dll" yields
                // "a".
                Regex reg = new Regex(@"^(?<fpath>([a-zA-Z]:\\|/)([\s\.\-\w\(\)]+[\\/])*)(?<fname>[\w\.]+)");
                Match match = reg.Match(Info.FileName);
                if (match.Success)
                {
                    this.FileName = match.Result("${fname}");
                }
            }

        }
    }

    public class FileDescs
    {

        public  List<FileDesc> fileDescs = new List<FileDesc>();
        public  String Path
        {
            get;
            private set;
        }
        public FileDescs(String path)
        {
            DirectoryInfo dir = new DirectoryInfo(path);
            // Only the directory's own files are listed, not subfolders; a missing directory makes
            // GetFiles throw.
            FileInfo[] fArry = dir.GetFiles("*.dll",SearchOption.TopDirectoryOnly);

            
            foreach (FileInfo file in fArry)
            {
                FileDesc desc = new FileDesc(file.FullName);
                fileDescs.Add(desc);
            }
        }

        public void PrintVerion()
        {
            foreach (FileDesc file in fileDescs)
            {
                Console.Write("{0, -20}\t{1}\n", file.Info.InternalName, file.Info.FileVersion);
            }
        }

        public void CompareVersion(FileDescs other)
        {
            FileDesc findFile;
            foreach (FileDesc file in fileDescs)
            {
                // Name matching uses string ==, so it is ordinal and case-sensitive; the first
                // entry in other with the same name wins.
                findFile = other.fileDescs.Find((desc) => desc.FileName == file.FileName);
                if (findFile != null)
                {
                    if (file.Info.FileVersion == findFile.Info.FileVersion)
                        Console.ForegroundColor = ConsoleColor.White;
                    else
                        Console.ForegroundColor = ConsoleColor.Red;
                    Console.WriteLine("{0, -40}\t{1, -20}\t{2, -20}", file.FileName, file.Info.FileVersion, findFile.Info.FileVersion);
                }
                else
                {
                    // Yellow: a file here with no same-named file in other.
                    Console.ForegroundColor = ConsoleColor.Yellow;
                    Console.WriteLine("{0, -40}\t{1, -20}", file.FileName, file.Info.FileVersion);
                }
            }
        }

        public void CompareVersion(List<System.Tuple<string,string>> versions)
        {
            FileDesc findFile;
            foreach (System.Tuple<string,string> version in versions)
            {
                // The listed name lacks the extension, so ("Foo.Bar", "1.2.0") is looked up as
                // "Foo.Bar.dll" among the scanned files.
                findFile = fileDescs.Find((desc) => desc.FileName == version.Item1+ ".dll");
                if (findFile != null)
                {
                    if (version.Item2 == findFile.Info.FileVersion)
                        Console.ForegroundColor = ConsoleColor.White;
                    else
                        Console.ForegroundColor = ConsoleColor.Red;
                    // Output row: package name, expected version, then the file's FileVersion.
                    Console.WriteLine("{0, -40}\t{1, -20}\t{2, -20}", version.Item1 , version.Item2, findFile.Info.FileVersion);
                }
                else
                {
                    Console.ForegroundColor = ConsoleColor.Yellow;
                    Console.WriteLine("{0, -40}\t{1, -20}", version.Item1, version.Item2);
                }
            }
        }
    }
}
