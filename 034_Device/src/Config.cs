/*
 * Resolves a motion-controller type by name through reflection over DLLs stored beside the Device
 * assembly, then either reads its constant fields or creates an instance of it. Both public
 * methods build a type name under the Bravevia.MotionControl namespace and call GetControllerType.
 * That method first checks the alias table, then tries a DLL named after the controller, then
 * searches the fixed library list using progressively shorter type names. GetAxisNum reports zero
 * and nulls when no type resolves, while CreateController passes the bus, a derived name and the
 * index to the type's constructor.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace Device
{
    public static class Config
    {
        /// <summary>
        /// Fallback libraries searched in this order when the DLL named after the controller cannot
        /// be loaded; the first one yielding a type wins.
        /// </summary>
        static string[] dllName = new string[]{ "Lambda.dll", "Panel.dll" };

        //面板别名与具体名称的对应
        public static Dictionary<string, string> panelAlais2Name = new Dictionary<string, string>(){
            {"OP4425", "WH301_SS"},
            {"EX46A", "WH301_SS"}
        };

        static Type GetControllerType(string dir, string name, string assemblyName)
        {
            // Aliased names skip the per-name DLL and the fallback search entirely and are
            // resolved only in Panel.dll, so a missing target type gives null.
            if (panelAlais2Name.ContainsKey(name))
            {
                // Dashes become underscores because type names cannot contain "-", e.g. a model
                // "AB-12" maps to "Bravevia.MotionControl.AB_12".
                string realType = "Bravevia.MotionControl." + panelAlais2Name[name].Replace("-", "_");
                return GetInnerPanelType(dir, realType);
            }
            // The raw controller name picks the DLL file, e.g. "OP-1" loads "OP-1.dll" while the
            // type looked up is Bravevia.MotionControl.OP_1.
            name = name + ".dll";
            //try normal
            try
            {
                Assembly assembly = Assembly.LoadFile(Path.Combine(dir, name));
                // Assembly.GetType returns null for a missing type rather than throwing, so the
                // fallback below runs only when loading the file fails.
                return assembly.GetType(assemblyName);
            }
            catch (Exception)
            {
                //去除后缀名称
                for (int i = 0; i < dllName.Length; i++)
                {
                    // A load failure here is not caught and propagates to the caller, ending the
                    // search.
                    Assembly assembly = Assembly.LoadFile(Path.Combine(dir, dllName[i]));

                    string newName = assemblyName;
                    Type type = assembly.GetType(newName);
                    int lenn = newName.Length;

                    // Drops one trailing character per pass until some type matches, e.g.
                    // "Bravevia.MotionControl.X200B" is tried next as
                    // "Bravevia.MotionControl.X200"; the shortest candidate tried is one
                    // character.
                    while (type == null)
                    {
                        lenn --;
                        if (lenn < 1)
                        {
                            break;
                        }
                        newName = newName.Substring(0, lenn);
                        type = assembly.GetType(newName);
                    }

                    if (type != null)
                    {
                        return type;
                    }
                }
            }
            return null;
        }

        static Type GetInnerPanelType(string dir, string assemblyName)
        {
            try
            {
                Assembly assembly = Assembly.LoadFile(Path.Combine(dir, "Panel.dll"));
                return assembly.GetType(assemblyName);
            }
            catch (Exception e)
            {
                // Only the original message is kept; the inner exception and its stack are not
                // attached.
                throw new Exception("Device GetInnerPanelType Exception: " + e.Message);
            }
        }

        /// <summary>
        /// 获取卡的轴数量
        /// </summary>
        public static void GetAxisNum(string name, out int axisNum, out string inMapInfo, out string outMapInfo, out string synOutMapInfo)
        {
            // Controller DLLs are looked up in the directory of the assembly containing Config,
            // independent of the working directory.
            string dir = Path.GetDirectoryName(System.Reflection.Assembly.GetAssembly(typeof(Config)).Location);
            string panelName = "Bravevia.MotionControl." + name.Replace("-", "_");

            Type type = GetControllerType(dir, name, panelName);
            if (type == null)
            {
                inMapInfo = null;
                outMapInfo = null;
                synOutMapInfo = null;
                axisNum = 0;
                return;
            }

            //get NUMOF_AXIS
            FieldInfo field = type.GetField("NUMOF_AXIS", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
            // Static fields of any visibility are found, but GetRawConstantValue only works on
            // const fields, and the cast requires NUMOF_AXIS to be an int constant.
            if (field != null)
            {
                axisNum = (int)field.GetRawConstantValue();
            }
            else
            {
                axisNum = 0;
            }

            // Each map string follows the same pattern: passed out as stored in the constant, or
            // null when the field is absent.
            FieldInfo inmapFiled = type.GetField("INMAP_CIPHER", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
            if (inmapFiled != null)
            {
                inMapInfo = (string)inmapFiled.GetRawConstantValue();
            }
            else
            {
                inMapInfo = null;
            }

            FieldInfo outmapFiled = type.GetField("OUTMAP_CIPHER", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
            if (outmapFiled != null)
            {
                outMapInfo = (string)outmapFiled.GetRawConstantValue();
            }
            else
            {
                outMapInfo = null;
            }


            FieldInfo synoutmapFiled = type.GetField("SYNOUTMAP_CIPHER", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
            if (synoutmapFiled != null)
            {
                synOutMapInfo = (string)synoutmapFiled.GetRawConstantValue();
            }
            else
            {
                synOutMapInfo = null;
            }
        }

        /// <summary>
        /// 创建控制器
        /// </summary>
        public static Object CreateController(Object bus , string controllerName,  string fnapName, int index)
        {
            // Constructor arguments in order; e.g. fnapName "Main" with index 2 gives the name
            // "Main.Controller2". The type needs a constructor accepting these three values, or
            // CreateInstance throws.
            Object[] args = new Object[]{ bus, fnapName + ".Controller" + index.ToString(), index};

            string dir = Path.GetDirectoryName(System.Reflection.Assembly.GetAssembly(typeof(Config)).Location);
            string panelName = "Bravevia.MotionControl." + controllerName.Replace("-", "_");

            //获取匹配类型
            Type type = GetControllerType(dir, controllerName, panelName);
            if (type != null)
            {
                return Activator.CreateInstance(type, args);
            }
            else
            {
                // The Exception is returned as the result, not thrown, so callers must check the
                // returned object's type.
                return new Exception("不支持当前控制器");
            }
        }
    }
}
