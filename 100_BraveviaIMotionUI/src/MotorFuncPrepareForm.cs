/*
 * Shows the PREPARE-step parameters of a motor function for one servo axis at a time and lets the
 * user run the prepare step. On load it reads the EEP values of those parameters off the UI
 * thread, then builds one control per function parameter item, filed by the item's byte key and
 * display group, and adds one radio button per servo axis. Choosing an axis fills tblParams1 with
 * group 1 and tblParams2 with group 2. EEPValue changes on watched parameters re-evaluate the
 * Visible and Enabled state of dependent controls. The next-step button runs Prepare and either
 * shows a message or opens the frmType form.
 */
using Bravevia.IMotion.Config;
using Bravevia.IMotion.Lib;
using Bravevia.IMotion.Servo;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Bravevia.IMotion.UI
{
    public partial class MotorFuncPrepareForm
        : BusinessForm
    {
        private readonly MotorFunc motorFunc;

        private readonly Type frmType;

        private byte axis = 0;

        /// <summary>
        /// Byte key from TotalItems, then display group, then the control paired with its item.
        /// Radio_CheckedChanged only places groups 1 and 2, so other groups get controls that are
        /// never shown.
        /// </summary>
        private readonly Dictionary<byte, Dictionary<int, List<(BaseParameterControl, MotorFunc.FuncParamItem)>>> controls = new Dictionary<byte, Dictionary<int, List<(BaseParameterControl, MotorFunc.FuncParamItem)>>>();

        /// <summary>
        /// Maps each related parameter to every control whose Visible and Enabled state is computed
        /// from it.
        /// </summary>
        private readonly Dictionary<Parameter, List<(BaseParameterControl, MotorFunc.FuncParamItem)>> conditions = new Dictionary<Parameter, List<(BaseParameterControl, MotorFunc.FuncParamItem)>>();

        public MotorFuncPrepareForm()
        {
            InitializeComponent();

            // Removes any controls placed in the designer, so that only the radio buttons added at
            // runtime remain.
            axesPanel.Controls.Clear();
        }

        public MotorFuncPrepareForm(MotorFunc motorFunc, Type frmType) : this()
        {
            this.motorFunc = motorFunc;

            this.frmType = frmType;

            Text = this.motorFunc.Name;
        }

        private async void MotorFuncPrepareForm_Load(object sender, EventArgs e)
        {
            // Distinct ensures a parameter shared by several items is read only once.
            Parameter[] parameters = motorFunc.TotalItems[MotorFuncStep.PREPARE].SelectMany(p => p.Value.Select(q => q.Parameter())).Distinct().ToArray();

            // The read runs on the thread pool; InitializeControl resumes on the UI thread only
            // after it completes.
            await Task.Run(() => AppService.ParameterTarget.ReadEEPValues(parameters, ExecuteMode.Quick));

            InitializeControl();
        }

        private void InitializeControl()
        {
            foreach (var item in motorFunc.TotalItems[MotorFuncStep.PREPARE])
            {
                foreach (var funcParam in item.Value)
                {
                    BaseParameterControl control = ParameterControlFactory.Create(
                        funcParam.Parameter(),
                        p => $"{funcParam.Parameter().Address} {funcParam.Parameter().Name}({funcParam.Parameter().Range})",
                        DockStyle.Top);

                    if (!controls.ContainsKey(item.Key))
                    {
                        controls[item.Key] = new Dictionary<int, List<(BaseParameterControl, MotorFunc.FuncParamItem)>>();
                    }

                    if (!controls[item.Key].ContainsKey(funcParam.Display))
                    {
                        controls[item.Key][funcParam.Display] = new List<(BaseParameterControl, MotorFunc.FuncParamItem)>();
                    }

                    //带有条件的参数即时变化
                    foreach (Parameter parameter in funcParam.RelatedParameters())
                    {
                        if (!conditions.ContainsKey(parameter))
                        {
                            conditions[parameter] = new List<(BaseParameterControl, MotorFunc.FuncParamItem)>();
                        }
                        conditions[parameter].Add((control, funcParam));

                        // Removing the handler before adding it keeps a single subscription when a
                        // parameter relates to several items.
                        parameter.PropertyChanged -= Parameter_PropertyChanged;
                        parameter.PropertyChanged += Parameter_PropertyChanged;
                    }

                    controls[item.Key][funcParam.Display].Add((control, funcParam));
                }
            }

            foreach (byte item in motorFunc.Driver.ServoAxes)
            {
                var radio = new RadioButton()
                {
                    Text = item.GetAxisName(),
                    Tag = item,
                    ForeColor = System.Drawing.Color.FromArgb(21, 66, 139),
                    AutoSize = true
                };
                radio.CheckedChanged += Radio_CheckedChanged;
                // The handler is attached first, so setting Checked here already fills the tables
                // for the axis equal to the initial axis value of 0.
                radio.Checked = item == axis;
                axesPanel.Controls.Add(radio);
            }
        }

        private void Radio_CheckedChanged(object sender, EventArgs e)
        {
            var radioButton = sender as RadioButton;
            // CheckedChanged fires for the radio being unchecked as well, and only the newly
            // checked one rebuilds the tables.
            if (radioButton.Checked)
            {
                axis = (byte)radioButton.Tag;

                tblParams1.Controls.Clear();
                // Expects controls to hold an entry keyed by every servo axis offered.
                if (controls[axis].ContainsKey(1))
                {
                    foreach (var item in controls[axis][1])
                    {
                        item.Item1.Visible = item.Item2.Visible();
                        item.Item1.Enabled = item.Item2.Enabled();

                        tblParams1.Controls.Add(item.Item1);
                    }
                }

                tblParams2.Controls.Clear();
                if (controls[axis].ContainsKey(2))
                {
                    foreach (var item in controls[axis][2])
                    {
                        // Group 2 controls switch from the factory's Top docking to Fill.
                        item.Item1.Dock = DockStyle.Fill;

                        item.Item1.Visible = item.Item2.Visible();
                        item.Item1.Enabled = item.Item2.Enabled();

                        tblParams2.Controls.Add(item.Item1);
                    }
                }
            }
        }

        private void Parameter_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var parameter = sender as Parameter;
            // IsHandleCreated guards BeginInvoke, which needs a window handle. Only EEPValue
            // changes on the currently shown axis are handled.
            if (IsHandleCreated && parameter != null && e.PropertyName == "EEPValue" && parameter.Axis == axis && conditions.ContainsKey(parameter))
            {
                // BeginInvoke moves the update onto the UI thread, since values can change on
                // worker threads such as the Task.Run calls here.
                BeginInvoke(new Action(() =>
                {
                    tblParams1.SuspendLayout();
                    tblParams2.SuspendLayout();
                    conditions[parameter].ForEach(condition =>
                    {
                        condition.Item1.Visible = condition.Item2.Visible();
                        condition.Item1.Enabled = condition.Item2.Enabled();
                    });
                    tblParams1.ResumeLayout();
                    tblParams2.ResumeLayout();

                    tblParams1.PerformLayout();
                    tblParams2.PerformLayout();
                }));
            }
        }

        private void tblParams_ControlChanged(object sender, ControlEventArgs e)
        {
            var control = sender as Control;
            if (control != null)
            {
                // Hides the surrounding group panel whenever its table holds no controls,
                // including after the Clear calls on an axis switch.
                control.Parent.Visible = control.Controls.Count > 0;
            }
        }

        private async void btnNextStep_Click(object sender, EventArgs e)
        {
            // Prepare runs off the UI thread; its status picks a message or the next form.
            switch (await Task.Run(() => motorFunc.Prepare(axis)))
            {
                case MotorFuncPrepareStatus.READY_REPEAT:
                    TaskDialogEx.Info(Lang.GetFormatText("prepare", Lang.Status.FINISH, motorFunc.Name));
                    break;
                case MotorFuncPrepareStatus.NOT_READY:
                    TaskDialogEx.Info(Lang.GetText("Please restart the drive before executing"));
                    break;
                case MotorFuncPrepareStatus.READY_FIRST:
                    // The next form receives motorFunc, the chosen axis and this form. It opens at
                    // this form's location, and this form is hidden rather than closed.
                    var form = UIHelper.Show(ParentForm, frmType, new object[] { motorFunc, axis, this });
                    form.Location = Location;
                    Hide();
                    break;
                default:
                    break;
            }
              
        }

        /// <summary>
        /// Pinning MinimumSize to the current size stops the table from shrinking later, so it can
        /// only grow.
        /// </summary>
        private void tblParams_SizeChanged(object sender, EventArgs e)
        {
            (sender as Control).MinimumSize = (sender as Control).Size;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Unsubscribes from every watched parameter so that closed forms are no longer called
            // back.
            foreach (Parameter parameter in conditions.Keys)
            {
                parameter.PropertyChanged -= Parameter_PropertyChanged;
            }

            base.OnFormClosed(e);
        }

        /// <summary>
        /// True under design-time license mode or when the process is named devenv; each read logs
        /// the result.
        /// </summary>
        public static bool IsDesingMode
        {
            get
            {
                bool istrue = false;
                if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                    istrue = true;
                else if (Process.GetCurrentProcess().ProcessName == "devenv")
                    istrue = true;
                LogHelper.Info(istrue.ToString());
                return istrue;
            }
        }
    }
}
