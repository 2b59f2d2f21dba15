/*
 * Strategy contract for reading and writing resource collections, keyed by language tag, from and
 * to a file path.
 */
using System.Collections.Generic;

using ClosedXML.Excel;
using Localizer.Model;
using System.Resources;

namespace Localizer.Model
{
    #region Strategy

    interface IResourceIOService
    {
        Dictionary<string, ResourceCollection> Import(string filePath);

        void Export(Dictionary<string, ResourceCollection> collections, string filePath);
    }    
    #endregion
}
