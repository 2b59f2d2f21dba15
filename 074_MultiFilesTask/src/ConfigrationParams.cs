/*
 * Holds default settings as plain mutable fields: four column visibility flags, a file count limit
 * of 60, a duplicate file name restriction, and a starting folder and filter for NC files.
 */
namespace MultiFilesTask
{
    internal class ConfigrationParams
    {
        internal bool workCoorColumnVisibility = true;
        internal bool processedTimesColumnVisibility = true;
        internal bool cycleTimesColumnVisibility = true;
        internal bool intervalTimeColumnVisibility = true;
        internal int filesCountUpperLimit = 60;
        internal bool isRestrictRepeatedFileName = true;
        internal string initialDirectory = @"D:\Ncfiles\Task";
        /// <summary>
        /// The filter uses the "description|pattern" pair format of file dialog filters.
        /// </summary>
        internal string fileFilter = "NC file(*.nc)|*.nc";
        internal bool isAreaNumberVisibility = false;
        internal bool IsDoublePageEnabled = false;
    }
}
