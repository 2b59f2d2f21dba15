/*
 * Loads an XML mod definition file into a tree of view-model nodes and lets a WPF editor add,
 * delete and edit mods, members, item lists and member attributes. It then writes the tree back as
 * XML. Parse walks the document and builds ModModel roots in Mods, with ModMemberModel and
 * ModItemsModel children below them. It marks each element it consumes with an _isreaded
 * attribute, so IsSupportGUI can tell whether every element was understood. Writes to IsModified
 * take effect only after Parse sets isInited, so building the tree is not counted as an edit. Save
 * first closes open editors through InEditingQueue and refuses to write while any editor still has
 * an error; BuildXml then validates names, values and attribute keys, and SaveXml writes the
 * result.
 */
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop;
using ModEditor.AddIn.UserControls;
using NcConfig;
using NcConfig.ConfigHelper;
using NcConfig.ConfigHelper.Toc;
using NcConfig.Controls;
using NcConfig.Controls.TreeListView;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Xml;

namespace ModEditor.AddIn
{
    /// <summary>
    /// Mod UserControl view model.
    /// </summary>
    public sealed class ModViewModel : NcConfig.Controls.ViewModel, IModViewModel
    {
        #region [Properties]

        /// <summary>
        /// Attribute names on Member and Items elements. Parse reads them and BuildItemsElement and
        /// BuildMemberElement write them, so changing one changes the file format in both
        /// directions.
        /// </summary>
        private const string MOD_NAME = "Name";
        private const string MOD_TYPE = "Type";
        private const string MOD_VALUE = "Value";

        /// <summary>
        /// CheckModValidation compares these against a binding's ResolvedSourcePropertyName to
        /// decide whether a control edits the Name or the Value field.
        /// </summary>
        public const string VIEW_FIELD_NAME = "Name";
        public const string VIEW_FIELD_VALUE = "Value";
        public const string VIEW_FIELD_DATATYPE = "DataType";
        public const string VIEW_ATTR_FIELD_KEY = "Key";

        /// <summary>
        /// CheckFieldValidation matches these against Control.Name and TextBlock.Name inside a tree
        /// row. A name that no row control carries makes the lookup return null, and validation
        /// then stops without showing anything.
        /// </summary>
        public const string CONTROL_DISPLAY_NAME_NAME = "nameShow";
        public const string CONTROL_EDITOR_NAME_NAME = "nameTextEdit";
        public const string CONTROL_DISPLAY_NAME_VALUE = "valueShow";
        public const string CONTROL_EDITOR_NAME_VALUE_TEXT = "valueTextEdit";
        public const string CONTROL_EDITOR_NAME_VALUE_SELECT = "valueSelectEdit";
        public const string CONTROL_DISPLAY_NAME_DATATYPE = "dataTypeShow";

        /// <summary>
        /// Is view model initialized.
        /// </summary>
        bool isInited;

        /// <summary>
        /// Holds editor collections opened through CheckEditing. SetControlExitEditing closes the
        /// collections without errors and keeps only those still in error, and Save refuses to
        /// write while any remain.
        /// </summary>
        Queue<EditingControlCollection> InEditingQueue { get; set; } = new Queue<EditingControlCollection>();

        /// <summary>
        /// The six shared MemberType instances, filled by the constructor in a fixed order.
        /// </summary>
        public List<MemberType> MemberTypes { get; private set; }

        #region Define Data Structure

        /// <summary>
        /// Each MemberTypeEnum value gets exactly one instance per view model. MemberTypes lists
        /// these same instances, and DoAddMember assigns MemberTypeNormal directly.
        /// </summary>
        internal MemberType MemberTypeControlParameter { get; } = new MemberType(MemberTypeEnum.ControlParameter);
        internal MemberType MemberTypeMachineParameter { get; } = new MemberType(MemberTypeEnum.MachineParameter);
        internal MemberType MemberTypeInPort { get; } = new MemberType(MemberTypeEnum.InPort);
        internal MemberType MemberTypeOutPort { get; } = new MemberType(MemberTypeEnum.OutPort);
        internal MemberType MemberTypeDyn { get; } = new MemberType(MemberTypeEnum.Dyn);
        internal MemberType MemberTypeNormal { get; } = new MemberType(MemberTypeEnum.NormalMember);

        #endregion

        #region Models

        /// <summary>
        /// Element names in the file. An Items element can nest further Items and Member elements.
        /// A Member may hold one Attrs child whose child elements are key/value pairs. NEW_MOD_NAME
        /// is the default name DoAddMod gives a new mod.
        /// </summary>
        private const string MODEL_ITEMS = "Items";
        private const string MODEL_MEMBER = "Member";
        private const string MODEL_MEMBER_ATTRS = "Attrs";
        private const string NEW_MOD_NAME = "NewMod";

        #endregion

        #endregion

