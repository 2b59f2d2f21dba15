/*
 * Provides a docked workbench panel that shows a WorkCoorView, plus a menu command that brings
 * that panel forward. The panel builds its view only when the workbench first asks for the
 * control. The C0 to C9 subclasses add nothing of their own, so each of them is a distinct pad
 * type with identical behaviour.
 */
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop.Workbench;
using ICSharpCode.SharpDevelop;


namespace NcTune
{
	/// <summary>
	/// WorkCoor 面板.
	/// </summary>
	public class WorkCoorPad : AbstractPadContent
	{
		private WorkCoorView offsetView;
    	/// <summary>
        /// 获取当前程序控制窗口
        /// 
        /// </summary>
        public override object Control
        {
        	get
        	{
      			// The view is created on first access and the same instance is returned
      			// afterwards, so each pad instance keeps one view.
      			if(offsetView==null)
        			{
        				offsetView=new WorkCoorView();

        			}
               return offsetView;
        	}
          
        }

	}
	
	
	
	public class WorkCoorMenuItem : AbstractMenuCommand
	{
		public override void Run()
		{

			// The loop does not stop at the first match, so every descriptor whose class string
			// equals the exact text below is brought forward. Descriptors naming a WorkCoorPad_C
			// subclass do not equal that text.
			foreach (PadDescriptor pad in SD.Workbench.PadContentCollection)
			{
				if (pad.Class =="NcTune.WorkCoorPad")
				{
					pad.BringPadToFront();
				}
			}
			
		}
	}
	
	#region C0
	/// <summary>
	/// This subclass inherits the lazily created view unchanged.
	/// </summary>
	public class WorkCoorPad_C0 : WorkCoorPad
	{
		
	}
	#endregion
	
	#region C1
	public class WorkCoorPad_C1 : WorkCoorPad
	{
		
	}
	#endregion
	
	
	#region C2
	public class WorkCoorPad_C2 : WorkCoorPad
	{
		
	}
	#endregion
	
	
	#region C3
	public class WorkCoorPad_C3 : WorkCoorPad
	{
		
	}
	#endregion
	
	
	#region C4
	public class WorkCoorPad_C4 : WorkCoorPad
	{
		
	}
	#endregion
	
	
	#region C5
	public class WorkCoorPad_C5 : WorkCoorPad
	{
		
	}
	#endregion
	
	#region C6
	public class WorkCoorPad_C6 : WorkCoorPad
	{
		
	}
	#endregion
	
	#region C7
	public class WorkCoorPad_C7 : WorkCoorPad
	{
		
	}
	#endregion
	
	#region C8
	public class WorkCoorPad_C8 : WorkCoorPad
	{
		
	}
	#endregion
	
	#region C9
	public class WorkCoorPad_C9 : WorkCoorPad
	{
		
	}
	#endregion
	
	

}
