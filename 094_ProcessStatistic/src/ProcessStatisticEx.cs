/*
 * Records one row per non-simulated run of a channel's Auto object: start time and program file
 * name are captured when a task starts or resumes, then end time, stop status and channel index
 * are added and inserted when it ends. The data service is created lazily before any record
 * exists.
 */
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.MotionControl.Channel;
using Bravevia.Phoenix.MotionControl.Channel.Motions;
using ProcessStatistic.DataService;
using System;
using System.IO;

namespace ProcessStatistic
{
    public class ProcessStatisticEx
    {
        private Auto auto;

        private ProcessPara processPara;

        private IDataService service;

        public ProcessStatisticEx(Channel ch = null)
        {
            if (ch != null)
            {
                auto = ch["Auto"] as Auto;
            }
            else
            {
                auto = Phoenix.GetObject("#Ch0.Auto") as Auto;
            }

            // Without an Auto object no handlers are attached, so nothing is recorded.
            if (auto == null) return ;

            auto.TaskStarting += Auto_TaskStarting;
            auto.TaskResuming += Auto_TaskResuming;
            auto.TaskEnded += Auto_TaskEnded;
        }

        private void Auto_TaskStarting(bool isSimu)
        {
            if (isSimu) return;

            if (service == null)
            {
                service = new ProcessDataService(auto.OwnerChannel.Index);
            }

            processPara = new ProcessPara() { StartTime = DateTime.Now, Name = Path.GetFileName(auto.FilePath) };
        }

        /// <summary>
        /// Resuming carries no simulation flag, so a resume always opens a new record timed from
        /// the resume.
        /// </summary>
        private void Auto_TaskResuming()
        {
            if (service == null)
            {
                service = new ProcessDataService(auto.OwnerChannel.Index);
            }

            processPara = new ProcessPara() { StartTime = DateTime.Now, Name = Path.GetFileName(auto.FilePath) };
        }

        private void Auto_TaskEnded(bool isSimu)
        {
            if (isSimu) return;

            if (processPara != null)
            {
                // "1" marks a normal stop, "0" any other.
                processPara.Status = this.auto.IsStoppedNormal ? "1" : "0";
                processPara.EndTime = DateTime.Now;
                processPara.ChannelIndex = auto.OwnerChannel.Index;
                service.Insert(processPara);
                // Clearing prevents a repeated end event from inserting twice.
                processPara = null;
            }
        }
    }
}
