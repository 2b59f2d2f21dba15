/*
 * Validation and lookup helpers for a mod editor, reached through one lazily created shared
 * instance. Value checks parse the text according to the model's data type. Name and attribute-key
 * checks look for a duplicate among the item's siblings, leaving the item itself out. XML keys are
 * checked against a pattern, member-type descriptions come from string resources, and CheckMod
 * gathers a model's own validity flags into one message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using ICSharpCode.Core;
using ModEditor.AddIn;

namespace MCodeConfig
{
    class ModHelper
    {
        private static ModHelper instance;
        /// <summary>
        /// The pattern is anchored at both ends: one ASCII letter, then letters, digits or
        /// underscores, so "a_1" matches while "1a", "_a" and "" do not.
        /// </summary>
        private const String REG_ONLY_CHAR = @"(^[a-zA-Z])([a-zA-Z0-9_]*$)";
        private Dictionary<String, String> attrDesc = new Dictionary<String, String>();

        private ModHelper()
        {
        }

        public static ModHelper Instance
        {
            get
            {
                // The first read of Instance creates the object; later reads return that same
                // object.
                if (instance == null)
                {
                    instance = new ModHelper();
                }
                return instance;
            }
        }

        // 检查值是否有效
        internal bool CheckValueIsValid(String value, IModModel modModel)
        {
            bool b = true;
            DataType? dataType = modModel.DataType;
            if (dataType != null)
            {
                // A null DataType, or any type other than Double, Int, Boolean or Bool, leaves the
                // value valid; for example "1.5" passes Double but fails Int.
                switch (dataType.GetValueOrDefault())
                {
                    case DataType.Double:
                        double d;
                        b = double.TryParse(value, out d);
                        break;
                    case DataType.Int:
                        int i;
                        b = int.TryParse(value, out i);
                        break;
                    case DataType.Boolean:
                    case DataType.Bool:
                        bool bo;
                        b = bool.TryParse(value, out bo);
                        break;
                    default: break;
                }
            }
            return b;
        }

        //检查名字是否有效
        internal bool CheckNameIsValid(String name, IModModel modModel)
        {
            bool b = true;
            List<IModModel> except = new List<IModModel>() { modModel };
            List<IModModel> list = null;
            // For a ModModel the siblings are the view model's Mods, cast to IModModel; for any
            // other model, or when that cast yields null, the parent's Children are used instead.
            IModViewModel mvm = modModel is ModModel ? modModel.MainViewModel as IModViewModel : null;
            if (mvm != null)
            {
                list = mvm.Mods.ToList()
                .ConvertAll(new Converter<IModBranchNode, IModModel>(m => m as IModModel))
                .Except(except).ToList();
            }
            else
            {
                var modBranchNode = modModel.Parent;
                if (modBranchNode != null)
                {
                    list = modBranchNode.Children
                        .ToList()
                        .Except(except)
                         .ToList();
                }
            }
            // Names are compared case-sensitively, and a null sibling name counts as empty. With
            // no sibling list the name is valid, so "Axis" beside "axis" is allowed.
            if (list?.FirstOrDefault(o => (o.Name ?? String.Empty).Equals(name)) != null)
            {
                b = false;
            }
            return b;
        }

        //检查属性key
        internal bool CheckAttrKeyIsValid(String key, AttrObj attrObj)
        {
            bool b = true;
            List<AttrObj> except = new List<AttrObj>() { attrObj };
            List<AttrObj> list=null;
            var modMemberModel = attrObj?.Parent as ModMemberModel;
            // An attribute whose parent is not a ModMemberModel, or has no attributes, has nothing
            // to clash with, so its key stays valid.
            if (modMemberModel != null && modMemberModel.Attrs.Count > 0)
            {
                list = modMemberModel
                    .Attrs
                    .Except(except)
                    .ToList();
            }
            if (list?.FirstOrDefault(o => (o.Key ?? String.Empty).Equals(key)) != null)
            {
                b = false;
            }            
            return b;
        }

        // 检查xml属性key
        internal bool XmlKeyIsEffective(String key)
        {
            bool b = true;
            // Any exception counts as invalid; a null key, for instance, makes IsMatch throw.
            try
            {
                Regex re = new Regex(REG_ONLY_CHAR);
                b = re.IsMatch(key);
            }
            catch
            {
                b = false;
            }
            return b;
        }

        //获得成员类型的描述文字 (MemberTypeEnum name); a name without a resource is shown as it is
        internal string GetModTypeDesc(string type)
        {
            // For type "Axis" the resource key looked up is "NcConfig.ModEditor.MemberType.Axis".
            string id = "NcConfig.ModEditor.MemberType." + type;
            string desc = ResourceService.GetString(id);
            return desc == id ? type : desc;
        }

        //获得属性的描述文字
        internal string GetAttrDesc(string key)
        {
            string tem = String.Empty;
            if(key != null && attrDesc.ContainsKey(key))
            {
                tem = attrDesc[key];
            }
            return tem;
        }


        /// <summary>
        /// Both flags are checked, so up to two messages are appended, each after a newline.
        /// Because msg is passed by ref, calls for several mods build up one text, and an exception
        /// returns false without adding any text.
        /// </summary>
        internal bool CheckMod(IModModel mod, ref string msg)
        {
            bool b = true;
            try
            {
                if (!mod.NameIsValid)
                {
                    b = false;
                    msg = msg + String.Format("{0}{1}", Environment.NewLine, mod.NameInvalidMessage);
                }
                if (!mod.ValueIsValid)
                {
                    b = false;
                    msg = msg + String.Format("{0}{1}", Environment.NewLine, mod.ValueInvalidMessage);
                }
            }
            catch (Exception)
            {
                b = false;
            }
            return b;
        }
    }
}
