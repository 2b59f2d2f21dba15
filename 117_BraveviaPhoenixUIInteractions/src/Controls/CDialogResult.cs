/*
 * Lists the outcomes a dialog can report.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Controls.Primitives;

namespace Bravevia.Phoenix.UI.Interactions.Controls
{
    public enum CDialogResult
    {
        /// <summary>
        /// Zero, so a default-initialized CDialogResult reads as None.
        /// </summary>
        None = 0,
	    Yes = 1,
	    No = 2,
	    Cancel = 3,
	    OK = 4,
    }
}
