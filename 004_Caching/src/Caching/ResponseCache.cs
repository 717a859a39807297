/*
 * Implements the response cache on top of the process-wide MemoryCache.Default, keeping one
 * Dictionary per kind of result under a fixed cache key such as "_cubes" or "_logins". Each
 * private property reads its dictionary back from MemoryCache, returning null once it is absent or
 * expired, and when assigned stores it with an absolute expiry from getCacheItemPolicy. Set
 * methods create and store a dictionary on first use and afterwards change that same cached
 * instance, so every entry in a category expires together at the deadline fixed when the
 * dictionary was stored. Composite keys join names with ":".
 */
using LorlaTra.Models;
using System;
using System.Collections.Generic;
using System.Runtime.Caching;
using System.Runtime.InteropServices;

namespace LorlaTra.Caching
{
	[ComVisible(true)]
	public sealed class ResponseCache : IResponseCache
	{
        /// <summary>
        /// MemoryCache.Default is a single static instance, so all ResponseCache objects in the
        /// process read and write the same dictionaries.
        /// </summary>
        private MemoryCache _cache = MemoryCache.Default;
        /// <summary>
        /// Login tokens per database, held under "_logins"; the getter returns null both when
        /// nothing was stored and after the item expired, so callers must null-check before
        /// indexing.
        /// </summary>
        private Dictionary<string, AuthenticatedConnection> _authenticatedConnections
        {
            get
            {
                if (!_cache.Contains("_logins"))
                {
                    return null;
                }
                return _cache["_logins"] as Dictionary<string, AuthenticatedConnection>;
            }
            set
            {
                // Set replaces any item already under the key and gives it a fresh expiry from the
                // current policy.
                _cache.Set("_logins", value, getCacheItemPolicy());
            }
        }

        public AuthenticatedConnection GetAuthentication(string database)
		{
			if (_authenticatedConnections != null && _authenticatedConnections.ContainsKey(database))
			{
				return _authenticatedConnections[database];
			}
			else
			{
				return null;
			}
		}

		public void SetAuthentication(string database, AuthenticatedConnection token)
		{
			// A null here means no dictionary or an expired one; assigning a new dictionary
			// through the setter is the only step that stores it and starts its expiry clock.
			if (_authenticatedConnections == null)
			{
				_authenticatedConnections = new Dictionary<string, AuthenticatedConnection>();
			}
			// Tokens written later go into the already stored dictionary and do not extend its
			// expiry.
			if (_authenticatedConnections.ContainsKey(database))
			{
				_authenticatedConnections[database] = token;
			}
			else
			{
				_authenticatedConnections.Add(database, token);
			}

        }

        #region Databases
        private Dictionary<string, Databases> _databases
        {
            get
            {
                if (!_cache.Contains("_databases"))
                {
                    return null;
                }
                return _cache["_databases"] as Dictionary<string, Databases>;
            }
            set
            {
                _cache.Set("_databases", value, getCacheItemPolicy());
            }
        }

        public Databases GetDatabases(string url)
        {
            // Returns null when the url is unknown and also when the whole "_databases" dictionary
            // has expired; the two cases look the same to the caller.
            if (_databases != null && _databases.ContainsKey(url))
            {
                return _databases[url];
            }
            else
            {
                return null;
            }
        }

        public void SetDatabases(string url, Databases databases)
        {
            if (_databases == null)
            {
                // Storing the empty dictionary first and then adding through the getter works
                // because MemoryCache keeps the object reference, so the Add reaches the cached
                // instance.
                _databases = new Dictionary<string, Databases>();
                _databases.Add(url, databases);
            }
            else
            {
                // The indexer adds or overwrites, and the expiry set when the dictionary was
                // stored is left unchanged.
                _databases[url] = databases;
            }
        }

        public Databases GetDatabases(string url, string customer)
        {
            // Joins url and customer with "_", e.g. url "A" and customer "B" give key "A_B", kept
            // in the same dictionary as plain url entries.
            var _url = url + "_" + customer;
            if (_databases != null && _databases.ContainsKey(_url))
            {
                return _databases[_url];
            }
            else
            {
                return null;
            }
        }

