using System.Collections.Generic;

namespace Bravevia.Phoenix.CommunicationDevice
{
    /// <summary>Read and write of values by access key, e.g. "D1" or the bit/element "D1.3".</summary>
    public interface IAccessByKey
    {
        string Name { get; }
        bool IsKeyExists(string accessKey);
        T ReadByKey<T>(string accessKey);
        bool WriteByKey<T>(string accessKey, T value);
    }

    /// <summary>A peripheral protocol plug-in: loads its key dictionary, then connects as attachInfo says.</summary>
    public interface IPeripheralInCmt : IAccessByKey
    {
        IEnumerable<IDictConfigItem> LoadDictConfig(IEnumerable<string> dictCfgFilePath);
        bool Start(IAccessByKey cmtDevice, string attachInfo);
        bool Stop();
    }

    /// <summary>The CNC side of a communication device.</summary>
    public interface ICncInCmt : IAccessByKey
    {
        bool Start(IAccessByKey cmtDevice, string attachInfo);
        bool Stop();
    }

    /// <summary>One dictionary entry: its key and its data type text, e.g. "Int16" or "Single[4]".</summary>
    public interface IDictConfigItem
    {
        string Key { get; }
        string DataType { get; }
    }

    public static class DictConfigConstant
    {
        public const string DICT_CFGFILE_NOT_EXITS = "DICT_CFGFILE_NOT_EXITS";
    }

    public static class CdmErrorCodeStr
    {
        public const string DATA_TOO_LARGE = "DATA_TOO_LARGE";
    }
}

namespace Bravevia.Phoenix.CommunicationDevice.CmtContract
{
    public interface ILog
    {
        void Error(string content, string source = "Cdm");
        void Information(string content, string source = "Cdm");
        void Inner(string content, string source = "Cdm");
        void Warning(string content, string source = "Cdm");
    }
}
