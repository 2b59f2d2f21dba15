using System.Windows.Controls;

namespace NcTune
{
    /// <summary>The text box of the NcTune dialogs (ChoseOperationDialog's start and end line).</summary>
    public class CommonTextBox : TextBox
    {
    }
}
