/*
 * Computes a thread pitch from three text inputs: pulses per encoder count, number of teeth and
 * helix angle. The constructor wires focus and mouse handlers to the three input boxes, then
 * resets them. The calculate handler runs each input through Check in turn and stops at the first
 * rejected one. If all three pass, it writes the result to the output label. The focus handlers
 * add and remove the PreviewMouseDown subscription, so the first click on an unfocused box selects
 * all its text and later clicks edit normally.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using ICSharpCode.Core;
using Bravevia.Phoenix.LogService;

namespace NcTune.Encoder.DialogBox
{
    /// <summary>
    ///     CaculateThreadPitch.xaml 的交互逻辑
    /// </summary>
    public partial class CaculateThreadPitch : UserControl
    {
        /// <summary>
        /// Approximation of pi used in the pitch result, while the degree-to-radian conversion
        /// below uses Math.PI.
        /// </summary>
        private const double Pi = 3.1415926;

        /// <summary>
        ///     构造函数
        /// </summary>
        public CaculateThreadPitch()
        {
            InitializeComponent();
            //注释符号替换
            textBlockNote.Text = ResourceService.GetString("NcTune.Encoder.DialogBox.NoteShow").Replace("\\r\\n", Environment.NewLine);

            //订阅事件
            SubscriptionEvent(txtBoxPerPulse);
            SubscriptionEvent(txtBoxNumberTeeth);
            SubscriptionEvent(txtBoxHelicalGearAngle);
            //清空输入框的内容
            FillText();
        }

        // 订阅事件
        private void SubscriptionEvent(TextBox textBox)
        {
            textBox.GotFocus += txtBox_GotFocus;
            textBox.LostFocus += txtBox_LostFocus;
            textBox.PreviewMouseDown += txtBox_PreviewMouseDown;
        }

        // 填充
        private void FillText()
        {
            // Resets every input to "0" and clears the previous result.
            txtBoxPerPulse.Text = "0";
            txtBoxNumberTeeth.Text = "0";
            txtBoxHelicalGearAngle.Text = "0";
            txtBoxThreadPitch.Content = "";
        }

        /// <summary>
        ///     计算按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            //输入的每编码器脉冲数
            double perPulseNum;
            // Bounds are inclusive. A rejected value only logs a warning and returns, so the old
            // result stays displayed.
            if (!Check(txtBoxPerPulse.Text, 0, 999, ResourceService.GetString("NcTune.Encoder.ModulusNum"), out perPulseNum))
            {
                return;
            }
            //输入的齿数
            double numberTeeth;
            if (!Check(txtBoxNumberTeeth.Text, 0, 999, ResourceService.GetString("NcTune.Encoder.NumberTeeth"), out numberTeeth))
            {
                return;
            }
            //输入的斜齿角度
            double helicalGearAngle;
            if (!Check(txtBoxHelicalGearAngle.Text, 0, 90, ResourceService.GetString("NcTune.Encoder.HelicalGearAngle"), out helicalGearAngle))
            {
                return;
            }
            // At 0 degrees the cosine is 1, so the plain formula gives the same value. At 90
            // degrees the rounded cosine is 0, and this branch skips the division. For example, 2
            // pulses, 10 teeth and 60 degrees give 2*10*3.1415926/0.5 = 125.663704.
            if (helicalGearAngle == 0 || helicalGearAngle == 90)
            {
                //变量 * 齿数 * π
                txtBoxThreadPitch.Content = perPulseNum * numberTeeth * Pi;
            }
            else
            {
                //变量 * 齿数 * π / cos（斜齿角）
                txtBoxThreadPitch.Content = perPulseNum * numberTeeth * Pi / Math.Round(Math.Cos(helicalGearAngle * Math.PI / 180), 3);
            }
        }

        /// <summary>
        ///     填充按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            FillText();
        }

        /// <summary>
        ///     单位对应最小值,最大值
        /// </summary>
        /// <param name="value"></param>
        /// <param name="minValue">范围最小值</param>
        /// <param name="maxValue">范围最大值</param>
        /// <param name="paramCaption">参数标题</param>
        /// <param name="doubleValue"></param>
        private bool Check(string value, double minValue, double maxValue, string paramCaption, out double doubleValue)
        {
            doubleValue = 0;
            // An uppercase exponent such as "1E2" is first parsed as decimal and rewritten as
            // "100". A lowercase "e" skips this step and goes straight to Double.TryParse. A
            // decimal parse failure, including overflow, logs and rejects.
            if (value.Contains("E"))
            {
                try
                {
                    value = decimal.Parse(value, System.Globalization.NumberStyles.Float).ToString();
                }
                catch (Exception ex)
                {
                    Log.Warning("NcTune.Encoder_DialogBox_CaculateThreadPitch_Check:" + ex.Message);
                    return false;
                }
            }
            if (!Double.TryParse(value, out doubleValue))
            {
                Log.Warning(String.Format(ResourceService.GetString("NcTune.Encoder.DialogBox.ParamIncorrect"), paramCaption, value));
                return false;
            }
            // Both range ends are accepted, so 0 and 999 pass.
            if (doubleValue < minValue || doubleValue > maxValue)
            {
                Log.Warning(String.Format(ResourceService.GetString("NcTune.Encoder.SetOutOfRange"),minValue, maxValue, paramCaption, value));
                return false;
            }
            return true;
        }

        #region 提供点击键盘开关

        /// <summary>
        /// Removes the mouse handler once focused, so clicks inside the box place the caret.
        /// </summary>
        private void txtBox_GotFocus(object sender, RoutedEventArgs e)
        {
            if ((sender as TextBox).IsVisible)
            {
                ((TextBox)sender).SelectAll();
            }
            (sender as TextBox).PreviewMouseDown -= txtBox_PreviewMouseDown;
        }

        /// <summary>
        /// Restores the mouse handler so the next click from outside is intercepted again.
        /// </summary>
        private void txtBox_LostFocus(object sender, RoutedEventArgs e)
        {
            (sender as TextBox).PreviewMouseDown += txtBox_PreviewMouseDown;
        }

        private void txtBox_PreviewMouseDown(object sender, RoutedEventArgs e)
        {
            if ((sender as TextBox).IsVisible)
            {
                (sender as TextBox).Focus();
                // Marking the event handled keeps the click from moving the caret, so the
                // select-all from GotFocus stays in place.
                e.Handled = true;
            }
        }

        #endregion
    }
}
