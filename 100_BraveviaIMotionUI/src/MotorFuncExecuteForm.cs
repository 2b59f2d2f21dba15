/*
 * Base form that runs one motor function on one axis. It builds a parameter control for each item
 * in the function's Execute step, grouped by axis and display slot, and puts the current axis's
 * controls into the panel for each slot. Items that depend on other parameters are refreshed when
 * those parameters' EEPValue changes on the current axis. The start button runs Prepare, then
 * Start, then polls the drive until the run ends, and always finishes through Stop or Finish.
 * Closing the form either shows the associated form again or closes it, depending on keepFather.
 */
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using Bravevia.IMotion.Data;
using Bravevia.IMotion.Servo;
using Bravevia.IMotion.Lib;
using System.ComponentModel;

namespace Bravevia.IMotion.UI
{
    /// <summary>
    /// 电机功能执行基类窗体
    /// </summary>
    public class MotorFuncExecuteForm : BusinessForm
    {
        /// <summary>
        /// Form this one opens next to: its Location is copied in by the constructor and written
        /// back on close when returning to it.
        /// </summary>
        protected readonly Form associatedForm;
        protected byte axis;
        protected readonly MotorFunc motorFunc;
        /// <summary>
        /// True makes closing show the associated form again (Last Step); false makes closing close
        /// it as well (Finish).
        /// </summary>
        protected bool keepFather = false;

        /// <summary>
        /// Axis, then display slot, then (control, item) pairs; each item gets one control, which
        /// is reused when the axis changes.
        /// </summary>
        protected readonly Dictionary<byte, Dictionary<int, List<(BaseParameterControl, MotorFunc.FuncParamItem)>>> controls = new Dictionary<byte, Dictionary<int, List<(BaseParameterControl, MotorFunc.FuncParamItem)>>>();
        /// <summary>
        /// Maps each related parameter to the controls whose Visible and Enabled values depend on
        /// it.
        /// </summary>
        protected readonly Dictionary<Parameter, List<(BaseParameterControl, MotorFunc.FuncParamItem)>> conditions = new Dictionary<Parameter, List<(BaseParameterControl, MotorFunc.FuncParamItem)>>();
        /// <summary>
        /// Display slot to host panel; this class only reads it, using the same keys as
        /// item.Display in controls.
        /// </summary>
        protected readonly Dictionary<int, Panel> panels = new Dictionary<int, Panel>();

        public MotorFuncExecuteForm()
        {

        }

        public MotorFuncExecuteForm(MotorFunc motorFunc, byte axis = 0, Form associatedForm = null)
        {
            this.axis = axis;
            this.motorFunc = motorFunc;
            this.associatedForm = associatedForm;
            if (this.associatedForm != null)
            {
                Location = this.associatedForm.Location;
            }
        }

        protected void AxisRadioButton_CheckedChanged(object sender, System.EventArgs e)
        {
            RadioButton radioButton = sender as RadioButton;
            // Only a radio button whose Tag holds a boxed byte axis number is handled; any other
            // sender is ignored.
            if (radioButton != null && radioButton.Tag is byte)
            {
                axis = (byte)radioButton.Tag;
                // Refills the panels for the new axis; controls already built for it are reused,
                // not created again.
                InitializeControl();
            }
        }

        protected void InitializeControl()
        {
            this.Text = $"{motorFunc.Name}({AxisExtension.GetAxisName(axis)})";

            // g.Key is the axis and g.Value holds its items.
            foreach (var g in motorFunc.TotalItems[MotorFuncStep.Execute])
            {
                foreach (var item in g.Value)
                {
                    if (!controls.ContainsKey(g.Key)) controls[g.Key] = new Dictionary<int, List<(BaseParameterControl, MotorFunc.FuncParamItem)>>();
                    if (!controls[g.Key].ContainsKey(item.Display)) controls[g.Key][item.Display] = new List<(BaseParameterControl, MotorFunc.FuncParamItem)>();
                    // Skips items that already have a control (matched with ==), so calling this
                    // again adds no duplicate controls, conditions or handlers.
                    if (controls[g.Key][item.Display].Count(p => p.Item2 == item) == 0)
                    {
                        // The label reads as address, name, then range in parentheses.
                        var ctrl = ParameterControlFactory.Create(item.Parameter(), p => $"{((IParameter)item.Parameter()).Address} {((IParameter)item.Parameter()).Name}({item.Parameter().Range})", DockStyle.Top);
                        controls[g.Key][item.Display].Add((ctrl, item));
                        foreach (var c in item.RelatedParameters())
                        {
                            if (!conditions.ContainsKey(c)) conditions[c] = new List<(BaseParameterControl, MotorFunc.FuncParamItem)>();
                            conditions[c].Add((ctrl, item));
                            // Removing before adding keeps one subscription per parameter, even
                            // when several items or repeated calls list it.
                            c.PropertyChanged -= Parameter_PropertyChanged;
                            c.PropertyChanged += Parameter_PropertyChanged;
                        }
                    }
                }
            }
            foreach (var p in panels)
            {
                // Clear detaches the previous axis's controls without disposing them; they stay in
                // controls for reuse.
                p.Value.Controls.Clear();
                if (controls[axis].ContainsKey(p.Key))
                {
                    foreach (var (c, i) in controls[axis][p.Key])
                    {
                        // Fill replaces the Top docking given when the control was created.
                        c.Dock = DockStyle.Fill;
                        c.Visible = i.Visible();
                        c.Enabled = i.Enabled();
                        p.Value.Controls.Add(c);
                    }
                }
            }
        }

