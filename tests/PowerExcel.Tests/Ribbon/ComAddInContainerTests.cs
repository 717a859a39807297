/*
 * Drives the object a macro reaches through COMAddIns. It checks that this object hands back the
 * add-in's own cache and services instances, and that it edits members and hierarchies of the
 * "Demo" database on the server. The results are read back through the same services object.
 */
using System.Linq;
using LorlaTra.Models;
using LorlaTra.Services;
using PowerExcel.Model;
using Xunit;

namespace PowerExcel.Tests.RibbonJobs
{
    /// <summary>What a macro gets from COMAddIns("PowerExcel").Object: the add-in's ComAddInContainer.</summary>
    [Collection("Environment")]
    public sealed class ComAddInContainerTests : RibbonTest
    {
        IComAddInContainer Api
        {
            // Item takes its key by reference, hence the local object; the returned Object is cast
            // to the interface a macro sees.
            get { object progId = "PowerExcel"; return (IComAddInContainer)host.Application.COMAddIns.Item(ref progId).Object; }
        }

        string Regions(ITorvevexServices services)
        {
            // Renders each hierarchy root as Member(children), with the roots separated by spaces,
            // e.g. "All Regions(North,South,East)".
            return string.Join(" ", services.GetHierarchy("Demo", "Region", null).Roots.Select(r => r.Member + "(" + string.Join(",", r.Children.Select(c => c.Member)) + ")"));
        }

        [Fact]
        public void TheContainerHandsOutTheAddInsCachesServicesAndRefusedLicence()
        {
            Assert.Same(host.AddIn.GetInputCache(), Api.GetInputCache());
            Assert.Same(host.AddIn.GetOlationServiceURL(server.Url), Api.GetServicesAPI("Demo"));
            Assert.Null(Api.GetServicesAPI("Nowhere"));
            Assert.Equal(0, Api.GetOlationLicense().LicenseID);
            Assert.True(((ComAddInContainer)Api).ClearCache());
        }

        [Fact]
        public void MembersAndHierarchiesAreEditedOnTheServer()
        {
            ITorvevexServices services = Api.GetServicesAPI("Demo");

            Assert.True(Api.AddMember("Demo", "Region", "West", new string[,] { { "Code", "W" } }, null));
            Assert.True(Api.AddHierarchy("Demo", "Region", "All Regions", "West", 1));
            Assert.Equal("All Regions(North,South,East,West)", Regions(services));
            Assert.True(Api.UpdateMember("Demo", "Region", "West", "Westside", null, null));
            Assert.True(Api.DeleteHierarchy("Demo", "Region", "All Regions", "Westside"));
            // Removing the hierarchy link leaves Westside as a root of its own with no children.
            Assert.Equal("All Regions(North,South,East) Westside()", Regions(services));
            Assert.True(Api.DeleteMember("Demo", "Region", "Westside"));
            Assert.Equal("All Regions(North,South,East)", Regions(services));

            // An unknown database gives false rather than an exception.
            Assert.False(Api.AddMember("Nowhere", "Region", "West", null, null));
        }
    }
}
