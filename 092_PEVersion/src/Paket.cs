/*
 * Turns dependency text into (name, version) pairs: the constructor splits it into lines,
 * getNameAndVerDep pulls a name and a version from each line, and only lines that yielded a name
 * are kept in versions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace PEVersion
{
    public class Paket
    {
        public List<System.Tuple<string, string>> versions = new List<System.Tuple<string,string>>();
        public Paket(String strDependencies)
        {
            if (String.IsNullOrEmpty(strDependencies) == true)
                return;
            String[] packages;
            // Split treats each newline character as its own separator, so on "\r\n" text blank
            // entries appear between lines; they give an empty name and are dropped below.
            packages = strDependencies.Split( Environment.NewLine.ToArray());
            foreach (String v in packages)
            {
                var  tuple =getNameAndVerDep(v);
                if(tuple.Item1 != "")
                    versions.Add(tuple);
            }
        }

        private Tuple<string, string> getNameAndVerDep(String dependencies_)
        {
            string strName  = "";
            string strVersion = "";
            
            // The [\s*] class allows a single whitespace or '*' after "nuget". The name stops at
            // the first character that is neither a word character nor '.', so "nuget Foo.Bar 1.0" gives "Foo.Bar".
            string patten1 = @"^nuget[\s*]([\w.]+)";
            // The version is everything from the first digit to the line end, so "nuget Foo.Bar >=
            // 2.1" yields "2.1".
            string patten2 = @"(\d+.*$)";

            string strOut = "";
            foreach (Match s in Regex.Matches(dependencies_, patten1))
            {
                strOut = s.Value;
            }
            strName = strOut.Replace("nuget", "").Trim();
            foreach (Match s in Regex.Matches(dependencies_, patten2))
            {
                strVersion = s.Value.Trim();
            }
            Tuple<string, string> tuple =new Tuple<string, string>(strName, strVersion);             
            return tuple;
        }



    }

}
