/*
 * Hosts a Windows Forms track view (TrackUi) inside a WPF Border and exposes its drawing options,
 * view commands, context menu and anchor settings as properties and methods. The framework fetches
 * TrackDefinition in Initialize. It is a dictionary of delegates keyed by TrackComponentKey names,
 * and UpdateTrackDefination checks it and wires it into the TrackComponent before creating the
 * host. Until the track UI exists, setters keep values in backing fields; UpdateTrackDefination
 * later replays them into the native control, and Load restores persisted settings through the
 * serialization service. Controls sharing a GroupName share one WindowsFormsHost through the
 * static TrackViews and FormsHosts maps: the host moves to whichever member becomes visible, and
 * Dispose frees it when the group's last control goes. Context menu picks return through
 * ExtCommandCallBack and are raised as ExtCommand carrying the command's name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Bravevia.Phoenix.UI.Controls.TrackControl;
using System.Windows.Forms.Integration;
using System.ComponentModel;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;
using LuaNet;

namespace Bravevia.Phoenix.UI.Controls.TrackControl
{
    /// <summary>
    /// Exported for composition under the contract name TrackControl. The framework drives it
    /// through ILifeCycle, where only Initialize and Uninitialize do work, and it releases native
    /// resources through IDisposable.
    /// </summary>
    [Export("TrackControl")]
    public class TrackControl : Border,ISerializableObject,IDisposable,ILifeCycle
    {
        /// <summary>
        /// Group name to member controls. RecordData fills it, the visibility handler reads it and
        /// Dispose empties it. A control can be listed more than once, because RecordData runs both
        /// from UpdateTrackDefination and from OnInitialized.
        /// </summary>
        internal static Dictionary<string, List<TrackControl>> TrackViews=new Dictionary<string, List<TrackControl>>();
        /// <summary>
        /// Group name to the host of the group's first control that built one. Later members find
        /// it here and reuse its TrackUi instead of building their own.
        /// </summary>
        internal static Dictionary<string,WindowsFormsHost> FormsHosts=new Dictionary<string, WindowsFormsHost>();

         /// <summary>
         /// Unlike the parameterless constructor, this one sets Load to true at construction,
         /// before any TrackDefinition is wired. Anything the restore assigns while trackUi is
         /// still null lands in the backing fields and is replayed when the track is built.
         /// </summary>
         public TrackControl(string name)
        {
            Name = name;
            // Without this handler a grouped control would never take the shared host when it is
            // shown.
            IsVisibleChanged += new DependencyPropertyChangedEventHandler(TrackView_IsVisibleChanged);
            Load = true;
            // Each instance builds its own menu list and default menu table here, so customizing
            // one control's menu does not affect another.
            InitExposedMenus();
        }

        #region trackcontrol
        /*
         *GroupName属性，表示track虚拟组，虚拟组内，只能有一个trackcontrol是可见的。
         */
        public string GroupName { get; set; }

        /*
         * 定义接口函数,在Initialized时，使用字典作为参数 来UpdateTrackDefination。
         */
        public static readonly DependencyProperty TrackDefinitionProperty = DependencyProperty.Register(
           "TrackDefinition",
           typeof(Dictionary<string, object>),
           typeof(TrackControl),
           new UIPropertyMetadata(null, TrackDefiniationChanged));

        /// <summary>
        /// CLR wrapper over TrackDefinitionProperty. Assigning a new dictionary runs
        /// TrackDefiniationChanged, which rebuilds the track only once the control is initialized.
        /// </summary>
        public Dictionary<string, object> TrackDefinition
        {
            get { return (Dictionary<string, object>)GetValue(TrackDefinitionProperty); }
            set { SetValue(TrackDefinitionProperty, value); }
        }

        //TrackDefinition 中各接口的键值
        public enum TrackComponentKey
        {
            /// <summary>
            /// The numbers matter. UpdateTrackDefination requires every key whose value is below
            /// MaxIndex (0 through 22) to be present, while the entries themselves are matched to
            /// TrackComponent fields by name.
            /// </summary>
            GetAreaMax = 0,
            GetAreaMin = 1,
            GetPostion = 2,
            GetPreplse = 3,
            GetWorkcoorOrgin = 4,
            GetDeviceT = 5,
            GetTrackIsIdle = 6,
            GetIsSimulating = 7,
            GetIsChangeAxisIndex = 8,
            ResetAxisIndexState = 9,
            GetIsLoadFile = 10,
            GetLoadFileSize = 11,
            RegisterAppendCmd = 12,
            RegisterAppendTrack = 13,
            RegisterLoadFile = 14,
            RegisterUnloadFile = 15,
            LoadTrack = 16,
            ClearTrack = 17,
            IsIdleState = 18,
            GetAxisName = 19,
            GetAxesNumber = 20,
            GetAxisMaping = 21,
            RegisterIsShowLineNumber = 22,
            /// <summary>
            /// An upper bound for the required-key check, not a key itself. GetClearTrackEnable
            /// sits above it, so it is wired when present but its absence is not reported.
            /// </summary>
            MaxIndex = 23,
            GetClearTrackEnable = 24,
        };

        /// <summary>
        /// Does nothing for a control without a group. The host entry is added only if the group
        /// has none yet, so the first control to register fixes the shared host. A later member
        /// whose mainHost is null or different leaves that entry unchanged.
        /// </summary>
        private void RecordData()
        {
            if (!string.IsNullOrWhiteSpace(GroupName))
            {
                if (TrackViews.ContainsKey(GroupName))
                { TrackViews[GroupName].Add(this); }
                else
                {
                    List<TrackControl> views = new List<TrackControl>();
                    views.Add(this);

                    TrackViews.Add(GroupName, views);
                }
                if (!FormsHosts.ContainsKey(GroupName)) { FormsHosts.Add(GroupName, mainHost); }
            }
        
        }
        /// <summary>
        /// The host this control built itself. It stays null for a group member that reused a
        /// shared host, and Dispose uses that difference to release the shared host only once.
        /// </summary>
        WindowsFormsHost mainHost;
        /// <summary>
        /// Null until UpdateTrackDefination runs. Most properties test it to decide between their
        /// backing field and the native control. For a grouped control it refers to the TrackUi
        /// inside the shared host.
        /// </summary>
        TrackUi trackUi;
        /// <summary>
        /// Set only through SetOption. It reaches the native control only when
        /// UpdateTrackDefination runs.
        /// </summary>
        private bool enableCutterTip;
        /// <summary>
        /// Size in bytes of the buffer used to read a text option back from the native control:
        /// room for 256 UTF-16 characters.
        /// </summary>
        private const int OPTION_BUFFER_SIZE = 512;
        /// <summary>
        /// Hard zoom limits: SetZoomRatioMin raises anything below 0.001 and SetZoomRatioMax lowers
        /// anything above 500.
        /// </summary>
        private const double DEFAULT_MIN_RATIO = 0.001;
        private const double DEFAULT_MAX_RATIO = 500d;
        /// <summary>
        /// The current zoom range. The setters keep minRatio below maxRatio, starting from 0.02 and
        /// 100.
        /// </summary>
        private double minRatio = 0.02;
        private double maxRatio = 100d;
        /// <summary>
        /// Accumulated AnchorAttr bits. It starts at 0, so no anchor option is on until
        /// SetAnchorFlags or SetOption enables some.
        /// </summary>
        private uint anchorFlags;
        /// <summary>
        /// This path does not set Load. Persisted settings are restored by OnInitialized, which
        /// sets Load to true after building the track.
        /// </summary>
        public TrackControl()
        {
            IsVisibleChanged += new DependencyPropertyChangedEventHandler(TrackView_IsVisibleChanged);
            InitExposedMenus();
        }
        /*
         * 初始化函数，在被框架加载的时候调用。来获得trackcontrol需要的依赖。
         * */
        public void Initialize( AutoResetEvent initEvent )
        {
            // Any registry object that is not a Dictionary<string, object> becomes null through
            // the as-cast. The change callback ignores null, and OnInitialized's build later shows
            // the TrackDefinition-is-null message. If the control is already initialized, a
            // non-null dictionary rebuilds the track right away.
            TrackDefinition = Framework.Phoenix.GetObject("#TrackControlAdapter.TrackDefinition") as Dictionary<string, object>;

            // Set is called after the assignment, so a thread waiting on initEvent resumes with
            // TrackDefinition already in place.
            initEvent.Set();
        }
        public void Launch()
        {
           
        }
        public void Terminate()
        {
           
        }

        public void Uninitialize( AutoResetEvent uninitEvent )
        {
            // Only signals completion. Releasing the host and the track UI is left to Dispose.
            uninitEvent.Set();
        }
        #endregion

        //extcommand event 
        #region extcommand

        /// <summary>
        /// 轨迹自定义菜单点击消息回调函数声明
        /// </summary>
        public event EventHandler ExtCommand;

        /// <summary>
        /// Payload of ExtCommand: the command name looked up from the menu id, plus the two
        /// parameters from the track component, passed through unchanged. ExtCommand is a plain
        /// EventHandler, so handlers cast the EventArgs to this type.
        /// </summary>
        public class ExtCommandArgs : EventArgs
        {
            public string Command;
            public int Param1;
            public IntPtr Param2;
            public ExtCommandArgs(string cmd_, int par1_, IntPtr par2_)
            {
                Command = cmd_;
                Param1 = par1_;
                Param2 = par2_;
            }
        }

        //自定义菜单枚举类型
        public enum MenuStaus { 
            /// <summary>
            /// Grey and Normal are written to menuStatus as 1 and 2. A NotShow item is left out of
            /// the menu table instead of being written as 0. TS_ENABLE is another name for Normal.
            /// </summary>
            NotShow = 0,
            Grey = 1,
            Normal = 2,
            TS_ENABLE = Normal,
        };
        #region
       
      

        //class memeber 
        class MenuItemAttr
        {
            /// <summary>
            /// One customizable menu entry: the command string used in customization tables and in
            /// ExtCommand, the numeric id the native menu uses, and the default status used
            /// whenever a customization does not name the command.
            /// </summary>
            public string Command;
            public int Id;
            public MenuStaus Enabled;
            public MenuItemAttr(string command, int id, MenuStaus enabled)
            {
                Command = command;
                Id = id;
                Enabled = enabled;
            }
        }
        //存储所有自定义级联菜单信息
        private List<MenuItemAttr> menusExposed = new List<MenuItemAttr>();
        //缓存已设自定义级联菜单信息
        private MenuCustomization menusCustom;

        //轨迹右键菜单项结构体
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct MenuCustomization
        {
            /// <summary>
            /// Two parallel fixed buffers of 64 ints, 512 bytes in all with Pack = 1. Slot i pairs
            /// a menu id with its status, the slots are filled from 0 without gaps, and unused
            /// slots hold 0.
            /// </summary>
            public fixed int menuId[MaxCount];
            public fixed int menuStatus[MaxCount];
            public const int MaxCount = 64;
        };

        //内部函数，用于回调执行命令
        private void ExtCommandCallBack(int cmd, int par1, IntPtr par2)
        {
            // Assigned to track.ExtCommand in UpdateTrackDefination. The lookup is linear by id:
            // cmd 1003 finds TC_FITWINDOW and raises ExtCommand with Command set to
            // "TC_FITWINDOW". Ids not in menusExposed are ignored, and nothing is raised when no
            // handler is subscribed.
            foreach (MenuItemAttr item in menusExposed)
            {
                if (item.Id == cmd)
                {
                    ExtCommandArgs arg = new ExtCommandArgs(item.Command, par1, par2);
                    if (ExtCommand == null)
                    { return; }

                    //触发命令执行回掉函数
                    ExtCommand(this,arg);
                    return ;
                }
            }
        }

        //通过lua表定制菜单，键为菜单命令，值为菜单状态
        public void CustomizeMenus(object menus)
        {
            // Accepts either a Lua list of command names or a map from command name to status
            // number. Anything that is not a Lua table is ignored.
            if (!NLua.IsLuaTable(menus))
            { return; }
            using (NLua lua = new NLua())
            {
                // Keys and values come back as objects and are handled as their strings. A null
                // key or value becomes an empty string.
                Dictionary<object, object> items = lua.GetTableItems(menus);
                if (items == null)
                { return; }
                Dictionary<string, MenuStaus> statusMenus = new Dictionary<string, MenuStaus>();
                foreach (KeyValuePair<object, object> item in items)
                {
                    string key = item.Key != null ? item.Key.ToString() : "";
                    string value = item.Value != null ? item.Value.ToString() : "";
                    // Each value is first entered as a command shown Normal, which covers the list
                    // form: {"TC_CLEAR"} has key 1 and value "TC_CLEAR", so TC_CLEAR is shown.
                    // Removing before adding keeps Add from throwing when a later item repeats the
                    // same string.
                    statusMenus.Remove(value);
                    statusMenus.Add(value, MenuStaus.Normal);
                    int status;
                    // A numeric value is read as the map form and sets the key's status. For
                    // example, {TC_MOVE = 1} makes TC_MOVE Grey, 2 makes it Normal, and any other
                    // number such as 0 hides it. The number itself also stays in the dictionary as
                    // a key, where it matches no command.
                    if (int.TryParse(value, out status))
                    {
                        statusMenus.Remove(key);
                        if (status == 2)
                        { statusMenus.Add(key, MenuStaus.Normal); }
                        else if (status == 1)
                        { statusMenus.Add(key, MenuStaus.Grey); }
                        else
                        { statusMenus.Add(key, MenuStaus.NotShow); }
                    }
                }
                // Goes through the MenuStaus overload, so commands the table does not name fall
                // back to their defaults. An empty table produces an empty dictionary and leaves
                // the menu unchanged.
                CustomizeMenus(statusMenus);
            }
        }

        //定制菜单，true: 显示；false: 不显示
        public void CustomizeMenus(Dictionary<string, bool> menus)
        {
            // Empty input leaves the current menu table as it is.
            if (menus.Count <= 0)
            { return; }
            Dictionary<string, MenuStaus> statusMenus = new Dictionary<string, MenuStaus>();
            foreach (KeyValuePair<string, bool> item in menus)
            {
                // true maps to Normal and false to NotShow, so this overload can show or hide an
                // item but never grey it out.
                statusMenus[item.Key] = item.Value ? MenuStaus.Normal : MenuStaus.NotShow;
            }
            CustomizeMenus(statusMenus);
        }

        //定制菜单，并设置到轨迹控件
        public unsafe void CustomizeMenus(Dictionary<string, MenuStaus> menus)
        {
            // Empty input leaves the current table unchanged. Otherwise the table is rebuilt from
            // each item's default, so an item not named here returns to its default even if an
            // earlier call changed it.
            if (menus.Count <= 0)
            { return; }
            // fixed pins the buffers inside menusCustom, a field of this object, so they can be
            // written through pointers.
            fixed (int* ids = menusCustom.menuId, states = menusCustom.menuStatus)
            {
                for (int i = 0; i < MenuCustomization.MaxCount; i++)
                {
                    // Clearing all 64 slots first stops entries from a longer earlier table from
                    // surviving behind a shorter new one.
                    ids[i] = 0;
                    states[i] = 0;
                }
                int count = 0;
                // Example with the defaults: {TC_CLEAR: NotShow, TC_LOCATING: Grey} drops id 1000,
                // adds id 1023 with status 1, and keeps the other 11 shown items at status 2,
                // which fills 12 slots. Names that match no command are ignored.
                foreach (MenuItemAttr item in menusExposed)
                {
                    MenuStaus status = item.Enabled;
                    MenuStaus custom;
                    if (menus.TryGetValue(item.Command, out custom))
                    { status = custom; }
                    if (status != MenuStaus.NotShow)
                    {
                        ids[count] = item.Id;
                        states[count++] = (int)status;
                    }
                }
            }
            // Before the native control exists, the table is only kept in menusCustom.
            // UpdateTrackDefination sends it once the control is built.
            if (IsCtrlInitialized())
            {
                NativeMethods.CustomizeMenu(trackUi.Track.ctrlInstance, menusCustom);
            }
        }

        //初始化可定制的菜单项及其默认状态
        private unsafe void InitExposedMenus()
        {
            // Defines the 13 customizable commands and their native ids. Only TC_LOCATING starts
            // hidden.
            menusExposed.Add(new MenuItemAttr("TC_CUSTOMIZE", 999, MenuStaus.Normal));
            menusExposed.Add(new MenuItemAttr("TC_CLEAR", 1000, MenuStaus.Normal));
            menusExposed.Add(new MenuItemAttr("TC_CENTER", 1001, MenuStaus.Normal));
            menusExposed.Add(new MenuItemAttr("TC_CURRENT", 1002, MenuStaus.Normal));
            menusExposed.Add(new MenuItemAttr("TC_FITWINDOW", 1003, MenuStaus.Normal));
            menusExposed.Add(new MenuItemAttr("TC_MOVE", 1004, MenuStaus.Normal));
            menusExposed.Add(new MenuItemAttr("TC_VIEW", 1005, MenuStaus.Normal));
            menusExposed.Add(new MenuItemAttr("TC_ZOOM", 1016, MenuStaus.Normal));
            menusExposed.Add(new MenuItemAttr("TC_TRACK", 1019, MenuStaus.Normal));
            menusExposed.Add(new MenuItemAttr("TC_LOCATING", 1023, MenuStaus.NotShow));
            menusExposed.Add(new MenuItemAttr("TC_SET_ANCHOR", 1024, MenuStaus.Normal));
            menusExposed.Add(new MenuItemAttr("TC_MOVE_TO_ANCHOR", 1025, MenuStaus.Normal));
            menusExposed.Add(new MenuItemAttr("TC_WORK_FROM_ANCHOR", 1026, MenuStaus.Normal));
            // Builds the default table in menusCustom: 12 entries, all with status 2, because no
            // default is Grey. The count check keeps the writes within the 64 slots.
            int count = 0;
            fixed (int* ids = menusCustom.menuId, states = menusCustom.menuStatus)
            {
                foreach (MenuItemAttr item in menusExposed)
                {
                    if (count < MenuCustomization.MaxCount && item.Enabled != MenuStaus.NotShow)
                    {
                        ids[count] = item.Id;
                        states[count] = item.Enabled == MenuStaus.Grey ? 1 : 2;
                        count++;
                    }
                }
            }
        }

        //菜单定制锚点设置，切换，清空函数
        #region
        public enum AnchorAttr : uint
        {
            /// <summary>
            /// Bit flags. The two high values are the anchor kinds and the low four bits are the
            /// TIP_ values. TIP_ALL is 1|2|4|8 = 0xF, and each *_ALL kind adds TIP_ALL, as in
            /// ANCHOR_STEP_ALL = 0x10000 | 0xF = 0x1000F. ANCHOR_ALL equals uint.MaxValue, the mask
            /// used to clear every flag.
            /// </summary>
            ANCHOR_STEP  = 0x00010000,
            ANCHOR_NODE  = 0x00020000,
            TIP_ATTR_NIL = 0x00000000,
            TIP_LINE_NO  = 0x00000001,
            TIP_AXIS_X   = 0x00000002,
            TIP_AXIS_Y   = 0x00000004,
            TIP_AXIS_Z   = 0x00000008,
            TIP_ALL      = 0x0000000F,
            ANCHOR_STEP_ALL = 0x0001000F,
            ANCHOR_NODE_ALL = 0x0002000F,
            ANCHOR_ALL      = 0xFFFFFFFF,
        };

        //轨迹锚点结构体
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct TrackAnchor
        {
            /// <summary>
            /// Pack = 1 lays the fields out with no padding between them when the struct is
            /// marshaled.
            /// </summary>
            public bool Flag;
            public int FilePos;
            public int LineNO;
            public int Sub;
            public int Offset;
            public float X;
            public float Y;
            public float Z;
            public int Source;
        }

        //设置选项：锚点标志、缩放比例范围、刀尖显示
        public void SetOption(string name, object value)
        {
            // Values arrive as objects and are parsed from their ToString text. Unknown names and
            // unparsable values are ignored. Flags are parsed as decimal, so enabling
            // ANCHOR_STEP_ALL means passing 65551, which is 0x1000F.
            uint flags = 0u;
            double ratio = 0d;
            switch (name)
            {
                case "EnableAnchorFlags":
                    if (uint.TryParse(value.ToString(), out flags))
                    { SetAnchorFlags(flags, true); }
                    break;
                case "DisableAnchorFlags":
                    if (uint.TryParse(value.ToString(), out flags))
                    { SetAnchorFlags(flags, false); }
                    break;
                case "MinZoomRatio":
                    if (double.TryParse(value.ToString(), out ratio))
                    { SetZoomRatioMin(ratio); }
                    break;
                case "MaxZoomRatio":
                    if (double.TryParse(value.ToString(), out ratio))
                    { SetZoomRatioMax(ratio); }
                    break;
                case "EnableCutterTip":
                    // bool.TryParse leaves enableCutterTip false when the text is neither "True"
                    // nor "False" (case is ignored). The value is only cached here and reaches the
                    // native control the next time UpdateTrackDefination runs.
                    bool.TryParse(value.ToString(), out enableCutterTip);
                    break;
            }
        }

        /// <summary>
        /// A minimum at or above the current maximum is rejected, and anything below 0.001 is
        /// raised to 0.001. With the defaults (0.02 to 100), 0.0005 becomes 0.001 and 150 is
        /// ignored.
        /// </summary>
        private void SetZoomRatioMin(double ratio)
        {
            if (ratio >= maxRatio)
            { return; }
            if (ratio < DEFAULT_MIN_RATIO)
            { ratio = DEFAULT_MIN_RATIO; }
            minRatio = ratio;
            if (IsCtrlInitialized())
            {
                // The native option call takes UTF-16 strings in unmanaged memory. Both strings
                // are freed right after the call, and the ratio is sent as its ToString text.
                IntPtr pName = Marshal.StringToHGlobalUni("MinZoomRatio");
                IntPtr pValue = Marshal.StringToHGlobalUni(minRatio.ToString());
                NativeMethods.SetOptions(trackUi.Track.ctrlInstance, pName, pValue);
                Marshal.FreeHGlobal(pName);
                Marshal.FreeHGlobal(pValue);
            }
        }

        /// <summary>
        /// The mirror of SetZoomRatioMin: a maximum at or below the current minimum is rejected,
        /// and anything above 500 is lowered to 500, so 800 becomes 500 with the default minimum of
        /// 0.02.
        /// </summary>
        private void SetZoomRatioMax(double ratio)
        {
            if (ratio <= minRatio)
            { return; }
            if (ratio > DEFAULT_MAX_RATIO)
            { ratio = DEFAULT_MAX_RATIO; }
            maxRatio = ratio;
            if (IsCtrlInitialized())
            {
                IntPtr pName = Marshal.StringToHGlobalUni("MaxZoomRatio");
                IntPtr pValue = Marshal.StringToHGlobalUni(maxRatio.ToString());
                NativeMethods.SetOptions(trackUi.Track.ctrlInstance, pName, pValue);
                Marshal.FreeHGlobal(pName);
                Marshal.FreeHGlobal(pValue);
            }
        }

        /// <summary>
        /// The flags are combined into anchorFlags, so enabling and disabling accumulate across
        /// calls. The native flags are cleared first, then the full mask is passed with true rather
        /// than just the delta.
        /// </summary>
        public void SetAnchorFlags(uint flags, bool isopen = true)
        {
            // Example: starting from 0, enabling 0x1000F gives 0x1000F, and then disabling
            // TIP_AXIS_Z (0x8) gives 0x10007. Before the control exists only anchorFlags changes,
            // and UpdateTrackDefination applies it later in the same clear-then-set way.
            if (isopen)
            { anchorFlags |= flags; }
            else
            { anchorFlags &= ~flags; }
            if (IsCtrlInitialized())
            {
                NativeMethods.SetAnchorFlags(trackUi.Track.ctrlInstance, uint.MaxValue, false);
                NativeMethods.SetAnchorFlags(trackUi.Track.ctrlInstance, anchorFlags, true);
            }
        }
        #endregion
        #endregion
        #endregion

        #region eli status controll

        /// <summary>
        /// Write-only trigger. Assigning true reads this control's stored data from the persistence
        /// service and deserializes it through the control's SerializationContext; false does
        /// nothing. On failure the error text replaces Child, which also takes the track host off
        /// screen.
        /// </summary>
        public bool Load
        {
            set {
                if (value == false)
                { return; }
                try
                {
                    SerializationContext context = SerializationContext.GetContext(this);
                    context.Deserialize(PresistenceService.Load(this));
                }
                catch (Exception e)
                {
                    Child = CreateMessage(e.Message);
                }
            }
        }
        /// <summary>
        /// 输入保存状态
        /// </summary>
        public bool Save
        {
            // Assigning true serializes through the same context and stores the result. Any
            // exception is caught and dropped, so callers such as SaveFunction never see a failed
            // save.
            set
            {
                if (value == false)
                { return; }
                try
                {
                    SerializationContext context = SerializationContext.GetContext(this);
                    PresistenceService.Save(this, context.Serialize());
                }
                catch (Exception e)
                {

                }
            }
        }
        /// <summary>
        /// 保存回调函数：轨迹窗体关闭前保存状态信息
        /// </summary>
        public void SaveFunction()
        {
            // Handed to TrackComponent as track.SaveFunction in UpdateTrackDefination.
            Save = true;
        }
        #endregion

        #region dispose
        public void Dispose()
        {
            // Runs the disposing path and then suppresses finalization for this object.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // The serialization context is released on every path, even when a group keeps the
            // host alive and the method returns early.
            SerializationContext.RemoveContext(this);
            if (disposing)
            {
                // The host may be shared through FormsHosts by other controls in the same group,
                // so it is disposed only when the last member of the group is disposed.
                if (!string.IsNullOrWhiteSpace(GroupName) && TrackViews.ContainsKey(GroupName))
                {
                    // RemoveAll is used because RecordData may have listed this control twice.
                    // Trace with A (built the host) and B in one group. Disposing A first returns
                    // here because B remains. Disposing B next empties the list and finds A's
                    // host, which differs from B's null mainHost, so the host is disposed.
                    TrackViews[GroupName].RemoveAll(v => v == this);
                    if (TrackViews[GroupName].Count > 0)
                    { return; }
                    TrackViews.Remove(GroupName);
                    WindowsFormsHost host;
                    if (FormsHosts.TryGetValue(GroupName, out host))
                    {
                        FormsHosts.Remove(GroupName);
                        // When the disposing control is the one that built the host, it is skipped
                        // here and released through mainHost below, so it is disposed once.
                        if (host != null && host != mainHost)
                        { host.Dispose(); }
                    }
                }
                // Reached by ungrouped controls and by the last control of a group.
                if (mainHost != null)
                { mainHost.Dispose(); }
                if (trackUi != null)
                { trackUi.Dispose(); }
            }
        }
        #endregion

        #region new controll

        #region Controls

        private void TrackView_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Acts only for an initialized, now visible control with a group.
            if (IsInitialized&&IsVisible&&!string.IsNullOrWhiteSpace(GroupName)) 
            {
                if (!TrackViews.ContainsKey(GroupName))
                { return; }
                List<TrackControl> views=TrackViews[GroupName];
                if (views == null)
                { return; }
                // A WPF element can have only one parent, so every member, this one included,
                // first gets a red message as Child. That detaches the shared host from wherever
                // it was. The host is then placed here and its TrackUi becomes trackUi, so later
                // property calls reach it.
                foreach (TrackControl item in views)
                {
                    TextBlock msg = CreateMessage(Localizer.LS("UI.Controls.TrackControl.R_SharedMustBeOnlyOne", "共享 TrackControl 同时只能显示一个！")); ;
                    item.Child = msg;
                }
                Child = FormsHosts[GroupName];
                trackUi = FormsHosts[GroupName].Child as TrackUi;
            }
        }
        private TextBlock CreateMessage(string msg)
        {
            // The red, centred, wrapping text shown in place of the track view for every error and
            // for the one-visible-member rule.
            return new TextBlock
            {
                Text = msg,
                TextWrapping = TextWrapping.Wrap,
                Foreground = Brushes.Red,
                VerticalAlignment = VerticalAlignment.Center,
                HorizontalAlignment=HorizontalAlignment.Center,
            };
        }

        #region init

        private static void TrackDefiniationChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Ignores null values and changes made before initialization. OnInitialized calls
            // UpdateTrackDefination itself, so a definition set early is still used.
            if (e.NewValue == null)
            { return; }
            TrackControl ctrl=d as TrackControl;
            if (!ctrl.IsInitialized)
            { return; }
            ctrl.UpdateTrackDefination();
        }

        private void UpdateTrackDefination()
        {
            // A group whose host already exists reuses that host's TrackUi and returns at once.
            // The wiring, the replay of cached values and the native setup below are skipped; the
            // group's first control already did them.
            if (!string.IsNullOrWhiteSpace(GroupName)&&FormsHosts.ContainsKey(GroupName))
            {
                trackUi = FormsHosts[GroupName].Child as TrackUi;
                return;
            }
            // Reached only when there is no group or the group has no host yet, which is exactly
            // this condition.
            if (string.IsNullOrWhiteSpace(GroupName) || (!string.IsNullOrWhiteSpace(GroupName) && !FormsHosts.ContainsKey(GroupName)))
            {
                // trackUi is assigned before the checks below, so from here on the property
                // setters address this TrackUi rather than the backing fields.
                trackUi = new TrackUi();
                if (TrackDefinition == null)
                {
                    Child = CreateMessage(Localizer.LS("UI.Controls.TrackControl.R_TrackDefinitionIsNull", "TrackDefinition 为空,不能装载trackcontrol！"));
                    return; 
                }
                // Checks the names with values 0 through 22. If one is missing, for example no
                // "LoadTrack" entry, Child shows the not-exist message naming LoadTrack and
                // nothing is wired.
                for (int i = 0; i < (int)TrackComponentKey.MaxIndex; i++)
                {
                    if (!TrackDefinition.ContainsKey(((TrackComponentKey)i).ToString()))
                    {
                        Child = CreateMessage(string.Format(Localizer.LS("UI.Controls.TrackControl.R_xxNotExist", "{0} 接口不存在！不能装载trackcontrol！"), (TrackComponentKey)i));
                        return;
                    }
                }

                TrackComponent track = trackUi.Track;

                // Context menu picks in the track component come back through ExtCommandCallBack.
                track.ExtCommand = ExtCommandCallBack;

                // Entries are matched to fields by name. An entry whose key is not a
                // TrackComponentKey name ends the whole method at that point, before the host is
                // created.
                foreach (var item in TrackDefinition)
                {
                    TrackComponentKey ckey;
                    if (!Enum.TryParse(item.Key, out ckey))
                    {//为找到key值
                        return;
                    }
                    switch (ckey)
                    {
                        case TrackComponentKey.ClearTrack: //调用clear保存数据
                            {
                                track.ClearTrack = item.Value as Action;
                                if (IsNull(track.ClearTrack, ckey))
                                { return; }
                                break;
                            }
                        case TrackComponentKey.ResetAxisIndexState: //调用重置轴索引状态
                            {
                                track.AxisIndexState = item.Value as Action;
                                if (IsNull(track.AxisIndexState, ckey))
                                { return; }
                                break;
                            }
                        // Func values are wrapped in the callback delegate types TrackComponent
                        // uses by binding their Invoke method; Action values are stored as given.
                        // IsNull then reports a null field by its key and stops the wiring.
                        case TrackComponentKey.GetAreaMax:
                            {
                                track.GetAreaMax = new GetAxisDataCallback((item.Value as Func<uint, double>).Invoke);
                                if (IsNull(track.GetAreaMax, ckey))
                                { return; }
                                break;
                            }
                        case TrackComponentKey.GetAreaMin:
                            {
                                track.GetAreaMin = new GetAxisDataCallback((item.Value as Func<uint, double>).Invoke);
                                if (IsNull(track.GetAreaMin, ckey))
                                { return; }
                                break;
                            }
                        case TrackComponentKey.GetPostion:
                            {
                                track.GetCurrentPostion = new GetAxisDataCallback((item.Value as Func<uint, double>).Invoke);
                                if (IsNull(track.GetCurrentPostion, ckey))
                                { return; }
                                break;
                            }
                        case TrackComponentKey.GetDeviceT:
                            {
                                track.GetDeviceT = new GetDeviceDataCallback((item.Value as Func<double>).Invoke);
                                if (IsNull(track.GetDeviceT, ckey))
                                { return; }
                                break;
                            }
                        case TrackComponentKey.GetPreplse:
                            {
                                track.GetPreplse = new GetAxisDataCallback((item.Value as Func<uint, double>).Invoke);
                                if (IsNull(track.GetPreplse, ckey))
                                { return; }
                                break;
                            }
                        case TrackComponentKey.GetWorkcoorOrgin:
                            {
                                track.GetWorkcoorOrgin = new GetAxisDataCallback((item.Value as Func<uint, double>).Invoke);
                                if (IsNull(track.GetWorkcoorOrgin, ckey))
                                { return; }
                                break;
                            }
                        case TrackComponentKey.GetIsSimulating:
                            {
                                track.IsSimulating = new GetStateDataCallback((item.Value as Func<bool>).Invoke);
                                if (IsNull(track.IsSimulating, ckey))
                                { return; }
                                break;
                            }
                        case TrackComponentKey.GetIsChangeAxisIndex:
                            {
                                track.IsChangeAxisIndex = new GetStateDataCallback((item.Value as Func<bool>).Invoke);
                                if (IsNull(track.IsChangeAxisIndex, ckey))
                                { return; }
                                break;
                            }
                        case TrackComponentKey.GetClearTrackEnable:
                            {
                                track.GetClearTrackEnable = new GetStateDataCallback((item.Value as Func<bool>).Invoke);
                                if (IsNull(track.GetClearTrackEnable, ckey))
                                { return; }
                                break;
                            }
                        case TrackComponentKey.LoadTrack://调用load 初始化wcs mdi 得到坐标系 
                            {
                                track.LoadTrack = item.Value as Action;
                                if (IsNull(track.LoadTrack, ckey))
                                { return; }
                                break;
                            }
                        // The Register entries take callbacks from this side instead of returning
                        // values; the track component passes in its own functions through them.
                        case TrackComponentKey.RegisterAppendCmd://调用getprogram 程序 添加trackcommand节点
                            {
                                track.RegisterAppendCmd = item.Value as Action<Func<IntPtr, bool>>;
                                if (IsNull(track.RegisterAppendCmd, ckey))
                                { return; }
                                break;
                            }
                        case TrackComponentKey.RegisterAppendTrack:// 调用增加运动轨迹节点的的函数
                            {
                                track.RegisterAppendTrackNode = item.Value as Action<Func<IntPtr, bool>>;
                                if (IsNull(track.RegisterAppendTrackNode, ckey))
                                { return; }
                                break;
                            }
                        case TrackComponentKey.RegisterLoadFile:
                            {
                                track.RegisterLoadFileFunction = item.Value as Action<Action>;
                                if (IsNull(track.RegisterLoadFileFunction, ckey))
                                { return; }
                                break;
                            }
                        case TrackComponentKey.RegisterUnloadFile:
                            {
                                track.RegisterUnloadFileFunction = item.Value as Action<Action>;
                                if (IsNull(track.RegisterUnloadFileFunction, ckey))
                                { return; }
                                break;
                            }
                        case TrackComponentKey.GetTrackIsIdle:
                            {
                                track.TrackIsIdle = new GetStateDataCallback((item.Value as Func<bool>).Invoke);
                                if (IsNull(track.TrackIsIdle, ckey))
                                { return; }
                                break;
                            }
                        case TrackComponentKey.GetIsLoadFile:
                            {
                                track.IsLoadFile = new GetStateDataCallback((item.Value as Func<bool>).Invoke);
                                if (IsNull(track.IsLoadFile, ckey))
                                { return; }
                                break;
                            }
                        case TrackComponentKey.GetLoadFileSize:
                            {
                                // Stored directly as Func<int>, without wrapping in a callback
                                // type.
                                track.GetLoadFileSize = item.Value as Func<int>;

                                if (IsNull(track.GetLoadFileSize, ckey))
                                { return; }
                                break;
                            }
                        case TrackComponentKey.IsIdleState:
                            {
                                track.GetIsIdleStateFunction = new GetStateDataCallback((item.Value as Func<bool>).Invoke);
                                if (IsNull(track.GetIsIdleStateFunction, ckey))
                                { return; }
                                break;
                            }
                        case TrackComponentKey.GetAxisName:
                            {
                                track.GetAxisName = new GetStringDataCallback((item.Value as Func<uint, string>).Invoke);
                                if (IsNull(track.GetAxisName, ckey))
                                { return; }
                                break;
                            }
                        case TrackComponentKey.GetAxesNumber:
                            {
                                track.GetAxesNumber = new GetDeviceDataCallback((item.Value as Func<double>).Invoke);
                                if (IsNull(track.GetAxesNumber, ckey))
                                { return; }
                                break;
                            }
                        case TrackComponentKey.GetAxisMaping:
                            {
                                track.GetAxisMaping = new GetAxisMappingStringCallback((item.Value as Func<IntPtr, bool>).Invoke);
                                if (IsNull(track.GetAxisMaping, ckey))
                                { return; }
                                break;
                            }
                        case TrackComponentKey.RegisterIsShowLineNumber:
                            {
                                track.RegisterIsShowLineNumber = item.Value as Action<Func<bool>>;
                                if (IsNull(track.RegisterIsShowLineNumber ,ckey))
                                { return; }
                                // Hands the adapter a way to read IsShowLineNumber, so it sees the
                                // current setting rather than the value at wiring time.
                                track.RegisterIsShowLineNumber(IsShowLineNumberFunc);
                                break;
                            }
                    }//         switch (ckey)
                }//         foreach (var item in TrackDefinition)
                track.SaveFunction = SaveFunction;//扩展轨迹关闭前再次保存

                // Copies the current value. Later changes to IsToolStripVisible do not reach the
                // track.
                track.IsToolStripVisible = IsToolStripVisible;

                // The host is created only after all delegates are wired and TrackUi.Initialize
                // has run, and only then is it shown as this Border's Child.
                mainHost = new WindowsFormsHost();
                trackUi.Initialize();
                mainHost.Child = trackUi;
                Child = mainHost;

                // Replays every cached setting: trackUi is no longer null, so each setter now
                // forwards its backing field to the native control. For example, a G01Color of
                // 0x00FF00 assigned before initialization was stored in g01Color and reaches
                // SetPensColor here.
                RulerBackColor = rulerBackColor;
                InnerBorderColor = innerBorderColor;
                RulerScaleColor = rulerScaleColor;
                G00Color = g00Color;
                G01Color = g01Color;
                G02Color = g02Color;
                G03Color = g03Color;
                G00SimuColor = g00SimuColor;
                G01SimuColor = g01SimuColor;
                G02SimuColor = g02SimuColor;
                G03SimuColor = g03SimuColor;
                CoorDarkenColor = coorDarkenColor;
                CoorColor = coorColor;
                GridColor = gridColor;
                TrackBkLineNumber = trackBkLineNumber;
                TrackBkFrom = trackBkFrom;
                TrackBkTo = trackBkTo;
                DrawGrid = drawGrid;
                IsFileTrackFirst = isFileTrackFirst;
                IsShowLineNumber = isShowLineNumber;
                IsInitPerDoc = isInitPerDoc;
                IsDrawWorkAreaFrame = isDrawWorkAreaFrame;
                IsShowCoor = isShowCoor;
                IsAutoLoadTrack = isAutoLoadTrack;
                AutoLoadTrackFileSize = autoLoadTrackFileSize;

                // Loads at once only when the adapter reports a loaded file and IsAutoLoadTrack is
                // true. LoadTrack then clears first and loads on the UI dispatcher.
                if (track.IsLoadFile != null && track.IsLoadFile() && IsAutoLoadTrack)
                { LoadTrack = true; }
            }//             if (string.IsNullOrWhiteSpace(GroupName) || (!string.IsNullOrWhiteSpace(GroupName) && !FormsHosts.ContainsKey(GroupName)))
            // Native settings that the replay above does not cover. QualityGrade goes through its
            // setter, which posts the update to the dispatcher instead of applying it here.
            NativeMethods.SetG00Style(trackUi.Track.ctrlInstance, g00Style);
            NativeMethods.SetQualityTuning(trackUi.Track.ctrlInstance, qulityTuning);
            QualityGrade = qualityGrade;
            NativeMethods.CustomizeMenu(trackUi.Track.ctrlInstance, menusCustom);
            NativeMethods.SetUnitSystem(trackUi.Track.ctrlInstance, UnitService.UnitSystem);

            // Clears every flag with the all-ones mask before applying the cached set, as
            // SetAnchorFlags does.
            NativeMethods.SetAnchorFlags(trackUi.Track.ctrlInstance, uint.MaxValue, false);
            NativeMethods.SetAnchorFlags(trackUi.Track.ctrlInstance, anchorFlags, true);
            IntPtr pName = Marshal.StringToHGlobalUni("EnableCutterTip");
            // Sent as the text "True" or "False" from bool.ToString.
            IntPtr pValue = Marshal.StringToHGlobalUni(enableCutterTip.ToString());
            NativeMethods.SetOptions(trackUi.Track.ctrlInstance, pName, pValue);
            Marshal.FreeHGlobal(pName);
            Marshal.FreeHGlobal(pValue);
            // Pushes the cached zoom range to the native control. The setters' checks pass because
            // minRatio is always kept below maxRatio.
            SetZoomRatioMin(minRatio);
            SetZoomRatioMax(maxRatio);
            // Registers this control and, for the first control of a group, its host as the
            // group's shared host.
            RecordData();

        }
        protected override void OnInitialized(EventArgs e)
        {
            try
            {
                // In design mode it returns before base.OnInitialized and any native work, though
                // the finally block still runs. Otherwise the track is built first, and Load then
                // restores persisted settings, which reach the native control because trackUi now
                // exists. An exception from either step becomes a red message.
                if (DesignerProperties.GetIsInDesignMode(this))
                { return; }
                base.OnInitialized(e);
                UpdateTrackDefination();
                Load = true;
            }
            catch (Exception ex)
            {
                Child = CreateMessage(ex.Message);
            }
            finally
            {
                if (IsCtrlInitialized())
                {
                    // MemorySize is in megabytes: 16 gives 16 × 1024 × 1024 = 16,777,216 bytes,
                    // used as the limit for both track nodes and track records. Within the 4–32
                    // range from the Check attribute, the int product stays far below its limit.
                    NativeMethods.SetMaxMemorySizeOfTrackNode(trackUi.Track.ctrlInstance, (uint)(MemorySize * 1024 * 1024));
                    NativeMethods.SetMaxMemorySizeOfTrackRecord(trackUi.Track.ctrlInstance, (uint)(MemorySize * 1024 * 1024));
                }
                // Runs even after a failure or in design mode, so a control whose build failed is
                // still listed in its group.
                RecordData();
            }
        }
       
        private bool IsNull(object o, TrackComponentKey key)
        {
            // Returns true and shows the not-exist message naming the key, so each switch case can
            // stop the wiring with a single check.
            if (o == null)
            {
                Child = CreateMessage(string.Format(Localizer.LS("UI.Controls.TrackControl.R_xxNotExist", "{0} 接口不存在！不能装载trackcontrol！"), key));
                return true;
            }
            return false;
        }
        #endregion
        #region properties
         /*
          * 颜色设置接口
          * 颜色设置时，trackcontrol可能还没有初始化，所以需要使用一个变量来暂存颜色数值。
          * */
        private int rulerBackColor = 0xFFFFFF;

        /*
         *标尺背景色
         * */
        public int RulerBackColor
        {
            get
            {
                // Before the track exists, reads and writes use the cached rulerBackColor.
                // Afterwards the getter asks the native control, and the setter no longer updates
                // the cache.
                if (trackUi == null)
                { return rulerBackColor; }
                return NativeMethods.GetRulerBackColor(trackUi.Track.ctrlInstance);
            }
            set
            {
                if (trackUi == null)
                {
                    rulerBackColor = value; return;
                }
                    
               // FromArgb reads the int as 0xAARRGGBB and only R, G and B are sent: 0x123456 gives
               // R 0x12, G 0x34 and B 0x56, and the top byte is dropped.
               System.Drawing.Color c=System.Drawing.Color.FromArgb(value);
                
                NativeMethods.SetRulerBackColor(trackUi.Track.ctrlInstance, c.R, c.G, c.B);
            }
        }

        /*
         * 内边框颜色
         * 
         * */
        private int innerBorderColor;
        public int InnerBorderColor
        {
            get
            {
                // Same split as RulerBackColor. The cached default is 0 because the field has no
                // initializer.
                if (trackUi == null)
                { return innerBorderColor; }

                 return NativeMethods.GetInnerBorderColor(trackUi.Track.ctrlInstance);


            }
            set
            {
                if (trackUi == null)
                {
                    innerBorderColor = value; return;
                }

                 System.Drawing.Color c=System.Drawing.Color.FromArgb(value);
                NativeMethods.SetInnerBorderColor(trackUi.Track.ctrlInstance,c.R, c.G, c.B);
              
            }
        }
        /*
         * 绘图类型  
         * 请参见   PenLineType
         * 
         * */
        private int GetPensColor(int value,PenLineType type)
        {
            // The value parameter is only the fallback returned before the track exists.
            // Afterwards the colour for the given PenLineType comes from the native control.
            if (trackUi == null)
            { return value; }
            return NativeMethods.GetPensColor(trackUi.Track.ctrlInstance,type);
        }
        private void SetPensColor(int value,PenLineType type)
        {
            // Unlike GetPensColor it does not test trackUi, so each colour setter below checks it
            // before calling.
            NativeMethods.SetPensColor(trackUi.Track.ctrlInstance,type, value);
        }
        /*
        *卡尺标尺颜色
        * */
        private int rulerScaleColor;
        public int RulerScaleColor
        {
            get
            {
                // Pen colour for PenLineType.Ruler. It is cached until the track exists and comes
                // from the native pen afterwards.
                return GetPensColor(rulerScaleColor, PenLineType.Ruler);
            }
            set
            {
                if (trackUi == null)
                {
                    rulerScaleColor = value; return;
                }
                SetPensColor(value, PenLineType.Ruler);
            }
        }

        /*
         * G00颜色
         *  G00颜色(运行时)
        *运行时，G00指令运动轨迹的颜色。
         * */
        private int g00Color = 0xFFFF00;
        [Param("Control")]
        [Attr("Name", "${LS:UI.Controls.TrackControl.G00Color, G00颜色(运行时)}")]
        [Attr("Desc", "${LS:UI.Controls.TrackControl.Desc_G00Color, 运行时，G00指令运动轨迹的颜色。}")]
        [Attr("Tag", "Operator,Manufacturer,OT")]
        [Attr("Editor", "ColorEditor")]
        public int G00Color
        {
            get
            {
                // Like every pen colour, the value lives in g00Color only until the track exists.
                // After that, reads and writes go to the native pen for PenLineType.G00.
                return GetPensColor(g00Color, PenLineType.G00);
            }
            set
            {
                if (trackUi == null)
                {
                    g00Color = value; return;
                }
                SetPensColor(value, PenLineType.G00);
            }
        }
        /*
       * G01颜色
       *  G01颜色(运行时)
       *运行时，G01指令运动轨迹的颜色。
        * */
        private int g01Color = 0x00FFFF;
        [Param("Control")]
        [Attr("Name", "${LS:UI.Controls.TrackControl.G01Color, G01颜色(运行时)}")]
        [Attr("Desc", "${LS:UI.Controls.TrackControl.Desc_G01Color, 运行时，G01指令运动轨迹的颜色。}")]
        [Attr("Tag", "Operator,Manufacturer,OT")]
        [Attr("Editor", "ColorEditor")]
        public int G01Color
        {
            get
            {
                // The G01 pen, with the same caching as G00Color. The default 0x00FFFF is shared
                // with G02 and G03.
                return GetPensColor(g01Color, PenLineType.G01);
            }
            set
            {
                if (trackUi == null)
                {
                    g01Color = value; return;
                }
                SetPensColor(value, PenLineType.G01);
            }
        }
         /*
         * G02颜色
         *  G02颜色(运行时)
         *运行时，G02指令运动轨迹的颜色。
          * */
        private int g02Color = 0x00FFFF;
        [Param("Control")]
        [Attr("Name", "${LS:UI.Controls.TrackControl.G02Color, G02颜色(运行时)}")]
        [Attr("Desc", "${LS:UI.Controls.TrackControl.Desc_G02Color, 运行时，G02指令运动轨迹的颜色。}")]
        [Attr("Tag", "Operator,Manufacturer,OT")]
        [Attr("Editor", "ColorEditor")]
        public int G02Color
        {
            get
            {
                return GetPensColor(g02Color, PenLineType.G02);
            }
            set
            {
                if (trackUi == null)
                {
                    g02Color = value; return;
                }
                SetPensColor(value, PenLineType.G02);
            }
        }
        /*
         * G03颜色
         * G03颜色(运行时)
         *运行时，G03指令运动轨迹的颜色。
          * */
        private int g03Color= 0x00FFFF;
        [Param("Control")]
        [Attr("Name", "${LS:UI.Controls.TrackControl.G03Color, G03颜色(运行时)}")]
        [Attr("Desc", "${LS:UI.Controls.TrackControl.Desc_G03Color, 运行时，G03指令运动轨迹的颜色。}")]
        [Attr("Tag", "Operator,Manufacturer,OT")]
        [Attr("Editor", "ColorEditor")]
        public int G03Color
        {
            get
            {
                return GetPensColor(g03Color, PenLineType.G03);
            }
            set
            {
                if (trackUi == null)
                {
                    g03Color = value; return;
                }
                SetPensColor(value, PenLineType.G03);
            }
        }
        /*
         * G03颜色
         * */
        private int g03SimuColor = 0x0080;
        /// <summary>
        /// 轨迹视图，显示的G03运动轨迹颜色（模拟运行时）
        /// </summary>
        /// 
        [Param("Control")]
        [Attr("Name", "${LS:UI.Controls.TrackControl.G03SimuColor, G03颜色(载入时)}")]
        [Attr("Desc", "${LS:UI.Controls.TrackControl.Desc_G03SimuColor, 载入文件时，G03指令运动轨迹的颜色。}")]
        [Attr("Tag", "Operator,Manufacturer,OT")]
        [Attr("Editor", "ColorEditor")]
        public int G03SimuColor
        {
            get
            {
                // Simulation pen for G03, defaulting to 0x0080 like the G02 and G01 simulation
                // pens.
                return GetPensColor(g03SimuColor, PenLineType.G03Simu);
            }
            set
            {
                if (trackUi == null)
                {
                    g03SimuColor = value; return;
                }
                SetPensColor(value, PenLineType.G03Simu);
            }
        }
        /*
         * 坐标块颜色
         * */
        private int coorDarkenColor = 0x8000;
        [Param("Control")]
        [Attr("Name", "${LS:UI.Controls.TrackControl.CoorDarkenColor, 坐标系颜色}")]
        [Attr("Desc", "${LS:UI.Controls.TrackControl.Desc_CoorDarkenColor, 轨迹视图，显示的坐标系颜色。}")]
        [Attr("Tag", "Operator,Manufacturer,OT")]
        [Attr("Editor", "ColorEditor")]
        public int CoorDarkenColor
        {
            get
            {
                // The CoorDarken pen, cached in coorDarkenColor until the track exists.
                return GetPensColor(coorDarkenColor, PenLineType.CoorDarken);
            }
            set
            {
                if (trackUi == null)
                {
                    coorDarkenColor = value; return;
                }
                SetPensColor(value, PenLineType.CoorDarken);
            }
        }

        /*坐标字体颜色*/
        private int coorColor = 0xFF00;
        [Param("Control")]
        [Attr("Name", "${LS:UI.Controls.TrackControl.CoorColor, 坐标颜色}")]
        [Attr("Desc", "${LS:UI.Controls.TrackControl.Desc_CoorColor, 轨迹视图，显示的坐标字体颜色。}")]
        [Attr("Tag", "Operator,Manufacturer,OT")]
        [Attr("Editor", "ColorEditor")]
        public int CoorColor
        {
            get
            {
                return GetPensColor(coorColor, PenLineType.Coor);
            }
            set
            {
                if (trackUi == null)
                {
                    coorColor = value; return;
                }
                SetPensColor(value, PenLineType.Coor);
            }
        }

        /*网格颜色*/
        private int gridColor = 0x800080;
        [Param("Control")]
        [Attr("Name", "${LS:UI.Controls.TrackControl.GridColor, 网格颜色}")]
        [Attr("Desc", "${LS:UI.Controls.TrackControl.Desc_GridColor, 轨迹视图，绘制网格的颜色。}")]
        [Attr("Tag", "Operator,Manufacturer,OT")]
        [Attr("Editor", "ColorEditor")]
        public int GridColor
        {
            get
            {
                // The Grid pen. Whether the grid is drawn at all is controlled separately by
                // DrawGrid.
                return GetPensColor(gridColor, PenLineType.Grid);
            }
            set
            {
                if (trackUi == null)
                {
                    gridColor = value; return;
                }
                SetPensColor(value, PenLineType.Grid);
            }
        }
        /*
          * G02颜色
          * */
        private int g02SimuColor = 0x0080;
        /// <summary>
        /// 轨迹视图，显示的G02运动轨迹颜色（模拟运行时）
        /// </summary>
        /// 
        [Param("Control")]
        [Attr("Name", "${LS:UI.Controls.TrackControl.G02SimuColor, G02颜色(载入时)}")]
        [Attr("Desc", "${LS:UI.Controls.TrackControl.Desc_G02SimuColor, 载入文件时，G02指令运动轨迹的颜色。}")]
        [Attr("Tag", "Operator,Manufacturer,OT")]
        [Attr("Editor", "ColorEditor")]
        public int G02SimuColor
        {
            get
            {
                return GetPensColor(g02SimuColor, PenLineType.G02Simu);
            }
            set
            {
                if (trackUi == null)
                {
                    g02SimuColor = value; return;
                }
                SetPensColor(value, PenLineType.G02Simu);
            }
        }
        /*
          * G01颜色(模拟)
          * */
        private int g01SimuColor= 0x0080;
        /// 轨迹视图，显示的G01运动轨迹颜色（模拟运行时）
        ///
        [Param("Control")]
        [Attr("Name", "${LS:UI.Controls.TrackControl.G01SimuColor, G01颜色(载入时)}")]
        [Attr("Desc", "${LS:UI.Controls.TrackControl.Desc_G01SimuColor, 载入文件时，G01指令运动轨迹的颜色。}")]
        [Attr("Tag", "Operator,Manufacturer,OT")]
        [Attr("Editor", "ColorEditor")]
        public int G01SimuColor
        {
            get
            {
                return GetPensColor(g01SimuColor, PenLineType.G01Simu);
            }
            set
            {
                if (trackUi == null)
                {
                    g01SimuColor = value; return;
                }
                SetPensColor(value, PenLineType.G01Simu);
            }
        }
        /*
        * G00颜色(模拟)
        * */
        private int g00SimuColor;
        /// 轨迹视图，显示的G00运动轨迹颜色（模拟运行时）
        ///
        [Param("Control")]
        [Attr("Name", "${LS:UI.Controls.TrackControl.G00SimuColor, G00颜色(载入时)}")]
        [Attr("Desc", "${LS:UI.Controls.TrackControl.Desc_G00SimuColor, 载入文件时，G00指令运动轨迹的颜色。}")]
        [Attr("Tag", "Operator,Manufacturer,OT")]
        [Attr("Editor", "ColorEditor")]
        public int G00SimuColor
        {
            get
            {
                // The cached default is 0, because g00SimuColor has no initializer, unlike the
                // other simulation pens.
                return GetPensColor(g00SimuColor, PenLineType.G00Simu);
            }
            set
            {
                if (trackUi == null)
                {
                    g00SimuColor = value; return;
                }
                SetPensColor(value, PenLineType.G00Simu);
            }
        }

        /*行号颜色*/
        private int trackBkLineNumber;
        [Param("Control")]
        [Attr("Name", "${LS:UI.Controls.TrackControl.TrackBkLineNumber, 行号颜色}")]
        [Attr("Desc", "${LS:UI.Controls.TrackControl.Desc_TrackBkLineNumber, 行号颜色是指刀路文件行号信息的颜色。}")]
        [Attr("Tag", "Operator,Manufacturer,OT")]
        [Attr("Editor", "ColorEditor")]
        public int TrackBkLineNumber
        {
            get
            {
                if (trackUi == null)
                {
                    return trackBkLineNumber;
                }
                // The line number colour uses its own native call rather than a pen, and the int
                // is passed whole, not split into R, G and B.
                return NativeMethods.GetLineNumberColor(trackUi.Track.ctrlInstance);
            }
            set
            {
                if (trackUi == null)
                {
                    trackBkLineNumber = value; return;
                }
                NativeMethods.SetLineNumberColor(trackUi.Track.ctrlInstance, value);
            }
        }

        /*渐进背景色开始颜色*/
        private int trackBkFrom;
        [Param("Control")]
        [Attr("Name", "${LS:UI.Controls.TrackControl.TrackBkFrom, 背景颜色一}")]
        [Attr("Desc", "${LS:UI.Controls.TrackControl.Desc_TrackBkFrom, 轨迹视图的背景色是自上而下的渐变色，背景颜色一是指最上方的起始颜色。}")]
        [Attr("Tag", "Operator,Manufacturer,OT")]
        [Attr("Editor", "ColorEditor")]
        public int TrackBkFrom
        {
            get
            {
                if (trackUi == null)
                {
                    return trackBkFrom;
                }
                // Passed as the raw int, like TrackBkLineNumber. TrackBkTo works the same way for
                // the other end of the gradient.
                return NativeMethods.GetTrackBkFrom(trackUi.Track.ctrlInstance);
            }
            set
            {
                if (trackUi == null)
                {
                    trackBkFrom = value; return;
                }
                NativeMethods.SetTrackBkFrom(trackUi.Track.ctrlInstance, value);

            }
        }
        /*渐进背景色结束颜色*/
        private int trackBkTo;
        [Param("Control")]
        [Attr("Name", "${LS:UI.Controls.TrackControl.TrackBkTo, 背景颜色二}")]
        [Attr("Desc", "${LS:UI.Controls.TrackControl.Desc_TrackBkTo, 轨迹视图的背景色是自上而下的渐变色，背景颜色二是指最下方的终止颜色。}")]
        [Attr("Tag", "Operator,Manufacturer,OT")]
        [Attr("Editor", "ColorEditor")]
        public int TrackBkTo
        {
            get
            {
                if (trackUi == null)
                {
                    return trackBkTo;
                }
                return NativeMethods.GetTrackBkTo(trackUi.Track.ctrlInstance);
            }
            set
            {
                if (trackUi == null)
                {
                    trackBkTo = value; return;
                }
                NativeMethods.SetTrackBkTo(trackUi.Track.ctrlInstance, value);

            }
        }

        /*是否绘制网格*/
        private bool drawGrid;
        [Param("Control")]
        [Attr("Name", "${LS:UI.Controls.TrackControl.DrawGrid, 绘制网格}")]
        [Attr("Desc", "${LS:UI.Controls.TrackControl.Desc_DrawGrid, 是否在轨迹界面自动显示网格。是: 显示；否: 不显示。}")]
        [Attr("Tag", "Operator,Manufacturer,OT")]
        public bool DrawGrid
        {
            get
            {
                if (trackUi == null)
                {
                    return drawGrid;
                }
                // The flag properties follow the same cache-then-forward pattern. The field
                // default, false here, is what UpdateTrackDefination replays when nothing was
                // assigned.
                return NativeMethods.GetDrawGrid(trackUi.Track.ctrlInstance);
            }
            set
            {
                if (trackUi == null)
                {
                    drawGrid = value; return;
                }
                NativeMethods.SetDrawGrid(trackUi.Track.ctrlInstance, value);
            }

        }

        /*是否优先文件轨迹为当前轨迹*/
        private bool isFileTrackFirst = true;
        [Param("Control")]
        [Attr("Name", "${LS:UI.Controls.TrackControl.IsFileTrackFirst, 优先文件轨迹为当前轨迹}")]
        [Attr("Desc", "${LS:UI.Controls.TrackControl.Desc_IsFileTrackFirst, 是否将文件载入轨迹作为当前轨迹，进行缩放、放大或居中操作。是: 文件载入轨迹为当前轨迹；否: 已加工轨迹为当前轨迹。}")]
        [Attr("Tag", "Operator,Manufacturer,OT")]
        public bool IsFileTrackFirst
        {
            get
            {
                if (trackUi == null)
                {
                    return isFileTrackFirst;
                }
                return NativeMethods.GetIsFileTrackFirst(trackUi.Track.ctrlInstance);
            }
            set
            {
                if (trackUi == null)
                {
                    isFileTrackFirst = value; return;
                }
                NativeMethods.SetIsFileTrackFirst(trackUi.Track.ctrlInstance, value);

            }
        }

        /*是否显示行号*/
        private bool isShowLineNumber = false;
        [Param("Control")]
        [Attr("Name", "${LS:UI.Controls.TrackControl.IsShowLineNumber, 显示位置号}")]
        [Attr("Desc", "${LS:UI.Controls.TrackControl.Desc_IsShowLineNumber, 是否显示当前加工轨迹的位置行号。是: 显示轨迹位置行号；否: 不显示轨迹位置行号。}")]
        [Attr("Tag", "Operator,Manufacturer,OT")]

        public bool IsShowLineNumber
        {
            get
            {
                if (trackUi == null)
                {
                    return isShowLineNumber;
                }
                return NativeMethods.GetIsShowLineNumber(trackUi.Track.ctrlInstance);
            }
            set
            {
                if (trackUi == null)
                {
                    isShowLineNumber = value; return;
                }
                NativeMethods.SetIsShowLineNumber(trackUi.Track.ctrlInstance, value);
            }
        }
        //主要用于在加工文件轨迹时，连锁设置tag标志。
        private bool IsShowLineNumberFunc()
        {
            // Reads through the property, so once the track exists the answer comes from the
            // native control.
            return IsShowLineNumber;
        }

        /*是否载入文件的时候清除掉加工轨迹*/
        private bool isInitPerDoc = false;
        [Param("Control")]
        [Attr("Name", "${LS:UI.Controls.TrackControl.IsInitPerDoc, 自动清空跟踪视图}")]
        [Attr("Desc", "${LS:UI.Controls.TrackControl.Desc_IsInitPerDoc, 载入新文件后，是否清空原有文件轨迹。是: 清空；否: 不清空。}")]
        [Attr("Tag", "Operator,Manufacturer,OT")]

        public bool IsInitPerDoc
        {
            get
            {
                if (trackUi == null)
                {
                    return isInitPerDoc;
                }
                // The cached default false is replayed to the native control during
                // UpdateTrackDefination.
                return NativeMethods.GetInitPerDoc(trackUi.Track.ctrlInstance);
            }
            set
            {
                if (trackUi == null)
                {
                    isInitPerDoc = value; return;
                }
                NativeMethods.SetInitPerDoc(trackUi.Track.ctrlInstance, value);
            }

        }

        /*工作台绘制*/
        private bool isDrawWorkAreaFrame = true;
        [Param("Control")]
        [Attr("Name", "${LS:UI.Controls.TrackControl.IsDrawWorkAreaFrame, 绘制工作台边框}")]
        [Attr("Desc", "${LS:UI.Controls.TrackControl.Desc_IsDrawWorkAreaFrame, 是否在轨迹界面自动绘制工作台边框。是: 绘制；否: 不绘制。}")]
        [Attr("Tag", "Operator,Manufacturer,OT")]

        public bool IsDrawWorkAreaFrame
        {
            get
            {
                if (trackUi == null)
                {
                    return isDrawWorkAreaFrame;
                }
                // Defaults to true, so the work area frame is drawn unless it is turned off.
                return NativeMethods.GetIsDrawWorkAreaFrame(trackUi.Track.ctrlInstance);
            }
            set
            {
                if (trackUi == null)
                {
                    isDrawWorkAreaFrame = value; return;
                }
                NativeMethods.SetIsDrawWorkAreaFrame(trackUi.Track.ctrlInstance, value);

            }

        }
        /*是否在右上角绘制坐标*/
        private bool isShowCoor=true;
        [Param("Control")]
        [Attr("Name", "${LS:UI.Controls.TrackControl.IsShowCoor, 是否显示坐标}")]
        [Attr("Desc", "${LS:UI.Controls.TrackControl.Desc_IsShowCoor, 是否在轨迹界面右上角显示坐标。是: 显示；否: 不显示。}")]
        [Attr("Tag", "Operator,Manufacturer,OT")]

        public bool IsShowCoor
        {
            get
            {
                if (trackUi == null)
                {
                    return isShowCoor;
                }
                return NativeMethods.GetIsShowCoor(trackUi.Track.ctrlInstance);
            }
            set
            {
                if (trackUi == null)
                {
                    isShowCoor = value; return;
                }
                NativeMethods.SetIsShowCoor(trackUi.Track.ctrlInstance, value);

            }
        }
        #endregion
 #endregion

        #region interface directive

        /*
          * 移动
          * */
        public bool Move
        {
            set
            {
                // Write-only command: only assigning true with an existing trackUi does anything,
                // and false does not undo it. Move, ZoomIn and ZoomOut pass SetOperation codes 2,
                // 1 and 0.
                if (value == false || trackUi == null)
                { return; }
                trackUi.SetOperation(2);
            }
        }
        /*
        * 放大
        * */
        public bool ZoomIn
        {
            set
            {
                if (value == false || trackUi == null)
                { return; }
                trackUi.SetOperation(1);
            }
        }
        /*
        * 缩小
        * */
        public bool ZoomOut
        {
            set
            {
                if (value == false || trackUi == null)
                { return; }
                trackUi.SetOperation(0);
            }
        }

        /*
        * 居中
        * */
        public bool Current
        {
            set
            {
                if (value == false || trackUi == null)
                { return; }
                // Current and FitWindow pass SetAction codes 2 and 0.
                trackUi.SetAction(2);
            }
        }
        /*
       * 适应窗口
       * */
        public bool FixWindow
        {
            set
            {
                if (value == false || trackUi == null)
                { return; }
                trackUi.SetAction(0);
            }
        }

        /*
        * 清除
        * */
         [Obsolete("已过时")]
        public bool Clear
        {
            set
            {
                if (value == false || trackUi == null)
                { return; }
                // An obsolete alias that only forwards to ClearView. It clears the view, not the
                // track data.
                ClearView = true;
            }
        }
        /*
         *俯视
         * */
        public bool TopView
        {
            set
            {
                if (value == false || trackUi == null)
                { return; }
                // The ten view properties each pass a different SetProjectMode code, and together
                // they use every code from 0 to 9.
                trackUi.SetProjectMode(5);
            }
        }

        /*
         *仰视
         * */
        public bool BottomView
        {
            set
            {
                if (value == false || trackUi == null)
                { return; }
                trackUi.SetProjectMode(7);
            }
        }
        /*
         * 左视
         * */
        public bool LeftView
        {
            set
            {
                if (value == false || trackUi == null)
                { return; }
                trackUi.SetProjectMode(4);
            }
        }
        /*
       * 右视
       * */
        public bool RightView
        {
            set
            {
                if (value == false || trackUi == null)
                { return; }
                trackUi.SetProjectMode(6);
            }
        }
        /*
        * 前视
        * */
        public bool FrontView
        {
            set
            {
                if (value == false || trackUi == null)
                { return; }
                trackUi.SetProjectMode(8);
            }
        }
        /*
        * 后视
        * */
        public bool BackView
        {
            set
            {
                if (value == false || trackUi == null)
                { return; }
                trackUi.SetProjectMode(9);
            }
        }
        /*
       * 西南等轴
       * */
        public bool SouthWestView
        {
            set
            {
                if (value == false || trackUi == null)
                { return; }
                trackUi.SetProjectMode(2);
            }
        }
        /*
      * 东南等轴
      * */
        public bool SouthEastView
        {
            set
            {
                if (value == false || trackUi == null)
                { return; }
                trackUi.SetProjectMode(3);
            }
        }
        /*
       *东北等轴
       * */
        public bool NorthEastView
        {
            set
            {
                if (value == false || trackUi == null)
                { return; }
                trackUi.SetProjectMode(1);
            }
        }
        /*
      * 西北等轴
      * */
        public bool NorthWestView
        {
            set
            {
                if (value == false || trackUi == null)
                { return; }
                trackUi.SetProjectMode(0);
            }
        }
        /*
       * 加载数据(文件)
       * */
        public bool LoadTrack
        {
            set {
                if (value == false || trackUi == null)
                { return; }
                // Clears both the adapter's data and the native track first, then runs the
                // adapter's LoadTrack on the UI thread. Dispatcher.Invoke blocks until each
                // delegate has run, so clearing finishes before loading starts.
                ClearTrack = true;
                Application.Current.Dispatcher.Invoke(new Action(() => { trackUi.Track.LoadTrack(); }), null);
                }
        }
         /*
        *清除数据
        * */
        public bool ClearTrack
        {
            set
            {

                if (value == false || trackUi == null)
                { return; }
                // The adapter's ClearTrack runs before the native clear, inside one synchronous
                // dispatcher call.
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    trackUi.Track.ClearTrack();
                    NativeMethods.CtrlClearTrack(trackUi.Track.ctrlInstance);
                }), null);
            }
        }
         /*
        *清清除视图
        * */
        public bool ClearView
        {
            set
            {
                if (value == false || trackUi == null)
                { return; }
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    // Clears only the native view; the adapter's data is left as it is.
                    NativeMethods.ClearView(trackUi.Track.ctrlInstance);
                }), null);
            }
        }
        /*
        * 向右移动
        * */
        public bool MoveRight
        {
            set {
                if (value == false || trackUi == null)
                { return; }
                // Unlike the clear and load commands, the arrow moves call the native control
                // directly instead of going through the dispatcher.
                NativeMethods.MoveRight(trackUi.Track.ctrlInstance);
              }
        }
        /*
        * 向上移动
        * */
        public bool MoveUp
        {
            set
            {
                if (value == false || trackUi == null)
                { return; }
                NativeMethods.MoveUp(trackUi.Track.ctrlInstance);
            }
        }
        /*
        * 向下移动
        * */
        public bool MoveDown
        {
            set
            {
                if (value == false || trackUi == null)
                { return; }
                NativeMethods.MoveDown(trackUi.Track.ctrlInstance);
            }
        }
        /*
        * 向左移动
        * */
        public bool MoveLeft
        {
            set
            {
                if (value == false || trackUi == null)
                { return; }
                NativeMethods.MoveLeft(trackUi.Track.ctrlInstance);
            }
        }

        /*是否自动载入轨迹*/
        private bool isAutoLoadTrack = false;
        [Param("Control")]
        [Attr("Name", "${LS:UI.Controls.TrackControl.IsAutoLoadTrack, 自动加载文件轨迹}")]
        [Attr("Desc", "${LS:UI.Controls.TrackControl.Desc_IsAutoLoadTrack, 文件载入后，是否自动加载轨迹。是: 加载；否: 不加载。}")]
        [Attr("Tag", "Operator,Manufacturer,OT")]

        public bool IsAutoLoadTrack
        {
            get
            {
                if (trackUi == null)
                {
                    return isAutoLoadTrack;
                }
                // Reads TrackComponent's own setting once the track exists.
                return trackUi.Track.IsAutoLoadTrack;
            }
            set
            {
                if (trackUi == null)
                {
                    isAutoLoadTrack = value; return;
                }
                // Unlike the other setters, this one also updates the field after the track
                // exists, so isAutoLoadTrack stays in step with TrackComponent.
                isAutoLoadTrack = value;
                trackUi.Track.IsAutoLoadTrack = value; 
            }
        }
        // 自动加载轨迹大小
        private int autoLoadTrackFileSize = 10;
        [Param("Control")]
        [Attr("Name", "${LS:UI.Controls.TrackControl.AutoLoadTrackFileSize, 自动加载轨迹文件限制}")]
        [Attr("Desc", "${LS:UI.Controls.TrackControl.Desc_AutoLoadTrackFileSize, 只有在加工文件小于该值时，才自动加载文件轨迹。}")]
        [Attr("Tag", "Operator,Manufacturer,OT")]
        [Attr("Unit", "KB")]
        [Attr("Format", "%f0")]
        [Attr("Check", "{LE = 0,GE = 100000}")]
        public int AutoLoadTrackFileSize
        {
            get
            {
                if (trackUi == null)
                {
                    return autoLoadTrackFileSize;
                }
                // Threshold in KB according to the Unit attribute, default 10. It is held by
                // TrackComponent once the track exists.
                return trackUi.Track.AutoLoadTrackFileSize;
            }
            set
            {
                if (trackUi == null)
                {
                    autoLoadTrackFileSize = value; return;
                }
                trackUi.Track.AutoLoadTrackFileSize = value;
            }
        }

        #region 图形质量设置模拟相关

        /// <summary>
        /// 轨迹控件是否完成初始化
        /// </summary>
        /// 
        private  bool IsCtrlInitialized()
        {
            // Stricter than the trackUi null test most properties use: it also requires the
            // TrackComponent and its native instance. The menu, zoom, anchor and quality code uses
            // this check.
            if (trackUi != null && trackUi.Track != null && trackUi.Track.ctrlInstance != null)
            { return true; }
            return false;
        }

        /*能否调整模拟图像的质量*/
        private bool qulityTuning = true;
        [Param("Control")]
        [Attr("Name", "${LS:UI.Controls.TrackControl.QualityTuning, 是否允许调整仿真图像质量}")]
        [Attr("Desc", "${LS:UI.Controls.TrackControl.QualityTuningHelp, 开启或者关闭仿真图像质量}")]
        [Attr("Tag", "Operator,Manufacturer,OT")]

        public bool QualityTuning
        {
            get
            {
                // The cached qulityTuning is sent to the native control by UpdateTrackDefination
                // directly, not through this setter.
                if (!IsCtrlInitialized())
                { return qulityTuning; }
                return NativeMethods.IsQualityTuning(trackUi.Track.ctrlInstance);
            }
            set
            {
                if (!IsCtrlInitialized())
                { qulityTuning = value; return; }
                NativeMethods.SetQualityTuning(trackUi.Track.ctrlInstance, value);
            }
        }

        /*图像质量百分比*/
        private int qualityGrade = 100;
        [Param("Control")]
        [Attr("Name", "${LS:UI.Controls.TrackControl.QualityGrade, 轨迹控件图像质量百分比}")]
        [Attr("Desc", "${LS:UI.Controls.TrackControl.QualityGrade, 轨迹控件图像质量百分比}")]
        [Attr("Tag", "Operator,Manufacturer,OT")]
        [Attr("Check", "{LE = 0,GE = 100}")]
        public int QualityGrade
        {
            get
            {
                // Reads the option as text through a 512-byte buffer. A parse failure returns 0,
                // while an uninitialized control returns the cached qualityGrade.
                if (IsCtrlInitialized())
                {
                    IntPtr pName = Marshal.StringToHGlobalUni("QualityGrade");
                    IntPtr pOption = Marshal.AllocHGlobal(OPTION_BUFFER_SIZE);
                    NativeMethods.GetOptions(trackUi.Track.ctrlInstance, pName, pOption, OPTION_BUFFER_SIZE);
                    int valye;
                    int.TryParse(Marshal.PtrToStringUni(pOption), out valye);
                    Marshal.FreeHGlobal(pName);
                    Marshal.FreeHGlobal(pOption);
                    return valye;
                }
                else
                {
                    return qualityGrade;
                }

            }
            set
            {
                // The field is always updated, so the getter's fallback and the replay stay
                // current. The native update is posted with InvokeAsync and reads qualityGrade
                // when it runs: setting 80 and then 60 before the dispatcher reaches them sends 60
                // twice.
                qualityGrade = value;
                if (IsCtrlInitialized())
                {
                    Application.Current.Dispatcher.InvokeAsync(new Action
                        (
                            () =>
                            {
                                IntPtr pName = Marshal.StringToHGlobalUni("QualityGrade");
                                IntPtr pValue = Marshal.StringToHGlobalUni(qualityGrade.ToString());
                                NativeMethods.SetOptions(trackUi.Track.ctrlInstance, pName, pValue);
                                Marshal.FreeHGlobal(pName);
                                Marshal.FreeHGlobal(pValue);
                            }
                        )
                        );

                }

            }
        }
        /*是否忽略g00行号显示轨迹*/
        private int g00Style = 1;
        [Param("Control")]
        [Attr("Name", "${LS:UI.Controls.TrackControl.IgnoreG00Line, 是否忽略g00行号}")]
        [Attr("Desc", "${LS:UI.Controls.TrackControl.IgnoreG00LineHelp, 定制g00行号}")]
        [Attr("Tag", "Operator,Manufacturer,OT")]

        public bool IgnoreG00Line
        {
            get
            {
                if (!IsCtrlInitialized())
                { return G00Style2Flag(g00Style); }
              
                // The native style goes through G00Style2Flag, so only style 2 reads as true and
                // any other value reads false. The default g00Style of 1 means false.
                int result=NativeMethods.GetG00Style(trackUi.Track.ctrlInstance);
                return G00Style2Flag(result);
            }
            set
            {
                if (!IsCtrlInitialized())
                {
                    g00Style = G00Flag2Stlye(value);
                    return;
                }

                int v=G00Flag2Stlye(value);
                NativeMethods.SetG00Style(trackUi.Track.ctrlInstance,v); ;
            }
        }

        /// <summary>
        /// true maps to 2 and false to 1, the inverse of G00Style2Flag for those two values.
        /// </summary>
        private int  G00Flag2Stlye(bool flag)
        { if (flag) { return 2; } else { return 1; } }
        private bool G00Style2Flag(int style)
        {
            if (2 == style) { return true; }
            else { return false; }
        }
        #endregion

        #region 轨迹内存大小
        /*轨迹块使用内存上限*/
        private int memorySize = 16;
        [Param("Control")]
        [Attr("Name", "${LS:UI.Controls.TrackControl.MemorySize, 轨迹内存大小}")]
        [Attr("Desc", "${LS:UI.Controls.TrackControl.Desc_MemorySize, 只有在使用小于该值时，才正常加载轨迹。}")]
        [Attr("Tag", "Operator,Manufacturer,OT")]
        [Attr("Unit", "M")]
        [Attr("Format", "%f0")]
        [Attr("Check", "{LE = 4,GE = 32}")]
        public int MemorySize
        {
            get { return memorySize; }
            set {
                // Before the track exists, values at or below 4 are raised to 4 (0 gives 4) and
                // other values are kept, and OnInitialized applies them later. Afterwards the
                // value is stored as given and sent at once, in bytes, to both native limits. The
                // getter always returns the field.
                if (trackUi == null)
                {
                    if (value <= 4)
                    { memorySize = 4; return; }
                    memorySize = value; return;
                }
                memorySize = value;

                NativeMethods.SetMaxMemorySizeOfTrackNode(trackUi.Track.ctrlInstance, (uint)(memorySize * 1024 * 1024));
                NativeMethods.SetMaxMemorySizeOfTrackRecord(trackUi.Track.ctrlInstance, (uint)(memorySize * 1024 * 1024));
            }
        }
        #endregion
        #region tool strip
        /*是否显示工具栏*/
        public bool IsToolStripVisible { get; set; }
        #endregion
        #region 设置全局右键菜单
        /// <summary>
        /// 轨迹视图鼠标右键菜单
        /// </summary>
        /// 
        public bool HasContextMenu
        {
        
            set {
                // Not cached: a value assigned before trackUi exists is dropped, and there is no
                // getter.
                if (trackUi == null)
                { return; }
                NativeMethods.SetHasContextMenu(trackUi.Track.ctrlInstance, value);
            }
    }
        #endregion
        #endregion
        #endregion
    }
}
