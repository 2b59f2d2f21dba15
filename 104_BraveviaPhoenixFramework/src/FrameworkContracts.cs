using System;
using System.Threading;
using System.Windows.Forms;

namespace Bravevia.Phoenix.Framework
{
    /// <summary>
    /// The host shell the runtime drives: its main form, the major (UI) timer and the UI-thread
    /// queue.
    /// </summary>
    public interface IApplication
    {
        Form MainForm { get; }
        AbstractMajorTimer MajorTimer { get; }
        /// <summary>
        /// Queues d on the UI thread and returns at once.
        /// </summary>
        void PostMajor(SendOrPostCallback d, object state);
        /// <summary>
        /// Runs d on the UI thread and waits for it.
        /// </summary>
        void SendMajor(SendOrPostCallback d, object state);
        /// <summary>
        /// Runs the message loop; blocks until Shutdown.
        /// </summary>
        void Run();
        void Shutdown();
    }

    /// <summary>
    /// Licence state of the machine; Expired limits what the operator may do.
    /// </summary>
    public enum SecurityRules
    {
        Normal,
        Expired
    }

    /// <summary>
    /// Level of a self-test entry. The upper-case names are the spellings of older callers.
    /// </summary>
    public enum SelfTestLogLevel
    {
        Info,
        Warn,
        Error,
        INFO = Info,
        WARN = Warn,
        ERROR = Error
    }

    public enum TimerStatus
    {
        Stoped,
        Running
    }

    /// <summary>
    /// Kind of member an emitted accessor reaches.
    /// </summary>
    public enum EmitType
    {
        Property,
        Index,
        Array
    }

    /// <summary>
    /// One step of an emitted access chain (property, indexer or array element).
    /// </summary>
    public interface IEmitAccess
    {
        EmitType AccessType { get; }
        object GetValue(object source);
        void SetValue(object source, object value);
        IEmitAccess Next { get; set; }
        string Path { get; }
        IEmitAccess Clone();
    }

    /// <summary>
    /// Turns the value of an [Attr(Key, ...)] into what callers see, e.g. a localized text.
    /// </summary>
    public interface IAttrProvider
    {
        string Key { get; }
        object ProvideAttr(object value, MemberAccessor accessor);
    }

    public interface IExceptionHandler
    {
        string Tag { get; }
        event EventHandler<ExceptionInfo> Handling;
    }

    public interface IExceptionMessageBox
    {
        void Show(ExceptionInfo e);
    }

    /// <summary>
    /// A periodic timer of fine resolution that calls OnTimer each Interval milliseconds.
    /// </summary>
    public interface IHighResolutionTimer
    {
        uint Interval { get; set; }
        uint Resolution { get; set; }
        Action OnTimer { get; set; }
        void Start();
        void Stop();
    }

    /// <summary>
    /// Compiled getter/setter of one G path, bound to its MemberAccessor.
    /// </summary>
    public interface IGAccessor
    {
        object GetValue();
        void SetValue(object value);
    }

    /// <summary>
    /// A port mapping seen without its value type.
    /// </summary>
    public interface IPortMapping
    {
        object GetValue();
        void SetValue(object v);
    }
}

namespace Bravevia.Phoenix.Framework
{
    /// <summary>
    /// 异步调用类型
    /// </summary>
    internal enum WorkType
    {
        Send = 0,
        Post = 1,
    }

    /// <summary>
    /// Kind of access a compiled G item makes.
    /// </summary>
    public enum TypeEnum
    {
        Property,
        Array,
        Index,
        StringIndex,
        Dynamic,
        Expando
    }

    /// <summary>
    /// Record header of the native data bridge (not present here); only the bridge fills it.
    /// </summary>
    internal struct JalnevanHeader
    {
    }

    /// <summary>
    /// A watched condition record of the native data bridge (not present here).
    /// </summary>
    internal struct ConditionItem
    {
    }
}
