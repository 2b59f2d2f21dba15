/*
 * Contract mapping an array of tick values to an array of WPF framework elements.
 */
using System.Windows;
namespace Bravevia.Phoenix.UI.Controls
{
    public interface ILabelProvider
    {
        FrameworkElement[] GetLabels(double[] ticks);
    }
}
