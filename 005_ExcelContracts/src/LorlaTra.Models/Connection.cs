using System;
using System.Xml.Serialization;

namespace LorlaTra.Models
{
	/// <summary>
	/// A saved server connection. It has no data contract attributes, unlike the request and
	/// response types.
	/// </summary>
	[Serializable]
	public class Connection
	{
		/// <summary>
		/// Lets serializers that create the object first and then set its properties build a
		/// Connection.
		/// </summary>
		public Connection(){}

		/// <summary>
		/// A new connection.
		/// </summary>
		/// <param name="customer">The customer identifier.</param>
		/// <param name="name">The name of the connection.</param>
		/// <param name="url">The URL of the connection.</param>
		/// <param name="database">The default database on the server.</param>
		/// <param name="windowsAuthentication">True to use windows authentication.</param>
		public Connection( string customer, string name, string url, string database, bool windowsAuthentication )
		{
			Customer = customer;
			Name = name;
			Url = url;
			Database = database;
			WindowsAuthentication = windowsAuthentication;
			// A new connection never starts as the default. The parameterless constructor also
			// leaves Default false, because that is the bool default.
			Default = false;
		}

		/// <summary>
		/// Lists and combo boxes show Name, and show null when Name is unset.
		/// </summary>
		public override string ToString() 
		{
			return Name;
		}

		/// <summary>
		/// The Customer identifier.
		/// </summary>
		public string Customer
		{
			get;
			set;
		}

		/// <summary>
		/// The connection name.
		/// </summary>
		public string Name
		{
			get;
			set;
		}

		/// <summary>
		/// The server URL.
		/// </summary>
		public string Url
		{
			get;
			set;
		}

		/// <summary>
		/// The Database name.
		/// </summary>
		public string Database
		{
			get;
			set;
		}

		/// <summary>
		/// Whether to use windows authentication.
		/// </summary>
		public bool WindowsAuthentication
		{
			get;
			set;
		}

		/// <summary>
		/// Whether this is the default connection.
		/// </summary>
		public bool Default
		{
			get;
			set;
		}

	}
}