        #region [Members]

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the ModEditor.AddIn.ModViewModel class.
        /// </summary>
        internal ModViewModel(string fileName)
        {
            // FileName has to be set before Parse, because Parse opens that path. A missing file
            // or malformed XML therefore throws out of the constructor.
            this.FileName = fileName;
            // The order here is the order in which MemberTypes lists the types.
            this.MemberTypes = new List<MemberType> { this.MemberTypeControlParameter, this.MemberTypeMachineParameter, this.MemberTypeInPort, this.MemberTypeOutPort, this.MemberTypeDyn, this.MemberTypeNormal };
            this.Parse();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Drops all in-memory edits and re-reads FileName. After a successful save, FileName holds
        /// the path that was written.
        /// </summary>
        internal void Reload()
        {
            // IsModified is reset while isInited is still set, so the setter accepts the reset;
            // isInited is then cleared so the collection rebuild in Parse does not count as an
            // edit.
            this.IsModified = false;
            this.isInited = false;
            // Clearing EditingMember raises CanAddAttr, EditingMember and EditingAttrs. This
            // detaches the attribute grid from a member whose tree is about to be dropped.
            this.EditingMember = null;

            // Clearing the old collection fires Mod_CollectionChanged, but isInited is already
            // false, so nothing is marked modified. Parse then replaces Mods with a new collection
            // anyway.
            this.Mods.Clear();
            this.Parse();

            // The Mods setter raises no notification, so the view only learns about the collection
            // Parse assigned through this call.
            this.RaisePropertyChanged(nameof(this.Mods));
        }

        #endregion

        #region Properties

        /// <summary>
        /// Mod definition.
        /// </summary>
        internal string FileName
        {
            get;
            set;
        }

        /// <summary>
        /// File is valid mod file.
        /// </summary>
        /// <remarks>
        /// Define it is be read by program, and static models define it is valid, usually use this flag to save file or not.
        /// <para>if file is valid, you can edit and save it.</para>
        /// <para>if file is invalid, you can edit,but can not save it.</para>
        /// </remarks>
        internal bool IsSupportGUI
        {
            // Parse sets this to true only when every element in the loaded document carries the
            // read marker.
            get;
            private set;
        }

        /// <summary>
        /// Mod items.
        /// </summary>
        public ObservableCollection<IModBranchNode> Mods
        {
            get { return this.mods; }
            // Replacing the collection raises no change notification. Callers that assign it must
            // raise Mods themselves, as Reload does.
            internal set
            {
                this.mods = value;
            }
        }
        private ObservableCollection<IModBranchNode> mods;

        /// <summary>
        /// Editing mod member.
        /// </summary>
        internal ModMemberModel EditingMember
        {
            get { return this.editingMember; }
            set
            {
                // The equality guard avoids repeated notifications. CanAddAttr and EditingAttrs
                // are both derived from EditingMember, so all three are raised together.
                if (this.editingMember != value)
                {
                    this.editingMember = value;

                    this.RaisePropertyChanged(nameof(this.CanAddAttr));

                    this.RaisePropertyChanged(nameof(this.EditingMember));
                    this.RaisePropertyChanged(nameof(this.EditingAttrs));
                }
            }
        }
        private ModMemberModel editingMember;

        /// <summary>
        /// True whenever a member is being edited, which is also exactly when EditingAttrs is
        /// non-null.
        /// </summary>
        public bool CanAddAttr
        {
            get { return this.EditingMember != null; }
        }

        /// <summary>
        /// UI EditorPanel control.
        /// </summary>
        public ModEditorPanel EditorPanel
        {
            get;
            internal set;
        }

        /// <summary>
        /// Gets editing attributes.
        /// </summary>
        public ObservableCollection<AttrObj> EditingAttrs
        {
            get
            {
                // Null when no member is selected; AddAttr checks for that before touching it.
                return this.EditingMember?.Attrs;
            }
        }

        public AttrObj EditingAttrObj { get; internal set; }

        /// <summary>
        /// Is data changed.
        /// </summary>
        public override bool IsModified
        {
            get
            {
                return this.isModified;
            }
            set
            {
                // Writes made before isInited is set are ignored, including writes of false. Once
                // isInited is set, every write raises IsModifiedChanged, even when the value does
                // not change.
                if (this.isInited)
                {
                    this.isModified = value;
                    this.IsModifiedChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }
        private bool isModified;

        internal event EventHandler IsModifiedChanged;

        /// <summary>
        /// Is view model initialized.
        /// </summary>
        internal bool IsInited
        {
            get
            {
                return this.isInited;
            }
        }

        #endregion

        #region Parse XML File

        /// <summary>
        /// Parse file.
        /// </summary>
        void Parse()
        {
            // With comments dropped, ChildNodes under the root holds no comment nodes. Without
            // this, a comment directly under the root would make the XmlElement cast in the loop
            // below throw InvalidCastException.
            var settings = new XmlReaderSettings();
            settings.IgnoreComments = true;
            XmlDocument doc = new XmlDocument();
            // The reader is disposed as soon as the document is loaded, so the file is not held
            // open while the tree is built or later saved.
            using (XmlReader reader = XmlReader.Create(this.FileName, settings))
            {
                doc.Load(reader);
            }

            if (doc != null)
            {
                // The root element's name is not checked; whatever the root is, each of its child
                // elements is read as a mod named after that element.
                var modsElement = doc.DocumentElement;
                // The root is marked too, so it counts toward the all-elements-read check at the
                // end.
                this.SetXmlReaded(modsElement);
                this.Mods = new ObservableCollection<IModBranchNode>();

                // Two sibling elements with the same name merge into one mod. For example,
                // <A><Member/></A><A><Items/></A> yields a single ModModel A holding both
                // children, because the lookup finds the first A. In that case the new modChildren
                // list is unused.
                foreach (XmlElement modElement in modsElement.ChildNodes)
                {
                    var modName = modElement.Name;
                    var modChildren = new ObservableCollection<IModModel>();
                    // Mods is the collection created just above, so this lookup only sees mods
                    // created during this parse.
                    var modModel = this.Mods.FirstOrDefault(b =>
                    {
                        var v = b as IModModel;
                        var name = v != null ? (v.Name ?? string.Empty) : string.Empty;
                        return v != null && name.Equals(modName);
                    });

                    if (modModel == null)
                    {
                        modModel = new ModModel
                        {
                            MainViewModel = this,
                            Name = modName,
                            Children = modChildren,
                        };
                        this.Mods.Add(modModel);
                    }

                    this.SetXmlReaded(modElement);
                    foreach (XmlNode node in modElement.ChildNodes)
                    {
                        // Children other than Member and Items are skipped and left unmarked. The
                        // mod still loads, but IsSupportGUI ends up false.
                        if (node.Name.Equals(MODEL_MEMBER))
                        {
                            this.SetMember(node, modModel);
                            this.SetXmlReaded(node);
                        }
                        else if (node.Name.Equals(MODEL_ITEMS))
                        {
                            this.SetItems(node, modModel);
                            this.SetXmlReaded(node);
                        }
                    }
                }
            }

            var allCount = doc.SelectNodes("//*").Count;
            var readCount = doc.SelectNodes("//*[@_isreaded='y']").Count;
            this.IsSupportGUI = false;
            if (readCount == allCount)
            {
                this.IsSupportGUI = true;
            }

            // From here on, collection changes and edits set IsModified.
            this.isInited = true;

            // Removing the handler before adding it leaves exactly one subscription on this
            // collection. This handler only sees mods being added to or removed from the root
            // list.
            this.Mods.CollectionChanged -= Mod_CollectionChanged;
            this.Mods.CollectionChanged += Mod_CollectionChanged;
        }

        /// <summary>
        /// Any change to a subscribed collection marks the file modified once parsing has finished;
        /// changes made while Parse is building the tree are ignored.
        /// </summary>
        void Mod_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (this.isInited)
            {
                this.IsModified = true;
            }
        }

        /// <summary>
        /// Set items definition.
        /// </summary>
        /// <param name="modMember"></param>
        /// <param name="parent"></param>
        private void SetItems(XmlNode modMember, IModBranchNode parent)
        {
            // This subscribes the list that receives the new Items node, which is the parent's
            // children, not the new node's own list. The new node's list is subscribed only when a
            // nested Items element is read into it.
            var modChildren = parent.Children;
            modChildren.CollectionChanged -= Mod_CollectionChanged;
            modChildren.CollectionChanged += Mod_CollectionChanged;

            // Name and Type are required attributes: a missing one makes the indexer return null,
            // and reading .Value throws out of Parse. Enum.Parse ignores case here, so "item" and
            // "Item" both parse, and unknown text throws ArgumentException. Items elements carry
            // no Value attribute.
            var itemsMod = new ModItemsModel
            {
                MainViewModel = this,
                Parent = parent,
                Name = modMember.Attributes[MOD_NAME].Value,
                DataType = (DataType)Enum.Parse(typeof(DataType), modMember.Attributes[MOD_TYPE].Value, true),
            };
            // isModified is left false, so adding parsed nodes never counts as an edit.
            this.AddItem(modChildren, itemsMod);

            // SetItems recurses, so Items elements can nest to any depth. Nodes with other names
            // are neither built nor marked.
            foreach (XmlNode innerNode in modMember.ChildNodes)
            {
                var innerElement = innerNode as XmlElement;
                if (innerNode.Name.Equals(MODEL_MEMBER))
                {
                    this.SetMember(innerElement, itemsMod);
                    this.SetXmlReaded(innerElement);
                }
                else if (innerNode.Name.Equals(MODEL_ITEMS))
                {
                    this.SetItems(innerElement, itemsMod);
                    this.SetXmlReaded(innerElement);
                }
            }
        }

        /// <summary>
        /// Set single mod definition.
        /// </summary>
        /// <param name="modMember"></param>
        /// <param name="parent"></param>
        private void SetMember(XmlNode modMember, IModBranchNode parent)
        {
            // A Member needs Name, Type and Value attributes; a missing one throws
            // NullReferenceException out of Parse.
            var member = new ModMemberModel
            {
                MainViewModel = this,
                Parent = parent,
                Name = modMember.Attributes[MOD_NAME].Value,
                DataType = (DataType)Enum.Parse(typeof(DataType), modMember.Attributes[MOD_TYPE].Value, true),
                Value = modMember.Attributes[MOD_VALUE].Value,
            };

            // The relative XPath finds only the first direct Attrs child. Any further Attrs
            // children stay unmarked, which makes IsSupportGUI false.
            var attrs = modMember.SelectSingleNode(MODEL_MEMBER_ATTRS);
            var attrNodes = attrs != null ? attrs.ChildNodes : null;

            ObservableCollection<IModModel> modChildren = null;
            if (attrNodes != null)
            {
                foreach (XmlNode attrNode in attrNodes)
                {
                    var attrName = attrNode.Name;
                    // InnerText flattens CDATA sections and any nested markup into plain text.
                    // BuildMemberElement decides again on save whether the text needs CDATA.
                    var attrValue = attrNode.InnerText;
                    // A repeated key overwrites the earlier value instead of adding a second
                    // entry. For example, <Attrs><K>1</K><K>2</K></Attrs> gives one attribute K
                    // with the value 2, and both elements are marked read.
                    var attrObj = member.Attrs.FirstOrDefault(o =>
                    {
                        var name = o.Key ?? string.Empty;
                        return name.Equals(attrName);
                    });
                    if (attrObj == null)
                    {
                        member.Attrs.Add(new AttrObj
                        {
                            Key = attrName,
                            Value = attrValue,
                            Parent = member,
                        });
                    }
                    else
                    {
                        attrObj.Value = attrValue;
                    }
                    this.SetXmlReaded(attrNode);
                }

                // Runs whenever an Attrs element exists, even an empty one. A member without Attrs
                // keeps the member type it started with.
                member.SetMemberType();
            }
            if (attrs != null)
            {
                this.SetXmlReaded(attrs);
            }

            // The member is added only after its attributes are filled, so anything observing the
            // collection sees it complete.
            modChildren = parent.Children;
            this.AddItem(modChildren, member);
        }

        /// <summary>
        /// The isModified flag lets a caller count the add as an edit. The parse paths leave it
        /// false, and IsModified would ignore the write during parsing anyway.
        /// </summary>
        private void AddItem(ObservableCollection<IModModel> list, IModModel model, bool isModified = false)
        {
            if (isModified)
            {
                this.IsModified = true;
            }

            // MainViewModel is assigned again here even though the parse initializers already set
            // it, so every node added through this method is tied to this view model.
            model.MainViewModel = this;
            list.Add(model);
        }

        /// <summary>
        /// Set xml element _isreaded attribute value is "y".
        /// </summary>
        /// <param name="xe"></param>
        private void SetXmlReaded(XmlElement xe)
        {
            // The marker is only ever applied to the document loaded by Parse.
            xe.SetAttribute("_isreaded", "y");
        }

        /// <summary>
        /// Set xml element _isreaded attribute value is "y".
        /// </summary>
        /// <param name="xn"></param>
        private void SetXmlReaded(XmlNode xn)
        {
            var xe = xn as XmlElement;
            this.SetXmlReaded(xe);
        }

        #endregion

        #region Biz methods

        /// <summary>
        /// Has no effect in this view model; discarding edits goes through Reload instead.
        /// </summary>
        public override void Repeal()
        {
        }

        /// <summary>
        /// Save Mod xml file.
        /// </summary>
        /// <returns></returns>
        public override bool Save()
        {
            // Closing every error-free editor first leaves only editors still in error in the
            // queue, which the check below uses.
            this.SetControlExitEditing();

            StringBuilder msg = new StringBuilder();
            if (this.InEditingQueue.Count > 0)
            {
                msg.AppendLine(ResourceService.GetString("NcConfig.ModEditor.SaveCheck.ModHasInvalid"));
                msg.AppendLine("Mod:");

                // Distinct collapses several open editors on the same model into one entry. Each
                // line is the dotted path from the mod down, for example "Motion.Axis.Speed," for
                // member Speed inside items Axis inside mod Motion.
                var ls = this.InEditingQueue.ToList().ConvertAll(c => c.ModModel).Distinct();
                foreach (var model in ls)
                {
                    if (model != null)
                    {
                        var line = model.Name;
                        var parent = model.Parent as IModModel;
                        while (parent != null)
                        {
                            line = parent.Name + "." + line;
                            // The walk stops at the first parent that is not an IModModel, which
                            // is the top of the tree.
                            parent = parent.Parent != null ? parent.Parent as IModModel : null;
                        }
                        msg.AppendLine(line + ",");
                    }
                }

                MessageBox.Show(msg.ToString().Trim(','));

                // Nothing is written to disk while any editor is still in error.
                return false;
            }

            return this.SaveXml();
        }

        /// <summary>
        /// BuildXml shows its own message and returns null when validation fails, so this returns
        /// false without a second message.
        /// </summary>
        private bool SaveXml()
        {
            bool isSucceed = true;
            try
            {
                var doc = this.BuildXml();
                if (doc != null)
                {
                    // The save path comes from TocService and can differ from FileName. FileName
                    // is updated below, so a later Reload reads what was just written.
                    var filePath = TocService.Instance.GetSavePath(this.FileName);
                    // The whole document is serialized into memory before AtomicWriteEx is called,
                    // so the target file is touched only after serialization has succeeded.
                    using (MemoryStream memoryStream = new MemoryStream())
                    {
                        doc.Save(memoryStream);
                        AtomicFileService.AtomicWriteEx(filePath, memoryStream);
                        // Reached only when the write did not throw; on failure FileName keeps its
                        // old value.
                        this.FileName = filePath;
                    }
                }
                else
                {
                    isSucceed = false;
                }
            }
            catch (Exception ex)
            {
                // Any exception from path lookup, serialization or writing ends here: the user
                // sees a message, the exception goes to the build message view, and the method
                // returns false.
                MessageBox.Show(ResourceService.GetString("NcConfig.ModEditor.SaveModFileFailed"));

                TaskService.BuildMessageViewCategory.AppendException(ex);

                isSucceed = false;
            }

            return isSucceed;
        }

        /// <summary>
        /// Builds a new document from the models instead of editing the loaded one. Elements that
        /// Parse did not understand are therefore not written back, which is why IsSupportGUI
        /// records whether every element was read.
        /// </summary>
        private XmlDocument BuildXml()
        {
            XmlDocument doc = null;
            try
            {
                doc = new XmlDocument();
                // The root is always written as Mods with a UTF-8 declaration, whatever the root
                // name in the loaded file was.
                var declaration = doc.CreateXmlDeclaration("1.0", "utf-8", null);
                doc.AppendChild(declaration);
                var root = doc.CreateElement("Mods");
                doc.AppendChild(root);

                // Only ModModel entries in Mods are written; other IModBranchNode kinds are
                // skipped.
                foreach (var modModel in this.Mods)
                {
                    ModModel baseModel = modModel as ModModel;
                    if (baseModel != null)
                    {
                        // The mod name becomes an element name, and XmlDocument.CreateElement
                        // throws XmlException on invalid names. Checking NameIsValid first turns
                        // that into a ModBuildException with a readable message.
                        if (!baseModel.NameIsValid)
                        {
                            throw new ModBuildException(baseModel.NameInvalidMessage, baseModel);
                        }
                        var modElement = doc.CreateElement(baseModel.Name);
                        root.AppendChild(modElement);

                        // Children are written in collection order. A child that is neither a
                        // member nor an items node is skipped.
                        foreach (var subModel in baseModel.Children)
                        {
                            var member = subModel as ModMemberModel;
                            if (member != null)
                            {
                                this.BuildMemberElement(modElement, member);
                            }
                            else
                            {
                                var items = subModel as ModItemsModel;
                                if (items != null)
                                {
                                    this.BuildItemsElement(modElement, items);
                                }
                            }
                        }
                    }
                }
            }
            catch (ModBuildException ex)
            {
                // Builds a dotted path from the failing model up through its parents, the same way
                // Save does, so the message names the exact node.
                var modName = ex.Mod.Name;
                var parentModel = ex.Mod.Parent as IModModel;
                while (parentModel != null)
                {
                    modName = parentModel.Name + "." + modName;
                    parentModel = parentModel.Parent != null ? parentModel.Parent as IModModel : null;
                }
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(ResourceService.GetString("NcConfig.ModEditor.SaveCheck.ModHasInvalid"));
                sb.AppendLine("Mod:" + modName);
                sb.AppendLine(ex.Message);
                MessageBox.Show(sb.ToString());

                TaskService.BuildMessageViewCategory.AppendException(ex);

                doc = null;
            }
            catch (ModAttrBuildException ex)
            {
                // For an attribute failure, the path starts at the member that owns the attribute.
                var model = ex.Attr.Parent;
                var modName = model.Name;
                var parentModel = model.Parent as IModModel;
                while (parentModel != null)
                {
                    modName = parentModel.Name + "." + modName;
                    parentModel = parentModel.Parent != null ? parentModel.Parent as IModModel : null;
                }
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(ResourceService.GetString("NcConfig.ModEditor.SaveCheck.ModAttrHasInvalid"));
                sb.AppendLine("Mod:" + modName);
                sb.AppendLine(ResourceService.GetString("NcConfig.ModEditor.UI.Attr.Key") + ":" + ex.Attr.Key);
                sb.AppendLine(ex.Message);
                MessageBox.Show(sb.ToString());

                TaskService.BuildMessageViewCategory.AppendException(ex);

                doc = null;
            }
            catch (Exception ex)
            {
                // Any other exception gets a generic message and is logged; doc is set to null
                // like the other failure paths.
                MessageBox.Show(ResourceService.GetString("NcConfig.ModEditor.SaveCheck.ModHasInvalidObject"));

                TaskService.BuildMessageViewCategory.AppendException(ex);

                doc = null;
            }

            // Null means the build failed and the user has already been told.
            return doc;
        }

        /// <summary>
        /// Checks name and value before creating anything. A throw unwinds out of the whole
        /// recursion into BuildXml's handlers, so one invalid node cancels the entire save.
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

            var itemsElement = parent.OwnerDocument.CreateElement(MODEL_ITEMS);
            // The Type attribute is set before Name, which is the attribute order in the output.
            itemsElement.SetAttribute(MOD_TYPE, items.DataType.ToString());
            itemsElement.SetAttribute(MOD_NAME, items.Name);
            parent.AppendChild(itemsElement);

            // Recurses into nested Items and writes Members in collection order.
            foreach (var sub in items.Children)
            {
                var subItems = sub as ModItemsModel;
                if (subItems != null)
                {
                    this.BuildItemsElement(itemsElement, subItems);
                }
                else
                {
                    var mem = sub as ModMemberModel;
                    if (mem != null)
                    {
                        this.BuildMemberElement(itemsElement, mem);
                    }
                }
            }

            parent.AppendChild(itemsElement);
        }

        /// <summary>
        /// Writes Type, Name and Value on every member, including an empty Value, after the same
        /// validity checks as BuildItemsElement.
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

            var doc = parent.OwnerDocument;
            var memberElement = doc.CreateElement(MODEL_MEMBER);
            memberElement.SetAttribute(MOD_TYPE, member.DataType.ToString());
            memberElement.SetAttribute(MOD_NAME, member.Name);
            memberElement.SetAttribute(MOD_VALUE, member.Value);

            // An Attrs element is written whenever the collection is non-empty, even if every
            // entry is blank and skipped below. Reloading such a file still runs SetMemberType for
            // that member.
            if (member.Attrs.Count > 0)
            {
                var attrsElement = doc.CreateElement(MODEL_MEMBER_ATTRS);
                memberElement.AppendChild(attrsElement);

                foreach (var attrObj in member.Attrs)
                {
                    if (attrObj != null)
                    {
                        // Entries whose key and value are both blank, such as the empty row
                        // AddAttr creates, are skipped silently instead of failing validation.
                        if ((!string.IsNullOrWhiteSpace(attrObj.Key)) || (!string.IsNullOrWhiteSpace(attrObj.Value)))
                        {
                            if (!attrObj.KeyIsValid)
                            {
                                throw new ModAttrBuildException(attrObj.KeyIsInvalidMessage, attrObj);
                            }

                            var attrKeyMsg = string.Empty;
                            // Also checks the grid row's ComboBox binding, so an error shown in
                            // the grid blocks the save even when KeyIsValid passed on the model.
                            if (!this.CheckAttrInGui(attrObj, out attrKeyMsg))
                            {
                                throw new ModAttrBuildException(attrKeyMsg, attrObj);
                            }

                            // The key becomes an element name; the KeyIsValid check above keeps
                            // invalid names away from CreateElement.
                            var attrElement = doc.CreateElement(attrObj.Key);
                            var str = attrObj.Value ?? "";
                            // Values with markup characters are wrapped in CDATA; for example,
                            // "a<b" is written as <![CDATA[a<b]]>. Other values go through
                            // InnerText, which escapes as needed.
                            if (this.XmlNeedCdata(str))
                            {
                                var cdata = doc.CreateCDataSection(str);
                                attrElement.AppendChild(cdata);
                            }
                            else
                            {
                                attrElement.InnerText = str;
                            }
                            attrsElement.AppendChild(attrElement);
                        }
                    }
                }
            }

            parent.AppendChild(memberElement);
        }

