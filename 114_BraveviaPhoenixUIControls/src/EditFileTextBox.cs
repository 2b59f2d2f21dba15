/*
 * Hosts a text editor for a file on disk inside a window. On load it does nothing in design mode,
 * and it closes its window when the path is null, missing or over 3200 KB. Otherwise it runs the
 * base load and hooks the window's Closing event. Both Closing and ExitEditFunc ask Yes/No/Cancel
 * only when IsTextChanged is set: Closing sets inherited flags, while ExitEditFunc saves and
 * closes directly. Setting Find or ReplaceStart to true restarts the search from the top of the
 * document through the base FindNextFunc.
 */
using System;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows;
using System.ComponentModel;
using System.IO;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.UI.Interactions;
using Bravevia.Phoenix.Localization;

namespace Bravevia.Phoenix.UI.Controls
{
    /// <summary>
    /// 提供文件内容的编辑（导入、浏览）功能，支持查找，替换功能
    /// </summary>
    public class EditFileTextBox : EditFileControl
    {
        public EditFileTextBox():base()
        {
        }

        /// <summary>
        /// Each rejecting branch closes the host window and then logs, so the base load and the
        /// Closing hook are both skipped for that file.
        /// </summary>
        protected override void EditFileControl_Loaded(object sender, RoutedEventArgs e)
        {
            //设计状态下不能编辑
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }

            if (this.Path == null || !System.IO.File.Exists(this.Path))
            {
                CloseWindow(sender);

                //提示文件不存在
                Log.Information(Localizer.LS("UI.Controls.EditFileIsNull", "编辑文件路径为空或不存在！已将编辑窗口关闭!"));

                return;
            }

            // Size in KB, rounded to three decimals: 3,400,000 bytes gives 3320.313, which is
            // above 3200, so the window closes without loading the file.
            if (Math.Round(double.Parse(new FileInfo(this.Path).Length.ToString()) / 1024, 3) > 3200)
            {
                Log.Warning(Localizer.LS("UI.Controls.R_FileTooBigNotEdit", "文件太大不支持编辑或浏览"));

                CloseWindow(sender);

                return;
            }

            // Closing is hooked only after the base load succeeds, so a window closed for a
            // missing or oversized file never prompts.
            base.EditFileControl_Loaded(sender, e);

            //注册并捕获窗体的关闭事件，处理那些没有保存就被关闭的情况
            Window.GetWindow(this).Closing += new CancelEventHandler(EditFileTextBox_Closing);
        }

        private void EditFileTextBox_Closing(object sender, CancelEventArgs e)
        {
            //文件没有改变时退出
            if (!this.IsTextChanged)
            {
                return;
            }

            // Yes sets the inherited SaveFile flag and No sets the inherited Cancel flag; Cancel
            // keeps the window open, and any other answer changes nothing.
            string ret = Interactions.Controls.Input.Lua_ShowYesNoCancel(Localizer.LS("UI.Controls.FileModifyCanSave", "当前文件已更改,是否保存？"), "MelroRix", Localizer.LS("UI.Controls.Yes", "是"), Localizer.LS("UI.Controls.No", "否"), Localizer.LS("UI.Controls.Cancel", "取消"), "Question");

            if (ret == "Yes")
            {
                SaveFile = true;
            }
            else if (ret == "No")
            {
                Cancel = true;
            }
            else if (ret == "Cancel")
            {
                e.Cancel = true;
            }
        }

        private void CloseWindow(object sender)
        {
            //关闭窗口
            Window win = System.Windows.Window.GetWindow(sender as System.Windows.DependencyObject);

            // The application's main window is never closed here, and nothing happens when the
            // sender has no host window.
            if ((win != null) && win != Application.Current.MainWindow)
            {
                win.Close();
            }
        }

        #region 暴露的命令相关属性Find,Replace
        public bool Find
        {
            set
            {
                //false不启动，true启动
                if (!value) return;

                //当前查找为空时退出
                if (String.IsNullOrEmpty(this.FindString)) return;

                // The search restarts at the document start, so FindResult becomes true only when
                // a match after the top is selected.
                this.ScrollToHome();
                this.CaretPosition = this.Document.ContentStart;

                FindNextFunc();

                if (this.SelectedTextRange != null) this.FindResult = true;
            }
        }

        protected override void MoveScroll(TextPointer start)
        {
            try
            {
                var info = start.GetCharacterRect(LogicalDirection.Forward);
                // The offset is the target's top measured from the first character's top, so the
                // match scrolls to the top of the viewport.
                double top = this.Document.ContentStart.GetCharacterRect(LogicalDirection.Forward).Top;
                this.ScrollToVerticalOffset(info.Top - top);  
            }
            catch
            {
                //已经到顶部
            }
        }

        public bool ReplaceStart
        {
            set
            {
                //false不启动，true启动
                if (!value) return;

                // Starting a replace only runs a fresh Find from the top of the document.
                Find = true;
            }
        }
        #endregion

        protected override void ExitEditFunc()
        {
            // None survives an early return or a swallowed exception, and finally closes the
            // window for every value but Cancel, so an unchanged file still closes.
            System.Windows.MessageBoxResult bsvl = System.Windows.MessageBoxResult.None;

            try
            {
                //文件没有改变时退出
                if (!IsTextChanged)
                {
                    return;
                }

                string ret = Interactions.Controls.Input.Lua_ShowYesNoCancel(string.Format(Localizer.LS("UI.Controls.R_FileChangedIsSave", "文件（{0}）已经改变，是否需要保存"),this.Path), "MelroRix", Localizer.LS("UI.Controls.Yes", "是"), Localizer.LS("UI.Controls.No", "否"), Localizer.LS("UI.Controls.Cancel", "取消"), "Question");

                //字符串ret转枚举类型
                bsvl = (MessageBoxResult)Enum.Parse(typeof(MessageBoxResult), ret);

                if (bsvl == MessageBoxResult.Yes)
                {
                    SaveFileFunc(this.Path);
                }
            }
            catch
            {
                return;
            }
            finally
            {
                if (bsvl != MessageBoxResult.Cancel)
                {
                    CloseWindow(this);
                }
            }
        }
    }
}
