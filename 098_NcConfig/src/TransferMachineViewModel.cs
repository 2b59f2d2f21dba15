/*
 * Holds the single shared TransferMachine configuration model. Instance creates it once under the
 * fixed configuration name. IsModified raises IsModifiedChanged only when its value really
 * changes, and the view forwards that event to the workbench. Mapping port changes set the flag
 * only once IsLoaded is true, while Save and OnLoadData clear it again.
 */
using Machine;
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Timers;
using System.Windows.Threading;
using System.Xml.Linq;
using ICSharpCode.SharpDevelop;
using ICSharpCode.SharpDevelop.Workbench;
using Microsoft.Win32;
using NcConfig.Controls;

namespace NcConfig
{
    /// <summary>
    /// TransferMachine view model
    /// </summary>
    public partial class TransferMachineViewModel : BasicAddin
    {
        #region PREMIT
        const string CONFIGNAME = "TransferMachine";
        XElement xElement = null;
        const string DAINDEXFLAG = "TransferMachineInstallType";
        /// <summary>
        /// IsModified is set by MappingPortChagngedHandler only once this is true, so port changes
        /// before that do not mark the model modified.
        /// </summary>
        public bool IsLoaded = false;
        private static TransferMachineViewModel instance = null;
        #endregion
        public static TransferMachineViewModel Instance
        {
            get
            {
                // The first read builds the instance with CONFIGNAME, and every later read returns
                // that same object.
                if (instance == null)
                {
                    instance = new TransferMachineViewModel(CONFIGNAME);
                    return instance;
                }
                return instance;
            }

        }

        public override void OnLoadData()
        {
            // The model is enabled only when MachineComponentsViewModel's TocList contains this
            // add-in's Name.
            IsEnabled = MachineComponentsViewModel.Instance.TocList.Contains(Name);
            IsModified = false;
            // Loading also clears MachineComponentsViewModel's modified flag along with this one.
            MachineComponentsViewModel.Instance.IsModified = false;
        }
        bool isModified = false;
        public override bool IsModified
        {
            get{return isModified;}
            set
            {
                // Equal values return early, so false to true fires the event and true to true
                // does not.
                if (value == isModified) return;
                isModified = value;
                IsModifiedChanged?.Invoke(this, null);
            }
        }
        internal EventHandler IsModifiedChanged;


        protected override string AssemblyLocation
        {
            get
            {
                // This resolves to the folder of the assembly that holds this code, not the
                // process working directory.
                return Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            }
        }


        public override bool Save()
        {
            // The base result is returned unchanged, but IsModified is cleared even when base.Save
            // reports false.
            var result = base.Save();

            IsModified = false;
            return result;
        }

        public override void Repeal()
        {
        }



        protected override void MappingPortChagngedHandler(object sender, PropertyChangedEventArgs e)
        {
            if (IsLoaded)
                IsModified = true;
        }
        protected  override void MachinePropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            
        }

    }
}