        /// <summary>
        /// EditorPanel has to be set before this runs. If the attribute's row has not been
        /// generated, ContainerFromItem returns null and the attribute passes.
        /// </summary>
        private bool CheckAttrInGui(AttrObj obj, out string attrKeyMsg)
        {
            var isValid = true;
            attrKeyMsg = string.Empty;
            var row = EditorPanel.attrDataGrid.ItemContainerGenerator.ContainerFromItem(obj) as DataGridRow;
            if (row != null)
            {
                // The first ComboBox in the row is treated as the key editor.
                var combobox = row.FindVisualChild<ComboBox>();
                if (combobox != null)
                {
                    var binding = BindingOperations.GetBindingExpression(combobox, ComboBox.TextProperty);
                    if ((binding != null) && (binding.HasValidationError))
                    {
                        isValid = false;
                        // The message can be null when the error carries no content.
                        attrKeyMsg = binding.ValidationError?.ErrorContent?.ToString();
                    }
                }
            }

            return isValid;
        }

        /// <summary>
        /// Returns true for any string containing &lt;, &gt;, &amp;, a double quote or a single
        /// quote; null and empty strings give false.
        /// </summary>
        private bool XmlNeedCdata(string str)
        {
            bool b = false;
            if (!string.IsNullOrEmpty(str))
            {
                if (str.Contains('<') || str.Contains('>') || str.Contains('&') || str.Contains('\"') || str.Contains('\''))
                {
                    b = true;
                }
            }

            return b;
        }

