/*
 * Builds a running record of an automatic task from statistic messages: HandleMessage routes each
 * message by StatisticType to a handler that either appends a new WorkItemInfo or updates an
 * existing one. File, subfile and remote-memory opens append items and make them CurrentWorkItem.
 * File and subfile opens also set LastMainFile or LastSubFile, and later step and custom messages
 * write into LastMainFile. Progress messages look up a matching item in WorkItems.SubTasks, and
 * notify-position messages annotate whichever item is current.
 */
using System;
using System.Linq;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.MotionControl.Protocol;

namespace Bravevia.Phoenix.MotionControl.Channel.Motions
{
	[Serializable]
	public class AutoTask
	{
		/// <summary>
		/// Set once in the constructor from a new GUID in "N" format (32 hex digits, no hyphens)
		/// and exposed as Id.
		/// </summary>
		private readonly string ContextId;

		/// <summary>
		/// Excluded from serialization, so it is null on a deserialized copy.
		/// </summary>
		[NonSerialized]
		private readonly IStatisticDataSource statisticDataSource;

		private WorkItemInfo currentWorkItem;

		public string Id
		{
			get
			{
				return this.ContextId;
			}
		}

		[NoCache]
		public int WorkItemCount
		{
			get
			{
				return this.WorkItems.Count;
			}
		}

		[NoCache]
		public RecentTaskStepType LastStepType
		{
			get
			{
				// Unknown while no work item has ItemType Step.
				return (from i in this.WorkItems
				where i.ItemType == RecentTaskItemType.Step
				select i).FirstOrDefault<WorkItemInfo>()?.StepType ?? RecentTaskStepType.Unknown;
			}
		}

		[NoCache]
		public WorkItemInfo CurrentWorkItem
		{
			get
			{
				return this.currentWorkItem;
			}
			private set
			{
				this.currentWorkItem = value;
			}
		}

		[NoCache]
		public WorkItemInfo LastMainFile
		{
			get;
			private set;
		}

		[NoCache]
		public WorkItemInfo LastSubFile
		{
			get;
			private set;
		}

		[NoCache]
		public WorkItemInfo LastChunk
		{
			get;
			private set;
		}

		[NoCache]
		public WorkItemInfos WorkItems
		{
			get;
			private set;
		}

		/// <summary>
		/// Each instance gets its own Id; capacity is passed straight to WorkItemInfos.
		/// </summary>
		internal AutoTask(IStatisticDataSource dataSource, int capacity = 20)
		{
			this.ContextId = Guid.NewGuid().ToString("N");
			this.statisticDataSource = dataSource;
			this.WorkItems = new WorkItemInfos(capacity);
		}

		/// <summary>
		/// Message types without a case are ignored. Each case casts MessagePayload to the type its
		/// handler expects, so a payload of another type throws InvalidCastException.
		/// </summary>
		public void HandleMessage(StatisticMessage message)
		{
			switch (message.StatisticType)
			{
			case StatisticType.File:
				this.HandleBatchFile((NcBatchOpenFile)message.MessagePayload);
				break;
			case StatisticType.Subfile:
				this.HandleSubfile((NcOpenSubfile)message.MessagePayload);
				break;
			case StatisticType.Step:
				this.HandleStep(message);
				break;
			case StatisticType.FileProgress:
				this.HandleFileProcess((NcProgress)message.MessagePayload);
				break;
			case StatisticType.SubfileProgress:
				this.HandleSubFileProcess((SubProgress)message.MessagePayload);
				break;
			case StatisticType.Custom:
				this.HandleCustom((NcCustom)message.MessagePayload);
				break;
			case StatisticType.RemoteFile:
				this.HandleNcOpenMemory((NcOpenMemory)message.MessagePayload);
				break;
			case StatisticType.NotifyPos:
				this.HandleNotifyPos((NcNotifyPos)message.MessagePayload);
				break;
			}
		}

		/// <summary>
		/// The item is added to WorkItems before the caller fills it, so fields set afterwards show
		/// on the stored item.
		/// </summary>
		private WorkItemInfo CreateWorkItem(AutoTaskType taskType)
		{
			WorkItemInfo workItemInfo = new WorkItemInfo();
			workItemInfo.TaskType = taskType;
			this.WorkItems.Add(workItemInfo);
			return workItemInfo;
		}

		/// <summary>
		/// The new item becomes both CurrentWorkItem and LastMainFile, so later Step and Custom
		/// messages update it.
		/// </summary>
		private void HandleBatchFile(NcBatchOpenFile file)
		{
			this.CurrentWorkItem = this.CreateWorkItem(AutoTaskType.MainFile);
			this.CurrentWorkItem.Segment = file.Number;
			this.CurrentWorkItem.InternalFilePath = file.InternalFilePath;
			this.CurrentWorkItem.ExternalFilePath = file.ExternalFilePath;
			this.CurrentWorkItem.NcItemType = (int)file.NcItemType;
			this.LastMainFile = this.CurrentWorkItem;
		}

