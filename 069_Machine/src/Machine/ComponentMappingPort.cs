/*
 * Extends a mapping port with a localizable description and a check of whether its logic address
 * appears in the default or OEM I/O map files. The description is parsed through the string parser
 * on every read and re-announced when the UI language changes, so bindings pick up the new text.
 * The address list is read once per instance from both IOMap.cfg files, merged without duplicates
 * and then reused.
 */
using ICSharpCode.Core;
using NcConfig;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Xml;
using GalaSoft.MvvmLight;
using Lang = ICSharpCode.Core.ResourceService;
using ICSharpCode.SharpDevelop;

namespace Machine
{
    public class ComponentMappingPort : MappingPort
    {
        public ComponentMappingPort(string logicAddr, string description, PortType type, string phyAddr = "")
            : base(logicAddr, phyAddr, type)
        {
            this.PortType = type;
            this.Description = description;
            // Only Description is re-announced; the base Desc keeps the text parsed when the
            // setter ran in the constructor.
            SD.ResourceService.LanguageChanged += (e, l) => this.RaisePropertyChanged("Description");
        }

        private string description;
        public string Description
        {
            get {
                // With no stored description the base Desc is shown instead; otherwise parsing
                // happens at read time, so the current language applies.
                if (string.IsNullOrEmpty(this.description))
                    return this.Desc;
                return StringParser.Parse(this.description);
            }
            private set {
                this.description = value;
                this.Desc = StringParser.Parse(value);
            }
        }

        private List<string> _defaultPortLogicAddressList;
        public bool IsAtDefaultAndOemMap
        {
            get { return this.DefaultAndOemPortLogicAddressList.Contains(this.LogicAddress); }
        }

        private List<string> DefaultAndOemPortLogicAddressList
        {
            get {
                // Built on first use only, so later edits to either IOMap.cfg are not seen by this
                // instance.
                if (this._defaultPortLogicAddressList == null) {
                    var defaultList = this.GetLogicAddress(Path.Combine(MachineComponentsViewModel.Instance.DefaultPath, "IOMap.cfg"));
                    var oemList = this.GetLogicAddress(Path.Combine(MachineComponentsViewModel.Instance.OEMPath, "IOMap.cfg"));
                    this._defaultPortLogicAddressList = defaultList.Union(oemList).ToList();
                }
                return this._defaultPortLogicAddressList;
            }
        }

        private List<string> GetLogicAddress(string path)
        {
            List<string> logicAddressList = new List<string>();

            // A missing file yields an empty list, so a port with neither file is never reported
            // as at a default or OEM map.
            if (!File.Exists(path))
                return logicAddressList;

            try {
                XmlDocument xml = new XmlDocument();
                xml.Load(path);
                foreach (XmlNode node in xml["IO"].ChildNodes) {
                    if (node.Name != "I" && node.Name != "O")
                        continue;
                    logicAddressList.Add(node.Attributes["L"].Value);
                }
            } catch (Exception ex) {
                MessageBox.Show("Class: ComponentMappingPort Func: GetLogicAddress()\n" + ex.Message + "\n" + ex.StackTrace, "NcConfig", 
                    MessageBoxButton.OK, MessageBoxImage.Exclamation);
                logicAddressList.Clear();
            }
            return logicAddressList;
        }

        private Dictionary<string, MappingPort> _dictionary;
        private Dictionary<string, MappingPort> Dictionary
        {
            get {
                if (this._dictionary == null)
                    this._dictionary = PortMappingViewModel.Instance.PortMappings.ToDictionary(p => p.LogicAddress, p => p);
                return this._dictionary;
            }
        }
    }
}
