/*
 * Wraps a registration object fetched at runtime through Framework.Phoenix.GetObject and used
 * through dynamic binding, so its members DeviceNo, RegCode, IsSucceed and RegResult are bound
 * only when accessed. Assigning Show opens RegisterDialog; the dialog writes the entered code to
 * RegCode, which runs DoRegister, shows a message box and records the outcome read back through
 * RegResult. QRCode builds and caches an image from the device number.
 */
using Microsoft.CSharp.RuntimeBinder;
using QRCoder;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.Localization;

namespace Bravevia.Phoenix.UI.Controls
{
    /// <summary>
    /// Per instance, the registration object is fetched lazily once found, and the last
    /// registration result and last QR image are cached.
    /// </summary>
    public class Register
    {
        // 二维码
        private BitmapSource qrCode;

        // 注册机对象
        private dynamic regInfo;

        // 注册结果
        private bool regResult;

        // 注册机对象路径
        private string regSource = string.Empty;

        // 用于判断设备码发生改变时，或者字符串值改变时，二维码重新生成
        private string oldDeviceNo = string.Empty;

        // 构造函数 创建注册机对象
        public Register(string path)
        {
            // Only the path is stored; the registration object is not fetched until first use.
            regSource = path;
        }

        // 注册机对象
        private dynamic RegInfo
        {
            get
            {
                // A null result from GetObject leaves regInfo null, so each later access tries the
                // lookup again.
                if (regInfo == null)
                {
                    regInfo = Framework.Phoenix.GetObject(regSource);
                }
                return regInfo;
            }
        }

        // 设备码
        public string DeviceNo
        {
            get
            {
                if (RegInfo == null)
                {
                    // Null when no registration object is available.
                    return null;
                }

                return RegInfo.DeviceNo;
            }
        }

        // 设置注册码
        public string RegCode
        {
            set
            {
                DoRegister(value);
            }
        }

        // 注册结果
        public bool RegResult
        {
            get
            {
                return regResult;
            }
        }

        // 调用注册机的注册方法
        private void DoRegister(string regCode)
        {
            try
            {
                // The code is assigned first and IsSucceed read afterwards; with a null RegInfo
                // the dynamic assignment throws RuntimeBinderException, which the catch below
                // turns into a logged warning and a false result.
                RegInfo.RegCode = regCode;
                if (RegInfo.IsSucceed)
                {
                    MessageBox.Show(Localizer.LS("UI.Controls.Reg_Succeed", "注册成功！"),
                                    "MelroRix",
                                    MessageBoxButton.OK);
                    regResult = true;
                }
                else
                {
                    // This local shadows the field, so the field is reached as this.regResult
                    // below.
                    string regResult = string.Empty;

                    // Each known code maps to a Localizer key ending in the code in decimal, such
                    // as 0x1100 = 4352 for RegFailed_4352; unknown codes get a fixed text that is
                    // not localized.
                    switch ((uint)RegInfo.RegResult)
                    {
                        case 0x1100:
                            {
                                regResult = Localizer.LS("UI.Controls.RegFailed_4352", "无效注册码！");
                                break;
                            }

                        case 0x1101:
                            { regResult = Localizer.LS("UI.Controls.RegFailed_4353", "读硬件失败！"); break; }

                        case 0x1102:
                            { regResult = Localizer.LS("UI.Controls.RegFailed_4354", "写硬件失败！"); break; }

                        case 0x1103:
                            { regResult = Localizer.LS("UI.Controls.RegFailed_4355", "板卡号错误！"); break; }

                        case 0x1104:
                            { regResult = Localizer.LS("UI.Controls.RegFailed_4356", "注册时间错误！"); break; }

                        case 0x1105:
                            { regResult = Localizer.LS("UI.Controls.RegFailed_4357", "注册次数错误！"); break; }

                        case 0x1106:
                            { regResult = Localizer.LS("UI.Controls.RegFailed_4358", "注册类型错误！"); break; }

                        case 0x1107:
                            { regResult = Localizer.LS("UI.Controls.RegFailed_4359", "RTC错误！"); break; }

                        case 0x1201:
                            { regResult = Localizer.LS("UI.Controls.RegFailed_4609", "注册码为空！"); break; }

                        case 0x1202:
                            { regResult = Localizer.LS("UI.Controls.RegFailed_4610", "注册码格式错误！"); break; }

                        case 0x1300:
                            { regResult = Localizer.LS("UI.Controls.RegFailed_4864", "仿真软件不支持注册功能"); break; }

                        default:
                            { regResult = "未知的错误！"; break; }
                    }
                    MessageBox.Show(regResult, "MelroRix", MessageBoxButton.OK);
                    this.regResult = false;
                }
            }
            catch
            {
                // Any exception during registration is logged as a warning and recorded as a
                // failed result.
                Log.Warning(Localizer.LS("UI.Controls.Reg_NullObject", "注册对象为空！"));
                regResult = false;
            }
        }

        //显示注册窗口
        public bool Show
        {
            // Any assigned value opens the dialog, modal and owned by the main window; this
            // instance is handed over so Confirm can call RegCode.
            set
            {
                RegisterDialog registerDialog = new RegisterDialog();
                registerDialog.tbkDeviceNo.Text = DeviceNo;
                registerDialog.Register = this;
                registerDialog.Owner = Application.Current.MainWindow;
                registerDialog.ShowDialog();
            }
        }

        // 二维码
        public BitmapSource QRCode
        {
            get
            {
                // The image is rebuilt when DeviceNo differs from the number used for the cached
                // one, or when none is cached yet.
                if (!oldDeviceNo.Equals(DeviceNo) || (qrCode == null))
                {
                    oldDeviceNo = DeviceNo;
                    // DeviceNo is split at its last hyphen, so for X-Y-123 serialNo is 123 and
                    // uuid is X-Y; a value without a hyphen makes Remove(-1) throw.
                    int lastHyphenIndex = DeviceNo.LastIndexOf('-');
                    string serialNo = DeviceNo.Substring(lastHyphenIndex + 1);
                    string uuid = DeviceNo.Remove(lastHyphenIndex);
                    // Doubled braces are literal braces in string.Format, giving a JSON object
                    // with registertime and uuid fields.
                    string qrCodeStr = string.Format("{{\"registertime\":\"{0}\",\"uuid\":\"{1}\"}}", serialNo, uuid);

                    QRCodeGenerator QR_Generator = new QRCodeGenerator();
                    // QRCoder uses error correction level Q, and GetGraphic(20) draws 20 pixels
                    // per module.
                    QRCodeData QR_Code_Data = QR_Generator.CreateQrCode(qrCodeStr, QRCodeGenerator.ECCLevel.Q);
                    QRCode QR_Code = new QRCode(QR_Code_Data);
                    Bitmap QR_Code_Bitmap = QR_Code.GetGraphic(20);
                    // The GDI+ bitmap is converted to a WPF BitmapSource through an HBITMAP before
                    // the Bitmap is disposed.
                    qrCode = Imaging.CreateBitmapSourceFromHBitmap(QR_Code_Bitmap.GetHbitmap(), IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
                    QR_Code_Bitmap.Dispose();
                }
                return qrCode;
            }
        }
    }


}
