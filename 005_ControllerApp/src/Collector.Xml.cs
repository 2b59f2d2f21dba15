using System.Collections.Generic;
using System.Text;
using Bravevia.MotionControl;
using Bravevia.Phoenix.MotionControl.Core;

namespace ControllerApp
{
    public partial class Collector
    {
        /// <summary>
        /// Axis table of the file: per axis its name, whether it is collected, and per slot the option,
        /// the sample size (bytes) and the factor from raw count to unit; plus the sampling period (us).
        /// </summary>
        private unsafe bool WriteMetaXml()
        {
            AxesInfo info = new AxesInfo();
            for (int i = 0; i < axes.Length && i < AxisNum; i++)
            {
                byte[] name = Encoding.ASCII.GetBytes(axes[i].Name ?? string.Empty);
                for (int k = 0; k < name.Length && k < 5; k++)
                {
                    info.Name[i * 6 + k] = name[k];
                }
                bool collect = axes[i].ControlIndex == 0 && Monitor.Instance[i].IsCollect;
                info.Collect[i] = (byte)(collect ? 1 : 0);
                for (int j = 0; j < OptionNum; j++)
                {
                    int option = Monitor.Instance[i].Options[j];
                    info.MoniorOption[i * OptionNum + j] = option;
                    info.DataLen[i * OptionNum + j] = collect && option != (int)MonitorOption.MON_INVALID ? sizeof(int) : 0;
                    info.Factor[i * OptionNum + j] = GetBusOptionFactor(i, option);
                }
            }
            MetaInfo meta = new MetaInfo { Period = (uint)(MotionControlCore.MCC.T * 1000000 + 0.5) };
            return ZipNativeMethods.WriteMetaXml(handle, ref info, ref meta);
        }

        /// <summary>Positions of every axis when the collection starts; workCoor is keyed by axis index.</summary>
        private bool WriteBeginXML(Dictionary<int, double> workCoor)
        {
            PosInfo pos = GetPosInfo(workCoor);
            return ZipNativeMethods.WriteBeginXml(handle, ref pos);
        }

        /// <summary>Positions when the collection ends, with the number of samples taken per slot.</summary>
        private bool WriteEndXml(Dictionary<int, double> workCoor)
        {
            PosInfo pos = GetPosInfo(workCoor);
            return ZipNativeMethods.WriteEndXml(handle, ref pos, (int[])peridNum.Clone());
        }

        private unsafe PosInfo GetPosInfo(Dictionary<int, double> workCoor)
        {
            PosInfo pos = new PosInfo();
            for (int i = 0; i < axes.Length && i < AxisNum; i++)
            {
                double coor;
                pos.WorkCoor[i] = workCoor != null && workCoor.TryGetValue(i, out coor) ? coor : axes[i].Position;
                pos.Feedback[i] = axes[i].Feedback;
                pos.SendPulse[i] = Monitor.Instance.GetSnapshot(i, MONITOR_SLOT.MON_COM_CMD);
                pos.FeedbackPulse[i] = axes[i].FeedBackPulse;
            }
            return pos;
        }
    }
}
