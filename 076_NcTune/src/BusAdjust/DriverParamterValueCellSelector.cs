/*
 * Chooses the cell template for parameter values in the grid. Any non-null item gets
 * IntTypeTemplate when it is set, and null items or an unset template fall back to the base
 * selector.
 */
using System.Windows;
using System.Windows.Controls;
using Bravevia.Phoenix.UI.Controls;

namespace NcTune.BusAdjust
{
    /// <summary>
    /// 伺服驱动器参数值模板选择器类
    /// </summary>
    public class DriverParamterValueCellSelector : DataTemplateSelector
    {
        /// <summary>
        /// Int型模板属性
        /// </summary>
        public DataTemplate IntTypeTemplate { get; set; }

        /// <summary>
        /// 重写选择模型方法
        /// </summary>
        /// <param name="item">数据对象</param>
        /// <param name="container">依赖对象</param>
        /// <returns>数据模板</returns>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (item == null)
            {
                return base.SelectTemplate(item, container); ;
            }

            // Every non-null item gets the integer template, whatever its type.
            if (IntTypeTemplate != null)
            {
                return IntTypeTemplate;
            }

            return base.SelectTemplate(item, container);
        }
    }
}
