/*
 * Fills two name-to-list dictionaries on first access to SynItems or RefItems through Initialize,
 * which runs its two collection steps at most once per instance. Both steps have empty bodies, so
 * the dictionaries stay empty, and GetSyncItems returns a new empty list for any path.
 */
namespace Bravevia.Phoenix.Framework
{
    using System;
    using System.Collections.Generic;

    [Obsolete]
    public class SyncManager
    {
        private readonly string PATH = string.Empty;
        private readonly string REFPATH = string.Empty;
        private bool IsInilialized = false;
        private Dictionary<string, List<string>> synItems = new Dictionary<string, List<string>>();
        private Dictionary<string, List<string>> refItems = new Dictionary<string, List<string>>();

        public Dictionary<string, List<string>> SynItems
        {
            get
            {
                this.Initialize();
                return this.synItems;
            }
        }

        public Dictionary<string, List<string>> RefItems
        {
            get
            {
                this.Initialize();
                return this.refItems;
            }
        }
        public void Initialize()
        {
            if (!this.IsInilialized)
            {
                // The flag is set before collecting, so a repeated call during collection does
                // nothing.
                this.IsInilialized = true;
                this.CollectonSync();
                this.CollectonRef();
            }
        }

        private void CollectonSync()
        {
        }

        private void CollectonRef()
        {
        }

        public List<string> GetSyncItems(string path)
        {
            List<string> synItems = new List<string>();
         
            return synItems;
        }

        public void Dispose()
        {
            // Only synItems is released; afterwards SynItems returns null while RefItems still
            // returns its dictionary.
            this.synItems.Clear();
            this.synItems = null;
            GC.SuppressFinalize(this);
        }
    }
}
