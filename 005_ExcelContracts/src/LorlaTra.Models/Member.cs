/*
 * Dimension member with an ID, name, parent, weight and MEMBERTYPE. The constructors copy another
 * member or set a subset of the fields, and ToString(bool) renders the name for member lists.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace LorlaTra.Models
{
	[ComVisible( true )]
	[Serializable]
	[DataContract]
	public class Member
	{
		public enum MEMBERTYPE {
			ROOTNODE,
			AGGREGATE,
			DETAIL,
			ORPHAN,
			SOURCEAGGREGATE,
			SOURCEDETAIL,
			INPUT,
			BLANK,
			CALCULATION
		}

		[DataMember]
		public int ID { get; set; }

		[DataMember]
		public string Name { get; set; }

		[DataMember]
		public string Parent { get; set; }

		/// <summary>
		/// Defaults to 1; the float literal 1f converts to double 1.0, and the (id, name, type)
		/// constructor keeps this default.
		/// </summary>
		[DataMember]
		public double Weight { get; set; } = 1f;

		[DataMember]
		public MEMBERTYPE Type { get; set; }

		public Member() { }

		/// <summary>
		/// Copies all five serialized fields from rhs into this new member.
		/// </summary>
		public Member( Member rhs ) 
		{
			ID = rhs.ID;
			Name = rhs.Name;
			Parent = rhs.Parent;
			Type = rhs.Type;
			Weight = rhs.Weight;
		}

		public Member( int id, string name, MEMBERTYPE type )
		{
			ID = id;
			Name = name;
			Type = type;
		}

		public Member( int id, string name, string parent, double weight )
		{
			ID = id;
			Name = name;
			Parent = parent;
			Weight = weight;
		}

		public bool IsSource
		{
			get 
			{
				// True only for SOURCEAGGREGATE and SOURCEDETAIL.
				return Type == MEMBERTYPE.SOURCEAGGREGATE || Type == MEMBERTYPE.SOURCEDETAIL;
			}
		}

		/// <summary>
		/// Returns an empty string for blank members or a null name; with escapeNames, a name
		/// containing a comma, such as a,b, is wrapped in double quotes.
		/// </summary>
		public string ToString( bool escapeNames )
		{
			if( Name != null && Type != MEMBERTYPE.BLANK )
			{
				// surround in quotes if the name contains commas
				if( escapeNames && Name.Contains( "," ) )
					return "\"" + Name + "\"";
				
				return Name;
			}

			return "";
		}
	}
}
