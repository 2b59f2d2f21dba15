/*
 * Sends numeric commands to a cutting machine by writing values into a shared object store through
 * Phoenix.SetObject and GetObject. Each command follows a handshake: write the code to
 * SendStatePath, then poll the SendStateIO flag until it turns true or MaxWaitTime runs out. The
 * write-only bool properties act as triggers. Setting one to true starts a background thread for
 * the matching sequence, unless workThread is still alive, in which case the request is dropped
 * without a log. AddFile, ChangePlate, CutStart and BatchRun write their payload before the
 * handshake, and CutStart and BatchRun then wait on KLMachineStateIO. Timeouts surface as
 * OverTimeException, and the worker catches and logs them.
 */
using System;
using System.Threading;

namespace LBLigature
{
    class LigatureInterface
    {
        /// <summary>
        /// Goes at the front of, or into, every log message so each entry names the machine it
        /// concerns.
        /// </summary>
        public string OptionMachineName { get; set; } = "开料";

        /// <summary>
        /// Root path. SendStateIO, KLMachineStateIO and LBLigatureTransfeType are built by
        /// appending a suffix to it. The other path properties are full literals and do not follow
        /// a change to this value.
        /// </summary>
        public string LBLigature { get; set; } = "Phoenix.G.LBLigature";

        /// <summary>
        /// 发送指令路径
        /// </summary>
        public string SendStatePath { get; set; } = "Phoenix.G.LBLigature.SendState";

        /// <summary>
        /// 接收指令路径
        /// </summary>
        public string ReceiveStatePath { get; set; } = "Phoenix.G.LBLigature.ReceiveState";

        /// <summary>
        /// 添加文件--上层机传-指令
        /// </summary>
        public string SendAddFilePath { get; set; } = "Phoenix.G.LBLigature.KLProgramFile";

        /// <summary>
        /// 发送切换板材路径--上层机传-指令
        /// </summary>
        public string SendChangePlatePath { get; set; } = "Phoenix.G.LBLigature.ChangePlate";

        /// <summary>
        /// 发送启动路劲
        /// </summary>
        public string SendStartPath { get; set; } = "Phoenix.G.LBLigature.KLStart";

        /// <summary>
        /// 批量执行任务文件
        /// </summary>
        public string SendBathRunPath { get; set; } = "Phoenix.G.LBLigature.LBLigatureBatchRunCode";

        /// <summary>
        /// 批量执行任务文件报错路径
        /// </summary>
        public string BathRunErrorPath { get; set; } = "Phoenix.G.LBLigature.BatchRunErrorCode";

        /// <summary>
        /// Payloads the caller sets before triggering ManualAddFile. An empty NegativeFileName
        /// selects the single-file branch of AddFile. A null NegativeFileName makes the Equals call
        /// throw, and that is logged as a system exception.
        /// </summary>
        public string PositiveFileName { get; set; } = "";
        public string NegativeFileName { get; set; } = "";
        /// <summary>
        /// Payload for ManualChangePlate. Null or empty makes ChangePlate do nothing.
        /// </summary>
        public string PlateType { get; set; } = "";

        /// <summary>
        /// Timeout in milliseconds, shared by both polling loops (SendMessageWaitCallBack and
        /// WaitPort). SenSingle sets it back to 5000 after each command, so a changed value lasts
        /// for at most one such command.
        /// </summary>
        public int MaxWaitTime { get; set; } = 5000;


        /// <summary>
        /// Single worker slot: a trigger is ignored while this thread is still alive, so only one
        /// command sequence runs at a time.
        /// </summary>
        private Thread workThread;

