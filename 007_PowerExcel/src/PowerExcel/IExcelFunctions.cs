/*
 * Declares the OLA worksheet functions as a COM interface, such as OLADimension, whose formula the
 * insert dialog builds. Every member returns object or object[], and most parameters are typed
 * object so that any value from the caller can arrive. The functions with long argument lists take
 * one required trailing argument followed by up to nineteen Optional ones, so a call may pass from
 * one to twenty.
 */
namespace PowerExcel
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// InterfaceIsDual lets COM clients call these members either by dispatch ID through IDispatch
    /// or early-bound through the vtable. Because of this, the order and signatures of the members
    /// form the contract, and changing them breaks clients compiled against the interface.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IExcelFunctions
    {

        /// <summary>
        /// The cube parameter is typed object, unlike the string connection before it.
        /// </summary>
        object OLACube(string connection, object cube);
        object OLACubeDimension(string connection, string cube, object dimension);
        object OLACubeMember(string connection, string cube, string dimension, object member);
        object OLACurrentUser(string connection);
        /// <summary>
        /// members is typed object, so it may carry one value or several.
        /// </summary>
        object OLACalculation(string connection, string dimension, object members);
        object OLADatabase(string connection);
        object OLADimension(string connection, object dimension);
        object OLAMember(string connection, string dimension, object member);
        /// <summary>
        /// Connection and cube are object here rather than string. k1 is required and k2 through
        /// k20 are Optional, and for any omitted Optional object argument COM interop passes
        /// System.Reflection.Missing.
        /// </summary>
        object OLAPowerQuery(object connection, object cube, object k1, [Optional] object k2, [Optional] object k3, [Optional] object k4, [Optional] object k5, [Optional] object k6, [Optional] object k7, [Optional] object k8, [Optional] object k9, [Optional] object k10, [Optional] object k11, [Optional] object k12, [Optional] object k13, [Optional] object k14, [Optional] object k15, [Optional] object k16, [Optional] object k17, [Optional] object k18, [Optional] object k19, [Optional] object k20);
        /// <summary>
        /// The Query and Table members return object[], so each call gives an array rather than a
        /// single value. Each one takes an axis name and an integer index ahead of the dimension.
        /// </summary>
        object[] OLAQueryMember(string connection, string cube, string axis, int index, string dimension, object member);
        object[] OLAQuerySubsets(string connection, string cube, string axis, int index, string dimension, object subsets);
        /// <summary>
        /// member1 is required and member2 through member20 are Optional, which allows one to
        /// twenty members.
        /// </summary>
        object OLARead(string connection, string cube, object member1, [Optional] object member2, [Optional] object member3, [Optional] object member4, [Optional] object member5, [Optional] object member6, [Optional] object member7, [Optional] object member8, [Optional] object member9, [Optional] object member10, [Optional] object member11, [Optional] object member12, [Optional] object member13, [Optional] object member14, [Optional] object member15, [Optional] object member16, [Optional] object member17, [Optional] object member18, [Optional] object member19, [Optional] object member20);
        /// <summary>
        /// Same shape as OLARead: one required member followed by nineteen Optional ones.
        /// </summary>
        object OLAReadWrite(string connection, string cube, object member1, [Optional] object member2, [Optional] object member3, [Optional] object member4, [Optional] object member5, [Optional] object member6, [Optional] object member7, [Optional] object member8, [Optional] object member9, [Optional] object member10, [Optional] object member11, [Optional] object member12, [Optional] object member13, [Optional] object member14, [Optional] object member15, [Optional] object member16, [Optional] object member17, [Optional] object member18, [Optional] object member19, [Optional] object member20);
        /// <summary>
        /// Only this Table member takes its member as a string; the others take object.
        /// </summary>
        object[] OLATableMember(string connection, string cube, string axis, int index, string dimension, string member);
        object[] OLATableMembers(string connection, string cube, string axis, int index, string dimension, object members);
        object[] OLATableRange(string connection, string cube, string axis, int index, string dimension, object range);
        object[] OLATableSubset(string connection, string cube, string axis, int index, string dimension, object subset);
        object[] OLATableSubsets(string connection, string cube, string axis, int index, string dimension, object subsets);
        /// <summary>
        /// value1 is required and value2 through value20 are Optional, so one to twenty values can
        /// be passed.
        /// </summary>
        object OLAWrite(string connection, string cube, object value1, [Optional] object value2, [Optional] object value3, [Optional] object value4, [Optional] object value5, [Optional] object value6, [Optional] object value7, [Optional] object value8, [Optional] object value9, [Optional] object value10, [Optional] object value11, [Optional] object value12, [Optional] object value13, [Optional] object value14, [Optional] object value15, [Optional] object value16, [Optional] object value17, [Optional] object value18, [Optional] object value19, [Optional] object value20);
        /// <summary>
        /// This is the only Optional parameter typed bool; every other Optional parameter is
        /// object.
        /// </summary>
        object OLAConnection(string name, string url, string database, [Optional] bool windowsAuthentication);
        /// <summary>
        /// Same parameter shape as OLAPowerQuery: connection and cube as object, then k1 required
        /// and k2 through k20 Optional.
        /// </summary>
        object OLAPivotTable(object connection, object cube, object k1, [Optional] object k2, [Optional] object k3, [Optional] object k4, [Optional] object k5, [Optional] object k6, [Optional] object k7, [Optional] object k8, [Optional] object k9, [Optional] object k10, [Optional] object k11, [Optional] object k12, [Optional] object k13, [Optional] object k14, [Optional] object k15, [Optional] object k16, [Optional] object k17, [Optional] object k18, [Optional] object k19, [Optional] object k20);
    }
}
