using System.Windows.Controls;

namespace NcTune.Wizard
{
    /// <summary>The input box of one wizard parameter (#ChN.Wizard.* values).</summary>
    public class ParameterTextBox : TextBox
    {
    }
}
