/*
 * Wraps a native trace control so that a WPF host can drive it. The static constructor initializes
 * the native library once and gives it a callback that returns localized resource text.
 * `Initilized` creates the native control and passes most of the host-assigned delegates to it. It
 * then hands its own append, load and unload methods back through the non-null `Register*`
 * delegates. The host must therefore assign those delegates before calling `Initilized`.
 * `ResourceCulture` reads and sets the culture that the string lookup uses.
 */
using LuaNet;
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Bravevia.Phoenix.UI.Controls.TrackControl
{
    public class TrackComponent
    {
        public bool IsToolStripVisible { get; set; }

        public bool IsAutoLoadTrack { get; set; }
        /// <summary>
        /// Default limit for auto-loading. `FileLoad` compares it with the value from
        /// `GetLoadFileSize`, or with 10.0 when that delegate is not set.
        /// </summary>
        private int autoLoadTrackFileSize = 10;
        public int AutoLoadTrackFileSize
        {
            get { return autoLoadTrackFileSize; }
            set { autoLoadTrackFileSize = value; }
        }

        /// <summary>
        /// Native control handle from `CreateTraceCtrl`. It stays zero until `Initilized` runs, and
        /// every native call on an instance passes it.
        /// </summary>
        internal IntPtr ctrlInstance;

        #region GetData Function

        public GetAxisDataCallback GetAreaMax;

        public GetAxisDataCallback GetAreaMin;

        public GetAxisDataCallback GetCurrentPostion;

        public GetAxisDataCallback GetPreplse;

        public GetAxisDataCallback GetWorkcoorOrgin;

        public GetDeviceDataCallback GetDeviceT;

        public Action LoadTrack;

        public Action ClearTrack;

        public Action AxisIndexState;

        public GetStateDataCallback TrackIsIdle;

        public Func<int> GetLoadFileSize;

        public GetStringDataCallback GetAxisName;

        public GetAxisMappingStringCallback GetAxisMaping;

        public GetDeviceDataCallback GetAxesNumber;

        public Action<Func<bool>> RegisterIsShowLineNumber;

        public RegisterSaveFunctionCallback SaveFunction;

        public GetStateDataCallback IsLoadFile;

        public GetStateDataCallback IsSimulating;

        public GetStateDataCallback IsChangeAxisIndex;

        public GetStateDataCallback GetClearTrackEnable;

        public Action<Func<IntPtr, bool>> RegisterAppendCmd;

        public Action<Func<IntPtr, bool>> RegisterAppendTrackNode;

        public Action<Action> RegisterLoadFileFunction;

        public Action<Action> RegisterUnloadFileFunction;

        public GetStateDataCallback GetIsIdleStateFunction;

        public RegisterExtCommandCallBack ExtCommand;

        #endregion GetData Function

        #region DLLImport

        /// <summary>
        /// Kept in a static field so the delegate given to native code stays reachable and the
        /// garbage collector does not reclaim it while native code may still call it.
        /// </summary>
        static GetStringCallback getString;
        /// <summary>
        /// Runs once per process, before the first instance is created, so native init and the
        /// string callback are in place before `CreateTraceCtrl` is called.
        /// </summary>
        static TrackComponent()
        {
            NativeMethods.MFCInit();
            getString = new GetStringCallback(GetManagerString);
            NativeMethods.SetGetString(getString);
            NativeMethods.SetFreeGetStringPtr(freeGetStringPtr);
        }
        #endregion

        public TrackComponent()
        {
        }
        internal void Initilized()
        {
            ctrlInstance = NativeMethods.CreateTraceCtrl();
            SetAxisData();
        }

        private static System.Action freeGetStringPtr;

        /// <summary>
        /// Native code calls this with a key pointer and a destination buffer. The key is looked up
        /// as "UI.Controls.TrackControl." plus the key, with the resource string as the fallback.
        /// If the result is null or empty, the buffer is left untouched.
        /// </summary>
        private static void GetManagerString(IntPtr key, IntPtr value)
        {
            var resMan = Properties.Resources.ResourceManager;
            var str = Marshal.PtrToStringAuto(key);
            string v = Bravevia.Phoenix.Localization.Localizer.LS("UI.Controls.TrackControl." + str,
                resMan.GetString(str, Bravevia.Phoenix.UI.Controls.TrackControl.Properties.Resources.Culture));
            if (string.IsNullOrEmpty(v))
            {
                return;
            }
            var strArry = Encoding.Unicode.GetBytes(v);
            // Caps the copy at 1000 bytes of UTF-16. For example, a 600-character string is 1200
            // bytes, so only its first 500 characters are copied.
            int length = strArry.Length >= 1000 ? 1000 : strArry.Length;
            System.Runtime.InteropServices.Marshal.Copy(strArry, 0, value, length);
        }

        private bool IsNull(object o)
        {
            if (o == null) { return true; }
            return false;
        }

        public bool AppendCommand(IntPtr pnode)
        {
            return NativeMethods.AppendCommand(ctrlInstance, pnode);
        }

        /// <summary>
        /// Discards the native result and always reports success, unlike `AppendCommand`, which
        /// returns the native result.
        /// </summary>
        public bool AppendTrackNode(IntPtr pnode)
        {
            NativeMethods.AppendTrackNode(ctrlInstance, pnode);
            return true;
        }

        /// <summary>
        /// Runs synchronously on the application dispatcher thread, so the caller waits until the
        /// native load and any auto-load have finished.
        /// </summary>
        public void FileLoad()
        {
            System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                NativeMethods.LoadFile(ctrlInstance);
                if (IsAutoLoadTrack)
                {
                    // With no size delegate, 10.0 is used. Against the default limit of 10 this
                    // gives 10 <= 10, so the track loads. A reported size of 25 against that limit
                    // would skip `LoadTrack`.
                    var fileSize = 10.0;
                    if (GetLoadFileSize != null)
                    {
                        fileSize = GetLoadFileSize();
                    }
                    if (fileSize <= AutoLoadTrackFileSize)
                        LoadTrack();
                }

            })
            );
        }

        public void FileUnload()
        {
            // `ClearTrack` runs on the calling thread before the native unload is dispatched to
            // the UI thread.
            ClearTrack();
            System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                NativeMethods.UnloadFile(ctrlInstance);
            })
);
        }

        /// <summary>
        /// Each delegate is passed as it is at this moment. Assigning a different delegate to a
        /// field afterwards is not seen by the native control. The native setters run first, and
        /// the host registrations follow only for non-null `Register*` delegates.
        /// </summary>
        private void SetAxisData()
        {
            NativeMethods.SetGetCurPosition(ctrlInstance, GetCurrentPostion);
            NativeMethods.SetGetPreplse(ctrlInstance, GetPreplse);
            NativeMethods.SetGetAreaMax(ctrlInstance, GetAreaMax);
            NativeMethods.SetGetAreaMin(ctrlInstance, GetAreaMin);
            NativeMethods.SetGetDeviceT(ctrlInstance, GetDeviceT);
            NativeMethods.SetGetWorkcoorOrgin(ctrlInstance, GetWorkcoorOrgin);
            NativeMethods.SetIsSimulating(ctrlInstance, IsSimulating);
            NativeMethods.SetIsChangeAxisIndex(ctrlInstance, IsChangeAxisIndex);
            NativeMethods.ResetAxisIndexState(ctrlInstance, AxisIndexState);
            NativeMethods.SetLoadTrack(ctrlInstance, LoadTrack);
            NativeMethods.SetClearTrack(ctrlInstance, ClearTrack);
            NativeMethods.SetTrackIsIdle(ctrlInstance, TrackIsIdle);
            NativeMethods.SetIsLoadFile(ctrlInstance, IsLoadFile);
            NativeMethods.SetIsIdleState(ctrlInstance, GetIsIdleStateFunction);
            NativeMethods.SetGetAxisName(ctrlInstance, GetAxisName);
            NativeMethods.SetGetAxesNumber(ctrlInstance, GetAxesNumber);
            NativeMethods.SetGetAxisMappingString(ctrlInstance, GetAxisMaping);
            NativeMethods.SetSaveFunc(ctrlInstance, SaveFunction);
            NativeMethods.SetClearTrackEnable(ctrlInstance, GetClearTrackEnable);

            NativeMethods.SetExtCommand(ctrlInstance, ExtCommand);

            if (RegisterAppendCmd != null)
            {
                RegisterAppendCmd(AppendCommand);
            }
            if (RegisterAppendTrackNode != null)
            {
                RegisterAppendTrackNode(AppendTrackNode);
            }
            if (RegisterLoadFileFunction != null)
            {
                RegisterLoadFileFunction(FileLoad);
            }
            if (RegisterUnloadFileFunction != null)
            {
                RegisterUnloadFileFunction(FileUnload);
            }
        }
    }

    /// <summary>
    /// Shares the culture that `GetManagerString` passes to `ResourceManager.GetString`. Changing
    /// it affects lookups made after the change.
    /// </summary>
    public static class ResourceCulture
    {
        public static System.Globalization.CultureInfo GetCulture()
        {
            return Bravevia.Phoenix.UI.Controls.TrackControl.Properties.Resources.Culture;
        }
        public static void SetCulture(System.Globalization.CultureInfo cultureInfo)
        {
            Bravevia.Phoenix.UI.Controls.TrackControl.Properties.Resources.Culture = cultureInfo;
        }
    }
}
