/*
 * Keeps the HoldTime app's per-axis hold time equal to the emergency stop time for one
 * controller's axes. Initialization looks up the HoldTime app on the given controller. When the
 * app is found, it enables the class, pushes the current MCC.Instance.EstopTime at once and
 * subscribes to EstopTimeChanged, so later changes are pushed the same way.
 */
using System;
using System.Collections.Generic;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.MotionControl.Core;
using HoldTimeApp = Bravevia.MotionControl.HoldTime;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.DeviceManager;

namespace ControllerApp
{
    public class HoldTimeConfig
    {
        const string HOLDTIME_NAME = "HoldTime";

        HoldTimeApp app;
        
        /// <summary>
        /// Controller number used to pick which axes receive settings.
        /// </summary>
        int ctrlIndex;
        private static HoldTimeConfig instance;

        public bool Enable { get; private set; }

        public static HoldTimeConfig Instance
        {
            get {
                if (instance == null)
                {
                    instance = new HoldTimeConfig();
                }
                return instance;
            }
        }

        public void Initialization(Bravevia.MotionControl.Controller ctrl)
        {
            // Cleared before the lookup, so a controller without the app leaves Enable false and
            // later events do nothing.
            app = null;
            ctrlIndex = ctrl.CtrlNo;
            Enable = false;
            var holdTimeApp = ctrl.GetApp(HOLDTIME_NAME);
            if (holdTimeApp != null)
            {
                Enable = true;
                app = (HoldTimeApp)holdTimeApp;
                // Called directly with null arguments to apply the current value before any change
                // event fires.
                OnEstopTimeChanged(null, null);
                MCC.Instance.EstopTimeChanged += OnEstopTimeChanged;
                
            }
        }

        void OnEstopTimeChanged(Object sender, EventArgs e)
        {
            if (!Enable)
            {
                return;
            }

            try
            {
                List<HoldTimeApp.HoldConfig> cfgs = new List<HoldTimeApp.HoldConfig>();
                // One entry per axis on this controller, addressed by TargetIndex cast to byte,
                // all carrying the same EstopTime.
                for(int i=0;i<Axes.Instance.Length;i++)
                {
                    if(Axes.Instance[i].ControlIndex==ctrlIndex)
                    {
                        HoldTimeApp.HoldConfig cfg = new HoldTimeApp.HoldConfig();
                        cfg.Index = (byte)Axes.Instance[i].TargetIndex;
                        cfg.HoldTimeValue = MCC.Instance.EstopTime;
                        cfgs.Add(cfg);

                    }
                }
                // Nothing is sent when no axis belongs to this controller.
                if(cfgs.Count>0)
                {
                    app.Set(cfgs.ToArray());
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged; the exception does not reach the event's raiser.
                Log.Inner(ex.Message, ex.StackTrace);
                Log.Warning(string.Format(Localizer.LS("APP.EstopTimeChanged", "紧停减速参数设置失败！"), new object[0]));
            }
        }
    }
}
