using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace NcConfig.ConfigHelper.Toc
{
    /// <summary>
    /// The three-level (Boot / Default / OEM) merge policy of one configuration node, read from ThreeLevel.cfg:
    /// &lt;ThreeLevel&gt;&lt;Node Name="Tocs" FusionStrategy="kFusionFolderMerge"&gt;&lt;Level Type="Boot"/&gt;...
    /// The levels are handed out in file order; a level may carry its own FusionStrategy.
    /// </summary>
    public class ConfigPolicy
    {
        public enum FusionStrategyType
        {
            kFusionNone,
            kFusionFolderMerge,
            kFusionFileOverride
        }

        private readonly Queue<ConfigPolicyObject> objects = new Queue<ConfigPolicyObject>();

        public FusionStrategyType? FusionStrategy { get; private set; }

        /// <summary>Reads the node's levels; false when the file or the node is missing or unreadable.</summary>
        public bool Init(string configFile, string nodeName)
        {
            objects.Clear();
            if (!File.Exists(configFile))
                return false;
            try
            {
                XElement node = XElement.Load(configFile).Elements("Node")
                    .FirstOrDefault(n => string.Equals((string)n.Attribute("Name"), nodeName, StringComparison.OrdinalIgnoreCase));
                if (node == null)
                    return false;
                FusionStrategy = ParseStrategy((string)node.Attribute("FusionStrategy"));
                foreach (XElement level in node.Elements("Level"))
                {
                    objects.Enqueue(new ConfigPolicyObject
                    {
                        ConfigFileType = (ConfigPolicyObject.ConfigType)Enum.Parse(typeof(ConfigPolicyObject.ConfigType), (string)level.Attribute("Type"), true),
                        NodeFusionStrategy = ParseStrategy((string)level.Attribute("FusionStrategy"))
                    });
                }
                return true;
            }
            catch (Exception ex) when (ex is System.Xml.XmlException || ex is ArgumentException)
            {
                return false;
            }
        }

        /// <summary>The next level, or null after the last.</summary>
        public ConfigPolicyObject GetNextPolicyObject()
        {
            return objects.Count > 0 ? objects.Dequeue() : null;
        }

        private static FusionStrategyType? ParseStrategy(string text)
        {
            FusionStrategyType value;
            return Enum.TryParse(text, true, out value) ? value : (FusionStrategyType?)null;
        }
    }

    public class ConfigPolicyObject
    {
        public enum ConfigType
        {
            Boot,
            Default,
            Private
        }

        public ConfigType ConfigFileType { get; set; }
        public ConfigPolicy.FusionStrategyType? NodeFusionStrategy { get; set; }
    }
}
