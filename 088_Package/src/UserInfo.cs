/*
 * Lazily created singleton holding the user's bug report fields, each starting as an empty string.
 * Save writes them as child elements of a "UserInfo" XML root to "User.info" in the package's
 * diagnosis info directory. It returns false without writing when packing is cancelled, and on any
 * failure it records the error through ProgressInfo and returns false.
 */
using System;
using System.Text;
using System.Xml.Linq;
using System.IO;

namespace Package
{
    public class UserInfo
    {
        const string USERINFO = "User.info";

        static UserInfo instance;

        public string BugPhenomenon { get; set; } = string.Empty;

        public string Steps { get; set; } = string.Empty;

        public string ClientName { get; set; } = string.Empty;

        public string Emil { get; set; } = string.Empty;

        public string PhoneNumber { get; set; } = string.Empty;

        public string MachineModel { get; set; } = string.Empty;

        private UserInfo()
        {
        }

        public static UserInfo Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new UserInfo();
                }
                return instance;
            }
        }

        internal bool Save()
        {
            try
            {
                // A cancelled run skips writing entirely and reports false.
                if (DiagnosisPackViewModel.IsCancel)
                {
                    return false;
                }
                
                var root = new XElement("UserInfo");
                FileHelper.AddXml(root, "BugPhenomenon", this.BugPhenomenon);
                FileHelper.AddXml(root, "Steps", this.Steps);
                FileHelper.AddXml(root, "ClientName", this.ClientName);
                // The element is written as "Emil", matching the property name.
                FileHelper.AddXml(root, "Emil", this.Emil);
                FileHelper.AddXml(root, "PhoneNumber", this.PhoneNumber);
                FileHelper.AddXml(root, "MachineModel", this.MachineModel);

                var filePath = Path.Combine(PackageInfo.Instance.DiagnosisInfoDir, UserInfo.USERINFO);
                // XElement.Save overwrites any existing User.info in that directory.
                root.Save(filePath);
                return true;
            }
            catch (Exception ex)
            {
                ProgressInfo.Instance.WriteError(ResourceService.GetString("NcConfig.Package.FailedToSaveUserInformation"), ex);
                return false;
            }
        }
    }
}
