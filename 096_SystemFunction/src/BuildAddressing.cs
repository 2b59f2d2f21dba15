/*
 * Creates Phoenix.xml in the DAC settings directory when it is missing and annotates it with
 * descriptions. Setting BuildPhoenixXml to true triggers Build, which copies the file from the
 * boot directory. FillDataTable then walks every element, and for each one tagged Property it adds
 * a Desc attribute that getGPathDesc looks up from the element's Path. An existing settings file
 * is left untouched.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.LogService;
using Bravevia.MotionControl;


namespace SystemFunction
{
    public class BuildAddressing
    {
        /// <summary>
        /// 生成Phoenix.XML
        /// </summary>
        public bool BuildPhoenixXml{
            // Reads always return false, so the property acts as a one-shot trigger rather than
            // holding state.
            get => false;
            set {
                if (value)
                {
                    Build();
                }
            }
       }
        /// <summary>
        /// 过程启动初始化 
        /// </summary>
        private void Build()
        {
            //如果Phoenix.xml文件不存在，从BootDir拷贝一份
            string PhoenixSettingPath = System.IO.Path.Combine(Phoenix.GetObject("#Setting.DAC").ToString(), "Phoenix.xml");
            // Nothing is done when the settings copy already exists.
            if (!File.Exists(PhoenixSettingPath))
            {
                string PhoenixStarupPath = System.IO.Path.Combine(Phoenix.GetObject("#Setting.BootDir").ToString(), "Phoenix.xml");
                if (!File.Exists(PhoenixStarupPath))
                {
                    // When the boot copy is also missing, a Collect method on a framework type
                    // found by reflection is invoked. The file is then polled up to 20 times at 50
                    // ms intervals, about one second in all.
                    Type type = Runtime.Instance.GetType().Assembly.GetType("Bravevia.Phoenix.Framework.GCollection");
                    if (type != null)
                    {
                        type.GetMethod("Collect").Invoke(null, null);
                    }
                    int b = 0;
                    while (b < 20)
                    {
                        b++;
                        System.Threading.Thread.Sleep(50);
                        if (File.Exists(PhoenixStarupPath))
                        {
                            break;
                        }
                    }
                }
                // The copy is tried even if the wait ended without the file; File.Copy then throws
                // and the error is only logged. Otherwise the file is overwritten, loaded,
                // annotated and saved in place.
                try
                {
                    File.Copy(PhoenixStarupPath, PhoenixSettingPath, true);
                    XmlDocument xXmldoc = new XmlDocument();
                    xXmldoc.Load(PhoenixSettingPath);
                    XmlElement xmlRoot = xXmldoc.DocumentElement;
                    FillDataTable(xmlRoot);
                    xXmldoc.Save(PhoenixSettingPath);
                }
                catch (Exception ex)
                {
                    Log.Inner(string.Format("SystemFunction_BuildAddressing_Build:{0}", ex.Message));
                }
            }
        }
        /// <summary>
        /// GPath增加描述
        /// </summary>
        /// <param name="xml"></param>
        private void FillDataTable(XmlElement xml)
        {
            // Elements whose Tag attribute is missing or different get no Desc, but their children
            // are still visited.
            if (xml.Attributes["Tag"]?.Value == "Property")
            {
                XmlAttribute DescAttr = xml.OwnerDocument.CreateAttribute("Desc");
                DescAttr.InnerText = getGPathDesc(xml.Attributes["Path"]?.Value);
                // SetAttributeNode replaces any Desc already on the element instead of adding a
                // second one.
                xml.SetAttributeNode(DescAttr);
            }
            if (xml.ChildNodes.Count > 0)
            {
                // Only element children are visited; text and comment nodes are skipped.
                foreach (XmlNode node in xml.ChildNodes)
                {
                    if (node is XmlElement item)
                    {
                        FillDataTable(item);   //递归函数
                    }
                }
            }
        }

        private string getGPathDesc(string GPath)
        {
            // Returns an empty string when the path has no accessor, the accessor has no
            // attributes, or no Desc key exists, so every Property element still receives a Desc
            // attribute.
            if (Phoenix.GetAccessor(GPath)==null)
            {
                return "";
            }
            Dictionary<string, object> attributes = AttrService.GetAttrs(Phoenix.GetAccessor(GPath));
            if (attributes == null)
            {
                return "";
            }
            foreach (var item in attributes)
            {
                if (item.Key == "Desc")
                {
                   return item.Value.ToString();
                }
            }
            return "";
        }
    }
}
