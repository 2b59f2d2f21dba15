/*
 * SuperGrid double editor without spin buttons that shows up to ten decimals, dropping trailing
 * zeros, so 2.50 appears as 2.5.
 */
namespace Bravevia.IMotion.UI
{
    /// <summary>
    /// 浮点数输入控件
    /// </summary>
    public class GridDoubleInputEditControEx : DevComponents.DotNetBar.SuperGrid.GridDoubleInputEditControl
    {
        public GridDoubleInputEditControEx() : base()
        {
            DisplayFormat = "0.##########";
            ShowUpDown = false;
        }
    }
}
