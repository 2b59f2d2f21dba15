/*
 * Shows a wait window whose image keeps spinning. ShowWaitWindow keeps at most one instance: Show
 * creates it if needed, and Close closes it and drops the reference, so the next Show builds a
 * fresh window.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace ConfigManagement.DialogBox
{
	public partial class WaitWindow : Window
	{
		public WaitWindow()
		{
			this.InitializeComponent();
			// 旋转变换
			RotateTransform rotateTransform = new RotateTransform();
			this.image.RenderTransform = rotateTransform;
			// The origin (0.5, 0.5) makes the image turn about its centre instead of its top-left
			// corner.
			this.image.RenderTransformOrigin = new Point(0.5, 0.5);
			// 旋转动画
			DoubleAnimation animation = new DoubleAnimation(0, 360, new Duration(TimeSpan.FromSeconds(3)));
			// One full turn from 0 to 360 degrees every 3 seconds, restarted with no end for as
			// long as the window lives.
			animation.RepeatBehavior = RepeatBehavior.Forever;
			rotateTransform.BeginAnimation(RotateTransform.AngleProperty, animation);
		}
	}
	
	public static class ShowWaitWindow
	{
		private static WaitWindow waitWindow;
		
		public static void Show()
		{
			if (waitWindow == null) {
				waitWindow = new WaitWindow();
			}
			
			waitWindow.Show();
		}
		
		public static void Close()
		{
			if (waitWindow != null) {
				waitWindow.Close();
				// A closed WPF window cannot be shown again, so the reference is cleared and Show
				// creates a new one.
				waitWindow = null;
			}
		}
	}
}
