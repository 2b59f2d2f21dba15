/*
 * Loads a mod XML file into an observable tree of mods, item lists and members, lets the view add,
 * delete and edit those nodes through commands, and writes the tree back as a fresh XML document.
 * Parse marks each element it understands and sets IsSupportGUI only when every element was
 * marked. It sets isInited last, and until then IsModified ignores writes, so building the tree
 * does not count as an edit. Save goes through BuildXml, which validates names, values and
 * attribute keys and reports the first failure with its dotted path. The view drives selection
 * through OnSelectedItemCommand, which feeds SelectedItem, EditingMember and the enable flags.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Xml;
using GalaSoft.MvvmLight;
using ICSharpCode.Core;
using System.Collections.Specialized;
using System.Windows;
using GalaSoft.MvvmLight.Command;
using System.Linq;
using System.Text;
using System.Windows.Input;
using System.Windows.Documents;
using System.Runtime.CompilerServices;
using NcConfig.ConfigHelper.Toc;
using NcConfig.ConfigHelper;
using NcConfig.Controls;

namespace MCodeConfig
{
    public sealed class ModViewModel : ViewModel, IModViewModel
    {
        /// <summary>
        /// Top-level tree. It stays null when the constructor's file does not exist, because only
        /// Parse creates it.
        /// </summary>
        ObservableCollection<IModBranchNode> mods;
        bool isModified = false;

        ModMemberModel editingMember;
        public const string VIEW_FIELD_NAME = "Name";
        public const string VIEW_FIELD_VALUE = "Value";
        public const string VIEW_FIELD_DATATYPE = "DataType";
        public const string CONTROL_DISPLAY_NAME_NAME = "nameShow";
        public const string CONTROL_EDITOR_NAME_NAME = "nameTextEdit";
        public const string CONTROL_DISPLAY_NAME_VALUE = "valueShow";
        public const string CONTROL_DISPLAY_NAME_DATATYPE = "dataTypeShow";

        /// <summary>
        /// Set true at the end of Parse and cleared by Reload; while false, IsModified and
        /// Mod_CollectionChanged ignore changes.
        /// </summary>
        bool isInited = false;

        const string MOD_NAME = "Name";
        const string MOD_TYPE = "Type";
        const string MOD_VALUE = "Value";
        const string MODEL_ITEMS = "Items";
        const string MODEL_MEMBER = "Member";
        const string MODEL_MEMBER_ATTRS = "Attrs";
        const string NEW_MOD_NAME = "NewMod";
        internal const string NEW_MEMBER_NAME = "NewMember";
        internal const string NEW_ITEMS_NAME = "NewItems";

        /// <summary>
        /// Parse runs only when the file exists; otherwise Mods stays null and isInited stays
        /// false.
        /// </summary>
        internal ModViewModel(string fileName)
        {
            this.FileName = fileName;
            if (System.IO.File.Exists(fileName))
            {
                Parse();
            }
        }

        /// <summary>
        /// 重新加载文件
        /// </summary>
        internal void Reload()
        {
            // Cleared after the IsModified reset so parsing does not count as an edit; Parse sets
            // it back to true.
            IsModified = false;
            isInited = false;
            EditingMember = null;
            // Clearing runs with isInited false, so Mod_CollectionChanged does not flag it. Parse
            // then replaces Mods with a new collection, which is why the Mods change is raised
            // afterwards.
            Mods.Clear();
            Parse();
            RaisePropertyChanged("Mods");
        }

        /// <summary>
        /// 文件完整路径
        /// </summary>
        internal string FileName { get; set; }

        /// <summary>
        /// 编辑的文件是否受支持
        /// </summary>
        internal bool IsSupportGUI { get;  private set; }

        /// <summary>
        /// Mod 集合，是 View 绑定的模型
        /// </summary>
        public ObservableCollection<IModBranchNode> Mods
        {
            get { return mods; }
            // The setter raises no change notification; code that swaps the collection raises Mods
            // itself, as Reload does.
            internal set { mods = value; }
        }

        /// <summary>
        /// 当前编辑的成员
        /// </summary>
        internal ModMemberModel EditingMember
        {
            get
            {
                return editingMember;
            }
            set
            {
                // CanAddAttr and EditingAttrs are raised along with EditingMember because both are
                // computed from it.
                if (editingMember != value)
                {
                    editingMember = value;
                    RaisePropertyChanged("CanAddAttr");
                    RaisePropertyChanged("EditingMember");
                    RaisePropertyChanged("EditingAttrs");
                }
            }
        }

        public bool CanAddAttr
        {
            get { return EditingMember != null; }
        }

        public ObservableCollection<AttrObj> EditingAttrs
        {
            get { return EditingMember?.Attrs; }
        }

        public override bool IsModified
        {
            get { return isModified; }
            set
            {
                // Writes made before Parse finishes, or during Reload before parsing, are dropped.
                // Once initialised, every write raises IsModifiedChanged, even when the value is
                // unchanged.
                if (isInited)
                {
                    isModified = value;
                    IsModifiedChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        void Parse()
        {
            // Comments are dropped at load so comment nodes do not reach the child-node loops
            // below.
            XmlReaderSettings xmlSetting = new XmlReaderSettings();//设置为忽略注解读取  
            xmlSetting.IgnoreComments = true;
            XmlDocument doc = new XmlDocument();
            using (XmlReader xmlReader = XmlReader.Create(FileName, xmlSetting))
            {
                doc.Load(xmlReader);
            }
            if (doc != null)
            {
                XmlElement root = doc.DocumentElement;
                // Each element the parser handles gets an _isreaded="y" marker. The markers live
                // only in this in-memory document, because BuildXml writes a new one.
                SetXmlReaded(root);
                Mods = new ObservableCollection<IModBranchNode>();
                // Top-level elements are grouped by element name. For example, two elements both
                // named Axis feed one ModModel, and the second adds its children to the first
                // one's list.
                foreach (XmlElement mod in root.ChildNodes)
                {
                    string modName = mod.Name;
                    ObservableCollection<IModModel> children = new ObservableCollection<IModModel>();
                    var parent = Mods.FirstOrDefault(b => { var modModel = b as IModModel; return ((modModel != null) && ((modModel.Name ?? string.Empty).Equals(modName))); });
                    if (parent == null)
                    {
                        parent = new ModModel { MainViewModel = this, Name = modName, Children = children };
                        Mods.Add(parent);
                    }
                    SetXmlReaded(mod);
                    // Only Member and Items children are read; any other element stays unmarked
                    // and turns IsSupportGUI off.
                    foreach (XmlNode modMember in mod.ChildNodes)
                    {
                        if (modMember.Name.Equals(MODEL_MEMBER))
                        {
                            SetMember(modMember, parent);
                            SetXmlReaded(modMember);
                        }
                        else if (modMember.Name.Equals(MODEL_ITEMS))
                        {
                            SetItems(modMember, parent);
                            SetXmlReaded(modMember);
                        }
                    }
                }
            }

            IsSupportGUI = false;
            // Compares marked elements with all elements, root included. For example, 12 marked
            // out of 13 means one element went unread, so the GUI is not supported.
            if (doc.SelectNodes("//*[@_isreaded='y']").Count == doc.SelectNodes("//*").Count)
            {
                IsSupportGUI = true;
            }
            isInited = true;
            // Unsubscribing first keeps the handler from being attached twice when Parse runs
            // again on Reload.
            Mods.CollectionChanged -= Mod_CollectionChanged;
            Mods.CollectionChanged += Mod_CollectionChanged;
        }

        /// <summary>
        /// Flags any add or remove in Mods, or in the child lists that SetItems subscribes, as an
        /// edit once parsing has finished.
        /// </summary>
        void Mod_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (isInited)
            {
                IsModified = true;
            }
        }

        /// <summary>
        /// Reads an Items element. It expects Name and Type attributes and parses Type into
        /// DataType ignoring case. It adds the list to the parent, then recurses into nested Member
        /// and Items elements, so lists can nest to any depth.
        /// </summary>
        void SetItems(XmlNode modMember, IModBranchNode parent)
        {
            var parentChildren = parent.Children;
            // Subscribes the parent's child list so that later edits there set IsModified.
            parentChildren.CollectionChanged -= Mod_CollectionChanged;
            parentChildren.CollectionChanged += Mod_CollectionChanged;
            var items = new ModItemsModel { MainViewModel = this, Parent = parent, Name = modMember.Attributes["Name"].Value, DataType = (DataType)(Enum.Parse(typeof(DataType), modMember.Attributes[MOD_TYPE].Value, true)) };
            AddItem(parentChildren, items);
            foreach (XmlNode child in modMember.ChildNodes)
            {
                var xe = child as XmlElement;
                // Text and other non-element nodes have names such as #text and fall through both
                // branches.
                if (child.Name.Equals(MODEL_MEMBER))
                {
                    SetMember(xe, items);
                    SetXmlReaded(xe);
                }
                else if (child.Name.Equals(MODEL_ITEMS))
                {
                    SetItems(xe, items);
                    SetXmlReaded(xe);
                }
            }
        }

        /// <summary>
        /// Builds a member from its Name, Type and Value attributes. It copies each child of an
        /// optional Attrs element as a key/value pair, with the element name as the key and its
        /// inner text as the value. CDATA content comes back as plain text this way.
        /// </summary>
        void SetMember(XmlNode modMember, IModBranchNode parent)
        {
            var member = new ModMemberModel { MainViewModel = this, Parent = parent, Name = modMember.Attributes["Name"].Value, DataType = (DataType)(Enum.Parse(typeof(DataType), modMember.Attributes[MOD_TYPE].Value, true)), Value = modMember.Attributes["Value"].Value };
            XmlNode xmlMemberAttrs = modMember.SelectSingleNode(MODEL_MEMBER_ATTRS);
            XmlNodeList xmlMemberAttrsChildNodes = xmlMemberAttrs?.ChildNodes;
            if (xmlMemberAttrsChildNodes != null)
            {
                foreach (XmlNode xmlAttr in xmlMemberAttrsChildNodes)
                {
                    string attrName = xmlAttr.Name;
                    string attrValue = xmlAttr.InnerText;
                    // A repeated key overwrites the earlier value, so two k elements holding 1
                    // then 2 yield a single k with value 2.
                    AttrObj exsiting = member.Attrs.FirstOrDefault(o => o.Key == attrName);
                    if (exsiting != null)
                    {
                        exsiting.Value = attrValue;
                    }
                    else
                    {
                        member.Attrs.Add(new AttrObj { Key = attrName, Value = attrValue, Parent = member });
                    }
                    SetXmlReaded(xmlAttr);
                }
            }
            if (xmlMemberAttrs != null)
            {
                SetXmlReaded(xmlMemberAttrs);
            }
            var children = parent.Children;
            //将成员加入到节点
            AddItem(children, member);
        }

        /// <summary>
        /// isModified defaults to false so that loading calls do not mark the file. The model's
        /// MainViewModel is set to this view model before it is added.
        /// </summary>
        void AddItem(ObservableCollection<IModModel> list, IModModel model, bool isModified = false)
        {
            if (isModified)
            {
                IsModified = true;
            }
            model.MainViewModel = this;
            list.Add(model);
        }

        void SetXmlReaded(XmlElement xe)
        {
            xe.SetAttribute("_isreaded", "y");
        }

        void SetXmlReaded(XmlNode xn)
        {
            var xe = xn as XmlElement;
            SetXmlReaded(xe);
        }

        #region 保存
        public override void Repeal()
        {
        }

        public override bool Save()
        {
            return SaveXml();
        }

        /// <summary>
        /// Returns false both when BuildXml has already reported a validation failure (null
        /// document) and when writing throws; only in the second case is the save-failed message
        /// shown here.
        /// </summary>
        private bool SaveXml()
        {
            bool result = true;
            try
            {
                XmlDocument doc = BuildXml();
                if (doc != null)
                {
                    // The document is serialised to memory first and handed to
                    // AtomicFileService.AtomicWriteEx for the target path from TocService.
                    // FileName then follows that path, so later saves and reloads use it.
                    string tocFilename = TocService.Instance.GetSavePath(FileName);
                    using (MemoryStream ms = new MemoryStream())
                    {
                        doc.Save(ms);
                        AtomicFileService.AtomicWriteEx(tocFilename, ms);
                        FileName = tocFilename;//更新文件路径
                    }
                }
                else
                {
                    result = false;
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ResourceService.GetString("NcConfig.ModEditor.SaveModFileFailed"));
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Builds a new document from the model tree, so the _isreaded markers from Parse never
        /// reach the file. Validation throws on the first invalid node, and the catch blocks show a
        /// message and return null instead of a partial document.
        /// </summary>
        private XmlDocument BuildXml()
        {
            XmlDocument doc;
            try
            {
                doc = new XmlDocument();
                XmlDeclaration xmldecl = doc.CreateXmlDeclaration("1.0", "utf-8", null);
                doc.AppendChild(xmldecl);
                XmlElement xroot = doc.CreateElement("Mods");
                doc.AppendChild(xroot);

                foreach (IModModel mod in Mods)
                {
                    ModModel modModel = mod as ModModel;
                    if (modModel != null)
                    {
                        if (!modModel.NameIsValid)
                        {
                            throw new ModBuildException(modModel.NameInvalidMessage, modModel);
                        }
                        // The mod's name becomes the element name, which is why NameIsValid is
                        // checked first.
                        XmlElement xModRoot = doc.CreateElement(mod.Name);
                        xroot.AppendChild(xModRoot);
                        foreach (var modChild in modModel.Children)
                        {
                            var modMemberModel = modChild as ModMemberModel;
                            if (modMemberModel != null)
                            {
                                BuildMemberElement(xModRoot, modMemberModel);
                            }
                            else
                            {
                                var modItemsModel = modChild as ModItemsModel;
                                if (modItemsModel != null)
                                {
                                    BuildItemsElement(xModRoot, modItemsModel);
                                }
                            }
                        }
                    }

                }
            }
            catch (ModBuildException mbEx)
            {
                // Walks the Parent chain to build a dotted path. For example, member Speed inside
                // list Moves inside mod Axis is reported as Axis.Moves.Speed.
                string name = mbEx.Mod.Name;
                IModModel parent = null;
                if (mbEx.Mod.Parent != null)
                {
                    parent = mbEx.Mod.Parent as IModModel;
                }
                while (parent != null)
                {
                    name = string.Format("{0}.{1}", parent.Name, name);
                    if (parent.Parent != null)
                    {
                        parent = parent.Parent as IModModel;
                    }
                    else
                    {
                        parent = null;
                    }
                }

                StringBuilder sb = new StringBuilder();
                sb.AppendLine(ResourceService.GetString("NcConfig.ModEditor.SaveCheck.ModHasInvalid"));
                sb.AppendLine(string.Format("Mod:{0}", name));
                sb.AppendLine(mbEx.Message);
                MessageBox.Show(sb.ToString());
                doc = null;
            }
            catch (ModAttrBuildException mbEx)
            {
                // Builds the same dotted path, starting from the member that owns the attribute;
                // the attribute key is shown on its own line.
                IModModel parent = mbEx.Attr.Parent;
                string name = parent.Name;
                IModModel gParent = null;
                if (parent.Parent != null)
                {
                    gParent = parent.Parent as IModModel;
                }
                while (gParent != null)
                {
                    name = string.Format("{0}.{1}", gParent.Name, name);
                    if (gParent.Parent != null)
                    {
                        gParent = gParent.Parent as IModModel;
                    }
                    else
                    {
                        gParent = null;
                    }
                }
                StringBuilder sb = new StringBuilder();
                string errorMessage = ResourceService.GetString("NcConfig.ModEditor.SaveCheck.ModAttrHasInvalid");
                sb.AppendLine(errorMessage);
                sb.AppendLine(string.Format("Mod:{0}", name));
                sb.AppendLine(string.Format("{0}:{1}", ResourceService.GetString("NcConfig.ModEditor.UI.Attr.Key"), mbEx.Attr.Key));
                sb.AppendLine(mbEx.Message);
                MessageBox.Show(sb.ToString());
                doc = null;
            }
            catch (Exception ex)
            {
                // Any other exception gets a generic invalid-object message and no document.
                MessageBox.Show(ResourceService.GetString("NcConfig.ModEditor.SaveCheck.ModHasInvalidObject"));
                doc = null;
            }

            return doc;
        }

        /// <summary>
        /// Writes an Items element with Type and Name but no Value after checking name and value.
        /// It then recurses into nested lists and members in their current order.
        /// </summary>
        private void BuildItemsElement(XmlElement parent, ModItemsModel items)
        {
            if (!items.NameIsValid)
            {
                throw new ModBuildException(items.NameInvalidMessage, items);
            }
            if (!items.ValueIsValid)
            {
                throw new ModBuildException(items.ValueInvalidMessage, items);
            }
            XmlElement xlist = parent.OwnerDocument.CreateElement(MODEL_ITEMS);
            xlist.SetAttribute(MOD_TYPE, items.DataType.ToString());
            xlist.SetAttribute(MOD_NAME, items.Name);
            parent.AppendChild(xlist);

            foreach (var child in items.Children)
            {
                var cItems = child as ModItemsModel;
                if (cItems != null)
                {
                    BuildItemsElement(xlist, cItems);
                }
                else
                {
                    var cMember = child as ModMemberModel;
                    if (cMember != null)
                    {
                        BuildMemberElement(xlist, cMember);
                    }
                }
            }
            parent.AppendChild(xlist);
        }

        /// <summary>
        /// Writes a Member element with Type, Name and Value; each attribute becomes a child
        /// element of Attrs named by its key.
        /// </summary>
        private void BuildMemberElement(XmlElement parent, ModMemberModel member)
        {
            if (!member.NameIsValid)
            {
                throw new ModBuildException(member.NameInvalidMessage, member);
            }
            if (!member.ValueIsValid)
            {
                throw new ModBuildException(member.ValueInvalidMessage, member);
            }
            XmlDocument doc = parent.OwnerDocument;
            XmlElement xMember = doc.CreateElement(MODEL_MEMBER);
            xMember.SetAttribute(MOD_TYPE, member.DataType.ToString());
            xMember.SetAttribute(MOD_NAME, member.Name);
            xMember.SetAttribute(MOD_VALUE, member.Value);
            // Attrs is written whenever the list is non-empty, so a member whose entries are all
            // blank gets an empty Attrs element.
            if (member.Attrs.Count > 0)
            {
                XmlElement xMemberAttrs = doc.CreateElement(MODEL_MEMBER_ATTRS);
                xMember.AppendChild(xMemberAttrs);
                foreach (var attr in member.Attrs)
                {
                    // Entries with both key and value blank, such as the placeholder row from
                    // AddAttr, are skipped. A blank key with a value still goes through
                    // KeyIsValid.
                    if (attr != null && !(string.IsNullOrWhiteSpace(attr.Key) && string.IsNullOrWhiteSpace(attr.Value)))//忽略两个都为空的Attr
                    {
                        if (!attr.KeyIsValid)
                        {
                            throw new ModAttrBuildException(attr.KeyIsInvalidMessage, attr);
                        }
                        XmlElement xmlAttr = doc.CreateElement(attr.Key);
                        string attrValue = attr.Value ?? "";
                        // Values with markup characters go into a CDATA section; for example, a<b
                        // becomes <![CDATA[a<b]]>. Parse reads either form back through InnerText.
                        if (XmlNeedCdata(attrValue))
                        {
                            XmlCDataSection cData = doc.CreateCDataSection(attrValue);
                            xmlAttr.AppendChild(cData);
                        }
                        else
                        {
                            xmlAttr.InnerText = attrValue;
                        }
                        xMemberAttrs.AppendChild(xmlAttr);
                    }
                }
            }
            parent.AppendChild(xMember);
        }

        /// <summary>
        /// 判断当前需要写入 Xml 的字符串是否需要使用 CData 包含
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private bool XmlNeedCdata(string str)
        {
            // A null or empty string needs no CDATA; otherwise any one of the five characters
            // below is enough to require it.
            bool result = false;
            if (!string.IsNullOrEmpty(str))
            {
                if (str.Contains<char>('<') || str.Contains<char>('>') || str.Contains<char>('&') || str.Contains<char>('\"') || str.Contains<char>('\''))
                {
                    result = true;
                }
            }
            return result;
        }
        #endregion

        #region 以下属性和方法均用于 UI 绑定

        /// <summary>
        /// 当前选中的 MOD 节点数据模型，可能是 ModModel ModMemberModel
        /// </summary>
        ///   

        internal event EventHandler IsModifiedChanged;
        /// <summary>
        /// Setting the selection re-raises the three enable flags computed from it. There is no
        /// equality check, so every set notifies.
        /// </summary>
        internal object SelectedItem
        {
            get
            {
                return selectedItem;
            }
            set
            {
                selectedItem = value;
                RaisePropertyChanged("IsEnableAddMember");
                RaisePropertyChanged("IsEnableAddList");
                RaisePropertyChanged("IsEnableDelete");
            }
        }

        /// <summary>
        /// Members can be added only under a mod or a list, not under a member or with nothing
        /// selected.
        /// </summary>
        public bool IsEnableAddMember
        {
            get
            {
                bool result = false;
                if (SelectedItem is ModItemsModel || SelectedItem is ModModel)
                {
                    result = true;
                }
                return result;
            }
        }


        public bool IsEnableAddList
        {
            get
            {
                bool result = false;
                if (SelectedItem is ModModel || SelectedItem is ModItemsModel)
                {
                    result = true;
                }
                return result;
            }
        }

        /// <summary>
        /// Deletion is blocked when nothing is selected. For Index lists with a numeric name, it is
        /// also blocked unless that name is the highest sibling number. Siblings whose names do not
        /// parse count as 0, because TryParse leaves 0 on failure. For example, with siblings 0, 1
        /// and 2, only 2 can be deleted. A non-numeric Index list name leaves deletion enabled.
        /// </summary>
        public bool IsEnableDelete
        {
            get
            {
                bool result = true;
                ModItemsModel modItem = selectedItem as ModItemsModel;
                if (modItem != null)
                {
                    //数字集合只允许删除最后一位
                    if (modItem.DataType == DataType.Index)
                    {
                        int selectedValue = -1;
                        if (int.TryParse(modItem.Name, out selectedValue))
                        {
                            int max = modItem.Parent.Children.ToList().ConvertAll<int>(n => { int value = -1; int.TryParse(n.Name, out value); return value; }).Max();
                            if (selectedValue != max)
                            {
                                result = false;
                            }
                        }
                    }
                }
                
                if(SelectedItem == null)
                {
                    result = false;
                }
                return result;
            }
        }

        ICommand deleteAttrCommand;
        /// <summary>
        /// 删除成员属性的和命令
        /// </summary>
        public ICommand DeleteAttrCommand
        {
            get
            {
                return deleteAttrCommand ?? (deleteAttrCommand = new GalaSoft.MvvmLight.Command.RelayCommand<object>((obj) =>
                {
                    DeleteAttr(obj);
                }));
            }
            set { deleteAttrCommand = value; }
        }

        /// <summary>
        /// Removes an attribute only if it still belongs to its parent member's list and the user
        /// confirms with OK.
        /// </summary>
        void DeleteAttr(object obj)
        {
            AttrObj attr = obj as AttrObj;
            if (attr != null)
            {
                var member = attr.Parent as ModMemberModel;
                if (member != null && member.Attrs.Contains(attr))
                {
                    if (MessageBox.Show(ResourceService.GetString("NcConfig.ModEditor.ConfirmDelete"), "NcConfig", MessageBoxButton.OKCancel) == MessageBoxResult.OK)
                    {
                        member.Attrs.Remove(attr);
                        IsModified = true;
                    }
                }
            }
        }

        ICommand addAttrCommand;

        /// <summary>
        /// 添加成员属性的命令
        /// </summary>
        public ICommand AddAttrCommand
        {
            get
            {
                return addAttrCommand ?? (addAttrCommand = new GalaSoft.MvvmLight.Command.RelayCommand(AddAttr));
            }
            set { addAttrCommand = value; }
        }

        /// <summary>
        /// 添加成员属性
        /// </summary>
        void AddAttr()
        {
            // Reuses an existing blank row instead of adding another, so this command adds at most
            // one blank entry. The new row does not set IsModified, and BuildMemberElement skips
            // blank entries.
            if (EditingAttrs != null)
            {
                var newItem = EditingAttrs.FirstOrDefault(attr => string.IsNullOrWhiteSpace(attr.Key) && string.IsNullOrWhiteSpace(attr.Value));
                if (newItem == null)
                {
                    newItem = new AttrObj { Parent = EditingMember };
                    EditingAttrs.Add(newItem);
                }
            }

        }



        ICommand addModCommand;


        /// <summary>
        /// 添加 Mod 的命令
        /// </summary>
        public ICommand AddModCommand
        {
            get
            {
                return addModCommand ?? (addModCommand = new GalaSoft.MvvmLight.Command.RelayCommand(DoAddMod));
            }
            set { addModCommand = value; }
        }

        /// <summary>
        /// 添加 Mod 的方法
        /// </summary>
        public void DoAddMod()
        {
            // Only one mod named NewMod can exist at a time; while it keeps that name, further
            // calls do nothing.
            var existing = Mods.FirstOrDefault(b => { var matItem = b as IModModel; return matItem != null && matItem.Name.Equals(NEW_MOD_NAME); });
            if (existing == null)
            {
                ModModel m = new ModModel() { MainViewModel = this, Name = NEW_MOD_NAME, Children = new ObservableCollection<IModModel>() };
                // The add also reaches Mod_CollectionChanged, which sets IsModified just as the
                // line below does.
                Mods.Add(m);
                RaisePropertyChanged("Mods");
                IsModified = true;
            }


        }

        ICommand deleteCommand;

        /// <summary>
        /// 删除操作的命令
        /// </summary>
        public ICommand DeleteCommand
        {
            get
            {
                return deleteCommand ?? (deleteCommand = new GalaSoft.MvvmLight.Command.RelayCommand(DoDelete));
            }
            set { deleteCommand = value; }
        }

        /// <summary>
        /// 执行删除操作
        /// </summary>
        private void DoDelete()
        {
            // A node with a parent is removed from that parent's list; a top-level mod has no
            // parent and is removed from Mods instead.
            IModModel model = SelectedItem as IModModel;
            if (model != null)
            {
                IModBranchNode p = model.Parent;
                if (MessageBox.Show(ResourceService.GetString("NcConfig.ModEditor.ConfirmDelete"), "NcConfig", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                {
                    if (p != null)
                    {
                        p.Children.Remove(model);
                        p.OnPropertyChanged("Children");
                    }
                    else if (p == null)
                    {
                        IModBranchNode mb = model as IModBranchNode;
                        if (mb != null)
                        {
                            Mods.Remove(mb);
                            RaisePropertyChanged("Mods");
                        }
                    }
                    // Set after any confirmed delete, even when the selected node matched neither
                    // branch.
                    IsModified = true;
                }
            }


        }

        ICommand addMemberCommand;

        /// <summary>
        /// 添加 Member 的命令
        /// </summary>
        public ICommand AddMemberCommand
        {
            get
            {
                return addMemberCommand ?? (addMemberCommand = new GalaSoft.MvvmLight.Command.RelayCommand(DoAddMember));
            }
            set { addMemberCommand = value; }
        }



        /// <summary>
        /// 执行添加 Member 的操作
        /// </summary>
        public void DoAddMember()
        {

            // New members start as String with an empty value and the name NewMember, with no
            // check for duplicate names among siblings. The parent is expanded so the new node
            // shows.
            IModBranchNode selected = SelectedItem as IModBranchNode;
            if (selected != null)
            {
                ModMemberModel newMember = new ModMemberModel { MainViewModel = this, Parent = selected, Name = NEW_MEMBER_NAME, DataType = DataType.String, Value = string.Empty };

                selected.Children.Add(newMember);

                RaisePropertyChanged("Mods");
                selected.IsExpanded = true;
                selected.OnPropertyChanged("IsExpanded");
                IsModified = true;
            }

        }

        ICommand addItemsCommand;

        /// <summary>
        /// 添加 List 的命令
        /// </summary>
        public ICommand AddItemsCommand
        {
            get
            {
                return addItemsCommand ?? (addItemsCommand = new GalaSoft.MvvmLight.Command.RelayCommand(AddItemsMember));
            }
            set { addItemsCommand = value; }
        }

        /// <summary>
        /// 执行添加 List 节点的操作
        /// </summary>
        public void AddItemsMember()
        {
            IModBranchNode selected = SelectedItem as IModBranchNode;
            if (selected != null)
            {
                // New lists get the name NewItems and DataType.Item, with the same expansion
                // handling as DoAddMember.
                ModItemsModel newItem = new ModItemsModel { MainViewModel = this, Parent = selected, Name = NEW_ITEMS_NAME, DataType = DataType.Item };

                selected.Children.Add(newItem);

                selected.OnPropertyChanged("Children");
                selected.IsExpanded = true;
                selected.OnPropertyChanged("IsExpanded");
                IsModified = true;
            }
        }
        object selectedItem;


        #endregion
        /// <summary>
        /// 当 View 上选中的节点发生变化时通知后台 ViewModel，维护当前编辑的状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnSelectedItemCommand(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // Any selection updates SelectedItem. Only a member selection sets EditingMember;
            // every other selection clears it, which makes EditingAttrs null and CanAddAttr false.
            if (e.NewValue != null)
            {
                SelectedItem = e.NewValue;
            }
            else
            {
                SelectedItem = null;
            }
            ModMemberModel member = e.NewValue as ModMemberModel;
            if (member != null)
            {
                this.EditingMember = member;
            }
            else
            {
                this.EditingMember = null;
            }

        }
    }
}
