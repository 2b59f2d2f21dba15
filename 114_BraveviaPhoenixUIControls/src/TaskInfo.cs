/*
 * Holds a task and its code files as XML-serializable records that keep an owning
 * MachineTaskListDataGrid informed. Each serialized setter stores its value, then calls
 * SetListSerializedStringValue if an owner is set, so the owner can rebuild its serialized text.
 * TaskInfo.OwnerControl pushes the owner down to the files already in TaskFiles. Both owner
 * members are XmlIgnore, so the setters that deserialization runs trigger no callback. A loaded
 * task has no owner until OwnerControl is assigned.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace Bravevia.Phoenix.UI.Controls
{
    /// <summary>
    /// 任务信息
    /// </summary>
    [Serializable]
    public class TaskInfo
    {
        private MachineTaskListDataGrid ownerControl = null;
        private int index = 1;
        /// <summary>
        /// Each new task takes its default name from Localizer.LS for the key UI.Controls.NewTask.
        /// </summary>
        private string name = Bravevia.Phoenix.Localization.Localizer.LS(
            "UI.Controls.NewTask", "新建任务");
        /// <summary>
        /// Stamped with local time when the object is built; a deserialized ModifyTime replaces it.
        /// </summary>
        private DateTime modifyTime = System.DateTime.Now;
        private int processMode = 0;
        private int cycle = 1;
        private int executed = 0;
        private int currentFileIndex = 0;

        public TaskInfo()
        {
            // TaskFiles starts as an empty list. The OwnerControl setter iterates it, so a task
            // whose TaskFiles was set to null throws when an owner is assigned.
            TaskFiles = new List<TaskFileInfo>();
        }

        // 添加当前任务隶属的控件
        [XmlIgnore]
        public MachineTaskListDataGrid OwnerControl
        {
            get { return ownerControl; }
            set
            {
                // A null owner is ignored, so this setter cannot clear an existing owner from the
                // task or its files.
                if (value == null) return;
                ownerControl = value;
                // Only files already in the list receive the owner. Files added later keep a null
                // owner, and so make no callback, until OwnerControl is assigned again.
                foreach (TaskFileInfo file in TaskFiles)
                {
                    file.OwnerControl = value;
                }
            }
        }

        [XmlElement("Index")]
        public int Index
        {
            get { return index; }
            set
            {
                // The field is written before the owner is notified, so the text the owner
                // rebuilds already holds the new value. Every other setter here follows the same
                // order.
                index = value;
                if (OwnerControl != null)
                {
                    OwnerControl.SetListSerializedStringValue();
                }
            }
        }

        [XmlElement("Name")]
        public string Name
        {
            get { return name; }
            set
            {
                name = value;
                if (OwnerControl != null)
                {
                    OwnerControl.SetListSerializedStringValue();
                }
            }
        }

        [XmlElement("ModifyTime")]
        public DateTime ModifyTime
        {
            get { return modifyTime; }
            set
            {
                modifyTime = value;
                if (OwnerControl != null)
                {
                    OwnerControl.SetListSerializedStringValue();
                }
            }
        }

        [XmlElement("ProcessMode")]
        public int ProcessMode
        {
            get { return processMode; }
            set
            {
                processMode = value;
                if (OwnerControl != null)
                {
                    OwnerControl.SetListSerializedStringValue();
                }
            }
        }

        [XmlElement("Cycle")]
        public int Cycle
        {
            get { return cycle; }
            set
            {
                cycle = value;
                if (OwnerControl != null)
                {
                    OwnerControl.SetListSerializedStringValue();
                }
            }
        }

        [XmlElement("Executed")]
        public int Executed
        {
            get { return executed; }
            set
            {
                executed = value;
                if (OwnerControl != null)
                {
                    OwnerControl.SetListSerializedStringValue();
                }
            }
        }

        [XmlElement("CurrentFileIndex")]
        public int CurrentFileIndex
        {
            get { return currentFileIndex; }
            set
            {
                currentFileIndex = value;
                if (OwnerControl != null)
                {
                    OwnerControl.SetListSerializedStringValue();
                }
            }
        }

        /// <summary>
        /// Replacing this list, or adding or removing files, neither notifies the owner nor gives
        /// the owner to new files.
        /// </summary>
        [XmlElement("TaskFiles")]
        public List<TaskFileInfo> TaskFiles { get; set; }

    }

    /// <summary>
    /// 任务文件信息
    /// </summary>
    [Serializable]
    public class TaskFileInfo
    {
        /// <summary>
        /// TaskInfo.OwnerControl sets this public field. It is left out of XML, so a loaded file
        /// starts without an owner.
        /// </summary>
        [XmlIgnore]
        public MachineTaskListDataGrid OwnerControl;
        private int fileIndex = 0;
        private int cycletime = 1;
        /// <summary>
        /// Public backing field of WaitTime. Writing it directly skips the owner callback that the
        /// property setter makes.
        /// </summary>
        public int waitTime = 0;
        /// <summary>
        /// Defaults to G54. WorkCoor stores any string it is given, with no check against the
        /// G54–G59 set.
        /// </summary>
        private string workcoor = "G54";

        /// <summary>
        /// Empty until set. FilePath stores the string as given and does not itself turn it into a
        /// project-relative path.
        /// </summary>
        private string filePath = string.Empty;

        /// <summary>
        /// 循环次数
        /// </summary>
        [XmlElement("CycleTime")]
        public int CycleTime
        {
            set
            {
                cycletime = value;
                if (OwnerControl != null)
                {
                    OwnerControl.SetListSerializedStringValue();
                }
            }
            get
            {
                return cycletime;
            }
        }

        [XmlElement("FileIndex")]
        public int FileIndex
        {
            get { return fileIndex; }
            set
            {
                fileIndex = value;
                if (OwnerControl != null)
                {
                    OwnerControl.SetListSerializedStringValue();
                }
            }
        }

        /// <summary>
        /// 代码中工作坐标系选择
        /// <para>即G54,G55,G56,G57,G58,G59所使用的坐标系</para>
        /// </summary>
        [XmlElement("WorkCoor")]
        public string WorkCoor
        {
            get { return workcoor; }
            set
            {
                workcoor = value;
                if (OwnerControl != null)
                {
                    OwnerControl.SetListSerializedStringValue();
                }
            }
        }

        /// <summary>
        /// 任务前等待时间
        /// </summary>
        [XmlElement("WaitTime")]
        public int WaitTime
        {
            get { return waitTime; }
            set
            {
                waitTime = value;
                if (OwnerControl != null)
                {
                    OwnerControl.SetListSerializedStringValue();
                }
            }
        }

        /// <summary>
        /// 体现代码文件所在相对路径需注意，
        /// <para>用户先设置好工程，把要加到任务列表中的代码文件先放置于工程目录中，</para>
        /// <para>程序通过代码文件的绝对路径和工程目录来提取出代码文件的相对工程目录的相对路径</para>
        /// </summary>
        [XmlElement("FilePath")]
        public string FilePath
        {
            get { return filePath; }
            set
            {
                filePath = value;
                if (OwnerControl != null)
                {
                    OwnerControl.SetListSerializedStringValue();
                }
            }
        }

    }
}
