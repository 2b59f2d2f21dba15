/*
 * Reads and writes single-language .resx files through System.Resources. Import takes the language
 * tag from the file name and normalizes the line endings of string values; Export accepts a
 * dictionary holding one collection and writes that collection's entries.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Resources;
using System.Text.RegularExpressions;
using ICSharpCode.Core;

namespace Localizer.Model
{
    public class ResxIOServiceImpl : IResourceIOService
    {
        public ResxIOServiceImpl() { }

        private static ResxIOServiceImpl instance;
        /// <summary>
        /// Created on first access and reused afterwards.
        /// </summary>
        public static ResxIOServiceImpl Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new ResxIOServiceImpl();
                }

                return instance;
            }
        }

        /// <summary>
        /// 将换行符统一转换格式为\r\n
        /// </summary>
        public string FormatCRLF(string input)
        {
            // Collapses CRLF to LF first so existing pairs are not doubled, then expands every LF,
            // so "a\r\nb\nc" becomes "a\r\nb\r\nc".
            return input
                .Replace("\r\n", "\n")
                .Replace("\n", "\r\n");
        }

        /// <summary>
        /// Null input throws EmptyDataSource, and more than one collection throws. Only the single
        /// collection's entries are written.
        /// </summary>
        public void Export(Dictionary<string, ResourceCollection> collections, string filePath)
        {
            if (collections == null)
            {
                throw new Exception(
                    ResourceService.GetString(
                        "NcConfig.Localizer.EmptyDataSource"));
            }
            if (collections?.Count > 1)
            {
                throw new Exception();
            }
            var enumerator = collections.GetEnumerator();
            enumerator.MoveNext();
            var collection = enumerator.Current.Value;
            using (ResXResourceWriter resx = new ResXResourceWriter(filePath))
            {
                foreach (var item in collection.Resources)
                {
                    // Entries with an empty key or a null value are left out of the file.
                    if (!string.IsNullOrEmpty(item.Key) && item.Value != null)
                    {
                        resx.AddResource(item.Key, item.Value);
                    }
                }
                resx.Generate();
            }
        }

        /// <summary>
        /// A missing file throws FileNotFoundException carrying the path.
        /// </summary>
        public Dictionary<string, ResourceCollection> Import(string filePath)
        {
            var fileInfo = new FileInfo(filePath);
            if (!fileInfo.Exists)
            {
                throw new FileNotFoundException(filePath);
            }

            // The tag is the segment between the last two dots of the name. "Strings.fr-FR.resx"
            // gives "fr-FR", while "Strings.resx" has no such segment and throws.
            var match = Regex.Match(
                fileInfo.Name,
                @"\.([^\.]*)\.[^\.]+\z");
            if (!match.Success || string.IsNullOrEmpty(match.Groups[1].Value))
            {
                throw new Exception(
                    ResourceService.GetString(
                        "NcConfig.Localzier.LackLanguageTagInName"));
            }

            var languageTag = match.Groups[1].Value;
            var collection = new ResourceCollection()
            {
                Source = new Locator(FormatType.Resx, fileInfo.Name, null),
                LanguageTag = languageTag,
            };
            using (ResXResourceReader resx = new ResXResourceReader(fileInfo.FullName))
            {
                foreach (DictionaryEntry item in resx)
                {
                    // A non-string entry keeps its key but is stored with a null value; string
                    // values get CRLF line endings.
                    var value = item.Value as string;
                    if (value != null)
                    {
                        value = this.FormatCRLF(value);
                    }
                    collection.Resources.Add(item.Key as string, value);
                }
            }

            return new Dictionary<string, ResourceCollection>
            {
                { collection.LanguageTag, collection },
            };
        }
    }
}