        /// <summary>
        /// Logs the "waiting" text (status 0) on the caller's thread, then runs the handshake on
        /// workThread. On success it logs status 1. On timeout the callback logs status -1 before
        /// the exception is thrown, so both that line and the timeout warning appear.
        /// </summary>
        private void SenSingle(int sendCode)
        {
            if (workThread == null || !workThread.IsAlive)
            {
                Bravevia.Phoenix.LogService.Log.Information(SendCode.GetLsMsg(sendCode, this.OptionMachineName));
                workThread = new Thread(new ThreadStart(() =>
                {
                    try
                    {
                        SendMessageWaitCallBack(sendCode, () => {
                            Bravevia.Phoenix.LogService.Log.Warning(SendCode.GetLsMsg(sendCode, this.OptionMachineName, -1));
                            // Reset on the failure path too; without it the next command would
                            // inherit any changed timeout.
                            this.MaxWaitTime = 5000;
                        });
                        Bravevia.Phoenix.LogService.Log.Information(SendCode.GetLsMsg(sendCode, this.OptionMachineName, 1));
                        this.MaxWaitTime = 5000;
                    }
                    catch (OverTimeException x)
                    {
                        // OverTime holds the elapsed time already formatted as seconds, e.g.
                        // "05.012".
                        Bravevia.Phoenix.LogService.Log.Warning(string.Format(Bravevia.Phoenix.Localization.Localizer.LS("LBLigature.WaitOverTime", "等待超时，{0}未正常接收到加工命令。超时时间：{1}s") ,this.OptionMachineName, x.OverTime));
                    }
                    catch (Exception ex)
                    {
                        Bravevia.Phoenix.LogService.Log.Warning(string.Format(Bravevia.Phoenix.Localization.Localizer.LS("LBLigature.SystemException", "系统异常，{0}未正常接收到加工命令。原因："), this.OptionMachineName) + ex.Message);
                    }
                }));
                workThread.Start();
            }
        }

        /// <summary>
        /// 暂停
        /// </summary>
        public bool ManualPauseCut
        {
            set
            {
                // Only true triggers the command. Writing false does nothing, and with no getter
                // the value is not kept.
                if (value)
                {
                    Bravevia.Phoenix.LogService.Log.Inner("LBLigature_ManualPauseCut");
                    // Pause is the one code SendMessageWaitCallBack leaves in SendStatePath after
                    // acknowledgement.
                    SenSingle(SendCode.KLPAUSESTATUSCODE);
                }
            }
        }

        /// <summary>
        /// 停止
        /// </summary>
        public bool ManualStopCut
        {
            set
            {
                if (value)
                {
                    Bravevia.Phoenix.LogService.Log.Inner("LBLigature_ManualStopCut");
                    SenSingle(SendCode.KLSTOPSTATUSCODE);
                }
            }
        }

        /// <summary>
        /// 开料机切换连线状态
        /// </summary>
        public bool ManualChangeAttachmentCut
        {
            set
            {
                if (value)
                {
                    Bravevia.Phoenix.LogService.Log.Inner("LBLigature_ManualChangeAttachmentCut");
                    SenSingle(SendCode.CHANGEISATTACHMENT);
                }
            }
        }

        /// <summary>
        /// 开料机切换就绪状态
        /// </summary>
        public bool ManualChangeReadyCut
        {
            set
            {
                if (value)
                {
                    Bravevia.Phoenix.LogService.Log.Inner("LBLigature_ManualChangeReadyCut");
                    SenSingle(SendCode.CHANGEKLREADYCODE);
                }
            }
        }
        /// <summary>
        /// 开料机重置
        /// </summary>
        public bool ManualResetStatusCut
        {
            set
            {
                if (value)
                {
                    Bravevia.Phoenix.LogService.Log.Inner("LBLigature_ManualResetStatusCut");
                    SenSingle(SendCode.KLRESETSTATUSCODE);
                }
            }
        }

        /// <summary>
        /// 开料机清空文件
        /// </summary>
        public bool ManualDeleteFile
        {
            set
            {
                if (value)
                {
                    Bravevia.Phoenix.LogService.Log.Inner("LBLigature_ManualDeleteFile");
                    SenSingle(SendCode.DELETEFILECODE);
                }
            }
        }

