using System;
using System.ComponentModel;
using Bravevia.Phoenix.Framework;

namespace Diagnosis.Model
{
    /// <summary>Base of the diagnosis models: raises PropertyChanged for the given name.</summary>
    public abstract class BaseModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>A snapshot file of the Lua diagnosis page.</summary>
    public class FileInfo
    {
        public FileInfo(string filePath)
        {
            FilePath = filePath;
        }

        public string FilePath { get; }

        public string FileName
        {
            get { return System.IO.Path.GetFileName(FilePath); }
        }
    }

    /// <summary>A G path pinned in the console; Value reads it live.</summary>
    public class PinData : BaseModel
    {
        public PinData(string path)
        {
            Path = path;
        }

        public string Path { get; }

        public object Value
        {
            get
            {
                try
                {
                    return Phoenix.GetObject(Path);
                }
                catch (Exception ex)
                {
                    return ex.Message;
                }
            }
        }

        public void Update()
        {
            NotifyPropertyChanged("Value");
        }
    }

    /// <summary>A cached G accessor and its kind; Value reads it live.</summary>
    public class PropertyData : PinData
    {
        public PropertyData(string path, PropertyType propertyType)
            : base(path)
        {
            PropertyType = propertyType;
        }

        public PropertyType PropertyType { get; }
    }

    /// <summary>An invalid G path and how often it was asked for.</summary>
    public class InvalidData : BaseModel
    {
        private ulong count;

        public string Path { get; set; }

        public ulong Count
        {
            get { return count; }
            set { count = value; NotifyPropertyChanged("Count"); }
        }
    }

    /// <summary>A global PLC variable of the PLC monitor (Monitor.GlobalInfo), read live.</summary>
    public class GlobalInfo : BaseModel
    {
        private readonly dynamic target;

        public GlobalInfo(dynamic target)
        {
            this.target = target;
        }

        public string Path { get { return target.Path; } }

        public dynamic Value { get { return target.Value; } }

        public void Update()
        {
            NotifyPropertyChanged("Value");
        }
    }

    /// <summary>Filter of the PLC data page by access (read, write).</summary>
    public class FilterAccessCriteria
    {
        public bool All { get; set; }
        public bool CanRead { get; set; }
        public bool CanWrite { get; set; }

        public bool Match(PlcInfo info)
        {
            return All || (CanRead && info.CanRead) || (CanWrite && info.CanWrite);
        }
    }

    /// <summary>Filter of the PLC data page by the value's type (bool, number, other).</summary>
    public class FilterAtomicCriteria
    {
        public bool All { get; set; }
        public bool Bool { get; set; }
        public bool Number { get; set; }
        public bool Other { get; set; }

        public bool Match(object value)
        {
            bool isBool = value is bool, isNumber = value is IConvertible && !isBool && !(value is string);
            return All || (Bool && isBool) || (Number && isNumber) || (Other && !isBool && !isNumber);
        }
    }

    /// <summary>Filter of the PLC data page by network level.</summary>
    public class FilterNetworkCriteria
    {
        public bool All { get; set; }
        public bool Critical { get; set; }
        public bool Normal { get; set; }
        public bool Idle { get; set; }

        public bool Match(PlcInfo info)
        {
            NLevel level = info.GetCurrentLevel();
            return All || (Critical && level.HasFlag(NLevel.critical)) || (Normal && level.HasFlag(NLevel.normal)) || (Idle && level.HasFlag(NLevel.idle));
        }
    }

    /// <summary>Filter of the accessor page by kind.</summary>
    public class FilterPropertyDataCriteria
    {
        public bool All { get; set; }
        public PropertyType PropertyType { get; set; } = PropertyType.Property;

        public bool Match(PropertyData data)
        {
            return All || data.PropertyType == PropertyType;
        }
    }

    /// <summary>
    /// Memory snapshots of a Lua state through MemoryReferenceInfo.lua (loaded by XDiagnosis.Launch).
    /// </summary>
    public class LuaDiagnosisModel
    {
        private readonly LuaNet.NLua nLua;

        public LuaDiagnosisModel(LuaNet.NLua nLua)
        {
            this.nLua = nLua;
        }

        /// <summary>Writes the objects reachable from rootObject (null: the registry) to a file in savePath.</summary>
        public void DumpMemorySnapshot(string savePath, string extraFileName, int maxRecords, string rootObjectName, object rootObject)
        {
            nLua.CallFunction("MemoryReferenceInfo.m_cMethods.DumpMemorySnapshot", savePath, extraFileName, maxRecords, rootObjectName, rootObject);
        }

        /// <summary>Writes the objects of the after-file that the before-file lacks.</summary>
        public void DumpMemorySnapshotComparedFile(string savePath, string extraFileName, int maxRecords, string beforeFile, string afterFile)
        {
            nLua.CallFunction("MemoryReferenceInfo.m_cMethods.DumpMemorySnapshotComparedFile", savePath, extraFileName, maxRecords, beforeFile, afterFile);
        }
    }
}
