/*
 * Gives six SF keys fixed numbers that are not in order; None is zero because it comes first with
 * no initializer.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.ComponentModel;
using System.Windows.Input;
using System.Windows.Interactivity;

namespace Bravevia.Phoenix.UI.Interactions
{
    [Description("Key")]
	public enum SFKeys
	{
        None,
        /// <summary>
        /// Casting an SFKeys to int yields exactly these numbers, not positions.
        /// </summary>
        SF1=30,
        SF2=18,
        SF3=35,
        SF4=23,
        SF5=37,
        SF6=38,
    };
}
