/*
 * Backs the dialog that adds a file to a TOC node of the project tree. It lists every template
 * from TempleteFileHelper as a TocFileSelectModel behind a collection view that can be sorted by
 * template name and filtered by a search key. Picking a template proposes a file name. The add
 * command checks the name, forces the template's extension, resolves the target path and creates
 * the file from the template. For plc, mod, ncprog and target files it also adds the name to the
 * TOC's manifest, then refreshes the solution. The tree item passed to the constructor decides the
 * target TOC.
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
using System.Linq;
using NcConfig.Controls.Tree;
using ICSharpCode.SharpDevelop.Templates;
using System.IO;
using System;

namespace Toc.Project.AddIn.ViewModel
{
    public class NewItemViewModel : ViewModelBase
    {
        /// <summary>
        /// Holds the object the dialog was opened for; DoAddItem acts only when it is a TreeItem
        /// holding a TocDirectory.
        /// </summary>
        private object sender;
        /// <summary>
        /// The constructor replaces this empty initial collection with the full template list.
        /// </summary>
        public ObservableCollection<TocFileSelectModel> TocFileTempleteList { get; set; } = new ObservableCollection<TocFileSelectModel>();

        private ICollectionView templeteListView;

        public CollectionViewSource TempleteListViewSource
        {
            get;
            set;
        }

        public ICollectionView TempleteListView
        {
            get { return templeteListView; }
            set
            {
                templeteListView = value;
                RaisePropertyChanged(() => TempleteListView);

            }
        }

        private TocFileSelectModel selectedTemplate;

        public TocFileSelectModel SelectedFileTemplate
        {
            get { return selectedTemplate; }
            set
            {
                selectedTemplate = value;
                if (selectedTemplate != null)
                {
                    // SuggestFileName(null) supplies the proposed name, so choosing a template
                    // overwrites whatever the user typed in Name.
                    this.Name = selectedTemplate.Template.SuggestFileName(null);
                }
                else
                {
                    this.Name = "";
                }
                RaisePropertyChanged(() => SelectedFileTemplate);
            }
        }

        private string name;

        public string Name
        {
            get { return name; }
            set
            {
                name = value;
                RaisePropertyChanged(() => Name);
            }
        }

        public NewItemViewModel(object parameter)
        {

            this.TocFileTempleteList  = GetTempleteList();
            // Throws if no templates are registered, because index 0 does not exist. The selection
            // also fills Name.
            this.SelectedFileTemplate = TocFileTempleteList[0];
            sender = parameter;
            // BindTempleteListView must come before BindOrderByComboBox, because choosing the
            // first sort option calls SortTempleteList, which uses templeteListView.
            this.BindTempleteListView();
            BindOrderByComboBox();
           
        }

        ObservableCollection<TocFileSelectModel> GetTempleteList()
        {
            ObservableCollection<TocFileSelectModel> rst = new ObservableCollection<TocFileSelectModel>();
            // Creates one model per dictionary entry, in the dictionary's enumeration order, and
            // gives each this view model as Owner.
            foreach (var item in TempleteFileHelper.Instance.TempleteDictionary)
            {
                TocFileSelectModel templete = new TocFileSelectModel();
                templete.Template = item.Value;
                templete.Owner = this;
                rst.Add(templete);
            }
            return rst;
        }

        private void BindTempleteListView()
        {
            TempleteListViewSource = new CollectionViewSource();
            var binding = new Binding();
            binding.Source = TocFileTempleteList;
            BindingOperations.SetBinding(TempleteListViewSource, CollectionViewSource.SourceProperty, binding);

            TempleteListView = TempleteListViewSource.View;
        }

        #region AddTocItemCommand

        private ICommand addTocItemCommand;
        public ICommand AddTocItemCommand
        {
            get { return addTocItemCommand ?? (addTocItemCommand = new RelayCommand<Window>(this.DoAddItem)); }
            set { addTocItemCommand = value; }
        }

        /// <summary>
        /// If the sender is not a TreeItem or its DataObject is not a TocDirectory, nothing happens
        /// and the window stays open.
        /// </summary>
        void DoAddItem(Window window)
        {
            TreeItem sendTreeItem = sender as TreeItem;
            if (sendTreeItem != null)
            {
                TocDirectory toc = sendTreeItem.DataObject as TocDirectory;
                if (toc != null)
                {
                    string fileName = this.Name;
                    // A null Name skips this check, and the extension step below then reduces it
                    // to the extension alone, for example ".plc".
                    if (fileName != null && fileName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
                    {
                        NcMessageBox.Show(ResourceService.GetString("NcConfig.TocBR.InvalidName"), MessageBoxImage.Information, MessageBoxButton.OK);
                        return;
                    }
                    // Path.GetExtension keeps the leading dot, and the comparison is
                    // case-sensitive. Example: "main.PLC" against ExtName ".plc" differs, so the
                    // name becomes "main" + "." + "plc" = "main.plc". Trim('.') means an ExtName
                    // with or without a dot yields exactly one dot.
                    if (string.Compare(Path.GetExtension(fileName), this.SelectedFileTemplate.ExtName, false) != 0)
                    {
                        fileName = Path.GetFileNameWithoutExtension(fileName) + "." + this.SelectedFileTemplate.ExtName.Trim(new char[] { '.' });
                        // Name is updated so the dialog shows the corrected file name.
                        this.Name = fileName;
                    }
                    string fullpath = Path.Combine(toc.Path, fileName);
                    // For Default and Safety TOCs, the file goes to the path that
                    // TocService.GetSavePath returns. The TOC's Path is moved to that folder and
                    // the solution is regenerated before the duplicate check, so this happens even
                    // if the add is then refused.
                    if (toc.TocType == TocType.Default ||
                        toc.TocType == TocType.Safety)
                    {
                        fullpath = TocService.Instance.GetSavePath(fullpath);
                        FileInfo fileInfo = new FileInfo(fullpath);
                        toc.Path = fileInfo.DirectoryName;
                        SD.GetService<NcConfig.ISolutionService>().GeneralSolution();
                    }
                    // The check uses the final path, so an existing file is never overwritten; the
                    // user is told and the dialog stays open.
                    if (File.Exists(fullpath))
                    {
                        NcMessageBox.Show(ResourceService.GetString("NcConfig.TocBR.ExistFileWithSameName"), MessageBoxImage.Information, MessageBoxButton.OK);
                        return;
                    }

                    if (fileName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)//存在非法字符
                    {
                        NcMessageBox.Show(ResourceService.GetString("NcConfig.TocBR.InvalidName"), MessageBoxImage.Information, MessageBoxButton.OK);
                        return;
                    }


                    // A null result from CreateFile counts as failure, and then the manifest and
                    // the tree are left untouched.
                    if (TempleteFileHelper.Instance.CreateFile(fullpath, this.selectedTemplate.Template) != null)
                    {
                        // Only these four file types are listed in the manifest; other templates
                        // just create the file.
                        if (TocService.IsFileType(fileName, ".plc") || TocService.IsFileType(fileName, ".mod") || 
                            TocService.IsFileType(fileName, ".ncprog") || TocService.IsFileType(fileName, ".target"))
                        {
                            //update manifest config file 
                            string manifestFilePath = toc.TocFileFullPath;

                            // The manifest is the TOC file itself. It is read line by line with
                            // the system default encoding and written back with the same encoding.
                            List<string> manifestContent = System.IO.File.ReadAllLines(manifestFilePath, System.Text.Encoding.Default).ToList();
                            string manifestName = "Tocs."+ toc.TocName + ".Manifest";
                           for (int i = 0; i < manifestContent.Count; i++)
                           {
                               // Every line containing "Tocs.<TocName>.Manifest", ignoring case,
                               // gets the new entry inserted right after it. Example: TocName
                               // "Main" and file "a.plc" insert a tab, then "a.plc" in quotes and
                               // a comma, below the line naming Tocs.Main.Manifest.
                               if (manifestContent[i].IndexOf(manifestName, StringComparison.OrdinalIgnoreCase) >= 0)
                               {
                                   string manifestItem = "\t\"" + fileName + "\",";
                                   manifestContent.Insert(i + 1, manifestItem);
                               }
                           }

                           // The lines are rejoined with the platform newline, and the whole text
                           // is handed to AtomicWriteEx as an in-memory stream.
                           string manifestText = String.Join(Environment.NewLine, manifestContent.ToArray());
                           MemoryStream configStream = new MemoryStream(System.Text.Encoding.Default.GetBytes(manifestText));
                           NcConfig.ConfigHelper.AtomicFileService.AtomicWriteEx(manifestFilePath, configStream);
                                                          
                        }
                      // The refresh runs for every successfully created file, not only the
                      // manifest types, so the new file appears in the tree before the dialog
                      // closes.
                      SD.GetService<NcConfig.ISolutionService>().RefreshSolution();
                        if (window != null)
                        {
                            window.Close();
                        }
                    }
                    else
                    {
                        NcMessageBox.Show("NcConfig.Toc.NewToc.FileCreateFailed", MessageBoxImage.Information, MessageBoxButton.OK);
                    }
                }
            }
        }

        #endregion

        #region CancelCommand

        private ICommand cancelCommand;
        public ICommand CancelCommand
        {
            // Cancel only closes the window passed as the parameter; nothing is created.
            get { return cancelCommand ?? (cancelCommand = new RelayCommand<Window>(this.DoClose)); }
            set { cancelCommand = value; }
        }

        void DoClose(Window window)
        {
            if (window != null)
            {
                window.Close();
            }
        }

        #endregion

        #region OrderBy

        public List<OrderByItem> OrderByList
        {
            get;
            private set;
        }

        private void BindOrderByComboBox()
        {
            // Default leaves the templates in their enumeration order, while Ascend and Descend
            // sort them by TempleteName.
            OrderByList = new List<OrderByItem>
            {
                new OrderByItem { OrderByType = OrderByType.Default},
                new OrderByItem { OrderByType = OrderByType.Ascend},
                new OrderByItem { OrderByType = OrderByType.Descend},
            };
            // Selecting the first entry runs SortTempleteList once, so templeteListView must
            // already exist.
            CurrentOrderByType = OrderByList[0];
        }

        private OrderByItem currentOrderByType;

        public OrderByItem CurrentOrderByType
        {
            get { return currentOrderByType; }
            set
            {
                currentOrderByType = value;
                this.SortTempleteList();
                RaisePropertyChanged(() => CurrentOrderByType);
            }
        }

        private void SortTempleteList()
        {
            //清除已有排序
            this.templeteListView.SortDescriptions.Clear();
            // SortDescriptions is cleared first, so a new choice replaces the old sort instead of
            // adding a secondary key; with Default the list stays unsorted.
            if (this.currentOrderByType.OrderByType == OrderByType.Ascend)
            {
                // The sort key is the TempleteName property of TocFileSelectModel, given by name
                // as a string.
                SortDescription sortDescription = new SortDescription("TempleteName", ListSortDirection.Ascending);
                this.templeteListView.SortDescriptions.Add(sortDescription);
            }
            else if (this.currentOrderByType.OrderByType == OrderByType.Descend)
            {
                SortDescription sortDescription = new SortDescription("TempleteName", ListSortDirection.Descending);
                this.templeteListView.SortDescriptions.Add(sortDescription);
            }
            RaisePropertyChanged(() => TempleteListView);
        }

        #endregion
        #region SearchCommand

        private ICommand searchTempleteCommand;
        public ICommand SearchTempleteCommand
        {
            get {
                // Uses the parameterless RelayCommand; the key is read from SearchKey, which the
                // view binds, and is not passed as a parameter.
                return searchTempleteCommand ?? (searchTempleteCommand = new RelayCommand(this.SearchTemplete));
            }
            set
            {
                searchTempleteCommand = value;
            }
        }

        private string searchKey;

        public string SearchKey
        {
            get { return searchKey; }
            set
            {
                searchKey = value;
                RaisePropertyChanged(() => SearchKey);

            }
        }
        void SearchTemplete()
        {
            // An empty or null key removes the filter, so all templates show again.
            if(string.IsNullOrEmpty(SearchKey))
            {
                this.TempleteListView.Filter = null;
                return;
            }
            // The method group resolves to the bool SearchTemplete(object) overload, which fits
            // Predicate<object>.
            this.TempleteListView.Filter = this.SearchTemplete;
           
        }

        bool SearchTemplete(object obj)
        {
            bool ret = false;
            TocFileSelectModel item = obj as TocFileSelectModel;
            if(item != null)
            {
                // The name and extension are joined with a comma, and both sides are lowercased,
                // so the match ignores case. Example: name "Main" with ExtName ".plc" gives
                // "main,.plc", which the key "PLC" matches.
                string itemText = (item.TempleteName + "," + item.ExtName).ToLower();
                if (itemText.IndexOf(this.SearchKey.ToLower()) >= 0)
                {
                    ret = true;
                }
            }
            return ret;
        }
        #endregion
    }

   /// <summary>
   /// Wraps an OrderByType for the combo box; OrderbyDescription is the localized text shown for
   /// it.
   /// </summary>
   public class OrderByItem
    {
        internal OrderByType OrderByType
        {
            get;
            set;
        }

        public string OrderbyDescription
        {
            get
            {
                // The Description attribute of the enum member is used as the resource key.
                return ResourceService.GetString(GetDescription(this.OrderByType));
            }
        }
        /// <summary>
        /// 获取枚举元素的字符串描述
        /// </summary>
        /// <param name="en">枚举对象</param>
        /// <returns>返回字符串描述</returns>
        private string GetDescription(Enum en)
        {
            // GetMember looks up the enum field by the value's name. A value with no name formats
            // as a number, finds nothing and falls back to ToString, as does a member without a
            // Description attribute.
            System.Reflection.MemberInfo[] mems = en.GetType().GetMember(en.ToString());
            if (mems != null && mems.Length > 0)
            {
                var descriptions = mems[0].GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false) as System.ComponentModel.DescriptionAttribute[];
                if(descriptions != null && descriptions.Length > 0)
                {
                    return descriptions[0].Description;
                }
            }
            return en.ToString();
        }
    }
}
