/*
 * Serves authentication through the Phoenix Authentication singleton. The constructor initializes
 * it with the active configuration directory taken from the registered INcToolsService. GetUser
 * hands out one NcToolsUser wrapper per name and caches it, so repeated calls return the same
 * object. Users, CheckLevel and Initialize read the singleton through Phoenix.Instance rather than
 * through the stored field, which refers to the same instance.
 */
using System.Collections.Generic;
using ICSharpCode.SharpDevelop;
using NcConfig.ConfigHelper.Services.Adapter;
using NcTools.Interface.Service;
using Bravevia.Phoenix.ConfigService;
using Bravevia.Phoenix.Framework;
namespace NcConfig.ConfigHelper.Services
{
    using Phoenix = Bravevia.Phoenix.Framework.Authentication;

    /// <summary>
    /// 权限服务提供者
    /// </summary>
    class AuthenticationService : IAuthenticationService
    {
        readonly Phoenix _authentication;
        /// <summary>
        /// Uses the default case-sensitive comparer, so "Admin" and "admin" get separate wrappers.
        /// </summary>
        readonly Dictionary<string, INcToolsUser> _users = new Dictionary<string, INcToolsUser>();
        /// <summary>
        /// Initializes a new instance of the <see cref="AuthenticationService">NcConfig.ConfigHelper.Services.AuthenticationService</see> class.
        /// </summary>
        public AuthenticationService()
        {
            var nctools = SD.GetService<INcToolsService>();
            _authentication = Phoenix.Instance;
            _authentication.Initialize(nctools.ActiveConfigDir);
        }

        /// <summary>
        /// 获取用户对象
        /// </summary>
        /// <param name="name">用户名</param>
        /// <returns>NcTools.Interface.Service.INcToolsUser.</returns>
        public INcToolsUser GetUser(string name)
        {
            return ConvertFrom(name);
        }

        public IEnumerable<string> Users
        {
            get { return Phoenix.Instance.Users; }
        }

        public bool CheckLevel(string level)
        {
            return Phoenix.Instance.CheckLevel(level);
        }

        public void Initialize(string configPath)
        {
            Phoenix.Instance.Initialize(configPath);
        }

        private INcToolsUser ConvertFrom(string userName)
        {
            INcToolsUser user;
            // A null name makes ContainsKey throw ArgumentNullException before the singleton is
            // queried.
            if (_users.ContainsKey(userName))
            {
                user = _users[userName];
            }
            else
            {
                // If the indexer yields null, the NcToolsUser constructor throws and nothing is
                // added to the cache.
                user = new NcToolsUser(_authentication[userName]);
                _users.Add(userName, user);
            }

            return user;
        }
    }
}
