/*
 * Deletes a language's resource file after a Yes/No prompt, but only while the manager still uses
 * its default resource folder. Otherwise it shows a message and stops. Any exception thrown during
 * the check or the delete is caught and shown in a message box with its text.
 */
using System;
using System.Windows;
using System.Windows.Input;

using ICSharpCode.Core;
using Localizer.Model;

namespace Localizer.Command
{
    public class DeleteLanguageCommand : ICommand
    {
        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter) => true;

        public void Execute(object parameter)
        {
            try
            {
                // Plain string equality, so any difference in the path text counts as an external
                // folder and blocks deletion.
                if (LocalizerManager.Instance.ResourceFolder != LocalizerManager.Instance.DefaultResourceFolder)
                {
                    MessageBox.Show(ResourceService.GetString("NcConfig.Localizer.CannotDeleteExternalResource"), "NcConfig");
                    return;
                }

                string languageTag = parameter as string;
                // A null or non-string parameter skips the prompt, and nothing is deleted.
                if (languageTag != null && MessageBox.Show(ResourceService.GetString("NcConfig.Localizer.ConfirmDeleteResource"), ResourceService.GetString("NcConfig.Delete"), MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                {
                    LocalizerManager.Instance.DeleteLanguage(languageTag);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format(ResourceService.GetString("NcConfig.Localizer.FailedToDeleteResource"), ex.Message));
            }
        }
    }
}
