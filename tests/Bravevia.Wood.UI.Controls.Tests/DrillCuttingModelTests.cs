/*
 * Drives the shared DrillCuttingModel instance through its trigger properties, as the view would,
 * after clearing it. One test checks that deleting the only point leaves nothing selected and
 * makes later deletes and edits no-ops. The other checks that adding a point while an earlier page
 * is shown moves the display to the last page.
 */
using System.Linq;
using Xunit;

namespace Bravevia.Wood.UI.Controls.Tests
{
    /// <summary>The drill editor's model as its view drives it: the edit buffer and the trigger properties.</summary>
    public class DrillCuttingModelTests
    {
        public DrillCuttingModelTests()
        {
            // The model reads its saved points when first used, so the host comes first.
            TestHost.Start();
        }

        /// <summary>
        /// The model is a shared instance, so ClearDrill removes points left by an earlier test.
        /// </summary>
        static DrillCuttingModel Empty()
        {
            var model = DrillCuttingModel.Instance;
            model.ClearDrill = true;
            return model;
        }

        [Fact]
        public void DeletingTheLastPointLeavesNothingSelectedSoFurtherDeletesAndEditsDoNothing()
        {
            var model = Empty();
            model.CurDrillCuttingData.WorkCoorX = 10;
            model.AddDrill = true;

            model.DeleteDrill = true;
            Assert.Empty(model.DrillCuttingDatas);
            // With no points left, the selection index is -1.
            Assert.Equal(-1, model.SelectIndex);

            model.DeleteDrill = true;
            model.EditDrill = true;
            Assert.Empty(model.DrillCuttingDatas);
        }

        [Fact]
        public void APointAddedWhileAnEarlierPageIsShownAppearsOnTheLastPage()
        {
            var model = Empty();
            // Thirteen points fill three pages.
            for (int i = 1; i <= 13; i++)
            {
                model.CurDrillCuttingData.WorkCoorX = i;
                model.AddDrill = true;
            }
            model.LastPage = true;
            model.LastPage = true;
            Assert.Equal("1/3", model.PageNumber);

            model.CurDrillCuttingData.WorkCoorX = 14;
            model.AddDrill = true;

            // The fourteenth point gets ID 14 and moves the view to page 3, and the edit buffer
            // keeps the X just entered.
            Assert.Equal("3/3", model.PageNumber);
            Assert.Equal(14, model.CurPageDrillCuttingDatas.Last().ID);
            Assert.Equal(14, model.CurDrillCuttingData.WorkCoorX);
        }
    }
}