        /// <summary>
        /// 开料机文件加载
        /// </summary>
        public bool ManualAddFile
        {
            set
            {
                if (value)
                {

                    // Runs AddFile directly instead of SenSingle because the file names must be
                    // written before the code.
                    if (workThread == null || !workThread.IsAlive)
                    {
                        Bravevia.Phoenix.LogService.Log.Inner(Bravevia.Phoenix.Localization.Localizer.LS("LBLigature.ManualAddFile", "手动执行添加文件指令"));
                        workThread = new Thread(new ThreadStart(() =>
                        {
                            AddFile();
                        }));
                        workThread.Start();
                    }
                }
            }
        }

        /// <summary>
        /// 开料机板材切换
        /// </summary>
        public bool ManualChangePlate
        {
            set
            {
                if (value)
                {
                    if (workThread == null || !workThread.IsAlive)
                    {
                        Bravevia.Phoenix.LogService.Log.Inner(Bravevia.Phoenix.Localization.Localizer.LS("LBLigature.ManualChangePlate", "手动执行切换板材指令"));
                        workThread = new Thread(new ThreadStart(() =>
                        {
                            ChangePlate();
                        }));
                        workThread.Start();
                    }
                }
            }
        }

        /// <summary>
        /// 开料机启动
        /// </summary>
        public bool ManualCutStart
        {
            set
            {
                if (value)
                {
                    if (workThread == null || !workThread.IsAlive)
                    {
                        Bravevia.Phoenix.LogService.Log.Inner(Bravevia.Phoenix.Localization.Localizer.LS("LBLigature.ManualCutStart", "手动执行启动指令"));
                        workThread = new Thread(new ThreadStart(() =>
                        {
                            CutStart();
                        }));
                        workThread.Start();
                    }
                }
            }
        }

        /// <summary>
        /// 开料机同步状态
        /// </summary>
        public bool StartSynsState
        {
            set
            {
                if (value)
                {
                    if (workThread == null || !workThread.IsAlive)
                    {
                        Bravevia.Phoenix.LogService.Log.Inner(Bravevia.Phoenix.Localization.Localizer.LS("LBLigature.StartSynsState", "手动执行同步状态指令"));
                        // SenSingle repeats the busy check and logs its own messages in addition
                        // to this one.
                        SenSingle(SendCode.SYNCSTATUS);
                    }
                }
            }
        }

        /// <summary>
        /// 发送批量执行任务请求
        /// </summary>
        public bool StartBatchRunCode
        {
            set
            {
                if (value)
                {
                    if (workThread == null || !workThread.IsAlive)
                    {
                        // Unlike the other triggers, this one writes no log line of its own before
                        // starting.
                        workThread = new Thread(new ThreadStart(() =>
                        {
                            BatchRun();
                        }));
                        workThread.Start();
                    }
                }
            }
        }


