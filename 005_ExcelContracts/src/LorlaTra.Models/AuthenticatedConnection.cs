/*
 * Holds an authentication type and token, both set together by the constructor.
 */
using System;

namespace LorlaTra.Models
{
	public class AuthenticatedConnection
	{
		public enum TYPE {
			WINDOWS,
			LOGIN,
			/// <summary>
			/// Windows and OAuth share the values 0 and 1 with WINDOWS and LOGIN, so each pair
			/// compares equal.
			/// </summary>
			Windows = WINDOWS,
			OAuth = LOGIN
		}

		public TYPE Type { get; set; }
		public string Token { get; set; }

		public AuthenticatedConnection( TYPE type, string token )
		{
			Type = type;
			Token = token;
		}
	}
}
