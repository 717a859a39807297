// Stand-in for the Torvevex OLAP server's data: customers, databases, dimensions with hierarchies and weights,
// cubes and their leaf cells, subsets, saved slices, users and passwords. Loaded from one JSON file, kept in memory.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using LorlaTra.Models;
using Newtonsoft.Json;

namespace TorvevexServer
{
    public class UserData
    {
        public string UserName, Password, FirstName, LastName, Description;
    }

    public class NamedSubset
    {
        public string Name;
        public List<string> Members = new List<string>();
    }

    public class DimensionData
    {
        public string Name, Type = "STANDARD_DIM", DefaultMember, DefaultSubset;
        public List<string> Members = new List<string>();
        // Parent-child links: Name is the child, Parent and Weight as on the wire.
        public List<Member> Hierarchy = new List<Member>();
        public Dictionary<string, List<Member>> AlternateHierarchies = new Dictionary<string, List<Member>>();
        public List<NamedSubset> Subsets = new List<NamedSubset>();
        public Dictionary<string, Attributes> Aliases = new Dictionary<string, Attributes>();
        public Dictionary<string, Attributes> Properties = new Dictionary<string, Attributes>();
    }

    public class CubeData
    {
        public string Name;
        public List<string> Dimensions = new List<string>();
        // Each cell: the leaf member of every cube dimension, in order, then the value.
        public List<List<object>> Cells = new List<List<object>>();
        public List<Slice> Slices = new List<Slice>();
    }

    public class DatabaseData
    {
        public string Name;
        // The user that Windows logins and header-less requests act as; none means Windows logins are refused.
        public string WindowsUser;
        public List<DimensionData> Dimensions = new List<DimensionData>();
        public List<CubeData> Cubes = new List<CubeData>();
    }

    public class StoreData
    {
        public string Customer;
        public List<UserData> Users = new List<UserData>();
        public List<DatabaseData> Databases = new List<DatabaseData>();
    }

    /// <summary>A request the data cannot answer; the server turns it into an HTTP error.</summary>
    public class ServerException : Exception
    {
        public int Status;
        public ServerException(int status, string message) : base(message) { Status = status; }
    }

    public class Store
    {
        public StoreData Data;
        readonly Dictionary<CubeData, Dictionary<string, double>> cells = new Dictionary<CubeData, Dictionary<string, double>>();
        static readonly StringComparer Names = StringComparer.OrdinalIgnoreCase;

        public Store(string file)
        {
            Data = JsonConvert.DeserializeObject<StoreData>(File.ReadAllText(file));
            foreach (var cube in Data.Databases.SelectMany(d => d.Cubes))
            {
                var map = new Dictionary<string, double>();
                foreach (var cell in cube.Cells)
                    map[Key(cell.Take(cell.Count - 1).Select(Convert.ToString))] = Convert.ToDouble(cell[cell.Count - 1], CultureInfo.InvariantCulture);
                cells[cube] = map;
            }
        }

        static string Key(IEnumerable<string> members) { return string.Join("\u001f", members); }

        static ServerException NotFound(string what, string name) { return new ServerException(404, what + " '" + name + "' not found"); }

        public UserData FindUser(string name) { return Data.Users.FirstOrDefault(u => Names.Equals(u.UserName, name)); }

        public DatabaseData Database(string name) { return Data.Databases.FirstOrDefault(d => Names.Equals(d.Name, name)) ?? throw NotFound("Database", name); }

        public static CubeData Cube(DatabaseData db, string name) { return db.Cubes.FirstOrDefault(c => Names.Equals(c.Name, name)) ?? throw NotFound("Cube", name); }

        public static DimensionData Dimension(DatabaseData db, string name) { return db.Dimensions.FirstOrDefault(d => Names.Equals(d.Name, name)) ?? throw NotFound("Dimension", name); }

