/*
 * Lays out a list of backup archive names above three buttons, and connects them to a
 * BackupManager that is looked up by the Source expression. The constructor creates the child
 * controls and attaches the click handlers. OnInitialized then builds a two-row layout, applies
 * localized captions and any supplied styles, resolves Source, and binds the list to the manager's
 * DataList. The backup and recover buttons act only by assigning the manager's write-only Backup
 * and Recover properties, so until Source resolves to a BackupManager both buttons do nothing.
 * Setup failures are logged as warnings and are not rethrown.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.Localization;

namespace Bravevia.Phoenix.UI.Controls
{
    /// <summary>
    /// 参数备份控件
    /// </summary>
    public class BackupControl : Grid
    {
        /// <summary>
        /// Child controls are created in the constructor but are only placed into the grid during
        /// OnInitialized.
        /// </summary>
        private ListView listView;
        private Button backupButton;
        private Button recoverButton;
        private Button closeButton;

        /// <summary>
        /// Stays null until OnInitialized resolves Source to a BackupManager, and both click
        /// handlers return early while it is null.
        /// </summary>
        private BackupManager backupObject;
        /// <summary>
        /// 参数备份控件
        /// </summary>
        public BackupControl()
        {
            listView = new ListView();
            backupButton = new Button();
            recoverButton = new Button();
            closeButton = new Button();
            // closeButton gets no Click handler here; its only behavior is the IsCancel flag set
            // in OnInitialized.
            backupButton.Click += new RoutedEventHandler(backupButton_Click);
            recoverButton.Click += new RoutedEventHandler(recoverButton_Click);          
        }

        private void recoverButton_Click(object sender, RoutedEventArgs e)
        {
            if (backupObject == null) return;

            // No SelectedValuePath is set here, so SelectedValue is the selected item itself,
            // which is a file name string from DataList.
            object selectedArchive = listView.SelectedValue;
            if (selectedArchive == null)
            {
                Log.Warning(Localizer.LS("UI.Controls.BackupControl_NoFile", "当前没有选中的文件!"));
                return;
            }

            // Assigning the file name starts the restore, and the manager's setter catches and
            // logs its own failures.
            backupObject.Recover = selectedArchive.ToString();
        }

        private void backupButton_Click(object sender, RoutedEventArgs e)
        {
            if (backupObject == null) return;
            // The setter ignores the assigned value, so any assignment starts a backup.
            backupObject.Backup = true;
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            // In the designer no layout is built and no lookup runs, so the control renders as an
            // empty grid.
            if (DesignerProperties.GetIsInDesignMode(this)) return;
            try
            {
                // Row 0 keeps its default star height and takes the remaining space for the list;
                // row 1 is made Auto so it is only as tall as the buttons.
                RowDefinition itemsRowDef = new RowDefinition();
                RowDefinition controlRowDef = new RowDefinition();
                RowDefinitions.Add(itemsRowDef);
                RowDefinitions.Add(controlRowDef);
                controlRowDef.Height = GridLength.Auto;

                // All three buttons share row 1 and are told apart only by alignment and margin:
                // backup sits 10 from the left, recover 90 from the left, and close 10 from the
                // right, each 11 above the bottom.
                Grid.SetRow(this.listView, 0);
                Grid.SetRow(this.backupButton, 1);
                Grid.SetRow(this.recoverButton, 1);
                Grid.SetRow(this.closeButton, 1);

                this.Children.Add(this.listView);
                this.Children.Add(this.backupButton);
                this.Children.Add(this.recoverButton);
                this.Children.Add(this.closeButton);

                backupButton.Content = Localizer.LS("UI.Controls.Backup_Backup", "备份");
                backupButton.HorizontalAlignment = HorizontalAlignment.Left;
                Thickness tk1 = new Thickness(10, 0, 0, 11);
                backupButton.Margin = tk1;

                recoverButton.Content = Localizer.LS("UI.Controls.Backup_Recover", "恢复");
                recoverButton.HorizontalAlignment = HorizontalAlignment.Left;
                // The 90 left margin is what keeps recover beside backup in the same cell, so it
                // depends on the backup button being narrower than 80.
                Thickness tk2 = new Thickness(90, 0, 0, 11);
                recoverButton.Margin = tk2;

                closeButton.Content = Localizer.LS("UI.Controls.PortConfigType_Close", "关闭");
                closeButton.HorizontalAlignment = HorizontalAlignment.Right;
                Thickness tk3 = new Thickness(0, 0, 10, 11);
                closeButton.Margin = tk3;
                // IsCancel lets the Escape key activate this button; in a window shown as a
                // dialog, clicking it also closes the window.
                closeButton.IsCancel = true;

                // A single style is shared by all three buttons; when no style is given they keep
                // the default look.
                if (BackupButtonStyle != null)
                {
                    backupButton.Style = BackupButtonStyle;
                    recoverButton.Style = BackupButtonStyle;
                    closeButton.Style = BackupButtonStyle;
                }
                if (ListViewStyle != null) listView.Style = ListViewStyle;
                // With a blank Source the layout still appears, but the list stays empty and the
                // buttons are inert.
                if (string.IsNullOrWhiteSpace(Source)) return;
                var obj = Framework.Phoenix.GetObject(Source);
                if (obj == null)
                {
                    // This exception is caught just below, so a bad Source only produces a logged
                    // warning.
                    throw new Exception(string.Format(Localizer.LS("UI.Controls.PathIsNotExist", "{0} 寻址不到对象"), Source));
                }
                // If the resolved object is not a BackupManager, the cast gives null and the next
                // line throws; the catch logs it, and backupObject stays null.
                backupObject = obj as BackupManager;
                // DataList is an ObservableCollection, so the names the manager inserts after each
                // backup show up in the list without rebinding.
                listView.ItemsSource = backupObject.DataList;
            }
            catch (Exception ex)
            {
                Log.Warning(string.Format(Localizer.LS("UI.Controls.xxExceptionMessage", "{0}异常，异常信息：{1}"), "BackupControl", ex.Message));
            }
        }

        /// <summary>
        /// 表达式串
        /// </summary>
        public string Source
        {
            get { return (string)GetValue(SourceProperty); }
            set { SetValue(SourceProperty, value); }
        }

        /// <summary>
        /// 按钮样式
        /// </summary>
        public Style BackupButtonStyle
        {
            get { return (Style)GetValue(BackupButtonStyleProperty); }
            set { SetValue(BackupButtonStyleProperty, value); }
        }

        /// <summary>
        /// 列表样式
        /// </summary>
        public Style ListViewStyle
        {
            get { return (Style)GetValue(ListViewStyleProperty); }
            set { SetValue(ListViewStyleProperty, value); }
        }

        #region DependencyProperties

        /// <summary>
        /// Registered with no metadata, so there is no change callback: Source is read only once,
        /// in OnInitialized, and later changes are not applied.
        /// </summary>
        public static readonly DependencyProperty SourceProperty =
            DependencyProperty.Register("Source", typeof(string), typeof(BackupControl), null);

        public static readonly DependencyProperty BackupButtonStyleProperty =
            DependencyProperty.Register("BackupButtonStyle", typeof(Style), typeof(BackupControl));

        public static readonly DependencyProperty ListViewStyleProperty =
            DependencyProperty.Register("ListViewStyle", typeof(Style), typeof(BackupControl));
        #endregion
    }
}
