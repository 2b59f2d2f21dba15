/*
 * Shows motion-control axis settings as a grid with one row per axis property and one column per
 * axis. The columns depend on how many axes exist and what they are named, so the class generates
 * C# source for an AxisPropertyItem type at runtime, compiles it in memory and creates one
 * instance per entry of the property dictionary. Each instance reads its values by reflection from
 * the shared Axes object. A shared timer, hooked in by AddTimerTick, calls each item's Update so
 * the bindings re-read every axis column.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Bravevia.Phoenix.MotionControl.Core;
using System.CodeDom.Compiler;
using System.Reflection;
using Bravevia.Phoenix.Framework;
using Microsoft.CSharp;

namespace Diagnosis.ViewModel
{
    public class MotionControlViewModel : BaseViewModel
    {
        private Axes axes = null;
        private Dictionary<string, string> bindingPropertiesDic = new Dictionary<string, string>();
        private System.Collections.ObjectModel.ObservableCollection<object> axisDataSource = null;
        public System.Collections.ObjectModel.ObservableCollection<object> AxisDataSource
        {
            get
            {
                return axisDataSource;
            }
            set
            {
                this.axisDataSource = value;
                this.NotifyPropertyChanged("AxisDataSource");
            }
        }

        public MotionControlViewModel() 
        {
            // A null result is allowed here, and it leaves AxisDataSource empty because
            // GetAxisBindingSource then skips compilation.
            this.axes = (Axes)CNC.GetObject("Phoenix.G.Axes");
            this.bindingPropertiesDic = this.GetRequiredProperties();
            this.ShowAxisData(this.GetAxisBindingSource());
        }

        /// <summary>
        /// Each call adds another subscription, so pair every call with DeleteTimerTick to avoid
        /// duplicate refreshes and to stop the timer from keeping this view model alive.
        /// </summary>
        public void AddTimerTick()
        {
            Util.GeneralTimer.Instance.Tick += this.RefreshAxisData;
        }

        public void DeleteTimerTick()
        {
            Util.GeneralTimer.Instance.Tick -= this.RefreshAxisData;
        }

        private void ShowAxisData(List<object> axisDatas)
        {
            this.AxisDataSource = new System.Collections.ObjectModel.ObservableCollection<object>(axisDatas);
        }

        /// <summary>
        /// Keys are axis property names that the generated getters look up by reflection, so each
        /// one must name a public property on the axis objects; values are the row labels exposed
        /// as PropertyName.
        /// </summary>
        private Dictionary<string, string> GetRequiredProperties()
        {
            return new Dictionary<string, string>()
            {
            { "Index","轴索引号"},
            { "GroupIndex","分组索引"},
            { "EncoderType","编码器类型"},
            { "PerPulse","脉冲当量"},
            { "CommandPPR","每圈命令脉冲数"},
            { "ReducerRatioNum","机械减速分子"},
            { "ReducerRatioDen","机械减速比分母"},
            { "BackLash","反向间隙--单位（mm）"},
            { "EncoderPPR","每圈编码器脉冲数"},
            { "IsCheckLimit","是否检查限位"},
            { "UpperLimit","工作台行程上限"},
            { "LowerLimit","工作台行程下限"},
            { "ActiveUpperLimit","活动行程上限"},
            {"ActiveLowerLimit","活动行程下限"},
            { "IsUpperSoftLimit","轴正向软限位状态"},
           { "IsLowerSoftLimit","轴负向软限位状态"},
            { "IsUpperHardLimit","轴正向硬限位状态"},
            {"IsLowerHardLimit","轴负向硬限位状态"},
            {"Velocity","当前进给速度"},
            {"MaxVelocity","最大速度"},
            { "DeviceMaxVelocity","硬件支持的最大速度"},
            {"MaxPpc","周期最大脉冲数"},
            { "Position","机械坐标"},
            {"FeedBackPulse","反馈脉冲"},
            { "SimuPosition","仿真坐标"},
            { "Feedback","反馈坐标"},
            { "RotateMode","电机旋转模式"},
            { "BaseAbsPulse","基准脉冲数"},
            { "IsBasePulseValid","当前基准脉冲数是否有效"},
            { "Activated","物理轴的激活状态"},
            {"SafeAxis","是否是安全轴"},
            { "IsHomed","回机械原点标识"},
            { "HomePosition","原点位置"},
            { "CommMode","伺服轴通讯类型"},
            { "ThreadPitch","丝杠螺距"},
            { "EncodeDigit","编码器位数"},
            { "GearRatioNum","电子齿轮比分子"},
            { "GearRatioDen","电子齿轮比分母"}
        };
        }

        private List<object> GetAxisBindingSource()
        {
            List<object> bindings = new List<object>();
            if (this.axes != null)
            {
                // Compiled once per call and shared by all rows; a compile error throws out of the
                // constructor.
                CompilerResults cr = this.DynamicCompile();

                foreach (KeyValuePair<string, string> kvp in this.bindingPropertiesDic)
                {
                    // Arguments follow the generated constructor's order (axes, label, property
                    // name), so the dictionary value becomes the label and the key selects the
                    // property to read.
                    object item = cr.CompiledAssembly.CreateInstance("Diagnosis.ViewModel.AxisPropertyItem",
                        true, BindingFlags.Default, null, new object[] { this.axes, kvp.Value,kvp.Key }, null, null);
                    bindings.Add(item);
                }
            }

            return bindings;
        }

        private CompilerResults DynamicCompile()
        {
            CSharpCodeProvider cSharpCodeProvider = new CSharpCodeProvider();
            CompilerParameters compilerParameters = new CompilerParameters();
            compilerParameters.ReferencedAssemblies.Add("System.dll");
            compilerParameters.ReferencedAssemblies.Add("System.Core.dll");
            compilerParameters.ReferencedAssemblies.Add("Bravevia.Phoenix.MotionControl.Core.dll");
            compilerParameters.ReferencedAssemblies.Add("Bravevia.Phoenix.Framework.dll");
            // References are given by file name and resolved by the compiler; the generated type
            // exists only in the in-memory assembly.
            compilerParameters.GenerateInMemory = true;
            CompilerResults cr = cSharpCodeProvider.CompileAssemblyFromSource(compilerParameters, new string[] { GetClassString() });
            if (cr.Errors.HasErrors)
                throw new Exception("Compile failed, please check dynamic compile.");
            return cr;
        }

        /// <summary>
        /// Statements are appended without line breaks, which C# accepts. Each axis adds one object
        /// property named after its module Name and one NotifyPropertyChanged call in Update, so
        /// axes named X and Y produce properties X and Y, and Update raises X and then Y. Axis
        /// names must therefore be unique, valid identifiers, or the compile fails.
        /// </summary>
        private string GetClassString()
        {
            StringBuilder classSb = new StringBuilder();
            classSb.Append("using System.Collections.Generic;");
            classSb.Append("using System.ComponentModel;");
            classSb.Append("using System.Reflection;");
            classSb.Append("using System.Reflection;");
            classSb.Append("using Bravevia.Phoenix.MotionControl.Core;");
            classSb.Append("namespace Diagnosis.ViewModel");
            classSb.Append("{");
            classSb.Append("public class AxisPropertyItem : INotifyPropertyChanged");
            classSb.Append("{");
            
            classSb.Append("     Axes axes;");
            classSb.Append("     string propertyKeyName;");
            classSb.Append("public AxisPropertyItem(Axes axes, string propertyName, string propertyKeyName)");
            classSb.Append("{");
            classSb.Append("     this.axes = axes;");
            classSb.Append("     this.propertyKeyName = propertyKeyName;");
            classSb.Append("     this.PropertyName = propertyName;");
            classSb.Append("}");

            classSb.Append("public event PropertyChangedEventHandler PropertyChanged;");

            classSb.Append("public string PropertyName { get; private set; }");

            classSb.Append("private void NotifyPropertyChanged(string propertyName)");
            classSb.Append("{");
            classSb.Append("if (PropertyChanged != null)");
            classSb.Append("     PropertyChanged(this, new PropertyChangedEventArgs(propertyName));");
            classSb.Append("}");

            classSb.Append("public void Update()");
            classSb.Append("{");
            // Update raises a change for every axis column, so one call refreshes the whole row.
            for (int i = 0; i < this.axes.Length; i++)
            {
                classSb.Append(string.Format("     NotifyPropertyChanged(\"{0}\");", ((ModuleBase)this.axes[i]).Name));
            }
            classSb.Append("}");

            for (int i = 0; i < this.axes.Length; i++)
            {
                classSb.Append(string.Format("public object {0}", ((ModuleBase)this.axes[i]).Name));
                classSb.Append("{");
                classSb.Append("    get{ ");
                // The getter indexes axes by each axis's Index value, not by the loop position, so
                // Index must be a valid argument for the Axes indexer; propertyKeyName is resolved
                // again on every read.
                classSb.Append(string.Format("return axes[{0}].GetType().GetProperty(propertyKeyName).GetValue(axes[{0}], null); ", this.axes[i].Index));
                classSb.Append("         }");
                classSb.Append("}");

            }
            
            
            classSb.Append("  }");
            classSb.Append("}");

            return classSb.ToString();
        }

        /// <summary>
        /// Reflection is needed because AxisPropertyItem exists only in the runtime-compiled
        /// assembly; the null check skips any object without an Update method.
        /// </summary>
        private void RefreshAxisData(object sender, System.EventArgs e)
        {
            foreach (object axisDataItem in this.axisDataSource)
            {
                var method = axisDataItem.GetType().GetMethod("Update");
                if (method != null)
                {
                    method.Invoke(axisDataItem, null);
                }
            }
        }
    }
}