        public static DimensionData CubeDimension(DatabaseData db, CubeData cube, string name)
        {
            var dimName = cube.Dimensions.FirstOrDefault(d => Names.Equals(d, name)) ?? throw NotFound("Dimension", name);
            return Dimension(db, dimName);
        }

        // ---- members and hierarchy ----

        public static string Member(DimensionData dim, string name)
        {
            return dim.Members.FirstOrDefault(m => Names.Equals(m, name)) ?? throw NotFound("Member", dim.Name + "." + name);
        }

        static List<Member> Children(DimensionData dim, string member) { return dim.Hierarchy.Where(h => Names.Equals(h.Parent, member)).ToList(); }

        static bool IsLeaf(DimensionData dim, string member) { return !dim.Hierarchy.Any(h => Names.Equals(h.Parent, member)); }

        static Member.MEMBERTYPE TypeOf(DimensionData dim, string member) { return IsLeaf(dim, member) ? LorlaTra.Models.Member.MEMBERTYPE.DETAIL : LorlaTra.Models.Member.MEMBERTYPE.AGGREGATE; }

        static List<string> Roots(DimensionData dim) { return dim.Members.Where(m => !dim.Hierarchy.Any(h => Names.Equals(h.Name, m))).ToList(); }

        Member ToMember(DimensionData dim, string name)
        {
            var link = dim.Hierarchy.FirstOrDefault(h => Names.Equals(h.Name, name));
            return new Member(dim.Members.IndexOf(name) + 1, name, link?.Parent, link?.Weight ?? 1.0) { Type = TypeOf(dim, name) };
        }

        /// <summary>Members depth first from the roots, each link once (memberhierarchy), or each member once (memberlist).</summary>
        public Members HierarchyOrder(DimensionData dim, List<Member> links, bool unique)
        {
            var result = new Members();
            Action<string, Member> walk = null;
            walk = (name, link) =>
            {
                if (unique && result.Any(r => r.Name == name)) return;
                var children = links.Where(h => Names.Equals(h.Parent, name)).ToList();
                result.Add(new Member(dim.Members.IndexOf(name) + 1, name, link?.Parent, link?.Weight ?? 1.0) { Type = children.Count == 0 ? LorlaTra.Models.Member.MEMBERTYPE.DETAIL : LorlaTra.Models.Member.MEMBERTYPE.AGGREGATE });
                foreach (var child in children) walk(dim.Members.FirstOrDefault(m => Names.Equals(m, child.Name)) ?? child.Name, child);
            };
            foreach (var root in dim.Members.Where(m => !links.Any(h => Names.Equals(h.Name, m)))) walk(root, null);
            return result;
        }

        public Hierarchy Hierarchy(DimensionData dim, string filter)
        {
            // Once a member matches, everything under it is kept (no filter further down).
            Func<string, string, HierarchyNode> node = null;
            node = (name, f) =>
            {
                bool matches = string.IsNullOrEmpty(f) || name.IndexOf(f, StringComparison.OrdinalIgnoreCase) >= 0;
                var children = Children(dim, name).Select(c => node(c.Name, matches ? null : f)).Where(n => n != null).ToList();
                if (!matches && children.Count == 0) return null;
                return new HierarchyNode { Member = name, Type = TypeOf(dim, name), Children = children };
            };
            return new Hierarchy { Name = dim.Name, Roots = Roots(dim).Select(r => node(r, filter)).Where(n => n != null).ToList() };
        }

        /// <summary>Adds the leaves under a member to a map with their weights (products of the link weights on the way down).</summary>
        static void AddLeaves(DimensionData dim, string member, double weight, Dictionary<string, double> leaves)
        {
            var children = Children(dim, member);
            if (children.Count == 0)
            {
                leaves.TryGetValue(member, out double w);
                leaves[member] = w + weight;
            }
            foreach (var child in children) AddLeaves(dim, child.Name, weight * child.Weight, leaves);
        }

