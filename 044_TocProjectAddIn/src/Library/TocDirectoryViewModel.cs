/*
 * Wraps one TocDirectory model for WPF binding, exposing its name, folder, path, type and icon,
 * and holding the commands that act on it. Move up and move down reorder this item inside the
 * TocList of the dynamic Owner, then make it the Owner's SelectedToc. SetEnable turns the item off
 * at once, but turns it on only after a chain of checks that stops at the first failure and
 * reports it in a message box. Owner must be set before any command runs, because each command
 * reaches the shared list through it.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop;
using NcConfig.ConfigHelper.Toc;
using Toc.Project.AddIn.ViewModel;
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using ICSharpCode.Core.Presentation;

namespace Toc.Project.AddIn.Library
{
    public class TocDirectoryViewModel : ViewModelBase
    {
        public string TocName
        {
            get
            {
                return TocDirectory?.TocName;
            }
        }

        public string TocDisplayName
        {
            get
            {
			    // When the folder and TOC do not match, the folder is appended in parentheses. For
			    // example, TocName "A" and FolderName "B" give "A (B) ". Otherwise the plain
			    // TocName is returned.
			    if(TocDirectory.IsFitFolderAndToc == false)
                {
                    return TocDirectory?.TocName + " (" + FolderName + ") ";
                }

                return TocDirectory?.TocName;
            }
        }

        public string FolderName
        {
            get
            {
                return TocDirectory?.FolderName;
            }
        }
		
        public TocDirectory TocDirectory { get; set; }

        public string TocPath
        {
            get
            {
                return TocDirectory.TocFileFullPath;
            }
        }

        public TocType TocType
        {
            get
            {
                return TocDirectory.TocType;
            }
        }

        /// <summary>
        /// Null means the template lookup has not run yet. After the first read it holds the answer
        /// for the life of this instance.
        /// </summary>
        private bool? tocInTocsTemplete = null;

        public bool TocInTocsTemplete
        {
            get
            {
                // TocService is asked only on the first read. Later reads return the cached value,
                // even if the template configuration changes afterwards.
                if (tocInTocsTemplete == null)
                {
                    tocInTocsTemplete = false;

                    if (TocService.Instance.TocInTocsLuaTempleteConfig(TocName) == true)
                    {
                        tocInTocsTemplete = true;
                    }
                }

                return tocInTocsTemplete.Value;
            }
        }

        public bool EnableUpAndDown
        {
            get
            {
                return IsEnable && !TocInTocsTemplete;
            }
        }

        public bool IsEnable
        {
            get
            {
                return TocDirectory.IsEnable;
            }
            // Writes through to the model. Image is raised too, so bound icons re-read
            // TocDirectory.ImageSource after the change.
            set
            {
                TocDirectory.IsEnable = value;
                RaisePropertyChanged(() => IsEnable);
                RaisePropertyChanged(() => Image);
            }
        }

        public ImageSource Image
        {
            get
            {
                return PresentationResourceService.GetBitmapSource(TocDirectory.ImageSource);
            }
        }

        private ICommand tocMoveUpCommand = null;

        public ICommand TocMoveUpCommand
        {
            get
            {
                // The command is created on first access and reused after that. The setter can
                // replace it.
                return tocMoveUpCommand ?? (tocMoveUpCommand = new RelayCommand(DoTocMoveUp, false));
            }
            set
            {
                tocMoveUpCommand = value;
            }
        }

        private void DoTocMoveUp()
        {
            try
            {
                // IndexOf returns -1 when this item is not in the list, which fails the index > 0
                // test. The first item also does nothing.
                int index = Owner.TocList.IndexOf(this);
                if (index > 0)
                {
                    int tempIndex = index - 1;

                    // Removing first shifts the later items down. For example, an item at index 3
                    // is removed and reinserted at 2, so the item that was at 2 moves to 3.
                    Owner.TocList.Remove(this);

                    Owner.TocList.Insert(tempIndex, this);
                    // A failure while selecting only goes to the build message view. The reorder
                    // has already happened and is kept.
                    try
                    { 
                        Owner.SelectedToc = this;
                    }
                    catch (Exception ex)
                    {
                        TaskService.BuildMessageViewCategory.AppendLine("Set Current Selected Fail." + ex.Message);
                    }
                }
            }
            catch
            {
                NcMessageBox.Show("NcConfig.Toc.Manager.Up.Failed",
                    MessageBoxImage.Asterisk, 
                    MessageBoxButton.OK);

                return;
            }
        }

        private ICommand tocMoveDownCommand = null;

        public ICommand TocMoveDownCommand
        {
            get
            {
                return tocMoveDownCommand ?? (tocMoveDownCommand = new RelayCommand(DoTocMoveDown, false));
            }
            set
            {
                tocMoveDownCommand = value;
            }
        }

        private void DoTocMoveDown()
        {
            try
            {
                int index = Owner.TocList.IndexOf(this);
                // The last item, or an item not in the list, is skipped. For example, with Count 5
                // only indices 0 to 3 can move down.
                if (index >= 0 && (Owner.TocList.Count - 1) > index)
                {
                    int tempIndex = index + 1;

                    Owner.TocList.Remove(this);

                    // After Remove the list is one shorter, so index + 1 can equal the new Count.
                    // For example, index 3 in a list of 5 is reinserted at 4, which appends it at
                    // the end.
                    Owner.TocList.Insert(tempIndex, this);

                    try
                    {
                        Owner.SelectedToc = this;
                    }
                    catch(Exception ex)
                    {
                        TaskService.BuildMessageViewCategory.AppendLine("Set Current Selected Fail." + ex.Message);
                    }
                }
            }
            catch
            {
                NcMessageBox.Show("NcConfig.Toc.Manager.Down.Failed",
                    MessageBoxImage.Asterisk,
                    MessageBoxButton.OK);

                return;
            }
        }

        private ICommand setEnableCommand = null;

        public ICommand SetEnableCommand
        {
            get
            {
                return setEnableCommand ?? (setEnableCommand = new RelayCommand(SetEnable, false));
            }
            set
            {
                setEnableCommand = value;
            }
        }

        private void SetEnable()
        {
            // Only enabling is validated. Disabling goes straight to the else branch.
            if(IsEnable == false)
            {
                bool enable = true;

                string resultString = string.Empty;

                // The duplicate check runs only when Owner is a ManagerTocViewModel. With any
                // other owner type it is skipped.
                ManagerTocViewModel owner = Owner as ManagerTocViewModel;
                if(owner != null)
                {
                    foreach(var item in owner.TocList)
                    {
                        // An enabled entry with the same TocName (ignoring case) in a different
                        // folder blocks enabling. The loop stops at the first such entry.
                        if(item.IsEnable == true
                            && item.TocName.Equals(TocName, StringComparison.OrdinalIgnoreCase) == true
                            && item.FolderName.Equals(FolderName, StringComparison.OrdinalIgnoreCase) == false
                            )
                        {
                            resultString += string.Format(ResourceService.GetString("NcConfig.Tocs.HasSameToc"), item.TocDisplayName);

                            enable = false;

                            break;
                        }
                    }
                }

                // Each later check runs only while enable is still true. So resultString ends up
                // holding exactly one reason when enabling is refused.
                if (enable == true)
                {
                    enable = TocService.Instance.CheckTocCanEnable(TocDirectory.TocName);

                    if (enable == false)
                    {
                        resultString += string.Format(ResourceService.GetString("NcConfig.Tocs.TocEnableHasLogic"), TocName);
                    }
                }

                if (enable == true)
                {
                    enable = TocDirectory.TocFileExist;

                    if (enable == false)
                    {
                        resultString += string.Format(ResourceService.GetString("NcConfig.Tocs.TocFileNotFind"), FolderName);
                    }
                }

                // A TOC listed in the TOCs template is refused last, after the service check and
                // the file-existence check have passed.
                if (enable == true && TocInTocsTemplete == true)
                {
                    enable = false;

                    resultString += string.Format(ResourceService.GetString("NcConfig.Tocs.TocInTemplete"), TocName);
                }

                if (enable == true)
                {
                    // IsEnable is false in this branch, so this sets it to true.
                    IsEnable = !IsEnable;
                }
                else
                {
                    // The localized "cannot enable" header is placed in front of the single reason
                    // collected above.
                    resultString = ResourceService.GetString("NcConfig.TocType.TocCannotEnable") + resultString;

                    NcMessageBox.Show(resultString,
                        MessageBoxImage.Asterisk,
                        MessageBoxButton.OK);
                }
            }
            else
            {
                IsEnable = !IsEnable;
            }
        }

        /// <summary>
        /// Owner is typed as dynamic, so TocList, SelectedToc and their members are resolved at
        /// runtime. The move commands and the duplicate check depend on it.
        /// </summary>
        public dynamic Owner { get; set; }
    }
}
