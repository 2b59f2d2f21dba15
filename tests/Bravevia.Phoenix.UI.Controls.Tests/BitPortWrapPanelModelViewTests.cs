/*
 * Saves the IO button panel's layout with fractional sizes under the thread's current culture. It
 * then switches to German, whose decimal separator is a comma, and loads a new view model from the
 * same file. Line height, column width and the added item's width must come back unchanged. The
 * finally block restores the culture and deletes the file.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace Bravevia.Phoenix.UI.Controls.Tests
{
    /// <summary>
    /// The IO button panel's saved layout file (written by its Save command) read back by the view model.
    /// </summary>
    public class BitPortWrapPanelModelViewTests
    {
        [Fact]
        public void SavedLayoutLoadsUnderACommaDecimalCulture()
        {
            var file = Path.Combine(Path.GetTempPath(), "w4-bitport-panel-" + Guid.NewGuid() + ".xml");
            var culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                var saved = new BitPortWrapPanelModelView(file) { ItemWidth = 60.5, LineHeight = 2.5, ColumnWidth = 7.5 };
                saved.AddItem = "Phoenix.G.Valve";
                saved.Save = true;

                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                var loaded = new BitPortWrapPanelModelView(file);

                Assert.Equal(2.5, loaded.LineHeight);
                Assert.Equal(7.5, loaded.ColumnWidth);
                Assert.Equal(new[] { 60.5 }, loaded.DataList.Select(d => d.Width));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
                File.Delete(file);
            }
        }
    }
}