        static bool IsAncestor(DimensionData dim, string ancestor, string member)
        {
            return Names.Equals(ancestor, member) || dim.Hierarchy.Where(h => Names.Equals(h.Name, member)).Any(h => IsAncestor(dim, ancestor, h.Parent));
        }

        // ---- subsets ----

        public Subset ToSubset(DimensionData dim, NamedSubset named)
        {
            return new Subset(dim.Name, named.Name) { Members = ToMembers(dim, named.Members) };
        }

        public Subsets Subsets(DimensionData dim)
        {
            var result = new Subsets();
            result.AddRange(dim.Subsets.Select(s => ToSubset(dim, s)));
            return result;
        }

        public Subset Subset(DimensionData dim, string name)
        {
            var named = dim.Subsets.FirstOrDefault(s => Names.Equals(s.Name, name));
            return ToSubset(dim, named ?? throw NotFound("Subset", name));
        }

        public List<string> Resolve(DimensionData dim, Subset subset)
        {
            var type = subset.Type;
            if (!string.IsNullOrEmpty(subset.Name) && (type == LorlaTra.Models.Subset.SUBSETTYPE.NAMED || type == LorlaTra.Models.Subset.SUBSETTYPE.ALL))
            {
                type = new Subset(dim.Name, subset.Name).Type;
                if (type == LorlaTra.Models.Subset.SUBSETTYPE.NAMED)
                {
                    var named = dim.Subsets.FirstOrDefault(s => Names.Equals(s.Name, subset.Name)) ?? throw NotFound("Subset", subset.Name);
                    return named.Members.Select(m => Member(dim, m)).ToList();
                }
            }
            switch (type)
            {
                case LorlaTra.Models.Subset.SUBSETTYPE.ALL: return dim.Members.ToList();
                case LorlaTra.Models.Subset.SUBSETTYPE.AGGREGATES: return dim.Members.Where(m => !IsLeaf(dim, m)).ToList();
                case LorlaTra.Models.Subset.SUBSETTYPE.DETAILS: return dim.Members.Where(m => IsLeaf(dim, m)).ToList();
                case LorlaTra.Models.Subset.SUBSETTYPE.UNIQUE:
                    return (subset.Members ?? new Members()).Select(m => Member(dim, m.Name)).ToList();
                case LorlaTra.Models.Subset.SUBSETTYPE.MDXFUNCTION:
                    var top = Member(dim, subset.FunctionMember);
                    var children = Children(dim, top).Select(c => Member(dim, c.Name)).ToList();
                    if (subset.Function == LorlaTra.Models.Subset.MDXFUNCTION.CHILDREN) return children;
                    if (subset.Function == LorlaTra.Models.Subset.MDXFUNCTION.CHILDRENWITHMEMBER) return new[] { top }.Concat(children).ToList();
                    if (subset.Function == LorlaTra.Models.Subset.MDXFUNCTION.DESCENDENTS) return HierarchyOrder(dim, dim.Hierarchy, true).Select(m => m.Name).Where(m => IsAncestor(dim, top, m)).ToList();
                    break;
                case LorlaTra.Models.Subset.SUBSETTYPE.WILDCARD:
                    var pattern = "^" + Regex.Escape(subset.Expression ?? "").Replace("\\*", ".*").Replace("\\?", ".") + "$";
                    return dim.Members.Where(m => Regex.IsMatch(m, pattern, RegexOptions.IgnoreCase)).ToList();
                case LorlaTra.Models.Subset.SUBSETTYPE.REGEX:
                    return dim.Members.Where(m => Regex.IsMatch(m, subset.Expression ?? "")).ToList();
            }
            throw new ServerException(400, "Subset type " + subset.Type + " is not supported");
        }

        public Members ToMembers(DimensionData dim, IEnumerable<string> names)
        {
            var result = new Members();
            result.AddRange(names.Select(m => ToMember(dim, m)));
            return result;
        }

        // ---- dimensions ----

