/*
 * List of Member with helpers that render it as delimited text, parse text back against a known
 * member set, and trim repeats. In the rendered text, blank members appear as empty slots.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace LorlaTra.Models
{
	[ComVisible( true )]
	[Serializable]
	[DataContract]
	public class Members : List<Member>
	{
		/// <summary>
		/// A separator is added only once some text exists, so leading blanks vanish. For example,
		/// a, BLANK, b with padSeparator gives "a ,  , b", while BLANK, a gives "a".
		/// </summary>
		public string ToString( bool escapeNames, bool padSeparator )
		{
			string memberString = "";
			foreach( Member m in this )
			{
				if( !string.IsNullOrEmpty( memberString ) )
				{
					if( padSeparator )
						memberString += " , ";
					else
						memberString += ",";
				}

				if( m.Type != Member.MEMBERTYPE.BLANK )
				{
					if( escapeNames && m.Name.Contains( "," ) ) 
						memberString += "\"" + m.Name + "\"";
					else 
						memberString += m.Name;
				}
			}
			return memberString;
		}

		/// <summary>
		/// Puts the separator before each member after the first; with includeBlank false, blank or
		/// unnamed members get none. For example, with ';', the members a, BLANK, b give "a;;b"
		/// with includeBlank and "a;b" without it.
		/// </summary>
		public string ToMemberString( char separator, bool includeBlank )
		{
			bool first = true;
			string membersString = "";
			foreach( Member m in this )
			{
				if( !first )
				{
					if( includeBlank || ( m.Type != Member.MEMBERTYPE.BLANK && !string.IsNullOrEmpty( m.Name ) ) )
					{
						membersString += separator;
					}
				}

				if( m.Type != Member.MEMBERTYPE.BLANK )
				{
					membersString += m.Name;
				}
				
				first = false;
			}

			return membersString;
		}

		/// <summary>
		/// Drops null entries and consecutive repeats, and stops at the first later reappearance of
		/// the first name. For example, a, a, b, c, a, b becomes a, b, c.
		/// </summary>
		public void Simplify()
		{
			string firstName = null;
			string lastName = null;

			Members members = new Members();

			foreach( Member m in this )
			{
				if( m != null )
				{
					// remove concurrent duplicates
					if( lastName == null || m.Name != lastName )
					{
						if( firstName != null && m.Name == firstName )
						{
							break;
						}

						if( firstName == null )
						{
							firstName = m.Name;
						}

						members.Add( m );
						lastName = m.Name;
					}
				}
			}

			// Rebuilds the list in place, so every holder of this instance sees the trimmed
			// result.
			Clear();
			AddRange( members );
		}

		/// <summary>
		/// Splits on the separator and turns each empty piece into a BLANK placeholder with ID -1.
		/// Other pieces must exactly match a name in members; the first match is reused and unknown
		/// names are dropped. For example, "a;;x" with only a known gives a, BLANK.
		/// </summary>
		public static Members ParseMemberString( string memberString, char seperator, Members members )
		{
			string[] strmembers = memberString.Split( seperator );

			Members nmembers = new Members();
			foreach( string mem in strmembers )
			{
				// blank member
				if( string.IsNullOrEmpty( mem ) )
				{
					nmembers.Add( new Member( -1, "BLANK", Member.MEMBERTYPE.BLANK ) );
					continue;
				}

				// find member
				Member mm = members.Find( x => x.Name == mem );
				if( mm != null ) 
				{
					nmembers.Add( mm );
				}
			}
			
			return nmembers;
		}
	}
}
