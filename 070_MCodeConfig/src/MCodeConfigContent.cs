/*
 * Provides the dialog for creating or editing one user-defined M code: a Lua program editor, a
 * grid of module settings and a number box. Typing a number reloads the description and program
 * from the matching record in MCodeManager.Instance.MCodeAdds, or fills in a template. Saving
 * persists the module settings, checks the number and the program's first line, and writes the
 * program to <number>.lua under the user-define folder. It then inserts or replaces the record,
 * saves the record file and flags MCodeViewModel as modified. A lazily built attribute type list
 * and a nullable int converter support the bindings.
 */
using ICSharpCode.AvalonEdit.AddIn;
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Documents;

namespace MCodeConfig
{
    public class DataTypeViewModel
    {
        /// <summary>
        /// Stays null until first read; after that the same list is returned, so items added to the
        /// add-in tree later are not picked up.
        /// </summary>
        private static List<string> attrTypeList;
        /// <summary>
        /// 查询属性类型列表
        /// </summary>
        public static List<string> AttrTypeList
        {
            get
            {
                if (attrTypeList == null)
                {
                    attrTypeList = new List<string>();
                    // Collects the string items registered under /ModEditor/AttrTypes, in tree
                    // order.
                    var sections = AddInTree.BuildItems<string>("/ModEditor/AttrTypes", "AttrType", true);
                    foreach (var sec in sections)
                    {
                        attrTypeList.Add(sec);
                    }
                }
                return attrTypeList;
            }
        }
    }

