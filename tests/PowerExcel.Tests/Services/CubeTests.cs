/*
 * Each test starts its own Torvevex server through TorvevexServerFixture, logs in to Demo and
 * checks the service client end to end. It covers point reads and writes on the Sales cube, slice
 * requests, creating a cube from posted rows, and saving slices. Because every test has a new
 * server, a write made in one test is not seen by another.
 */
using System.Collections.Generic;
using System.Linq;
using LorlaTra.Models;
using LorlaTra.Services;
using Xunit;

namespace PowerExcel.Tests.Services
{
    public class CubeTests
    {
        static TorvevexServices LoggedIn(TorvevexServerFixture server)
        {
            var services = new TorvevexServices(server.Url);
            // The company argument is null; the login's result is ignored, and the services are
            // returned either way.
            services.LoginOAuth(null, "Demo", "alice", "alice123", "password", "PowerExcel");
            return services;
        }

        static Point At(string region, string time, string measure, object value = null)
        {
            var dims = new List<Tuple>();
            // Each comma-separated member list becomes one tuple with several members, e.g.
            // "North,South" for Region, which a read sums across.
            foreach (var (dim, member) in new[] { ("Region", region), ("Time", time), ("Measures", measure) })
                dims.Add(new Tuple { Name = dim, Members = member.Split(',').ToList() });
            return new Point { Dimensions = dims, Value = value };
        }

        static EdgeDimension Edge(string dim, Subset subset) { return new EdgeDimension(dim, EdgeDimension.DIMENSIONTYPE.STANDARD, 0, new Subsets { subset }); }

        [Fact]
        public void LeafWritesAreKeptAndConsolidatedReadsAreWeightedSums()
        {
            using (var server = TorvevexServerFixture.Start())
            {
                var services = LoggedIn(server);
                // 80 is North 40, South 30 and East 10 for 2016 Profit, the same figures as in the
                // slice below.
                Assert.Equal(80.0, services.ReadValue("Demo", "Sales", At("All Regions", "2016", "Profit")).Value);
                Assert.Equal(25.0, services.WriteValue("Demo", "Sales", At("East", "2017", "Sales", 25)).Value);
                // Writing to a consolidated member such as All Regions returns null rather than a
                // value.
                Assert.Null(services.WriteValue("Demo", "Sales", At("All Regions", "2017", "Sales", 1)));

                var values = services.ReadValues("Demo", "Sales", new Points { At("All Regions", "2017", "Sales"), At("North,South", "2016,2017", "Profit") });
                // 155 is Profit of North and South over both years, 40+50+30+35 from the slice's
                // figures. 235 is the consolidated 2017 Sales, which includes the 25 just written
                // for East.
                Assert.Equal(new object[] { 235.0, 155.0 }, values.Select(v => v.Value));
            }
        }

        [Fact]
        public void SliceIsComputedFromItsRowsColumnsAndFilters()
        {
            using (var server = TorvevexServerFixture.Start())
            {
                var services = LoggedIn(server);
                var request = new SliceRequest
                {
                    DatabaseName = "Demo", CubeName = "Sales", FullyNestedColumns = true,
                    Pages = new SliceDimension { Dimensions = new Edge { Edge("Measures", new Subset("Measures", new Members { new Member(0, "Profit", Member.MEMBERTYPE.AGGREGATE) })) } },
                    Columns = new SliceDimension { Dimensions = new Edge { Edge("Time", new Subset("Time", "ALL")) } },
                    Rows = new SliceDimension { Dimensions = new Edge { Edge("Region", new Subset("Region", "ALL")) } }
                };
                var table = services.GetSlice(request).Rows.Select(r => string.Join("|", r.Select(f => f.Value))).ToList();
                // Each row joins its field values with "|": the region, then 2016 and 2017 Profit.
                // All Regions' 80 and 85 are the sums of the rows below it.
                Assert.Equal(new[] { "All Regions|80|85", "North|40|50", "South|30|35", "East|10|0" }, table);

                request.Constrain = true;
                request.Rows.Dimensions[0].Subsets[0] = new Subset("Region", "DETAILS");
                request.Columns.Dimensions[0].Subsets[0] = new Subset("Time", new Members { new Member(0, "2017", Member.MEMBERTYPE.DETAIL) });
                // With Constrain set, DETAILS rows and only 2017 give North and South. East, whose
                // 2017 Profit is 0 above, and the consolidated All Regions are left out.
                Assert.Equal(new[] { "North", "South" }, services.GetSlice(request).Rows.Select(r => r[0].Value));

                request.Rows.Dimensions[0].Subsets[0] = new Subset("Region", "No Such Subset");
                // An unknown subset name gives an unsuccessful response rather than an exception.
                Assert.False(services.GetSlice(request).Success);
            }
        }

