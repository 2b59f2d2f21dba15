/*
 * Converts Phoenix item trees to Lua table text and writes Lua tables back into existing trees.
 * PhoenixItemToLua sends objects and containers to separate writers, which call back into it for
 * nested items. An object's port properties become ["name"] = "value" pairs, and its "items"
 * container is written as nested tables. LuaToPhoenixItem walks the same shape in reverse,
 * matching table keys to property and container keys, so it only updates entries that already
 * exist and creates none. One shared instance is reached through Instance.
 */
using Bravevia.Phoenix.Extensions;
using Bravevia.Phoenix.Extensions.PhoenixItem;
using LuaNet;
using System;
using System.Linq;
using System.Text;

namespace Bravevia.Phoenix.Framework
{
    internal class PhoenixObjectConvert
    {
        static readonly Lazy<NLua> LuaLazy = new Lazy<NLua>(() => new NLua());
        /// <summary>
        /// Created on first access to Instance, and the private constructor keeps it the only
        /// instance.
        /// </summary>
        static readonly Lazy<PhoenixObjectConvert> InstanceLazy = new Lazy<PhoenixObjectConvert>(() => new PhoenixObjectConvert());
        private PhoenixObjectConvert()
        {

        }
        public static PhoenixObjectConvert Instance
        {
            get
            {
                return InstanceLazy.Value;
            }
        }

        /// <summary>
        /// Returns null for an item that is neither an IPhoenixObject nor an IPhoenixContainer.
        /// paraType is passed down unchanged, so nested items take the same branch as their parent.
        /// </summary>
        public StringBuilder PhoenixItemToLua(IPhoenixItem item, string paraType, string tab = "+")
        {
            if (item is IPhoenixObject)
            {
                return PhoenixObjectToLua(item as IPhoenixObject, paraType);
            }
            else if (item is IPhoenixContainer)
            {
                return PhoenixContainerToLuaTable(item as IPhoenixContainer, paraType, tab);
            }
            return null;
        }
        /// <summary>
        /// Output is one "{" line holding every port property except "items", joined by commas.
        /// Each child of the "items" container follows with a trailing comma, then a closing "}".
        /// For properties named a and b holding 1 and "x", the first line is {["a"] = "1",["b"] =
        /// "x"}.
        /// </summary>
        private StringBuilder PhoenixObjectToLua(IPhoenixObject phoenixObject, string paraType, string tab = "+")
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.AppendLine(@"{" + phoenixObject.PortMapping.Where(item => item.Value != "items").Select(item => PhoenixPropertyToLuaTable(phoenixObject[item.Value])).Join(@","));
            if (paraType == "para")
            {
                // When there is no "items" port, the object is written with its properties only.
                if (phoenixObject["items"] != null)
                {
                    // Each child is rendered recursively, and the tab value is reset to four
                    // spaces for every child.
                    foreach (var kv in phoenixObject["items"].Item as IPhoenixContainer)
                    {
                        tab = "";
                        for (int i = 0; i < 2; i++)
                        {
                            tab = tab + @"  ";
                        }
                        stringBuilder.Append(PhoenixItemToLua(kv.Value, paraType, tab).ToString() + "," + Environment.NewLine);
                    }
                }
            }
            else
            {
                if (phoenixObject["items"] != null)
                {
                    foreach (var kv in phoenixObject["items"].Item as IPhoenixContainer)
                    {
                        tab = "";
                        for (int i = 0; i < 2; i++)
                        {
                            tab = tab + @"  ";
                        }
                        stringBuilder.Append(PhoenixItemToLua(kv.Value, paraType, tab).ToString() + "," + Environment.NewLine);
                    }
                }
            }

            stringBuilder.AppendLine(@"}");
            return stringBuilder;
        }

        /// <summary>
        /// An item value that is itself a Phoenix item is written by its VisualText rather than by
        /// its contents. Any other value is written through its ToString and Quotation.
        /// </summary>
        private string PhoenixPropertyToLuaTable(IPhoenixProperty property)
        {
            if (property.Item is IPhoenixItem)
            {
                var item = property.Item as IPhoenixObject;
                return "[\"" + property.Name + "\"] = \"" + item.VisualText + "\"";
            }
            return "[\"" + property.Name + "\"] = \"" + property.Item.ToString().Quotation() + "\"";
        }

