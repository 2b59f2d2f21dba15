using System;
using System.Collections.Generic;
using System.IO;

namespace NcConfig
{
    public interface ISolutionService
    {
        /// <summary>
        /// Refreshes the solution.
        /// </summary> 
        bool RefreshSolution();
        /// <summary>
        /// Generals the solution.
        /// </summary>
        bool GeneralSolution();

        /// <summary>
        /// Lists the files that make up the current solution.
        /// </summary>
        List<FileInfo> GetSolutionFileList();

        event EventHandler<EventArgs> Loaded;

        /// <summary>
        /// Lets callers fire Loaded from outside the implementing class.
        /// </summary>
        void RaiseLoadedEvent();
    }
}