        public void SetDatabases(string url, string customer, Databases databases)
        {
            var _url = url + "_" + customer;
            if (_databases == null)
            {
                _databases = new Dictionary<string, Databases>();
                _databases.Add(_url, databases);
            }
            else
            {
                _databases[_url] = databases;
            }
        }
        #endregion
        #region Dimensions
        private Dictionary<string, Dimensions> _dimensions
        {
            get
            {
                if (!_cache.Contains("_dimensions"))
                {
                    return null;
                }
                return _cache["_dimensions"] as Dictionary<string, Dimensions>;
            }
            set
            {
                _cache.Set("_dimensions", value, getCacheItemPolicy());
            }
        }

        public Dimensions GetDimensions(string database)
		{
			if (_dimensions != null && _dimensions.ContainsKey(database))
			{
				return _dimensions[database];
			}
			else
			{
				return null;
			}
		}

		public void SetDimensions(string database, Dimensions dimensions)
		{
			if (_dimensions == null)
			{
				_dimensions = new Dictionary<string, Dimensions>();
				_dimensions.Add(database, dimensions);
			}
			else
			{
				_dimensions[database] = dimensions;
			}
		}
        #endregion
        #region Cubes
        private Dictionary<string, Cubes> _cubes
        {
            get
            {
                if (!_cache.Contains("_cubes"))
                {
                    return null;
                }
                return _cache["_cubes"] as Dictionary<string, Cubes>;
            }
            set
            {
                _cache.Set("_cubes", value, getCacheItemPolicy());
            }
        }

        public Cubes GetCubes(string database)
        {
            if (_cubes != null && _cubes.ContainsKey(database))
            {
                return _cubes[database];
            }
            else
            {
                return null;
            }
        }

        public void SetCubes(string database, Cubes cubes)
        {
            if (_cubes == null)
            {
                _cubes = new Dictionary<string, Cubes>();
                _cubes.Add(database, cubes);
            }
            else
            {
                _cubes[database] = cubes;
            }
        }
        #endregion
        #region CubeDimensions
        /// <summary>
        /// Kept apart from _dimensions because these dimension lists are stored per cube rather
        /// than per database.
        /// </summary>
        private Dictionary<string, Dimensions> _cubeDimensions
        {
            get
            {
                if (!_cache.Contains("_cubeDimensions"))
                {
                    return null;
                }
                return _cache["_cubeDimensions"] as Dictionary<string, Dimensions>;
            }
            set
            {
                _cache.Set("_cubeDimensions", value, getCacheItemPolicy());
            }
        }

        public Dimensions GetCubeDimensions(string database, string cube)
        {
            // For database "Sales" and cube "Plan" the key is "Sales:Plan".
            var _database = database + ":" + cube;
            if (_cubeDimensions != null && _cubeDimensions.ContainsKey(_database))
            {
                return _cubeDimensions[_database];
            }
            else
            {
                return null;
            }
        }

        public void SetCubeDimensions(string database, string cube, Dimensions dimensions)
        {
            var _database = database + ":" + cube;
            if (_cubeDimensions == null)
            {
                _cubeDimensions = new Dictionary<string, Dimensions>();
                _cubeDimensions.Add(_database, dimensions);
            }
            else
            {
                _cubeDimensions[_database] = dimensions;
            }
        }
        #endregion
        #region Hierarchy
        private Dictionary<string, Hierarchy> _hierarchy
        {
            get
            {
                if (!_cache.Contains("_hierarchy"))
                {
                    return null;
                }
                return _cache["_hierarchy"] as Dictionary<string, Hierarchy>;
            }
            set
            {
                _cache.Set("_hierarchy", value, getCacheItemPolicy());
            }
        }

        public Hierarchy GetHierarchy(string database, string dimension)
		{
			// Key is database and dimension, e.g. "Sales:Region"; no cube is involved, so one
			// hierarchy is held per dimension of a database.
			var _database = database + ":" + dimension;
			if (_hierarchy != null && _hierarchy.ContainsKey(_database))
			{
				return _hierarchy[_database];
			}
			else
			{
				return null;
			}
		}

