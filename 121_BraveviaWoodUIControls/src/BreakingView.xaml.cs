/*
 * Builds a window that covers the first non-primary screen and shows the canvas owned by the
 * BreakingViewModel singleton. The constructor positions the window, binds it to the singleton,
 * inserts the shared canvas, subscribes to label-change notifications and reads the label
 * settings. The Closed handler removes the canvas and the subscription again. A Win32 message hook
 * blocks moving the window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;

namespace Bravevia.Wood.UI.Controls
{
    /// <summary>
    /// 辅助掰片显示窗口
    /// </summary>
    public partial class BreakingView : Window
    {
            // 常数值，取自 winuser.h 的Windows API 中
            private const int WM_SYSCOMMAND = 0x112;
            private const int SC_MOVE = 0xF010;
            private const int SC_DOUBLECLICK = 0xA3;
        /// <summary>
        /// 辅助掰片显示窗口对应viewModel
        /// </summary>
        private BreakingViewModel viewModel = null;

        public BreakingView()
        {
            this.InitializeComponent();
            ShowAuxiliaryScreen();
            //抓取BreakingViewModel的单例模式
            viewModel = BreakingViewModel.Instance;

            //将界面与对应的viewmodel绑定
            this.DataContext = viewModel;
            // A WPF element can have only one parent, so the shared canvas is cleared out of this
            // panel here and on close, letting a later BreakingView add it again.
            auxiliaryBreakingView.Children.Clear();
            // 将画板添加到界面
            auxiliaryBreakingView.Children.Add(viewModel.CanvasBackground);
            //本窗口关闭时反订阅 避免内存泄漏
            this.Closed += BreakingView_Closed;
            //该窗口接收标签信息变化刷新事件
            BreakingViewModel.Instance.ChangeLabelInfosRefresh += LabelInfosRefresh;
            //读取掰片窗口标签显示信息
            BreakingLabelInfoSetViewModel.BreakWindowInstance.ReadBreakingLabelInfoSet();
            //禁止窗口移动及双击还原
            this.SourceInitialized += Window_SourceInitialized;
            //加载完成后初始化画板尺寸
            Loaded += BreakingView_Loaded;
        }

        private void BreakingView_Loaded(object sender, RoutedEventArgs e)
        {
            // A size of 0 means the view model has no canvas size yet, so the first load takes the
            // rendered size, while later windows keep the stored values.
            if (viewModel.CanvasWidth == 0)
                viewModel.CanvasWidth = viewModel.CanvasBackground.ActualWidth;
            if (viewModel.CanvasHeight == 0)
                viewModel.CanvasHeight = viewModel.CanvasBackground.ActualHeight;
        }

        /// <summary>
        /// 关闭窗口时解除事件关联
        /// </summary>
        private void BreakingView_Closed(object sender, EventArgs e)
        {
            auxiliaryBreakingView.Children.Clear();
            BreakingViewModel.Instance.ChangeLabelInfosRefresh -= LabelInfosRefresh;
        }

        /// <summary>
        /// 标签信息发送变化时用于刷新的回调函数
        /// </summary>
        /// <returns></returns>
        private bool LabelInfosRefresh()
        {
            auxiliaryBreakingView.Children.Clear();
            // 将画板添加到界面
            auxiliaryBreakingView.Children.Add(viewModel.CanvasBackground);
            return true;
        }

        /// <summary>
        /// 显示辅助屏幕
        /// </summary>
        private void ShowAuxiliaryScreen()
        {
            var screens = System.Windows.Forms.Screen.AllScreens;
            foreach (var item in screens)
            {
                //如果不是主屏幕则在该屏幕最大化显示
                if (!item.Primary)
                {
                    // The window moves to the first secondary screen's working area and is
                    // maximized once loaded; with a single monitor neither happens and the window
                    // keeps its XAML placement.
                    var rect = item.WorkingArea;
                    this.Left = rect.Left;
                    this.Top = rect.Top;
                    Loaded += ScreenLoaded;
                    break;
                }
            }
        }

        /// <summary>
        /// 辅助屏幕窗口加载完成
        /// </summary>
        private void ScreenLoaded(object sender, RoutedEventArgs e)
        {
            Window window = sender as Window;
            if (window == null)
                return;
            window.WindowState = WindowState.Maximized;
        }

        private void Window_SourceInitialized(object sender, EventArgs e)
        {
            // 窗口接收消息
            WindowInteropHelper manipulator = new WindowInteropHelper(this);

            // The hook needs a native handle, which exists only from SourceInitialized on, so it
            // is attached here rather than in the constructor.
            HwndSource source = HwndSource.FromHwnd(manipulator.Handle);
            // 对窗口消息的处理
            source.AddHook(WndProc);
        }
        /// <summary>
        /// 过滤掉窗口移动及双击标题栏时的还原
        /// </summary>
        private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            switch (msg)
            {
                case WM_SYSCOMMAND:
                    // The low four bits of a WM_SYSCOMMAND wParam are used by Windows itself, so
                    // they are masked off before comparing with SC_MOVE; setting handled keeps the
                    // move command from the default handler, so the window can't be dragged.
                    int command = wParam.ToInt32() & 0xfff0;
                    if (command == SC_MOVE)
                    {
                        handled = true;
                    }
                    break;
                // Messages with the SC_DOUBLECLICK id are also marked handled, so they get no
                // default processing.
                case SC_DOUBLECLICK:
                    handled = true;
                    break;
            }
            // Returning zero with handled left false lets every other message go on to normal WPF
            // processing.
            return IntPtr.Zero;
        }

    }
}
