/*
 * Static command handlers translate TCP requests into writes and reads on the shared Phoenix.G
 * machine model, mostly on channel 0. Control commands set flags on Ch0 or Ch0.Auto and return 1
 * once the writes are done, or 0 when a state check fails or an exception is caught. Query
 * commands build strings joined by semicolons. Load and unload commands run only when Ch0.State is
 * 1, and clear any loaded file by setting Track.Stop and then Auto.Unload. Only LoadNcFileAndStart
 * waits for those requests to take effect before it calls Start.
 */
namespace Bravevia.TcpServer
{
    using System;
    using System.Text;
    using Bravevia.Phoenix.LogService;
    using Bravevia.Phoenix.Framework;
    using Bravevia.Phoenix.Localization;
    using Bravevia.Tcp;
    using Bravevia.Phoenix.UI.Interactions;
    using Phoenix = Bravevia.Phoenix.Framework.Phoenix;

    public class CExecute
    {
        /// <summary>
        /// Sets Auto mode before raising StartOrContinue, the same order Resume uses. A return of 1
        /// means only that both writes did not throw.
        /// </summary>
        public static int Start()
        {
            try
            {
                Phoenix.G.Ch0.Mode = "Auto";
                Phoenix.G.Ch0.Auto.StartOrContinue = true;
                return 1;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Raises the pause flag with no mode or state check, so the request is sent whatever state
        /// channel 0 is in.
        /// </summary>
        public static int Pause()
        {
            try
            {
                Phoenix.G.Ch0.Pause = true;
                return 1;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        public static int Stop()
        {
            try
            {
                Phoenix.G.Ch0.Stop = true;
                return 1;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Switches to Auto mode and then raises the Resume flag. Any exception is reported as 0.
        /// </summary>
        public static int Resume()
        {
            try
            {
                Phoenix.G.Ch0.Mode = "Auto";
                Phoenix.G.Ch0.Auto.Resume = true;
                return 1;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// The cast state must equal 1, which the localized warning calls the idle state. The load
        /// is requested without waiting for an earlier unload to finish, so a return of 1 means the
        /// request was issued, not that the file is loaded.
        /// </summary>
        public static int LoadNcFile(string filePath)
        {
            int result = 0;
            if ((int)Phoenix.G.Ch0.State != 1)
            {
                Log.Warning(Localizer.LS("TcpServer.StateNotIDLE", "当前为非空闲状态，无法执行该操作！"));
                result = 0;
            }
            else
            {
                var ch0 = Phoenix.G.Ch0;
                var auto = ch0.Auto;
                // Stop and unload are requested only when a file is already loaded, and tracking
                // is stopped before the unload flag is set.
                if (!string.IsNullOrEmpty(auto.FilePath)) //自动卸载已有之装载文件
                {
                    ch0.Track.Stop = true;
                    auto.Unload = true;
                }
                auto.LoadFile = filePath;
                result = 1;
            }

            return result;
        }

        /// <summary>
        /// This is the blocking variant. It unloads without first checking FilePath, confirms the
        /// unload, then confirms the load by polling FilePath. Each wait lasts at most 25 × 20 ms =
        /// 500 ms, so the calling thread can be held for about one second.
        /// </summary>
        public static int LoadNcFileAndStart(string filePath)
        {
            int result = 0;
            if ((int)Phoenix.G.Ch0.State != 1)
            {
                Log.Warning(Localizer.LS("TcpServer.StateNotIDLE", "当前为非空闲状态，无法执行该操作！"));
                result = 0;
            }
            else
            {
                var ch0 = Phoenix.G.Ch0;
                var auto = ch0.Auto;
                //自动卸载已有之装载文件
                ch0.Track.Stop = true;
                auto.Unload = true;
                // Polls until FilePath becomes empty, checking before each 20 ms sleep so that an
                // unload that is already complete costs no delay.
                for (int i = 0; i < 25; i++)
                {
                    if (string.IsNullOrEmpty(auto.FilePath))
                        break;
                    System.Threading.Thread.Sleep(20); //稍微等一等
                }
                // If the unload did not complete within the wait, the new load is never requested
                // and the method returns 0.
                if (!string.IsNullOrEmpty(auto.FilePath))
                {
                    Log.Warning(Localizer.LS("TcpServer.UnloadFail", "卸载失败！"));
                    result = 0;
                    return result;
                }
                auto.LoadFile = filePath;
                // The check is exact string equality, so FilePath must report the same text that
                // was written to LoadFile.
                for (int i = 0; i < 25; i++)
                {
                    if (auto.FilePath != filePath)
                        System.Threading.Thread.Sleep(20); //稍微等一等
                    else
                        break;
                }
                if (auto.FilePath != filePath)
                {
                    Log.Warning(Localizer.LS("TcpServer.LoadFail", "装载失败！"));
                    result = 0;
                    return result;
                }

                // The return value of Start is not used. The method reports 1 once the file is
                // confirmed loaded.
                Start();
                result = 1;
            }

            return result;
        }

        /// <summary>
        /// Also requires state 1. When no file is loaded nothing is written, and the method still
        /// returns 1.
        /// </summary>
        public static int UnloadNcFile()
        {
            int result = 0;
            if ((int)Phoenix.G.Ch0.State != 1)
            {
                Log.Warning(Localizer.LS("TcpServer.StateNotIDLE", "当前为非空闲状态，无法执行该操作！"));
                result = 0;
            }
            else
            {
                var ch0 = Phoenix.G.Ch0;
                var auto = ch0.Auto;
                if (!string.IsNullOrEmpty(auto.FilePath)) //自动卸载已有之装载文件
                {
                    ch0.Track.Stop = true;
                    auto.Unload = true;
                }

                result = 1;
            }

            return result;
        }

        /// <summary>
        /// axisIndex lists axis numbers separated by TcpVar.CommandMidTag. Each position is
        /// formatted to three decimals with the current culture and joined with ';'. For example,
        /// axes 0 and 2 at 12.5 and -3 give "12.500;-3.000".
        /// </summary>
        public static string GetCurMachineCoor(string axisIndex)
        {
            if (string.IsNullOrEmpty(axisIndex))
            {
                return "";
            }
            var g = Phoenix.G;
            string result = string.Empty;
            string[] szAxis = axisIndex.Split(new string[] { TcpVar.CommandMidTag }, StringSplitOptions.None);
            int a;
            foreach (var item in szAxis)
            {
                // When parsing fails, a is set to 0, so a non-numeric entry reads axis 0. There is
                // no range check before indexing.
                int.TryParse(item, out a);
                result += string.Format("{0:F3};", g.Axes[a].Position);
            }
            // Removes the separator left after the last value.
            result = result.TrimEnd(';');
            return result;
        }

        /// <summary>
        /// Same parsing and formatting as GetCurMachineCoor, but it reads channel 0's current work
        /// coordinate values indexed by axis number.
        /// </summary>
        public static string GetCurWorkCoor(string axisIndex)
        {
            if (string.IsNullOrEmpty(axisIndex))
            {
                return "";
            }
            var curWorkCoor = Phoenix.G.Ch0.WorkCoor.Current;
            string result = string.Empty;
            string[] szAxis = axisIndex.Split(new string[] { TcpVar.CommandMidTag }, StringSplitOptions.None);
            int a;
            foreach (var item in szAxis)
            {
                int.TryParse(item, out a);
                result += string.Format("{0:F3};", curWorkCoor.WorkCoor[a]);
            }
            result = result.TrimEnd(';');
            return result;
        }

        /// <summary>
        /// Same as GetCurWorkCoor, but it reads channel 1's current work coordinate set.
        /// </summary>
        public static string GetCurWorkCoor_Ch1(string axisIndex)
        {
            if (string.IsNullOrEmpty(axisIndex))
            {
                return "";
            }
            var curWorkCoor = Phoenix.G.Ch1.WorkCoor.Current;
            string result = string.Empty;
            string[] szAxis = axisIndex.Split(new string[] { TcpVar.CommandMidTag }, StringSplitOptions.None);
            int a;
            foreach (var item in szAxis)
            {
                int.TryParse(item, out a);
                result += string.Format("{0:F3};", curWorkCoor.WorkCoor[a]);
            }
            result = result.TrimEnd(';');
            return result;
        }

        /// <summary>
        /// Passes the function name and arguments to the main Lua runtime. Any exception raised by
        /// the call is returned as 0.
        /// </summary>
        public static int CallTarget(string content, params object[] args)
        {
            try
            {
                Runtime.Instance.MainLua.CallFunction(content, args);
                return 1;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Assigns the text to the UI Lua CallFunction property and passes no arguments. Returning
        /// 1 means only that the assignment succeeded.
        /// </summary>
        public static int CallUI(string content)
        {
            try
            {
                Phoenix.G.UI.Lua.CallFunction = content;
                return 1;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Forwards the name and arguments to Scripts.Call, and maps any exception to 0.
        /// </summary>
        public static int CallScripts(string content, params object[] args)
        {
            try
            {
                Scripts.Call(content, args);
                return 1;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Writes the code text before raising StartCode, so the flag is set only after the code is
        /// in place.
        /// </summary>
        public static int StartCode(string content)
        {
            try
            {
                Phoenix.G.Ch0.Auto.Code = content;
                Phoenix.G.Ch0.Auto.StartCode = true;
                return 1;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Expects "path=value" with exactly one '='. For example, "a.b = 5" becomes path "a.b" and
        /// value "5" after trimming. A value that itself contains '=' splits into more parts and
        /// returns 0. The value is always passed as a string.
        /// </summary>
        public static int SetPhoenixG(string content)
        {
            try
            {
                string[] sp = content.Split('=');
                if (sp.Length == 2)
                {
                    Phoenix.SetObject(sp[0].Trim(), sp[1].Trim());
                    return 1;
                }
                return 0;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Returns "0" on any exception, including when GetObject yields null, because ToString is
        /// then called on null.
        /// </summary>
        public static string GetPhoenixG(string content)
        {
            try
            {
                return Phoenix.GetObject(content).ToString();
            }
            catch (Exception)
            {
                return "0";
            }
        }

        /// <summary>
        /// Paths are separated by '|' and the results are joined by ';'. The first value has no
        /// null guard, so a null first value makes the whole reply "0". Later nulls become empty
        /// fields, so "a|b|c" with b null gives "1;;3".
        /// </summary>
        public static string GetMultiPhoenixG(string content)
        {
            try
            {
                string[] szContent = content.Split('|');
                string strRes = "";
                for (int i = 0; i < szContent.Length; i++)
                {
                    if (i > 0)
                    {
                        strRes = strRes + ";" + Phoenix.GetObject(szContent[i])?.ToString();
                    }
                    else
                    {
                        strRes = Phoenix.GetObject(szContent[i]).ToString();
                    }
                }
                return strRes;
            }
            catch (Exception)
            {
                return "0";
            }
        }

        /// <summary>
        /// Joins the text of every status item in the log bar with ';'. The Encoding.Default round
        /// trip keeps characters the default code page can represent and replaces the rest with
        /// fallback characters. TrimEnd also removes any ';' that ends the last message.
        /// </summary>
        public static string GetCurErrorWarningLog(TcpServer tcpSvr)
        {
            if (tcpSvr.LogBar.StatusItems.Count > 0)
            {
                string str = string.Empty;
                for (int i = 0; i < tcpSvr.LogBar.StatusItems.Count; i++)
                {
                    byte[] bytes = Encoding.Default.GetBytes(tcpSvr.LogBar.StatusItems[i].Item.Text);
                    str += Encoding.Default.GetString(bytes) + ";";
                }
                str = str.TrimEnd(';');
                return str;
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns the channel 0 state as an integer; 1 is the value the load commands require. Any
        /// exception gives 0.
        /// </summary>
        public static int GetMachineState()
        {
            try
            {
                return (int)Phoenix.G.Ch0.State;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Returns the loaded file path as stored on Auto, or "0" if reading it throws.
        /// </summary>
        public static string GetCurLoadNcName()
        {
            try
            {
                return Phoenix.G.Ch0.Auto.FilePath;
            }
            catch (Exception)
            {
                return "0";
            }
        }

        /// <summary>
        /// When count is not a number, 60 drills are reported; zero or a negative count gives an
        /// empty string. Drills are numbered from 1, and paths that cannot be read give False, so
        /// "3" could yield "True;False;False".
        /// </summary>
        public static string GetDrillState(string count)
        {
            int iRet = 0;
            if (int.TryParse(count, out iRet) == false)
            {
                iRet = 60;
            }
            string result = string.Empty;
            for (int i = 1; i <= iRet; i++)
            {
                bool b = TryGetObject<bool>("Phoenix.G.DrillNo[" + i.ToString() + "].Drill");
                result += b.ToString() + ";";
            }
            result = result.TrimEnd(';');
            return result;
        }

        /// <summary>
        /// Reports sixteen flags in a fixed order, so callers identify each flag by its position.
        /// Paths that cannot be read report False.
        /// </summary>
        public static string GetPressPlateState()
        {
            string result = string.Empty;
            result += TryGetObject<bool>("Phoenix.G.SixSideDrill.Drill1PressPlate1").ToString() + ";";
            result += TryGetObject<bool>("Phoenix.G.SixSideDrill.Drill1PressPlate2").ToString() + ";";
            result += TryGetObject<bool>("Phoenix.G.SixSideDrill.Drill1PressWheel1").ToString() + ";";
            result += TryGetObject<bool>("Phoenix.G.SixSideDrill.Drill1PressWheel2").ToString() + ";";
            result += TryGetObject<bool>("Phoenix.G.SixSideDrill.Drill1PressWheel3").ToString() + ";";
            result += TryGetObject<bool>("Phoenix.G.SixSideDrill.Drill1PressWheel4").ToString() + ";";
            result += TryGetObject<bool>("Phoenix.G.SixSideDrill.Drill1SpindlePressMater1").ToString() + ";";
            result += TryGetObject<bool>("Phoenix.G.SixSideDrill.Drill1SpindlePressMater2").ToString() + ";";
            result += TryGetObject<bool>("Phoenix.G.SixSideDrill.Drill1SpindlePressMater3").ToString() + ";";
            result += TryGetObject<bool>("Phoenix.G.SixSideDrill.Drill1SpindlePressMater4").ToString() + ";";
            result += TryGetObject<bool>("Phoenix.G.SixSideDrill.Drill3PressPlate1").ToString() + ";";
            result += TryGetObject<bool>("Phoenix.G.SixSideDrill.Drill3PressPlate2").ToString() + ";";
            result += TryGetObject<bool>("Phoenix.G.SixSideDrill.Drill3PressWheel1").ToString() + ";";
            result += TryGetObject<bool>("Phoenix.G.SixSideDrill.Drill3PressWheel2").ToString() + ";";
            result += TryGetObject<bool>("Phoenix.G.SixSideDrill.Drill3PressWheel3").ToString() + ";";
            // The last flag is appended without a separator, so the TrimEnd that follows removes
            // nothing.
            result += TryGetObject<bool>("Phoenix.G.SixSideDrill.Drill3PressWheel4").ToString();
            result = result.TrimEnd(';');
            return result;
        }

        /// <summary>
        /// Returns default(T) when the path cannot be read. When a value is found, the (T) cast is
        /// unchecked here, so a value of another type throws InvalidCastException to the caller.
        /// </summary>
        static T TryGetObject<T>(string s)
        {
            object value;
            if (Phoenix.TryGetObject(s, out value))
            {
                return (T)value;
            }
            else
            {
                return default(T);   //引用类型为Null，值类型为默认值
            }
        }
    }
}
