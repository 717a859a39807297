/*
 * Describes one dimension placed on an edge: its name, type, position and the Subsets selected
 * from it. Display text joins each subset's display name with AND, and Simplify passes through to
 * each Subset.
 */
using Newtonsoft.Json;
using System;

namespace LorlaTra.Models
{
	[Serializable]
	public class EdgeDimension
	{
		public enum DIMENSIONTYPE {
			STANDARD,
			ACCOUNT,
			SCENARIO,
			CURRENCY,
			DATE,
			MEASURE,
			SSAS
		}

		public EdgeDimension( string dimension, DIMENSIONTYPE type, int index, Subsets sets )
		{
			Name = dimension;
			Type = type;
			Index = index;
			Subsets = sets;
		}

		public string Name { get; set; }

		/// <summary>
		/// Newtonsoft's JsonIgnore leaves Type and Index out of JSON, so only Name and Subsets are
		/// written.
		/// </summary>
		[JsonIgnore]
		public DIMENSIONTYPE Type { get; set; }

		[JsonIgnore]
		public int Index { get; set; }

		/// <summary>
		/// Matches type strings exactly and case-sensitively; anything else, including null, falls
		/// back to STANDARD, and SSAS is never returned from here.
		/// </summary>
		public static DIMENSIONTYPE ToType( string typeName )
		{	    
			if( typeName == "STANDARD_DIM" )
				return DIMENSIONTYPE.STANDARD;
			if( typeName == "ACCOUNT_DIM" )
				return DIMENSIONTYPE.ACCOUNT;
			if( typeName == "SCENARIO_DIM" )
				return DIMENSIONTYPE.SCENARIO;
			if( typeName == "CURRENCY_DIM" )
				return DIMENSIONTYPE.CURRENCY;
			if( typeName == "DATE_DIM" )
				return DIMENSIONTYPE.DATE;
			if( typeName == "MEASURE_DIM" )
				return DIMENSIONTYPE.MEASURE;

			return DIMENSIONTYPE.STANDARD;
		}

		public Subsets Subsets { get; set; }

		public string ToDisplayName( bool escapeNames, bool padSeparator )
		{
			// For example, subsets A and B give "A AND B", and an empty Subsets list gives an
			// empty string.
			string displayName = "";

			foreach( Subset s in Subsets )
			{
				if( !string.IsNullOrEmpty( displayName ) )
					displayName += " AND ";

				displayName += s.ToDisplayName( escapeNames, padSeparator );
			}

			return displayName;
		}

		public void Simplify()
		{
			foreach( Subset s in Subsets )
			{
				s.Simplify();
			}
		}
	}
}
