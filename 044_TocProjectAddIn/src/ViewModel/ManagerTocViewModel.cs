/*
 * Backs a dialog for managing TOCs. It loads TocService's sorted list, keeps only entries whose
 * TOC file exists, wraps them as TocDirectoryViewModel items and shows them through a filterable
 * collection view. The user picks one of five named filters, each a predicate assigned to the
 * view's Filter. The Update command turns the items back into TocDirectory objects, rewrites the
 * tocs Lua file, refreshes the solution tree and closes the window. The constructor's order
 * matters, because choosing a filter needs the view to exist.
 */
using GalaSoft.MvvmLight;
using System.Collections.ObjectModel;
using System.ComponentModel;
using NcConfig.ConfigHelper.Toc;
using Toc.Project.AddIn.Library;
using System.Windows.Data;
using GalaSoft.MvvmLight.Command;
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop;
using System.Windows;
using System.Windows.Input;
using System.Collections.Generic;
using System;

namespace Toc.Project.AddIn.ViewModel
{
    public class ManagerTocViewModel : ViewModelBase
    {
        private ICollectionView tocListView;

        public CollectionViewSource TocListViewSource
        {
            get;
            set;
        }

        public ICollectionView TocListView
        {
            get { return tocListView; }
            set
            {
                tocListView = value;
                RaisePropertyChanged(() => TocListView);

            }
        }

        private ObservableCollection<TocDirectoryViewModel> tocList;


        public ObservableCollection<TocDirectoryViewModel> TocList
        {
            get { return tocList; }
            set
            {
                tocList = value;
                RaisePropertyChanged(() => TocList);
            }
        }

        private TocDirectoryViewModel selectedToc;

        public TocDirectoryViewModel SelectedToc
        {
            get { return selectedToc; }
            set
            {
                // Besides SelectedToc, change notifications are raised for the TocPath and TocName
                // members, so bindings that use those names also refresh.
                selectedToc = value;
                RaisePropertyChanged(() => SelectedToc);
                RaisePropertyChanged(() => SelectedToc.TocPath);
                RaisePropertyChanged(() => SelectedToc.TocName);

            }
        }

        private TocFilter selectedTocFilter;

        public ManagerTocViewModel()
        {
            List<TocDirectory> tocs = TocService.Instance.SortedTocsList;

            // Entries whose TocFileExist is false are never shown here and are absent from the
            // list that Update passes on.
            TocList = TocHelper.TocListToVMCollection(tocs.FindAll(toc => toc.TocFileExist), this);


            // With no existing TOC, SelectedToc stays null.
            if (TocList.Count > 0)
            {
                SelectedToc = TocList[0];
            }
            // BindTocListView must run before BindTocFilter. Selecting the first filter calls
            // DoSetFilter, which dereferences TocListView and would throw while it is still null.
            BindTocListView();
            BindTocFilter();
        }

        private void BindTocListView()
        {
            TocListViewSource = new CollectionViewSource();
            var binding = new Binding();
            binding.Source = TocList;
            BindingOperations.SetBinding(TocListViewSource, CollectionViewSource.SourceProperty, binding);

            // The View that the source builds over TocList is the object the filters act on;
            // TocListView exposes it to the UI.
            TocListView = TocListViewSource.View;
        }

        private void DoSetFilter()
        {
            // Assigning Filter makes the view test every item against the selected predicate. A
            // null SelectedTocFilter would throw here.
            TocListView.Filter = SelectedTocFilter.Filter;
        }

        private bool TocAllFilter(object obj)
        {
            return true;
        }

        private bool TocDefaultFilter(object obj)
        {
            bool isAccepted = false;
            var vm = obj as TocDirectoryViewModel;
            if (vm != null)
            {
                // Safety TOCs count as Default, which matches TocTypeDescription giving both the
                // same label.
                if (vm.TocDirectory.TocType == TocType.Default || vm.TocDirectory.TocType == TocType.Safety)
                {
                    isAccepted = true;
                }
            }
            return isAccepted;
        }
        
