/*
 * Named value of any object type with a FIELDTYPE, serialized for COM and data contracts.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace LorlaTra.Models
{
	[ComVisible( true )]
	[Serializable]
	[DataContract]
	public class Field
	{
		public enum FIELDTYPE
		{
			UNKNOWN,
			AGGREGATE,
			DETAIL,
			FORMULA
		}

		/// <summary>
		/// Only this constructor sets UNKNOWN explicitly; the name/value constructor leaves Type at
		/// its default 0, which is also UNKNOWN.
		/// </summary>
		public Field()
		{
			Type = FIELDTYPE.UNKNOWN;
		}

		public Field( string name, object value )
		{
			Name = name;
			Value = value;
		}

		[DataMember]
		public string Name
		{
			get;
			set;
		}

		[DataMember]
		public object Value
		{
			get;
			set;
		}

		[DataMember]
		public FIELDTYPE Type
		{
			get;
			set;
		}
	}
}