        /// <summary>
        /// TreeListView Selected Item Changed event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnSelectedItemCommand(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (e.NewValue != null)
            {
                this.SelectedItem = e.NewValue;
            }
            else
            {
                this.SelectedItem = null;
            }

            var selectedItem = e.NewValue as ModMemberModel;
            if (selectedItem != null)
            {
                this.EditingMember = selectedItem;
            }
            else
            {
                this.EditingMember = null;
            }
        }
        
        /// <summary>
        /// Closes all other editors first, so the queue afterwards holds the new collection plus
        /// any earlier ones still in error.
        /// </summary>
        internal void CheckEditing(EditingControlCollection collection)
        {
            this.SetControlExitEditing();
            this.InEditingQueue.Enqueue(collection);
        }

        internal void SetControlExitEditing()
        {
            // A null queue is only replaced; there is nothing to close.
            if (this.InEditingQueue == null)
            {
                this.InEditingQueue = new Queue<EditingControlCollection>();
                return;
            }

            Queue<EditingControlCollection> ErrorQ = new Queue<EditingControlCollection>();
            while (this.InEditingQueue.Count > 0)
            {
                var editors = this.InEditingQueue.Dequeue();
                if (editors != null)
                {
                    // Editors with errors are kept unless their model has been deleted. Editors of
                    // deleted nodes are closed even when they are in error, so deleting a broken
                    // node stops it from blocking Save.
                    if (editors.EditingHasError && (editors.ModModel.Status!=ObjStatus.Delete))
                    {
                        ErrorQ.Enqueue(editors);
                    }
                    else
                    {
                        editors.ExitEdit();
                    }
                }
            }

            // Re-queuing the kept editors preserves their original order.
            this.InEditingQueue = new Queue<EditingControlCollection>(ErrorQ);
            ErrorQ.Clear();
        }

