/*
 * Supplies the workbench pad that hosts the axis error editor, and a menu command that brings that
 * pad to the front. The pad builds its view once, on first Control access, from the channel
 * manager's channels and the axes singleton. It then applies an optional Modulus value from the
 * add-in data.
 */
using System;
using ICSharpCode.SharpDevelop.Workbench;
using Bravevia.Phoenix.LogService;
using ICSharpCode.Core;
using NcTune.AxesErrEditor;
using NcTune.Delegate;
using ICSharpCode.SharpDevelop;


namespace NcTune
{
	/// <summary>
	/// Description of AxesErrEditorPad.
	/// </summary>
	public class AxesErrEditorPad : AbstractPadContent
	{
		AxesErrEditorView view;

		Channels channels;
		Axes axess;

		public override object Control
		{
			get
			{
				// The view is built on first access and cached. While the axes singleton is null,
				// nothing is cached, so each later access tries again.
				if (view == null)
				{
					channels = ChannelManager.Channels;
					axess = Axes.Instance;

                    if (axess == null)
                    {
                        Log.Warning(ResourceService.GetString("NcTune.AxesErrEditor.Null"), null);

                        return false;
                    }
                   

					view = new AxesErrEditorView(channels, axess);
                    

					//modulus控制
					double modulus;
					// Runs after the view has initialized the view model. Modulus is applied only
					// when the add-in data holds a parseable number, and its absolute value is
					// stored, so "-0.5" becomes 0.5. Otherwise Err_Modulus keeps its existing
					// value.
					if (PadDescriptor.Codon.AddIn.DataContext.ContainsKey("Modulus") && double.TryParse(PadDescriptor.Codon.AddIn.DataContext["Modulus"], out modulus))
						AxesErrEditorViewModel.Instance.Err_Modulus = Math.Abs(modulus);

					
				}
				
				return view;
			}
		}
		
	}

    public class AxesErrEditorMenuItem : AbstractMenuCommand
    {
        public AxesErrEditorMenuItem()
        {
        }

        public override void Run()
        {
            SD.Workbench.GetPad(typeof(AxesErrEditorPad)).BringPadToFront();
        }
    }
    
}