        /// <summary>
        /// 文件下发
        /// </summary>
        private void AddFile()
        {
            try
            {
                // Two-sided job: the negative file goes first with ADDSINGLEFILECODE, then the
                // positive file with ADDDOUBLEFILECODE. For NegativeFileName "B" and
                // PositiveFileName "A", the steps are: path set to "B", code 12 sent and
                // acknowledged, then path set to "A", code 13. A timeout on the first file throws,
                // and the second is never sent.
                if (!this.NegativeFileName.Equals(""))
                {
                    Bravevia.Phoenix.LogService.Log.Information(this.OptionMachineName + string.Format(Bravevia.Phoenix.Localization.Localizer.LS("LBLigature.CurrentFileName_F", "发送文件（反面）：{0}，等待反馈中..."), this.NegativeFileName));
                    // The name is written before the code so it is already in place when the code
                    // shows up.
                    Bravevia.Phoenix.Framework.Phoenix.SetObject(SendAddFilePath, this.NegativeFileName);
                    SendMessageWaitCallBack(SendCode.ADDSINGLEFILECODE, () => {
                        Bravevia.Phoenix.LogService.Log.Warning(this.OptionMachineName + Bravevia.Phoenix.Localization.Localizer.LS("LBLigature.SendAddNegativeFileFiled", "发送添加反面文件指令失败"));
                    });
                    Bravevia.Phoenix.LogService.Log.Information(string.Format(this.OptionMachineName + Bravevia.Phoenix.Localization.Localizer.LS("LBLigature.CurrentFileName_Z", "发送文件（正面）：{0}，等待反馈中..."), this.PositiveFileName));
                    Bravevia.Phoenix.Framework.Phoenix.SetObject(SendAddFilePath, this.PositiveFileName);
                    SendMessageWaitCallBack(SendCode.ADDDOUBLEFILECODE, () => {
                        Bravevia.Phoenix.LogService.Log.Warning(this.OptionMachineName + Bravevia.Phoenix.Localization.Localizer.LS("LBLigature.SendAddPositiveFileFiled", "发送添加正面文件指令失败"));
                    });
                }
                else
                {
                    Bravevia.Phoenix.LogService.Log.Information(string.Format(this.OptionMachineName + Bravevia.Phoenix.Localization.Localizer.LS("LBLigature.CurrentFileName", "发送文件：{0}，等待反馈中..."), this.PositiveFileName));
                    Bravevia.Phoenix.Framework.Phoenix.SetObject(SendAddFilePath, this.PositiveFileName);
                    SendMessageWaitCallBack(SendCode.ADDSINGLEFILECODE, () => {
                        Bravevia.Phoenix.LogService.Log.Warning(this.OptionMachineName + Bravevia.Phoenix.Localization.Localizer.LS("LBLigature.SendAddSingleFileFiled", "发送添加文件指令失败"));
                    });
                }
                // Reached only when every handshake succeeded, because a timeout throws past this
                // line.
                Bravevia.Phoenix.LogService.Log.Information(this.OptionMachineName + Bravevia.Phoenix.Localization.Localizer.LS("LBLigature.SendAddFileSuccess", "发送添加文件指令成功！"));
            }
            catch (OverTimeException x)
            {
                Bravevia.Phoenix.LogService.Log.Warning(string.Format(Bravevia.Phoenix.Localization.Localizer.LS("LBLigature.WaitOverTime", "等待超时，{0}未正常接收到加工命令。超时时间：{1}s"),this.OptionMachineName, x.OverTime));
            }
            catch (Exception ex)
            {
                Bravevia.Phoenix.LogService.Log.Warning(string.Format(Bravevia.Phoenix.Localization.Localizer.LS("LBLigature.SystemException", "系统异常，{0}未正常接收到加工命令。原因："), this.OptionMachineName) + ex.Message);
            }
        }

        /// <summary>
        /// 板材切换
        /// </summary>
        private void ChangePlate()
        {
            try
            {
                if (!string.IsNullOrEmpty(this.PlateType))
                {
                    Bravevia.Phoenix.LogService.Log.Information(this.OptionMachineName + Bravevia.Phoenix.Localization.Localizer.LS("LBLigature.SendChangePlate", "发送板材切换指令，等待反馈中..."));

                    // Quotes make leading or trailing spaces in the plate type visible in the log.
                    Bravevia.Phoenix.LogService.Log.Inner("PlateType = '" + PlateType +"'");

                    Bravevia.Phoenix.Framework.Phoenix.SetObject(SendChangePlatePath, this.PlateType);
                    SendMessageWaitCallBack(SendCode.CHANGEPLATE, () => {
                        Bravevia.Phoenix.LogService.Log.Warning(this.OptionMachineName + Bravevia.Phoenix.Localization.Localizer.LS("LBLigature.SendChangePlateFaild", "发送切换板材指令失败"));
                    });
                    Bravevia.Phoenix.LogService.Log.Information(this.OptionMachineName + Bravevia.Phoenix.Localization.Localizer.LS("LBLigature.SendChangePlateSuccess", "发送板材切换指令成功！"));
                }
            }
            catch (OverTimeException x)
            {
                Bravevia.Phoenix.LogService.Log.Warning(string.Format(Bravevia.Phoenix.Localization.Localizer.LS("LBLigature.WaitOverTime", "等待超时，{0}未正常接收到加工命令。超时时间：{1}s"),this.OptionMachineName, x.OverTime));
            }
            catch (Exception ex)
            {
                Bravevia.Phoenix.LogService.Log.Warning(string.Format(Bravevia.Phoenix.Localization.Localizer.LS("LBLigature.SystemException", "系统异常，{0}未正常接收到加工命令。原因："), this.OptionMachineName) + ex.Message);
            }
        }


