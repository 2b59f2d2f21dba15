/*
 * Holds one installed machine type: a folder name, a model value and a raw multi-language name
 * string. Every name property derives from MachineNameConfigBase through PathLib.GetLocalString,
 * so "zh:机型|en:Model" yields EnName "Model". DisplayName picks the language from the current
 * thread culture. EnName and ZhName ask for a fixed prefix and fall back to an empty string if the
 * lookup throws.
 */
namespace Packup.Library
{
    public class MachineEntity
    {
        /// <summary>
        /// 安装后机型文件夹名
        /// </summary>
        public string DirectoryName { get; set; }
        /// <summary>
        /// 机型显示名称(根据系统语言自动选择)
        /// </summary>
        public string DisplayName
        {
            get
            {
                // Unlike GetConfigName this does not catch, so a null MachineNameConfigBase throws
                // here.
                string machineDisplayName = PathLib.GetLocalString(MachineNameConfigBase);
                return machineDisplayName;
            }
            
        }
        /// <summary>
        /// English Name
        /// </summary>
        public string EnName
        {
            get
            {
                return GetConfigName("en:");
            }
        }
        /// <summary>
        /// Chinese Name
        /// </summary>
        public string ZhName
        {
            get
            {
                return GetConfigName("zh:");
            }
        }
        /// <summary>
        /// 机型定义
        /// </summary>
        public string MachineModel { get; set; }
        /// <summary>
        /// 机型配置名称
        /// </summary>
        public string MachineNameConfigBase { get; set; }
        /// <summary>
        /// 返回名称(如果是多语言配置， 根据culture自动返回名称)
        /// </summary>
        /// <param name="culture"></param>
        /// <returns></returns>
        public string GetConfigName(string culture)
        {
            string configName = "";
            try
            {
                configName = PathLib.GetLocalString(MachineNameConfigBase, culture);
            }
            catch { }
            // Stays empty when the lookup throws, for example on a null MachineNameConfigBase.
            return configName;
        }
    }
}
