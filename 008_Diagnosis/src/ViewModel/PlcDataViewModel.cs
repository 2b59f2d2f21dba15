/*
 * Holds PLC and global variable entries for a monitoring view and refreshes them on a shared
 * timer. LoadData fills both collections once from objects returned by the CNC registry, and later
 * calls do nothing. Update, subscribed through AttachTimer, asks every entry to refresh itself,
 * and DetachTimer stops it. All three filter criteria start with All set.
 */
using System;
using Diagnosis.Model;
using System.Collections.ObjectModel;
using Bravevia.Phoenix.Framework;
using System.Collections.Generic;
using Bravevia.Phoenix.UI.Interactions;
namespace Diagnosis.ViewModel
{
    public class PlcDataViewModel : BaseViewModel
    {
        private ObservableCollection<GlobalInfo> globalDatas;
        private ObservableCollection<PlcInfo> plcDatas;
        private bool isInitialized = false;

        public ObservableCollection<GlobalInfo> GlobalDatas
        {
            get { return globalDatas; }
        }

        public ObservableCollection<PlcInfo> PlcDatas
        {
            get { return plcDatas; }
        }

        public FilterAccessCriteria AccessCriteria { get; set; }
        public FilterAtomicCriteria AtomicCriteria { get; set; }
        public FilterNetworkCriteria NetworkCriteria { get; set; }

        public PlcDataViewModel()
        {
            plcDatas = new ObservableCollection<PlcInfo>();
            globalDatas = new ObservableCollection<GlobalInfo>();

            AccessCriteria = new FilterAccessCriteria { All = true };
            AtomicCriteria = new Model.FilterAtomicCriteria { All = true };
            NetworkCriteria = new Model.FilterNetworkCriteria { All = true };
        }

        public void LoadData()
        {
            if (isInitialized == false)
            {
                // The cast throws if the registered object is not enumerable. A null result leaves
                // the collection empty, and isInitialized is still set, so the load is not
                // retried.
                var plcInfos = (IEnumerable<object>)CNC.GetObject("Phoenix.G.PLC.Monitor.PlcInfos");
                if (plcInfos != null)
                {
                    foreach (var v in plcInfos)
                    {
                        plcDatas.Add(new PlcInfo(v));
                    }
                }

                var globalInfos = (IEnumerable<object>)CNC.GetObject("Phoenix.G.PLC.Monitor.GlobalInfos");
                if (globalInfos != null)
                {
                    foreach (var v in globalInfos)
                    {
                        globalDatas.Add(new GlobalInfo(v));
                    }
                }

                isInitialized = true;
            }
        }

        public void AttachTimer()
        {

            // There is no guard here: two AttachTimer calls subscribe Update twice and need two
            // DetachTimer calls to remove it.
            Util.GeneralTimer.Instance.Tick += Update;
        }

        public void DetachTimer()
        {
            Util.GeneralTimer.Instance.Tick -= Update;
        }

        public void Update(object sender, EventArgs e)
        {
            foreach (var v in plcDatas)
            {
                v.Update();
            }

            foreach (var v in globalDatas)
            {
                v.Update();
            }
        }
    }
}
