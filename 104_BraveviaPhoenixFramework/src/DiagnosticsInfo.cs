/*
 * Pairs a name string with an IntPtr value in two public fields.
 */
using System;

namespace Bravevia.Phoenix.Framework
{
	public class DiagnosticsInfo
	{
		public string Name;

		public IntPtr NoteBook;
	}
}
