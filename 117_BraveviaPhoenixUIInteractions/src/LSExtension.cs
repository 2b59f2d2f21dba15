/*
 * XAML markup extension that shows a localized string looked up by Key, with DefaultValue as
 * fallback, by binding the target property one-way to its own Value property.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using Bravevia.Phoenix.Localization;

namespace Bravevia.Phoenix.UI.Interactions
{
    [MarkupExtensionReturnType(typeof(BindingExpression))]
    public class LSExtension : MarkupExtension, INotifyPropertyChanged
    {
        private object _value;
        public LSExtension()
        {
        }

        public LSExtension(string strkey, string defaultValue)
        {
            Key = strkey;
            DefaultValue = defaultValue;
        }

        public string Key { get; set; }

        public string DefaultValue
        {
            get;
            set;
        }
        /// <summary>
        /// Each read calls Localizer.LS again; assigning any value raises PropertyChanged for
        /// "Value", so bound targets re-read it and pick up the current localized text.
        /// </summary>
        public object Value
        {
            get
            {
                return Localizer.LS(Key, DefaultValue);
            }
            set
            {
                this._value = value;
                PropertyChangedEventHandler handler = this.PropertyChanged;
                if (handler != null)
                {
                    handler.Invoke(this, new PropertyChangedEventArgs("Value"));
                }
            }
        }

        /// <summary>
        /// Inside a style Setter, the Binding object itself is returned for the Setter to apply
        /// later; elsewhere the Binding is resolved against the target into a BindingExpression.
        /// With no IProvideValueTarget service the result is null.
        /// </summary>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            IProvideValueTarget target = serviceProvider.GetService(typeof(IProvideValueTarget)) as IProvideValueTarget;
            if (target == null)
            {
                return null;
            }
            if (target.TargetObject is Setter)
            {
                return new System.Windows.Data.Binding("Value") { Source = this, Mode = BindingMode.OneWay };
            }
            return new System.Windows.Data.Binding("Value") { Source = this, Mode = BindingMode.OneWay }.ProvideValue(serviceProvider);
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
