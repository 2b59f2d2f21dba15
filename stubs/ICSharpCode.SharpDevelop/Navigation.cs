// Stand-in for SharpDevelop's NavigationService (back/forward history of editor positions). The plain workbench
// records no positions, so the history is always empty.
namespace ICSharpCode.SharpDevelop
{
	public static class NavigationService
	{
		public static void ClearHistory()
		{
		}
	}
}
