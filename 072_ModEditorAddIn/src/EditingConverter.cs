/*
 * Groups the controls of one grid cell and decides which of them edits that cell. The multi-value
 * converter builds a collection from the bound values: the IModModel, the display TextBlock chosen
 * by the converter parameter, and the first TextBox and first ComboBox. GetEditorContainer picks
 * the editor from the TextBlock's name and the model's ModType or DataType. BeginEdit hides the
 * TextBlock, then shows and focuses that editor. ExitEdit refuses to end while a drop-down is open
 * or the editor has validation errors; otherwise it shows the TextBlock again and collapses both
 * inputs.
 */
using System;
using System.Dynamic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace ModEditor.AddIn
{
    /// <summary>
    /// 单元格编辑视图集合。
    /// </summary>
    public class EditingControlCollection
    {
        /// <summary>
        /// These are the expected names of the display TextBlocks; the name of DisplayContainer
        /// selects the column rule in GetEditorContainer.
        /// </summary>
        private const string NAME_SHOW = "nameShow";
        private const string DATATYPE_SHOW = "dataTypeShow";
        private const string MODTYPE_SHOW = "modTypeShow";
        private const string VALUE_SHOW = "valueShow";
        private const string MODMEMBERTYPE_SHOW = "modMemberTypeShow";

        internal EditingControlCollection()
        {
        }

        /// <summary>
        /// sender is the converter parameter. When it is null or blank the first TextBlock is
        /// taken; otherwise only a TextBlock whose Name equals it. Each control slot keeps its
        /// first match. ModModel is overwritten on every match, so the last IModModel in the array
        /// wins.
        /// </summary>
        public EditingControlCollection(object[] paramters, object sender)
        {
            string name = sender?.ToString();

            foreach (var item in paramters)
            {
                if (item is IModModel m)
                {
                    this.ModModel = m;
                    continue;
                }

                if (null == this.DisplayContainer)
                {
                    if (item is TextBlock tb)
                    {
                        if (string.IsNullOrWhiteSpace(name) || tb.Name.Equals(name))
                        {
                            this.DisplayContainer = tb;
                            continue;
                        }
                    }
                }

                if (null == this.TextBoxContainer)
                {
                    if (item is TextBox txt)
                    {
                        this.TextBoxContainer = txt;
                        continue;
                    }
                }

                if (null == this.ComboBoxContainer)
                {
                    if (item is ComboBox cmb)
                    {
                        this.ComboBoxContainer = cmb;
                        continue;
                    }
                }
            }
        }

        /// <summary>
        /// <see cref="IModModel"/>类型对象。
        /// </summary>
        public IModModel ModModel
        {
            get;
            set;
        }

        /// <summary>
        /// True only when the chosen editor is a DependencyObject that carries WPF validation
        /// errors; a null editor counts as having no error.
        /// </summary>
        internal bool EditingHasError
        {
            get
            {
                if (EditorContainer is DependencyObject dobj && Validation.GetErrors(dobj).Count > 0)
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// 获取正在编辑的控件
        /// </summary>
        public object EditorContainer
        {
            get
            {
                return this.GetEditorContainer();
            }
        }

        /// <summary>
        /// Requires DisplayContainer to be set, and also ModModel for the data-type and member-type
        /// columns. Returns null when no rule applies, for example for a TextBlock with any other
        /// name.
        /// </summary>
        internal object GetEditorContainer()
        {
            var columnName = this.DisplayContainer.Name;
            object editor = null;

            switch (columnName)
            {
                case NAME_SHOW:
                    editor = this.TextBoxContainer;
                    break;
                case MODTYPE_SHOW:
                    editor = this.DisplayContainer;
                    break;
                case DATATYPE_SHOW:
                    // Properties rows show the data type read-only, so the TextBlock itself is
                    // returned as the editor.
                    if (this.ModModel.ModType == ModType.Properties)
                    {
                        editor = this.DisplayContainer;
                        break;
                    }

                    // An editor is chosen only when exactly one of the two inputs is present; with
                    // both or neither, editor stays null.
                    if (null == this.TextBoxContainer && this.ComboBoxContainer != null)
                    {
                        editor = this.ComboBoxContainer;
                    }
                    else if (this.TextBoxContainer != null && null == this.ComboBoxContainer)
                    {
                        editor = this.TextBoxContainer;
                    }
                    break;
                case VALUE_SHOW:
                    // The value column needs both inputs and a model. The DataType then decides:
                    // Double gets the TextBox, Bool gets the ComboBox, and an unlisted type falls
                    // back to the read-only TextBlock.
                    if (null == this.TextBoxContainer || null == this.ComboBoxContainer || null == this.ModModel)
                    {
                        break;
                    }

                    switch (this.ModModel.DataType)
                    {
                        case DataType.Double:
                        case DataType.Int:
                        case DataType.String:
                            {
                                editor = this.TextBoxContainer;
                            }
                            break;
                        case DataType.Bool:
                        case DataType.Boolean:
                            {
                                editor = this.ComboBoxContainer;
                            }
                            break;
                        default:
                            editor = this.DisplayContainer;
                            break;
                    }
                    break;
                case MODMEMBERTYPE_SHOW:
                    // Only Member rows can change their member type, and only through a ComboBox
                    // when no TextBox is present; in every other Member case, editor stays null.
                    if (this.ModModel.ModType != ModType.Member)
                    {
                        editor = this.DisplayContainer;
                        break;
                    }

                    if (null == this.TextBoxContainer && this.ComboBoxContainer != null)
                    {
                        editor = this.ComboBoxContainer;
                    }
                    break;
                default:
                    break;
            }

            return editor;            
        }

        public TextBlock DisplayContainer
        {
            get;
            set;
        }

        public TextBox TextBoxContainer
        {
            get;
            set;
        }

        public ComboBox ComboBoxContainer
        {
            get;
            set;
        }

        /// <summary>
        /// EditorContainer is recomputed on every access. When it is the TextBlock itself, the cell
        /// is read-only, and the call instead toggles IsExpanded on a branch node.
        /// </summary>
        internal void BeginEdit()
        {
            var display = this.DisplayContainer;
            if (null != display)
            {
                if (this.DisplayContainer != this.EditorContainer)
                {
                    display.Visibility = Visibility.Collapsed;
                }
                else
                {
                    if (this.ModModel is IModBranchNode branch)
                    {
                        branch.IsExpanded = !branch.IsExpanded;
                    }
                }
            }

            // A TextBlock is not a Control, so read-only cells skip showing and focusing.
            if (this.EditorContainer is Control ctrl)
            {
                ctrl.Visibility = Visibility.Visible;
                ctrl.Focus();

                if (ctrl is TextBox txt)
                {
                    // Setting SelectionStart to the text length places the caret after the last
                    // character.
                    txt.SelectionStart = txt.Text.Length;
                }
            }            
        }

        /// <summary>
        /// Returns false and leaves the edit controls visible while a combobox list is open or
        /// validation fails; true means the display state has been restored.
        /// </summary>
        internal bool ExitEdit()
        {
            if (this.EditorContainer is ComboBox cmbbox && cmbbox.IsDropDownOpen)
            {
                return false;
            }

            if (this.EditingHasError)
            {
                return false;
            }

            if (this.DisplayContainer is TextBlock display)
            {
                display.Visibility = Visibility.Visible;
            }

            if (this.TextBoxContainer != null)
            {
                this.TextBoxContainer.Visibility = Visibility.Collapsed;
            }

            if (this.ComboBoxContainer != null)
            {
                this.ComboBoxContainer.Visibility = Visibility.Collapsed;
            }

            return true;
        }        
    }
    
    /// <summary>
    /// 根据具体情况将传入的数组组合成一个<see cref="EditingControlCollection"/>类型对象.
    /// </summary>
    public sealed class EditingConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {            
            return new EditingControlCollection(values, parameter);            
        }

        /// <summary>
        /// Only one-way conversion is supported; null returns nothing to the bound sources.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
