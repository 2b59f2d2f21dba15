/*
 * Extends LabelCutFileItem with the size, copy count and progress state of one glass cut file.
 * Most setters store the value and then raise NotifyPropertyChanged with the property's own name,
 * so bound views refresh.
 */
using System;
using Bravevia.Phoenix.LogService;

namespace MultiFilesBasic
{
    /// <summary>
    /// 玻璃切割文件类
    /// </summary>
    [Serializable]
    public class GlassCutFileItem : LabelCutFileItem
    {
        /// <summary>
        /// 玻璃切割文件复制数量
        /// </summary>
        private int imageNum;
        public int ImageNum
        {
            get { return imageNum; }
            set { imageNum = value; NotifyPropertyChanged("ImageNum"); }
        }

        /// <summary>
        /// 玻璃切割文件宽
        /// </summary>
        private double width;
        public double Width
        {
            get { return width; }
            set { width = value; NotifyPropertyChanged("Width"); }
        }

        /// <summary>
        /// 玻璃切割文件长
        /// </summary>
        private double length;
        public double Length
        {
            get { return length; }
            set { length = value; NotifyPropertyChanged("Length"); }
        }

        /// <summary>
        /// 已完成次数
        /// </summary>
        private int labelProcessedTimes;
        /// <summary>
        /// The new modifier hides the base property rather than overriding it, so code that reaches
        /// this object through a LabelCutFileItem reference reads and writes the base member, not
        /// this field.
        /// </summary>
        public new int LabelProcessedTimes
        {
            get { return labelProcessedTimes; }
            set
            {
                // Logging happens before the assignment, so oldValue shows the previous count next
                // to the incoming one.
                Log.Inner(string.Format("多任务,已完成次数,ProcessedTimes,value={0},oldValue={1},CycleTimes={2},index={3},SourcePath={4}", value, labelProcessedTimes,CycleTimes,Index-1,SourcePath));
                labelProcessedTimes = value;
                NotifyPropertyChanged("LabelProcessedTimes");
            }
        }
        /// <summary>
        /// 文件是否已经发送
        /// </summary>
        private bool isSend;

        public bool IsSend
        {
            get { return isSend; }
            set { isSend = value; NotifyPropertyChanged("IsSend"); }
        }
        /// <summary>
        /// 当前切割状态值， 为true时才能切割
        /// </summary>
        private bool isMachining;

        public bool IsMachining
        {
            get { return isMachining; }
            // Unlike the other setters, this one raises no change notification.
            set { isMachining = value; }
        }

    }
}
