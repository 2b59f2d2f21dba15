/*
 * Declares the update error codes and the settings and entry point of the automatic firmware
 * update.
 */
using Bravevia.MotionControl;
using Bravevia.Phoenix.ConfigService;

namespace ControllerApp.AutoFirmwareUpdate
{
    public enum ErrorCode {
        NoError = 0,
        ControllerDisconnect = 1,
        UpdateNotSupport = 2,
        ReadFirmwareFileError = 3,
        InvalidFirmwareFile = 4,
        UpdateTimeOut = 5,
        WritePacketError = 6,
        /// <summary>
        /// Shown as -1 in the failure dialog.
        /// </summary>
        UnknowError = -1
    }

    public interface IAutoFirmwareUpdate
    {
        /// <summary>
        /// Defaults given for these options: enabled, and the Firmware folder as ConfigDir.
        /// </summary>
        [Option(DefaultValue = true)]
        bool Enable {
            get;
            set;
        }

        [Option(DefaultValue = AutoFirmwareUpdate.FIRMWARE_DIRECTORY)]
        string ConfigDir 
        { 
            get; 
            set; 
        }

        void Execute(Device device);
    }
}