		public void SetHierarchy(string database, string dimension, Hierarchy hierarchy)
		{
			var _database = database + ":" + dimension;
			if (_hierarchy == null)
			{
				_hierarchy = new Dictionary<string, Hierarchy>();
				_hierarchy.Add(_database, hierarchy);
			}
			else
			{
				_hierarchy[_database] = hierarchy;
			}
		}
        #endregion
        #region Members
        private Dictionary<string, Members> _members
        {
            get
            {
                if (!_cache.Contains("_members"))
                {
                    return null;
                }
                return _cache["_members"] as Dictionary<string, Members>;
            }
            set
            {
                _cache.Set("_members", value, getCacheItemPolicy());
            }
        }

        public Members GetMembers(string database, string dimension)
		{
			var _database = database + ":" + dimension;
			if (_members != null && _members.ContainsKey(_database))
			{
				return _members[_database];
			}
			else
			{
				return null;
			}
		}

        /// <summary>
        /// The cube argument is not used: this reads the same "database:dimension" entry as
        /// GetMembers, so GetCubeMembers("Sales", "Plan", "Region") returns whatever was stored
        /// under "Sales:Region".
        /// </summary>
        public Members GetCubeMembers(string database, string cube, string dimension)
        {
            return GetMembers(database, dimension);
        }

        public void SetMembers(string database, string dimension, Members members)
		{
			var _database = database + ":" + dimension;
			if (_members == null)
			{
				_members = new Dictionary<string, Members>();
				_members.Add(_database, members);
			}
			else
			{
				_members[_database] = members;
			}
		}
        /// <summary>
        /// Also ignores cube, so storing members for one cube replaces the entry that every cube of
        /// that database shares for the dimension.
        /// </summary>
        public void SetCubeMembers(string database, string cube, string dimension, Members members)
        {
            SetMembers(database, dimension, members);
        }
        #endregion
        #region MemberList
        /// <summary>
        /// Separate store under "_memberlist" with the same key scheme as _members; its methods are
        /// not part of IResponseCache, so they are reachable only through the class itself.
        /// </summary>
        private Dictionary<string, Members> _memberlist
        {
            get
            {
                if (!_cache.Contains("_memberlist"))
                {
                    return null;
                }
                return _cache["_memberlist"] as Dictionary<string, Members>;
            }
            set
            {
                _cache.Set("_memberlist", value, getCacheItemPolicy());
            }
        }

