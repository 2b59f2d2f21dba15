/*
 * Holds one compensation row as a set of ParameterEntity objects keyed by field name, for example
 * "Diameter" or "LengthWear". The view model fills the set, and the grid and validation rule look
 * entries up by key.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace NcTune
{
    public class ToolCompenstionEntity : INotifyPropertyChanged
    {
        public ToolCompenstionEntity()
        {
            // The dictionary exists from construction, so callers can add entries at once. A key
            // that was never added throws when it is read through the indexer.
            Items = new Dictionary<string, ParameterEntity>();
        }

        public Dictionary<string, ParameterEntity> Items
        {
            get;
            private set;
        }

        public event PropertyChangedEventHandler PropertyChanged;
        public void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
