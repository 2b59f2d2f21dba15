/*
 * Binds a named property or field of the source object, found by reflection among public and
 * non-public instance members, as one link in a chain of binding models. A property wins over a
 * field of the same name, and only a property gets change notification, through its
 * PropertyDescriptor. On a change, the value goes to NextModel or, with none, to Bubble. SetValue
 * converts and writes the incoming value under the IsSetting guard.
 */
using Newtonsoft.Json;
using System;
using System.Reflection;
using System.ComponentModel;
using System.Windows.Forms;

namespace Bravevia.IMotion.UI
{
    public class ObjectBindingModel : BaseBindingModel
    {
        public bool IsProperty { get; private set; } = false;
        public PropertyDescriptor PropertyDescriptor { get; private set; } = null;
        public FieldInfo FieldInfo { get; private set; } = null;
        public override void Init()
        {
            // With a null Source, an empty Member or no matching member, neither
            // PropertyDescriptor nor FieldInfo is set. GetValue then returns null and SetValue
            // does nothing.
            if (Source != null && !string.IsNullOrEmpty(Member))
            {
                BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
                PropertyInfo prop = Type.GetProperty(Member, flags);
                if (prop != null)
                {
                    IsProperty = true;
                    // The descriptor is kept so that AddValueChanged can call PropertyValueChanged
                    // when this property's value changes on Source.
                    PropertyDescriptor = TypeDescriptor.CreateProperty(Type, prop.Name, prop.PropertyType);
                    PropertyDescriptor.AddValueChanged(Source, PropertyValueChanged);
                }
                else
                {
                    FieldInfo field = Type.GetField(Member, flags);
                    if (field != null)
                    {
                        IsProperty = false;
                        FieldInfo = field;
                    }
                }
            }
        }
        public override object GetValue()
        {
            if (Source != null)
            {
                if (IsProperty && PropertyDescriptor != null) return PropertyDescriptor.GetValue(Source);
                if (!IsProperty && FieldInfo != null) return FieldInfo.GetValue(Source);
            }
            return null;
        }
        public override void SetValue(object value)
        {
            if (!IsSetting && Source != null && (PropertyDescriptor != null || FieldInfo != null))
            {
                IsSetting = true;
                try
                {
                if (IsProperty && PropertyDescriptor != null)
                {
                    // For an int property, the string "42" becomes 42. An unconvertible value
                    // throws, and the finally block still clears IsSetting.
                    object v = Convert.ChangeType(value, PropertyDescriptor.PropertyType);
                    PropertyDescriptor.SetValue(Source, v);
                }
                if (!IsProperty && FieldInfo != null)
                {
                    object v = Convert.ChangeType(value, FieldInfo.FieldType);
                    FieldInfo.SetValue(Source, v);
                }
                }
                finally
                {
                    IsSetting = false;
                }
            }
        }
        private void PropertyValueChanged(object sender,EventArgs e)
        {
            if (!IsSetting)
            {
                IsSetting = true;
                object value = GetValue();
                if (NextModel != null)
                {
                    NextModel.SetSource(value);
                }
                else
                {
                    Bubble(value);
                }
                IsSetting = false;
            }
        }
        public override void Dispose()
        {
            if (NextModel != null) NextModel.Dispose();
            // Only a property binding registered a value-changed handler, so a field binding has
            // nothing to remove.
            if (Source != null && PropertyDescriptor != null)
            {
                PropertyDescriptor.RemoveValueChanged(Source, PropertyValueChanged);
            }
        }
    }
}
