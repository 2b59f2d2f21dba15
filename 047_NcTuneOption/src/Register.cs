/*
 * Wraps a registration object fetched by path and runs registration against it. Assigning RegCode
 * sets the code on the object and reads IsSucceed. It then shows a success box or a warning chosen
 * by the failure code, and records the outcome in RegResult for the caller to read afterwards.
 */
using System;
using System.Windows;
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop;
using NcTune.DialogBox;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;


namespace NcTune.Option
{
    public class Register
    {
        /// <summary>
        /// Typed dynamic, so DeviceNo, RegCode, IsSucceed and RegResult are resolved at run time on
        /// whatever object the lookup returns.
        /// </summary>
        private dynamic RegInfo;
        private bool regResult;
        public Register(string path)
        {
            try
            {
                // If the lookup throws, the path and exception details are logged and the object
                // is left null, so later calls degrade instead of throwing.
                RegInfo = PhoenixDelegate.Get<object>(path);
            }
            catch (Exception ex)
            {
                Log.Warning(ResourceService.GetString("NcTune.Option.Reg_ErrorPath"), path + ex.Message + ex.StackTrace);
                RegInfo = null;
            }
        }

        public string DeviceNo
        {
            get
            {
                // With no registration object the device number is an empty string.
                if (RegInfo != null)
                    return RegInfo.DeviceNo;
                return string.Empty;
            }
        }

        public string RegCode
        {
            // Write-only: assigning a code runs the whole registration at once, dialogs included.
            set { DoRegister(value); }
        }

        public bool RegResult
        {
            get { return regResult; }
        }
        /// <summary>
        /// A null object logs a warning and sets the result to false without showing any dialog.
        /// </summary>
        private void DoRegister(string regCode)
        {
            if (RegInfo == null)
            {
                Log.Warning(ResourceService.GetString("NcTune.Option.Reg_NullObject"));
                regResult = false;
                return;
            }
            // The code is written to the object first, and IsSucceed is read only after that.
            RegInfo.RegCode = regCode;
            if (RegInfo.IsSucceed)
            {
                Input.ShowOK(ResourceService.GetString("NcTune.Option.Reg_Succeed"), "NcTune", ResourceService.GetString("NcTune.Option.Ensure"), "Information");
                regResult = true;
                return;
            }
            string message = string.Empty;
            // The failure code is cast to uint and mapped to a resource string with the same
            // number, for example 4353 to RegFailed_4353. A code not listed leaves the message
            // empty, yet the warning box is still shown.
            switch ((uint)RegInfo.RegResult)
            {
                case 4352:
                    message = ResourceService.GetString("NcTune.Option.RegFailed_4352");
                    break;
                case 4353:
                    message = ResourceService.GetString("NcTune.Option.RegFailed_4353");
                    break;
                case 4354:
                    message = ResourceService.GetString("NcTune.Option.RegFailed_4354");
                    break;
                case 4355:
                    message = ResourceService.GetString("NcTune.Option.RegFailed_4355");
                    break;
                case 4356:
                    message = ResourceService.GetString("NcTune.Option.RegFailed_4356");
                    break;
                case 4357:
                    message = ResourceService.GetString("NcTune.Option.RegFailed_4357");
                    break;
                case 4358:
                    message = ResourceService.GetString("NcTune.Option.RegFailed_4358");
                    break;
                case 4359:
                    message = ResourceService.GetString("NcTune.Option.RegFailed_4359");
                    break;
                case 4609:
                    message = ResourceService.GetString("NcTune.Option.RegFailed_4609");
                    break;
                case 4610:
                    message = ResourceService.GetString("NcTune.Option.RegFailed_4610");
                    break;
                case 4864:
                    message = ResourceService.GetString("NcTune.Option.RegFailed_4864");
                    break;
            }
            Input.ShowOK(message, "NcTune", ResourceService.GetString("NcTune.Option.Ensure"), "Warning");
            regResult = false;
        }
    }
}