        /// <summary>
        /// 开料机启动
        /// </summary>
        private void CutStart()
        {
            try
            {
                Bravevia.Phoenix.LogService.Log.Information(this.OptionMachineName + Bravevia.Phoenix.Localization.Localizer.LS("LBLigature.SendKLStart", "发送启动指令，等待反馈中..."));
                // The start flag is set to true before the handshake, and nothing here resets it.
                Bravevia.Phoenix.Framework.Phoenix.SetObject(SendStartPath, true);
                SendMessageWaitCallBack(SendCode.KLSTART, () => {
                    Bravevia.Phoenix.LogService.Log.Warning(this.OptionMachineName + Bravevia.Phoenix.Localization.Localizer.LS("LBLigature.SendKLStartFaild", "发送启动指令失败"));
                });
                Bravevia.Phoenix.LogService.Log.Information(this.OptionMachineName + Bravevia.Phoenix.Localization.Localizer.LS("LBLigature.SendKLStartSuccess", "启动指令发送成功！等待开始加工..."));
                // After the acknowledgement, a second wait for the machine-state flag to turn
                // true. A timeout here logs start failure and throws into the catch below.
                WaitPort(this.LBLigature + ".KLMachineStateIO", () => {
                    Bravevia.Phoenix.LogService.Log.Warning(this.OptionMachineName + Bravevia.Phoenix.Localization.Localizer.LS("LBLigature.KLMachineStartFail", "启动失败！"));
                });
            }
            catch (OverTimeException x)
            {
                Bravevia.Phoenix.LogService.Log.Warning(string.Format(Bravevia.Phoenix.Localization.Localizer.LS("LBLigature.WaitOverTime", "等待超时，{0}未正常接收到加工命令。超时时间：{1}s"),this.OptionMachineName, x.OverTime));
            }
            catch (Exception ex)
            {
                Bravevia.Phoenix.LogService.Log.Warning(string.Format(Bravevia.Phoenix.Localization.Localizer.LS("LBLigature.SystemException", "系统异常，{0}未正常接收到加工命令。原因："), this.OptionMachineName) + ex.Message);
            }

        }