        private bool TocOemFilter(object obj)
        {
            bool isAccepted = false;
            var vm = obj as TocDirectoryViewModel;
            if (vm != null)
            {
                // Both OEM kinds, modified and new, pass. Any object that is not a
                // TocDirectoryViewModel is rejected by every filter except All.
                if (vm.TocDirectory.TocType == TocType.OEMModify || vm.TocDirectory.TocType == TocType.OEMNew)
                {
                    isAccepted = true;
                }
            }
            return isAccepted;
        }

        private bool TocEnableFilter(object obj)
        {
            bool isAccepted = false;
            var vm = obj as TocDirectoryViewModel;
            if (vm != null)
            {
                if (vm.TocDirectory.IsEnable)
                {
                    isAccepted = true;
                }
            }
            return isAccepted;
        }

        private bool TocDisableFilter(object obj)
        {
            bool isAccepted = false;
            var vm = obj as TocDirectoryViewModel;
            if (vm != null)
            {
                if (!vm.TocDirectory.IsEnable)
                {
                    isAccepted = true;
                }
            }
            return isAccepted;
        }

        public TocFilter SelectedTocFilter
        {
            get { return selectedTocFilter; }
            set
            {
                selectedTocFilter = value;
                // The view is re-filtered before listeners are told of the change.
                DoSetFilter();
                RaisePropertyChanged(() => SelectedTocFilter);
            }
        }

        public List<TocFilter> TocFilter
        {
            get;
            private set;
        }


        private void BindTocFilter()
        {
            // The list order is the order shown to the user. Index 0, All, is selected at the end,
            // so every TOC is visible at first.
            TocFilter = new List<TocFilter>
            {
                new TocFilter{ Name = ResourceService.GetString("NcConfig.Toc.ManagerFilter.All"), Filter = this.TocAllFilter},
                new TocFilter{ Name = ResourceService.GetString("NcConfig.Toc.ManagerFilter.Default"), Filter = this.TocDefaultFilter},
                new TocFilter{ Name = ResourceService.GetString("NcConfig.Toc.ManagerFilter.Oem"), Filter = this.TocOemFilter},
                new TocFilter{ Name = ResourceService.GetString("NcConfig.Toc.ManagerFilter.Enable"), Filter = this.TocEnableFilter},
                new TocFilter{ Name = ResourceService.GetString("NcConfig.Toc.ManagerFilter.Disable"), Filter = this.TocDisableFilter},
            };
            SelectedTocFilter = TocFilter[0];
        }

        #region CloseCommand

        private ICommand closeCommand;
        public ICommand CloseCommand
        {
            // The command is created on first read and then reused; the window arrives as the
            // command parameter.
            get { return closeCommand ?? (closeCommand = new RelayCommand<Window>(this.DoClose)); }
            set { closeCommand = value; }
        }

        void DoClose(Window window)
        {
            if (window != null)
            {
                window.Close();
            }
        }

        #endregion

        #region UpdateCommand

        private ICommand updateCommand;
        public ICommand UpdateCommand
        {
            get { return updateCommand ?? (updateCommand = new RelayCommand<Window>(this.DoUpdate)); }
            set { updateCommand = value; }
        }

        void DoUpdate(Window window)
        {
            // A null window parameter skips the save as well as the close.
            if (window != null)
            {
                // The TOCs are converted back and the Lua file is rewritten. The solution service
                // then reloads the tree before the dialog closes.
                var tocLuaList = TocHelper.VMCollectionTocList(TocList);
                TocService.Instance.UpdateTocsLuaFile(tocLuaList);
                SD.GetService<NcConfig.ISolutionService>().RefreshSolution();
                window.Close();
            }
        }

        #endregion
    }

    /// <summary>
    /// Pairs a display name with a predicate that the SelectedTocFilter setter installs as the
    /// collection view's Filter.
    /// </summary>
    public class TocFilter
    {
        public string Name { get; set; }
        public Predicate<object> Filter { get; set; }
    }

}
