/*
 * Loads a .resx file into an in-memory string dictionary at construction and lets callers read,
 * change and remove entries there. SaveResource writes the whole dictionary back. Nothing reaches
 * the file until SaveResource is called, and a missing file starts with an empty dictionary.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Resources;

namespace NcConfig.ConfigHelper
{
    public class ResourceFile
    {
        string fullName = null;
        /// <summary>
        /// The reader is used only while loading and is closed once every entry has been copied.
        /// </summary>
        ResXResourceReader reader = null;
        Dictionary<string, string> resourceDictionary = null;

        /// <summary>
        /// 构造函数。
        /// </summary>
        public ResourceFile(string fullName)
        {
            // 初始化资源文件。
            this.InitResourceFileService(fullName);
        }

        /// <summary>
        /// 初始化资源文件。
        /// </summary>
        /// <param name="fileName"></param>
        void InitResourceFileService(string fileName)
        {
            this.fullName = fileName;

            this.resourceDictionary = new Dictionary<string, string>();

            if (File.Exists(this.fullName))
            {
                this.reader = new ResXResourceReader(this.fullName);

                lock (this.resourceDictionary)
                {
                    // Keys and values are stored as their ToString text, with null becoming "", so
                    // non-string resources are saved back as strings. Add throws on a key already
                    // present, and that exception leaves the constructor.
                    foreach (DictionaryEntry node in this.reader)
                    {
                        string key = "";

                        string value = "";

                        if (node.Key != null)
                        {
                            key = node.Key.ToString();
                        }

                        if (node.Value != null)
                        {
                            value = node.Value.ToString();
                        }

                        this.resourceDictionary.Add(key, value);
                    }
                }

                this.reader.Close();
            }
        }

        /// <summary>
        /// 取Resource值
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public string this[string key]
        {
            get
            {
                string result = null;

                // Returns null for an unknown key instead of throwing.
                if (this.resourceDictionary.ContainsKey(key))
                {
                    result = this.resourceDictionary[key];
                }

                return result;
            }
        }

        /// <summary>
        /// 删除Resource值。
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public bool DeleteResource(string key)
        {
            // Removing an absent key still returns true; false comes only from an exception.
            bool result = true;

            try
            {
                lock (this.resourceDictionary)
                {
                    if (this.resourceDictionary.ContainsKey(key))
                    {
                        this.resourceDictionary.Remove(key);
                    }
                }
            }
            catch (Exception)
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// 更新Resource值。
        /// </summary>
        /// <param name="key"></param>
        /// <param name="resource"></param>
        /// <returns></returns>
        public bool UpdateResource(string key, string resource)
        {
            bool result = true;

            try
            {
                lock (this.resourceDictionary)
                {
                    // The indexer setter adds a new key or overwrites an existing one.
                    this.resourceDictionary[key] = resource;
                }
            }
            catch (Exception)
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// 保存资源。
        /// </summary>
        public void SaveResource()
        {
           
            // The resx is generated in memory first and then handed to
            // AtomicFileService.AtomicWriteEx, so the target file is touched only after the whole
            // content is built.
            using (var ms = new MemoryStream())
            {
                var writer = new ResXResourceWriter(ms);
                foreach(var item  in this.resourceDictionary)
                {
                    writer.AddResource(item.Key, item.Value);
                }
                writer.Generate();
                AtomicFileService.AtomicWriteEx(this.fullName, ms);
            }
        }

        /// <summary>
        /// 析构函数。
        /// </summary>
        ~ResourceFile()
        {
            // Clears the entries and closes the reader, which loading has already closed when the
            // file existed.
            this.resourceDictionary.Clear();

            if (this.reader != null)
            {
                this.reader.Close();
            }
        }
    }
}
