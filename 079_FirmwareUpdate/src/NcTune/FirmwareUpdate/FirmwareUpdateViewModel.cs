/*
 * Builds the list of rows shown by the firmware-update view. The constructor walks the
 * FirmwareUpdate collection and, for each job that has an owning controller, adds a
 * FirmwareUpdateEntity whose index counts earlier controllers with the same TypeName, which gives
 * each row a distinct display name. Jobs without an owner controller are skipped and do not affect
 * the counting. The collection is filled once in the constructor and exposed through
 * UpdateCollection for binding. The channels reference is only stored. Disposal only records that
 * it happened.
 */
namespace NcTune.FirmwareUpdate
{
    using System;
    using System.Collections.ObjectModel;
    using System.Collections.Generic;
    using ControllerApp;
    using FirmwareUpdate = ControllerApp.FirmwareUpdate;
    using GalaSoft.MvvmLight;
    using Bravevia.MotionControl;

    public class FirmwareUpdateViewModel : ViewModelBase, IDisposable
    {
        private Channels chs;
        private FirmwareUpdate firmwareUpdate;

        public FirmwareUpdateViewModel(Channels chs,FirmwareUpdate update)
        {
            this.chs = chs;
            // A null FirmwareUpdate throws at once instead of failing later when it is counted.
            this.firmwareUpdate = update ?? throw new Exception("FirmwareUpdate is null");
            this.UpdateCollection = new ObservableCollection<FirmwareUpdateEntity>();
            // Maps each TypeName to the index of its latest controller: types A, B, A give indexes
            // 0, 0, 1 and the display names "A", "B" and "A_1".
            Dictionary<string, int> nameIndexValues = new Dictionary<string, int>(); //离散化名称 key:控制器数据库名称 value:在集合中的位置
            for (int i = 0; i < this.firmwareUpdate.Count; i++)
            {
                // Jobs without an owning controller get no row and take no index.
                if (this.firmwareUpdate[i].OwnerCtrl != null)
                {
                    Controller ctrl = this.firmwareUpdate[i].OwnerCtrl;
                    if (nameIndexValues.ContainsKey(ctrl.TypeName))
                    {
                        nameIndexValues[ctrl.TypeName] = nameIndexValues[ctrl.TypeName] + 1;
                    }
                    else
                    {
                        nameIndexValues.Add(ctrl.TypeName, 0);
                    }
                    this.UpdateCollection.Add(new FirmwareUpdateEntity(this.firmwareUpdate[i],ctrl, nameIndexValues[ctrl.TypeName]));
                }
                
            }
        }
        public ObservableCollection<FirmwareUpdateEntity> UpdateCollection { get; private set; }
        #region IDispose

        private bool disposedValue = false;

        /// <summary>
        /// Only sets the flag; no resources are released here.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposedValue)
            {
                this.disposedValue = true;
            }
        }
        
        ~FirmwareUpdateViewModel()
        {
            // Do not change this code.  Put cleanup code in Dispose(bool disposing) above.
            Dispose(false);
        }

        // This code added to correctly implement the disposable pattern.
        public void Dispose()
        {
            // Do not change this code.  Put cleanup code in Dispose(bool disposing) above.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
