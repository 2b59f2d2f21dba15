/*
 * Shows the monitor parameters of one axis in a grid, with the value column drawn by ValueControl
 * in decimal or hex. The mode is picked through that column's filter combo box. Remarks typed into
 * the grid are kept per axis in formItems. Prepare and FormClosing save them, Extra exposes and
 * restores them, and Prepare merges them back into a newly loaded axis. Execute rereads EEP values
 * for the rows on screen, and the footer shows the description of the current row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Bravevia.IMotion.Data;
using Bravevia.IMotion.Lib;
using Bravevia.IMotion.Servo;
using DevComponents.DotNetBar.SuperGrid;

namespace Bravevia.IMotion.UI
{
    public partial class MonitorParameterForm : BaseMonitorForm
    {
        /// <summary>
        /// Axis currently shown. SaveFormItems uses it to pick which saved entries to replace, so
        /// Prepare updates it only after saving.
        /// </summary>
        private byte axis;
        BindingManagerBase bindingManagerBase;

        public MonitorParameterForm()
        {
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.EnableGlass = false;

            InitializeComponent();

            columnValue.RenderType = typeof(ValueControl);
            columnValue.FilterEditType = DevComponents.DotNetBar.SuperGrid.FilterEditType.ComboBox;
            // Filtering this column starts in decimal mode.
            columnValue.FilterValue = ValueControl.ShowMode.BASE10;

            superGridControl1.FilterLoadItems += SuperGridControl1_FilterLoadItems;
            superGridControl1.FilterEditValueChanged += SuperGridControl_FilterEditValueChanged;
        }

        public override string Description
        {
            get { return Lang.GetText("parameter"); }
        }

        public override bool Available
        {
            get
            {
                // True when any axis of the driver has at least one monitor parameter.
                return AppService.MonitorTarget.Driver.AllAxes
                    .Any(p => AppService.MonitorTarget.GetMonitorParameters(p).Count > 0);
            }
        }

        /// <summary>
        /// Saved remarks for all axes, matched to parameters by (Axis, PrIndex, PrSubIndex).
        /// </summary>
        private List<FormItem> formItems = new List<FormItem>();
        public class FormItem
        {
            public FormItem(Parameter parameter)
            {
                Axis = parameter.Axis;
                PrIndex = parameter.PrIndex;
                PrSubIndex = parameter.PrSubIndex;
                Remark = parameter.Remark;
            }

            public FormItem()
            {
            }

            public byte Axis { get; set; }

            public int PrIndex { get; set; }

            public int PrSubIndex { get; set; }

            public string Remark { get; set; }
        }

        private void MonitorParameterForm_Load(object sender, EventArgs e)
        {
        }

        public override void Prepare(byte axis)
        {
            // Runs while this.axis still names the previous axis, so the outgoing grid's remarks
            // are stored.
            SaveFormItems();

            if (bindingManagerBase != null)
            {
                // Detaches from the old binding manager so the footer handler is not left on a
                // stale list.
                bindingManagerBase.PositionChanged -= BindingManagerBase_PositionChanged;
            }

            var parameters = AppService.MonitorTarget.GetMonitorParameters(axis);
            if (parameters != null)
            {
                // The Join result selector copies saved remarks onto matching parameters as a side
                // effect, and ToArray forces the lazy Join to run. Parameters with no saved entry
                // keep their own remark.
                var tempArray = parameters.Join(formItems, p => (p.Axis, p.PrIndex, p.PrSubIndex), q => (q.Axis, q.PrIndex, q.PrSubIndex), (p, q) => p.Remark = q.Remark).ToArray();
                superGridControl1.PrimaryGrid.DataSource = parameters;

                //这样才不会存在后面事件绑定没有效果
                bindingManagerBase = this.superGridControl1.BindingContext[parameters];
                bindingManagerBase.PositionChanged += BindingManagerBase_PositionChanged;
                // Called directly so the footer shows the first current row at once. The handler
                // ignores both arguments.
                BindingManagerBase_PositionChanged(null, null);
            }

            this.axis = axis;
        }

        public override async void Execute()
        {
            // When no row is on screen, nothing is read.
            if (superGridControl1.PrimaryGrid.FirstOnScreenRow != null)
            {
                var parameters = superGridControl1.PrimaryGrid.OnScreenRows.OfType<GridRow>().Select(p => p.DataItem as Parameter).ToArray();
                AppService.ParameterTarget.ReadEEPValues(parameters, ExecuteMode.Override, false);

                // Waits 100 ms before repainting. Because the method is async void, callers cannot
                // await the read or the refresh.
                await Task.Delay(100);
                superGridControl1.Refresh();
            }
        }

        private void BindingManagerBase_PositionChanged(object sender, EventArgs e)
        {
            // With an empty list the footer becomes one empty div. A description of "A\r\nB"
            // splits into "A" and "B" and gives two vcenter divs.
            var p = bindingManagerBase.Count > 0 ? bindingManagerBase.Current as Parameter : null;
            var s = (p?.Description ?? string.Empty).Split(new[] { "\n", "\r\n" }, StringSplitOptions.None);
            var g = string.Join(string.Empty, s.Select(h => string.Format("<div align=\"vcenter\">{0}</div>", h)));
            superGridControl1.PrimaryGrid.Footer.Text = g;
        }

        private void SuperGridControl1_FilterLoadItems(object sender, GridFilterLoadItemsEventArgs e)
        {
            if (e.GridColumn == columnValue)
            {
                // These two entries are the only filter choices offered for the value column.
                e.ComboBox.Items.Add(ValueControl.ShowMode.BASE10);
                e.ComboBox.Items.Add(ValueControl.ShowMode.BASE16);
            }
        }

        private void SuperGridControl_FilterEditValueChanged(object sender, GridFilterEditValueChangedEventArgs e)
        {
            if (e.FilterPanel != null && e.NewValue is string expr)
            {
                // Picking a mode changes the static display mode for every value cell. NewExpr is
                // set to null so no rows are filtered out.
                if (e.GridColumn == columnValue && Enum.TryParse(expr, out ValueControl.ShowMode mode))
                {
                    ValueControl.Mode = mode;
                    e.NewExpr = null;
                }
                else if (expr.Length > 0)
                {
                    // Other non-empty text becomes a substring match. For example, "Pr" in
                    // columnName gives IndexOf(ToString(columnName),"Pr") >= 0. Empty text leaves
                    // NewExpr untouched.
                    e.NewExpr = string.Format("IndexOf(ToString({0}),\"{1}\") >= 0", e.GridColumn.Name, e.NewValue);
                }
            }
        }

        private void MonitorParameterForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.SaveFormItems();
        }

        private void SaveFormItems()
        {
            // Entries of the current axis are removed before being re-added so they do not
            // duplicate, while other axes' entries stay.
            this.formItems.RemoveAll(p => p.Axis == axis);
            // Only a List<Parameter> source is copied back. For any other source the current
            // axis's entries are simply dropped.
            if (this.superGridControl1.PrimaryGrid.DataSource is List<Parameter> parameters)
            {
                this.formItems.AddRange(parameters.Select(p => new FormItem(p)));
            }

            this.SaveFormConfig();
        }

        public override object Extra
        {
            get { return formItems; }
            set { this.TryConvert(value, ref formItems); }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 自定义列
        class ValueControl : GridTextBoxXEditControl
        {
            /// <summary>
            /// Static, so one mode is shared by every ValueControl cell. It is set from the filter
            /// handler.
            /// </summary>
            public static ShowMode Mode { get; set; }

            public ValueControl() : base()
            {
            }

            public enum ShowMode
            {
                BASE10,
                BASE16
            }

            public override string GetValue(object _value)
            {
                var parameter = (Parameter)EditorCell.GridRow.DataItem;
                // The passed-in value is ignored; the text comes from the row's Parameter. An
                // empty EEPValue string gives an empty cell. In BASE16 mode a value of 255 is
                // shown as "0x000000FF".
                if (!string.IsNullOrEmpty(parameter.EEPValue.ToString()))
                {
                    var value = parameter.GetLongValue();
                    return Mode == ShowMode.BASE16 ? string.Format("0x{0:X8}", value) : value.ToString();
                }

                return string.Empty;
            }
        }
        #endregion
    }
}