        public LorlaTra.Models.Dimension ToDimension(DimensionData dim)
        {
            return new LorlaTra.Models.Dimension
            {
                Name = dim.Name,
                Type = dim.Type,
                Cardinality = dim.Members.Count,
                DefaultMember = DefaultMember(dim),
                Hierarchies = new List<string> { dim.Name },
                Aliases = dim.Aliases.Values.SelectMany(a => a).Select(a => a.Name).Distinct().ToList(),
                Properties = dim.Properties.Values.SelectMany(a => a).Select(a => a.Name).Distinct().ToList(),
                Subsets = Subsets(dim),
                DefaultSubset = dim.DefaultSubset,
                AlternateHierarchies = dim.AlternateHierarchies.Keys.ToList()
            };
        }

        static string DefaultMember(DimensionData dim) { return dim.DefaultMember ?? Roots(dim).FirstOrDefault(); }

        // ---- cells ----

        /// <summary>The value at a point: for each cube dimension a set of members (the default member when none is
        /// given); every stored leaf cell counts with the product over the dimensions of its weights under those members.</summary>
        public double Value(DatabaseData db, CubeData cube, IDictionary<string, List<string>> point, out bool any)
        {
            var weights = new List<Dictionary<string, double>>();
            foreach (var dimName in cube.Dimensions)
            {
                var dim = Dimension(db, dimName);
                var members = MembersAt(point, dim);
                var leaves = new Dictionary<string, double>(Names);
                foreach (var m in members) AddLeaves(dim, Member(dim, m), 1.0, leaves);
                weights.Add(leaves);
            }
            double sum = 0;
            any = false;
            foreach (var cell in cells[cube])
            {
                var coords = cell.Key.Split('\u001f');
                double factor = 1;
                for (int i = 0; i < coords.Length && factor != 0; i++)
                    factor = weights[i].TryGetValue(coords[i], out double w) ? factor * w : 0;
                if (factor != 0)
                {
                    sum += factor * cell.Value;
                    any = true;
                }
            }
            return sum;
        }

        /// <summary>The members a point gives for a dimension, or its default member when it gives none.</summary>
        static List<string> MembersAt(IDictionary<string, List<string>> point, DimensionData dim)
        {
            return point.TryGetValue(dim.Name, out var given) && given.Count > 0 ? given : new List<string> { DefaultMember(dim) };
        }

        public IDictionary<string, List<string>> PointMembers(DatabaseData db, CubeData cube, Point point)
        {
            var result = new Dictionary<string, List<string>>(Names);
            foreach (var tuple in point.Dimensions ?? new List<LorlaTra.Models.Tuple>())
            {
                var dim = CubeDimension(db, cube, tuple.Name);
                result[dim.Name] = (tuple.Members ?? new List<string>()).Select(m => Member(dim, m)).ToList();
            }
            return result;
        }

        /// <summary>The cell key of a point that names one leaf in every cube dimension; a consolidated cell is refused.</summary>
        public string LeafKey(DatabaseData db, CubeData cube, IDictionary<string, List<string>> point)
        {
            var coords = new List<string>();
            foreach (var dimName in cube.Dimensions)
            {
                var dim = Dimension(db, dimName);
                var members = MembersAt(point, dim);
                if (members.Count != 1 || !IsLeaf(dim, members[0]))
                    throw new ServerException(400, "Cannot write to a consolidated cell (" + dim.Name + ": " + string.Join(",", members) + ")");
                coords.Add(members[0]);
            }
            return Key(coords);
        }

        public void Write(CubeData cube, string key, object value)
        {
            if (value == null || value as string == "")
            {
                cells[cube].Remove(key);
                return;
            }
            if (!double.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out double number))
                throw new ServerException(400, "Not a number: " + value);
            cells[cube][key] = number;
        }

        // ---- edits ----

