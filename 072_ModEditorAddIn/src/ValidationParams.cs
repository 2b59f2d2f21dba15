/*
 * A dependency object holding a single bindable Data value, which defaults to null. ValidationRule
 * is not a DependencyObject, so validation rules take this object as a property and read the bound
 * value through Data. Unlike BindingProxy, it is not a Freezable.
 */
using System.Windows;

namespace ModEditor.AddIn
{
    /// <summary>
    /// 验证参数. 用于传递非前台数据的数据.
    /// </summary>
    public class ValidationParams : DependencyObject
    {
        /// <summary>
        /// <see cref="Data"/>的依赖属性。
        /// </summary>
        public static readonly DependencyProperty DataProperty =
            DependencyProperty.Register("Data",
                                        typeof(object),
                                        typeof(ValidationParams),
                                        new FrameworkPropertyMetadata()
                                        {
                                            DefaultValue = null
                                        });

        /// <summary>
        /// 源。需要绑定的具体数据。
        /// </summary>
        public object Data
        {
            get { return this.GetValue(DataProperty); }
            set { this.SetValue(DataProperty, value); }
        }
    }
}
