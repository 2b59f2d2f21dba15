/*
 * Three template sort orders, each tagged with a Description attribute whose text is a dotted key
 * in the same style as those passed to ResourceService.GetString.
 */
using System.ComponentModel;
using System.Windows;
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop;
using NcConfig;
using NcConfig.ConfigHelper;
using NcConfig.ConfigHelper.Toc;
using NcConfig.Controls.Tree;
using NcTools.ExternalLibrary;
using Toc.Project.AddIn.Library;
using ICSharpCode.SharpDevelop.Project;

namespace Toc.Project.AddIn.ViewModel
{
    internal enum OrderByType
    {
        /// <summary>
        /// Default is declared first, so it has the value zero and is what an unset OrderByType
        /// holds.
        /// </summary>
        [Description("NcConfig.Tocs.TempleteOrderby.Default")]
        Default,
        [Description("NcConfig.Tocs.TempleteOrderby.Ascend")]
        Ascend,
        [Description("NcConfig.Tocs.TempleteOrderby.Descend")]
        Descend
    }
}
