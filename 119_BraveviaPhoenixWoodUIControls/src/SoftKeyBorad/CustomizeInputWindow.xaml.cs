/*
 * A dialog that hosts the panel chosen by GetCurrentPanel and commits its value. Both constructors
 * bind the window to itself and build the XAML before placing the panel, because InputContent
 * exists only after InitializeComponent. OK applies the panel's value and logs the parameter's old
 * and new display values. It then checks the effect time and closes with DialogResult true. If
 * Apply fails, the dialog stays open with a prompt, and an exception closes it with DialogResult
 * false.
 */
using System;
using System.Windows;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.UI.Controls;
using InputDataContext = Bravevia.Wood.UI.Controls.InputDataContext;

namespace Bravevia.Phoenix.Wood.UI.Controls.SoftKeyBorad
{
    public partial class CustomizeInputWindow : CustomizeInputBase
    {
        public CustomizeInputWindow(InputDataContext inputDataContext)
            : base(inputDataContext)
        {
            this.DataContext = this;
            this.InitializeComponent();
            this.InputContent.Content = GetCurrentPanel();
        }

        public CustomizeInputWindow(Bravevia.Phoenix.UI.Controls.InputDataContext inputDataContext)
            : base(inputDataContext)
        {
            this.DataContext = this;
            this.InitializeComponent();
            this.InputContent.Content = GetCurrentPanel();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The window height is set to the measured height of the content grid, which is known
            // only after layout.
            this.Height = Grid_Content.ActualHeight;
        }

        private void CustomizeInputBase_Unloaded(object sender, RoutedEventArgs e)
        {
        }

        private void BtnOK_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (InputContent.Content == null)
                {
                    this.Prompt = "编辑框为空值！";
                    return;
                }

                string message = string.Empty;

                var inputUserControl = InputContent.Content as IInputPanel;
                if (inputUserControl == null)
                {
                    this.Prompt = "lua输入对话框内部错误！";
                    return;
                }

                // Unit system 1 reads InputDisplayValue and any other value reads DisplayValue.
                // The same choice is made again after Apply, so both logged values are in the same
                // form.
                var oldValue = UnitService.UnitSystem == 1 ? InputDataContext.InputDisplayValue : InputDataContext.DisplayValue;
                
                // If Apply fails, the panel text is selected again so the next entry replaces it,
                // and Apply's message is shown.
                if (!this.Apply(inputUserControl.Value, ref message))
                {
                    if (inputUserControl != null)
                    {
                        inputUserControl.Selection();
                    }

                    this.Prompt = message;

                    return;
                }

                var newValue = UnitService.UnitSystem == 1 ? InputDataContext.InputDisplayValue : InputDataContext.DisplayValue;

                Log.Inner(string.Format("Update Parameter({0}) from {1}{2} to {3}{4}", InputDataContext.Path, oldValue,
                    InputDataContext.Unit, newValue, InputDataContext.Unit));

                CheckEffectTime();

                this.DialogResult = true;
                this.Close();
            }
            catch(Exception ex)
            {
                // Any exception, including one from Apply or from logging, is logged as a warning
                // and the dialog closes with DialogResult false.
                Log.Warning(ex.Message);
                this.DialogResult = false;
                this.Close();
            }
        }
    }
}
