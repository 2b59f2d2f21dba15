/*
 * Leaf member of the mod model tree: a typed value plus a list of attributes. Changing DataType
 * can reset the value, and the Value setter turns any text into True or False for boolean types.
 * SetMemberType reads the Param, Port and Dyn attributes to pick the member kind shown by
 * MemberTypeSelectedItem.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using ModEditor.AddIn;

namespace MCodeConfig
{
    internal sealed class ModMemberModel : ModModelBase
    {
        internal ModMemberModel()
        {
            this.ModType = ModType.Member;
            Attrs = new ObservableCollection<AttrObj>();
            Attrs.CollectionChanged += Attrs_CollectionChanged;
        }

        public ObservableCollection<AttrObj> Attrs { get; set; }
        void Attrs_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only the first new item of an Add is examined. Parent is set only when that
            // attribute's Key is blank; attributes that already have a key keep their existing
            // Parent.
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                AttrObj attrObj = e.NewItems[0] as AttrObj;
                if(attrObj!=null && string.IsNullOrWhiteSpace(attrObj.Key))
                {
                    attrObj.Parent = this;
                }
            }
            OnPropertyChanged("Attrs");
        }

        DataType? dataType;
        public override DataType? DataType
        {
            get 
            { 
                return dataType; 
            }
            // The notification and the validity check run even when the type is unchanged. A value
            // that is not valid for the new type is reset to an empty string.
            set
            {
                if (dataType != value)
                {
                    dataType = value;
                }
                OnPropertyChanged("DataType");
                
                if (!ValueIsValid)
                {
                    Value = string.Empty;
                }
            }
        }
        string value;
        public override string Value
        {
            get 
            { 
                return value; 
            }
            set 
            {
                // Only a real change is processed. For a Bool or Boolean member, "true" becomes
                // "True", while "yes" or an empty string becomes "False", so the DataType setter's
                // reset yields "False" for such members. Other types keep the text as given.
                if (this.value != value)
                {
                    this.value = value;
                    bool result;
                    if (!bool.TryParse(this.value, out result))
                        result = false;
                    if (DataType == MCodeConfig.DataType.Bool || DataType == MCodeConfig.DataType.Boolean)
                        this.value = result.ToString();
                    OnPropertyChanged("Value");
                }
            }
        }

        List<DataType> typeSelect = new List<DataType>() { MCodeConfig.DataType.String, MCodeConfig.DataType.Int, MCodeConfig.DataType.Double, MCodeConfig.DataType.Boolean };
        public List<DataType> TypeSelect
        {
            get
            {
                return typeSelect;
            }
        }

        /// <summary>
        /// Matches the True and False text the Value setter produces for boolean members.
        /// </summary>
        List<string> valueSource = new List<string>() { bool.FalseString, bool.TrueString };
        public List<string> ValueSource 
        {
            get 
            {
                return valueSource;
            }
        }

        public bool HasItems { get;}

        MemberType memberTypeSelectedItem;
        /// <summary>
        /// The member's kind in the mod editor; SetMemberType derives it from the attributes.
        /// </summary>
        public MemberType MemberTypeSelectedItem
        {
            get { return memberTypeSelectedItem; }
            set
            {
                memberTypeSelectedItem = value;
                OnPropertyChanged("MemberTypeSelectedItem");
            }
        }

        /// <summary>
        /// Param=Control or Machine gives a control or machine parameter, Port=In or Out an input or output port,
        /// a Dyn attribute a dynamic member; anything else is a normal member.
        /// </summary>
        internal void SetMemberType()
        {
            // FirstOrDefault with ?. gives null when the attribute is missing. Param is checked
            // before Port, so a member with Param=Control and Port=In counts as a control
            // parameter.
            string param = Attrs.FirstOrDefault(a => a.Key == "Param")?.Value;
            string port = Attrs.FirstOrDefault(a => a.Key == "Port")?.Value;
            MemberTypeEnum type = param == "Control" ? MemberTypeEnum.ControlParameter
                : param == "Machine" ? MemberTypeEnum.MachineParameter
                : port == "In" ? MemberTypeEnum.InPort
                : port == "Out" ? MemberTypeEnum.OutPort
                : Attrs.Any(a => a.Key == "Dyn") ? MemberTypeEnum.Dyn
                : MemberTypeEnum.NormalMember;
            MemberTypeSelectedItem = new MemberType(type);
        }
    }
}
