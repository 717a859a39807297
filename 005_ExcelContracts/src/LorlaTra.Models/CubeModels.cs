/*
 * Defines the serializable data contracts for cube, slice, hierarchy and read/write requests and
 * responses, plus client-side slice display options. NewCube collects dimensions, measures and
 * rows, and each dimension removes duplicate members as they are added. Slice and SliceRequest
 * describe page, column and row axes through SliceDimension, while SliceOptions carries sheet
 * settings and default ARGB colors. Subset holds the main logic: it turns a subset into display
 * and storage strings and parses those strings back, so ToSubsetString and ParseSubsetString must
 * keep the same prefixes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;

namespace LorlaTra.Models
{

	#region Custom Cube

	/// <summary>
	/// Custom cube built in memory; the constructor creates every collection so callers can add at
	/// once, but DataContractSerializer does not run constructors, so after deserialization a
	/// collection is only set if it was present in the data.
	/// </summary>
	[Serializable]
	[DataContract]
	[ComVisible(true)]
	public class NewCube
	{
		/// <summary>
		/// CUSTOM CUBE CONSTRUCTOR
		/// </summary>
		public NewCube(string cubeName)
		{
			Name = cubeName;
			Dimensions = new CubeDimensions();
			Measures = new CubeMeasures();
			Rows = new List<Row>();
		}
		[DataMember]
		public string Name { get; set; }
		[DataMember]
		public CubeDimensions Dimensions { get; set; }
		[DataMember]
		public CubeMeasures Measures { get; set; }
		[DataMember]
		public List<Row> Rows { get; set; }
		/// <summary>
		/// CubeDimension
		/// </summary>
		[Serializable]
		[ComVisible(true)]
		[DataContract]
		public class CubeDimension
		{
			/// <summary>
			/// Members starts empty; StartDate and EndDate already hold their initializer values
			/// when this body runs.
			/// </summary>
			public CubeDimension(string dimName, DIMENSIONTYPE type)
			{
				Name = dimName;
				Type = type;
				Members = new CubeDimensionMembers();
			}
			[DataMember]
			public string Name { get; set; }
			/// <summary>
			/// Adds a member by name and ignores null. DATETIME dimensions accept any object
			/// through ToString, so a DateTime becomes its culture-formatted text; other dimension
			/// types accept only strings and silently drop anything else, such as a number. A name
			/// already present (exact, case-sensitive match) is skipped, so adding "East" twice
			/// leaves one member; the check scans the list, so cost grows with member count.
			/// </summary>
			public void AddMember(object member)
			{
				if (member == null)
				{
					return;
				}
				string MemberName = null;
				if (Type == DIMENSIONTYPE.DATETIME)
				{
					MemberName = member.ToString();
				}
				else if (member is string)
				{
					MemberName = (string)member;
				}
				if (MemberName != null)
				{
					if (Members.Find(delegate(CubeDimensionMember x) { return x.Name == MemberName; }) == null)
					{
						Members.Add(new CubeDimensionMember(MemberName));
					}
				}
			}
			[DataMember]
			public DIMENSIONTYPE Type { get; set; }
			[DataMember]
			public CubeDimensionMembers Members { get; set; }
			public enum DIMENSIONTYPE { STANDARD, DATETIME, MEASURE };
			/// <summary>
			/// StartDate defaults to the moment of construction and EndDate to DateTime.MinValue,
			/// so a new dimension has an end before its start until both are set.
			/// </summary>
			[DataMember]
			public DateTime StartDate { get; set; } = DateTime.Now;
			[DataMember]
			public DateTime EndDate { get; set; } = DateTime.MinValue;

			[Serializable]
			[ComVisible(true)]
			[DataContract]
			public class CubeDimensionMember
			{
				public CubeDimensionMember(string memName)
				{
					Name = memName;
				}
				[DataMember]
				public string Name { get; set; }
			}
			/// <summary>
			/// Named list type so the serializer emits a collection contract; it adds no behavior
			/// to List.
			/// </summary>
			[Serializable]
			[ComVisible(true)]
			[CollectionDataContract]
			public class CubeDimensionMembers : List<CubeDimensionMember>
			{
				public CubeDimensionMembers()
				{
				}
			}
		}
		/// <summary>
		/// CubeDimensions
		/// </summary>
		[Serializable]
		[ComVisible(true)]
		[CollectionDataContract]
		public class CubeDimensions : List<NewCube.CubeDimension>
		{
			public CubeDimensions()
			{
			}
		}
		/// <summary>
		/// CubeMeasure
		/// </summary>
		[Serializable]
		[ComVisible(true)]
		[DataContract]
		public class CubeMeasure
		{
			public CubeMeasure(string measureName)
			{
				Name = measureName;
			}
			[DataMember]
			public string Name { get; set; }
		}
		/// <summary>
		/// CubeMeasures
		/// </summary>
		[Serializable]
		[ComVisible(true)]
		[CollectionDataContract]
		public class CubeMeasures : List<CubeMeasure>
		{
			public CubeMeasures()
			{
			}
		}
	}

	/// <summary>
	/// Result of creating a cube: success flag, code and description, with any returned values in
	/// Results.
	/// </summary>
	[Serializable]
	[DataContract]
	[ComVisible(true)]
	public class NewCubeResponse
	{
		[DataMember]
		public bool Success { get; set; }
		[DataMember]
		public int Code { get; set; }
		[DataMember]
		public string Description { get; set; }
		[DataMember]
		public ReadWriteResponses Results { get; set; }
	}
	#endregion

	#region Hierarchy

	/// <summary>
	/// Recursive tree node; Children is not initialized here, so it stays null until set.
	/// </summary>
	[Serializable]
	[DataContract]
	[ComVisible(true)]
	public class HierarchyNode
	{
		[DataMember]
		public string Member { get; set; }

		[DataMember]
		public Member.MEMBERTYPE Type { get; set; }

		[DataMember]
		public List<HierarchyNode> Children { get; set; }
	}
	#endregion

	#region Open
	/// <summary>
	/// Names the database, cube and saved slice to load; OpenSliceResponse returns that slice, and
	/// SlicesRequest with SlicesResponse list the slices of one cube.
	/// </summary>
	[Serializable]
	[DataContract]
	[ComVisible(true)]
	public class OpenSliceRequest : ApiBaseRequest
	{
		[DataMember]
		public string DatabaseName { get; set; }
		[DataMember]
		public string CubeName { get; set; }
		[DataMember]
		public string SliceName { get; set; }
	}
	[Serializable]
	[DataContract]
	[ComVisible(true)]
	public class OpenSliceResponse : ApiBaseResponse
	{
		[DataMember]
		public Slice Slice { get; set; }
	}
	[Serializable]
	[DataContract]
	[ComVisible(true)]
	public class SlicesRequest : ApiBaseRequest
	{
		[DataMember]
		public string DatabaseName { get; set; }
		[DataMember]
		public string CubeName { get; set; }
	}
	[Serializable]
	[DataContract]
	[ComVisible(true)]
	public class SlicesResponse : ApiBaseResponse
	{
		[DataMember]
		public List<Slice> Slices { get; set; }
	}
	#endregion Open

	#region Other classes 

	/// <summary>
	/// Pairs a member with an index and a weight; unlike the contract types around it, it carries
	/// no serialization attributes.
	/// </summary>
	public class ParentChildItem
	{
		/// <summary>
		/// CONSTRUCTOR
		/// </summary>
		public ParentChildItem(int index, Member member, double weight)
		{
			Index = index;
			Member = member;
			Weight = weight;
		}
		public int Index { get; set; }
		public Member Member { get; set; }
		public double Weight { get; set; }
	}

	[Serializable]
	[DataContract]
	[ComVisible(true)]
	public class Password
	{
		[DataMember]
		public string OldPassword { get; set; }

		[DataMember]
		public string NewPassword { get; set; }

		[DataMember]
		public string VerifyPassword { get; set; }
	}

	/// <summary>
	/// One cube cell: Value together with the coordinates in Dimensions that address it.
	/// </summary>
	[Serializable]
	[DataContract]
	[ComVisible(true)]
	public class Point
	{
		[DataMember]
		public object Value { get; set; }
		[DataMember]
		public List<Tuple> Dimensions { get; set; }
	}
	[DataContract]
	public class Points : List<Point>
	{
		public Points()
		{

		}
	}

	/// <summary>
	/// Addresses a single Point in the named database and cube.
	/// </summary>
	[Serializable]
	[DataContract]
	[ComVisible(true)]
	public class ReadWriteRequest : ApiBaseRequest
	{
		[DataMember]
		public string DatabaseName { get; set; }
		[DataMember]
		public string CubeName { get; set; }

		[DataMember]
		public Point Point { get; set; }
	}

	/// <summary>
	/// Value for one point, typed as object so numbers and text both fit.
	/// </summary>
	[Serializable]
	[DataContract]
	[ComVisible(true)]
	public class ReadWriteResponse
	{
		[DataMember]
		public object Value { get; set; }
	}
	[Serializable]
	[DataContract]
	[ComVisible(true)]
	public class ReadWriteResponses : List<ReadWriteResponse>
	{
		public ReadWriteResponses()
		{
		}
	}

	/// <summary>
	/// Code and description pair; ReadWriteStatuses collects several of them.
	/// </summary>
	[Serializable]
	[DataContract]
	[ComVisible(true)]
	public class Status
	{
		[DataMember]
		public int Code { get; set; }
		[DataMember]
		public string Description { get; set; }
	}
	[Serializable]
	[DataContract]
	[ComVisible(true)]
	public class ReadWriteStatuses : List<Status>
	{
		public ReadWriteStatuses()
		{
		}
	}


	/// <summary>
	/// One row of fields, used by both NewCube.Rows and SliceResponse.Rows; CollectionDataContract
	/// makes it serialize as a plain list.
	/// </summary>
	[Serializable]
	[CollectionDataContract]
	[ComVisible(true)]
	public class Row : List<Field>
	{
		public Row() : base()
		{
		}
	}


	/// <summary>
	/// Carries two member lists, OrderedMembers and Hierarchy; neither is initialized here.
	/// </summary>
	[Serializable]
	[DataContract]
	[ComVisible(true)]
	public class SaveDimensionRequest
	{
		[DataMember]
		public List<Member> OrderedMembers { get; set; }

		[DataMember]
		public List<Member> Hierarchy { get; set; }
	}

	/// <summary>
	/// Declares its own Code and Description alongside what ApiBaseResponse provides; the hierarchy
	/// and slice save responses follow the same shape.
	/// </summary>
	[Serializable]
	[DataContract]
	[ComVisible(true)]
	public class SaveDimensionResponse : ApiBaseResponse
	{
		[DataMember]
		public int Code { get; set; }

		[DataMember]
		public string Description { get; set; }
	}

	[Serializable]
	[DataContract]
	[ComVisible(true)]
	public class SaveHierarchyRequest
	{
		[DataMember]
		public string Name { get; set; }
		[DataMember]
		public List<Member> Hierarchy { get; set; }
	}

	[Serializable]
	[DataContract]
	[ComVisible(true)]
	public class SaveHierarchyResponse : ApiBaseResponse
	{
		[DataMember]
		public int Code { get; set; }

		[DataMember]
		public string Description { get; set; }
	}

	/// <summary>
	/// Sends a whole Slice under SliceName, with database and cube naming where it belongs.
	/// </summary>
	[Serializable]
	[DataContract]
	[ComVisible(true)]
	public class SaveSliceRequest : ApiBaseRequest
	{
		[DataMember]
		public string DatabaseName { get; set; }
		[DataMember]
		public string CubeName { get; set; }
		[DataMember]
		public string SliceName { get; set; }
		[DataMember]
		public Slice Slice { get; set; }
	}

	[Serializable]
	[DataContract]
	[ComVisible(true)]
	public class SaveSliceResponse : ApiBaseResponse
	{
		[DataMember]
		public int Code { get; set; }

		[DataMember]
		public string Description { get; set; }
	}
	/// <summary>
	/// Names a dimension with a list of member names and a subset name, all kept as plain strings.
	/// </summary>
	[Serializable]
	[DataContract]
	[ComVisible(true)]
	public class DimensionSet
	{
		[DataMember]
		public string Name { get; set; }

		[DataMember]
		public List<string> Members { get; set; }

		[DataMember]
		public string Subset { get; set; }
	}

	/// <summary>
	/// Saved view of a cube: the axes Pages, Columns and Rows each wrap an Edge in a
	/// SliceDimension.
	/// </summary>
	[Serializable]
	[DataContract]
	[ComVisible(true)]
	public class Slice
	{
		[DataMember]
		public string Name { get; set; }

		[DataMember]
		public bool Constrain { get; set; }

		/// <summary>
		/// VISIBILITY has explicit values 0 and 1, and a Slice that never sets it is PUBLIC.
		/// </summary>
		[DataMember]
		public VISIBILITY visibility { get; set; }

		public enum VISIBILITY { PUBLIC = 0, PRIVATE = 1 }

		[DataMember]
		public SliceDimension Pages { get; set; }
		[DataMember]
		public SliceDimension Columns { get; set; }
		[DataMember]
		public SliceDimension Rows { get; set; }
	}

	[Serializable]
	[ComVisible(true)]
	[DataContract]
	public class Slices : List<Slice>
	{

	}



	[Serializable]
	[DataContract]
	[ComVisible(true)]
	public class SliceDimension
	{
		[DataMember]
		public Edge Dimensions { get; set; }
	}




	/// <summary>
	/// SliceOptions
	/// </summary>
	public class SliceOptions
	{
		/// <summary>
		/// Only ExistingSheet starts true; every other flag is false and each color takes its
		/// static default.
		/// </summary>
		public SliceOptions()
		{
			this.CreateNewWorkbook = false;
			this.CreateNewSheetInCurrentWorkbook = false;
			this.ExistingSheet = true;
			this.ConstrainRows = false;
			this.DeleteRemovedRows = false;
			this.ExpandableMembers = false;
			this.DynamicRowLabels = false;
			this.ExpandChild = false;
			this.HorizontalHeaders = false;
			this.AutoShowSidebar = false;
			this.FormulaColor = DefaultFormulaColor;
			this.AggregateColor = DefaultAggregateColor;
			this.DetailColor = DefaultDetailColor;
			this.ExcelFunctionColor = DefaultExcelFunctionColor;
			this.EmbedExcelFunctions = false;
			this.FormatCells = false;
		}
		public bool CreateNewWorkbook { get; set; }
		public bool CreateNewSheetInCurrentWorkbook { get; set; }
		public bool ExistingSheet { get; set; }
		public bool ConstrainRows { get; set; }
		public bool DeleteRemovedRows { get; set; }
		public bool ExpandableMembers { get; set; }
		public bool DynamicRowLabels { get; set; }
		public bool ExpandChild { get; set; }
		public bool HorizontalHeaders { get; set; }
		public bool AutoShowSidebar { get; set; }

		/// <summary>
		/// Default colors are fixed once per type as packed ARGB ints; with alpha 255 the top bit
		/// is set, so these opaque values are negative when read as int.
		/// </summary>
		private static int _defaultAggregateColor = System.Drawing.Color.Blue.ToArgb();
		public static int DefaultAggregateColor { get { return _defaultAggregateColor; } }

		private static int _defaultFormulaColor = System.Drawing.Color.Green.ToArgb();
		public static int DefaultFormulaColor { get { return _defaultFormulaColor; } }

		private static int _defaultDetailColor = System.Drawing.Color.Black.ToArgb();
		public static int DefaultDetailColor { get { return _defaultDetailColor; } }

		private static int _defaultExcelFunctionColor = System.Drawing.Color.Red.ToArgb();
		public static int DefaultExcelFunctionColor { get { return _defaultExcelFunctionColor; } }

		/// <summary>
		/// Instance colors use the same ARGB ints and can be changed per options object without
		/// touching the defaults.
		/// </summary>
		public int FormulaColor { get; set; }
		public int AggregateColor { get; set; }
		public int DetailColor { get; set; }
		public int ExcelFunctionColor { get; set; }
		public bool EmbedExcelFunctions { get; set; }

		public bool FormatCells { get; set; }
	}

	/// <summary>
	/// Asks for slice data with the same three axes as Slice plus flags for nesting and collapsing
	/// blanks; SliceResponse answers with columns and rows.
	/// </summary>
	[Serializable]
	[DataContract]
	[ComVisible(true)]
	public class SliceRequest : ApiBaseRequest
	{
		[DataMember]
		public string DatabaseName { get; set; }
		[DataMember]
		public string CubeName { get; set; }
		[DataMember]
		public bool Constrain { get; set; }
		[DataMember]
		public bool FullyNestedRows { get; set; }
		[DataMember]
		public bool FullyNestedColumns { get; set; }
		[DataMember]
		public bool CollapseMultipleBlanks { get; set; }

		[DataMember]
		public SliceDimension Pages { get; set; }
		[DataMember]
		public SliceDimension Columns { get; set; }
		[DataMember]
		public SliceDimension Rows { get; set; }
	}

	[Serializable]
	[DataContract]
	[ComVisible(true)]
	public class SliceResponse : ApiBaseResponse
	{
		[DataMember]
		public List<Column> Columns { get; set; }
		[DataMember]
		public List<Row> Rows { get; set; }
	}

	/// <summary>
	/// Set of members within one dimension, described by Type and, depending on it, by Name,
	/// Members, Expression or Function with FunctionMember.
	/// </summary>
	[Serializable]
	[ComVisible(true)]
	[DataContract]
	public class Subset
	{
		/// <summary>
		/// Defaults to a NAMED subset with no name and no function.
		/// </summary>
		public Subset()
		{
			this.Type = SUBSETTYPE.NAMED;
			this.Function = MDXFUNCTION.NOFUNCTION;
		}

		/// <summary>
		/// Explicit member list, always typed UNIQUE.
		/// </summary>
		public Subset(string dimensionName, Members members)
		{
			this.DimensionName = dimensionName;
			this.Members = members;
			this.Type = SUBSETTYPE.UNIQUE;
		}
		/// <summary>
		/// Reserved names map to their types only on an exact, case-sensitive match with the enum
		/// name: "ALL" gives ALL, "all" gives NAMED. Function keeps its default NOFUNCTION.
		/// </summary>
		public Subset(string dimensionName, string name)
		{
			this.DimensionName = dimensionName;
			this.Name = name;
			if (this.Name == SUBSETTYPE.ALL.ToString())
			{
				this.Type = SUBSETTYPE.ALL;
			}
			else if (this.Name == SUBSETTYPE.AGGREGATES.ToString())
			{
				this.Type = SUBSETTYPE.AGGREGATES;
			}
			else if (this.Name == SUBSETTYPE.DETAILS.ToString())
			{
				this.Type = SUBSETTYPE.DETAILS;
			}
			else
			{
				this.Type = SUBSETTYPE.NAMED;
			}
		}
		/// <summary>
		/// Sets every field as given without checks; the parser uses it for WILDCARD, REGEX and
		/// CALCULATION with an empty Name.
		/// </summary>
		public Subset(string dimName, string name, SUBSETTYPE type, string expression, Members members)
		{
			this.DimensionName = dimName;
			this.Name = name;
			this.Type = type;
			this.Expression = expression;
			this.Members = members;
		}
		/// <summary>
		/// MDX-function subset, such as CHILDREN of a given member; Name stays null.
		/// </summary>
		public Subset(string dimName, MDXFUNCTION function, string member)
		{
			this.DimensionName = dimName;
			this.Type = SUBSETTYPE.MDXFUNCTION;
			this.Function = function;
			this.FunctionMember = member;
		}

		[DataMember]
		public string DimensionName { get; set; }
		/// <summary>
		/// EmitDefaultValue false leaves out members holding their default, so null strings and
		/// Type ALL and Function NOFUNCTION (both value 0) are not written, and they read back as
		/// those same defaults.
		/// </summary>
		[DataMember(EmitDefaultValue = false)]
		public string Name { get; set; }
		[DataMember(EmitDefaultValue = false)]
		public SUBSETTYPE Type { get; set; }
		[DataMember(EmitDefaultValue = false)]
		public MDXFUNCTION Function { get; set; }
		[DataMember(EmitDefaultValue = false)]
		public string Expression { get; set; }
		[DataMember(EmitDefaultValue = false)]
		public string FunctionMember { get; set; }
		[DataMember(EmitDefaultValue = false)]
		public Members Members { get; set; }

		/// <summary>
		/// Has no DataMember, so it is not carried by the data contract and comes back false after
		/// a round trip.
		/// </summary>
		public bool IsCustom { get; set; }

		/// <summary>
		/// Builds a new list on each call; a null Members gives an empty list, and a null entry
		/// gives "" so positions still line up with Members.
		/// </summary>
		public List<string> MemberNames
		{
			get
			{
				List<string> names = new List<string>();
				foreach (Member member in Members ?? new Members())
				{
					if (member != null)
					{
						names.Add(member.ToString(false));
					}
					else
					{
						names.Add("");
					}
				}
				return names;
			}
		}

		/// <summary>
		/// UNIQUE subsets show their members; otherwise a non-empty Name takes priority over the
		/// type label. Unnamed typed subsets render in the prefix form the parser reads: Function
		/// CHILDREN with member "Total" gives "SetExpression(CHILDREN;Total)". Both flags only
		/// matter in the UNIQUE branch.
		/// </summary>
		public string ToDisplayName(bool escapeNames, bool padSeparator)
		{
			string displayName = "";
			if (this.Type == SUBSETTYPE.UNIQUE)
			{
				return this.ToMemberString(escapeNames, padSeparator);
			}
			else if (!string.IsNullOrEmpty(this.Name))
			{
				displayName = this.Name;
			}
			else if (Type == SUBSETTYPE.MDXFUNCTION)
			{
				displayName = "SetExpression(" + Function + ";" + FunctionMember + ")";
			}
			else if (Type == SUBSETTYPE.REGEX)
			{
				displayName = "Regex(" + Expression + ")";
			}
			else if (Type == SUBSETTYPE.WILDCARD)
			{
				displayName = "Wildcard(" + Expression + ")";
			}
			else if (Type == SUBSETTYPE.CALCULATION)
			{
				displayName = "Calculation(" + Expression + ")";
			}
			else
			{
				// ALL, AGGREGATES, DETAILS, unnamed NAMED and the remaining types fall back to the
				// enum name.
				displayName = this.Type.ToString();
			}
			return displayName;
		}

		/// <summary>
		/// Joins member names for UNIQUE subsets only and returns "" otherwise. A separator is
		/// added only once text exists, so blanks at the start vanish while later ones leave an
		/// empty slot: [A, BLANK, B] gives "A,,B", and [BLANK, A] gives "A".
		/// </summary>
		public string ToMemberString(bool escapeNames, bool padSeparator)
		{
			string val = "";
			if (this.Type == SUBSETTYPE.UNIQUE && Members != null)
			{
				foreach (Member member in Members)
				{
					if (!String.IsNullOrEmpty(val))
					{
						if (padSeparator)
						{
							val += " , ";
						}
						else
						{
							val += ",";
						}
					}

					if (member.Type != Member.MEMBERTYPE.BLANK)
					{
						// With escaping on, a name containing a comma is wrapped in double quotes
						// so the joined text can still be split on commas.
						if (escapeNames && member.Name.Contains(","))
						{
							val += "\"" + member.Name + "\"";
						}
						else
						{
							val += member.Name;
						}
					}
				}
			}
			return val;
		}

		/// <summary>
		/// Storage form read by ParseSubsetString: a non-empty Name first, then a Members(...) list
		/// joined with ';', then the unescaped display form. Parsed Wildcard, Regex and Calculation
		/// subsets have Name "", so they reach the display form and keep their prefix.
		/// </summary>
		public string ToSubsetString()
		{
			if (!string.IsNullOrEmpty(this.Name))
			{
				return this.Name;
			}
			else if (Members != null && Members.Count > 0)
			{
				return "Members(" + Members.ToMemberString(';', true) + ")";
			}
			return this.ToDisplayName(false, false);
		}

		/// <summary>
		/// Recognizes the prefixes written by ToSubsetString and strips the prefix plus the last
		/// character, taken to be the closing parenthesis: "Regex(^A)" has length 9, so
		/// Substring(6, 2) yields "^A". Text with no known prefix becomes a name through the
		/// (dimension, name) constructor, which also detects ALL, AGGREGATES and DETAILS.
		/// </summary>
		public static Subset ParseSubsetString(string dimensionName, string subsetString, Members members)
		{
			if (subsetString.StartsWith("Members("))
			{
				Members resultMembers = Members.ParseMemberString(subsetString.Substring(8, subsetString.Length - 9), ';', members);
				return new Subset(dimensionName, resultMembers);
			}
			else if (subsetString.StartsWith("Wildcard("))
			{
				string expr = subsetString.Substring(9, subsetString.Length - 10);
				return new Subset(dimensionName, "", Subset.SUBSETTYPE.WILDCARD, expr, null);
			}
			else if (subsetString.StartsWith("Regex("))
			{
				string expr = subsetString.Substring(6, subsetString.Length - 7);
				return new Subset(dimensionName, "", Subset.SUBSETTYPE.REGEX, expr, null);
			}
			else if (subsetString.StartsWith("SetExpression("))
			{
				string expr = subsetString.Substring(14, subsetString.Length - 15);
				// Text before the first ';' is parsed case-insensitively as an MDXFUNCTION and the
				// next part as the member. An unknown function or a missing ';' returns null, the
				// only null result of this method, and anything after a second ';' is dropped.
				try
				{
					string[] parts = expr.Split(';');
					MDXFUNCTION function = (MDXFUNCTION)Enum.Parse(typeof(MDXFUNCTION), parts[0], true);
					return new Subset(dimensionName, function, parts[1]);
				}
				catch (Exception)
				{
					// bad subset string
					return null;
				}
			}
			else if (subsetString.StartsWith("Calculation("))
			{
				string expr = subsetString.Substring(12, subsetString.Length - 13);
				return new Subset(dimensionName,"", Subset.SUBSETTYPE.CALCULATION, expr, null);
			}
			return new Subset(dimensionName, subsetString);
		}

		/// <summary>
		/// Only UNIQUE subsets change, and the work is passed to the member list.
		/// </summary>
		public void Simplify()
		{
			if (this.Type == Subset.SUBSETTYPE.UNIQUE)
			{
				Members.Simplify();
			}
		}
		/// <summary>
		/// These enum names are the text expected inside SetExpression(...) and the reserved names
		/// matched by the (dimension, name) constructor.
		/// </summary>
		public enum MDXFUNCTION { NOFUNCTION, CHILDREN, CHILDRENWITHMEMBER, DESCENDENTS };
		public enum SUBSETTYPE { ALL, AGGREGATES, DETAILS, MDXFUNCTION, NAMED, UNIQUE, EXPRESSION, DATERANGE, WILDCARD, REGEX, CALCULATION };
	}
	#endregion // other classes
}