        public void AddMember(DimensionData dim, UpdateMember member)
        {
            if (dim.Members.Any(m => Names.Equals(m, member.Name))) throw new ServerException(409, "Member '" + member.Name + "' exists");
            dim.Members.Add(member.Name);
            SetAttributes(dim, member.Name, member);
        }

        void SetAttributes(DimensionData dim, string name, UpdateMember member)
        {
            if (member.Aliases != null) dim.Aliases[name] = member.Aliases;
            if (member.Properties != null) dim.Properties[name] = member.Properties;
        }

        public void RenameMember(DatabaseData db, DimensionData dim, string source, UpdateMember member)
        {
            var old = Member(dim, source);
            if (!Names.Equals(old, member.Name) && dim.Members.Any(m => Names.Equals(m, member.Name))) throw new ServerException(409, "Member '" + member.Name + "' exists");
            Func<string, string> rename = n => Names.Equals(n, old) ? member.Name : n;
            dim.Members = dim.Members.Select(rename).ToList();
            foreach (var link in dim.Hierarchy.Concat(dim.AlternateHierarchies.Values.SelectMany(h => h)))
            {
                link.Name = rename(link.Name);
                link.Parent = link.Parent == null ? null : rename(link.Parent);
            }
            foreach (var subset in dim.Subsets) subset.Members = subset.Members.Select(rename).ToList();
            if (dim.DefaultMember != null) dim.DefaultMember = rename(dim.DefaultMember);
            MoveAttributes(dim.Aliases, old, member.Name);
            MoveAttributes(dim.Properties, old, member.Name);
            SetAttributes(dim, member.Name, member);
            EachCell(db, dim, coords => { coords[0] = rename(coords[0]); return true; });
        }

        static void MoveAttributes(Dictionary<string, Attributes> map, string from, string to)
        {
            if (map.TryGetValue(from, out var a)) { map.Remove(from); map[to] = a; }
        }

        public void DeleteMember(DatabaseData db, DimensionData dim, string name)
        {
            var old = Member(dim, name);
            dim.Members.Remove(old);
            dim.Hierarchy.RemoveAll(h => Names.Equals(h.Name, old) || Names.Equals(h.Parent, old));
            foreach (var alt in dim.AlternateHierarchies.Values) alt.RemoveAll(h => Names.Equals(h.Name, old) || Names.Equals(h.Parent, old));
            foreach (var subset in dim.Subsets) subset.Members.RemoveAll(m => Names.Equals(m, old));
            dim.Aliases.Remove(old);
            dim.Properties.Remove(old);
            EachCell(db, dim, coords => !Names.Equals(coords[0], old));
        }

        /// <summary>Visits the coordinate of this dimension in every cell of the cubes that use it (coords[0], changeable); false drops the cell.</summary>
        void EachCell(DatabaseData db, DimensionData dim, Func<string[], bool> visit)
        {
            foreach (var cube in db.Cubes)
            {
                int index = cube.Dimensions.FindIndex(d => Names.Equals(d, dim.Name));
                if (index < 0) continue;
                var updated = new Dictionary<string, double>();
                foreach (var cell in cells[cube])
                {
                    var coords = cell.Key.Split('\u001f');
                    var one = new[] { coords[index] };
                    if (!visit(one)) continue;
                    coords[index] = one[0];
                    updated[Key(coords)] = cell.Value;
                }
                cells[cube] = updated;
            }
        }

        public void AddLink(DimensionData dim, HierarchyMember link)
        {
            var parent = Member(dim, link.Parent);
            var child = Member(dim, link.Child);
            if (IsAncestor(dim, child, parent)) throw new ServerException(400, "'" + child + "' is above '" + parent + "'");
            var existing = dim.Hierarchy.FirstOrDefault(h => Names.Equals(h.Name, child) && Names.Equals(h.Parent, parent));
            if (existing != null) existing.Weight = link.Weight;
            else dim.Hierarchy.Add(new Member(0, child, parent, link.Weight));
        }

