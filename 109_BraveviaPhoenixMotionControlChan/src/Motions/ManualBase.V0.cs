/*
 * Base for manual motion modules that ties a channel, a task state and two events together.
 * BindIssuer looks the channel up by id, and Channel returns it. Engine state changes come in
 * through OnStateChanged and are mapped to a TaskState. If that differs from the stored state, it
 * is stored and announced through StateChanged. Setting Map lets a subclass accept the string
 * through ChangeMap; if it does, StateChanged is raised with the unchanged state as a notice.
 */
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.MotionControl.Communication.Client.Units;
using Bravevia.Phoenix.MotionControl.Core;
using Bravevia.Phoenix.MotionControl.ParseEngine;
using Bravevia.Phoenix.MotionControl.ParseEngine.Protocol;
using Bravevia.Phoenix.MotionControl.Protocol;
using Bravevia.Phoenix.MotionControl.ParseEngine.Coordinate;
using Bravevia.Phoenix.MotionControl.ParseEngine.Coordinate.Axis.GCoordinate;
using LuaNet;
using System;
using System.ComponentModel;
using Bravevia.Phoenix.NcCore;
using Bravevia.Phoenix.NcCore.V3;
using Bravevia.Phoenix.Log;

namespace Bravevia.Phoenix.MotionControl.Channel.Motions
{
    public abstract class ManualBase : ModuleBase, ITaskIssuer
    {
        private Channel channel;

        [VersionScope(Scope.V2)]
        protected virtual bool EngineMap(CLua CLuaProxy)
        {
            return true;
        }

        [VersionScope(Scope.V0)]
        protected virtual bool EngineMap(int[] map, int axisCount)
        {
            return true;

        }
        [VersionScope(Scope.V0)]
        public MotionType MotionType
        {
            get;
            private set;
        }

        [VersionScope(Scope.V0)]
        public virtual void BindIssuer(int channelId, int numOfAxis)
        {
            // Channel stays null until this runs; the subclasses call it first in their own
            // BindIssuer.
            channel = ChannelFactory.Instance.GetChannel(channelId);
        }

        public virtual Channel Channel
        {
            get { return channel; }
        }

        public TaskState State
        {
            get;
            set;
        }

        public string Map
        {
            set
            {
                // Old and new state are the same here, so listeners learn of the map change
                // without a state transition.
                if (ChangeMap(value)) RaiseTaskStateChanged(State, State);
            }
        }

        protected virtual bool ChangeMap(string mapString)
        {
            return true;
        }

        protected void RaiseCodeRead(IntPtr ptr)
        {
            // The event is raised only when at least one handler is attached.
            if (this.NcCmdDispatch != null)
                NcCmdDispatch(this, new CodeReadArgs { Code = ptr });

        }

        public event EventHandler<TaskStateChangedArgs> StateChanged;

        protected void OnStateChanged(object sender, EngineStateChangedEventArg e)
        {
            // InferMotionStateByPEState returns Idle for every input, so engine changes can only
            // move the state to Idle.
            TaskState newState = InferMotionStateByPEState(e.NewState);
            UpdateMotionState(newState);
        }

        protected void UpdateMotionState(TaskState newState)
        {
            // Repeating the current state raises nothing; only an actual change updates State and
            // fires StateChanged with the old and new values.
            if (this.State == newState) return;
            TaskState oldState = this.State;
            this.State = newState; //更新状态
            RaiseTaskStateChanged(oldState, newState);
        }

        protected void RaiseTaskStateChanged(TaskState oldstate, TaskState newstate)
        {
            if (this.StateChanged != null)
                StateChanged(
                  this,
                  new TaskStateChangedArgs(oldstate, newstate, StateAction.None)
                  );
        }

        protected TaskState InferMotionStateByPEState(ParseEngineState state)
        {
            return TaskState.Idle;
        }

        public ISite Site
        {
            get;
            set;
        }

        public event EventHandler Disposed;

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);           
        }

        public event EventHandler<CodeReadArgs> NcCmdDispatch;
    }
}
