/*
 * Serves the screen images embedded in this assembly. One ResourceManager, built on first use over
 * the Bravevia.IMotion.UI.Properties.Resources resources, answers every Bitmap property, and each
 * property looks its image up by name under the Culture set here.
 */
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace Bravevia.IMotion.UI.Properties
{
    /// <summary>The images of the screens (Properties/Resources.resx).</summary>
    internal class Resources
    {
        /// <summary>
        /// Built lazily by ResourceManager and kept for the life of the process; every image getter
        /// goes through it.
        /// </summary>
        static ResourceManager resourceMan;
        /// <summary>
        /// Null until Culture is set; with a null culture, ResourceManager.GetObject looks up under
        /// the current UI culture.
        /// </summary>
        static CultureInfo resourceCulture;

        /// <summary>
        /// The ?? assigns the field only on the first read, so later reads reuse the same manager.
        /// </summary>
        internal static ResourceManager ResourceManager =>
            resourceMan ?? (resourceMan = new ResourceManager("Bravevia.IMotion.UI.Properties.Resources", typeof(Resources).Assembly));

        internal static CultureInfo Culture { get => resourceCulture; set => resourceCulture = value; }

        /// <summary>
        /// Each read performs a fresh GetObject lookup. A missing name gives null, and an object
        /// that is not a Bitmap throws InvalidCastException at the cast.
        /// </summary>
        internal static Bitmap JogNative => (Bitmap)ResourceManager.GetObject("JogNative", resourceCulture);
        internal static Bitmap JogPositive => (Bitmap)ResourceManager.GetObject("JogPositive", resourceCulture);
        internal static Bitmap Panning => (Bitmap)ResourceManager.GetObject("Panning", resourceCulture);
        internal static Bitmap Pause => (Bitmap)ResourceManager.GetObject("Pause", resourceCulture);
        internal static Bitmap StartImage => (Bitmap)ResourceManager.GetObject("StartImage", resourceCulture);
        internal static Bitmap StopImage => (Bitmap)ResourceManager.GetObject("StopImage", resourceCulture);
        internal static Bitmap StopWave => (Bitmap)ResourceManager.GetObject("StopWave", resourceCulture);
        internal static Bitmap Tip => (Bitmap)ResourceManager.GetObject("Tip", resourceCulture);
        internal static Bitmap chart_curve_go => (Bitmap)ResourceManager.GetObject("chart_curve_go", resourceCulture);
        internal static Bitmap chart_line_add => (Bitmap)ResourceManager.GetObject("chart_line_add", resourceCulture);
        internal static Bitmap chart_line_delete => (Bitmap)ResourceManager.GetObject("chart_line_delete", resourceCulture);
        internal static Bitmap cog_edit => (Bitmap)ResourceManager.GetObject("cog_edit", resourceCulture);
        internal static Bitmap disk => (Bitmap)ResourceManager.GetObject("disk", resourceCulture);
        internal static Bitmap shape_handles => (Bitmap)ResourceManager.GetObject("shape_handles", resourceCulture);
        internal static Bitmap vernier => (Bitmap)ResourceManager.GetObject("vernier", resourceCulture);
        internal static Bitmap zoom_in => (Bitmap)ResourceManager.GetObject("zoom_in", resourceCulture);
        internal static Bitmap zoom_out => (Bitmap)ResourceManager.GetObject("zoom_out", resourceCulture);
    }
}
