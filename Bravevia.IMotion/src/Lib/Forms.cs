using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Bravevia.IMotion.Servo;
using DevComponents.DotNetBar.Charts;

namespace Bravevia.IMotion.Lib
{
    /// <summary>Control properties that follow a source object: each change of the source sets them again, on the UI thread.</summary>
    public static class AsyncBindingHelper
    {
        /// <summary>
        /// Each source's event holds its handler, and through it the control, until ClearBinding
        /// runs for that control.
        /// </summary>
        static readonly Dictionary<Control, List<Action>> bindings = new Dictionary<Control, List<Action>>();

        public static void BindMult<T, V>(Control control, string property, T source, Func<T, V> func) where T : INotifyPropertyChanged
        {
            var prop = TypeDescriptor.GetProperties(control).Find(property, false);
            void update() => prop.SetValue(control, func(source));
            PropertyChangedEventHandler handler = (s, e) =>
            {
                // The update is marshalled only once the handle exists and the call comes from
                // another thread. Before that, it sets the property on the calling thread.
                if (control.IsHandleCreated && control.InvokeRequired) control.BeginInvoke(new Action(update));
                else update();
            };
            source.PropertyChanged += handler;
            if (!bindings.TryGetValue(control, out var list)) bindings[control] = list = new List<Action>();
            // The undo of each binding is kept, so a control bound to several sources can be
            // released at once.
            list.Add(() => source.PropertyChanged -= handler);
            // The property is set once now, so the control shows the value before the first
            // change.
            update();
        }

        public static void ClearBinding(Control control)
        {
            if (!bindings.TryGetValue(control, out var list)) return;
            // All handlers are unsubscribed and the control is forgotten, so a second call does
            // nothing.
            list.ForEach(p => p());
            bindings.Remove(control);
        }
    }

    /// <summary>The measuring window: values of the cursors A and B and their difference.</summary>
    public class WaveMeasureForm : Form
    {
        readonly ChartXy chartXy;
        readonly Label values = new Label { Dock = DockStyle.Fill, Font = new Font(FontFamily.GenericMonospace, 9) };
        readonly RadioButton measureX = new RadioButton { Text = Lang.GetText("time"), AutoSize = true };
        readonly RadioButton measureY = new RadioButton { Text = Lang.GetText("value"), AutoSize = true };
        readonly CheckBox lockSpacing = new CheckBox { Text = Lang.GetText("lock spacing"), AutoSize = true };

        public WaveMeasureForm(ChartXy chartXy, bool isHorizontal, bool isLockMeasureSpace)
        {
            this.chartXy = chartXy;
            Text = Lang.GetText("measure");
            ClientSize = new Size(260, 120);
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            var options = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 28 };
            options.Controls.AddRange(new Control[] { measureX, measureY, lockSpacing });
            Controls.Add(values);
            Controls.Add(options);
            // isHorizontal means values (horizontal cursors) are measured, which is the Y option.
            measureY.Checked = isHorizontal;
            measureX.Checked = !isHorizontal;
            lockSpacing.Checked = isLockMeasureSpace;
            // Only measureY raises the event, since the two radio buttons switch together and one
            // change covers both.
            measureY.CheckedChanged += (s, e) => MeasureYChanged?.Invoke(measureY.Checked);
            lockSpacing.CheckedChanged += (s, e) => LockSpacingChanged?.Invoke(lockSpacing.Checked);
        }

        /// <summary>Raised with true when values (horizontal cursors) are measured, false for times.</summary>
        public event Action<bool> MeasureYChanged;
        public event Action<bool> LockSpacingChanged;

        public void RefreshRangeX(int a, int b) => Show(chartXy.AxisX, new Point(a, 0), new Point(b, 0), true);
        public void RefreshRangeY(int a, int b) => Show(chartXy.AxisY, new Point(0, a), new Point(0, b), false);

        void Show(ChartAxis axis, Point a, Point b, bool time)
        {
            // A value that is not a double becomes null, and it and the difference then show as
            // blank.
            var va = chartXy.GetValueFromPoint(axis, a) as double?;
            var vb = chartXy.GetValueFromPoint(axis, b) as double?;
            var d = vb - va;
            // 1/Δ treats Δ as milliseconds. For example, Δ = 4 gives 250 Hz. It is left out for
            // values and for Δ = 0.
            values.Text = $"A: {va:0.####}\nB: {vb:0.####}\nΔ: {d:0.####}" + (time && d.HasValue && d != 0 ? $"\n1/Δ: {1000 / Math.Abs(d.Value):0.##} Hz" : "");
        }
    }

    /// <summary>Edits a computed variable: the variables it reads (x0, x1, … in order) and its expression.</summary>
    public class CalculationForm : Form
    {
        readonly CheckedListBox items = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
        readonly TextBox expression = new TextBox { Dock = DockStyle.Top };

        public CalculationForm(BaseWaveMonitorItem[] items, CalculatorWaveMonitorItem item)
        {
            Text = Lang.GetText("composite wave item");
            ClientSize = new Size(360, 300);
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
            var ok = new Button { Text = Lang.GetText("OK"), DialogResult = DialogResult.OK };
            var cancel = new Button { Text = Lang.GetText("cancel"), DialogResult = DialogResult.Cancel };
            buttons.Controls.AddRange(new Control[] { cancel, ok });
            Controls.Add(this.items);
            Controls.Add(expression);
            Controls.Add(new Label { Dock = DockStyle.Top, Text = Lang.GetText("expression of x0, x1, … (the checked variables in order)") });
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
            // Variables the item already reads start checked.
            foreach (var p in items) this.items.Items.Add(p, item.Buffer2.Any(q => q.Item1 == p));
            expression.Text = item.Expression;
            // Result is set only by OK, so a cancelled form leaves it null. Checked items keep
            // list order, which fixes x0, x1, ….
            ok.Click += (s, e) => Result = Tuple.Create(this.items.CheckedItems.OfType<BaseWaveMonitorItem>().ToArray(), expression.Text);
        }

        public Tuple<BaseWaveMonitorItem[], string> Result { get; private set; }
    }
}
