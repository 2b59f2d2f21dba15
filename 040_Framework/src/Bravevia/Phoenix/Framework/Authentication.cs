/*
 * Keeps one process-wide table of access levels and one of users, filled from the
 * "__Global.Authentication" configuration. Initialize first hands the folder to
 * AuthenticationHelper, so later password reads and writes by each PhoenixUser use it, and then
 * builds both tables. Initialize must run only once: a second call would hit Dictionary.Add with
 * keys already present and throw. Levels are ranked by position, and a lower number means more
 * authority; CheckLevel uses this ranking.
 */
using System.Collections.Generic;
using Bravevia.Phoenix.ConfigService;

namespace Bravevia.Phoenix.Framework
{
    public class Authentication
    {
        /// <summary>
        /// Created lazily on first access to Instance; locker guards that creation.
        /// </summary>
        private static Authentication instance = null;
        private static object locker = new object();

        /// <summary>
        /// Level name to rank, where rank 0 is the strongest.
        /// </summary>
        private readonly Dictionary<string, int> levels = new Dictionary<string, int>();
        private readonly Dictionary<string, PhoenixUser> users = new Dictionary<string, PhoenixUser>();

        private const string DEF_LEVEL_MANUA = "Manufacturer";
        private const string DEF_LEVEL_OPER = "Operator";

        private Authentication() { }

        public static Authentication Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (locker)
                    {
                        // Checked again inside the lock so that two threads passing the outer test
                        // together still create only one instance.
                        if (instance == null) instance = new Authentication();
                    }
                }
                return instance;
            }
        }

        public void Initialize(string cfgPath)
        {
            AuthenticationHelper.IniPath = cfgPath;

            LoadUser();
        }

        public PhoenixUser this[string name]
        {
            get
            {
                lock (users)
                {
                    // An unknown name yields null rather than throwing.
                    if (!users.ContainsKey(name)) return null;

                    return this.users[name];
                }
            }
        }

        public IReadOnlyList<string> Users
        {
            get
            {
                lock (users)
                {
                    // Builds a copy under the lock, so callers can enumerate the names without
                    // holding it.
                    var names = new List<string>();

                    foreach (var item in users) names.Add(item.Key);

                    return names;
                }
            }
        }

        public bool CheckLevel(string level)
        {
            // An unknown requested level is always refused.
            if (!levels.ContainsKey(level)) return false;

            int l = levels[level];

            foreach (var item in users)
            {
                PhoenixUser u = item.Value;

                // True when any logged-in user's rank is at or below the requested rank. With the
                // defaults, Manufacturer is 0 and Operator is 1. CheckLevel("Operator") succeeds
                // while the auto-logged-in Operator is present, but CheckLevel("Manufacturer")
                // needs rank 0 or less, so only a logged-in Manufacturer passes.
                if (levels.ContainsKey(u.Level) && (levels[u.Level] <= l) && (u.IsLogin)) return true;
            }
            return false;
        }

        private void LoadUser()
        {
            var cfg = ConfigService.ConfigService.Build<IAuthenticationCfg>("__Global.Authentication");
            if(cfg.Levels.Count == 0)
            {
                levels.Add(DEF_LEVEL_MANUA, 0);
                levels.Add(DEF_LEVEL_OPER, 1);
            }
            else
            {
                // Rank is the index in the configured list, so the order of the list decides
                // authority.
                for(int i = 0; i < cfg.Levels.Count; i++) levels.Add(cfg.Levels[i], i);
            }

            if(cfg.Users.Count == 0)
            {
                // The default manufacturer starts logged out. The operator below starts logged in
                // with an empty default password.
                var minUser = new PhoenixUser(DEF_LEVEL_MANUA, DEF_LEVEL_MANUA, "<manufacturer-password>", false);
                users.Add(DEF_LEVEL_MANUA, minUser);
                var opeUser = new PhoenixUser(DEF_LEVEL_OPER, DEF_LEVEL_OPER, "", true);
                users.Add(DEF_LEVEL_OPER, opeUser);
            }
            else
            {
                foreach (var item in cfg.Users)
                {
                    var uCfg = cfg.Users[item];
                    var user = new PhoenixUser(item, uCfg);
                    users.Add(item, user);
                }
            }
        }
    }
}
