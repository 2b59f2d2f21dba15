using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace Bravevia.IMotion.UI
{
    /// <summary>
    /// Binds a control property to a path of properties ("Axis.Speed"; "[2]" steps through lists with BindingEx5):
    /// a change anywhere along the path sets the control again, and a change of the control writes the path's end.
    /// </summary>
    public class BindingEx4 : IDisposable
    {
        public object DataSource { get; protected set; }
        public string DataPath { get; protected set; }
        /// <summary>The property of DataSource named by the first step of the path.</summary>
        public PropertyDescriptor PropInfo { get; protected set; }
        /// <summary>The binding of the rest of the path.</summary>
        public BindingEx4 Next { get; protected set; }
        public IBindableComponent Component { get; protected set; }
        public PropertyDescriptor ControlPropInfo { get; protected set; }
        /// <summary>Raised when the value at the end of the path changed.</summary>
        public event EventHandler PopUpValueChanged;

        protected BindingEx4() { }

        public BindingEx4(object dataSource, string dataPath)
        {
            DataSource = dataSource;
            DataPath = dataPath;
            var first = dataPath.Split('.')[0];
            PropInfo = dataSource == null ? null : TypeDescriptor.GetProperties(dataSource).Find(first, false);
            PropInfo?.AddValueChanged(dataSource, OnValueChanged);
            BindNext();
        }

        public BindingEx4(IBindableComponent component, string propertyName, object dataSource, string dataMember) : this(dataSource, dataMember)
        {
            ControlPropInfo = TypeDescriptor.GetProperties(Component = component).Find(propertyName, false);
            ControlPropInfo.AddValueChanged(Component, OnControlValueChanged);
            SetControlValue();
        }

        void BindNext()
        {
            if (DataPath.IndexOf('.') < 0) return;
            var value = GetTempValue();
            if (value == null) return;
            Next = NewInstance(value, DataPath.Substring(DataPath.IndexOf('.') + 1));
            Next.PopUpValueChanged += Next_PopValueChanged;
        }

        protected static BindingEx4 NewInstance(object value, string path) =>
            value is IList list && path.StartsWith("[") ? new BindingEx5(list, path) : new BindingEx4(value, path);

        protected virtual object GetTempValue() => PropInfo?.GetValue(DataSource);

        /// <summary>The value at the end of the path.</summary>
        public object Value => Next != null ? Next.Value : GetTempValue();

        /// <summary>The data changed at this step: the rest of the path is bound again and the change passed up.</summary>
        protected void OnValueChanged(object sender, EventArgs e)
        {
            if (Next != null)
            {
                Next.PopUpValueChanged -= Next_PopValueChanged;
                Next.Dispose();
                Next = null;
                BindNext();
            }
            Next_PopValueChanged(this, e);
        }

        protected void Next_PopValueChanged(object sender, EventArgs e)
        {
            SetControlValue();
            PopUpValueChanged?.Invoke(this, e);
        }

        protected void SetControlValue()
        {
            if (Component == null || ControlPropInfo == null) return;
            var value = Value;
            if (Component is Control c && c.InvokeRequired) c.BeginInvoke(new Action(() => ControlPropInfo.SetValue(Component, value)));
            else ControlPropInfo.SetValue(Component, value);
        }

        /// <summary>The control changed: the value goes to the end of the path.</summary>
        protected void OnControlValueChanged(object sender, EventArgs e) => Write(ControlPropInfo.GetValue(Component));

        void Write(object value)
        {
            if (Next != null) { Next.Write(value); return; }
            if (PropInfo == null || PropInfo.IsReadOnly || Equals(PropInfo.GetValue(DataSource), value)) return;
            PropInfo.SetValue(DataSource, value == null || PropInfo.PropertyType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, PropInfo.PropertyType));
        }

        public virtual void Dispose()
        {
            PropInfo?.RemoveValueChanged(DataSource, OnValueChanged);
            ControlPropInfo?.RemoveValueChanged(Component, OnControlValueChanged);
            Next?.Dispose();
        }
    }
}