		/// <summary>
		/// Like a main-file open, but the item is tracked as LastSubFile and LastMainFile is left
		/// unchanged, so step data still goes to the main file.
		/// </summary>
		private void HandleSubfile(NcOpenSubfile file)
		{
			this.CurrentWorkItem = this.CreateWorkItem(AutoTaskType.SubFile);
			this.CurrentWorkItem.Segment = file.Number;
			this.CurrentWorkItem.InternalFilePath = file.InternalFilePath;
			this.CurrentWorkItem.ExternalFilePath = file.ExternalFilePath;
			this.CurrentWorkItem.NcItemType = (int)file.NcItemType;
			this.LastSubFile = this.CurrentWorkItem;
		}

		/// <summary>
		/// Takes the first MainFile item whose segment, both paths and item type all equal the
		/// message's; progress with no match is dropped. Path receives the runtime type name, for
		/// example "AutoTask".
		/// </summary>
		private void HandleFileProcess(NcProgress ncProgress)
		{
			WorkItemInfo workItemInfo = (from i in this.WorkItems.SubTasks
			where i.Segment == ncProgress.Number && i.InternalFilePath == ncProgress.InternalFilePath && i.ExternalFilePath == ncProgress.ExternalFilePath && i.NcItemType == (int)ncProgress.NcItemType && i.TaskType == AutoTaskType.MainFile
			select i).FirstOrDefault<WorkItemInfo>();
			if (workItemInfo != null)
			{
				workItemInfo.GroupId = ncProgress.GroupId;
				workItemInfo.ChannelNo = ncProgress.ChannelNo;
				workItemInfo.LineNumber = ncProgress.LineNumber;
				workItemInfo.Path = base.GetType().Name;
			}
		}

		/// <summary>
		/// Matches only on segment and on InternalFilePath against FilePath; the external path and
		/// item type are not compared.
		/// </summary>
		private void HandleSubFileProcess(SubProgress ncProgress)
		{
			WorkItemInfo workItemInfo = (from i in this.WorkItems.SubTasks
			where i.Segment == ncProgress.Number && i.InternalFilePath == ncProgress.FilePath && i.TaskType == AutoTaskType.SubFile
			select i).FirstOrDefault<WorkItemInfo>();
			if (workItemInfo != null)
			{
				workItemInfo.GroupId = ncProgress.GroupId;
				workItemInfo.ChannelNo = ncProgress.ChannelNo;
				workItemInfo.LineNumber = ncProgress.LineNumber;
				workItemInfo.Path = base.GetType().Name;
			}
		}

		/// <summary>
		/// The memory name fills Name and both paths, but Segment stays unset and LastMainFile is
		/// not changed, so steps still update the previous main file.
		/// </summary>
		private void HandleNcOpenMemory(NcOpenMemory memory)
		{
			this.CurrentWorkItem = this.CreateWorkItem(AutoTaskType.MainFile);
			this.CurrentWorkItem.Name = memory.Name;
			this.CurrentWorkItem.InternalFilePath = memory.Name;
			this.CurrentWorkItem.ExternalFilePath = memory.Name;
			this.CurrentWorkItem.NcItemType = (int)memory.NcItemType;
		}

		/// <summary>
		/// Does nothing until some item has been made current.
		/// </summary>
		private void HandleNotifyPos(NcNotifyPos ncNotifyPos)
		{
			if (this.CurrentWorkItem != null)
			{
				this.CurrentWorkItem.NotifyPos = ncNotifyPos.NotifyPos;
			}
		}

		private void HandleStep(StatisticMessage message)
		{
			switch (message.EventType)
			{
			// Reset and each stop variant flag the tracked items, then append a blank MainFile
			// item. That item is not made current or LastMainFile, so the step data below still
			// lands on the previous main file.
			case StatisticEventType.Reset:
			case StatisticEventType.Stop:
			case StatisticEventType.StopForDefine:
			case StatisticEventType.StopForCancel:
			case StatisticEventType.StopForDefineSkip:
			case StatisticEventType.StopForZero:
				this.SavePosition();
				this.CreateWorkItem(AutoTaskType.MainFile);
				break;
			}
			// Special-route steps still get the stop handling above but leave the main file's step
			// data untouched.
			if (message.OperationRoute == OperationRoute.Special)
			{
				return;
			}
			if (this.LastMainFile == null)
			{
				return;
			}
			// Marking the item as Step makes LastStepType able to pick it up.
			this.LastMainFile.ItemType = RecentTaskItemType.Step;
			this.LastMainFile.EventType = message.EventType;
			this.LastMainFile.StepType = message.StepType;
			this.LastMainFile.DateTime = message.DateTime;
			this.LastMainFile.MessageObject = message.MessagePayload;
		}

		/// <summary>
		/// Flags each tracked item that exists; null ones are skipped.
		/// </summary>
		private void SavePosition()
		{
			if (this.LastMainFile != null)
			{
				this.LastMainFile.IsUpdatePosition = true;
			}
			if (this.LastSubFile != null)
			{
				this.LastSubFile.IsUpdatePosition = true;
			}
			if (this.LastChunk != null)
			{
				this.LastChunk.IsUpdatePosition = true;
			}
		}

		/// <summary>
		/// Custom messages that arrive before any main-file open are discarded, and a later one
		/// replaces the earlier CustomInfo.
		/// </summary>
		private void HandleCustom(NcCustom ncCustom)
		{
			if (this.LastMainFile == null)
			{
				return;
			}
			this.LastMainFile.CustomInfo = ncCustom.Message;
		}
	}
}
