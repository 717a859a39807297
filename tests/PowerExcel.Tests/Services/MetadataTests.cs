/*
 * Checks how the services client reads and edits a database's metadata against a test server that
 * each test starts: databases, cubes, dimensions, members, hierarchies, subsets and saved
 * alternate hierarchies. Database lookup works without a login. The other metadata getters give
 * null and the edit calls give false until a user has logged in with OAuth, which the LoggedIn
 * helper does. Several tests call ClearMetadataCache between reads of the same dimension so that
 * each read asks the server again. One test slows the server past the client's first wait to check
 * that a late answer is still used.
 */
using System.Collections.Generic;
using System.Linq;
using LorlaTra.Models;
using LorlaTra.Services;
using Xunit;

namespace PowerExcel.Tests.Services
{
    public class MetadataTests
    {
        /// <summary>
        /// Returns a client logged in on database "Demo"; the login's result is not checked, so a
        /// failed login shows up only in the asserts that follow.
        /// </summary>
        static TorvevexServices LoggedIn(TorvevexServerFixture server)
        {
            var services = new TorvevexServices(server.Url);
            services.LoginOAuth(null, "Demo", "alice", "alice123", "password", "PowerExcel");
            return services;
        }

        [Fact]
        public void DatabasesCubesDimensionsAndMembersComeFromTheData()
        {
            using (var server = TorvevexServerFixture.Start())
            {
                var services = new TorvevexServices(server.Url);
                // Database lookup needs no login and finds "Demo" from "demo"; a tenant with no
                // databases gives an empty list, not null.
                Assert.Equal("Demo", services.GetDatabase("Acme", "demo").Name);
                Assert.Empty(services.GetDatabases("Other"));
                // Before a login the cube list is null rather than empty.
                Assert.Null(services.GetCubes("Demo"));

                services.LoginOAuth(null, "Demo", "alice", "alice123", "password", "PowerExcel");
                // GetCube takes a numeric key; 1 gives Sales.
                Assert.Equal("Sales", services.GetCube("Demo", 1).Name);
                // Dimensions come back in the cube's order.
                Assert.Equal(new[] { "Region", "Time", "Measures" }, services.GetCubeDimensions("Demo", "Sales").Select(d => d.Name));
                Assert.Equal("MEASURE_DIM", services.GetDimension("Demo", "Measures").Type);
                Assert.Equal(new[] { "All Regions", "North", "South", "East" }, services.GetCubeMembers("Demo", "Sales", "Region").Select(m => m.Name));
                var cost = services.GetDimensionMember("Demo", "Measures", "Cost");
                // Cost is a detail member under Profit with weight -1. In the slice tests Profit
                // is Sales minus Cost, e.g. 100 - 60 = 40.
                Assert.Equal(("Profit", -1.0, Member.MEMBERTYPE.DETAIL), (cost.Parent, cost.Weight, cost.Type));
                // A dimension the database does not have gives null, not an empty list.
                Assert.Null(services.GetMembers("Demo", "Product"));
            }
        }

        [Fact]
        public void HierarchyIsBuiltFromTheLinksAndFiltered()
        {
            using (var server = TorvevexServerFixture.Start())
            {
                var services = LoggedIn(server);
                // Assert.Single checks that the hierarchy has exactly one root and returns it.
                var root = Assert.Single(services.GetHierarchy("Demo", "Region", null).Roots);
                Assert.Equal(("All Regions", Member.MEMBERTYPE.AGGREGATE), (root.Member, root.Type));
                Assert.Equal(new[] { "North", "South", "East" }, root.Children.Select(c => c.Member));

                services.ClearMetadataCache();
                // The filter "nor" keeps the root All Regions and North as its only child; South
                // and East drop out.
                root = Assert.Single(services.GetHierarchy("Demo", "Region", "nor").Roots);
                Assert.Equal("North", Assert.Single(root.Children).Member);
                // A dimension that does not exist gives a null hierarchy.
                Assert.Null(services.GetHierarchy("Demo", "Product", null));

                // an answer that takes longer than the client's first two-second wait
                services.ClearMetadataCache();
                // With a 2500 ms server delay, past the first two-second wait, the call must still
                // return the full hierarchy rather than give up.
                server.Delay = 2500;
                Assert.Equal("All Regions", Assert.Single(services.GetHierarchy("Demo", "Region", null).Roots).Member);
            }
        }