        /// <summary>
        /// 等待批量执行
        /// </summary>
        private void BatchRun()
        {
            try
            {
                // The batch payload at SendBathRunPath is expected to be there already; this
                // method only sends code 99.
                SendMessageWaitCallBack(SendCode.BatchRunCode, () => {

                    // On timeout, reads an error tag (case-insensitive via ToUpper) and logs a
                    // specific reason for FFILE, ZFILE, PLATE or STATE. Any other value, or a
                    // missing one, gets only the generic failure line.
                    if (Bravevia.Phoenix.Framework.Phoenix.TryGetObject(this.BathRunErrorPath, out var v))
                    {
                        var error = v.ToString().ToUpper();

                        if (error == "FFILE")
                        {
                            Bravevia.Phoenix.LogService.Log.Warning(this.OptionMachineName + Bravevia.Phoenix.Localization.Localizer.LS("UI.ExcuteAddFFileFail", "执行添加反面任务文件失败！"));
                        }
                        else if (error == "ZFILE")
                        {
                            Bravevia.Phoenix.LogService.Log.Warning(this.OptionMachineName + Bravevia.Phoenix.Localization.Localizer.LS("UI.ExcuteAddZFileFail", "执行添加正面任务文件失败！"));
                        }
                        else if (error == "PLATE")
                        {
                            Bravevia.Phoenix.LogService.Log.Warning(this.OptionMachineName + Bravevia.Phoenix.Localization.Localizer.LS("UI.ExcuteChangePlateFail", "执行切换板材失败！"));
                        }
                        else if(error == "STATE")
                        {
                            Bravevia.Phoenix.LogService.Log.Warning(this.OptionMachineName + Bravevia.Phoenix.Localization.Localizer.LS("UI.ExcuteTaskNoFileSetStateFail", "任务列表没有文件，执行设置状态失败！"));
                        }
                    }

                    Bravevia.Phoenix.LogService.Log.Warning(this.OptionMachineName + Bravevia.Phoenix.Localization.Localizer.LS("LBLigature.SendBatchRunCodeFail", "发送批量执行并启动指令失败"));
                    // The payload is cleared on failure as well, before the exception propagates.
                    Bravevia.Phoenix.Framework.Phoenix.TrySetObject(this.SendBathRunPath, "");
                });

                // Clears the payload after acknowledgement.
                Bravevia.Phoenix.Framework.Phoenix.TrySetObject(this.SendBathRunPath, "");


                Bravevia.Phoenix.LogService.Log.Information(this.OptionMachineName + Bravevia.Phoenix.Localization.Localizer.LS("LBLigature.SendKLStartSuccess", "启动指令发送成功！等待开始加工..."));
                // On timeout the transfer type is set to "None" before WaitPort throws. So
                // "BottomIn" below is written only when the flag turned true or was absent.
                WaitPort(this.LBLigature + ".KLMachineStateIO", () => {
                    Bravevia.Phoenix.LogService.Log.Warning(this.OptionMachineName + Bravevia.Phoenix.Localization.Localizer.LS("LBLigature.KLMachineStartFail", "启动失败！"));
                    Bravevia.Phoenix.Framework.Phoenix.TrySetObject(this.LBLigature + ".LBLigatureTransfeType", "None");
                });
                Bravevia.Phoenix.Framework.Phoenix.TrySetObject(this.LBLigature + ".LBLigatureTransfeType", "BottomIn");

            }
            catch (OverTimeException x)
            {
                Bravevia.Phoenix.LogService.Log.Warning(string.Format(Bravevia.Phoenix.Localization.Localizer.LS("LBLigature.WaitOverTime", "等待超时，{0}未正常接收到加工命令。超时时间：{1}s"), this.OptionMachineName, x.OverTime));
            }
            catch (Exception ex)
            {
                Bravevia.Phoenix.LogService.Log.Warning(string.Format(Bravevia.Phoenix.Localization.Localizer.LS("LBLigature.SystemException", "系统异常，{0}未正常接收到加工命令。原因："), this.OptionMachineName) + ex.Message);
            }

        }




        /// <summary>
        /// 等待path的值变为True，超时则执行action并抛出超时异常
        /// </summary>
        private void WaitPort(string path, Action action)
        {
            // A missing flag (null) returns at once and counts as success, without waiting.
            if (Bravevia.Phoenix.Framework.Phoenix.GetObject(path) == null) { return; }

            var before = DateTime.Now;
            TimeSpan milSec = TimeSpan.Zero;
            // Polls every 50 ms. The stored value must be a bool or the cast throws. With
            // MaxWaitTime 5000 that gives about 100 polls before giving up.
            while ((bool)Bravevia.Phoenix.Framework.Phoenix.GetObject(path) == false && milSec < TimeSpan.FromMilliseconds(this.MaxWaitTime))
            {
                Thread.Sleep(50);
                milSec = DateTime.Now - before;
            }

            // Timeout is judged by elapsed time, not by the flag. A flag that turns true on the
            // very poll where time runs out is still treated as a timeout.
            if (milSec >= TimeSpan.FromMilliseconds(this.MaxWaitTime))
            {
                action();
                // Thrown after the callback, so callers see the failure log first and then the
                // exception.
                throw new OverTimeException("WaitOverTime", milSec.ToString("ss\\.fff"));
            }
        }




