/*
 * Fills a one-row grid with each axis's remaining drive time, read on a background thread that the
 * constructor starts once the columns exist. The thread first decides whether values can be read
 * at all: a non-physical device, a disconnected driver or any register result other than success
 * marks every axis "--". Otherwise each axis's hour count is looked up by a variable path built
 * from its index, then shown as hours or as the indefinite text. The filled row is wrapped in a
 * DataView and handed to the grid on the UI thread; unloading the grid aborts the thread if it is
 * still set.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Bravevia.Phoenix.Framework;
using System.Data;
using System.Threading;
using Bravevia.Phoenix.MotionControl.Core;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.Localization;
using static Bravevia.Phoenix.MotionControl.BusServo.ServoManager;

namespace Bravevia.Wood.UI.Controls
{
    /// <summary>
    /// DriveRemainingTime.xaml 的交互逻辑
    /// </summary>
    public partial class DriveRemainingTime : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Hour values at or above this are shown as indefinite: 65535 gives the indefinite text,
        /// while 120 gives "120" followed by the localized hour suffix.
        /// </summary>
        const int MAXTIME = 65535;
        private Thread driveRemainingTimeThread = null;
        /// <summary>
        /// The table and its single row are shared between AddColumns and the background thread,
        /// which writes one cell per axis name.
        /// </summary>
        private DataTable dt = null;
        private DataRow dr = null;

        public DriveRemainingTime()
        {
            InitializeComponent();
            // Columns must exist before the thread starts, because the thread indexes the row by
            // axis name.
            AddColumns();
            driveRemainingTimeThread = null;
            driveRemainingTimeThread = new Thread(ShowColumnsData);
            driveRemainingTimeThread.Start();
        }

        /// <summary>
        /// 添加加列
        /// </summary>
        private void AddColumns()
        {
            dataGrid.Columns.Clear();
            for (int i = 0; i < Axes.Instance.Length; i++)
            {
                DataGridTextColumn column = new DataGridTextColumn();
                column.Header = Axes.Instance[i].Name;
                column.ElementStyle = this.Resources["DataGridTextColumnStyle"] as Style;
                // The binding path is the axis name, which is also the DataTable column name
                // below, so each grid column shows the matching cell of the DataView row.
                column.Binding = new Binding(Axes.Instance[i].Name);
                dataGrid.Columns.Add(column);
            }

            dt = new DataTable();
            for (int i = 0; i < Axes.Instance.Length; i++)
            {
                // Duplicate axis names would make DataTable.Columns.Add throw, so axis names must
                // be distinct.
                dt.Columns.Add(Axes.Instance[i].Name);
            }
            // The row is only created here; it is added to the table after ShowColumnsData has
            // filled it.
            dr = dt.NewRow();
        }

        /// <summary>
        /// 显示读取到的信息
        /// </summary>
        private void ShowColumnsData()
        {
            // Runs once on the background thread; it does not refresh the values later.
            try
            {
                bool haveMWA = false;
                //判断系统是否有MWA
                if (Bravevia.Phoenix.Framework.Phoenix.G.Device0.IsPhysicalDevice == false)
                {
                    haveMWA = true;
                }
                //判断Driver是否有MWA
                if (Bravevia.Phoenix.Framework.Phoenix.G.Servos.IsDriverConnected == false)
                {
                    haveMWA = true;
                }
                // The register result is consulted only when both earlier checks passed; only
                // SERVO_REG_OK leaves the flag false, and the three error codes and unknown values
                // also log a warning.
                if(haveMWA == false)
                {
                    SERVO_REG_RESULT enRegisterResult = (SERVO_REG_RESULT)Bravevia.Phoenix.Framework.Phoenix.G.Servos.RegisterResult; //获取MWA注册结果
                    switch (enRegisterResult)
                    {
                        case SERVO_REG_RESULT.SERVO_REG_OK: //获取MWA注册结果成功
                            haveMWA = false;
                            break;
                        case SERVO_REG_RESULT.SERVO_REG_SERVO_DISCONNECTED: //设备找不到或MWA的版本不符合，无法获取MWA注册结果
                            haveMWA = true;
                            break;
                        case SERVO_REG_RESULT.SERVO_REG_SERVO_INFO_ERROR: //获取MAC地址失败，无法获取MWA注册结果
                            haveMWA = true;
                            Log.Warning(Localizer.LS("DriveRemainingTime.GetServoRemainTimeFail", "获取驱动器剩余时间失败！"));
                            break;
                        case SERVO_REG_RESULT.SERVO_REG_ERROR: //MWA注册过程序失败，无法获取MWA注册结果
                            haveMWA = true;
                            Log.Warning(Localizer.LS("DriveRemainingTime.ServoRemainTimeRegisterFail", "驱动器剩余时间注册失败！"));
                            break;
                        case SERVO_REG_RESULT.SERVO_REG_UNKNOW_ERROR: //软件运行出现未知错误，无法获取MWA注册结果
                            haveMWA = true;
                            Log.Warning(Localizer.LS("DriveRemainingTime.ServoRemainTimeRegisterError", "驱动器剩余时间注册未知错误！"));
                            break;
                        default:
                            haveMWA = true;
                            Log.Warning(Localizer.LS("DriveRemainingTime.GetRegisterResultError", "驱动器剩余时间注册结果未知值！"));
                            break;
                    }


                }
                for(int i = 0;i < Axes.Instance.Length;i ++)
                {
                    if(haveMWA)
                    {
                        dr[Axes.Instance[i].Name] = "--";
                        continue;
                    }
                    // For i = 2 the path is "Phoenix.G.Servos[2].Register.ServoRemainTimeHour".
                    string gstrRegisterVlarriableName = "Phoenix.G.Servos[" + i + "].Register.ServoRemainTimeHour";
                    object PI_ulServoRemainTimeHour;
                    if (Bravevia.Phoenix.Framework.Phoenix.TryGetObject(gstrRegisterVlarriableName, out PI_ulServoRemainTimeHour))
                    {
                        // An unboxing cast: a value that is not a boxed int throws
                        // InvalidCastException, which the catch turns into "--" for every axis.
                        int ulServoRemainTimeHour = (int)PI_ulServoRemainTimeHour;
                        if (ulServoRemainTimeHour >= MAXTIME) //无限期
                        {
                            dr[Axes.Instance[i].Name] = Localizer.LS("DriveRemainingTime.IndefinitePeriod", "无限期");
                        }
                        else
                        {
                            dr[Axes.Instance[i].Name] = (ulServoRemainTimeHour.ToString() + Localizer.LS("DriveRemainingTime.Hour", "小时"));
                        }
                    }
                    else
                    {
                        Log.Inner("TryGetObject_ServoRemainTimeHour_Abnormal", null);
                        dr[Axes.Instance[i].Name] = "--";
                    }
                }
                
            }
            catch (Exception ex)
            {
                // Any exception overwrites all cells with "--", including ones already filled with
                // valid hours.
                Log.Inner("ServoRemainTimeHour_Abnormal：" + ex.Message, null);
                for (int i = 0; i < Axes.Instance.Length; i++)
                {
                    dr[Axes.Instance[i].Name] = "--";
                }
            }
            // Runs after the try/catch, so the grid receives a row in every outcome.
            dt.Rows.Add(dr);
            DataView dv = new DataView(dt);
            // ItemsSource must be set on the UI thread; Invoke blocks the worker until the
            // assignment is done.
            Application.Current.Dispatcher.Invoke((Action)(() =>
            {
                dataGrid.ItemsSource = dv;
            }));
        }

        #region 事件

        /// <summary>
        /// DataGrid卸载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGrid_Unloaded(object sender, RoutedEventArgs e)
        {
            if (driveRemainingTimeThread == null)
                return;
            driveRemainingTimeThread.Abort();
            driveRemainingTimeThread = null;
        }
        #endregion
    }
}