        public void DeleteLink(DimensionData dim, HierarchyMember link)
        {
            if (dim.Hierarchy.RemoveAll(h => Names.Equals(h.Name, link.Child) && Names.Equals(h.Parent, link.Parent)) == 0)
                throw NotFound("Link", link.Parent + " > " + link.Child);
        }

        static List<Member> Links(List<Member> hierarchy)
        {
            return (hierarchy ?? new List<Member>()).Where(h => !string.IsNullOrEmpty(h.Parent)).Select(h => new Member(0, h.Name, h.Parent, h.Weight)).ToList();
        }

        public void SaveDimension(DimensionData dim, SaveDimensionRequest request)
        {
            dim.Members = (request.OrderedMembers ?? new List<Member>()).Select(m => m.Name).Distinct(Names).ToList();
            dim.Hierarchy = Links(request.Hierarchy);
        }

        public void SaveHierarchy(DimensionData dim, string name, SaveHierarchyRequest request)
        {
            if (Names.Equals(name, dim.Name)) dim.Hierarchy = Links(request.Hierarchy);
            else dim.AlternateHierarchies[name] = Links(request.Hierarchy);
        }

        // ---- slices ----

        public SliceResponse Slice(DatabaseData db, CubeData cube, SliceRequest request)
        {
            List<string> Resolved(DimensionData dim, EdgeDimension edge) { return (edge.Subsets ?? new Subsets()).SelectMany(s => Resolve(dim, s)).Distinct().ToList(); }
            List<List<Tuple<DimensionData, string>>> Axis(SliceDimension axis)
            {
                var tuples = new List<List<Tuple<DimensionData, string>>> { new List<Tuple<DimensionData, string>>() };
                foreach (var edge in axis?.Dimensions ?? new Edge())
                {
                    var dim = CubeDimension(db, cube, edge.Name);
                    var members = Resolved(dim, edge);
                    tuples = tuples.SelectMany(t => members.Select(m => t.Concat(new[] { System.Tuple.Create(dim, m) }).ToList())).ToList();
                }
                return tuples;
            }
            var pages = new Dictionary<string, List<string>>(Names);
            var pageTuples = new List<Tuple<DimensionData, string>>();
            foreach (var edge in request.Pages?.Dimensions ?? new Edge())
            {
                var dim = CubeDimension(db, cube, edge.Name);
                pages[dim.Name] = Resolved(dim, edge);
                pageTuples.AddRange(pages[dim.Name].Select(m => System.Tuple.Create(dim, m)));
            }
            var rows = Axis(request.Rows);
            var columns = Axis(request.Columns);
            int labels = request.Rows?.Dimensions?.Count ?? 0;
            Field.FIELDTYPE Kind(IEnumerable<Tuple<DimensionData, string>> tuple) { return tuple.Any(t => !IsLeaf(t.Item1, t.Item2)) ? Field.FIELDTYPE.AGGREGATE : Field.FIELDTYPE.DETAIL; }
            string Label(List<Tuple<DimensionData, string>> tuple) { return string.Join(", ", tuple.Select(t => t.Item2)); }

            var response = new SliceResponse { Columns = new List<Column>(), Rows = new List<Row>(), Success = true };
            for (int i = 0; i < labels; i++) response.Columns.Add(new Column { Name = request.Rows.Dimensions[i].Name, Type = "LABEL" });
            foreach (var column in columns) response.Columns.Add(new Column { Name = Label(column), Type = Kind(column).ToString() });

            List<Tuple<DimensionData, string>> previous = null;
            foreach (var row in rows)
            {
                var fields = new Row();
                for (int i = 0; i < labels; i++)
                {
                    bool repeat = !request.FullyNestedRows && previous != null && Enumerable.Range(0, i + 1).All(l => previous[l].Item2 == row[l].Item2);
                    fields.Add(new Field(row[i].Item1.Name, repeat ? "" : row[i].Item2) { Type = Kind(new[] { row[i] }) });
                }
                bool anyValue = false;
                foreach (var column in columns)
                {
                    var point = new Dictionary<string, List<string>>(pages, Names);
                    foreach (var t in row.Concat(column)) point[t.Item1.Name] = new List<string> { t.Item2 };
                    double value = Value(db, cube, point, out bool any);
                    anyValue |= any;
                    fields.Add(new Field(any ? Label(column) : "", value) { Type = Kind(row.Concat(column).Concat(pageTuples)) });
                }
                if (request.Constrain && !anyValue) continue;
                response.Rows.Add(fields);
                previous = row;
            }
            return response;
        }

