/*
 * Hosts the input panel chosen by GetCurrentPanel for one InputDataContext and applies its value
 * when OK is pressed. BtnOK_Click reads the panel's Value through IInputPanel and hands it to
 * Apply. If Apply fails, the dialog stays open with the error in Prompt. If it succeeds, the
 * change is logged, CheckEffectTime runs and the dialog closes with DialogResult true. An
 * exception logs a warning and closes the dialog with false.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;

namespace Bravevia.Phoenix.UI.Controls
{
    /// <summary>
    /// LuaInputMain.xaml 的交互逻辑
    /// </summary>
    public sealed partial class LuaInputMain : InputWindowBase
    {
        public LuaInputMain(InputDataContext inputDataContext)
            : base(inputDataContext)
        {
            // DataContext is set before InitializeComponent so the window's own properties, such
            // as Prompt, are available to bindings as soon as they are created.
            this.DataContext = this;
            InitializeComponent();
            this.InputContent.Content = GetCurrentPanel();
        }

        private void BtnOK_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (InputContent.Content == null)
                {
                    Prompt = "编辑框为空值！";
                    return;
                }
                var errorMsg = string.Empty;
                var inputObject = InputContent.Content as IInputPanel;
                if (inputObject == null)
                {
                    Prompt = "lua输入对话框内部错误！";
                    return;
                }
                // The old value is read before Apply changes it; unit system 1 uses
                // InputDisplayValue, others DisplayValue, and the same choice is repeated for the
                // new value.
                var oldValue = UnitService.UnitSystem == 1 ? InputDataContext.InputDisplayValue : InputDataContext.DisplayValue;
                // On failure, the panel gets focus back and the message is shown, leaving the
                // dialog open for another attempt.
                if (!this.Apply(inputObject.Value, ref errorMsg))
                {
                    if (inputObject != null)
                        inputObject.Selection();
                    Prompt = errorMsg;
                    return;
                }
                var newValue = UnitService.UnitSystem == 1 ? InputDataContext.InputDisplayValue : InputDataContext.DisplayValue;
                // Both values are logged with Unit, the possibly converted unit name used for
                // display.
                LogService.Log.Inner(string.Format("Update Parameter({0}) from {1}{2} to {3}{4}", InputDataContext.Path, oldValue, InputDataContext.Unit, newValue, InputDataContext.Unit));
                CheckEffectTime();
                DialogResult = true;
                Close();
            }
            catch (Exception ex)
            {
                LogService.Log.Warning(ex.Message);
                DialogResult = false;
                Close();
            }
            
        }
    }
}
