/*
 * MEF-exported type engine for the "plc" type that forwards host lifecycle calls to the
 * PLCExecuter singleton. Create registers the executor as "PLC", Initialize loads resources and
 * then signals the host, and Launch builds before launching.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Bravevia.Phoenix.Framework;
using System.Threading;

namespace Bravevia.Phoenix.Plc {
    [Export( typeof( ITypeEngine ) )]
    public class PLCTypeEngine : ITypeEngine {
        private Dictionary<string, string> env;
        private ITocsSite tocsSite;
        #region ITypeEngine 成员

        public string Type {
            get { return "plc"; }
        }

        private HashSet<string> filters;
        public IEnumerable<string> Filters {
            get {
                if (filters == null) {
                    filters = new HashSet<string>{ Type };
                }
                return filters;
            }
        }

        #endregion

        #region ILifeCycle 成员

        public void Create( Dictionary<string, string> env, ITocsSite site ) {
            this.env = env;
            this.tocsSite = site;
            G.AddObject( "PLC", PLCExecuter.Instance );
        }

        public void Initialize( AutoResetEvent initEvent ) {
            // The wait handle is set only after executor initialization returns, so a host waiting
            // on it sees the executor initialized. If Initialize throws, the handle is never set.
            PLCExecuter.Instance.Initialize( tocsSite.GetResources( Type ), env );
            initEvent.Set();
        }

        public void Launch() {
            PLCExecuter.Instance.Build();
            PLCExecuter.Instance.Launch();
        }

        public void Terminate() {
            PLCExecuter.Instance.Terminate();
        }

        public void Uninitialize( AutoResetEvent uninitEvent ) {
            uninitEvent.Set();
        }

        public void Dispose() {
            PLCExecuter.Instance.Dispose();
        }

        #endregion
    }
}
