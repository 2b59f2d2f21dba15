using System.Windows.Controls;

namespace Package.Wizard
{
    /// <summary>
    /// One page of the Wizard. NextPage, when set, is shown by Next instead of the following item.
    /// </summary>
    public class WizardPage : ContentControl
    {
        public bool CanFinish { get; set; } = true;

        public WizardPage NextPage { get; set; }
    }
}
