/*
 * Saved subset definition for one dimension: a Subset type, an expression, an MDX function and a
 * member, stored in the settings' Subsets list. The empty constructor serves XmlSerializer, and
 * the other sets all five fields at once.
 */
using System;
using System.Xml.Serialization;

namespace LorlaTra.Models
{
	public class CustomSubset
	{
		public CustomSubset() { }

		public CustomSubset( string dimension, Subset.SUBSETTYPE type, string expression, Subset.MDXFUNCTION function, string member )
		{
			Dimension = dimension;
			Type = type;
			Expression = expression;
			Function = function;
			Member = member;
		}

		public string Dimension
		{
			get;
			set;
		}

		public Subset.SUBSETTYPE Type
		{
			get;
			set;
		}

		public string Expression
		{
			get;
			set;
		}

		public Subset.MDXFUNCTION Function
		{
			get;
			set;
		}

		public string Member
		{
			get;
			set;
		}
	}
}