        /// <summary>
        /// Handshake: clear the acknowledgement flag, release a repeated code if needed, write the
        /// code, poll for acknowledgement, then reset the send state to 0. On timeout it runs
        /// action, resets, and throws OverTimeException.
        /// </summary>
        private void SendMessageWaitCallBack(int code, Action action)
        {
            // Cleared first so a true left over from the previous command is not taken as this
            // command's acknowledgement.
            Bravevia.Phoenix.Framework.Phoenix.SetObject(this.LBLigature + ".SendStateIO", false);  //发送反馈


            if (code == SendCode.BatchRunCode)
            {
                Bravevia.Phoenix.LogService.Log.Inner("触发BatchRunCode调用，SendMessageWaitCallBack Start：" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:fff"));
                // A 100 ms pause before sending a batch request.
                Thread.Sleep(100);
            }

            // If the same code is still in SendStatePath, writing it again would not look like a
            // change. So the state is set to 0, ReceiveStatePath is set to -1, and the loop waits
            // for it to read 0. It checks at most five times, 500 ms apart (about 2.5 s), and then
            // sends the code regardless. The value must be an int or the cast throws.
            if (code == (int)Bravevia.Phoenix.Framework.Phoenix.GetObject(SendStatePath))  // 连续发同一条命令
            {
                Bravevia.Phoenix.Framework.Phoenix.SetObject(SendStatePath, 0);
                Bravevia.Phoenix.Framework.Phoenix.SetObject(ReceiveStatePath, -1);

                for (int i = 5; (int)(Bravevia.Phoenix.Framework.Phoenix.GetObject(ReceiveStatePath)) != 0 && i > 0; i--)
                {
                    System.Threading.Thread.Sleep(500);
                }
            }

            if (code == SendCode.BatchRunCode)
            {
                Bravevia.Phoenix.LogService.Log.Inner("触发BatchRunCode调用，发送指令为：" + Bravevia.Phoenix.Framework.Phoenix.GetObject(SendBathRunPath)?.ToString() + DateTime.Now.ToString("yyyy-MM-dd HH:mm:fff"));
            }

            // Writes the code, then polls SendStateIO every 50 ms until it is true or MaxWaitTime
            // elapses.
            Bravevia.Phoenix.Framework.Phoenix.SetObject(SendStatePath, code);  // 发送指令
            var before = DateTime.Now;
            TimeSpan milSec = TimeSpan.Zero;
            while (!(bool)Bravevia.Phoenix.Framework.Phoenix.GetObject(this.LBLigature + ".SendStateIO") && milSec < TimeSpan.FromMilliseconds(this.MaxWaitTime))
            {
                Thread.Sleep(50);

                milSec = DateTime.Now - before;
            }

            if (milSec >= TimeSpan.FromMilliseconds(this.MaxWaitTime))
            {
                action();
                // Reset to 0 so the next send of the same code counts as a change.
                Bravevia.Phoenix.Framework.Phoenix.SetObject(SendStatePath, 0);
                throw new OverTimeException("WaitOverTime", milSec.ToString("ss\\.fff"));
            }

            // A pause code stays in SendStatePath after acknowledgement, so a second pause request
            // goes through the repeat branch above.
            if (SendCode.KLPAUSESTATUSCODE == code) { return; }

            // Returning the state to 0 lets the next command appear as a fresh change.
            Bravevia.Phoenix.Framework.Phoenix.SetObject(SendStatePath, 0);


            if (code == SendCode.BatchRunCode)
            {
                Bravevia.Phoenix.LogService.Log.Inner("触发BatchRunCode调用，SendMessageWaitCallBack End：" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:fff"));
            }
        }
    }
}
