/*
 * Builds the list of functions shown by FunctionPermissionView from two XML files in the
 * application base directory, then sets each entry's platform type and registration state. The
 * constructor does all of this at once: GetFunctions loads the platform file and then the business
 * file, appends them in that order, and PrepareFunctions fills in the derived fields. Registration
 * is decided either by a handler looked up by the function's Key in the table passed in, or by
 * comparing the configured Value with a byte read from the bus. Load problems are collected per
 * file without duplicates and logged once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.LogService;

namespace Bravevia.Phoenix.UI.Controls.Common.FunctionRegister
{
    /// <summary>
    /// FunctionPermissionView的ViewModel
    /// </summary>
    public class FunctionPermissionViewModel
    {
        #region Function配置值,存在于Data/Config
        /// <summary>
        /// 平台Functions配置文件
        /// </summary>
        private const string PLATFORM_FUNCTION_CFG = "PlatFormFunctions.cfg";
        /// <summary>
        /// 业务线Functions配置文件
        /// </summary>
        private const string BUSINESS_FUNCTION_CFG = "BusinessFunctions.cfg";

        /// <summary>
        /// Functions配置文件结点
        /// </summary>
        private const string FUNCTIONS = "Functions";
        /// <summary>
        /// Function配置文件结点
        /// </summary>
        private const string FUNCTION = "Function";
        /// <summary>
        /// Function描述配置属性
        /// </summary>
        private const string DESC = "Desc";
        /// <summary>
        /// Function索引配置属性
        /// </summary>
        private const string INDEX = "Index";
        /// <summary>
        /// Function值配置属性
        /// </summary>
        private const string VALUE = "Value";
        /// <summary>
        /// Function Key配置属性
        /// </summary>
        private const string KEY = "Key";
        #endregion

        #region 属性
        /// <summary>
        /// Function集合
        /// </summary>
        private List<Function> functions;
        /// <summary>
        /// The constructor fills this list; assigning a new list here does not recompute
        /// PlatformType or HasRegistered.
        /// </summary>
        public List<Function> Functions
        {
            get { return this.functions; }
            set { this.functions = value; }
        }

        /// <summary>
        /// 注册状态检查委托集合
        /// </summary>
        private Hashtable registerStateCheckMethods;
        public Hashtable RegisterStateCheckMethods
        {
            get
            {
                // When no table was given, each read returns a new empty table, so entries added
                // through this getter are not kept; PrepareFunctions reads the field directly.
                if (this.registerStateCheckMethods != null)
                {
                    return this.registerStateCheckMethods;
                }
                return (Hashtable.Synchronized(new Hashtable()));
            }
            set { this.registerStateCheckMethods = value; }
        }
        #endregion

        /// <summary>
        /// 构造函数，自动加载默认支持的Functions集
        /// </summary>
        public FunctionPermissionViewModel(Hashtable methods)
        {
            this.registerStateCheckMethods = methods;
            // Loading and registration checks run here, so handlers must already be in the table
            // passed in.
            this.functions = this.GetFunctions();
        } 

        #region 帮助方法

        /// <summary>
        /// 获取Function集
        /// </summary>
        private List<Function> GetFunctions()
        {
            List<Function> platformFunctions = this.LoadFunctionFile(PlatformType.Platform);
            List<Function> businessFunctions = this.LoadFunctionFile(PlatformType.Business);

            List<Function> functions = new List<Function>();
            functions.AddRange(platformFunctions);
            functions.AddRange(businessFunctions);

            // Derived fields are set after both files are merged, so file order does not affect
            // them.
            this.PrepareFunctions(functions);

            return functions;
        }

        /// <summary>
        /// 加载Function配置文件
        /// </summary>
        /// <param name="platformType">配置文件平台类型</param>
        /// <returns>加载配置文件完成的Function集合</returns>
        private List<Function> LoadFunctionFile(PlatformType platformType)
        {
            string fileName = string.Empty;
            switch (platformType)
            {
                case PlatformType.Platform:
                    fileName = PLATFORM_FUNCTION_CFG;
                    break;
                case PlatformType.Business:
                    fileName = BUSINESS_FUNCTION_CFG;
                    break;
            }
            // The path is resolved against the application's base directory, not the current
            // working directory.
            string filePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileName);

            List<Function> functions = new List<Function>();
            List<string> messages = new List<string>();

            try
            {
                // A missing file is not treated as an error: an empty list is returned and nothing
                // is logged.
                if (!File.Exists(filePath))return functions;

                XmlDocument doc = new XmlDocument();

                doc.Load(filePath);
                if (doc == null)
                {
                    return functions;
                }

                if (doc.ChildNodes == null || doc.ChildNodes.Count == 0)
                {
                    return functions;
                }

                // XmlDocument.ChildNodes includes an XML declaration or comments, so the root
                // element is taken from DocumentElement.
                if (doc.DocumentElement != null && doc.DocumentElement.Name != FUNCTIONS)
                {
                    NoRepeatAdd(messages, string.Format("The root element can only be {0}.", FUNCTIONS));
                    return functions;
                }
                else if (doc.DocumentElement == null)
                {
                    NoRepeatAdd(messages, string.Format("There can only be one root element."));
                    return functions;
                }

                // Expected layout: a Functions root with Function children, each carrying Desc,
                // Index and Value attributes and an optional Key.
                foreach (XmlNode node in doc.DocumentElement.ChildNodes)
                {
                    if (node.Name == FUNCTION)
                    {
                        // Counts which of the three required attributes are present; Key is not
                        // counted.
                        int correctParameterQuantity = 0;
                        var xmlKey = node.Attributes[KEY];
                        var xmlDesc = node.Attributes[DESC];
                        if (xmlDesc != null)
                        {
                            ++correctParameterQuantity;
                        }
                        var xmlIdx = node.Attributes[INDEX];
                        if (xmlIdx != null)
                        {
                            ++correctParameterQuantity;
                        }
                        var xmlValue = node.Attributes[VALUE];
                        if (xmlValue != null)
                        {
                            ++correctParameterQuantity;
                        }

                        if (correctParameterQuantity == 3)
                        {
                            // With all three present, more than three attributes is allowed only
                            // when one of them is Key. For example, Desc, Index and Value plus
                            // Note is rejected, while Desc, Index and Value plus Key is accepted.
                            if (node.Attributes.Count > 3 && xmlKey == null)
                            {
                                NoRepeatAdd(messages, string.Format("There are unrecognized parameters."));
                                continue;
                            }

                            // An empty required value skips only this entry; later entries are
                            // still read.
                            if (string.IsNullOrEmpty(xmlDesc.Value) || string.IsNullOrEmpty(xmlIdx.Value) || string.IsNullOrEmpty(xmlValue.Value))
                            {
                                NoRepeatAdd(messages, string.Format("Parameter cannot be empty."));
                                continue;
                            }

                            // Convert.ToInt32 throws on non-numeric text, and that exception
                            // leaves the loop. Entries after it are dropped, while entries already
                            // added are kept and returned.
                            Function function = new Function()
                            {
                                Key = xmlKey == null ? null : xmlKey.Value,
                                Desc = xmlDesc.Value,
                                Index = Convert.ToInt32(xmlIdx.Value),
                                Value = Convert.ToInt32(xmlValue.Value)
                            };

                            functions.Add(function);
                        }
                        else
                        {
                            NoRepeatAdd(messages, string.Format("Missing parameter {0}、{1} or {2}.", DESC, INDEX, VALUE));
                        }
                    }
                    else
                    {
                        // Any other child node, such as an XML comment whose node name is
                        // #comment, is reported but does not stop the loop.
                        NoRepeatAdd(messages, string.Format("Illegal parameter {0}.", node.Name));
                    }
                }
            }
            catch (Exception ex)
            {
                // The file name is prefixed to the exception message so the log shows which file
                // failed.
                NoRepeatAdd(messages, string.Format("{0}{1}", fileName, ex.Message));
            }
            finally
            {
                // Runs on every exit path, including the early returns. Collected messages are
                // logged once per file: a localized warning plus a detailed list through
                // Log.Inner.
                if (messages != null && messages.Count > 0)
                {
                    string warning = string.Format("文件{0}加载出错！", fileName);
                    StringBuilder message = new StringBuilder();
                    message.AppendLine(string.Format("Loaded file {0} failed.", fileName));
                    message.AppendLine("More info：");
                    messages.ForEach(x => message.AppendLine(x));

                    Log.Warning(Localizer.LS("UI.Controls.FunctionConfigLoadFailed", warning));
                    Log.Inner(message.ToString());
                }
            }

            return functions;
        }

        /// <summary>
        /// 添加不重复的错误信息
        /// </summary>
        /// <param name="messages">错误信息集合</param>
        /// <param name="content">错误信息内容</param>
        private static void NoRepeatAdd(List<string> messages, string content)
        {
            // Null lists and empty text are ignored, and identical messages from many entries are
            // stored only once.
            if (messages != null && !string.IsNullOrEmpty(content))
            {
                if (!messages.Contains(content))
                {
                    messages.Add(content);
                }
            }
        }

        /// <summary>
        /// 准备Functions的信息，平台类型和已经注册状态
        /// </summary>
        private void PrepareFunctions(List<Function> functions)
        {
            foreach (var item in functions)
            {
                // The platform type comes from Index, not from the file the entry was read from.
                item.PlatformType = this.GetPlatformType(item);

                // The fallback applies when there is no handler table, the entry has no Key, or no
                // handler exists for that key.
                if (registerStateCheckMethods == null ||
                    string.IsNullOrWhiteSpace(item.Key) ||
                    registerStateCheckMethods[item.Key] == null)
                {
                    // Registration requires exact equality: Value 3 with a bus byte of 3 gives
                    // true, and with 7 gives false. A missing accessor reads as 0, so an entry
                    // with Value 0 then counts as registered.
                    item.HasRegistered = item.Value == this.GetActualValue(item);
                }
                else
                {
                    // The Key is looked up exactly as written; for example, Key "Bitwise" uses the
                    // view's built-in bit test.
                    item.HasRegistered
                        = (registerStateCheckMethods[item.Key] as FunctionPermissionView.RegisterStateCheckedHandler).Invoke(item);
                }
            }
        }

        /// <summary>
        /// 获取Function所在的平台类型
        /// </summary>
        private PlatformType GetPlatformType(Function func)
        {
            // Index 0 to 39 is Platform; 40 and above, and negative indexes, are Business.
            if (func.Index >= 0 && func.Index < 40)
            {
                return PlatformType.Platform;
            }
            else
            {
                return PlatformType.Business;
            }
        }

        /// <summary>
        /// 获取Function实际值，存在BUS中
        /// </summary>
        /// <param name="func">Function</param>
        /// <returns>实际值</returns>
        private int GetActualValue(Function func)
        {
            // Uses the same address scheme as the view's bitwise check: Spruce.SMB at the
            // function's Index, read as a nullable byte.
            var accessor = G.GetAccessor(string.Format("Spruce.SMB[{0}]", func.Index));

            int currentV = 0;
            if (accessor != null)
            {
                byte? tmpV;
                accessor.GetMemberValueT(out tmpV);
                currentV = tmpV == null ? 0 : tmpV.Value;
            }
            return currentV;
        }
        #endregion
    }
}
