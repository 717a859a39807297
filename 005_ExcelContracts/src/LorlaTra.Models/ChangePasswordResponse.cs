/*
 * Reply to a password change, adding a numeric Code and a Description to the inherited Success and
 * ErrorData fields.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace LorlaTra.Models
{	
	[ComVisible( true )]
	[Serializable]
	[DataContract]
	public class ChangePasswordResponse : ApiBaseResponse
	{
		/// <summary>
		/// Implicit values run from SUCCESS 0 to GENERALPASSWORDERROR 4; the last two jump to 35002
		/// and 35005.
		/// </summary>
		public enum PASSWORDERRORS {
			SUCCESS = 0,
			WINDOWSAUTHCONNECTION,
			NOTCONNECTED,
			INVALIDPASSWORD,
			GENERALPASSWORDERROR,
			AUTHENTICATIONFAILED = 35002,
			BADUSER = 35005
		};

		[DataMember]
		public int Code { get; set; }

		[DataMember]
		public string Description { get; set; }
	}
}
