/*
 * Declares the dual COM interface an add-in host exposes: the input cache, services objects looked
 * up by url or connection, a license object, and member and hierarchy edits on a dimension that
 * each return a bool.
 */
using Licensing;
using LorlaTra.Services;
using PowerExcel.Cache;
using System.Runtime.InteropServices;

namespace PowerExcel.Model
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IComAddInContainer
    {
        IInputCache GetInputCache();

        ITorvevexServices GetOlationServices(string url);

        ITorvevexServices GetServicesAPI(string connection);

        ILicense GetOlationLicense();

        /// <summary>
        /// Aliases and properties arrive as untyped object values.
        /// </summary>
        bool AddMember(string connection, string dimension, string member, object StringAliases, object StringProperties);

        bool UpdateMember(string connection, string dimension, string srcMember, string newMember, object StringAliases, object StringProperties);

        bool DeleteMember(string connection, string dimension, string member);

        bool AddHierarchy(string connection, string dimension, string parent, string child, double weight);

        bool DeleteHierarchy(string connection, string dimension, string parent, string child);
    }
}
