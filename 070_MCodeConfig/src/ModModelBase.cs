/*
 * Base model for one configuration block in the editor. It holds the block's name, data type and
 * value, and it raises property-change notifications. Name and value are checked by the validation
 * members, which delegate to ModHelper. Changes to the properties named in NotifyModifyField flag
 * the owning view model as modified, but only when that view model is an
 * NcConfig.Controls.ViewModel. The ValueIsValid and NameIsValid getters store their messages as a
 * side effect, so read the bool before reading the matching message property.
 */
using GalaSoft.MvvmLight.Command;
using ICSharpCode.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Input;

namespace MCodeConfig
{
    internal abstract class ModModelBase : INotifyPropertyChanged, IModModel
    {
        /// <summary>
        /// 父级配置
        /// </summary>
        public IModBranchNode Parent { get; set; }

        /// <summary>
        /// 配置块类型
        /// </summary>
        public ModType ModType { get; internal set; }

        #region Property

        /// <summary>
        /// Backing field for NameNeedUpdate; the Name setter resets it to false.
        /// </summary>
        private bool nameNeedUpdate;

        public bool NameNeedUpdate
        {
            get { return nameNeedUpdate; }
            set { nameNeedUpdate = value; OnPropertyChanged("NameNeedUpdate"); }
        }