        /// <summary>
        /// Nested objects come first, joined by commas, with the tab widened by one space. Property
        /// entries follow on separate lines, preceded by a comma only when at least one exists.
        /// Entries that are neither objects nor properties are left out.
        /// </summary>
        private StringBuilder PhoenixContainerToLuaTable(IPhoenixContainer container, string paraType, string tab)
        {
            StringBuilder stringBuilder = new StringBuilder();
            tab = tab + @" ";
            stringBuilder.AppendLine(container.Where(item => item.Value is IPhoenixObject).Select(item => PhoenixItemToLua(item.Value, paraType, tab)).Join(@",").ToString());
            var kvs = container.Where(item => item.Value is IPhoenixProperty).Select(item => PhoenixPropertyToLuaTable(item.Value as IPhoenixProperty));
            if (kvs.Any())
                stringBuilder.Append(@"," + Environment.NewLine + kvs.Join(@"," + Environment.NewLine));
            return stringBuilder;
        }

        /// <summary>
        /// Fills an existing item from a Lua table, and ignores items of any other kind.
        /// </summary>
        public void LuaToPhoenixItem(object luaTable, IPhoenixItem item, string paraType)
        {
            if (item is IPhoenixObject)
            {
                LuaTableToObject(luaTable, item as IPhoenixObject, paraType);
            }
            else if (item is IPhoenixContainer)
            {
                LuaContainerToContainer(luaTable, item as IPhoenixContainer, paraType);
            }
        }

        private void LuaTableToObject(object luaTable, IPhoenixObject obj, string paraType)
        {
            // Only properties whose name appears as a key in the table are changed, and the rest
            // keep their current value.
            obj.PortMapping.Where(item => item.Value != "items").ForEach(propertyPort =>
            {
                var portName = propertyPort.Value;
                var property = obj[portName];
                var node = luaTable as LuaTable;
                if (node.ContainsKey(property.Name))
                {
                    // For a nested table, the new value depends on the type of the current one.
                    // int and double are converted from the table's string form, a string or
                    // unknown type takes that string, and a property value is replaced by a clone.
                    if (node[property.Name] is LuaTable)
                    {
                        string valueStr = node[property.Name].ToString().ToString();
                        object value;
                        if (property.Item is int)
                            value = valueStr.TryConvert<int>();
                        else if (property.Item is double)
                            value = valueStr.TryConvert<double>();
                        else if (property.Item is string)
                            value = valueStr;
                        else if (property.Item is IPhoenixProperty)
                            value = (property as PhoenixProperty).Clone();
                        else
                            value = valueStr;
                        property.Item = value;
                    }
                    else
                    {
                        // A plain Lua value is stored as its string, whatever type the property
                        // held before.
                        property.Item = node[property.Name].ToString();
                    }
                }
            });
            // In "para" mode an items table is applied whenever it is present; other modes also
            // need it to have at least one entry.
            if (paraType == "para")
            {
                if (obj["items"] != null)
                {
                    if (luaTable is LuaTable && (luaTable as LuaTable)["items"] != null)
                        LuaContainerToContainer((luaTable as LuaTable)["items"] as LuaTable, obj["items"].Item as IPhoenixContainer, paraType);
                }
            }
            else
            {
                if (obj["items"] != null)
                {
                    if (luaTable is LuaTable
                        && (luaTable as LuaTable)["items"] != null
                        && ((luaTable as LuaTable)["items"] as LuaTable).Count > 0)
                    {
                        LuaContainerToContainer(((luaTable as LuaTable)["items"] as LuaTable), obj["items"].Item as IPhoenixContainer, paraType);
                    }
                }
            }
        }
        /// <summary>
        /// Only string keys that already exist in the container are applied. For a nested table,
        /// that table is passed down for its entry. For a plain value, the whole enclosing table is
        /// passed, so the target object looks up its own property names in it.
        /// </summary>
        private void LuaContainerToContainer(object sourceContainerTable, IPhoenixContainer container, string paraType)
        {
            if (sourceContainerTable is LuaTable)
            {
                var valueTable = sourceContainerTable as LuaTable;
                if (valueTable != null)
                {
                    foreach (var kv in valueTable)
                    {
                        var key = kv.Key as string;
                        if (kv.Value is LuaTable)
                        {
                            var value = kv.Value as LuaTable;
                            if (key != null && container.ContainsKey(key))
                            {
                                LuaToPhoenixItem(value, container[key], paraType);
                            }
                        }
                        else
                        {
                            if (key != null && container.ContainsKey(key))
                            {
                                LuaToPhoenixItem(valueTable, container[key], paraType);
                            }
                        }
                    }
                }
            }
        }
    }
}
