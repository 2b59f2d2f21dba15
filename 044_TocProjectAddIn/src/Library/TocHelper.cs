/*
 * Static helpers that convert between TocDirectory lists and observable collections of view
 * models, and clear generated DAC files.
 */
using NcConfig;
using NcConfig.ConfigHelper.Toc;
using NcConfig.Controls;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Toc.Project.AddIn.Library;

namespace Toc.Project.AddIn.Library
{
	public class TocHelper
	{
		/// <summary>
		/// Wraps each directory in a new view model with the same owner and keeps list order; an
		/// empty list yields an empty collection.
		/// </summary>
		public static ObservableCollection<TocDirectoryViewModel> TocListToVMCollection(List<TocDirectory> list, object owner)
		{
			return new ObservableCollection<TocDirectoryViewModel>
			(
				list.ConvertAll<TocDirectoryViewModel>
				(
					toc =>
					{
						return new TocDirectoryViewModel()
						{
							TocDirectory = toc,
							Owner = owner
						};
					}
				)
			);
		}

		/// <summary>
		/// The reverse of TocListToVMCollection, taking each view model's TocDirectory in order.
		/// </summary>
		public static List<TocDirectory> VMCollectionTocList(ObservableCollection<TocDirectoryViewModel> list)
		{
			return new List<TocDirectoryViewModel>(list).ConvertAll<TocDirectory>
			(
				vm =>
				{
					return vm.TocDirectory;
				}
			);
		}

		/// <summary>
		/// Registers the hmi, gtag, gvar and nom DAC types on one command and runs it;
		/// RenameCommand calls this after every rename attempt.
		/// </summary>
		public static void ClearDac()
		{
			var command = new ClearDacFilesWithTipsCommand();
			command.AddClearType(DacFileType.hmi);
			command.AddClearType(DacFileType.gtag);
			command.AddClearType(DacFileType.gvar);
			command.AddClearType(DacFileType.nom);
			command.Run();
		}
	}
}
