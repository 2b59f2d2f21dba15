/*
 * Hosts a Windows Forms control inside a WPF WindowsFormsHost, finding the control from the string
 * in GPath. When attached outside design mode, the behavior hooks Loaded and Unloaded.
 * AttachBinding then clears BindingSource, checks GPath with GPathParser, and resolves the
 * extracted path through G.GetObject. Only if the result is a System.Windows.Forms.Control does it
 * become the host's Child. Each failed check logs a warning and leaves Child as it was. GPath is
 * read only during OnAttached, so it must be set before the behavior is attached.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Interactivity;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;
using System.Windows.Data;
using System.Windows.Forms.Integration;
using System.Windows.Forms;

namespace Bravevia.Phoenix.UI.Interactions.Behaviors
{
    [Obsolete("已过时")]
    public class FormPresentBehavior : Behavior<WindowsFormsHost>
    {
        #region const
        /// <summary>
        /// Registered without metadata or a change callback, so setting GPath after attachment does
        /// nothing.
        /// </summary>
        public static readonly DependencyProperty GPathProperty = DependencyProperty.Register("GPath", typeof(string), typeof(FormPresentBehavior));
        #endregion

        #region Property
        public string GPath
        {
            get { return (string)GetValue(GPathProperty); }
            set { SetValue(GPathProperty, value); }
        }
        #endregion

        /// <summary>
        /// 重写OnAttached方法，绑定视图元素与控制器
        /// </summary>
        protected override void OnAttached()
        {
            //避免设计时异常
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                // In the designer no handlers are hooked and no child is resolved.
                return;
            }
            AssociatedObject.Loaded +=AssociatedObject_Loaded;
            AssociatedObject.Unloaded += AssociatedObject_Unloaded;
            base.OnAttached();

            try
            {
                //绑定控制器
                AttachBinding();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Set by DoParserG and cleared by Reset. After a failed type check it can hold a non-null
        /// object that was not used as the child.
        /// </summary>
        private object BindingSource;

        /// <summary>
        /// True from the first Loaded that arrives while the host is visible until the next
        /// Unloaded. A Loaded while the host is invisible leaves it false.
        /// </summary>
        private bool isloadedonce;

        private void AssociatedObject_Loaded(object sender, RoutedEventArgs e)
        {
            if (!AssociatedObject.IsVisible)
            {
                return;
            }
            if (isloadedonce)
            {
                return;
            }
            isloadedonce = true;
        }

        private void AssociatedObject_Unloaded(object sender, RoutedEventArgs e)
        {
            if (!isloadedonce)
            {
                return;
            }
            isloadedonce = false;
        }

        /// <summary>
        /// 重写OnDetaching方法，释放控制器
        /// </summary>
        protected override void OnDetaching()
        {
            base.OnDetaching();

            try
            {
                //解绑控制器
                DetachBinding();
            }
            catch (Exception ex)
            {
                // Detach failures are logged and not propagated.
                Log.Error("FormPresentBehavior.OnDetaching:" + ex.Message, "DynamicBindingBehavior.OnDetaching");
            }
        }

        #region Binding
        private void AttachBinding()
        {
            // Clears any earlier object so a failed lookup leaves BindingSource null.
            Reset();
            if (DoValidAndParser(GPath))
            {
                // DoParserG has already checked the type, so this cast yields the control rather
                // than null.
                AssociatedObject.Child = BindingSource as System.Windows.Forms.Control;
            }
        }

        private void DetachBinding()
        {
        }

        private void Reset()
        {
            BindingSource = null;
        }
        /// <summary>
        /// 属性有效性验证
        /// </summary>
        private bool DoValidAndParser(string gpath)
        {
            string info = "FormPresentBehavior.";
            if (string.IsNullOrEmpty(gpath))
            {
                Log.Warning(Properties.Resources.PathEmpty, info);
                return false;
            }
            // For example, GPath "abc" makes info "FormPresentBehavior.Path:abc.".
            info += string.Format("Path:{0}.", gpath);
            if (!GPathParser.IsGPath(gpath))
            {
                Log.Warning(string.Format(Properties.Resources.NotContainerG, info));
                return false;
            }
            // Only the part returned by GPathParser.GetGPath is resolved, not the raw GPath text.
            return DoParserG(GPathParser.GetGPath(gpath));
        }

        /// <summary>
        /// 获取资源
        /// </summary>
        private bool DoParserG(string path)
        {
            // Assigned before the checks below, so a wrong-typed result stays in BindingSource.
            BindingSource = G.GetObject(path);
            if (this.BindingSource == null)
            {
                Log.Warning(string.Format(Properties.Resources.PathMayBeError, "FormPresentBehavior", GPath));
                return false;
            }
            if (!(BindingSource is System.Windows.Forms.Control))
            {
                Log.Warning(string.Format("{0} path:{1}", Properties.Resources.NotWinFormController, GPath), "FormPresentBehavior.");
                return false;
            }
            return true;
        }
        #endregion
    }
}
