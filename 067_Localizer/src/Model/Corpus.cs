/*
 * Holds translated strings per language tag, loaded from .resx or .xlsx files, and compares two
 * such sets. Each ResourceCollection in ResourceCollections maps keys to text for one language.
 * UpdataAllDataStruct derives LanguageTags, Collections and the key-by-language table
 * ResourceItems from that data, and Initialize raises ResourceCollectionsChanged before calling
 * it. Match rebuilds both corpora and classifies every key into a MatchReport. HandleReport then
 * applies an override or merge strategy from the origin corpus and gathers the keys that did not
 * match into the report's MismatchCorpus, which GenerateReport writes to Excel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using ICSharpCode.Core;

namespace Localizer.Model
{
    public class Corpus
    {
        public delegate void DataChangedHandler();

        /// <summary>
        /// Raised after the collections are edited. Each constructor subscribes OnDataChanged
        /// before doing anything else, so the event raised by Initialize sets dataChanged.
        /// </summary>
        public event DataChangedHandler ResourceCollectionsChanged;

        #region 资源文件后缀
        internal const string RES_FILE_EXT = ".resx";
        internal const string XLSX_FILE_EXT = ".xlsx";
        #endregion

        #region --- 属性 ---
        /// <summary>
        /// Maps a language tag to that language's collection. It is the source data from which
        /// LanguageTags, Collections and ResourceItems are derived.
        /// </summary>
        public Dictionary<string, ResourceCollection> ResourceCollections { get; set; }
        /// <summary>
        /// Snapshot of the tags in ResourceCollections, taken by UpdataAllDataStruct. Later edits
        /// are not reflected until that method runs again.
        /// </summary>
        public HashSet<string> LanguageTags { get; protected set; }
        public HashSet<string> Keys { get; protected set; }
        public HashSet<ResourceCollection> Collections { get; protected set; }

        /// <summary>
        /// Table of key to (language tag to value), built by UpdataAllDataStruct. A language that
        /// lacks the key maps to null, so each inner dictionary has one entry per language as of
        /// the last rebuild.
        /// </summary>
        public Dictionary<string, Dictionary<string, string>> ResourceItems { get; protected set; }
        #endregion

        /// <summary>
        /// Set by OnDataChanged whenever ResourceCollectionsChanged fires. UpdataAllDataStruct
        /// rebuilds only while it is true.
        /// </summary>
        private bool dataChanged = true;

        #region --- 构造函数 ---
        /// <summary>
        /// Creates an empty corpus. Initialize then builds empty derived sets.
        /// </summary>
        public Corpus()
        {
            this.ResourceCollectionsChanged += OnDataChanged;
            ResourceCollections = new Dictionary<string, ResourceCollection>();
            Initialize();
        }

        /// <summary>
        /// Loads one .resx or .xlsx file and picks the importer by extension, ignoring case, so
        /// "a.RESX" is accepted. A missing file or any other extension throws with a localized
        /// message.
        /// </summary>
        public Corpus(string filePath)
        {
            this.ResourceCollectionsChanged += OnDataChanged;
            if (!File.Exists(filePath))
            {
                throw new Exception(ResourceService.GetString("NcConfig.Localizer.FileNotExist"));
            }

            var ext = Path.GetExtension(filePath);
            if (ext.Equals(RES_FILE_EXT, StringComparison.OrdinalIgnoreCase))
            {
                ResourceCollections = ResxIOServiceImpl.Instance.Import(filePath);
            }
            else if (ext.Equals(XLSX_FILE_EXT, StringComparison.OrdinalIgnoreCase))
            {
                ResourceCollections = ExcelIOServiceImpl.Instance.Import(filePath);
            }
            else
            {
                throw new Exception(ResourceService.GetString("NcConfig.Localizer.UnknowFileType"));
            }

            Initialize();
        }

        /// <summary>
        /// Builds one corpus from several files. Each file's collections go through the protected
        /// MergeFrom, so a key that has differing values for the same language in two files throws.
        /// </summary>
        public Corpus(List<string> fileList)
        {
            this.ResourceCollectionsChanged += OnDataChanged;
            ResourceCollections = new Dictionary<string, ResourceCollection>();

            foreach (var filePath in fileList)
            {
                MergeFrom(Load(filePath));
            }

            Initialize();
        }

        /// <summary>
        /// Works like the list constructor but reports progress after each file as a running share
        /// of 100, truncated to int. With 4 files the worker receives 25, 50, 75 and 100.
        /// </summary>
        public Corpus(List<string> fileList, BackgroundWorker worker)
        {
            this.ResourceCollectionsChanged += OnDataChanged;
            // With an empty list this double division yields infinity, but the loop never runs, so
            // nothing is reported.
            double count = 100.0 / fileList.Count;
            double progressRate = 0;

            ResourceCollections = new Dictionary<string, ResourceCollection>();
            foreach (var filePath in fileList)
            {
                MergeFrom(Load(filePath));
                progressRate += count;
                worker.ReportProgress((int)progressRate);
            }
            Initialize();
        }
        #endregion

        #region --- 公开方法 ---
        /// <summary>
        /// Raises ResourceCollectionsChanged before rebuilding, so that OnDataChanged marks the
        /// data as changed and UpdataAllDataStruct does not return early.
        /// </summary>
        public void Initialize()
        {
            if (ResourceCollectionsChanged != null)
            {
                ResourceCollectionsChanged();
            }
            UpdataAllDataStruct();
        }
        private void OnDataChanged()
        {
            dataChanged = true;
        }

        /// <summary>
        /// Uses the same extension dispatch as the single-file constructor but touches no corpus;
        /// the caller merges the result.
        /// </summary>
        public static Dictionary<string, ResourceCollection> Load(string filePath)
        {
            if (!File.Exists(filePath))
            {
                throw new Exception(ResourceService.GetString("NcConfig.Localizer.FileNotExist"));
            }

            Dictionary<string, ResourceCollection> collections;
            var ext = Path.GetExtension(filePath);
            if (ext.Equals(RES_FILE_EXT, StringComparison.OrdinalIgnoreCase))
            {
                collections = ResxIOServiceImpl.Instance.Import(filePath);
            }
            else if (ext.Equals(XLSX_FILE_EXT, StringComparison.OrdinalIgnoreCase))
            {
                collections = ExcelIOServiceImpl.Instance.Import(filePath);
            }
            else
            {
                throw new Exception(ResourceService.GetString("NcConfig.Localizer.UnknowFileType"));
            }
            return collections;
        }

        /// <summary>
        /// Rebuilds LanguageTags, Collections and ResourceItems from ResourceCollections. Example:
        /// en {a:"A"} and de {a:"X", b:"Y"} give ResourceItems a→{en:"A", de:"X"} and b→{en:null,
        /// de:"Y"}.
        /// </summary>
        public void UpdataAllDataStruct()
        {
            if (!dataChanged)
            {
                return;
            }
            LanguageTags = new HashSet<string>(ResourceCollections.Keys);
            Collections = new HashSet<ResourceCollection>(ResourceCollections.Values);

            ResourceItems = new Dictionary<string, Dictionary<string, string>>();
            ResourceItems.Clear();
            // Collects the union of keys over all languages first, since a key may exist in only
            // some of them.
            HashSet<string> tempKeys = new HashSet<string>();
            foreach (var corpus in ResourceCollections.Values.ToArray())
            {
                foreach (var key in corpus.Resources.Keys)
                {
                    if (!tempKeys.Contains(key))
                    {
                        tempKeys.Add(key);
                    }
                }
            }

            foreach (var key in tempKeys)
            {
                var valueCollection = new Dictionary<string, string>();
                // Gives each key an entry for every language, null where the key is absent, so
                // callers can index any language known at rebuild time without a ContainsKey
                // check.
                foreach (var item in ResourceCollections.ToArray())
                {
                    if (item.Value.Resources.ContainsKey(key))
                    {
                        valueCollection.Add(item.Key, item.Value.Resources[key]);
                    }
                    else
                    {
                        valueCollection.Add(item.Key, null);
                    }
                }
                ResourceItems.Add(key, valueCollection);
            }
        }
        #endregion
        /// <summary>
        /// Removes a language's collection, or throws when the tag is unknown. It raises the change
        /// event but does not rebuild the derived sets, so callers must run Initialize or
        /// UpdataAllDataStruct before reading LanguageTags or ResourceItems.
        /// </summary>
        internal void RemoveLanuage(string languageTag)
        {
            if (ResourceCollections.ContainsKey(languageTag))
            {
                ResourceCollections.Remove(languageTag);
            }
            else
            {
                throw new Exception(string.Format(ResourceService.GetString("NcConfig.Localizer.LanguageNotExist"), languageTag));
            }
            if (ResourceCollectionsChanged != null)
            {
                ResourceCollectionsChanged();
            }
        }
        //生成报告
        #region 生成报告
        /// <summary>
        /// 将资源数据覆盖至本地
        /// </summary>
        /// <param name="resourceItem">资源项</param>
        public void CopyFrom(KeyValuePair<string, Dictionary<string, string>> resourceItem)
        {

            // Overwrites the key in every language listed in the item, creating a collection for
            // any language not yet present. A null value in the item replaces the local text with
            // null. Like RemoveLanuage, this only raises the event and leaves the derived sets as
            // they were.
            foreach (var local in resourceItem.Value)
            {
                if (!ResourceCollections.ContainsKey(local.Key))
                {
                    // A new collection gets only a LanguageTag; its Source stays null.
                    ResourceCollections.Add(local.Key, new ResourceCollection() { LanguageTag = local.Key });
                }
                var localCollection = this.ResourceCollections[local.Key];
                if (localCollection.Resources.ContainsKey(resourceItem.Key))
                {
                    localCollection.Resources[resourceItem.Key] = local.Value;
                }
                else
                {
                    localCollection.Resources.Add(resourceItem.Key, local.Value);
                }
            }
            if (ResourceCollectionsChanged != null)
            {
                ResourceCollectionsChanged();
            }

        }
        /// <summary>
        /// 将资源数据融合至本地
        /// </summary>
        /// <param name="resourceItem">资源项</param>
        public void MergeFrom(KeyValuePair<string, Dictionary<string, string>> resourceItem)
        {

            // Writes a language's value only when the key is absent there or its current value is
            // null or empty. For example, local "" with incoming "X" becomes "X", while local "Y"
            // with incoming "X" stays "Y".
            foreach (var local in resourceItem.Value)
            {
                if (!ResourceCollections.ContainsKey(local.Key))
                {
                    ResourceCollections.Add(local.Key, new ResourceCollection() { LanguageTag = local.Key });
                }
                var localCollection = this.ResourceCollections[local.Key];
                if (localCollection.Resources.ContainsKey(resourceItem.Key))
                {
                    if (string.IsNullOrEmpty(localCollection.Resources[resourceItem.Key]))
                    {//两边都不为空的时候不作操作
                        localCollection.Resources[resourceItem.Key] = local.Value;
                    }

                }
                else
                {
                    localCollection.Resources.Add(resourceItem.Key, local.Value);
                }
            }
            if (ResourceCollectionsChanged != null)
            {
                ResourceCollectionsChanged();
            }

        }
    
        /// <summary>
        /// Reads ResourceCollections directly rather than ResourceItems, so it reflects edits made
        /// since the last rebuild. Languages that lack the key get null.
        /// </summary>
        public KeyValuePair<string, Dictionary<string, string>> GetResourceItem(string key)
        {
            Dictionary<string, string> valueCollection = new Dictionary<string, string>();
            foreach (var language in ResourceCollections.Select(item => item.Key))
            {
                var currentCollection = ResourceCollections[language];
                var resources = currentCollection.Resources;
                var translation = resources.ContainsKey(key) ? resources[key] : null;
                valueCollection.Add(language, translation);
            }
#pragma warning disable IDE0025 
            return new KeyValuePair<string, Dictionary<string, string>>(key, valueCollection);
#pragma warning restore IDE0025 
        }
        /// <summary>
        /// Combines another set of collections into this one, language by language. A language on
        /// both sides goes through ResourceCollection.Merge, which throws on a key with differing
        /// values, and the merged collection replaces the local one without a Source. A language
        /// found only in the incoming set is added as a clone, so the imported object and this
        /// corpus do not share dictionaries.
        /// </summary>
        protected void MergeFrom(Dictionary<string, ResourceCollection> originCollections)
        {
            // Builds the union of local and incoming tags, but only tags present in the incoming
            // set lead to changes; local-only languages are left as they are.
            HashSet<string> languageTagSet = new HashSet<string>();
            foreach (var language in ResourceCollections.Select(item => item.Key))
            {
                if (!languageTagSet.Contains(language))
                {
                    languageTagSet.Add(language);
                }
            }
            foreach (var originCorpyLang in originCollections.Select(item => item.Key))
            {
                if (!languageTagSet.Contains(originCorpyLang))
                {
                    languageTagSet.Add(originCorpyLang);
                }
            }

            foreach (var item in languageTagSet)
            {
                bool hasLocalLang = ResourceCollections.ContainsKey(item);
                if (originCollections.ContainsKey(item))
                {
                    if (hasLocalLang)
                    {
                        var collection = ResourceCollection.Merge(ResourceCollections[item], originCollections[item]);
                        ResourceCollections[item] = collection;
                    }
                    else
                    {
                        ResourceCollections.Add(item, originCollections[item].Clone());
                    }
                }
            }
        }
        /// <summary>
        /// Rebuilds both corpora first so the comparison uses current data, then records one
        /// MatchResult per key. The first pass records every local key; the second pass records
        /// only origin keys that this corpus lacks entirely.
        /// </summary>
        public MatchReport Match(Corpus originCorpus)
        {
            this.UpdataAllDataStruct();
            originCorpus.UpdataAllDataStruct();
            MatchReport report = new MatchReport();

            Dictionary<string, Dictionary<string, string>> localKeyValue = this.ResourceItems;
            Dictionary<string, Dictionary<string, string>> originKeyValue = originCorpus.ResourceItems;
            //先遍历本地的keyvalue，寻找与原文的匹配项
            foreach (var localKey in localKeyValue.Select(item => item.Key))
            {
                // Here this corpus is the source and the origin is the target. A LostKey result
                // means the origin has the key in none of its languages, and LostKeyInLocal is
                // added alongside it.
                var result = MatchResInCorpus(localKey, this, originCorpus);
                if (result.HasFlag(MatchResult.LostKey))
                {
                    result |= MatchResult.LostKeyInLocal;
                }
                report.AddRecord(localKey, result);
            }
            foreach (var originKey in originKeyValue.Select(item => item.Key))
            {
                // The roles are swapped here, so LostKey now means this corpus lacks the key. Only
                // those keys are recorded, which keeps AddRecord from receiving a key already
                // added in the first pass.
                var result = MatchResInCorpus(originKey, originCorpus, this);
                if (result.HasFlag(MatchResult.LostKey))
                {
                    report.AddRecord(originKey, result | MatchResult.LostKeyInOrigin);
                }
            }
            return report;
        }
        /// <summary>
        /// Combines flags over the target's languages. A language the source lacks adds
        /// LackLanguage; otherwise the two values for the key are compared. A blank target value
        /// wins over a blank source value, and either wins over a plain mismatch. A result with no
        /// flag becomes Match, for example when both sides hold "OK" in every target language.
        /// LanguageTags must agree with ResourceCollections, which Match ensures by rebuilding both
        /// corpora first.
        /// </summary>
        private MatchResult MatchResInCorpus(string key, Corpus sourceCorpus, Corpus targetCorpus)
        {
            MatchResult type = MatchResult.None;
            foreach (var language in targetCorpus.LanguageTags)
            {
                if (sourceCorpus.LanguageTags.Contains(language))
                {
                    var local = targetCorpus.ResourceCollections[language].Resources;
                    var origin = sourceCorpus.ResourceCollections[language].Resources;
                    if (origin.ContainsKey(key) && local.ContainsKey(key))
                    {
                        var originTrans = origin[key];
                        var localTrans = local[key];
                        // IsNullOrWhiteSpace treats " " as missing, unlike the IsNullOrEmpty test
                        // in MergeFrom.
                        if (string.IsNullOrWhiteSpace(localTrans))
                        {
                            type |= MatchResult.LostValueInOrigin;
                        }
                        else if (string.IsNullOrWhiteSpace(originTrans))
                        {
                            type |= MatchResult.LostValueInLocal;
                        }
                        else if (originTrans != localTrans)
                        {
                            type |= MatchResult.ValueMismatch;
                        }
                    }
                    else
                    {
                        // The key is missing in this language on one side. It counts as LostKey
                        // only if targetCorpus has it in no language at all.
                        if (!targetCorpus.ResourceItems.ContainsKey(key))
                        {
                            type |= MatchResult.LostKey;
                        }
                        else
                        {
                            type |= MatchResult.LostValueInLocal;
                        }
                    }
                }
                else
                {
                    type |= MatchResult.LackLanguage;
                }
            }
            if (type == MatchResult.None)
            {
                type = MatchResult.Match;
            }
            return type;
        }
        /// <summary>
        /// Applies the origin corpus to this one according to the strategy, then collects every key
        /// whose result is not exactly Match into report.MismatchCorpus. A null origin returns
        /// without doing either step.
        /// </summary>
        public void HandleReport(Corpus originCorpus, MatchReport report, HandleStrategy strategy)
        {
            var originKeyDic = originCorpus?.ResourceItems;
            if(originKeyDic == null)
            {
                return;
            }
            switch (strategy)
            {
                case HandleStrategy.Override:
                    {
                        // Override copies the origin's values for every reported key the origin
                        // holds, including keys that already matched, and replaces the local text.
                        var overrideKey = from keyType in report.MatchRecord
                                          where originKeyDic.ContainsKey(keyType.Key)
                                          select keyType.Key;
                        //key存在
                        foreach (var key in overrideKey)
                        {
                            var value = originKeyDic[key];
                            var pair = new KeyValuePair<string, Dictionary<string, string>>(key, value);
                            this.CopyFrom(pair);
                        }
                    }
                    break;
                case HandleStrategy.Merge:
                    {
                        // Merge skips keys that have a value mismatch or a key missing on either
                        // side. For the remaining keys it only fills empty local values, via
                        // MergeFrom.
                        var mergeKey = from keyType in report.MatchRecord
                                       where !(keyType.Value.HasFlag(MatchResult.ValueMismatch)
                                       || keyType.Value.HasFlag(MatchResult.LostKeyInLocal)
                                       || keyType.Value.HasFlag(MatchResult.LostKeyInOrigin))
                                       && originKeyDic.ContainsKey(keyType.Key)
                                       select keyType.Key;
                        //key存在并且value相同
                        foreach (var key in mergeKey)
                        {
                            var value = originKeyDic[key];
                            var pair = new KeyValuePair<string, Dictionary<string, string>>(key, value);
                            this.MergeFrom(pair);
                        }
                    }
                    break;
                 
            }
            // Runs after the strategy, so the mismatch corpus receives this corpus's values as
            // updated. GetResourceItem reads the live collections.
            foreach (var item in report.MatchRecord)
            {

                if (item.Value != MatchResult.Match)
                {
                    report.MismatchCorpus.MergeFrom(GetResourceItem(item.Key));
                }
            }
        }
        #endregion
    }
    /// <summary>
    /// Holds the per-key MatchResult values from Corpus.Match plus a corpus of the mismatched
    /// entries, which GenerateReport writes out.
    /// </summary>
    public class MatchReport
    {
        public Dictionary<string, MatchResult> MatchRecord { get; set; }
        public Corpus MismatchCorpus { get; set; }
        /// <summary>
        /// Becomes true once any record other than exactly Match or exactly LackLanguage is added;
        /// AddRecord never resets it.
        /// </summary>
        public bool NeedHandle { get; set; }

        public MatchReport()
        {
            MatchRecord = new Dictionary<string, MatchResult>();
            MismatchCorpus = new Corpus();
        }
        /// <summary>
        /// Dictionary.Add throws on a repeated key, so each key can be recorded only once. A
        /// combined value such as LackLanguage with ValueMismatch still sets NeedHandle.
        /// </summary>
        public void AddRecord(string key, MatchResult type)
        {
            MatchRecord.Add(key, type);
            if (type != MatchResult.Match && type != MatchResult.LackLanguage)
            {
                NeedHandle = true;
            }
        }

        /// <summary>
        /// Returns false at the first language whose non-null local value differs from the
        /// origin's, and skips null local values. Every language with a non-null local value must
        /// exist in originLangString, because its indexer throws otherwise. Example: local {en:"A",
        /// de:null} against origin {en:"A"} returns true.
        /// </summary>
        public static bool Match(
            Dictionary<string, string> localLangString,
            Dictionary<string, string> originLangString)
        {
            foreach (var local in localLangString)
            {
                if (local.Value == null)
                {
                    continue;
                }
                if (originLangString[local.Key] != local.Value)
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Writes two workbooks into generatePath that share a timestamp suffix built from unpadded
        /// parts, so hour 9, minute 5 and second 7 end the suffix as "_9_5_7". One holds the
        /// mismatched entries under the resource name; the other is a Report file with a single
        /// Type column giving each key's result name. Any exception is caught and shown in a
        /// message box. With no mismatched keys, MismatchCorpus has no collections, so the first
        /// Export throws and no file is written.
        /// </summary>
        public void GenerateReport(string generatePath)
        {
            try
            {
                DateTime time = DateTime.Now;
                var timeStamp = string.Format("_{0}_{1}_{2}_{3}_{4}_{5}", time.Year, time.Month, time.Day, time.Hour, time.Minute, time.Second);
                string resPath = Path.Combine(generatePath, LocalizerManager.Instance.ResourceName + timeStamp);
                string respath = resPath + ".xlsx";
                ExcelIOServiceImpl.Instance.Export(this.MismatchCorpus.ResourceCollections, respath);
                Dictionary<string, ResourceCollection> corpus = new Dictionary<string, ResourceCollection>();
                var report = new ResourceCollection() { LanguageTag = "Type" };
                foreach (var item in MatchRecord)
                {
                    report.Resources.Add(item.Key, item.Value.ToString());
                }
                corpus.Add("Type", report);
                resPath = Path.Combine(generatePath, "Report" + timeStamp + ".xlsx");
                ExcelIOServiceImpl.Instance.Export(corpus, resPath);
            }
            catch
            {
                MessageBox.Show(ResourceService.GetString("NcConfig.Localizer.FailedToGenerateReport"));
            }
        }
    }
}
