/*
 * Declares the COM-visible contract for caching query results as Get/Set pairs for databases,
 * cubes, dimensions, hierarchies, members, subsets and authentication tokens. Entries are keyed by
 * database and, where relevant, by cube, dimension or subset name, while SetCacheExpiry and Clear
 * act on the cache as a whole.
 */
using System.Runtime.InteropServices;

namespace LorlaTra.Caching
{
	//Interface to the Response Cache
	//Designed to improve performance for large installations of Olation
	//By reducing the need to request frequently used information
	//For example, dimension and hierarchy finding
	[ComVisible(true)]
	public interface IResponseCache
	{
        /// <summary>
        /// In ResponseCache every Get method returns null when nothing is cached for the key,
        /// including after the stored data has expired.
        /// </summary>
        Models.Databases GetDatabases(string url);

        void SetDatabases(string url, Models.Databases databases);

        Models.Cubes GetCubes(string database);

        void SetCubes(string database, Models.Cubes cubes);

        Models.Dimensions GetDimensions(string database);

        void SetDimensions(string database, Models.Dimensions dimensions);

        Models.Dimensions GetCubeDimensions(string database, string cube);

        void SetCubeDimensions(string database, string cube, Models.Dimensions dimensions);

        Models.Hierarchy GetHierarchy(string database, string dimension);

        void SetHierarchy(string database, string dimension, Models.Hierarchy hierarchy);

        Models.Members GetMembers(string database, string dimension);

        void SetMembers(string database, string dimension, Models.Members members);

        Models.Members GetCubeMembers(string database, string cube, string dimension);

        void SetCubeMembers(string database, string cube, string dimension, Models.Members members);

        /// <summary>
        /// The lookup takes a subset name while SetSubset takes the Subset object; ResponseCache
        /// builds the key from subset.Name, so the two must match.
        /// </summary>
        Models.Subset GetSubset(string database, string dimension, string subsetName);

        void SetSubset(string database, string dimension, Models.Subset subset);

        Models.Subset GetCubeSubset(string database, string cube, string dimension, string subsetName);

        void SetCubeSubset(string database, string cube, string dimension, Models.Subset subset);

        Models.Subsets GetSubsets(string database, string dimension);

        void SetSubsets(string database, string dimension, Models.Subsets subsets);

        Models.Subsets GetCubeSubsets(string database, string cube, string dimension);

        void SetCubeSubsets(string database, string cube, string dimension, Models.Subsets subsets);

        Models.AuthenticatedConnection GetAuthentication(string database);

        void SetAuthentication(string database, Models.AuthenticatedConnection token);

        /// <summary>
        /// Hours; ResponseCache applies the value only to cache stores made after this call.
        /// </summary>
        void SetCacheExpiry(int hours);

        void Clear();
    }
}