        public void SaveSlice(CubeData cube, string name, Slice slice)
        {
            slice.Name = name;
            cube.Slices.RemoveAll(s => Names.Equals(s.Name, name));
            cube.Slices.Add(slice);
        }

        // ---- new cube ----

        public NewCubeResponse CreateCube(DatabaseData db, NewCube newCube)
        {
            if (string.IsNullOrEmpty(newCube.Name) || db.Cubes.Any(c => Names.Equals(c.Name, newCube.Name)))
                return new NewCubeResponse { Code = 1, Description = "Cube '" + newCube.Name + "' exists or has no name" };
            if (newCube.Measures == null || newCube.Measures.Count == 0)
                return new NewCubeResponse { Code = 2, Description = "The cube has no measures" };

            DimensionData Ensure(string name, string type, IEnumerable<string> members)
            {
                var dim = db.Dimensions.FirstOrDefault(d => Names.Equals(d.Name, name));
                if (dim == null) db.Dimensions.Add(dim = new DimensionData { Name = name, Type = type });
                foreach (var m in members)
                    if (!dim.Members.Any(x => Names.Equals(x, m))) dim.Members.Add(m);
                return dim;
            }
            string MemberName(object value)
            {
                return value is DateTime date ? date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) : Convert.ToString(value, CultureInfo.InvariantCulture);
            }

            var dims = new List<DimensionData>();
            foreach (var d in newCube.Dimensions)
            {
                var fromRows = newCube.Rows.Select(r => r.FirstOrDefault(f => f.Name == d.Name)?.Value).Where(v => v != null).Select(MemberName);
                var type = d.Type == NewCube.CubeDimension.DIMENSIONTYPE.DATETIME ? "DATE_DIM" : d.Type == NewCube.CubeDimension.DIMENSIONTYPE.MEASURE ? "MEASURE_DIM" : "STANDARD_DIM";
                dims.Add(Ensure(d.Name, type, d.Members.Select(m => m.Name).Concat(fromRows)));
            }
            var measures = Ensure("Measures", "MEASURE_DIM", newCube.Measures.Select(m => m.Name));
            var cube = new CubeData { Name = newCube.Name, Dimensions = dims.Select(d => d.Name).Concat(new[] { measures.Name }).ToList() };
            db.Cubes.Add(cube);
            cells[cube] = new Dictionary<string, double>();

            var results = new ReadWriteResponses();
            foreach (var row in newCube.Rows)
            {
                var coords = newCube.Dimensions.Select(d => row.FirstOrDefault(f => f.Name == d.Name)?.Value).ToList();
                if (coords.Any(c => c == null)) continue;
                foreach (var measure in newCube.Measures)
                {
                    var field = row.FirstOrDefault(f => f.Name == measure.Name);
                    if (field?.Value == null || !double.TryParse(Convert.ToString(field.Value, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out double value)) continue;
                    var key = Key(coords.Select(MemberName).Select((m, i) => Member(dims[i], m)).Concat(new[] { Member(measures, measure.Name) }));
                    cells[cube].TryGetValue(key, out double sum);
                    cells[cube][key] = sum + value;
                    results.Add(new ReadWriteResponse { Value = value });
                }
            }
            return new NewCubeResponse { Success = true, Code = 0, Description = "Created", Results = results };
        }
    }
}
