using System.Linq;
using Xunit;

namespace PowerExcel.Tests.RibbonJobs
{
    /// <summary>Push to DRDC (hidden: the licence has no SliceToDRDC), its handler as the ribbon runs it.</summary>
    [Collection("Environment")]
    public sealed class PushToDRDCTests : RibbonTest
    {
        [Fact]
        public void PushOutsideASliceSaysWhereToClick()
        {
            using (var ui = new UiDriver())
            {
                sheet.Range["Z99"].Select();
                Button("DRDC").PerformClick();

                Assert.False(Button("DRDC").Visible);
                Assert.Equal("Push to DRDC: You must click in a cell that is part of a slice for PowerExcel to know what to push.", ui.Messages.Single());
            }
        }
    }
}
