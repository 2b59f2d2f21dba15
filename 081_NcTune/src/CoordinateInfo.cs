/*
 * Bindable snapshot of one axis in a motion-control channel: its name, homed flag, command
 * position, feedback and the matching entry of the current work coordinate set. The constructor
 * and Update read the same five values from the channel's axis list and the WorkCoor object at one
 * shared index. Each setter raises PropertyChanged only when the value actually differs, so
 * calling Update repeatedly notifies bindings only about what moved.
 */
using Bravevia.Phoenix.MotionControl.Channel;
using System;
using System.ComponentModel;
using Bravevia.Phoenix.MotionControl.Core;

namespace NcTune
{
    public class CoordinateInfo : INotifyPropertyChanged
    {
        private Bravevia.Phoenix.MotionControl.Channel.Channel channel;
        private WorkCoor coor;
        /// <summary>
        /// Position in both channel.Axes and coor.Current.WorkCoor; it must be valid in both lists
        /// for the constructor and Update to succeed.
        /// </summary>
        private int index;

        /// <summary>
        /// Plain auto-property: changing it raises no PropertyChanged, so bindings to it will not
        /// refresh.
        /// </summary>
        public bool Activated { get; set; } = true;

        public CoordinateInfo(Bravevia.Phoenix.MotionControl.Channel.Channel channel, WorkCoor coor, int index)
        {
            this.channel = channel;
            this.coor = coor;
            this.index = index;
            AxisName = channel.Axes[index].Name;
            IsHomed = channel.Axes[index].IsHomed;
            Position = channel.Axes[index].Position;
            Feedback = channel.Axes[index].Feedback;
            WorkCoor = coor.Current.WorkCoor[index];
        }

        private bool isHomed;
        /// <summary>
        /// 是否找到参考点
        /// </summary>
        public bool IsHomed
        {
            get { return isHomed; }
            set
            {
                if (value == isHomed) return;
                isHomed = value;
                NotifyPropertyChanged("IsHomed");
            }
        }

        private string axisName;
        public string AxisName
        {
            get { return axisName; }
            set
            {
                if (value == axisName) return;
                axisName = value;
                NotifyPropertyChanged("AxisName");
            }
        }

        private double workCoor;
        /// <summary>
        /// 工件坐标系
        /// </summary>
        public double WorkCoor
        {
            get { return workCoor; }
            set
            {
                // Doubles are compared exactly, so a change of 0.0001 still raises the event while
                // re-reading the same value raises none.
                if (value == workCoor) return;
                workCoor = value;
                NotifyPropertyChanged("WorkCoor");
            }
        }
        private double position;

        /// <summary>
        /// 指令坐标系
        /// </summary>
        public double Position
        {
            get { return position; }
            set
            {
                if (value == position) return;
                position = value;
                NotifyPropertyChanged("Position");
            }
        }
        private double feedback;


        /// <summary>
        /// 实际坐标系
        /// </summary>
        public double Feedback
        {
            get { return feedback; }
            set
            {
                if (value == feedback) return;
                feedback = value;
                NotifyPropertyChanged("Feedback");
            }
        }

        private void NotifyPropertyChanged(String propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Re-reads the values in the same order as the constructor; for example, if only Feedback
        /// changed from 10.0 to 10.2, only a Feedback notification is raised.
        /// </summary>
        public void Update()
        {
            AxisName = channel.Axes[index].Name;
            IsHomed = channel.Axes[index].IsHomed;
            Position = channel.Axes[index].Position;
            Feedback = channel.Axes[index].Feedback;
            WorkCoor = coor.Current.WorkCoor[index];
        }
    }
}
