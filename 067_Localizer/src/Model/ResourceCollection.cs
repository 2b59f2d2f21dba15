/*
 * Holds one language's key-to-text table together with its tag and the Locator it came from. Clone
 * copies the table and the Locator into new objects, and Merge combines two tables of the same
 * language for Corpus.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ICSharpCode.Core;

namespace Localizer.Model
{
    public class ResourceCollection
    {
        public Dictionary<string, string> Resources { get; set; }
        public string LanguageTag { get; set; }
        public Locator Source { get; set; }

        public ResourceCollection()
        {
            this.Resources = new Dictionary<string, string>();
        }

        /// <summary>
        /// Copies the entries into a new dictionary and builds a new Locator from Path, Index and
        /// SourceType, so the clone shares neither container with the original. A null Source
        /// causes a NullReferenceException here.
        /// </summary>
        public ResourceCollection Clone()
        {
            var clone = new ResourceCollection();
            //特殊方法操作
            clone.Resources.Clear();
            foreach(var item in this.Resources)
            {
                clone.Resources.Add(item.Key, item.Value);
            }

            clone.LanguageTag = this.LanguageTag;
            clone.Source = new Locator
            {
                Path = this.Source.Path,
                Index = this.Source.Index,
                SourceType = this.Source.SourceType
            };
            return clone;
        }
        //合并同一个语言多个集合
        public static ResourceCollection Merge(ResourceCollection collectionA, ResourceCollection collectionB)
        {
            // Throws when the tags differ, or when both sides hold a key with different values;
            // equal values are accepted once. Example: A {k:"x"} and B {k:"x", m:"y"} give {k:"x",
            // m:"y"}, while B {k:"z"} throws KeyConflict. The result's Source is left null.
            var collection = new ResourceCollection();

            #region 合并资源文件
            //合并LanguageTag
            if (collectionA.LanguageTag != collectionB.LanguageTag)
            {
                throw new Exception(ResourceService.GetString("NcConfig.Localizer.CannotMergeDifferentResource"));

            }
            collection.LanguageTag = collectionA.LanguageTag;

            //合并译文
            foreach (var a in collectionA.Resources)
            {
                if (collection.Resources.ContainsKey(a.Key) && collection.Resources[a.Key] != a.Value)
                {//相同key不同value
                    throw new Exception(
                            string.Format(ResourceService.GetString("NcConfig.Localizer.KeyConflict"), a.Key));
                }

                collection.Resources.Add(a.Key, a.Value);
            };

            foreach (var b in collectionB.Resources)
            {
                if (collection.Resources.ContainsKey(b.Key) && collection.Resources[b.Key] != b.Value)
                {//相同key不同value
                    throw new Exception(
                            string.Format(ResourceService.GetString("NcConfig.Localizer.KeyConflict"), b.Key));
                }
                collection.Resources[b.Key] = b.Value;
            };
            #endregion 合并资源文件

            return collection;
        }

    }
}
