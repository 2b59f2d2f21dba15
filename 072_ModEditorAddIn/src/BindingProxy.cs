/*
 * Stores any object in its Data dependency property. Because it derives from Freezable, an
 * instance declared as a resource can still receive bindings and an inherited data context, which
 * lets other elements reach that value through a binding to Data.
 */
using System.Windows;

namespace ModEditor.AddIn
{
    /// <summary>
    /// 用于绑定操作.
    /// </summary>
    public class BindingProxy : Freezable
    {
        /// <summary>
        /// <see cref="Data"/>的依赖属性.
        /// </summary>
        public static readonly DependencyProperty DataProperty =
            DependencyProperty.Register("Data",
                                typeof(object),
                                typeof(BindingProxy),
                                new UIPropertyMetadata(null));

        /// <summary>
        /// 源。需要绑定的具体数据。
        /// </summary>
        public object Data
        {
            get { return this.GetValue(DataProperty); }
            set { this.SetValue(DataProperty, value); }
        }

        /// <summary>
        /// Freezable requires this override so WPF can create copies of the proxy; it returns a
        /// new, empty instance.
        /// </summary>
        protected override Freezable CreateInstanceCore()
        {
            return new BindingProxy();
        }
    }
}