        private string name;
        /// <summary>
        /// 名称
        /// </summary>
        public virtual string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                // This runs on every assignment, even when the value is unchanged, so
                // NameNeedUpdate is cleared and notified before any Name notification fires.
                NameNeedUpdate = false;
                if (name != value)
                {
                    name = value;
                    OnPropertyChanged("Name");
                }
            }
        }

        private DataType? dataType;
        /// <summary>
        /// 数据类型
        /// </summary>
        public virtual DataType? DataType
        {
            get
            {
                return dataType;
            }
            set
            {
                if (dataType != value)
                {
                    dataType = value;
                }
                // The notification fires even when the value is unchanged. Because "DataType" is
                // in NotifyModifyField, assigning the same value still marks the view model
                // modified.
                OnPropertyChanged("DataType");
            }
        }

        /// <summary>
        /// 值
        /// </summary>
        public virtual string Value { get; set; }

        /// <summary>
        /// 所属 ViewModel
        /// </summary>
        public object MainViewModel { get; set; }

        public ObjStatus Status { get; set; }

        ICommand onEditBeginCommand;
        public ICommand OnEditBeginCommand
        {
            get
            {

                // The command is created lazily on the first get and reused afterwards. It
                // forwards its parameter to SetBeginEdit unless a setter has replaced it.
                return onEditBeginCommand ?? (onEditBeginCommand = new RelayCommand<object>(obj => SetBeginEdit(obj)));
            }
            set
            {
                onEditBeginCommand = value;
            }
        }

        ICommand onEditorEndCommand;
        public ICommand OnEditorEndCommand
        {
            get
            {
                // Lazily created like OnEditBeginCommand; it forwards its parameter to EditorEnd.
                return onEditorEndCommand ?? (onEditorEndCommand = new RelayCommand<object>(obj => EditorEnd(obj)));
            }
            set
            {
                onEditorEndCommand = value;
            }
        }

        /// <summary>
        /// Written only by the ValueIsValid getter.
        /// </summary>
        private string valueInvalidMessage;
        /// <summary>
        /// 数值无效提示信息
        /// </summary>
        public string ValueInvalidMessage { get { return valueInvalidMessage; } private set { valueInvalidMessage = value; } }

        /// <summary>
        /// 校验值是否有效
        /// </summary>
        public bool ValueIsValid
        {
            get
            {
                string message = string.Empty;
                // Reading this property validates the current Value and overwrites
                // valueInvalidMessage, which becomes an empty string on success.
                var valueIsValid = CheckValueIsValid(this.Value, ref message);
                if (!valueIsValid)
                {
                    this.valueInvalidMessage = message;
                    return valueIsValid;
                }

                this.valueInvalidMessage = string.Empty;
                return valueIsValid;
            }
        }

        /// <summary>
        /// 校验值是否有效
        /// </summary>
        public bool CheckValueIsValid(string value, ref string message)
        {
            bool valueIsValid = true;
            StringBuilder strmessage = new StringBuilder();
            // A null, empty or whitespace value counts as valid without consulting ModHelper, and
            // the message stays empty.
            if (!string.IsNullOrWhiteSpace(value))
            {
                if (!ModHelper.Instance.CheckValueIsValid(value, this))
                {
                    valueIsValid = false;
                    strmessage.AppendLine(ResourceService.GetString("NcConfig.ModEditor.ModCheck.ModValueIsInvalid"));
                }
            }
            // Trim strips the trailing newline that AppendLine adds.
            message = strmessage.ToString().Trim();

            return valueIsValid;
        }

        private string nameInvalidMessage;
        /// <summary>
        /// 名称无效提示信息
        /// </summary>
        public string NameInvalidMessage { get { return nameInvalidMessage; } private set { nameInvalidMessage = value; } }

        /// <summary>
        /// 名称是否有效
        /// </summary>
        public bool NameIsValid
        {
            get
            {
                string message = string.Empty;
                // Like ValueIsValid, this getter refreshes nameInvalidMessage on each read.
                var nameIsValid = CheckNameIsValid(this.Name, ref message);
                if (!nameIsValid)
                {
                    this.nameInvalidMessage = message;
                    return nameIsValid;
                }

                this.nameInvalidMessage = string.Empty;
                return nameIsValid;
            }
        }

        /// <summary>
        /// 校验名称是否有效
        /// </summary>
        public bool CheckNameIsValid(string name, ref string message)
        {
            bool nameIsValid = true;
            StringBuilder strmessage = new StringBuilder();
            // The checks run in order and stop at the first failure, so at most one message is
            // produced. First the name must not be blank. An Index block then needs an integer
            // name: "12" passes and "a1" fails. Any other type needs ModHelper.XmlKeyIsEffective
            // to pass. Last comes ModHelper's duplicate check.
            if (string.IsNullOrWhiteSpace(name))
            {
                nameIsValid = false;
                strmessage.AppendLine(ResourceService.GetString("NcConfig.ModEditor.ModCheck.ModNameNotNull"));
            }
            else
            {
                int index;
                // This uses the DataType property rather than the field, so a subclass override of
                // DataType decides which branch is taken.
                if (this.DataType == MCodeConfig.DataType.Index && !int.TryParse(name, out index))
                {
                    nameIsValid = false;
                    strmessage.AppendLine(ResourceService.GetString("NcConfig.ModEditor.ModCheck.ModNameMustNumberWhenIndex"));
                }
                else
                {
                    if (this.DataType != MCodeConfig.DataType.Index && !ModHelper.Instance.XmlKeyIsEffective(name))
                    {
                        nameIsValid = false;
                        strmessage.Append(ResourceService.GetString("NcConfig.ModEditor.ModCheck.NameNotEffective"));
                    }
                    else
                    {
                        if (!ModHelper.Instance.CheckNameIsValid(name, this))
                        {
                            nameIsValid = false;
                            strmessage.AppendLine(ResourceService.GetString("NcConfig.ModEditor.ModCheck.ModNameRepeat"));
                        }
                    }
                }
            }
            message = strmessage.ToString().Trim();

            return nameIsValid;
        }

        #endregion

        /// <summary>
        /// Property names whose change notification marks the view model modified. NameNeedUpdate
        /// is not listed, so toggling it does not set IsModified. The list is mutable, so instances
        /// can add names.
        /// </summary>
        internal List<string> NotifyModifyField { get; set; } = new List<string>() { "Name", "Value", "DataType", "ModType" };

        internal void SetModified()
        {
            if (this.MainViewModel != null)
            {
                // Any other MainViewModel type is ignored, and no modified flag is set.
                if (this.MainViewModel is NcConfig.Controls.ViewModel mod)
                {
                    mod.IsModified = true;
                }
            }
        }

        internal void SetBeginEdit(object sender)
        {
        }

        internal void EditorEnd(object sender)
        {
        }


        #region 接口

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string name)
        {
            // IsModified is set before PropertyChanged is raised, so handlers already see the view
            // model as modified.
            if (NotifyModifyField.Contains(name))
            {
                SetModified();
            }

            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        #endregion
    }
}
