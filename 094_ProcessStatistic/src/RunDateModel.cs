/*
 * Keeps a set of named durations plus a date string for one name, saving them to an XML file in a
 * shared folder and raising change notifications when properties are set. Building an instance
 * with a name fixes the file path and loads any saved values at once. Save writes the whole object
 * back to that path through XmlProvider. Load and readFile overwrite fields only when the file
 * exists and deserializes, so a missing or unreadable file leaves the defaults in place.
 */
using System;
using System.ComponentModel;
using System.IO;
using Bravevia.Phoenix.Framework;

namespace ProcessStatistic
{
    [Serializable]
    public class RunDateModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Read only when a named instance is built, so changing it affects later instances, not
        /// existing ones.
        /// </summary>
        public static string DbFolder =@"d:\Northwind\SQLiteDB\";
        private string initFilePath;
        private string Name = "RunDate";
        private string curDate = DateTime.Now.ToString("yyy-MM-dd");

        /// <summary>
        /// The name picks the file: "Line1" gives d:\Northwind\SQLiteDB\Line1.xml, while an empty
        /// or null name keeps the default and gives RunDate.xml.
        /// </summary>
        public RunDateModel(string name = "")
        {
            if (!string.IsNullOrEmpty(name))
            {
                this.Name = name;
            }
            this.initFilePath = Path.Combine(DbFolder, Name + ".xml");
            Load();
        }


        /// <summary>
        /// A call with no arguments binds here rather than to the optional-parameter constructor,
        /// so no file path is set and nothing is loaded.
        /// </summary>
        public RunDateModel()
        { }

        /// <summary>
        /// Goes through the properties, so each of the six durations raises its own change
        /// notification; the date is left as it is.
        /// </summary>
        public void ResetData()
        {
            PowerDuration = 0;
            IdleDuration = 0;
            PauseDuration = 0;
            ProcesDuration = 0;
            EStopDuration = 0;
            ComplateDuration = 0;
        }



        public void Load()
        {
            object model;
            if (readFile(initFilePath, out model))
            {
                var model0 = model as RunDateModel;
                if (model0 != null)
                {
                    // Writes the backing fields directly, so loading raises no change
                    // notifications; the name and path stay those of this instance.
                    this.curDate = model0.curDate;
                     powerDuration = model0.powerDuration;
                     idleDuration = model0.idleDuration;
                     pauseDuration = model0.pauseDuration;
                     procesDuration = model0.procesDuration;
                     eStopDuration = model0.eStopDuration;
                     complateDuration = model0.complateDuration;
                }
            }
        }

        public void Save()
        {
            XmlProvider.SaveToXml(initFilePath, this, this.GetType());
        }



        private bool readFile(string filePath, out object model)
        {
            model = null;
            // Returns false for a missing file or for any exception while deserializing, and Load
            // treats both cases the same way.
            if (!File.Exists(filePath))
            {
                return false;
            }
            try
            {
                model = XmlProvider.LoadFromXml(filePath, GetType());
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        public string CurDate { get { return this.curDate; }set { this.curDate=value;RunDateModelPropertyChanged("CurDate"); } }
        private double powerDuration;
        public double PowerDuration { get { return this.powerDuration; } set { this.powerDuration = value; RunDateModelPropertyChanged("PowerDuration"); } }
        private double idleDuration;
        public double IdleDuration { get { return this.idleDuration; } set { this.idleDuration = value; RunDateModelPropertyChanged("IdleDuration"); } }
        private double pauseDuration;
        public double PauseDuration { get { return this.pauseDuration; } set { this.pauseDuration = value; RunDateModelPropertyChanged("PauseDuration"); } }
        private double procesDuration;
        public double ProcesDuration { get { return this.procesDuration; } set { this.procesDuration = value; RunDateModelPropertyChanged("ProcesDuration"); } }
        private double eStopDuration;
        public double EStopDuration { get { return this.eStopDuration; } set { this.eStopDuration = value; RunDateModelPropertyChanged("EStopDuration"); } }
        private double complateDuration;
        public double ComplateDuration { get { return this.complateDuration; } set { this.complateDuration = value; RunDateModelPropertyChanged("ComplateDuration"); } }

        #region property monitor

        /// <summary>
        /// Keeps subscribed handlers out of the serialized data of this [Serializable] class.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        private void RunDateModelPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion property monitor
    }
}
