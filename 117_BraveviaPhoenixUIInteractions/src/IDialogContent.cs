/*
 * Declares what a dialog's content supplies: a settable FDialog host, a FrameworkElement and two
 * settable object arrays.
 */
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Bravevia.Phoenix.UI.Interactions.Controls;

namespace Bravevia.Phoenix.UI.Interactions
{
    public interface IDialogContent
    {
        FDialog DialogHost { get; set; }

        /// <summary>
        /// Get-only, so callers through this interface can read the element but not replace it.
        /// </summary>
        FrameworkElement DialogContent { get; }

        object[] Parameters { get; set; }

        object[] Results { get; set; }
    }
}
