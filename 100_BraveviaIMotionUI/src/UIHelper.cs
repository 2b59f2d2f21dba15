/*
 * Opens and closes forms of a given type, either inside a host control or as modal dialogs,
 * building them through ConstructorHelper from an argument array. Show reuses an open instance of
 * the type found in Application.OpenForms. Otherwise it builds one with ConstructForm, which lets
 * a BusinessForm veto display and applies common start settings. A hidden form becomes a centred
 * child control of the container before it is shown, and may then be restored and raised. Failures
 * are logged, shown through TaskDialogEx and rethrown.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;
using Bravevia.IMotion.Lib;

namespace Bravevia.IMotion.UI
{
    public static class UIHelper
    {
        #region API函数声明
        //Show和Hide子窗口
        public const int SW_HIDE = 0;
        public const int SW_SHOWNORMAL = 1;
        public const int SW_SHOWMINIMIZED = 2;
        public const int SW_MAXIMIZE = 3;
        public const int SW_SHOWMAXIMIZED = 3;
        public const int SW_SHOWNOACTIVATE = 4;
        public const int SW_SHOW = 5;
        public const int SW_MINIMIZE = 6;
        public const int SW_SHOWMINNOACTIVE = 7;
        public const int SW_SHOWNA = 8;
        public const int SW_RESTORE = 9;
        public const int SW_SHOWDEFAULT = 10;

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int SetParent(Int32 hWndChild, Int32 hWndNewParent);
        /// <summary>
        /// 窗体获取焦点
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public extern static IntPtr SetFocus(IntPtr hWnd);
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern bool ShowWindow(IntPtr hWnd, Int16 State);
        /// <summary>
        /// 设置窗体标题文本
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int SetWindowText(IntPtr hWnd, string text);
        /// <summary>
        /// 获取窗体焦点
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr GetFocus();
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern bool SetForegroundWindow(IntPtr hWnd); // 窗口置顶
        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int wMsg, int wParam, int lParam);

        const int WM_NCACTIVATE = 0x0086;
        static bool isDialog;

        #endregion

        #region 扩展函数
        public static T Show<T>(this Control container, object[] parameters = null, bool front = true) where T : Form
        {
            return Show(container, typeof(T), parameters, front) as T;
        }
        public static Form Show(this Control container, Type type, object[] parameters = null, bool front = true)
        {
            try
            {
                // Only an instance whose exact runtime type equals type is reused, so opening the
                // same type twice brings back the first window rather than a second one.
                Form form = FindForm(type);
                if (form == null)
                {
                    form = ConstructForm(type, parameters);
                    // A newly built form is always brought to the front, whatever the caller
                    // passed for front.
                    front = true;
                }
                // form is null when no constructor fits the arguments or a BusinessForm refuses
                // display; nothing is shown and null is returned.
                if (form != null)
                {
                    if (!form.Visible)
                    {
                        // An invisible form, new or hidden, is embedded as a child. TopLevel must
                        // be false before the Controls.Add call, because a top-level form cannot
                        // be added to another control.
                        form.TopLevel = false;
                        container.Controls.Add(form);
                        // Example: an 800x600 container and a 300x200 form give bounds from
                        // (250,200) to (550,400).
                        form.Bounds = GetCenterPoint(container.Size, form.Size, Point.Empty);
                    }
                    form.Show();
                    if (front)
                    {
                        if (form.WindowState == FormWindowState.Minimized)
                        {
                            form.FormBorderStyle = FormBorderStyle.SizableToolWindow;
                            form.WindowState = FormWindowState.Normal;
                        }
                        form.BringToFront();
                    }
                }
                return form;
            }
            catch (Exception ex)
            {
                // The error is logged and shown to the user, then rethrown with its original
                // stack, so callers still receive the exception.
                string title = Lang.GetFormatText("Prompt for window opening failure", type.Name);
                string message = ex.GetChainMessage();
                LogHelper.Error(title, message);
                TaskDialogEx.Error(title, message);
                throw;
            }
        }
        public static T ShowDialog<T>(this Control container, object[] parameters = null) where T : Form
        {
            return ShowDialog(container, typeof(T), parameters) as T;
        }
        public static Form ShowDialog(this Control container, Type type, object[] parameters = null)
        {
            try
            {
                // Dialogs are never reused: each call builds a new form, and ShowDialog blocks
                // until it closes. The closed form is returned so callers can read its state.
                Form form = ConstructForm(type, parameters);
                form?.ShowDialog(container);
                return form;
            }
            catch (Exception ex)
            {
                // Unlike Show, the chained exception message is folded into a single title string.
                string title = $"{Lang.GetFormatText("Prompt for window opening failure", type.Name)}({ex.GetChainMessage()})";
                LogHelper.Error(title);
                TaskDialogEx.Error(title);
                throw;
            }
        }
        private static Form FindForm(Type type)
        {
            return Application.OpenForms.OfType<Form>().FirstOrDefault(p => p.GetType() == type);
        }
        private static Form ConstructForm(Type type, object[] parameters)
        {
            // When GetConstructor finds nothing, the null-conditional skips Invoke and form stays
            // null.
            Form form = (Form)ConstructorHelper.GetConstructor(type, parameters)?.Invoke(parameters);
            if (form != null)
            {
                BusinessForm businessForm = form as BusinessForm;
                // Forms that are not BusinessForm are always accepted. A BusinessForm is returned
                // only when AllowDisplay returns true; otherwise the built form is dropped and
                // null returned.
                if (businessForm == null || businessForm.AllowDisplay())
                {
                    // CenterParent applies when the form is shown top-level, as in ShowDialog.
                    // KeyPreview lets the form receive key events before its controls do.
                    form.StartPosition = FormStartPosition.CenterParent;
                    form.KeyPreview = true;
                    form.ShowIcon = false;
                    return form;
                }
            }
            return null;
        }
        public static void CloseForm(this Control container, params Type[] types)
        {
            // The matches are copied to a list first, because closing a form removes it from
            // Application.OpenForms while the loop would still be enumerating it.
            var forms = Application.OpenForms.OfType<Form>().Where(p => Array.IndexOf(types, p.GetType()) >= 0).ToList();
            foreach (Form form in forms)
            {
                form.Close();
            }
        }
        public static bool IsFormOpen(Type type)
        {
            // Uses an exact runtime type comparison, so derived form types do not count.
            return Application.OpenForms.OfType<Form>().Count(p => p.GetType() == type) > 0;
        }
        private static Rectangle GetCenterPoint(Size size1, Size size2, Point offset)
        {
            // Integer division truncates. A width difference of 501 (801 vs 300) gives left 250
            // and right 550. A form wider than the container gets a negative left and overhangs
            // both sides.
            int left = (size1.Width - size2.Width) / 2;
            int right = (size1.Width + size2.Width) / 2;
            int top = (size1.Height - size2.Height) / 2;
            int bottom = (size1.Height + size2.Height) / 2;
            Rectangle rect = Rectangle.FromLTRB(left, top, right, bottom);
            // Show passes Point.Empty, so there the rectangle stays where it was computed.
            rect.Offset(offset);
            return rect;
        }
        #endregion
    }
}
