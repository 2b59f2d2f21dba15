using System;
using System.Collections.Generic;
using System.Linq;

namespace Bravevia.IMotion.Servo
{
    public enum MotorFuncStep { PREPARE, Execute }

    public enum MotorFuncPrepareStatus { READY_FIRST, READY_REPEAT, NOT_READY, Succeed, StartFail, Restart, PointInvalid, NotStart, RestartDriver, Errored, CanStop }

    public enum MotorFuncExecuteStatus { Running, Succeed, Failed, Stop, Finished, Errored, Overline }

    /// <summary>
    /// A motor function of the drive (a routine it runs on an axis). Its parameters are shown per step and axis;
    /// it is started by writing its code to the axis's function command word and followed through the status word
    /// (0 running, 1 finished, 2 error, 3 over the travel limit).
    /// </summary>
    public class MotorFunc
    {
        public class FuncParamItem
        {
            readonly Parameter parameter;
            readonly Func<bool> visible, enabled;
            readonly Parameter[] related;

            /// <param name="display">The group (panel) the field is shown in.</param>
            /// <param name="related">The parameters the visible and enabled conditions read.</param>
            public FuncParamItem(Parameter parameter, int display = 1, Parameter[] related = null, Func<bool> visible = null, Func<bool> enabled = null)
            {
                this.parameter = parameter;
                Display = display;
                this.related = related ?? new Parameter[0];
                this.visible = visible;
                this.enabled = enabled;
            }

            public int Display { get; }
            public Parameter Parameter() => parameter;
            public IEnumerable<Parameter> RelatedParameters() => related;
            public bool Visible() => visible?.Invoke() ?? true;
            public bool Enabled() => enabled?.Invoke() ?? !Data.ParameterUtil.IsReadOnly(parameter);
        }

        public MotorFunc(string name, Driver driver, int code, IEnumerable<(MotorFuncStep step, byte axis, FuncParamItem item)> items)
        {
            Name = name;
            Driver = driver;
            Code = code;
            foreach (MotorFuncStep step in Enum.GetValues(typeof(MotorFuncStep)))
                TotalItems[step] = driver.ServoAxes.ToDictionary(axis => axis, axis => items.Where(p => p.step == step && p.axis == axis).Select(p => p.item).ToList());
        }

        public string Name { get; }
        public Driver Driver { get; }
        public int Code { get; }
        public Dictionary<MotorFuncStep, Dictionary<byte, List<FuncParamItem>>> TotalItems { get; } = new Dictionary<MotorFuncStep, Dictionary<byte, List<FuncParamItem>>>();

        /// <summary>Ready unless a changed parameter of the axis takes effect only after a restart.</summary>
        public virtual MotorFuncPrepareStatus Prepare(byte axis) =>
            TotalItems[MotorFuncStep.PREPARE][axis].Any(p => p.Parameter().Dirty && Data.ParameterUtil.IsRebootEffect(p.Parameter()))
                ? MotorFuncPrepareStatus.NOT_READY : MotorFuncPrepareStatus.READY_FIRST;

        public virtual MotorFuncPrepareStatus Start(byte axis) =>
            Driver.Write(axis, Registers.MotorFuncStatus, 0) && Driver.Write(axis, Registers.MotorFuncCmd, Code) ? MotorFuncPrepareStatus.Succeed : MotorFuncPrepareStatus.StartFail;

        public virtual MotorFuncExecuteStatus Monitor(byte axis)
        {
            if (!Driver.Read(axis, Registers.MotorFuncStatus, out var status)) return MotorFuncExecuteStatus.Failed;
            return status == 1 ? MotorFuncExecuteStatus.Succeed : status == 0 ? MotorFuncExecuteStatus.Running : MotorFuncExecuteStatus.Failed;
        }

        public bool Stop(byte axis) => Driver.Write(axis, Registers.MotorFuncCmd, 0);
    }

    /// <summary>The magnetic pole position detection; it can be stopped while it runs.</summary>
    public class MotorPolarPosFunc : MotorFunc
    {
        public MotorPolarPosFunc(string name, Driver driver, int code, IEnumerable<(MotorFuncStep step, byte axis, FuncParamItem item)> items)
            : base(name, driver, code, items) { }

        public override MotorFuncPrepareStatus Start(byte axis) =>
            base.Start(axis) == MotorFuncPrepareStatus.Succeed ? MotorFuncPrepareStatus.CanStop : MotorFuncPrepareStatus.Errored;

        public override MotorFuncExecuteStatus Monitor(byte axis)
        {
            if (!Driver.Read(axis, Registers.MotorFuncStatus, out var status)) return MotorFuncExecuteStatus.Errored;
            switch (status)
            {
                case 0: return MotorFuncExecuteStatus.Running;
                case 1: return MotorFuncExecuteStatus.Finished;
                case 3: return MotorFuncExecuteStatus.Overline;
                default: return MotorFuncExecuteStatus.Errored;
            }
        }
    }
}