        #region DeleteAttrCommand

        ICommand deleteAttrCommand;
        public ICommand DeleteAttrCommand
        {
            get
            {
                // Created lazily once; the command parameter is expected to be the attribute
                // DataGrid.
                return this.deleteAttrCommand ?? (this.deleteAttrCommand = new GalaSoft.MvvmLight.Command.RelayCommand<object>((obj) =>
                {
                    DeleteAttr(obj);
                }));
            }
            set
            {
                this.deleteAttrCommand = value;
            }
        }

        /// <summary>
        /// Removes the grid's selected attribute from the current member's list, but only after the
        /// user confirms.
        /// </summary>
        private void DeleteAttr(object obj)
        {
            DataGrid dg = obj as DataGrid;
            if (dg != null)
            {
                var selItem = dg.SelectedItem as AttrObj;
                if (selItem != null)
                {
                    if (this.EditingAttrs.Contains(selItem))
                    {
                        if (MessageBox.Show(ResourceService.GetString("NcConfig.ModEditor.ConfirmDelete"), "NcConfig", MessageBoxButton.OKCancel) == MessageBoxResult.OK)
                        {
                            // The object is marked deleted and blanked before removal, so any
                            // holder of the same object sees an empty pair, which
                            // BuildMemberElement skips.
                            selItem.Status = ObjStatus.Delete;

                            selItem.Key = string.Empty;
                            selItem.Value = string.Empty;

                            this.EditingAttrs.Remove(selItem);
                            this.RaisePropertyChanged(nameof(this.EditingAttrs));
                            this.IsModified = true;

                            // A key that failed validation before may pass now that the row is
                            // gone. For each row whose ComboBox binding is in error, the current
                            // text is rechecked and, if valid, pushed to the source and read back,
                            // which clears the error.
                            foreach (var item in dg.Items)
                            {
                                var container = dg.ItemContainerGenerator.ContainerFromItem(item) as DataGridRow;
                                var combobox = container.FindVisualChild<ComboBox>();
                                if (combobox != null)
                                {
                                    var binding = BindingOperations.GetBindingExpression(combobox, ComboBox.TextProperty);
                                    if ((binding != null) && (binding.HasValidationError))
                                    {
                                        var error = string.Empty;

                                        var model = item as AttrObj;
                                        if ((model != null) && model.CheckKeyIsValid(combobox.Text, ref error))
                                        {
                                            binding.UpdateSource();
                                            binding.UpdateTarget();
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #region AddAttrCommand

        ICommand addAttrCommand;
        public ICommand AddAttrCommand
        {
            get
            {
                return this.addAttrCommand ?? (this.addAttrCommand = new GalaSoft.MvvmLight.Command.RelayCommand(() =>
                {
                    this.AddAttr();
                }));
            }
            set
            {
                this.addAttrCommand = value;
            }
        }

        /// <summary>
        /// Reuses an existing blank row instead of adding another, so repeated clicks never create
        /// more than one empty row.
        /// </summary>
        private void AddAttr()
        {
            if (this.EditingAttrs != null)
            {
                var item = this.EditingAttrs.FirstOrDefault(attr => { return string.IsNullOrWhiteSpace(attr.Key) && string.IsNullOrWhiteSpace(attr.Value); });
                if (item == null)
                {
                    item = new AttrObj
                    {
                        Parent = this.EditingMember,
                        Status = ObjStatus.Add,
                    };

                    this.EditingAttrs.Add(item);
                }
            }
        }

        #endregion

        #region AddModCommand

        ICommand addModCommand;
        public ICommand AddModCommand
        {
            get
            {
                return this.addModCommand ?? (this.addModCommand = new GalaSoft.MvvmLight.Command.RelayCommand(() =>
                {
                    this.DoAddMod();
                }));
            }
            set
            {
                this.addModCommand = value;
            }
        }

        /// <summary>
        /// Each click adds a mod named NewMod. The name is validated immediately, so if NewMod is
        /// not valid here, for instance a second NewMod, the row opens its name editor with the
        /// error shown.
        /// </summary>
        private void DoAddMod()
        {
            var mod = new ModModel
            {
                MainViewModel = this,
                Name = NEW_MOD_NAME,
                Status = ObjStatus.Add,
                Children = new ObservableCollection<IModModel>(),
            };
            // Adding to Mods also fires Mod_CollectionChanged, which marks the file modified.
            this.Mods.Add(mod);

            this.RaisePropertyChanged(nameof(this.Mods));

            this.CheckFieldValidation(mod, ValidationField.Name);

            this.IsModified = true;
        }

        #endregion

        #region DeleteCommand

        ICommand deleteCommand;
        public ICommand DeleteCommand
        {
            get
            {
                return this.deleteCommand ?? (this.deleteCommand = new GalaSoft.MvvmLight.Command.RelayCommand(() =>
                {
                    this.DoDelete();
                }));
            }
            set
            {
                this.deleteCommand = value;
            }
        }

        /// <summary>
        /// Removes the selected node from its parent's children, or from Mods for a top-level mod.
        /// It then marks the node and all its descendants Deleted, so their open editors no longer
        /// block Save.
        /// </summary>
        private void DoDelete()
        {
            var model = this.SelectedItem as IModModel;
            if (model != null)
            {
                // The parent is read before removal, while the node is still attached.
                IModBranchNode parent = model.Parent;
                if (MessageBox.Show(ResourceService.GetString("NcConfig.ModEditor.ConfirmDelete"), "NcConfig", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                {
                    if (parent != null)
                    {
                        parent.Children.Remove(model);
                        model.Status = ObjStatus.Delete;
                        parent.OnPropertyChanged(nameof(parent.Children));
                    }
                    else if (parent == null)
                    {
                        var modItem = model as IModBranchNode;
                        if (modItem != null)
                        {
                            this.Mods.Remove(modItem);
                            model.Status = ObjStatus.Delete;
                            this.RaisePropertyChanged(nameof(this.Mods));
                        }
                    }

                    this.SetChildrenStatus(model, ObjStatus.Delete);
                    this.IsModified = true;

                    // Rechecks the remaining siblings' Name and Value editors and closes those now
                    // free of errors. For a top-level mod the parent is null, so only the editor
                    // queue is processed.
                    this.CheckModValidation(model);
                }
            }
        }

        /// <summary>
        /// Set value and children status.
        /// </summary>
        /// <param name="model">Mod model</param>
        /// <param name="status">Value and children status to set.</param>
        private void SetChildrenStatus(IModModel model, ObjStatus status)
        {
            // Depth-first over branch nodes; a node that is not an IModBranchNode ends the
            // recursion.
            var parent = model as IModBranchNode;
            if (parent != null)
            {
                foreach (var item in parent.Children)
                {
                    item.Status = status;
                    this.SetChildrenStatus(item, status);
                }
            }
        }

        #endregion

        #region AddMemberCommand

        ICommand addMemberCommand;
        public ICommand AddMemberCommand
        {
            get
            {
                return this.addMemberCommand ?? (this.addMemberCommand = new GalaSoft.MvvmLight.Command.RelayCommand(() =>
                {
                    this.DoAddMember();
                }));
            }
            set
            {
                this.addMemberCommand = value;
            }
        }

        internal const string NEW_MEMBER_NAME = "NewMember";
        /// <summary>
        /// Append a new member.
        /// </summary>
        public void DoAddMember()
        {
            // Only works when a mod or items node is selected. The new member gets the name
            // NewMember, the Normal member type, an empty Value and the String data type, and its
            // parent is expanded so it is visible.
            var parent = this.SelectedItem as IModBranchNode;
            if (parent != null)
            {
                var member = new ModMemberModel
                {
                    MainViewModel = this,
                    Parent = parent,
                    Name = NEW_MEMBER_NAME,
                    MemberTypeSelectedItem = this.MemberTypeNormal,
                    Status = ObjStatus.Add,
                    Value = string.Empty,
                };
                parent.Children.Add(member);
                this.RaisePropertyChanged(nameof(this.Mods));
                parent.IsExpanded = true;
                parent.OnPropertyChanged(nameof(parent.IsExpanded));

                member.DataType = DataType.String;

                this.IsModified = true;
            }
        }

        #endregion

        #region AddItemsCommand

        ICommand addItemsCommand;
        public ICommand AddItemsCommand
        {
            get
            {
                return this.addItemsCommand ?? (this.addItemsCommand = new GalaSoft.MvvmLight.Command.RelayCommand(() =>
                {
                    this.AddItemsMember();
                }));
            }
            set
            {
                this.addItemsCommand = value;
            }
        }

        internal const string NEW_ITEMS_NAME = "NewItems";
        /// <summary>
        /// Append a new items node.
        /// </summary>
        public void AddItemsMember()
        {
            // Adds a child items node named NewItems with the Item data type under the selected
            // mod or items node and expands that parent.
            var parent = this.SelectedItem as IModBranchNode;
            if (parent != null)
            {
                var itemsNode = new ModItemsModel
                {
                    MainViewModel = this,
                    Parent = parent,
                    Name = NEW_ITEMS_NAME,
                    Status = ObjStatus.Add,
                };
                parent.Children.Add(itemsNode);
                parent.OnPropertyChanged(nameof(parent.Children));
                parent.IsExpanded = true;
                parent.OnPropertyChanged(nameof(parent.IsExpanded));

                itemsNode.DataType = DataType.Item;

                this.IsModified = true;
            }
        }

        #endregion

        #region IsEnable properties.

        internal object SelectedItem
        {
            get
            {
                return this.selectedItem;
            }
            // Every assignment raises the three IsEnable properties, even when the value does not
            // change.
            set
            {
                this.selectedItem = value;

                this.RaisePropertyChanged(nameof(this.IsEnableAddMember));
                this.RaisePropertyChanged(nameof(this.IsEnableAddList));
                this.RaisePropertyChanged(nameof(this.IsEnableDelete));
            }
        }
        private object selectedItem;

        /// <summary>
        /// True when a mod or items node is selected; a selected member cannot take children.
        /// </summary>
        public bool IsEnableAddMember
        {
            get
            {
                var b = false;
                if ((this.SelectedItem is ModItemsModel) || (this.SelectedItem is ModModel))
                {
                    b = true;
                }

                return b;
            }
        }

        /// <summary>
        /// Uses the same condition as IsEnableAddMember.
        /// </summary>
        public bool IsEnableAddList
        {
            get
            {
                var b = false;
                if ((this.SelectedItem is ModModel) || (this.SelectedItem is ModItemsModel))
                {
                    b = true;
                }

                return b;
            }
        }

        /// <summary>
        /// False when nothing is selected. For an Index-typed items node with a numeric name, only
        /// the highest-numbered sibling may be deleted; for siblings 0, 1 and 2, only 2 can be
        /// deleted. int.TryParse sets its output to 0 when parsing fails, so non-numeric sibling
        /// names count as 0. Every other selection allows delete.
        /// </summary>
        public bool IsEnableDelete
        {
            get
            {
                var b = true;
                var items = selectedItem as ModItemsModel;
                if (items != null)
                {
                    if (items.DataType == DataType.Index)
                    {
                        var index = -1;
                        if (int.TryParse(items.Name, out index))
                        {
                            // Assumes the items node has a parent, which holds for every items
                            // node built by Parse, AddItemsMember or the XML.
                            var parent = items.Parent.Children.ToList().ConvertAll(n =>
                            {
                                var tmp = -1;
                                int.TryParse(n.Name, out tmp);
                                return tmp;
                            });
                            if (index != parent.Max())
                            {
                                b = false;
                            }
                        }
                    }
                }
                else if (this.SelectedItem == null)
                {
                    b = false;
                }

                return b;
            }
        }

        #endregion

        #region Validation

        /// <summary>
        /// Check mod validation,when mod node control lost focus.
        /// </summary>
        /// <param name="mod"></param>
        internal void CheckModValidation(IModModel mod)
        {
            // Runs only after parsing. It goes through every sibling of the model, the model
            // included, and rechecks each visible ComboBox or TextBox bound to Name or Value; by
            // default only bindings already in error are rechecked.
            if (this.isInited)
            {
                var parent = mod.Parent;
                if (parent != null)
                {
                    foreach (var item in parent.Children)
                    {
                        TreeListViewItem container = GetItemDependencyObject(item);
                        if (container == null)
                        {
                            // Returning here also skips SetControlExitEditing at the end when any
                            // sibling's row cannot be found.
                            return;
                        }
                        foreach (var ctl in container.FindVisualChildren<Control>())
                        {
                            if (ctl != null && ctl.Visibility == Visibility.Visible)
                            {
                                BindingExpression expression = null;
                                if (ctl is ComboBox)
                                {
                                    expression = BindingOperations.GetBindingExpression(ctl, ComboBox.TextProperty);
                                }
                                else if (ctl is TextBox)
                                {
                                    expression = BindingOperations.GetBindingExpression(ctl, TextBox.TextProperty);
                                }

                                if (expression != null)
                                {
                                    if (expression.ResolvedSourcePropertyName.Equals(VIEW_FIELD_NAME))
                                    {
                                        this.CheckBindingExpression(expression, ValidationField.Name);
                                    }
                                    if (expression.ResolvedSourcePropertyName.Equals(VIEW_FIELD_VALUE))
                                    {
                                        this.CheckBindingExpression(expression, ValidationField.Value);
                                    }
                                }
                            }
                        }
                    }
                }

                // After rechecking, closes the editors that are now free of errors.
                this.SetControlExitEditing();
            }
        }

        /// <summary>
        /// Check some field validation,when mode created.
        /// </summary>
        /// <param name="model"></param>
        /// <param name="field">Name, Value</param>
        internal void CheckFieldValidation(IModModel model, ValidationField field)
        {
            // Does nothing while the chosen field is valid. When it is invalid, it opens the row's
            // editor by running the display TextBlock's double-click command and forces the
            // binding to validate, so the error becomes visible. Any text already typed is kept. A
            // field other than Name or Value leaves b true, so nothing happens.
            var b = true;

            var editorInputControlName = string.Empty;
            var editorSelectControlName = string.Empty;

            var editorDisplayControlName = string.Empty;

            if (field == ValidationField.Name)
            {
                b = model.NameIsValid;

                editorInputControlName = CONTROL_EDITOR_NAME_NAME;

                editorDisplayControlName = CONTROL_DISPLAY_NAME_NAME;
            }
            else if (field == ValidationField.Value)
            {
                b = model.ValueIsValid;

                editorInputControlName = CONTROL_EDITOR_NAME_VALUE_TEXT;
                editorSelectControlName = CONTROL_EDITOR_NAME_VALUE_SELECT;

                editorDisplayControlName = CONTROL_DISPLAY_NAME_VALUE;
            }

            if (!b)
            {
                var container = GetItemDependencyObject(model);
                if (container == null)
                {
                    return;
                }

                // A row that has not loaded yet is handled later from TreeItem_Loaded, which
                // always rechecks Name, whatever field was requested here.
                if (!container.IsLoaded)
                {
                    container.Loaded += TreeItem_Loaded;
                    return;
                }
                else
                {
                    // Unsubscribing keeps a later load of the same row from running the check
                    // again.
                    container.Loaded -= TreeItem_Loaded;
                }

                // Captures the text of any editor already visible, so it can be put back after
                // edit mode is entered.
                var ctl = container.FindVisualChildren<Control>().FirstOrDefault(c =>
                {
                    bool bo = false;
                    if (!string.IsNullOrEmpty(editorInputControlName))
                    {
                        bo = bo || c.Name.Equals(editorInputControlName);
                    }
                    if (!string.IsNullOrEmpty(editorSelectControlName))
                    {
                        bo = bo || c.Name.Equals(editorSelectControlName);
                    }
                    return c.Visibility== Visibility.Visible && bo;
                });
                string txtBefore = string.Empty;
                var ctlTextBoxBefor = ctl as TextBox;
                if (ctlTextBoxBefor != null)
                {
                    txtBefore = ctlTextBoxBefor.Text;
                }
                else
                {
                    var ctlComboBoxBefor = ctl as ComboBox;
                    if (ctlComboBoxBefor != null)
                    {
                        txtBefore = ctlComboBoxBefor.Text;
                    }
                }

                var display = container.FindVisualChildren<TextBlock>().FirstOrDefault(c => c.Name.Equals(editorDisplayControlName));
                if (display == null)
                {
                    return;
                }
                // Executes every left-double-click MouseBinding on the display TextBlock, which is
                // the same action as the user double-clicking to start editing.
                var bindings = display.InputBindings.Cast<InputBinding>();
                foreach (InputBinding binding in bindings)
                {
                    MouseBinding mb = binding as MouseBinding;
                    if ((mb != null) && (mb.MouseAction == MouseAction.LeftDoubleClick))
                    {
                        mb.Command.Execute(mb.CommandParameter);
                    }
                }

                // The editor is looked up again because entering edit mode can change which
                // control is visible.
                var ctrl = container.FindVisualChildren<Control>().FirstOrDefault(c =>
                {
                    bool bo = false;
                    if (!string.IsNullOrEmpty(editorInputControlName))
                    {
                        bo = bo || c.Name.Equals(editorInputControlName);
                    }
                    if (!string.IsNullOrEmpty(editorSelectControlName))
                    {
                        bo = bo || c.Name.Equals(editorSelectControlName);
                    }
                    return c.Visibility == Visibility.Visible && bo;
                });
                if (ctrl != null)
                {
                    BindingExpression expression = null;

                    var ctlCb = ctrl as ComboBox;
                    if (ctlCb != null)
                    {
                        expression = BindingOperations.GetBindingExpression(ctrl, ComboBox.TextProperty);
                        // Only non-blank earlier text is restored; otherwise the control keeps the
                        // value it shows.
                        if (!string.IsNullOrWhiteSpace(txtBefore))
                        {
                            ctlCb.Text = txtBefore;
                        }
                    }
                    else
                    {
                        var ctTb = ctrl as TextBox;
                        if (ctTb != null)
                        {
                            expression = BindingOperations.GetBindingExpression(ctrl, TextBox.TextProperty);
                            if (!string.IsNullOrWhiteSpace(txtBefore))
                            {
                                ctTb.Text = txtBefore;
                            }
                        }
                    }

                    if (expression != null)
                    {
                        // Passing false forces the check even though the binding may not report an
                        // error yet.
                        this.CheckBindingExpression(expression, field, false);
                    }
                }
            }
        }

        /// <summary>
        /// Completes a deferred Name check once a row that was not loaded has loaded.
        /// </summary>
        private void TreeItem_Loaded(object sender, RoutedEventArgs e)
        {
            var item = sender as TreeListViewItem;
            if (item != null)
            {
                var model = item.DataContext as IModModel;
                if (model != null)
                {
                    CheckFieldValidation(model, ValidationField.Name);
                }
            }
        }

        /// <summary>
        /// Reads the target control's text and validates it through the model's CheckNameIsValid or
        /// CheckValueIsValid. Valid text is written to the source and read back, which clears the
        /// binding error. Invalid text with no error shown yet only refreshes the target. By
        /// default only bindings already in error are touched.
        /// </summary>
        private void CheckBindingExpression(BindingExpression expression, ValidationField field, bool onlyCheckError = true)
        {
            if (expression != null)
            {
                if (expression.HasValidationError || (!onlyCheckError))
                {
                    string txtAfter = string.Empty;
                    var ctrl = expression.Target as ComboBox;
                    if (ctrl != null)
                    {
                        txtAfter = ctrl.Text;
                    }
                    else
                    {
                        var ctlTb = expression.Target as TextBox;
                        if (ctlTb != null)
                        {
                            txtAfter = ctlTb.Text;
                        }
                    }

                    var perror = string.Empty;
                    var model = expression.DataItem as IModModel;
                    if (model != null)
                    {
                        var b = true;
                        if (field == ValidationField.Name)
                        {
                            b = model.CheckNameIsValid(txtAfter, ref perror);
                        }
                        else if (field == ValidationField.Value)
                        {
                            b = model.CheckValueIsValid(txtAfter, ref perror);
                        }

                        if (b)
                        {
                            expression.UpdateSource();
                            expression.UpdateTarget();
                        }
                        else
                        {
                            if (!expression.HasValidationError)
                            {
                                expression.UpdateTarget();
                            }
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Finds a model's tree row by pushing the model and its ancestors onto a stack and popping
        /// from the top level down. Each step asks the current container's generator for the next
        /// child container; for member Speed in items Axis in mod Motion, the pops are Motion, then
        /// Axis, then Speed.
        /// </summary>
        private TreeListViewItem GetItemDependencyObject(IModModel item)
        {
            TreeListViewItem container = null;
            // This line is outside the try, so EditorPanel has to be set before any validation
            // runs.
            var tlv = this.EditorPanel.treeList;
            try
            {
                var modelStacks = new Stack<IModModel>();
                IModModel model = item;
                while (model != null)
                {
                    modelStacks.Push(model);
                    // Stops at the first parent that is not an IModModel, which is the top-level
                    // mod.
                    model = model.Parent as IModModel;
                }
                ItemsControl itemsControl = tlv;
                while (modelStacks.Count > 0)
                {
                    var mt = modelStacks.Pop();
                    // When a level has not generated its containers, for example a collapsed
                    // parent, the result is null. The next step then throws, the empty catch
                    // swallows it, and the method returns null.
                    itemsControl = itemsControl.ItemContainerGenerator.ContainerFromItem(mt) as TreeListViewItem;
                }
                if (itemsControl != null)
                {
                    var treeItem = itemsControl as TreeListViewItem;
                    if (treeItem != null)
                    {
                        container = treeItem;
                    }
                }
            }
            catch
            {
            }

            return container;
        }

        #endregion

        #endregion
    }
}