        [Fact]
        public void SubsetsAndTheirMembersAreResolvedByTheServer()
        {
            using (var server = TorvevexServerFixture.Start())
            {
                var services = LoggedIn(server);
                // Region has exactly one named subset.
                Assert.Equal("Main Regions", Assert.Single(services.GetSubsets("Demo", "Region")).Name);
                Assert.Equal(new[] { "North", "South" }, services.GetDimensionSubsetMembers("Demo", "Region", new Subset("Region", "Main Regions")).Select(m => m.Name));
                // A subset built from an MDX function resolves on the server to the children of
                // All Regions.
                Assert.Equal(new[] { "North", "South", "East" }, services.GetDimensionSubsetMembers("Demo", "Region", new Subset("Region", Subset.MDXFUNCTION.CHILDREN, "All Regions")).Select(m => m.Name));
                // Measures' subset DETAILS gives the detail members Sales and Cost and leaves out
                // Profit, of which Cost is a child.
                Assert.Equal(new[] { "Sales", "Cost" }, services.GetDimensionSubsetMembers("Demo", "Measures", new Subset("Measures", "DETAILS")).Select(m => m.Name));
                // A wildcard subset with pattern "*th" matches North and South but not East.
                Assert.Equal(new[] { "North", "South" }, services.GetDimensionSubsetMembers("Demo", "Region", new Subset("Region", "", Subset.SUBSETTYPE.WILDCARD, "*th", null)).Select(m => m.Name));
                // An unknown subset name gives an empty list, not null.
                Assert.Empty(services.GetDimensionSubsetMembers("Demo", "Region", new Subset("Region", "No Such Subset")));
                // Subsets can also be fetched by a string key: "1" gives Main Regions for Region
                // and Inputs for the cube's Measures.
                Assert.Equal("Main Regions", services.GetDimensionSubset("Demo", "Region", "1").Name);
                Assert.Equal("Inputs", services.GetCubeDimensionSubset("Demo", "Sales", "Measures", "1").Name);
            }
        }

        [Fact]
        public void MemberAndHierarchyEditsChangeLaterAnswers()
        {
            using (var server = TorvevexServerFixture.Start())
            {
                var notLoggedIn = new TorvevexServices(server.Url);
                // Without a login every edit call returns false, and none of them throws.
                Assert.Equal(new[] { false, false, false, false, false }, new[] { notLoggedIn.AddMember("Demo", "Region", "West", null, null),
                    notLoggedIn.UpdateMember("Demo", "Region", "East", "Far East", null, null), notLoggedIn.DeleteMember("Demo", "Region", "East"),
                    notLoggedIn.AddHierarchy("Demo", "Region", "All Regions", "West", 1), notLoggedIn.DeleteHierarchy("Demo", "Region", "All Regions", "North") });

                var services = LoggedIn(server);
                // A new member has no parent until AddHierarchy links it under All Regions.
                Assert.True(services.AddMember("Demo", "Region", "West", null, null));
                Assert.True(services.AddHierarchy("Demo", "Region", "All Regions", "West", 1));
                Assert.True(services.UpdateMember("Demo", "Region", "East", "Far East", null, null));
                Assert.True(services.DeleteHierarchy("Demo", "Region", "All Regions", "North"));
                // Deleting a link that is already gone returns false.
                Assert.False(services.DeleteHierarchy("Demo", "Region", "All Regions", "North"));
                // Putting All Regions under West, which is already under All Regions, also returns
                // false.
                Assert.False(services.AddHierarchy("Demo", "Region", "West", "All Regions", 1));

                // After these edits, North, cut from All Regions, becomes a second root. East
                // keeps its place under its new name Far East, and West comes last among the
                // children.
                var roots = services.GetHierarchy("Demo", "Region", null).Roots;
                Assert.Equal(new[] { "All Regions", "North" }, roots.Select(r => r.Member));
                Assert.Equal(new[] { "South", "Far East", "West" }, roots[0].Children.Select(c => c.Member));
            }
        }

        [Fact]
        public void SavedMembersAndHierarchiesKeepTheirNames()
        {
            using (var server = TorvevexServerFixture.Start())
            {
                var services = LoggedIn(server);
                // The third constructor argument is the parent: Europa has none and Zürich sits
                // under Europa. The same list serves as both member order and hierarchy.
                var hierarchy = new List<Member> { new Member(0, "Europa", null, 1), new Member(0, "Zürich", "Europa", 1) };
                // The save replaces Region's members, so afterwards only Europa and Zürich are
                // listed, with their non-ASCII names unchanged.
                Assert.True(services.SaveDimension("Demo", "Region", new SaveDimensionRequest { OrderedMembers = hierarchy, Hierarchy = hierarchy }));
                // The same members are stored as an alternate hierarchy under the name Städte,
                // which GetAlternateDimensionHierarchy reads back.
                Assert.True(services.SaveHierarchy("Demo", "Region", new SaveHierarchyRequest { Name = "Städte", Hierarchy = hierarchy }));

                services.ClearMetadataCache();
                Assert.Equal(new[] { "Europa", "Zürich" }, services.GetMembers("Demo", "Region").Select(m => m.Name));
                Assert.Equal("Zürich", services.GetAlternateDimensionHierarchy("Demo", "Region", "Städte").Single(m => m.Parent == "Europa").Name);
            }
        }
    }
}