        public Members GetMemberList(string database, string dimension)
        {
            var _database = database + ":" + dimension;
            if (_memberlist != null && _memberlist.ContainsKey(_database))
            {
                return _memberlist[_database];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Cube argument unused, as with GetCubeMembers.
        /// </summary>
        public Members GetCubeMemberList(string database, string cube, string dimension)
        {
            return GetMemberList(database, dimension);
        }

        public void SetMemberList(string database, string dimension, Members members)
        {
            var _database = database + ":" + dimension;
            if (_memberlist == null)
            {
                _memberlist = new Dictionary<string, Members>();
                _memberlist.Add(_database, members);
            }
            else
            {
                _memberlist[_database] = members;
            }
        }

        public void SetCubeMemberList(string database, string cube, string dimension, Members members)
        {
            SetMemberList(database, dimension, members);
        }
        #endregion
        #region Subsets
        private Dictionary<string, Subsets> _subsets
        {
            get
            {
                if (!_cache.Contains("_subsets"))
                {
                    return null;
                }
                return _cache["_subsets"] as Dictionary<string, Subsets>;
            }
            set
            {
                _cache.Set("_subsets", value, getCacheItemPolicy());
            }
        }

        public Subsets GetSubsets(string database, string dimension)
		{
			var _database = database + ":" + dimension;
			if (_subsets != null && _subsets.ContainsKey(_database))
			{
				return _subsets[_database];
			}
			else
			{
				return null;
			}
		}

        /// <summary>
        /// Cube argument unused; shares the "database:dimension" entry with GetSubsets.
        /// </summary>
        public Subsets GetCubeSubsets(string database, string cube, string dimension)
        {
            return GetSubsets(database, dimension);
        }

        public void SetSubsets(string database, string dimension, Subsets subsets)
		{
			var _database = database + ":" + dimension;
			if (_subsets == null)
			{
				_subsets = new Dictionary<string, Subsets>();
				_subsets.Add(_database, subsets);
			}
			else
			{
				_subsets[_database] = subsets;
			}
		}
        /// <summary>
        /// Overwrites the entry read by GetSubsets and by GetCubeSubsets for any cube.
        /// </summary>
        public void SetCubeSubsets(string database, string cube, string dimension, Subsets subsets)
        {
            SetSubsets(database, dimension, subsets);
        }
        #endregion
        #region Subset
        private Dictionary<string, Subset> _subset
        {
            get
            {
                if (!_cache.Contains("_subset"))
                {
                    return null;
                }
                return _cache["_subset"] as Dictionary<string, Subset>;
            }
            set
            {
                _cache.Set("_subset", value, getCacheItemPolicy());
            }
        }

        public Subset GetSubset(string database, string dimension, string subsetName)
		{
			// Key has three parts: database "Sales", dimension "Region" and subset "Top" give
			// "Sales:Region:Top".
			var _database = database + ":" + dimension + ":" + subsetName;
			if (_subset != null && _subset.ContainsKey(_database))
			{
				return _subset[_database];
			}
			else
			{
				return null;
			}
		}

        /// <summary>
        /// Cube argument unused; reads the same entry as GetSubset.
        /// </summary>
        public Subset GetCubeSubset(string database, string cube, string dimension, string subsetName)
        {
            return GetSubset(database, dimension, subsetName);
        }

        public void SetSubset(string database, string dimension, Subset subset)
		{
			// The key takes subset.Name, so GetSubset finds it only when subsetName equals that
			// name; a null subset throws here before anything is stored.
			var _database = database + ":" + dimension + ":" + subset.Name;
			if (_subset == null)
			{
				_subset = new Dictionary<string, Subset>();
				_subset.Add(_database, subset);
			}
			else
			{
				_subset[_database] = subset;
			}
		}
        public void SetCubeSubset(string database, string cube, string dimension, Subset subset)
        {
            SetSubset(database, dimension, subset);
        }
        #endregion
        public void Clear()
		{
            // Only these keys are removed; "_logins" is not listed, so stored authentication stays
            // until it expires. Removing "_cacheExpiry" sends dictionaries stored later back to
            // the 24-hour default.
            var cacheKeys = new List<string>
            {
                "_databases", "_cubes", "_dimensions", "_cubeDimensions", "_hierarchy", "_members", "_memberlist", "_subsets", "_subset", "_cacheExpiry"
            };

            foreach (var key in cacheKeys)
            {
                if (_cache.Contains(key))
                {
                    _cache.Remove(key);
                }
            }
		}

        /// <summary>
        /// Reads the hours saved by SetCacheExpiry; null when never set or after Clear removed it.
        /// </summary>
        private int? _cacheExpiry
        {
            get
            {
                if (_cache.Contains("_cacheExpiry"))
                {
                    return _cache["_cacheExpiry"] as int?;
                }
                else
                {
                    return null;
                }
            }
        }

        public void SetCacheExpiry(int hours)
        {
            // Stored with no expiry so the setting outlives the dictionaries; it is read only when
            // a dictionary is stored, so dictionaries already cached keep their old deadline.
            _cache.Set("_cacheExpiry", hours, ObjectCache.InfiniteAbsoluteExpiration);
        }

        /// <summary>
        /// Built on each property assignment; e.g. after SetCacheExpiry(2), a dictionary first
        /// stored at 10:00 UTC expires at 12:00 UTC, along with every entry added to it later.
        /// </summary>
        private CacheItemPolicy getCacheItemPolicy()
        {
            //when no expiry has been set yet, default to 24 hours
            var hours = 24;
            if(_cacheExpiry != null)
            {
                hours = (int)_cacheExpiry; //we know they're not null, so it should be okay...
            }
            return new CacheItemPolicy
            {
                AbsoluteExpiration = DateTime.UtcNow.AddHours(hours)
            };
        }
    }
}
