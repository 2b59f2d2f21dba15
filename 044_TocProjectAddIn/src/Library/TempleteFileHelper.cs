/*
 * Loads every *.xft template from the Templates folder beside this assembly once, the first time
 * Instance is read, and indexes the templates by name. CreateFile then writes a new file from a
 * chosen template and returns its path, or logs the error and returns null. Files load in
 * case-insensitive path order, so when two files share a template name, the later file's entry
 * replaces the earlier one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop;
using ICSharpCode.SharpDevelop.Templates;

namespace Toc.Project.AddIn.Library
{
    /// <summary>
    /// Toc文件模板：本插件目录下Templates文件夹中的*.xft，按模板名索引
    /// </summary>
    public class TempleteFileHelper
    {
        private static TempleteFileHelper instance;

        public static TempleteFileHelper Instance
        {
            get { return instance ?? (instance = new TempleteFileHelper()); }
        }

        private TempleteFileHelper()
        {
            string dir = Path.Combine(Path.GetDirectoryName(typeof(TempleteFileHelper).Assembly.Location), "Templates");
            // Without the folder the dictionary stays empty and no exception is raised.
            if (!Directory.Exists(dir))
                return;
            foreach (var file in Directory.GetFiles(dir, "*.xft").OrderBy(f => f, StringComparer.OrdinalIgnoreCase))
            {
                var template = FileTemplate.Load(file);
                TempleteDictionary[template.Name] = template;
            }
        }

        public Dictionary<string, FileTemplate> TempleteDictionary { get; } = new Dictionary<string, FileTemplate>();

        /// <summary>
        /// 用模板内容创建文件，失败返回null
        /// </summary>
        public string CreateFile(string fullPath, FileTemplate template)
        {
            try
            {
                string name = Path.GetFileNameWithoutExtension(fullPath);
                // Only the first template file is used, with FileNameWithoutExtension set to the
                // target's base name; for "Main.toc" that is "Main".
                string content = template.Files.Count == 0 ? string.Empty
                    : StringParser.Parse(template.Files[0].Value, new StringTagPair("FileNameWithoutExtension", name));
                File.WriteAllText(fullPath, content, Encoding.Default);
                return fullPath;
            }
            catch (Exception ex)
            {
                TaskService.BuildMessageViewCategory.AppendLine(ex.Message);
                return null;
            }
        }
    }
}
