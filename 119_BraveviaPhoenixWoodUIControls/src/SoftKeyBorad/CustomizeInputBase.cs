/*
 * A soft-keyboard input window whose icon is taken from the application's main window. The
 * constructors that take a data context also make the main window its owner and center the window
 * over it. A Wood context is first copied into a new ParameterContext by InputDataContextConvert.
 * GetCurrentPanel takes the panel from the base class and registers a TextBox resource chosen by
 * the value type: the NUM entry for double or int values, and the ABC entry for anything else.
 */
using System.Windows;
using System.Windows.Controls;
using InputDataContext = Bravevia.Wood.UI.Controls.InputDataContext;

namespace Bravevia.Phoenix.Wood.UI.Controls.SoftKeyBorad
{
    public abstract class CustomizeInputBase : Bravevia.Phoenix.UI.Controls.InputWindowBase
    {
        public CustomizeInputBase()
        {
            this.Icon = Application.Current.MainWindow.Icon;
        }

        public CustomizeInputBase(Bravevia.Phoenix.UI.Controls.InputDataContext inputDataContext)
        {
            this.Icon = Application.Current.MainWindow.Icon;
            InputDataContext = inputDataContext;
            Owner = Application.Current.MainWindow;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
        }

        public CustomizeInputBase(InputDataContext inputDataContext)
        {
            this.Icon = Application.Current.MainWindow.Icon;
            InputDataContext = InputDataContextConvert(inputDataContext);
            Owner = Application.Current.MainWindow;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
        }

        protected override Bravevia.Phoenix.UI.Controls.IInputPanel GetCurrentPanel()
        {
            var panel = base.GetCurrentPanel();

            var type = InputDataContext?.ValueType;

            // A null context or a null ValueType goes to the ABC branch. ResourceDictionary.Add
            // throws if the panel already holds a TextBox key, so each panel must get this
            // resource only once.
            if (type == typeof (double) || type == typeof (int))
            {
                ((panel as UserControl).Resources).Add(typeof (TextBox),SoftKeyBoradManager.SoftKeyBoradResourceDictionary["TextBox_SoftKeyBorad_NUM"]);
            }
            else
            {
                ((panel as UserControl).Resources).Add(typeof (TextBox),
                    SoftKeyBoradManager.SoftKeyBoradResourceDictionary["TextBox_SoftKeyBorad_ABC"]);
            }

            return panel;
        }

        /// <summary>
        /// Only name, description, path, value, unit and effect time are copied, and other members
        /// keep ParameterContext's own defaults. A null argument throws at the first read.
        /// </summary>
        public static Bravevia.Phoenix.UI.Controls.InputDataContext InputDataContextConvert(InputDataContext inputDataContext)
        {
            var paraInputDataContext = new Bravevia.Phoenix.UI.Controls.ParameterContext();

            paraInputDataContext.Name = inputDataContext.Name;
            paraInputDataContext.Desc = inputDataContext.Desc;
            paraInputDataContext.Path = inputDataContext.Path;
            paraInputDataContext.Value = inputDataContext.Value;
            paraInputDataContext.Unit = inputDataContext.Unit;
            paraInputDataContext.EffectTime = inputDataContext.EffectTime;

            return paraInputDataContext;
        }
    }
}
