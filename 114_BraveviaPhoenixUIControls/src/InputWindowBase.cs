/*
 * Base window for parameter input dialogs bound to an InputDataContext. Subclasses get a lazily
 * built details text, a choice of input panel by the value's editor and type, Apply to write a
 * value back through the context, and CheckEffectTime to tell the user when a setting does not
 * take effect at once. Both constructors copy the application main window's icon, so a main window
 * has to exist first. The context constructor also makes that window the owner and centers the
 * dialog on it.
 */
using System;
using System.Windows;
using Bravevia.Phoenix.UI.Interactions.Controls;
using Bravevia.Phoenix.Localization;


namespace Bravevia.Phoenix.UI.Controls
{
    /// <summary>
    /// 输入窗体基类
    /// </summary>
    public abstract class InputWindowBase : Window
    {
        /// <summary>
        /// Cache for Details; a blank value means it has not been built yet.
        /// </summary>
        private string details = string.Empty;

        public InputWindowBase()
        {
            Icon = Application.Current.MainWindow.Icon;
        }

        public InputWindowBase(InputDataContext inputDataContext)
        {
            Icon = Application.Current.MainWindow.Icon;
            this.InputDataContext = inputDataContext;
            Owner = Application.Current.MainWindow;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
        }

        /// <summary>
        /// 输入上下文
        /// </summary>
        protected InputDataContext InputDataContext
        {
            get;
            set;
        }

        /// <summary>
        /// 返回参数详情
        /// </summary>
        public virtual string Details
        {
            get
            {
                // The cache only keeps a non-blank result, so when the context has no path, unit
                // or description, GetDetails runs on every read.
                if (string.IsNullOrWhiteSpace(details))
                {
                    details = GetDetails();
                }
                return details;
            }
        }

        public virtual string Prompt
        {
            get
            {
                return (string)GetValue(PromptProperty);
            }
            set
            {
                SetValue(PromptProperty, value);
            }
        }

        public static DependencyProperty PromptProperty =
            DependencyProperty.Register("Prompt", typeof(string), typeof(InputWindowBase), new PropertyMetadata(null));


        /// <summary>
        /// 返回参数详情
        /// </summary>
        /// <returns></returns>
        private string GetDetails()
        {
            // Each present field adds one line. The description comes last and is appended without
            // a line break, so the text has no trailing newline when a description is present.
            if (InputDataContext == null)
                return string.Empty;
            string path = InputDataContext.Path;
            string unit = InputDataContext.Unit;
            string desc = InputDataContext.Desc;
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            if (!string.IsNullOrWhiteSpace(path))
            {
                builder.AppendLine(Localizer.LS("UI.Controls.ParameterPathS", "参数路径: ") + path);
            }
            if (!string.IsNullOrWhiteSpace(unit))
            {
                builder.AppendLine(Localizer.LS("UI.Controls.ParameterUnitS", "参数单位: ") + unit);
            }
            if (!string.IsNullOrWhiteSpace(desc))
            {
                builder.Append(Localizer.LS("UI.Controls.ParameterDescS", "参数描述: ") + desc);
            }
            return builder.ToString();
        }

        /// <summary>
        /// 获取输入面板UI
        /// </summary>
        /// <returns>输入面板UI</returns>
        protected virtual IInputPanel GetCurrentPanel()
        {
            // Checked in order: a ParameterContext whose Editor is exactly "ColorEditor" gets the
            // color panel with the raw Value, and an unknown ValueType gets an empty string panel.
            // A bool gets the bool panel with the raw Value, and every other type edits
            // InputDisplayValue as text.
            if (InputDataContext == null)
                return null;
            string editorConst = string.Empty;
            ParameterContext context = InputDataContext as ParameterContext;
            if (context != null)
            {
                editorConst = context.Editor;
            }
            if(!string.IsNullOrEmpty(editorConst) && editorConst == "ColorEditor")
            {
                return new LuaInputColorPanel2 { Value = InputDataContext.Value };
            }
            Type type = InputDataContext.ValueType;

            if (type == null)
                return new LuaInputStringPanel { Value = null };
            if (type == typeof(bool))
                return new LuaInputBoolPanel { Value = InputDataContext.Value };

            return new LuaInputStringPanel { Value = InputDataContext.InputDisplayValue };
        }

        /// <summary>
        /// 应用输入数据
        /// </summary>
        /// <param name="value">输入的值</param>
        /// <param name="errorMsg">错误信息</param>
        /// <returns>应用是否成功</returns>
        protected virtual bool Apply(object value, ref string errorMsg)
        {
            // Without a context the fixed message is returned and nothing is written.
            if (InputDataContext == null)
            {
                errorMsg = "数据上下文不存在！";
                return false;
            }

            // Validation and conversion are left to the context, which reports failures through
            // errorMsg.
            return InputDataContext.SetValue(value, ref errorMsg);
        }

        /// <summary>
        /// 检查生效时机
        /// </summary>
        protected virtual void CheckEffectTime()
        {
            if (InputDataContext == null)
                return;

            // A value that takes effect Now produces no message; any other effecttime shows an
            // information box whose text includes EffectTime.
            if (InputDataContext.effecttime != EffectTimes.Now)
            {
                UI.Interactions.Controls.Input.Lua_ShowOK(string.Format(Localizer.LS("UI.Controls.SetParameterSucess", "参数设置成功，{0}！  "), InputDataContext.EffectTime), "MelroRix", Localizer.LS("UI.Controls.OK", "确定"), "Information");
            }
        }
    }
}
