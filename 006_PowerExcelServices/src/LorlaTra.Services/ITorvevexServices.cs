/*
 * Declares the COM-visible contract for the service: OAuth or Windows login, per-database checks
 * of authentication and the current user, and lookups of databases, cubes, dimensions, members,
 * hierarchies and subsets. It also covers edits to members and hierarchies, single and batched
 * cell reads and writes, slice retrieval and saving, cube creation and clearing of cached
 * metadata. Most calls name the database they act on, so a client passes that name on every call
 * rather than selecting it once.
 */
using LorlaTra.Caching;
using LorlaTra.Models;
using System;
using System.Collections.Concurrent;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace LorlaTra.Services
{
    /// <summary>
    /// The fixed Guid is the interface identity COM clients bind to; changing it, or reordering or
    /// removing members of this dual interface, breaks clients that were built against the previous
    /// layout.
    /// </summary>
    [Guid("9626412f-5207-4f17-843e-50e95592c774")]
    [ComVisible(true)]
    public interface ITorvevexServices
    {
        string LoginOAuth(string customer, string database, string username, string password, string grantType, string clientType);
        string LoginWindows(string customer, string database, string clientType);

        bool IsAuthenticated(string database);
        ChangePasswordResponse ChangePassword(string database, string oldPassword, string newPassword, string verifyPassword);
        User GetCurrentUser(string database);

        Databases GetDatabases();

        /// <summary>
        /// COM has no overloading, so when exported to a type library this second GetDatabases is
        /// renamed with a numeric suffix, and COM callers must use that name.
        /// </summary>
        Databases GetDatabases(string customer);

        Database GetDatabase(string customer, string name);
        Cubes GetCubes(string database);
        /// <summary>
        /// The cube is typed object so a COM caller can pass any Variant value; how it is
        /// interpreted is left to the implementation.
        /// </summary>
        Cube GetCube(string database, object cube);
        Dimensions GetDimensions(string database);
        Dimension GetDimension(string database, object dimension);

        bool SaveDimension(string database, string dimension, SaveDimensionRequest members);
        Dimensions GetCubeDimensions(string database, string cube);
        Dimension GetCubeDimension(string database, string cube, object dimension);
        Members GetDimensionMembers(string database, string dimension);
        Members GetSourceDimensionMembers(string database, string dimension);
        Members GetDimensionHierarchy(string database, string dimension);
        Members GetAlternateDimensionHierarchy(string database, string dimension, string alternateHierarchy);
        bool SaveHierarchy(string database, string dimension, SaveHierarchyRequest hierarchy);


        Members GetMembers(string database, string dimension);
        Member GetDimensionMember(string database, string dimension, object member);


        Members GetCubeMembers(string database, string cube, string dimension);
        Members GetCubeMemberList(string database, string cube, string dimension);
        Member GetCubeDimensionMember(string database, string cube, string dimension, object member);

        Hierarchy GetHierarchy(string database, string dimension, string filter);
        Subset GetDimensionSubset(string database, string dimension, string subsetName);
        Subset GetCubeDimensionSubset(string database, string cube, string dimension, string subsetName);
        Members GetDimensionSubsetMembers(string database, string dimension, Subset subset);

        Subsets GetSubsets(string database, string dimension);
        Subsets GetCubeSubsets(string database, string cube, string dimension);

        /// <summary>
        /// Reads one cell at a Point; ReadValues below takes a Points collection so many cells can
        /// be read in one call.
        /// </summary>
        ReadWriteResponse ReadValue(string database, string cube, Point point);

        ReadWriteResponses ReadValues(string database, string cube, Points points);

        ReadWriteResponse WriteValue(string database, string cube, Point point);

        ReadWriteResponses WriteValues(string database, string cube, Points points);

        Slices GetSlices(string database, string cube);

        SliceResponse GetSlice(SliceRequest sliceRequest);

        SaveSliceResponse SaveSlice(SaveSliceRequest saveSliceRequest);

        bool AddMember(string database, string dimension, string member, Attributes aliases, Attributes properties);

        bool UpdateMember(string database, string dimension, string srcMember, string newMember, Attributes aliases, Attributes properties);

        bool DeleteMember(string database, string dimension, string member);

        bool AddHierarchy(string database, string dimension, string parent, string child, double weight);

        bool DeleteHierarchy(string database, string dimension, string parent, string child);

        NewCubeResponse CreateNewCube(string database, NewCube newCube);
        /// <summary>
        /// Has no database parameter, so it is not scoped to a single database.
        /// </summary>
        void ClearMetadataCache();
    }
}
