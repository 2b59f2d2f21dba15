/*
 * Fills the two fixed-layout structures the recorder library takes, an axis table and the start
 * positions, from axesInfo in one pass. It then writes Meta.xml and Begin.xml through
 * ZipNativeMethodsEx.
 */
using System.Text;
using Bravevia.Phoenix.MotionControl.Core;

namespace ControllerApp
{
    partial class DataRecorder
    {
        /// <summary>
        /// Head of the file: the axis table (name, collect flag, per slot option, sample size and factor),
        /// the sampling period (us) and the axes' positions when the recording starts.
        /// </summary>
        private unsafe bool WritePriorFile()
        {
            InnerAxesInfo info = new InnerAxesInfo();
            InnerPositionInfo begin = new InnerPositionInfo();
            for (int i = 0; i < axesInfo.Length && i < AXIS_NUMBER; i++)
            {
                AxisInfo axis = axesInfo[i];
                byte[] name = Encoding.ASCII.GetBytes(axis.Name ?? string.Empty);
                // Copies at most NAME_SIZE - 1 bytes, so the last byte of each name field stays
                // zero from the fresh structure and ends the name.
                for (int k = 0; k < name.Length && k < NAME_SIZE - 1; k++)
                {
                    info.Name[i * NAME_SIZE + k] = name[k];
                }
                info.IsCollectible[i] = (byte)(axis.AllowCollect ? 1 : 0);
                // Four slots per axis, flattened as i * 4 + j: axis 2, slot 1 is entry 9.
                for (int j = 0; j < 4; j++)
                {
                    info.MonitorOptions[i * 4 + j] = (int)axis.MonitorOptions[j];
                    // The sample size is zero when the axis is not collected or the slot's option
                    // is MON_INVALID.
                    info.DataSize[i * 4 + j] = axis.AllowCollect && axis.MonitorOptions[j] != MonitorOption.MON_INVALID ? DATA_SIZE : 0;
                    info.Factor[i * 4 + j] = axis.Factor[j];
                }
                begin.WorkCoor[i] = axis.PositionInfo.WorkCoor;
                begin.Feedback[i] = axis.PositionInfo.Feedback;
                begin.SendPulse[i] = axis.PositionInfo.SendPulse;
                begin.FeedbackPulse[i] = axis.PositionInfo.FeedbackPulse;
            }
            // Converts the cycle time to microseconds, rounded to the nearest whole number: T =
            // 0.001 gives 1000.
            Metadata meta = new Metadata { T = (uint)(MotionControlCore.MCC.T * 1000000 + 0.5) };
            // && short-circuits, so Begin.xml is not written when writing the meta part fails.
            return ZipNativeMethodsEx.WriteMetaXml(handle, ref info, ref meta) && ZipNativeMethodsEx.WriteBeginXml(handle, ref begin);
        }
    }
}