    /// <summary>
    /// Maps a nullable int to text and back, so a bound cell can show and accept empty.
    /// </summary>
    public class NullableIntToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                // Null shows as empty text instead of throwing on ToString.
                return "";
            }
            return value.ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string newValue = value as string;
            if (string.IsNullOrEmpty(newValue))
            {
                // Clearing the text sets the bound value to null.
                return null;
            }
            int result = 0;
            // The TryParse result is ignored, so text that is not a number, such as "12a", comes
            // back as 0.
            int.TryParse(newValue, out result);
            return result;
        }
    }

    /// <summary>
    /// MCodeAdd.xaml 的交互逻辑
    /// </summary>
    public partial class MCodeAdd : Window
    {
        private MCodeViewContent viewContent;
        private CodeEditor codeEditor;
        /// <summary>
        /// Reused for the notes text and cleared on each window load.
        /// </summary>
        private System.Text.StringBuilder notes = new System.Text.StringBuilder();
        public MCodeAdd(string filePath)
        {
            this.InitializeComponent();
            // Reuses the opened file for this path if one exists; the view content's Control
            // becomes the embedded editor.
            viewContent = new MCodeViewContent(SD.FileService.GetOrCreateOpenedFile(filePath), null);
            codeEditor = (viewContent).Control as ICSharpCode.AvalonEdit.AddIn.CodeEditor;
            this.gdMCodeNcprg.Children.Add(codeEditor);
            // 数据绑定
            this.dgMCodes.ItemsSource = MCodeManager.Instance.MCodeMods;
        }

        /// <summary>
        /// 关闭按钮
        /// </summary>
        private void btn_Close_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Module settings are reloaded every time the window loads, before the notes are
            // shown.
            MCodeManager.Instance.LoadMod();
            /*描述信息*/
            notes.Clear();
            notes.AppendLine(ResourceService.GetString("NcConfigAddins.MCodeConfig.Notes"));
            notes.AppendLine(ResourceService.GetString("NcConfigAddins.MCodeConfig.DataTypeDesc"));
            notes.AppendLine(ResourceService.GetString("NcConfigAddins.MCodeConfig.ClassifyDesc"));
            notes.AppendLine(ResourceService.GetString("NcConfigAddins.MCodeConfig.PermissionsDesc"));
            notes.AppendLine(ResourceService.GetString("NcConfigAddins.MCodeConfig.AddressingDesc"));
            notes.AppendLine(ResourceService.GetString("NcConfigAddins.MCodeConfig.MCodeProgDesc"));
            this.tb_Notes.Text = notes.ToString();
        }

        /// <summary>
        /// Module settings are persisted first, so they are saved even when the M code checks below
        /// reject the input.
        /// </summary>
        private void btn_Save_Click(object sender, RoutedEventArgs e)
        {
            //保存mod设置
            MCodeManager.Instance.CopyUserDefineToc();
            MCodeManager.Instance.SaveMod();
            MCodeManager.Instance.ModView.Save();
            //保存M代码
            //判断M代码不能为重
            int tMCodeName = 0;
            // Text that does not parse leaves 0, which the empty check below rejects.
            int.TryParse(tbMCodeName.Text, out tMCodeName);
            // Numbers already used by default or OEM bindings are refused. A number already in
            // MCodeAdds passes here and replaces that record further down.
            if (MCodeViewModel.Instance.DefaultAndOemConfigBindings.ContainsKey(tMCodeName))
            {
                MessageBox.Show(ResourceService.GetString("NcConfigAddins.MCodeConfig.MCodeExist"), "NcConfig", MessageBoxButton.OK, MessageBoxImage.Warning);
                tbMCodeName.Focus();
                return;
            }
            //判断是否为空
            if (String.IsNullOrEmpty(tbMCodeName.Text) || tMCodeName == 0)
            {
                MessageBox.Show(ResourceService.GetString("NcConfigAddins.MCodeConfig.MCodeCanntEmpty"), "NcConfig", MessageBoxButton.OK, MessageBoxImage.Warning);
                tbMCodeName.Focus();
                return;
            }
            // Split on '\n' only, so with CRLF text each line keeps its trailing '\r'.
            string[] strArray = codeEditor.Document.Text.Split('\n');
            // The first line must declare the function, as in "M100 = function()".
            if (String.IsNullOrEmpty(codeEditor.Document.Text) || strArray.Length < 1 || !strArray[0].Contains("function"))
            {
                MessageBox.Show(ResourceService.GetString("NcConfigAddins.MCodeConfig.ProgFirstFunName"), "NcConfig", MessageBoxButton.OK, MessageBoxImage.Warning);
                codeEditor.Focus();
                return;
            }
            // The file name is the trimmed number text, so " 100 " gives "100.lua".
            string destPath = System.IO.Path.Combine(MCodeManager.Instance.UsersDefineDestPath, tbMCodeName.Text.Trim() + ".lua");
            // Trailing line breaks are dropped before writing; LoadMCode trims the same way when
            // reading back.
            MCodeManager.Instance.WriteFile(destPath, codeEditor.Document.Text.TrimEnd('\r', '\n'));

            //替换旧的记录
            MCodeAddViewModel aAdd = new MCodeAddViewModel();
            aAdd.MCodeName = tMCodeName;
            aAdd.MCodeDescribe = tbMCodeDescribe.Text.Trim();
            aAdd.MCodePath = destPath;
            int index = -1;
            // The Lua name is the text left of the first '='. "M100 = function()" gives
            // "UsersMCode.M100". Without '=', MCodeValue is not set.
            if (strArray.Length >= 1 && strArray[0].Contains("function"))
            {
                string[] tempStr = strArray[0].Split('=');
                if (tempStr.Length > 1)
                {
                    aAdd.MCodeValue = "UsersMCode." + tempStr[0].Trim();
                }
            }
            // No break, so if several records share the number, the last one is replaced.
            for (int i = 0; i < MCodeManager.Instance.MCodeAdds.Count; i++)
            {
                if (MCodeManager.Instance.MCodeAdds[i].MCodeName == aAdd.MCodeName)
                {
                    index = i;
                }
            }
            if (index == -1)
            {
                //添加记录
                MCodeManager.Instance.MCodeAdds.Add(aAdd);
            }
            else
            {
                // Replacing in place keeps the record's position in the grid.
                MCodeManager.Instance.MCodeAdds[index] = aAdd;
            }
            MCodeManager.Instance.SaveMCodeFile();
            MCodeViewModel.Instance.IsModified = true;
            // Parsed after the record file is saved, so it sees the newly written program text.
            MCodeManager.Instance.ParseDocument(codeEditor.Document.Text);
            this.Close();
        }

        /// <summary>
        /// Matches records by comparing the number as text, trimmed and case-insensitive. Returns
        /// on the first match whose file exists. A match whose file is missing keeps its
        /// description but gets the template below.
        /// </summary>
        public void LoadMCode()
        {
            // The default description is "M" plus the number, e.g. "M100".
            tbMCodeDescribe.Text = "M" + tbMCodeName.Text.Trim();
            bool isLoad = false;
            foreach (var item in MCodeManager.Instance.MCodeAdds)
            {
                if (item.MCodeName.ToString().ToLower().Equals(tbMCodeName.Text.Trim().ToLower()))
                {
                    tbMCodeDescribe.Text = item.MCodeDescribe;
                    if (File.Exists(item.MCodePath))
                    {
                        string strCode = File.ReadAllText(item.MCodePath);
                        codeEditor.Document.Text = strCode.TrimEnd('\r', '\n');
                        isLoad = true;
                        return;
                    }
                }
            }
            if (!isLoad && !string.IsNullOrEmpty(tbMCodeName.Text))
            {
                // Template for a new number, e.g. "M12 = function()\r\nend", which passes the
                // first-line check on save.
                codeEditor.Document.Text = "M" + tbMCodeName.Text.Trim() + " = function()\r\nend";
            }
            else
            {
                // An empty number box leaves the editor empty.
                codeEditor.Document.Text = String.Empty;
            }
        }

        private void btn_Add_Click(object sender, RoutedEventArgs e)
        {
            MCodeModViewModel modMCode = new MCodeModViewModel();
            modMCode.DefaultV = "False";
            // The addressing label uses the row count before adding, so a list of three rows gets
            // "D3".
            modMCode.Addressing = "D" + MCodeManager.Instance.MCodeMods.Count.ToString();
            MCodeManager.Instance.MCodeMods.Add(modMCode);
        }

        private void btn_Delete_Click(object sender, RoutedEventArgs e)
        {
            // Removes only when a row is selected and its index is within the list.
            if (dgMCodes.SelectedIndex >= 0 && MCodeManager.Instance.MCodeMods.Count > 0 && dgMCodes.SelectedIndex < MCodeManager.Instance.MCodeMods.Count)
            {
                MCodeManager.Instance.MCodeMods.RemoveAt(dgMCodes.SelectedIndex);
            }
        }

        private void dgMCodes_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            // Row headers are numbered from 1.
            e.Row.Header = e.Row.GetIndex() + 1;
        }

        /// <summary>
        /// Runs on every keystroke and also when the number is set from code, as MCodeConfigControl
        /// does before showing the dialog.
        /// </summary>
        private void tbMCodeName_TextChanged(object sender, TextChangedEventArgs e)
        {
            tbMCodeDescribe.Text = "";
            codeEditor.Document.Text = String.Empty;
            LoadMCode();
        }
    }
}