        protected override void OnFormClosed(System.Windows.Forms.FormClosedEventArgs e)
        {
            // Unsubscribes so parameters no longer hold this closed form through the handler.
            foreach (var c in conditions.Keys) c.PropertyChanged -= Parameter_PropertyChanged;
            if (this.associatedForm != null && !this.associatedForm.IsDisposed)
            {
                if (this.keepFather)
                {
                    associatedForm.Location = Location;
                    associatedForm.Show();
                }
                else
                {
                    associatedForm.Close();
                }
            }
            base.OnFormClosed(e);
        }
        private void Parameter_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            Parameter parameter = sender as Parameter;
            // BeginInvoke needs a window handle, so changes raised before the handle exists are
            // dropped.
            if (IsHandleCreated)
            {
                // Only EEPValue changes of a watched parameter on the currently shown axis trigger
                // a refresh.
                if (parameter != null && e.PropertyName == nameof(parameter.EEPValue) && ((IParameter)parameter).Axis == axis && conditions.ContainsKey(parameter))
                {
                    // The event may come from a worker thread, so control updates are posted to
                    // the UI thread.
                    BeginInvoke(new System.Action(() =>
                    {
                        conditions[parameter].ForEach(condition =>
                        {
                            condition.Item1.Visible = condition.Item2.Visible();
                            condition.Item1.Enabled = condition.Item2.Enabled();
                        });
                    }));
                }
            }
        }

        protected virtual bool StopFlag { get; set; }

        protected virtual async void btnStart_Click(object sender, System.EventArgs e)
        {
            // Flow: Prepare must return true, then Start's status picks an exit or the polling
            // loop.
            if (await Prepare())
            {
                switch (await Start())
                {
                    case MotorFuncPrepareStatus.Restart:
                        // Finish, not Stop, is used here, so no stop command goes to the drive.
                        Finish(Lang.GetText("Please restart the drive before executing"));
                        return;
                    case MotorFuncPrepareStatus.PointInvalid:
                        Finish(Lang.GetText(motorFunc.Name, Lang.Status.Failed));
                        return;
                    case MotorFuncPrepareStatus.StartFail:
                        Stop(Lang.GetText(motorFunc.Name, Lang.Status.Timeout));
                        return;
                    case MotorFuncPrepareStatus.Succeed:
                        // Clears StopFlag so the loop runs; setting it to true elsewhere ends the
                        // loop with the Cancel message.
                        StopFlag = false;
                        break;
                }
                while (!StopFlag)
                {
                    // Calls motorFunc.Monitor directly, so overriding the Monitor method does not
                    // change this loop.
                    var monitorStatus = await Task.Run(() => motorFunc.Monitor(axis));
                    switch (monitorStatus)
                    {
                        case MotorFuncExecuteStatus.Failed:
                            Stop(Lang.GetText(motorFunc.Name, Lang.Status.Failed));
                            return;
                        case MotorFuncExecuteStatus.Stop:
                            Stop(Lang.GetText(motorFunc.Name, Lang.Status.Timeout));
                            return;
                        case MotorFuncExecuteStatus.Succeed:
                            Stop(Lang.GetText(motorFunc.Name, Lang.Status.Success));
                            return;
                        default:
                            // Any status other than the three terminal ones waits 500 ms and polls
                            // again.
                            await Task.Delay(500);
                            break;
                    }
                }
                Stop(Lang.GetText(motorFunc.Name, Lang.Status.Cancel));
            }
        }

        protected virtual Task<bool> Prepare()
        {
            // The default always proceeds; overrides can return false to skip starting.
            return Task.FromResult(true);
        }

        protected virtual async Task<MotorFuncPrepareStatus> Start()
        {
            // Controls are disabled before the start command runs on a worker thread; Stop or
            // Finish enables them again.
            SetControlStatus(false);
            return await Task.Run(() => motorFunc.Start(axis));
        }

        protected virtual async Task<MotorFuncExecuteStatus> Monitor()
        {
            return await Task.Run(() => motorFunc.Monitor(axis));
        }

        protected virtual async void Stop(string message)
        {
            // Stop sends the stop command to the drive and waits for it before enabling controls
            // and showing the message.
            this.StopFlag = false;
            await Task.Run(() => motorFunc.Stop(axis));
            SetControlStatus(true);
            TaskDialogEx.Info(message);
        }
        protected virtual void Finish(string message)
        {
            this.StopFlag = false;
            SetControlStatus(true);
            TaskDialogEx.Info(message);
        }

        protected virtual void SetControlStatus(bool enabled)
        {

        }

        protected virtual async void btnEEP_Click(object sender, System.EventArgs e)
        {
            var result = await Task.Run(() =>
            {
                // A false result is reported as a timeout.
                return AppService.ParameterTarget.FlushToEEP(axis);
            });
            TaskDialogEx.Info(Lang.GetText("write to eeprom", result ? Lang.Status.Success : Lang.Status.Timeout));
        }

        protected virtual void btnFinish_Click(object sender, System.EventArgs e)
        {
            // Closing with keepFather false also closes the associated form in OnFormClosed.
            this.keepFather = false;
            this.Close();
        }

        protected virtual void btnLastStep_Click(object sender, System.EventArgs e)
        {
            // Closing with keepFather true moves the associated form to this position and shows
            // it.
            this.keepFather = true;
            this.Close();
        }

        protected virtual void ParamsPanel_SizeChanged(object sender, System.EventArgs e)
        {
        }

        protected virtual void ParamsPanel_ControlChanged(object sender, ControlEventArgs e)
        {
            if (sender is Control panel)
            {
                // Hides the panel's container while the panel holds no controls, so empty slots
                // take no space.
                panel.Parent.Visible = panel.Controls.Count > 0;
            }
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle = cp.ExStyle | 0x02000000;
                return cp;
            }
        }
    }
}
