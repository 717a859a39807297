/*
 * Loads and saves per-user settings as XML under the local application data folder. Constructing
 * ConfigurationSettings first migrates an older all-users file when it exists and no new file
 * does: it copies the file, reads it as OldConfiguration, moves its fields into a Configuration,
 * saves it and deletes the old file. It then loads the new file or writes defaults. Callers change
 * Configuration in memory, for example through upsertUserConnection, and must call
 * SaveConfigurationSettings to persist the change.
 */
using Newtonsoft.Json;
using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace LorlaTra.Models
{
	/// <summary>
	/// Shape of the older settings file; its XML root is also named Configuration, and its
	/// connections sit one level deeper, inside UserConnections.
	/// </summary>
	[Serializable]
	[XmlRoot( "Configuration" )]
	public class OldConfiguration
	{
		public System.Collections.Generic.List<UserConnection> UserConnections { get; set; }

		[XmlArrayItem( "Url" )]
		public System.Collections.Generic.List<string> Urls { get; set; }

		public int CacheExpiry { get; set; }
		public bool DisableCaching { get; set; }

		public SliceOptions SliceOptions { get; set; }

		public CustomSubsets Subsets { get; set; }
		public CustomCalculations Calculations { get; set; }		
	}

	/// <summary>
	/// Current settings shape; XmlSerializer writes Connections items as Connection elements and
	/// Urls items as Url elements.
	/// </summary>
	[Serializable]
	public class Configuration
	{
		[XmlArrayItem("Connection")]
		public Connections Connections { get; set; }

		[XmlArrayItem("Url")]
		public System.Collections.Generic.List<string> Urls { get; set; }

		public int CacheExpiry { get; set; }
		public bool DisableCaching { get; set; }

		public SliceOptions SliceOptions { get; set; }

		public CustomSubsets Subsets { get; set; }
		public CustomCalculations Calculations { get; set; }

		/// <summary>
		/// Matches names case-insensitively and returns the first hit, so "PROD" finds a connection
		/// named "prod"; gives null when the list is null or nothing matches.
		/// </summary>
		public Connection GetConnectionByName( string name )
		{
			if( Connections != null )
			{
				return Connections.Where( x => x.Name.Equals( name, StringComparison.OrdinalIgnoreCase ) ).FirstOrDefault();
			}

			return null;
		}

	}

	public class ConfigurationSettings
	{
		public Configuration Configuration
		{
			get;
			set;
		}

		/// <summary>
		/// Each constant starts with a backslash because it is appended directly to a
		/// special-folder path, giving the file PowerExcel.cfg inside a Torvevex folder.
		/// </summary>
		const string CONFIG_FOLDER = "\\Torvevex";
		const string CONFIG_FILE = CONFIG_FOLDER + "\\PowerExcel.cfg";
		const string OLD_CONFIG_FILE = CONFIG_FOLDER + "\\Torvevex4XL.cfg";

		public ConfigurationSettings()
		{
			// Migration runs only when the new file is missing and the old one exists, so it does
			// not repeat once the new file is present.
			if( !File.Exists( GetConfigFile() ) && File.Exists( GetOldConfigFile() ) )
			{
				// migrate old configs to new configs
				try {
					Directory.CreateDirectory( GetConfigFolder() );
					// The old file is copied to the new path and read from there; the save below
					// overwrites this copy in the new format.
					File.Copy( GetOldConfigFile(), GetConfigFile() );
					using( StreamReader reader = new System.IO.StreamReader( GetConfigFile() ) )
					{
						var serializer = new System.Xml.Serialization.XmlSerializer( typeof( OldConfiguration ) );
						var old = serializer.Deserialize( reader ) as OldConfiguration;

						this.Configuration = new Configuration();
						// Only the first UserConnection's Connections carry over; the
						// null-conditional operators give null when the list or its first entry is
						// missing.
						Configuration.Connections = old.UserConnections?.FirstOrDefault()?.Connections;
						Configuration.Urls = old.Urls;
						Configuration.CacheExpiry = old.CacheExpiry;
						Configuration.DisableCaching = old.DisableCaching;
						Configuration.SliceOptions = old.SliceOptions;
						Configuration.Subsets = old.Subsets;
						Configuration.Calculations = old.Calculations;
					}
					SaveConfigurationSettings();

					// Reached only after the save succeeds, because an exception in the save jumps
					// to the catch.
					File.Delete( GetOldConfigFile() );
				}
				catch( Exception ) { }
			}

			// Runs after any migration; when no file exists, defaults are created and saved
			// instead.
			if( File.Exists( GetConfigFile() ) )
			{
				using( StreamReader reader = new System.IO.StreamReader( GetConfigFile() ) )
				{
					var serializer = new System.Xml.Serialization.XmlSerializer( typeof( Configuration ) );
					this.Configuration = serializer.Deserialize( reader ) as Configuration;
				}
			} else
			{
				CreateDefaultConfigurationSettings();
			}
		}

		public Connection GetConnectionByName( string name )
		{
			if( Configuration != null )
			{
				return Configuration.GetConnectionByName( name );
			}

			return null;
		}

		/// <summary>
		/// Replaces any connection with the same case-insensitive name: for example, upserting
		/// "PROD" removes "Prod" and appends the new entry at the end. Only the first match is
		/// removed, and nothing is written to disk until SaveConfigurationSettings is called.
		/// </summary>
		public Connection upsertUserConnection( Connection connection )
		{
			if( Configuration.Connections == null )
				Configuration.Connections = new Connections();

			if( Configuration.Connections.Any( x => x.Name.Equals( connection.Name, StringComparison.OrdinalIgnoreCase ) ) )
			{
				Configuration.Connections.Remove( Configuration.Connections.Where( x => x.Name.Equals( connection.Name, StringComparison.OrdinalIgnoreCase ) ).First() );				
			}

			Configuration.Connections.Add( connection );

			return connection;
		}

		public void SaveConfigurationSettings()
		{
			// A null Configuration writes nothing and leaves any existing file as it is.
			if( Configuration != null )
			{
				if( !Directory.Exists( GetConfigFolder() ) )
					Directory.CreateDirectory( GetConfigFolder() );

				if( File.Exists( GetConfigFile() ) )
					File.Delete( GetConfigFile() );

				using( StreamWriter writer = File.CreateText( GetConfigFile() ) )
				{
					// Serializes by the runtime type of Configuration rather than by the declared
					// type.
					var serializer = new System.Xml.Serialization.XmlSerializer( Configuration.GetType() );
					serializer.Serialize( writer, Configuration );
				}
			}
		}

		/// <summary>
		/// Does nothing when the file already exists; otherwise sets a cache expiry of 24 and a new
		/// SliceOptions, leaves the lists null, and saves.
		/// </summary>
		public void CreateDefaultConfigurationSettings()
		{
			// create new configuration
			if( !File.Exists( GetConfigFile() ) )
			{
				Configuration = new Configuration(){ 
					CacheExpiry = 24,
					SliceOptions = new SliceOptions()
				};
				SaveConfigurationSettings();
			}
		}

		/// <summary>
		/// Per-user folder under LocalApplicationData; both the folder and the new file are built
		/// from this root.
		/// </summary>
		private string GetConfigFolder()
		{
			return string.Format( "{0}{1}", Environment.GetFolderPath( Environment.SpecialFolder.LocalApplicationData ), CONFIG_FOLDER );
		}

		private string GetOldConfigFile()
		{
			// Old file lives under CommonApplicationData, shared by all users, unlike the per-user
			// new file.
			return string.Format( "{0}{1}", Environment.GetFolderPath( Environment.SpecialFolder.CommonApplicationData ), OLD_CONFIG_FILE );
		}

		private string GetConfigFile()
		{
			return string.Format( "{0}{1}", Environment.GetFolderPath( Environment.SpecialFolder.LocalApplicationData ), CONFIG_FILE );
		}
	}
}
