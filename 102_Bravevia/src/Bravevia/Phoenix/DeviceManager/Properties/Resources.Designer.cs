using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace Bravevia.Phoenix.DeviceManager.Properties
{
  [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
  [DebuggerNonUserCode]
  internal class Resources
  {
    private static ResourceManager resourceMan;
    private static CultureInfo resourceCulture;

    internal Resources()
    {
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal static ResourceManager ResourceManager
    {
      get
      {
        if (resourceMan == null)
          resourceMan = new ResourceManager("Bravevia.Phoenix.DeviceManager.Properties.Resources", typeof (Resources).Assembly);
        return resourceMan;
      }
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal static CultureInfo Culture
    {
      get
      {
        return resourceCulture;
      }
      set
      {
        resourceCulture = value;
      }
    }

    internal static string BitportIsReadOnly
    {
      get { return ResourceManager.GetString("BitportIsReadOnly", resourceCulture); }
    }

    internal static string BPM_CreateFailed
    {
      get { return ResourceManager.GetString("BPM_CreateFailed", resourceCulture); }
    }

    internal static string BPM_InvalidPath
    {
      get { return ResourceManager.GetString("BPM_InvalidPath", resourceCulture); }
    }

    internal static string BPM_OnlyPropertyPath
    {
      get { return ResourceManager.GetString("BPM_OnlyPropertyPath", resourceCulture); }
    }

    internal static string BPM_RepeatName
    {
      get { return ResourceManager.GetString("BPM_RepeatName", resourceCulture); }
    }

    internal static string BPMIniFailed_BuildFailed
    {
      get { return ResourceManager.GetString("BPMIniFailed_BuildFailed", resourceCulture); }
    }

    internal static string BPMIniFailed_FileNotExist
    {
      get { return ResourceManager.GetString("BPMIniFailed_FileNotExist", resourceCulture); }
    }

    internal static string BPMIniFailed_InvalidLuaTable
    {
      get { return ResourceManager.GetString("BPMIniFailed_InvalidLuaTable", resourceCulture); }
    }

    internal static string Chk_DeviceUnmatch
    {
      get { return ResourceManager.GetString("Chk_DeviceUnmatch", resourceCulture); }
    }

    internal static string Connect_Abnormal
    {
      get { return ResourceManager.GetString("Connect_Abnormal", resourceCulture); }
    }

    internal static string Connect_Blackout
    {
      get { return ResourceManager.GetString("Connect_Blackout", resourceCulture); }
    }

    internal static string Connect_ConnectNone
    {
      get { return ResourceManager.GetString("Connect_ConnectNone", resourceCulture); }
    }

    internal static string Connect_NodeNotConnect
    {
      get { return ResourceManager.GetString("Connect_NodeNotConnect", resourceCulture); }
    }

    internal static string Connect_NodeUnmatch
    {
      get { return ResourceManager.GetString("Connect_NodeUnmatch", resourceCulture); }
    }

    internal static string Dialog_Cancel
    {
      get { return ResourceManager.GetString("Dialog_Cancel", resourceCulture); }
    }

    internal static string Dialog_OK
    {
      get { return ResourceManager.GetString("Dialog_OK", resourceCulture); }
    }

    internal static string Disk_ExpectTimesError
    {
      get { return ResourceManager.GetString("Disk_ExpectTimesError", resourceCulture); }
    }

    internal static string Disk_InitFailed
    {
      get { return ResourceManager.GetString("Disk_InitFailed", resourceCulture); }
    }

    internal static string Disk_InvalidCheckPort
    {
      get { return ResourceManager.GetString("Disk_InvalidCheckPort", resourceCulture); }
    }

    internal static string Disk_InvalidSetPort
    {
      get { return ResourceManager.GetString("Disk_InvalidSetPort", resourceCulture); }
    }

    internal static string Disk_ResetDelayError
    {
      get { return ResourceManager.GetString("Disk_ResetDelayError", resourceCulture); }
    }

    internal static string Disk_SetPortError
    {
      get { return ResourceManager.GetString("Disk_SetPortError", resourceCulture); }
    }

    internal static string Key_Day
    {
      get { return ResourceManager.GetString("Key_Day", resourceCulture); }
    }

    internal static string Key_Hour
    {
      get { return ResourceManager.GetString("Key_Hour", resourceCulture); }
    }

    internal static string Manager_ConfigNotFound
    {
      get { return ResourceManager.GetString("Manager_ConfigNotFound", resourceCulture); }
    }

    internal static string Mapping_AssemblyNotFound
    {
      get { return ResourceManager.GetString("Mapping_AssemblyNotFound", resourceCulture); }
    }

    internal static string Mapping_ConfigNotFound
    {
      get { return ResourceManager.GetString("Mapping_ConfigNotFound", resourceCulture); }
    }

    internal static string Mapping_CreateFailed
    {
      get { return ResourceManager.GetString("Mapping_CreateFailed", resourceCulture); }
    }

    internal static string PortConfigDialog_ConfigType
    {
      get { return ResourceManager.GetString("PortConfigDialog_ConfigType", resourceCulture); }
    }

    internal static string PortConfigDialog_Desc
    {
      get { return ResourceManager.GetString("PortConfigDialog_Desc", resourceCulture); }
    }

    internal static string PortConfigDialog_InputPort
    {
      get { return ResourceManager.GetString("PortConfigDialog_InputPort", resourceCulture); }
    }

    internal static string PortConfigDialog_OutputPort
    {
      get { return ResourceManager.GetString("PortConfigDialog_OutputPort", resourceCulture); }
    }

    internal static string PortConfigIndex_Error
    {
      get { return ResourceManager.GetString("PortConfigIndex_Error", resourceCulture); }
    }

    internal static string PortConfigRecover_Error
    {
      get { return ResourceManager.GetString("PortConfigRecover_Error", resourceCulture); }
    }

    internal static string PortConfigReset_Error
    {
      get { return ResourceManager.GetString("PortConfigReset_Error", resourceCulture); }
    }

    internal static string PortConfigResetAll_Error
    {
      get { return ResourceManager.GetString("PortConfigResetAll_Error", resourceCulture); }
    }

    internal static string PortConfigSuccess_Info
    {
      get { return ResourceManager.GetString("PortConfigSuccess_Info", resourceCulture); }
    }

    internal static string Reconnect_Failed
    {
      get { return ResourceManager.GetString("Reconnect_Failed", resourceCulture); }
    }

    internal static string Reconnect_Succeed
    {
      get { return ResourceManager.GetString("Reconnect_Succeed", resourceCulture); }
    }

    internal static string Reg_Expired
    {
      get { return ResourceManager.GetString("Reg_Expired", resourceCulture); }
    }

    internal static string Reg_LessOneHour
    {
      get { return ResourceManager.GetString("Reg_LessOneHour", resourceCulture); }
    }

    internal static string Reg_Log_Expired
    {
      get { return ResourceManager.GetString("Reg_Log_Expired", resourceCulture); }
    }

    internal static string Reg_Log_Postfix
    {
      get { return ResourceManager.GetString("Reg_Log_Postfix", resourceCulture); }
    }

    internal static string Reg_Log_Prefix
    {
      get { return ResourceManager.GetString("Reg_Log_Prefix", resourceCulture); }
    }

    internal static string Reg_Unlimited
    {
      get { return ResourceManager.GetString("Reg_Unlimited", resourceCulture); }
    }
  }
}
