// Strongly typed access to Properties/Resources.resx (the toolbar texts and the toolbar images: blank placeholders).
namespace Bravevia.Phoenix.UI.Controls.TrackControl.Properties {
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Bravevia.Phoenix.UI.Controls.TrackControl.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string Trace_Move {
            get { return ResourceManager.GetString("Trace_Move", resourceCulture); }
        }

        internal static string Trace_ZoomIn {
            get { return ResourceManager.GetString("Trace_ZoomIn", resourceCulture); }
        }

        internal static string Trace_ZoomOut {
            get { return ResourceManager.GetString("Trace_ZoomOut", resourceCulture); }
        }

        internal static string Trace_Current {
            get { return ResourceManager.GetString("Trace_Current", resourceCulture); }
        }

        internal static string Trace_FixWindow {
            get { return ResourceManager.GetString("Trace_FixWindow", resourceCulture); }
        }

        internal static string Trace_Clear {
            get { return ResourceManager.GetString("Trace_Clear", resourceCulture); }
        }

        internal static string Trace_Top {
            get { return ResourceManager.GetString("Trace_Top", resourceCulture); }
        }

        internal static string Trace_Bottom {
            get { return ResourceManager.GetString("Trace_Bottom", resourceCulture); }
        }

        internal static string Trace_Left {
            get { return ResourceManager.GetString("Trace_Left", resourceCulture); }
        }

        internal static string Trace_Right {
            get { return ResourceManager.GetString("Trace_Right", resourceCulture); }
        }

        internal static string Trace_Forward {
            get { return ResourceManager.GetString("Trace_Forward", resourceCulture); }
        }

        internal static string Trace_Back {
            get { return ResourceManager.GetString("Trace_Back", resourceCulture); }
        }

        internal static string Trace_SW {
            get { return ResourceManager.GetString("Trace_SW", resourceCulture); }
        }

        internal static string Trace_SE {
            get { return ResourceManager.GetString("Trace_SE", resourceCulture); }
        }

        internal static string Trace_NE {
            get { return ResourceManager.GetString("Trace_NE", resourceCulture); }
        }

        internal static string Trace_NW {
            get { return ResourceManager.GetString("Trace_NW", resourceCulture); }
        }

        internal static string Trace_FullScreenMode {
            get { return ResourceManager.GetString("Trace_FullScreenMode", resourceCulture); }
        }

        internal static string Trace_WindowMode {
            get { return ResourceManager.GetString("Trace_WindowMode", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap move1 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("move1", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap zoomIn1 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("zoomIn1", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap zoomOut1 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("zoomOut1", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap current1 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("current1", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap fixWindow1 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("fixWindow1", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap clear1 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("clear1", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap top1 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("top1", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap bottom1 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("bottom1", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap left1 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("left1", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap right1 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("right1", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap forward1 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("forward1", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap back1 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("back1", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap sw1 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("sw1", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap se1 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("se1", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap ne1 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("ne1", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap nw1 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("nw1", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap fullScreenMode1 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("fullScreenMode1", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap windowMode1 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("windowMode1", resourceCulture); }
        }
    }
}
