/*
 * Acts as the COM-visible entry object of the add-in, handing out one shared input cache, a
 * license and per-URL service objects. A service object is created on the first request for a
 * server URL and reused afterwards, so all callers for that URL share one instance and its
 * metadata cache. The member and hierarchy edit methods resolve a connection name through freshly
 * loaded configuration. They then clear the metadata cache of every service created so far and
 * forward the edit along with the connection's database. An unknown connection name makes them
 * return false without contacting any service.
 */
using System;
using System.Collections.Generic;
using PowerExcel.Cache;
using LorlaTra.Services;
using LorlaTra.Models;
using Licensing;
using System.Windows.Forms;

namespace PowerExcel.Model
{
    /// <summary>
    /// The only way to get your hands on one of these would be to create one.
    /// In other words, this class is best treated as "front door to your add-in".
    /// If you think of it as a sort of a container with other container instances in it, it
    /// might make more sense.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class ComAddInContainer : MarshalByRefObject, IComAddInContainer
    {
        /// <summary>
        /// Created once in the constructor; GetInputCache returns this same instance every time, so
        /// callers share its contents.
        /// </summary>
        private InputCache _inputCache;
        /// <summary>
        /// Keyed by server URL with the default ordinal, case-sensitive comparison, so URLs
        /// differing only in case get separate service objects.
        /// </summary>
        private Dictionary<string, TorvevexServices> _olationServices;
        /// <summary>
        /// Fetched at construction and replaced only by GetOlationLicense.
        /// </summary>
        private ILicense _license;

        public ComAddInContainer()
        {
            _inputCache = new InputCache();
            _olationServices = new Dictionary<string, TorvevexServices>(); 
            _license = new Licenser().GetLicense();
        }

        public IInputCache GetInputCache()
        {
            return _inputCache;
        }

        public ITorvevexServices GetOlationServices(string url)
        {
            // On a miss, configuration is loaded just to read the cache expiry, so the expiry in
            // effect at the first request stays with that URL's service for the container's
            // lifetime. A null url makes ContainsKey throw ArgumentNullException.
            if (!_olationServices.ContainsKey(url))
            {
                var configSettings = new ConfigurationSettings();
                var config = configSettings.Configuration;

                var olationServices = new TorvevexServices(url, config.CacheExpiry);
                _olationServices.Add(url, olationServices);
                return olationServices;
            }
            else
            {
                return _olationServices[url];
            }
        }

        public ITorvevexServices GetServicesAPI(string connection)
        {
            var configSettings = new ConfigurationSettings();
            var config = configSettings.Configuration;
            // Maps a configured connection name to its URL and reuses GetOlationServices; an
            // unknown name yields null rather than an exception.
            var olationConnection = config.GetConnectionByName(connection);
            if(olationConnection!=null)
                return GetOlationServices(olationConnection.Url);
            else
                return null;
        }

        public ILicense GetOlationLicense()
        {
            // A license with ID 0 is treated like no license, so each call retries Licenser until
            // a nonzero ID is held; after that the stored license is returned without rechecking.
            if (_license == null || _license.LicenseID == 0)
                _license = new Licenser().GetLicense();
            return _license;
        }

        public bool ClearCache()
        {
            // Clears every service created so far, not just the one behind a given connection, and
            // always reports true.
            foreach (var item in _olationServices)
                item.Value.ClearMetadataCache();
            return true;
        }

        public bool AddMember(string connection, string dimension, string member, object StringAliases, object StringProperties)
        {
            var configSettings = new ConfigurationSettings();
            var config = configSettings.Configuration;
            var conn = config.GetConnectionByName(connection);


            if (conn != null )
            {
                // Services are shared per URL, so connections with the same URL but different
                // databases reach the same object; the database goes along with each call instead.
                var services = GetOlationServices(conn.Url);
                if (services != null)
                {
                    LorlaTra.Models.Attributes olAliases = null;
                    if (StringAliases != null)
                    {
                        olAliases = new LorlaTra.Models.Attributes();
                        // StringAliases must be a two-dimensional string array with at least two
                        // columns: each row becomes one attribute from columns 0 and 1, and
                        // further columns are ignored. For {{"a","b"},{"c","d"}} the loop adds
                        // Attribute("a","b") and Attribute("c","d"). Another type fails the cast
                        // with InvalidCastException, and a single-column array throws
                        // IndexOutOfRangeException.
                        string[,] strAliases = (string[,])StringAliases;
                        for (int i = 0; i < strAliases.GetLength(0); i++)
                        {
                            olAliases.Add(new LorlaTra.Models.Attribute(strAliases[i, 0], strAliases[i, 1]));
                        }
                    }

                    LorlaTra.Models.Attributes olProperties = null;
                    if (StringProperties != null)
                    {
                        // Same row-to-attribute conversion as for the aliases.
                        olProperties = new LorlaTra.Models.Attributes();
                        string[,] strProperties = (string[,])StringProperties;
                        for (int i = 0; i < strProperties.GetLength(0); i++)
                        {
                            olProperties.Add(new LorlaTra.Models.Attribute(strProperties[i, 0], strProperties[i, 1]));
                        }
                    }
                    // Clearing happens before the server call, so cached metadata is dropped even
                    // when the edit then fails or returns false.
                    ClearCache();
                    return services.AddMember(conn.Database, dimension, member, olAliases, olProperties);
                }
            }

            // Reached when the connection name is not found in the configuration.
            return false;
        }

        public bool UpdateMember(string connection, string dimension, string srcMember, string newMember, object StringAliases, object StringProperties)
        {
            var configSettings = new ConfigurationSettings();
            var config = configSettings.Configuration;
            var conn = config.GetConnectionByName(connection);


            if (conn != null)
            {
                var services = GetOlationServices(conn.Url);
                if (services != null)
                {
                    // Aliases and properties are converted exactly as in AddMember.
                    LorlaTra.Models.Attributes olAliases = null;
                    if (StringAliases != null)
                    {
                        olAliases = new LorlaTra.Models.Attributes();
                        string[,] strAliases = (string[,])StringAliases;
                        for (int i = 0; i < strAliases.GetLength(0); i++)
                        {
                            olAliases.Add(new LorlaTra.Models.Attribute(strAliases[i, 0], strAliases[i, 1]));
                        }
                    }

                    LorlaTra.Models.Attributes olProperties = null;
                    if (StringProperties != null)
                    {
                        olProperties = new LorlaTra.Models.Attributes();
                        string[,] strProperties = (string[,])StringProperties;
                        for (int i = 0; i < strProperties.GetLength(0); i++)
                        {
                            olProperties.Add(new LorlaTra.Models.Attribute(strProperties[i, 0], strProperties[i, 1]));
                        }
                    }
                    ClearCache();
                    // srcMember and newMember are passed through unchanged to the services call.
                    return services.UpdateMember(conn.Database, dimension, srcMember, newMember, olAliases, olProperties);
                }
            }
            return false;
        }

        public bool DeleteMember(string connection, string dimension, string member)
        {
            var configSettings = new ConfigurationSettings();
            var config = configSettings.Configuration;
            var conn = config.GetConnectionByName(connection);


            if (conn != null)
            {
                var services = GetOlationServices(conn.Url);
                if (services != null)
                {
                    // As in the other edits, every service's metadata cache is cleared before the
                    // delete is sent.
                    ClearCache();
                    return services.DeleteMember(conn.Database, dimension, member);
                }
            }

            return false;
        }

        public bool AddHierarchy(string connection, string dimension, string parent, string child, double weight)
        {
            var configSettings = new ConfigurationSettings();
            var config = configSettings.Configuration;
            var conn = config.GetConnectionByName(connection);

            if (conn != null)
            {
                var services = GetOlationServices(conn.Url);
                if (services != null)
                {
                    ClearCache();
                    // weight is forwarded unchanged together with the parent and child names.
                    return services.AddHierarchy(conn.Database, dimension, parent, child, weight);
                }
            }
            return false;
        }

        public bool DeleteHierarchy(string connection, string dimension, string parent, string child)
        {
            var configSettings = new ConfigurationSettings();
            var config = configSettings.Configuration;
            var conn = config.GetConnectionByName(connection);

            if (conn != null)
            {
                var services = GetOlationServices(conn.Url);
                if (services != null)
                {
                    ClearCache();
                    // Same lookup, cache clearing and false-on-unknown-connection path as
                    // AddHierarchy.
                    return services.DeleteHierarchy(conn.Database, dimension, parent, child);

                }
            }
            return false;
        }

    }

}
