/*
 * Contract exposing a function from a WPF Point to a tooltip content object.
 */
using System;
using System.Windows;

namespace Bravevia.Phoenix.UI.Controls
{
    public interface ITooltipProvider
    {
        Func<Point, object> TooltipContentFunc { get; }
    }
}
