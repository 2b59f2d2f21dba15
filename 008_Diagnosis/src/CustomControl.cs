/*
 * Base user control that turns WPF visibility changes into lifecycle calls. Enter runs the first
 * time the control becomes visible, Show or UnShow runs on each visibility change, and Leave runs
 * when its containing window starts closing. Subclasses override the four empty virtual methods.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace Diagnosis
{
    public class CustomControl : UserControl
    {
        private Window window = null;

        /// <summary>
        /// Set only after Enter returns, so Enter runs once; if Enter throws, it is tried again on
        /// the next visibility change.
        /// </summary>
        private bool isEntered = false;

        public CustomControl()
        {
            //增加隐藏事件
            IsVisibleChanged += new DependencyPropertyChangedEventHandler(MUserControl_IsVisibleChanged);
        }

        private void MUserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            bool visibility = (bool)e.NewValue;
            //第一次显示时会调用该事件。
            if (visibility && !isEntered)
            {
                Enter();
                isEntered = true;
            }

            //获取该对象所属的窗口
            if (window == null)
            {
                // The window lookup and the Closing subscription repeat on each visibility change
                // until a window is found, so Leave is hooked at most once.
                SetWindow(this);
                if (window != null)
                {
                    window.Closing += W_Closing;
                }
            }
            if (visibility)
            {
                Show();
            }
            else
            {
                UnShow();
            }
        }

        /// <summary>
        /// 窗体退出事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void W_Closing(object sender, CancelEventArgs e)
        {
            Leave();
        }

        /// <summary>
        /// Walks the logical Parent chain; the window stays null if the chain ends without a Window
        /// or reaches a parent that is not a FrameworkElement.
        /// </summary>
        private void SetWindow(FrameworkElement ele)
        {
            if (ele == null)
                return;
            if (ele is Window)
            {
                window = ele as Window;
                return;
            }
            else
            {
                SetWindow(ele.Parent as FrameworkElement);
            }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public virtual void Enter()
        {
        }

        /// <summary>
        /// 退出
        /// </summary>
        public virtual void Leave()
        {
        }

        public virtual void Show()
        {
        }

        public virtual void UnShow()
        {
        }
    }
}
