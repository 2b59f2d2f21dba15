// Stand-in for DevComponents DotNetBar (DevComponents.DotNetBar namespace): forms, buttons, labels, panels,
// splitters, bars with their items, tab strips and the task dialog, each on the nearest WinForms control,
// with only the members the servo-tuning screens (100) and ServoDriverRS232 (016) call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public enum eDotNetBarStyle { Office2000, OfficeXP, Office2003, VS2005, Office2007, Windows7, Office2010, Metro, Office2013, StyleManagerControlled }
    public enum eButtonColor { Blue, BlueWithBackground, BlueOrb, Magenta, MagentaWithBackground, Office2007WithBackground, Orange, OrangeWithBackground, Flat }
    public enum eButtonStyle { Default, TextOnlyAlways, ImageAndText }
    public enum eCornerType { Inherit, Square, Rounded, Diagonal }
    public enum eStyleBorderType { None, Solid, Dash, Dot, DashDot, DashDotDot, Double, Etched }
    public enum eStyleTextAlignment { Near, Center, Far }
    public enum eColorSchemePart { None, BarBackground, BarBackground2, ItemText, ItemPressedBackground, ItemPressedBackground2, PanelBackground, PanelBackground2, PanelBorder, PanelText }
    public enum eBorderType { None, SingleLine, RaisedInner, Etched }
    public enum eOrientation { Horizontal, Vertical }
    public enum eDockSide { None, Left, Right, Top, Bottom, Document }
    public enum eShortcut { None, F2 }
    public enum eSplitterStyle { Office2003, Office2007, Mozilla }
    public enum eSliderLabelPosition { Left, Right, Top, Bottom }
    public enum eTicksPosition { Top, Bottom, TopAndBottom }
    public enum eProgressItemType { Standard, Marquee }
    public enum eTaskDialogIcon { None, Information, Help, Warning, Stop, Exclamation }
    [Flags]
    public enum eTaskDialogButton { None = 0, Ok = 1, Yes = 2, No = 4, Cancel = 8, Close = 16, YesNo = Yes | No }
    public enum eTaskDialogResult { None, Ok, Yes, No, Cancel, Close }

    /// <summary>Colour, border and corner settings of a DotNetBar element; kept, not drawn.</summary>
    public class ElementStyle
    {
        public eCornerType CornerType { get; set; }
        public int CornerDiameter { get; set; }
        public Color BackColor { get; set; }
        public Color BackColor2 { get; set; }
        public int BackColorGradientAngle { get; set; }
        public eColorSchemePart BackColorSchemePart { get; set; }
        public eColorSchemePart BackColor2SchemePart { get; set; }
        public Color BorderColor { get; set; }
        public eColorSchemePart BorderColorSchemePart { get; set; }
        public eStyleBorderType BorderTop { get; set; }
        public eStyleBorderType BorderBottom { get; set; }
        public eStyleBorderType BorderLeft { get; set; }
        public eStyleBorderType BorderRight { get; set; }
        public int BorderTopWidth { get; set; }
        public int BorderBottomWidth { get; set; }
        public int BorderLeftWidth { get; set; }
        public int BorderRightWidth { get; set; }
        public eColorSchemePart TextColorSchemePart { get; set; }
        public eStyleTextAlignment TextAlignment { get; set; }
        public string Class { get; set; }
    }

    /// <summary>Colour settings of panels and titles (PanelEx style).</summary>
    public class ItemStyle
    {
        public ColorEx BackColor1 { get; } = new ColorEx();
        public ColorEx BackColor2 { get; } = new ColorEx();
        public ColorEx BackColor { get; } = new ColorEx();
        public ColorEx ForeColor { get; } = new ColorEx();
        public ColorEx BorderColor { get; } = new ColorEx();
        public eBorderType Border { get; set; }
        public int GradientAngle { get; set; }
        public StringAlignment Alignment { get; set; }
        public eCornerType CornerType { get; set; }
        public bool WordWrap { get; set; }
    }

    public class ColorEx
    {
        public Color Color { get; set; }
        public eColorSchemePart ColorSchemePart { get; set; }
    }

    public class Office2007Form : Form
    {
        public bool EnableGlass { get; set; } = true;
    }

    public class OfficeForm : Office2007Form { }

    /// <summary>Message box of the library: shown as a WinForms message box.</summary>
    public static class MessageBoxEx
    {
        public static DialogResult Show(string text) => MessageBox.Show(text);
    }

    public class TaskDialogInfo
    {
        public TaskDialogInfo(string title, eTaskDialogIcon icon, string header, string text, eTaskDialogButton buttons)
        {
            Title = title; Icon = icon; Header = header; Text = text; Buttons = buttons;
        }
        public string Title { get; set; }
        public eTaskDialogIcon Icon { get; set; }
        public string Header { get; set; }
        public string Text { get; set; }
        public eTaskDialogButton Buttons { get; set; }
        /// <summary>
        /// This TaskDialog never reads CheckBoxCommand, so no check box appears. DotNetBar's task
        /// dialog adds a check box bound to this command.
        /// </summary>
        public Command CheckBoxCommand { get; set; }
    }

    /// <summary>The task dialog, shown as a WinForms message box with the matching buttons.</summary>
    public static class TaskDialog
    {
        public static eTaskDialogResult Show(TaskDialogInfo info)
        {
            var b = info.Buttons;
            var buttons = b.HasFlag(eTaskDialogButton.Yes) ? (b.HasFlag(eTaskDialogButton.Cancel) ? MessageBoxButtons.YesNoCancel : MessageBoxButtons.YesNo)
                        : b.HasFlag(eTaskDialogButton.Cancel) ? MessageBoxButtons.OKCancel : MessageBoxButtons.OK;
            var icon = info.Icon == eTaskDialogIcon.Stop ? MessageBoxIcon.Error : info.Icon == eTaskDialogIcon.Warning || info.Icon == eTaskDialogIcon.Exclamation ? MessageBoxIcon.Warning : MessageBoxIcon.Information;
            var text = string.IsNullOrEmpty(info.Header) ? info.Text : info.Header + Environment.NewLine + info.Text;
            // Only Ok, Yes, No or Cancel can come back. A Close button is shown as OK and reported
            // as Ok, where DotNetBar reports eTaskDialogResult.Close. The Help icon shows as
            // Information, and Header becomes the first line of the text rather than a separate
            // heading.
            switch (MessageBox.Show(text, info.Title, buttons, icon))
            {
                case DialogResult.Yes: return eTaskDialogResult.Yes;
                case DialogResult.No: return eTaskDialogResult.No;
                case DialogResult.Cancel: return eTaskDialogResult.Cancel;
                default: return eTaskDialogResult.Ok;
            }
        }
    }

    /// <summary>A command that items and buttons share; Execute raises Executed.</summary>
    public class Command : Component
    {
        public Command() { }
        public Command(IContainer container) { container?.Add(this); }
        public string Name { get; set; }
        /// <summary>
        /// Text and Checked are only stored here. Unlike DotNetBar's Command, they are not passed
        /// on to the items and buttons that use the command.
        /// </summary>
        public string Text { get; set; }
        public bool Checked { get; set; }
        public event EventHandler Executed;
        public void Execute() => Executed?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>A non-control item hosted by a bar, a container or a list.</summary>
    public class BaseItem : Component
    {
        string text, name;
        bool visible = true, enabled = true;

        public BaseItem() { SubItems = new SubItemsCollection(this); }
        public string Name { get => name; set { name = value; OnChanged(); } }
        public virtual string Text { get => text; set { text = value; OnChanged(); } }
        public bool Visible { get => visible; set { visible = value; OnChanged(); } }
        public bool Enabled { get => enabled; set { enabled = value; OnChanged(); } }
        public object Tag { get; set; }
        public bool GlobalItem { get; set; }
        /// <summary>
        /// Tooltip is stored, but Bar here never copies it to its tool strip buttons, so no tooltip
        /// appears, unlike on a DotNetBar bar.
        /// </summary>
        public string Tooltip { get; set; }
        public string Category { get; set; }
        public string Description { get; set; }
        public object CommandParameter { get; set; }
        public Command Command { get; set; }
        /// <summary>
        /// Sub-items are held, but Bar here turns each top-level item into a plain tool strip
        /// button. An item's own sub-items therefore give no drop-down menu, as they would in
        /// DotNetBar.
        /// </summary>
        public SubItemsCollection SubItems { get; }
        public BaseItem Parent { get; internal set; }
        public event EventHandler Click;
        /// <summary>Raised when a shown property changes, so the hosting control can redraw it.</summary>
        public event EventHandler Changed;

        public void RaiseClick() => OnClick(EventArgs.Empty);
        protected virtual void OnClick(EventArgs e)
        {
            Click?.Invoke(this, e);
            Command?.Execute();
        }
        protected void OnChanged() => Changed?.Invoke(this, EventArgs.Empty);
        protected internal virtual void OnSubItemsChanged(CollectionChangeAction action, BaseItem item) { }
        public override string ToString() => Text;
    }

    public class SubItemsCollection : System.Collections.ObjectModel.Collection<BaseItem>
    {
        readonly BaseItem owner;
        public SubItemsCollection(BaseItem owner) { this.owner = owner; }
        public void AddRange(BaseItem[] items) { foreach (var i in items) Add(i); }
        public BaseItem this[string name] => this.FirstOrDefault(p => p.Name == name);
        protected override void InsertItem(int index, BaseItem item)
        {
            base.InsertItem(index, item);
            item.Parent = owner;
            owner?.OnSubItemsChanged(CollectionChangeAction.Add, item);
            OnCollectionChanged(item);
        }
        protected override void RemoveItem(int index)
        {
            var item = this[index];
            base.RemoveItem(index);
            owner?.OnSubItemsChanged(CollectionChangeAction.Remove, item);
            OnCollectionChanged(item);
        }
        protected override void ClearItems()
        {
            base.ClearItems();
            owner?.OnSubItemsChanged(CollectionChangeAction.Refresh, null);
            OnCollectionChanged(null);
        }
        internal event EventHandler CollectionChanged;
        void OnCollectionChanged(BaseItem item) => CollectionChanged?.Invoke(this, EventArgs.Empty);
    }

    public class ButtonItem : BaseItem
    {
        Image image;
        bool @checked;
        public ButtonItem() { }
        public ButtonItem(string name) { Name = name; }
        public ButtonItem(string name, string text) { Name = name; Text = text; }
        public Image Image { get => image; set { image = value; OnChanged(); } }
        public bool Checked { get => @checked; set { @checked = value; OnChanged(); } }
        public Size ImageFixedSize { get; set; }
        public eButtonStyle ButtonStyle { get; set; }
        public int SubItemsExpandWidth { get; set; }
    }

    public class LabelItem : BaseItem
    {
        public bool WordWrap { get; set; }
    }

    public class ListBoxItem : BaseItem { }

    public class TextBoxItem : BaseItem
    {
        public InputButtonSettings ButtonCustom { get; } = new InputButtonSettings();
        public InputButtonSettings ButtonCustom2 { get; } = new InputButtonSettings();
        public Color WatermarkColor { get; set; }
    }

    public class ItemContainer : BaseItem
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public ElementStyle TitleStyle { get; } = new ElementStyle();
        public ElementStyle TitleMouseOverStyle { get; } = new ElementStyle();
        public eOrientation LayoutOrientation { get; set; }
        public Size MinimumSize { get; set; }
        public bool MultiLine { get; set; }
    }

    public class GalleryContainer : ItemContainer
    {
        public bool EnableGalleryPopup { get; set; }
        public bool PopupUsesStandardScrollbars { get; set; }
    }

    public class RadialMenuItem : BaseItem
    {
        public Image Image { get; set; }
    }

    public class SuperTabItem : BaseItem
    {
        public Control AttachedControl { get; set; }
    }

    /// <summary>Settings of the little buttons inside text and number inputs; kept, not drawn.</summary>
    public class InputButtonSettings
    {
        public eShortcut Shortcut { get; set; }
        public int DisplayPosition { get; set; }
        public Image Image { get; set; }
        public string Text { get; set; }
        public string Tooltip { get; set; }
        public bool Visible { get; set; }
    }

    public class RangeValue
    {
        public RangeValue() { }
        public RangeValue(int min, int max) { Min = min; Max = max; }
        public int Min { get; set; }
        public int Max { get; set; }
    }

    /// <summary>A tool bar: its items are shown as tool strip buttons that follow the items' state.</summary>
    public class Bar : ToolStrip, ISupportInitialize
    {
        public Bar()
        {
            Items = new SubItemsCollection(null);
            Items.CollectionChanged += (s, e) => Rebuild();
        }
        public new SubItemsCollection Items { get; }
        public bool AntiAlias { get; set; }
        /// <summary>
        /// DockSide and Stretch are only stored. The strip is placed by its Dock property, as any
        /// ToolStrip is, not by the bar's dock side.
        /// </summary>
        public eDockSide DockSide { get; set; }
        public bool IsMaximized { get; set; }
        public bool Stretch { get; set; }
        public eDotNetBarStyle Style { get; set; }
        public void BeginInit() { }
        public void EndInit() { }

        void Rebuild()
        {
            base.Items.Clear();
            foreach (var item in Items)
            {
                var button = new ToolStripButton { TextImageRelation = TextImageRelation.ImageAboveText };
                void sync()
                {
                    button.Text = item.Text;
                    button.Visible = item.Visible;
                    button.Enabled = item.Enabled;
                    if (item is ButtonItem b) { button.Image = b.Image; button.Checked = b.Checked; }
                }
                item.Changed += (s, e) => sync();
                button.Click += (s, e) => item.RaiseClick();
                sync();
                base.Items.Add(button);
            }
        }
    }

    public class ButtonX : Button
    {
        bool @checked;
        public eButtonColor ColorTable { get; set; }
        public eDotNetBarStyle Style { get; set; }
        public Size ImageFixedSize { get; set; }
        public bool Checked { get => @checked; set { @checked = value; FlatStyle = value ? FlatStyle.Flat : FlatStyle.Standard; } }
        public string Tooltip { get; set; }
        /// <summary>
        /// Command is only stored, so a click does not run it, whereas DotNetBar's ButtonX executes
        /// its Command when clicked.
        /// </summary>
        public Command Command { get; set; }
        public new Image Image
        {
            get => base.Image;
            // The image is scaled once, when it is set, to the ImageFixedSize in force at that
            // moment. Changing ImageFixedSize afterwards leaves the shown image as it was;
            // DotNetBar instead draws the image at the fixed size.
            set => base.Image = value == null || ImageFixedSize.IsEmpty ? value : new Bitmap(value, ImageFixedSize);
        }
    }

    public class ColorPickerButton : ButtonX
    {
        Color selectedColor;
        public Rectangle SelectedColorImageRectangle { get; set; }
        public Color SelectedColor { get => selectedColor; set { selectedColor = value; BackColor = value; SelectedColorChanged?.Invoke(this, EventArgs.Empty); } }
        public event EventHandler SelectedColorChanged;
        /// <summary>
        /// A click opens the standard colour dialog directly, where DotNetBar's ColorPickerButton
        /// drops down its colour palette.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            using (var dialog = new ColorDialog { Color = SelectedColor })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK) SelectedColor = dialog.Color;
            }
        }
    }

    public class LabelX : Label
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public StringAlignment TextAlignment
        {
            get => TextAlign == ContentAlignment.MiddleCenter ? StringAlignment.Center : TextAlign == ContentAlignment.MiddleRight ? StringAlignment.Far : StringAlignment.Near;
            set => TextAlign = value == StringAlignment.Center ? ContentAlignment.MiddleCenter : value == StringAlignment.Far ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft;
        }
        public bool WordWrap { get; set; }
    }

    public class PanelEx : Panel
    {
        public ItemStyle Style { get; } = new ItemStyle();
        public ItemStyle StyleMouseDown { get; } = new ItemStyle();
        public ItemStyle StyleMouseOver { get; } = new ItemStyle();
        public Color CanvasColor { get; set; }
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
        public Color DisabledBackColor { get; set; }
        public bool AntiAlias { get; set; }
        public new ScrollBar VScrollBar { get; } = new VScrollBar();
    }

    /// <summary>A panel with a title bar; a click on the title collapses it to the title or expands it.</summary>
    public class ExpandablePanel : PanelEx
    {
        public Rectangle ExpandedBounds { get; set; }
        readonly Label title = new Label { Dock = DockStyle.Top, Height = 24, TextAlign = ContentAlignment.MiddleLeft, BackColor = SystemColors.ActiveCaption };
        bool expanded = true;
        int expandedHeight;

        public ExpandablePanel()
        {
            Controls.Add(title);
            // Any click on the title toggles the panel, whatever ExpandOnTitleClick holds. The
            // other controls are always hidden when the panel collapses, whatever
            // HideControlsWhenCollapsed holds. DotNetBar honours both settings.
            title.Click += (s, e) => Expanded = !Expanded;
        }
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            // The title docks first, so it stays above the panel's content.
            title.SendToBack();
            if (e.Control != title) e.Control.Visible = expanded;
        }
        public string TitleText { get => title.Text; set => title.Text = value; }
        public ItemStyle TitleStyle { get; } = new ItemStyle();
        public bool HideControlsWhenCollapsed { get; set; }
        public bool ExpandOnTitleClick { get; set; }
        public bool Expanded
        {
            get => expanded;
            set
            {
                if (expanded == value) return;
                var e = new ExpandedChangeEventArgs(value);
                ExpandedChanging?.Invoke(this, e);
                if (e.Cancel) return;
                if (!value) expandedHeight = Height;
                expanded = value;
                foreach (Control c in Controls) if (c != title) c.Visible = value;
                if (!AutoSize) Height = value ? Math.Max(expandedHeight, title.Height) : title.Height;
                ExpandedChanged?.Invoke(this, e);
            }
        }
        public event ExpandChangeEventHandler ExpandedChanging;
        public event ExpandChangeEventHandler ExpandedChanged;
    }

    public delegate void ExpandChangeEventHandler(object sender, ExpandedChangeEventArgs e);

    public class ExpandedChangeEventArgs : EventArgs
    {
        public ExpandedChangeEventArgs(bool newExpandedValue) { NewExpandedValue = newExpandedValue; }
        public bool NewExpandedValue { get; }
        public bool Cancel { get; set; }
    }

    /// <summary>A splitter that shows or hides the control it expands.</summary>
    public class ExpandableSplitter : Splitter
    {
        bool expanded = true;
        public Control ExpandableControl { get; set; }
        public bool Expanded
        {
            get => expanded;
            set
            {
                if (expanded == value) return;
                var e = new ExpandedChangeEventArgs(value);
                ExpandedChanging?.Invoke(this, e);
                if (e.Cancel) return;
                expanded = value;
                if (ExpandableControl != null) ExpandableControl.Visible = value;
                ExpandedChanged?.Invoke(this, e);
            }
        }
        public event ExpandChangeEventHandler ExpandedChanging;
        public event ExpandChangeEventHandler ExpandedChanged;
        protected override void OnDoubleClick(EventArgs e) { base.OnDoubleClick(e); Expanded = !Expanded; }
        // A double-click only toggles: Mono's Splitter would begin a drag on its press and, on its release, after
        // OnDoubleClick has laid the form out anew, size the panel from the drag's stale position.
        protected override void OnMouseDown(MouseEventArgs e) { if (e.Clicks < 2) base.OnMouseDown(e); }
        protected override void OnMouseUp(MouseEventArgs e) { if (e.Clicks < 2) base.OnMouseUp(e); }
        public Color BackColor2 { get; set; }
        public eColorSchemePart BackColorSchemePart { get; set; }
        public eColorSchemePart BackColor2SchemePart { get; set; }
        public Color ExpandFillColor { get; set; }
        public eColorSchemePart ExpandFillColorSchemePart { get; set; }
        public Color ExpandLineColor { get; set; }
        public eColorSchemePart ExpandLineColorSchemePart { get; set; }
        public Color GripDarkColor { get; set; }
        public eColorSchemePart GripDarkColorSchemePart { get; set; }
        public Color GripLightColor { get; set; }
        public eColorSchemePart GripLightColorSchemePart { get; set; }
        public Color HotBackColor { get; set; }
        public Color HotBackColor2 { get; set; }
        public eColorSchemePart HotBackColorSchemePart { get; set; }
        public eColorSchemePart HotBackColor2SchemePart { get; set; }
        public Color HotExpandFillColor { get; set; }
        public eColorSchemePart HotExpandFillColorSchemePart { get; set; }
        public Color HotExpandLineColor { get; set; }
        public eColorSchemePart HotExpandLineColorSchemePart { get; set; }
        public Color HotGripDarkColor { get; set; }
        public eColorSchemePart HotGripDarkColorSchemePart { get; set; }
        public Color HotGripLightColor { get; set; }
        public eColorSchemePart HotGripLightColorSchemePart { get; set; }
        public eSplitterStyle Style { get; set; }
    }

    public class ListBoxAdv : Panel { }

    public class SuperTabStripSelectedTabChangedEventArgs : EventArgs
    {
        public SuperTabStripSelectedTabChangedEventArgs(BaseItem oldValue, BaseItem newValue) { OldValue = oldValue; NewValue = newValue; }
        public BaseItem OldValue { get; }
        public BaseItem NewValue { get; }
    }

    /// <summary>A strip of tabs: each tab item is shown as a tab page, the selected one raises SelectedTabChanged.</summary>
    public class SuperTabStrip : TabControl, ISupportInitialize
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public bool ContainerControlProcessDialogKey { get; set; }
        public Image TabCloseButtonHot { get; set; }
        BaseItem last;
        public SuperTabStrip()
        {
            Tabs = new SubItemsCollection(null);
            Tabs.CollectionChanged += (s, e) => OnTabsChanged();
        }
        public SubItemsCollection Tabs { get; }
        public SuperTabItem SelectedTab
        {
            get => SelectedIndex >= 0 && SelectedIndex < Tabs.Count ? Tabs[SelectedIndex] as SuperTabItem : null;
            set => SelectedIndex = Tabs.IndexOf(value);
        }
        public int SelectedTabIndex { get => SelectedIndex; set => SelectedIndex = value; }
        public event EventHandler<SuperTabStripSelectedTabChangedEventArgs> SelectedTabChanged;
        protected virtual void OnTabsChanged()
        {
            TabPages.Clear();
            foreach (var item in Tabs) TabPages.Add(new TabPage(item.Text) { Tag = item });
        }
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            var now = SelectedTab;
            if (now != null && now != last) SelectedTabChanged?.Invoke(this, new SuperTabStripSelectedTabChangedEventArgs(last, now));
            last = now;
        }
        public bool AutoSelectAttachedControl { get; set; }
        /// <summary>
        /// ControlBox, ReorderTabsEnabled and TabCloseButtonHot are only stored. The tab pages show
        /// no menu or close box and cannot be dragged to reorder them, as they can in DotNetBar.
        /// </summary>
        public SuperTabControlBox ControlBox { get; } = new SuperTabControlBox();
        public bool ReorderTabsEnabled { get; set; }
        public void BeginInit() { }
        public virtual void EndInit() { }
    }

    public class SuperTabControlBox : BaseItem
    {
        public BaseItem MenuBox { get; } = new BaseItem();
        public BaseItem CloseBox { get; } = new BaseItem();
    }

    /// <summary>Tab control whose pages show the SuperTabControlPanel children bound to the tab items.</summary>
    public class SuperTabControl : SuperTabStrip
    {
        readonly List<SuperTabControlPanel> panels = new List<SuperTabControlPanel>();

        protected override Control.ControlCollection CreateControlsInstance() => new PanelCollection(this);

        /// <summary>The designer links panels and tabs after adding them: the tabs are placed again here.</summary>
        public override void EndInit() => OnTabsChanged();

        protected override void OnTabsChanged()
        {
            base.OnTabsChanged();
            foreach (var panel in panels)
            {
                var page = TabPages.OfType<TabPage>().FirstOrDefault(p => p.Tag == panel.TabItem);
                if (page != null) { panel.Dock = DockStyle.Fill; page.Controls.Add(panel); }
            }
        }

        class PanelCollection : TabControl.ControlCollection
        {
            readonly SuperTabControl owner;
            public PanelCollection(SuperTabControl owner) : base(owner) { this.owner = owner; }
            public override void Add(Control value)
            {
                if (value is SuperTabControlPanel panel) { owner.panels.Add(panel); owner.OnTabsChanged(); }
                else base.Add(value);
            }
        }
    }

    public class SuperTabControlPanel : Panel
    {
        public SuperTabItem TabItem { get; set; }
    }
}
