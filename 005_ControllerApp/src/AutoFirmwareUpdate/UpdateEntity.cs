/*
 * Runs one controller's firmware update through the controller's FirmWareupdate app, polling it
 * once a second and reporting progress through ProgressChanged. The constructor binds a controller
 * to a catalogue entry and its file path. DoUpdate then reads the file, hands the bytes to the
 * driver and waits for it to finish, leaving the outcome in ErrorCode.
 */
using System.IO;
using System.Threading;
using Bravevia.MotionControl;

namespace ControllerApp.AutoFirmwareUpdate
{
    internal class UpdateEntity
    {
        /// <summary>
        /// Maximum number of one-second polls, so an update gets about 60 seconds.
        /// </summary>
        public const int UPDATE_TIME_OUT = 60;
        
        protected FirmWareUpdate DriverUpdateEntity;

        public UpdateEntity(Controller controller, ConfigEntity configEntity, string configDir) 
        {
            ConfigEntity = configEntity;
            FirmwareFilePath = Path.Combine(configDir, configEntity.FileName);
            Controller = controller;
            // A controller that is not both connected and online gets no driver app, and DoUpdate
            // then ends with UpdateNotSupport.
            if (!controller.IsConnected || !controller.Online)
            {
                ErrorCode = ErrorCode.ControllerDisconnect;
                return;
            }
            // The app name is the same string as FIRMWARE_APP.
            DriverUpdateEntity = (FirmWareUpdate)controller.GetApp("FirmWareupdate");
        }
        public ConfigEntity ConfigEntity { get; private set; }
        public Controller Controller { get; private set; }
        public string FirmwareFilePath { get; private set; }
        public int ProgressValue { get; private set; }
        public event System.ComponentModel.ProgressChangedEventHandler ProgressChanged;
        public ErrorCode ErrorCode { get; private set; }

        /// <summary>
        /// Loads the whole firmware file into memory, passes it to the driver with Set, then polls
        /// Step until it reaches FINSH. Each poll raises ProgressChanged with the driver's Schedule
        /// before sleeping. Any file read failure becomes ReadFirmwareFileError.
        /// </summary>
        public void DoUpdate() 
        {
            if (DriverUpdateEntity == null)
            {
                ErrorCode = ErrorCode.UpdateNotSupport;
                return;
            }
            byte[] data;
            try {
                data = File.ReadAllBytes(FirmwareFilePath);
            }
            catch {
                ErrorCode = ErrorCode.ReadFirmwareFileError; 
                return;
            }
            DriverUpdateEntity.Set(data); 
            int i = 0;
            for (; i < UPDATE_TIME_OUT && DriverUpdateEntity.Step != FirmWareUpdate.UpdateStep.FINSH; i++)
            {
                ProgressValue = DriverUpdateEntity.Schedule;
                if (ProgressChanged != null)
                    ProgressChanged(this, new System.ComponentModel.ProgressChangedEventArgs(ProgressValue, null));
                Thread.Sleep(1000);
            }
            // If the update is still unfinished after 60 polls, e.g. a driver stuck at 80% for a
            // minute, it ends as UpdateTimeOut without reading the driver's error.
            if (i >= UPDATE_TIME_OUT)
            {
                ErrorCode = ErrorCode.UpdateTimeOut;
                return;
            }
            // The update finished in time, so the driver's own result decides success.
            ErrorCode = ConvertToErrorCode(DriverUpdateEntity.ErrorCode);
        }

        /// <summary>
        /// Raises ProgressChanged with 10, 20 and so on up to 100, one second apart, without
        /// touching the controller.
        /// </summary>
        public void DoUpdateTester() 
        {
            ProgressValue = 0;
            for (int i = 0; i < 10; i++)
            {
                ProgressValue += 10;
                if (ProgressChanged != null)
                    ProgressChanged(this, new System.ComponentModel.ProgressChangedEventArgs(ProgressValue, null));
                Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// Driver values without a matching case become UnknowError.
        /// </summary>
        public static ErrorCode ConvertToErrorCode(FirmWareUpdate.SEND_FRAME_ERROR driverErrorCode)
        {
            switch (driverErrorCode)
            {
                case FirmWareUpdate.SEND_FRAME_ERROR.NoError: return ErrorCode.NoError;
                case FirmWareUpdate.SEND_FRAME_ERROR.Overtime: return ErrorCode.UpdateTimeOut;
                case FirmWareUpdate.SEND_FRAME_ERROR.WritePacketError: return ErrorCode.WritePacketError;
                case FirmWareUpdate.SEND_FRAME_ERROR.FileInvalid: return ErrorCode.InvalidFirmwareFile;
                default: return ErrorCode.UnknowError;
            }
        }
    }

}
