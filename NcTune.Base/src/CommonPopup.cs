using System.Windows.Controls.Primitives;

namespace NcTune
{
    /// <summary>The popup of the parameter grids' validation message (named by the add-ins' runtime XAML).</summary>
    public class CommonPopup : Popup
    {
    }
}
