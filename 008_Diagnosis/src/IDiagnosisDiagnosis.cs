using System;
using System.Xml.Linq;

namespace Diagnosis
{
    /// <summary>
    /// Contract for a scan step: run it, report progress, and return a summary and an XML detail.
    /// </summary>
    public interface IScanItem
    {
        string GetResult();
        XElement GetDetail();
        void Scan();
        int Progress();
        void Clear();
    }

    /// <summary>
    /// Scan lifecycle, in order: waiting, ongoing, completed (or stopped when the scan throws).
    /// </summary>
    public enum AnalysisStatus
    {
        Waiting,
        Ongoing,
        Completed,
        Stopped
    }
}
