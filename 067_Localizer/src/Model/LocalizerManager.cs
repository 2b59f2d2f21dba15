/*
 * Holds the application-wide localizer state in a lazily created singleton: the local corpus
 * loaded from the resource folder, an origin corpus to compare it with, and the last match report.
 * Construction creates Cache and Corpus folders under a Localizer folder beside the active config
 * directory, and it points the resource folder at Resources under the boot directory.
 * MatchLocalCorpusWithOriginCorpus must run first to fill Report, which HandleReport and
 * GenerateReport then read. Saving writes per-language resx files through ResxIOServiceImpl or one
 * workbook through ExcelIOServiceImpl. Adding or deleting a language raises LocalCorpusChanged.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using ICSharpCode.Core;
using NcConfig;

namespace Localizer.Model
{
    /// <summary>
    /// Corpus Changed Callback
    /// </summary>
    /// <param name="newCorpus"></param>
    public delegate void CorpusChangedHandler(Corpus newCorpus);

    public class LocalizerManager
    {
        /// <summary>
        /// resource folder name in boot dir. default value is "Resources"
        /// </summary>
        public const string RESOURCE_FOLDER_NAME = "Resources";

        /// <summary>
        /// resource file name. default value is "StringResources"
        /// </summary>
        public const string RESOURCE_FILE_NAME = "StringResources";

        private static LocalizerManager instance = null;
        /// <summary>
        /// The first read creates the manager, and construction runs Initialize, which creates
        /// folders on disk.
        /// </summary>
        public static LocalizerManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new LocalizerManager();
                }
                return instance;
            }
        }

        /// <summary>
        /// current corpus, which equal to current resource file.
        /// </summary>
        public Corpus LocalCorpus { get; set; }

        /// <summary>
        /// original corpus
        /// </summary>
        public Corpus OriginCorpus { get; set; }

        /// <summary>
        /// match report
        /// </summary>
        public MatchReport Report { get; set; }

        /// <summary>
        /// cache folder name.
        /// </summary>
        public string LocalizerCacheFolder { get; set; }

        /// <summary>
        /// <para>resource file name.</para>
        /// <para>default resource name is "StringResources"</para>
        /// </summary>
        public string ResourceName { get; set; }

        /// <summary>
        /// folder path of the resource file.
        /// the folder is default "Boot/Resources", but can be changed by option.
        /// </summary>
        public string ResourceFolder { get; set; }

        /// <summary>
        /// default resource folder is "Boot/Resources".
        /// </summary>
        public string DefaultResourceFolder { get; protected set; }

        /// <summary>
        /// Is resource folder the same as default folder
        /// </summary>
        public bool IsDefaultFolder => ResourceFolder == DefaultResourceFolder;

        /// <summary>
        /// corpus folder
        /// </summary>
        public string CorpusFolder { get; protected set; }

        /// <summary>
        /// correpus changed event
        /// </summary>
        public static CorpusChangedHandler LocalCorpusChanged;
        /// <summary>
        /// These are plain static delegate fields, so any code can assign or invoke them, and
        /// subscribers should use += so they don't replace each other.
        /// </summary>
        public static CorpusChangedHandler OriginCorpusChanged;

        /// <summary>
        /// Both corpora start empty, so they are not null before the first load.
        /// </summary>
        private LocalizerManager()
        {
            LocalCorpus = new Corpus();
            OriginCorpus = new Corpus();
            Initialize();
        }

        /// <summary>
        /// Initialize folders.
        /// </summary>
        public void Initialize()
        {
            // DirectoryInfo resolves the ".." segment. For a config dir C:\App\Config, the root
            // becomes C:\App\Localizer.
            string localizerRootFolder = Path.Combine(Phoenix.Instance.ActiveConfigDir, "../Localizer");
            DirectoryInfo cacheFolder = new DirectoryInfo(Path.Combine(localizerRootFolder, "Cache"));
            DirectoryInfo corpusFolder = new DirectoryInfo(Path.Combine(localizerRootFolder, "Corpus"));

            // Each folder is created when absent, so later writes into LocalizerCacheFolder can
            // assume it exists.
            if (!cacheFolder.Exists)
            {
                cacheFolder.Create();
            }

            if (!corpusFolder.Exists)
            {
                corpusFolder.Create();
            }

            this.LocalizerCacheFolder = cacheFolder.FullName;
            this.CorpusFolder = corpusFolder.FullName;

            this.ResourceName = RESOURCE_FILE_NAME;

            DirectoryInfo resourceFolder = new DirectoryInfo(Path.Combine(Phoenix.Instance.BootDir, RESOURCE_FOLDER_NAME));
            this.ResourceFolder = resourceFolder.FullName;
            // This is set from ResourceFolder, so the two start equal. IsDefaultFolder and
            // DeleteLanguageCommand compare them, and calling Initialize again resets a changed
            // folder back to the default.
            this.DefaultResourceFolder = ResourceFolder;
        }

        /// <summary>
        /// Load Correpus.
        /// </summary>
        /// <param name="worker"></param>
        public void LoadLocalCorpus(System.ComponentModel.BackgroundWorker worker)
        {
            // Only per-language resx files match, for example StringResources.en.Resx, and an xlsx
            // in the folder is skipped. Matching ignores case.
            var filelist = SearchResourceFile(Instance.ResourceFolder, @"StringResources\.(.*).Resx");
            // The corpus is replaced without raising LocalCorpusChanged, and the worker is passed
            // straight to the Corpus constructor.
            this.LocalCorpus = new Corpus(filelist, worker);
        }

        public void LoadOriginCorpus(List<string> fileList, System.ComponentModel.BackgroundWorker worker)
        {
            this.OriginCorpus = new Corpus(fileList, worker);
        }

        /// <summary>
        /// Filter OriginCorpus to fit certain languages.
        /// </summary>
        /// <param name="languageTags">languages need to keep</param>
        /// <returns></returns>
        public Corpus FilterOriginCorpusLanguage(HashSet<string> languageTags)
        {
            // Builds a separate corpus from OriginCorpus's resource items with CopyFrom.
            // Initialize runs only after every item is added and before any language is pruned.
            Corpus cropus = new Corpus();

            foreach(var item in OriginCorpus.ResourceItems)
            {
                cropus.CopyFrom(item);
            }
            cropus.Initialize();

            // ToList takes a snapshot of the keys, so RemoveLanuage can change the collection
            // during the loop. With tags {"en"} and languages en, zh and de, zh and de are
            // removed. An empty set removes every language.
            foreach(var i in cropus.ResourceCollections.Keys.ToList().Where(item => !languageTags.Contains(item)))
            {
                cropus.RemoveLanuage(i);
            }

            return cropus;
        }


        /// <summary>
        /// Scans only the top level of folderPath and returns the full paths of files whose name
        /// matches pattern, ignoring case. The default pattern accepts StringResources.xlsx or
        /// StringResources.&lt;tag&gt;.Resx. A missing folder makes GetFiles throw.
        /// </summary>
        public List<string> SearchResourceFile(string folderPath, string pattern = @"StringResources\.xlsx|StringResources\.(.*).Resx")
        {
            List<string> fileList = new List<string>();
            DirectoryInfo directoryInfo = new DirectoryInfo(folderPath);

            FileInfo[] infos = directoryInfo.GetFiles();

            fileList.AddRange(infos.Where(fileInfo => System.Text.RegularExpressions.Regex.IsMatch(fileInfo.Name, pattern, System.Text.RegularExpressions.RegexOptions.IgnoreCase)).Select(fileInfo => fileInfo.FullName));

            return fileList;
        }

        /// <summary>
        /// Must run before HandleReport or GenerateReport, since both read the Report stored here.
        /// </summary>
        public void MatchLocalCorpusWithOriginCorpus(Corpus corpus)
        {
            this.Report = this.LocalCorpus.Match(corpus);
        }

        public void HandleReport(Corpus corpus, HandleStrategy strategy)
        {
            // Uses the Report from the last MatchLocalCorpusWithOriginCorpus call, together with
            // the given corpus and strategy.
            this.LocalCorpus.HandleReport(corpus, this.Report, strategy);
        }

        internal void GenerateReport()
        {
            // The report is given the cache folder that Initialize created.
            this.Report.GenerateReport(this.LocalizerCacheFolder);
        }

        public void AddLocalResourceCollection(string languageTag, ResourceCollection collection)
        {
            // A duplicate language tag throws with a localised message and leaves the corpus and
            // subscribers untouched.
            if (this.LocalCorpus.ResourceCollections.ContainsKey(languageTag))
            {
                throw new Exception(ResourceService.GetString("NcConfig.Localizer.ResourceAlreadyExist"));
            }

            this.LocalCorpus.ResourceCollections.Add(languageTag, collection);
            // Subscribers are notified only after the add succeeds.
            LocalCorpusChanged?.Invoke(LocalCorpus);
        }

        /// <summary>
        /// Writes one file per language, for example tag "en" gives
        /// "&lt;ResourceFolder&gt;\StringResources.en.resx", the file Localizer.LS reads.
        /// </summary>
        public void SaveLocalCorpus()
        {
            string filePathWithoutExtension = Path.Combine(this.ResourceFolder, this.ResourceName);
            foreach (var item in LocalCorpus.ResourceCollections)
            {
                string resourceFile = filePathWithoutExtension + "." + item.Key + Corpus.RES_FILE_EXT;

                // Each language is wrapped in a one-entry dictionary, so each Export call writes
                // that language alone to its own file.
                Dictionary<string, ResourceCollection> resourceCollections = new Dictionary<string, ResourceCollection>()
                {
                    { item.Key, item.Value }
                };

                ResxIOServiceImpl.Instance.Export(resourceCollections, resourceFile);
            }
        }

        /// <summary>
        /// Excel writes every language into one &lt;fileName&gt;.xlsx. Resx writes one
        /// &lt;fileName&gt;.&lt;tag&gt;.resx per language, for example D:\Out\Text.en.resx and
        /// D:\Out\Text.zh.resx for fileName Text. Folder or Unknow writes nothing.
        /// </summary>
        public void SaveLocalCorpusAs(string folderPath, string fileName, FormatType formatType = FormatType.Resx)
        {
            string filePathWithoutExtension = Path.Combine(folderPath, fileName);

            if(formatType == FormatType.Excel)
            {
                string xlsxFile = filePathWithoutExtension + ".xlsx";
                ExcelIOServiceImpl.Instance.Export(LocalCorpus.ResourceCollections, xlsxFile);
            }
            else if(formatType == FormatType.Resx)
            {
                foreach (var item in LocalCorpus.ResourceCollections)
                {
                    string resourceFile = filePathWithoutExtension + "." + item.Key + ".resx";

                    Dictionary<string, ResourceCollection> resourceCollections = new Dictionary<string, ResourceCollection>()
                    {
                        { item.Key, item.Value }
                    };

                    ResxIOServiceImpl.Instance.Export(resourceCollections, resourceFile);
                }
            }
        }

        /// <summary>
        /// Every tag is checked before anything is written, so one unknown tag throws with a
        /// localised message and no file is exported. After that it follows the same layout as the
        /// overload above, limited to the chosen languages.
        /// </summary>
        public void SaveLocalCorpusAs(HashSet<string> languageTags,string folderPath, string fileName, FormatType formatType = FormatType.Resx)
        {
            Dictionary<string, ResourceCollection> collections = new Dictionary<string, ResourceCollection>();
            foreach (var it in languageTags)
            {
                if (!this.LocalCorpus.ResourceCollections.ContainsKey(it))
                    throw new Exception(string.Format(ResourceService.GetString("NcConfig.Localizer.LanguageNotExist"), it));
                collections.Add(it, this.LocalCorpus.ResourceCollections[it]);
            }
            string filePathWithoutExtension = Path.Combine(folderPath, fileName);

            if (formatType == FormatType.Excel)
            {
                string xlsxFile = filePathWithoutExtension + ".xlsx";
                ExcelIOServiceImpl.Instance.Export(collections, xlsxFile);
            }
            else if (formatType == FormatType.Resx)
            {
                foreach (var item in collections)
                {
                    string resourceFile = filePathWithoutExtension + "." + item.Key + ".resx";

                    Dictionary<string, ResourceCollection> resourceCollections = new Dictionary<string, ResourceCollection>()
                    {
                        { item.Key, item.Value }
                    };

                    ResxIOServiceImpl.Instance.Export(resourceCollections, resourceFile);
                }
            }
        }

        /// <summary>
        /// Same layout as SaveLocalCorpusAs, but it takes any corpus and writes into
        /// LocalizerCacheFolder with ResourceName as the file prefix.
        /// </summary>
        public void SaveCorpusToCache(Corpus corpus, FormatType formatType = FormatType.Resx)
        {
            LocalizerManager manager = Instance;
            string filePathWithoutExtension = Path.Combine(manager.LocalizerCacheFolder, manager.ResourceName);
            if (formatType == FormatType.Excel)
            {
                string xlsxFile = filePathWithoutExtension + ".xlsx";
                ExcelIOServiceImpl.Instance.Export(corpus.ResourceCollections, xlsxFile);
            }
            else if (formatType == FormatType.Resx)
            {
                foreach (var item in corpus.ResourceCollections)
                {
                    string resourceFile = filePathWithoutExtension + "." + item.Key + ".resx";

                    Dictionary<string, ResourceCollection> resourceCollections = new Dictionary<string, ResourceCollection>()
                    {
                        { item.Key, item.Value }
                    };

                    ResxIOServiceImpl.Instance.Export(resourceCollections, resourceFile);
                }
            }
        }

        /// <summary>
        /// Deletes StringResources.&lt;tag&gt;.resx from ResourceFolder if the file exists, then
        /// removes the tag from LocalCorpus and notifies subscribers. A missing file or an unknown
        /// tag is not an error, and subscribers are still notified.
        /// </summary>
        internal void DeleteLanguage(string languageTag)
        {
            string filePath = Path.Combine(this.ResourceFolder, "StringResources." + languageTag + ".resx");
            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }

            LocalCorpus.ResourceCollections.Remove(languageTag);
            LocalCorpusChanged?.Invoke(LocalCorpus);
        }
    }
}
