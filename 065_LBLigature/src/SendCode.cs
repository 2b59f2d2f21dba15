/*
 * Holds the integer command codes written to the send-state path, together with GetLsMsg, which
 * builds the localized log text for them. GetLsMsg picks a prefix naming the command and machine,
 * then appends a suffix chosen by isSuccessOrError. For example, code 16 with status 1 gives the
 * pause prefix followed by the success text.
 */
using System;

namespace LBLigature
{
    public static class SendCode
    {
     

        /// <summary>
        /// Codes 11–18 cover file, start, plate and machine-state commands. 12 and 13 mark the two
        /// files of a two-sided job.
        /// </summary>
        public const Int32 DELETEFILECODE = 11;
        public const Int32 ADDSINGLEFILECODE = 12;
        public const Int32 ADDDOUBLEFILECODE = 13;
        public const Int32 KLSTART = 14;
        public const Int32 CHANGEPLATE = 15;
        public const Int32 KLPAUSESTATUSCODE = 16;
        public const Int32 KLSTOPSTATUSCODE = 17;
        public const Int32 KLRESETSTATUSCODE = 18;

        /// <summary>
        /// Codes 21–23 switch link or ready state and request a status sync.
        /// </summary>
        public const Int32 CHANGEISATTACHMENT = 21;
        public const Int32 SYNCSTATUS = 22;
        public const Int32 CHANGEKLREADYCODE = 23;

        /// <summary>
        /// Batch run request; SendMessageWaitCallBack adds extra logging and a short delay for this
        /// code.
        /// </summary>
        public const Int32 BatchRunCode = 99;

        /// <summary>
        /// isSuccessOrError: -1 appends the failure text, 0 the waiting text, 1 the success text,
        /// and any other value appends nothing.
        /// </summary>
        public static string GetLsMsg(int code, string optionMachineName, int isSuccessOrError = 0)
        {
            string r = "";

            switch(code)
            {
                case SendCode.KLPAUSESTATUSCODE:
                    r = string.Format(Bravevia.Phoenix.Localization.Localizer.LS("LBLigature.SendKLPause", "发送{0}暂停指令，"), optionMachineName);
                    break;
                case SendCode.KLSTOPSTATUSCODE:
                    r = string.Format(Bravevia.Phoenix.Localization.Localizer.LS("LBLigature.SendKLStop", "发送{0}停止指令，"), optionMachineName);
                    break;
                case SendCode.CHANGEISATTACHMENT:
                    r = string.Format(Bravevia.Phoenix.Localization.Localizer.LS("LBLigature.SendKLChangeAttachment", "发送{0}切换连线状态指令，"), optionMachineName);
                    break;
                case SendCode.CHANGEKLREADYCODE:
                    r = string.Format(Bravevia.Phoenix.Localization.Localizer.LS("LBLigature.SendKLChangeReady", "发送{0}切换就绪状态指令，"), optionMachineName);
                    break;
                case SendCode.KLRESETSTATUSCODE:
                    r = string.Format(Bravevia.Phoenix.Localization.Localizer.LS("LBLigature.SendKLResetStatus", "发送{0}重置状态指令，"), optionMachineName);
                    break;
                case SendCode.DELETEFILECODE:
                    r = string.Format(Bravevia.Phoenix.Localization.Localizer.LS("LBLigature.SendDeleteKLTask", "发送{0}清空任务列表指令，"), optionMachineName);
                    break;
                case SendCode.SYNCSTATUS:
                    r = string.Format(Bravevia.Phoenix.Localization.Localizer.LS("LBLigature.SendSynsState", "发送{0}同步状态指令，"), optionMachineName);
                    break;
                // Codes without a case (12–15, 99) get an empty prefix, so the result is just the
                // status suffix.
                default:
                    break;

            }

            if(isSuccessOrError == -1)
            {
                r += Bravevia.Phoenix.Localization.Localizer.LS("LBLigature.SendFail", "操作失败！");
            }
            else if(isSuccessOrError == 0)
            {
                r += Bravevia.Phoenix.Localization.Localizer.LS("LBLigature.WaitFeedBack", "等待反馈中...");
            }
            else if (isSuccessOrError == 1)
            {
                r += Bravevia.Phoenix.Localization.Localizer.LS("LBLigature.SendSuccess", "操作成功。");
            }
            return r;

          
        }

    }
}