        [Fact]
        public void CreatedCubeIsBuiltFromThePostedRows()
        {
            using (var server = TorvevexServerFixture.Start())
            {
                var services = LoggedIn(server);
                var cube = new NewCube("Orders");
                cube.Dimensions.Add(new NewCube.CubeDimension("Product", NewCube.CubeDimension.DIMENSIONTYPE.STANDARD));
                cube.Measures.Add(new NewCube.CubeMeasure("Units"));
                foreach (var (product, units) in new[] { ("A", 3.0), ("B", 4.0), ("A", 5.0) })
                {
                    // AddMember is called once per row, so A is added twice, and the cube still
                    // builds.
                    cube.Dimensions[0].AddMember(product);
                    cube.Rows.Add(new Row { new Field("Product", product), new Field("Units", units) });
                }
                var response = services.CreateNewCube("Demo", cube);
                // Code 0, with one result per posted row, three here.
                Assert.Equal((0, 3), (response.Code, response.Results.Count));
                // Creating a cube of the same name again gives a non-zero code.
                Assert.NotEqual(0, services.CreateNewCube("Demo", cube).Code);

                services.ClearMetadataCache();
                // After the metadata cache is cleared, a lookup by "orders" finds the cube named
                // "Orders", so cube names match regardless of case.
                Assert.Equal("Orders", services.GetCube("Demo", "orders").Name);
                var point = new Point { Dimensions = new List<Tuple> { new Tuple { Name = "Product", Members = new List<string> { "A" } }, new Tuple { Name = "Measures", Members = new List<string> { "Units" } } } };
                // A's two rows, 3 and 5, read back as 8.
                Assert.Equal(8.0, services.ReadValue("Demo", "Orders", point).Value);
            }
        }

        [Fact]
        public void SavedSliceIsListed()
        {
            using (var server = TorvevexServerFixture.Start())
            {
                var services = LoggedIn(server);
                var slice = new Slice { Name = "By Year", visibility = Slice.VISIBILITY.PRIVATE, Rows = new SliceDimension { Dimensions = new Edge { Edge("Time", new Subset("Time", "ALL")) } } };
                Assert.True(services.SaveSlice(new SaveSliceRequest { DatabaseName = "Demo", CubeName = "Sales", SliceName = "By Year", Slice = slice }).Success);
                // Saving to an unknown cube fails.
                Assert.False(services.SaveSlice(new SaveSliceRequest { DatabaseName = "Demo", CubeName = "Nope", SliceName = "By Year", Slice = slice }).Success);

                var saved = services.GetSlices("Demo", "Sales");
                // "Profit by Region" is already present for Sales. The new slice is listed after
                // it, with its rows and visibility kept.
                Assert.Equal(new[] { "Profit by Region", "By Year" }, saved.Select(s => s.Name));
                Assert.Equal(("Time", Slice.VISIBILITY.PRIVATE), (saved[1].Rows.Dimensions[0].Name, saved[1].visibility));
            }
        }
    }
}
