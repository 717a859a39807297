/*
 * Exposes cube-server access to Excel as COM worksheet functions, and hooks into Excel as a COM
 * add-in to get the running Application. Each function turns a connection name into a configured
 * connection from the shared Configuration. It then calls the services object that a companion COM
 * add-in's container hands out for that connection's URL. The lookup functions return a matched
 * name or an ErrorWrapper, and the table functions return four-cell rows that OLAPivotTable and
 * OLAPowerQuery later recognise among their arguments. The pivot, query and bulk read-write
 * functions keep their results and definitions in the container's input cache, keyed among other
 * things by workbook, sheet and calling-cell address, and return marker text. OnConnection has to
 * run before the functions are used, since the cache, services and caller lookups all go through
 * the Application reference it stores.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Text;
using Microsoft.Office;
using Microsoft.Office.Excel.Server;
using Microsoft.Office.Excel.Server.Udf;
using Microsoft.Office.Interop.Excel;
using Microsoft.Office.Tools;
using Microsoft.Win32;
using Newtonsoft.Json;
using LorlaTra.Models;
using LorlaTra.Services;
using PowerExcel.Builder;
using PowerExcel.Cache;
using PowerExcel.Model;
using PowerExcel.Properties;
using PowerExcel.Utilities;

namespace PowerExcel
{
    /// <summary>
    /// The class is exposed to COM with a dual interface so Excel can call its public methods as
    /// worksheet functions. It also implements IDTExtensibility2, so Excel hands it the running
    /// Application through OnConnection. UdfClass and UdfMethod are the Excel Services markers for
    /// user-defined function classes and methods.
    /// </summary>
    [Guid("9067DA09-A690-4f02-8567-8D6EA56B664F")]
    [ClassInterface(ClassInterfaceType.AutoDual), ComVisible(true), UdfClass]
    public class ExcelFunctions : IExcelFunctions, Extensibility.IDTExtensibility2
    {
        #region Constant Defs
        #endregion
        #region Member Defs

        /// <summary>
        /// The running Excel Application, assigned only in OnConnection and null before that.
        /// Volatile, get_Caller and the COMAddIns lookups behind getInputCache, getOlationServices
        /// and GetOlationLicense all read it, so a worksheet function evaluated before OnConnection
        /// fails on its first use of it.
        /// </summary>
        private Microsoft.Office.Interop.Excel.Application _xl;
        #endregion
        #region Constructors
        #endregion
        #region Methods

        /// <summary>
        /// Runs when the assembly is registered for COM. The Programmable key marks the class as an
        /// automation server that Excel can offer as an automation add-in. The default value of
        /// InprocServer32 is pointed at mscoree.dll in the system directory, so the class loads
        /// through the CLR shim. OpenSubKey returns null for a missing key, so this relies on the
        /// InprocServer32 key already existing when it runs.
        /// </summary>
        [ComRegisterFunction]
        public static void RegisterFunction(Type t)
        {
            // The key is closed at once because only its existence matters.
            Registry.ClassesRoot.CreateSubKey(GetSubKeyName(t, "Programmable")).Close();
            RegistryKey registryKey = Registry.ClassesRoot.OpenSubKey(GetSubKeyName(t, "InprocServer32"), true);
            // Writes the system directory path followed by \mscoree.dll as the key's unnamed
            // default value, replacing whatever path was there before.
            registryKey.SetValue(string.Empty, Environment.SystemDirectory + @"\mscoree.dll", RegistryValueKind.String);
            registryKey.Close();
        }

        /// <summary>
        /// Builds a registry path under HKEY_CLASSES_ROOT for a subkey of the type's CLSID entry.
        /// The GUID comes from the Guid attribute and is upper-cased inside braces. For this class
        /// and subKeyName Programmable the result is
        /// CLSID\{9067DA09-A690-4F02-8567-8D6EA56B664F}\Programmable.
        /// </summary>
        private static string GetSubKeyName(Type type, string subKeyName)
        {
            StringBuilder s = new StringBuilder();
            s.Append(@"CLSID\{");
            s.Append(type.GUID.ToString().ToUpper());
            s.Append(@"}\");
            s.Append(subKeyName);
            return s.ToString();
        }

        /// <summary>
        /// Runs at COM unregistration and removes only the Programmable key; InprocServer32 is not
        /// touched here. DeleteSubKey throws when the key does not exist, so unregistering twice
        /// without registering in between throws on the second run.
        /// </summary>
        [ComUnregisterFunction]
        public static void UnregisterFunction(Type t)
        {
            Registry.ClassesRoot.DeleteSubKey(GetSubKeyName(t, "Programmable"));
        }

        /// <summary>
        /// Excel passes itself as the Application argument. The cast throws InvalidCastException if
        /// the host is any other application, and _xl then stays null.
        /// </summary>
        public void OnConnection(object Application, Extensibility.ext_ConnectMode ConnectMode, object AddInInst,
            ref Array custom)
        {
            _xl = (Microsoft.Office.Interop.Excel.Application)Application;  // this is how you get ahold of the active instance of Excel
            // no other way to get at it. The _xl.Application blah.Any property will return Null.
        }

        /// <summary>
        /// Required by IDTExtensibility2; nothing is released here, so _xl still holds the
        /// Application after disconnection.
        /// </summary>
        public void OnDisconnection(Extensibility.ext_DisconnectMode RemoveMode, ref Array custom)
        {
        }

        public void OnAddInsUpdate(ref Array custom)
        {
        }

        /// <summary>
        /// Answers a failed assembly load by handing back an assembly already loaded in this
        /// AppDomain whose FullName equals the requested name exactly. Otherwise it returns null
        /// and the load fails as it would have. Because the whole display name is compared, a
        /// request for another version or public key token of a loaded assembly is not matched.
        /// </summary>
        private static Assembly ResolveAssemblyEventHandler(object sender, ResolveEventArgs args)
        {
            return (AppDomain.CurrentDomain.GetAssemblies().Where(a => args.Name.Equals(a.FullName))
                .FirstOrDefault());
        }

        public void OnStartupComplete(ref Array custom)
        {
            // The handler is attached only once Excel reports startup complete, so loads attempted
            // during OnConnection are not resolved by it; nothing in this class detaches it.
            AppDomain.CurrentDomain.AssemblyResolve += ResolveAssemblyEventHandler;
        }

        public void OnBeginShutdown(ref Array custom)
        {
        }

        /// <summary>
        /// Looks up the companion COM add-in in Excel's COMAddIns collection on every call, casts
        /// its exposed object to IComAddInContainer and asks it for the input cache. The pivot,
        /// query and bulk read-write functions keep their state in this one cache.
        /// </summary>
        protected IInputCache getInputCache()
        {
            IComAddInContainer container = _xl.COMAddIns.Item("PowerExcel").Object;
            return container.GetInputCache();
        }
        /// <summary>
        /// Returns the services object for one server URL from the same container. Functions call
        /// this again for every request rather than keeping the result, so one evaluation may look
        /// it up several times.
        /// </summary>
        protected ITorvevexServices getOlationServices(String url)
        {
            IComAddInContainer container = _xl.COMAddIns.Item("PowerExcel").Object;
            return container.GetOlationServices(url);
        }
        /// <summary>
        /// Returns the license object from the container; OLAConnection treats a null result as
        /// having no server reference.
        /// </summary>
        protected Licensing.ILicense GetOlationLicense()
        {
            IComAddInContainer container = _xl.COMAddIns.Item("PowerExcel").Object;
            return container.GetOlationLicense();
        }
        /// <summary>
        /// Connection configuration shared by every function on this instance. It is loaded once
        /// when the instance is created and replaced only by OLADatabase and OLAConnection, which
        /// reload it from ConfigurationSettings. Every other function looks names up in whatever
        /// was loaded last, so a connection saved elsewhere is seen by OLACube and the rest only
        /// after one of those two has run again.
        /// </summary>
        protected LorlaTra.Models.Configuration Configuration { get; set; } = new LorlaTra.Models.ConfigurationSettings().Configuration;
        #endregion
        #region REST Functions
        /// <summary>
        /// Checks that a connection is configured under the exact given name and that Login.Connect
        /// succeeds against its URL, returning the connection's name on success. An empty or
        /// unknown name or a failed login gives the _errName error, and any exception is logged and
        /// turned into the _errValue error.
        /// </summary>
        [UdfMethod]
        public Object OLADatabase(string connection)
        {
            // Marks the calling cell volatile, so Excel recalculates it on every recalculation and
            // the login test is repeated each time.
            _xl.Volatile(true); 

            try
            {
                if (!string.IsNullOrEmpty(connection))
                {
                    // Reloading before the lookup lets a connection saved since the last load be
                    // found, and it refreshes the shared Configuration for the other functions.
                    LorlaTra.Models.ConfigurationSettings settings = new LorlaTra.Models.ConfigurationSettings();
                    Configuration = settings.Configuration;

                    //Exact match for connection
                    LorlaTra.Models.Connection olConnection = Configuration.GetConnectionByName(connection);

                    //Exact match on connection
                    if (olConnection != null)
                    {
                        //Specific connection test by database
                        if (LorlaTra.Services.Login.Connect(olConnection, getOlationServices(olConnection.Url), "PowerExcel"))
                        {
                            // The stored connection name comes back, and the other functions look
                            // exactly this text up again.
                            return olConnection.Name;
                        }
                    }
                }

                // Reached for an empty name, a name with no configured connection, or a connection
                // whose login test fails.
                return new ErrorWrapper(Utils._errName);
            }
            catch (Exception exception)
            {
                ErrorLogger.Log(exception);
                return new ErrorWrapper(Utils._errValue);
            }
        }

        /// <summary>
        /// Returns the name of a connection after a successful login, creating and saving the
        /// connection first when none exists under that name. An existing connection is reused as
        /// stored, so url, database and windowsAuthentication only take effect the first time a
        /// name is seen. windowsAuthentication is false when that argument is omitted.
        /// </summary>
        [UdfMethod]
        public Object OLAConnection(string name, string url, string database, [Optional] bool windowsAuthentication)
        {
            _xl.Volatile(true);

            try
            {
                if (!string.IsNullOrEmpty(name))
                {
                    LorlaTra.Models.ConfigurationSettings settings = new LorlaTra.Models.ConfigurationSettings();
                    Configuration = settings.Configuration;

                    //Do a name search if server already on the mapping table
                    LorlaTra.Models.Connection olConnection = Configuration.GetConnectionByName(name);

                    //Could no server found then create one
                    if (olConnection == null)
                    {
                        // Stays null when no license object is available, and the new connection
                        // is then created without a server reference.
                        string serverReference = null;

                        Licensing.ILicense license = GetOlationLicense();
                        if(license != null)
                        {
                            serverReference = license.GetFeatureText("ServerReference");
                        }

                        // The login test below uses the connection returned by
                        // upsertUserConnection, not the one built in this call.
                        olConnection = settings.upsertUserConnection(new LorlaTra.Models.Connection(
                            serverReference,
                            name, 
                            url, 
                            database,
                            windowsAuthentication));

                        // Persists the new connection before Configuration is refreshed, so the
                        // other functions can find it by name from then on.
                        settings.SaveConfigurationSettings();

                        //We should be on a separate thread but just in case
                        Configuration = settings.Configuration;
                    }

                    //Specific connection test by database
                    if (olConnection != null)
                    {
                        // Runs for both found and newly created connections; a failed login leaves
                        // a newly saved connection in place and returns the _errName error.
                        if(LorlaTra.Services.Login.Connect(olConnection, getOlationServices(olConnection.Url), "PowerExcel"))
                        {
                            return olConnection.Name;
                        }
                    }
                }

                return new ErrorWrapper(Utils._errName);
            }
            catch (Exception exception)
            {
                ErrorLogger.Log(exception);
                return new ErrorWrapper(Utils._errValue);
            }
        }

        /// <summary>
        /// Resolves a cube on a configured connection and returns the name held by the cube object
        /// the server returns. Unlike OLADatabase it does not reload the configuration, so the
        /// connection must already be in the shared Configuration.
        /// </summary>
        [UdfMethod]
        public Object OLACube(string connection, Object cube)
        {
            _xl.Volatile(true);

            try
            {
                if (!string.IsNullOrEmpty(connection) && cube != null)
                {
                    //Exact match for connection
                    LorlaTra.Models.Connection olConnection = Configuration.GetConnectionByName(connection);

                    //Exact match on connection
                    if (olConnection != null)
                    {
                        //Cell reference
                        Object index = Utils.GetValueFromRefence(cube);
                        // When GetValueFromRefence yields a value, that value replaces the
                        // argument; a null result leaves the original argument to be sent as it
                        // is.
                        if (index != null)
                        {
                            cube = index;
                        }

                        //Specific cube search by name
                        LorlaTra.Models.Cube olCube = getOlationServices(olConnection.Url).GetCube(olConnection.Database, cube);
                        if (olCube != null)
                        {
                            // The returned text is the returned cube's Name, not the argument that
                            // was passed in.
                            return olCube.Name;
                        }
                    }
                }

                return new ErrorWrapper(Utils._errName);
            }
            catch (Exception exception)
            {
                ErrorLogger.Log(exception);
                return new ErrorWrapper(Utils._errValue);
            }
        }

        /// <summary>
        /// Looks up a dimension within a named cube and returns its name. This function is not
        /// marked volatile, so Excel recalculates it only as its dependencies require. The
        /// dimension argument goes through Utils.GetValue rather than GetValueFromRefence.
        /// </summary>
        [UdfMethod]
        public Object OLACubeDimension(string connection, string cube, object dimension)
        {
            try
            {
                if (!string.IsNullOrEmpty(connection) && !string.IsNullOrEmpty(cube) && dimension != null)
                {
                    //Exact match for connection
                    LorlaTra.Models.Connection olConnection = Configuration.GetConnectionByName(connection);

                    //Exact match on connection
                    if (olConnection != null)
                    {
                        //Cell reference
                        Object dim = Utils.GetValue(dimension);
                        if (dim != null)
                        {
                            dimension = dim;
                        }

                        //Specific dimension search by name
                        LorlaTra.Models.Dimension olDimension = getOlationServices(olConnection.Url).GetCubeDimension(olConnection.Database, cube, dimension);
                        if (olDimension != null)
                        {
                            return olDimension.Name;
                        }
                    }
                }

                return new ErrorWrapper(Utils._errName);
            }
            catch (Exception exception)
            {
                ErrorLogger.Log(exception);
                return new ErrorWrapper(Utils._errValue);
            }
        }

        /// <summary>
        /// The same lookup as OLACubeDimension but at database level: GetDimension is called with
        /// no cube, and the function is again not volatile.
        /// </summary>
        [UdfMethod]
        public Object OLADimension(string connection, Object dimension)
        {
            try
            {
                if (!string.IsNullOrEmpty(connection) && dimension != null)
                {
                    //Exact match for connection
                    LorlaTra.Models.Connection olConnection = Configuration.GetConnectionByName(connection);

                    //Exact match on connection
                    if (olConnection != null)
                    {
                        //Cell reference
                        Object dim = Utils.GetValue(dimension);
                        if (dim != null)
                        {
                            dimension = dim;
                        }

                        //Specific dimension search by name
                        LorlaTra.Models.Dimension olDimension = getOlationServices(olConnection.Url).GetDimension(olConnection.Database, dimension);
                        if (olDimension != null)
                        {
                            return olDimension.Name;
                        }
                    }
                }

                return new ErrorWrapper(Utils._errName);
            }
            catch (Exception exception)
            {
                ErrorLogger.Log(exception);
                return new ErrorWrapper(Utils._errValue);
            }
        }

        /// <summary>
        /// Looks up a member of a cube dimension and returns its name. The guard requires a
        /// connection name and a non-null dimension, and cube is passed to the server as given.
        /// </summary>
        [UdfMethod]
        public Object OLACubeMember(string connection, string cube, string dimension, object member)
        {
            try
            {
                if (!string.IsNullOrEmpty(connection) && dimension != null)
                {
                    //Exact match for connection
                    LorlaTra.Models.Connection olConnection = Configuration.GetConnectionByName(connection);

                    //Exact match on connection
                    if (olConnection != null)
                    {
                        //Cell reference
                        Object mbr = Utils.GetValue(member);
                        if (mbr != null)
                        {
                            member = mbr;
                        }

                        //Specific dimension search by name
                        LorlaTra.Models.Member olMember = getOlationServices(olConnection.Url).GetCubeDimensionMember(olConnection.Database, cube, dimension, member);
                        if (olMember != null)
                        {
                            return olMember.Name;
                        }
                    }
                }

                return new ErrorWrapper(Utils._errName);
            }
            catch (Exception exception)
            {
                ErrorLogger.Log(exception);
                return new ErrorWrapper(Utils._errValue);
            }
        }

        /// <summary>
        /// Database-level member lookup. The member argument is resolved through
        /// GetValueFromRefence as in OLACube, while OLACubeMember uses GetValue.
        /// </summary>
        [UdfMethod]
        public Object OLAMember(string connection, string dimension, object member)
        {
            try
            {
                if (!string.IsNullOrEmpty(connection) && dimension != null)
                {
                    //Exact match for connection
                    LorlaTra.Models.Connection olConnection = Configuration.GetConnectionByName(connection);

                    //Exact match on connection
                    if (olConnection != null)
                    {
                        //Cell reference
                        Object mbr = Utils.GetValueFromRefence(member);
                        if (mbr != null)
                        {
                            member = mbr;
                        }

                        //Specific dimension search by name
                        LorlaTra.Models.Member olMember = getOlationServices(olConnection.Url).GetDimensionMember(olConnection.Database, dimension, member);
                        if (olMember != null)
                        {
                            return olMember.Name;
                        }
                    }
                }

                return new ErrorWrapper(Utils._errName);
            }
            catch (Exception exception)
            {
                ErrorLogger.Log(exception);
                return new ErrorWrapper(Utils._errValue);
            }
        }
        #endregion
        #region Table Functions

        /// <param name="member">Config item, Needs OLAMembers or OLASubset or OLAQuerySubset</param>
        [UdfMethod]
        public Object[] OLATableMember(string connection, string cube, string axis, int index, string dimension, string member)
        {
            // Each table function returns a four-cell row: axis label, dimension, a kind word and
            // the payload. The array is created before the try so a failure still returns four
            // cells, with the error only in the first cell and the rest null.
            // assignTableParameters later picks these ranges out by the OLA formula in their first
            // cell.
            object[] row = new object[4];

            try
            {
                // All four text arguments are required, while axis may be empty, in which case the
                // label holds only the index.
                if (string.IsNullOrEmpty(connection) || string.IsNullOrEmpty(cube) || string.IsNullOrEmpty(dimension) || string.IsNullOrEmpty(member))
                {
                    row[0] = new ErrorWrapper(Utils._errName);
                }
                else
                {
                    LorlaTra.Models.Connection conn = Configuration.GetConnectionByName(connection);
                    if (conn != null)
                    {
                        // The index is appended to the axis label only when it is above zero, so
                        // axis Rows with index 2 gives Rows2, while index 0 or -1 gives Rows.
                        row[0] = axis + (index > 0 ? Convert.ToString(index) : string.Empty);
                        row[1] = dimension;
                        row[2] = "Members";

                        // The member is checked on the server for this cube and dimension. If it
                        // is not found, the first three cells keep their values and only the
                        // payload cell carries the _errName error.
                        LorlaTra.Models.Member result = getOlationServices(conn.Url).GetCubeDimensionMember(conn.Database, cube, dimension, member);
                        if (result != null)
                        {
                            row[3] = result.Name;
                        }
                        else
                        {
                            row[3] = new ErrorWrapper(Utils._errName);
                        }
                    }
                    else
                    {
                        row[0] = new ErrorWrapper(Utils._errName);
                    }
                }
            }
            catch (Exception exception)
            {
                ErrorLogger.Log(exception);
                row[0] = new ErrorWrapper(Utils._errValue);
            }

            return row;
        }

        /// <param name="member">Query Item, Needs OLATableMember or OLAMembers or OLASubset or OLAQuerySubset</param>
        [UdfMethod]
        public Object[] OLAQueryMember(string connection, string cube, string axis, int index, string dimension, Object member)
        {
            // Builds the row from a member list held as JSON text, passed either directly or
            // through a referenced cell.
            object[] row = new object[4];

            try
            {
                if (string.IsNullOrEmpty(connection) || string.IsNullOrEmpty(cube) || string.IsNullOrEmpty(dimension) || member ==  null)
                {
                    //Bad name or undefined member
                    row[0] = new ErrorWrapper(Utils._errName);
                }
                else
                {
                    LorlaTra.Models.Connection conn = Configuration.GetConnectionByName(connection);
                    //Proper connection
                    if (conn != null)
                    {
                        string strMember = null;
                        //Deminsion passed in as json
                        if (member is string)
                        {
                            strMember = (string)member;
                        }

                        //Dimension passed as cell ex. $A$1
                        if (strMember == null)
                        {
                            // Only text from the referenced cell is accepted; any other value
                            // leaves strMember null, and the row is then returned with all four
                            // cells null and no error.
                            Object obj = Utils.GetValueFromRefence(member);
                            if (obj != null && obj is string)
                            {
                                strMember = (string)obj;
                            }
                        }

                        //Build up return multple cell
                        if(strMember != null)
                        {
                            row[0] = axis + (index > 0 ? Convert.ToString(index) : string.Empty);
                            row[1] = dimension;

                            // The JSON is parsed as Subsets, and the kind cell lists its member
                            // names joined by commas, so the names Jan and Feb give Jan,Feb, while
                            // the payload keeps the original JSON. Invalid JSON throws, and the
                            // catch puts the _errValue error in the first cell while the dimension
                            // cell stays filled.
                            LorlaTra.Models.Subsets subsets = JsonConvert.DeserializeObject<LorlaTra.Models.Subsets>(strMember);
                            row[2] = string.Join(",", subsets.MemberNames.ToArray());
                            
                            row[3] = strMember;
                        }
                    }
                    else
                    {
                        row[0] = new ErrorWrapper(Utils._errName);
                    }

                    
                }
            }
            catch (Exception exception)
            {
                ErrorLogger.Log(exception);
                row[0] = new ErrorWrapper(Utils._errValue);
            }

            return row;
        }

        /// <param name="members">Config item, Needs OLATableMember or OLASubset or OLAQuerySubset</param>
        [UdfMethod]
        public Object[] OLATableMembers(string connection, string cube, string axis, int index, string dimension, Object members)
        {
            object[] row = new object[4];

            try
            {
                if (string.IsNullOrEmpty(connection) || string.IsNullOrEmpty(cube) || string.IsNullOrEmpty(dimension) || members == null)
                {
                    row[0] = new ErrorWrapper(Utils._errName);
                }
                else
                {
                    LorlaTra.Models.Connection conn = Configuration.GetConnectionByName(connection);
                    if (conn != null)
                    {
                        // MembersFromParameter turns the members argument into one string for this
                        // dimension with the server's help. That string becomes the payload
                        // unchanged, and the kind word here is always Members.
                        string strMembers =
                                PowerExcel.Utilities.Utils.MembersFromParameter(getOlationServices(conn.Url), 
                                    conn.Database, 
                                    dimension, 
                                    members);

                        row[0] = axis + (index > 0 ? Convert.ToString(index) : string.Empty);
                        row[1] = dimension;
                        row[2] = "Members";

                        row[3] = strMembers;
                    }
                    else
                    {
                        row[0] = new ErrorWrapper(Utils._errName);
                    }
                }
            }
            catch (Exception exception)
            {
                ErrorLogger.Log(exception);
                row[0] = new ErrorWrapper(Utils._errValue);
            }

            return row;
        }

        /// <param name="subset">Config item, Needs OLATableSubset or OLATableMembers or OLAQuerySubset</param>
        [UdfMethod]
        public Object[] OLATableSubset(string connection, string cube, string axis, int index, string dimension, Object subset)
        {
            object[] row = new object[4];

            try
            {
                if (string.IsNullOrEmpty(connection) || string.IsNullOrEmpty(cube) || string.IsNullOrEmpty(dimension) || subset == null)
                {
                    row[0] = new ErrorWrapper(Utils._errName);
                }
                else
                {
                    LorlaTra.Models.Connection conn = Configuration.GetConnectionByName(connection);
                    if (conn != null)
                    {
                        // Takes the subset definition as text or through a cell reference, as
                        // OLAQueryMember does, but stores it unparsed under the kind Subset; a
                        // non-text referenced value again yields an all-null row.
                        string strSubset = null;
                        if (subset is string)
                        {
                            strSubset = (string)subset;
                        }

                        if (strSubset == null)
                        {
                            Object obj = Utils.GetValueFromRefence(subset);
                            if (obj != null && obj is string)
                            {
                                strSubset = (string)obj;
                            }
                        }

                        if (strSubset != null)
                        {
                            row[0] = axis + (index > 0 ? Convert.ToString(index) : string.Empty);
                            row[1] = dimension;
                            row[2] = "Subset";

                            row[3] = strSubset;
                        }
                    }
                    else
                    {
                        row[0] = new ErrorWrapper(Utils._errName);
                    }
                }
            }
            catch (Exception exception)
            {
                ErrorLogger.Log(exception);
                row[0] = new ErrorWrapper(Utils._errValue);
            }

            return row;
        }

        /// <param name="subsets">Config item, Needs OLATableSubset or OLATableMembers or OLAQuerySubset</param>
        [UdfMethod]
        public Object[] OLATableSubsets(string connection, string cube, string axis, int index, string dimension, Object subsets)
        {
            object[] row = new object[4];

            try
            {
                if (string.IsNullOrEmpty(connection) || string.IsNullOrEmpty(cube) || string.IsNullOrEmpty(dimension) || subsets == null)
                {
                    row[0] = new ErrorWrapper(Utils._errName);
                }
                else
                {
                    LorlaTra.Models.Connection conn = Configuration.GetConnectionByName(connection);
                    if (conn != null)
                    {
                        string strSubsets = null;
                        if (subsets is string)
                        {
                            strSubsets = (string)subsets;
                        }

                        if (strSubsets == null)
                        {
                            Object obj = Utils.GetValueFromRefence(subsets);
                            if (obj != null && obj is string)
                            {
                                strSubsets = (string)obj;
                            }
                        }

                        if (strSubsets != null)
                        {
                            row[0] = axis + (index > 0 ? Convert.ToString(index) : string.Empty);
                            row[1] = dimension;
                            // Differs from OLATableSubset only in the kind word Subsets; the text
                            // is not parsed here either.
                            row[2] = "Subsets";

                            row[3] = strSubsets;
                        }
                    }
                    else
                    {
                        row[0] = new ErrorWrapper(Utils._errName);
                    }
                }
            }
            catch (Exception exception)
            {
                ErrorLogger.Log(exception);
                row[0] = new ErrorWrapper(Utils._errValue);
            }

            return row;
        }


        /// <param name="subsets">Query Item, Needs OLATableSubsets or OLATableMembers or OLATableSubset or OLAQuerySubset</param>
        [UdfMethod]
        public Object[] OLAQuerySubsets(string connection, string cube, string axis, int index, string dimension, Object subsets)
        {
            object[] row = new object[4];

            try
            {
                if (string.IsNullOrEmpty(connection) || string.IsNullOrEmpty(cube) || string.IsNullOrEmpty(dimension) || subsets == null)
                {
                    row[0] = new ErrorWrapper(Utils._errName);
                }
                else
                {
                    LorlaTra.Models.Connection conn = Configuration.GetConnectionByName(connection);
                    if (conn != null)
                    {
                        string strSubsets = null;
                        if (subsets is string)
                        {
                            strSubsets = (string)subsets;
                        }

                        if (strSubsets == null)
                        {
                            Object obj = Utils.GetValueFromRefence(subsets);
                            if (obj != null && obj is string)
                            {
                                strSubsets = (string)obj;
                            }
                        }

                        if (strSubsets != null)
                        {
                            row[0] = axis + (index > 0 ? Convert.ToString(index) : string.Empty);
                            row[1] = dimension;

                            //Build up named headers
                            LorlaTra.Models.Subsets subs = JsonConvert.DeserializeObject<LorlaTra.Models.Subsets>(strSubsets);
                            // Unlike the other subset functions this one parses the JSON, and the
                            // kind cell shows the text ToSubsetsString builds from it. A parse
                            // failure ends in the catch with the _errValue error in the first
                            // cell.
                            row[2] = subs.ToSubsetsString();

                            row[3] = strSubsets;
                        }
                    }
                    else
                    {
                        row[0] = new ErrorWrapper(Utils._errName);
                    }
                }
            }
            catch (Exception exception)
            {
                ErrorLogger.Log(exception);
                row[0] = new ErrorWrapper(Utils._errValue);
            }

            return row;
        }

        /// <param name="range">Config item, Needs OLATableMembers or OLATableSubset or OLATableSubsets or OLAQuerySubset</param>
        [UdfMethod]
        public Object[] OLATableRange(string connection, string cube, string axis, int index, string dimension, Object range)
        {
            // Volatile, and unlike the other table functions it needs no configured connection.
            // Connection, cube and dimension only have to be non-empty, and range must arrive as
            // an Excel Range object rather than as a value.
            _xl.Volatile(true);
            object[] row = new object[4];

            if (string.IsNullOrEmpty(connection) || string.IsNullOrEmpty(cube) || string.IsNullOrEmpty(dimension) || !(range is Microsoft.Office.Interop.Excel.Range))
            {
                row[0] = new ErrorWrapper(Utils._errName);
            }
            else
            {
                row[0] = axis + (index > 0 ? Convert.ToString(index) : string.Empty);
                row[1] = dimension;
                row[2] = "Range";

                // The payload is the range's A1 address. With the absolute flags left missing,
                // Excel returns an absolute address such as $B$2:$B$10, with no sheet or workbook
                // name.
                row[3] = ((Microsoft.Office.Interop.Excel.Range)range).get_Address(Type.Missing,
                    Type.Missing,
                    XlReferenceStyle.xlA1,
                    Type.Missing,
                    Type.Missing);
            }

            return row;
        }

        /// <summary>
        /// Builds the text Calculation(...) from a set of members of one dimension. The connection
        /// name is first passed through Utils.GetValue, and only the branch for a Range holding
        /// text consults the server.
        /// </summary>
        [UdfMethod]
        public Object OLACalculation(string connection, string dimension, Object members)
        {
            if (string.IsNullOrEmpty(connection) || string.IsNullOrEmpty(dimension) || members == null)
            {
                return new ErrorWrapper(Utils._errName);
            }

            //Allow server reference on para
            string connectionName = Convert.ToString(Utils.GetValue(connection));
            LorlaTra.Models.Connection conn = Configuration.GetConnectionByName(connectionName);
            if (conn != null)
            {
                string strMember = null;
                if (members is Microsoft.Office.Interop.Excel.Range)
                {
                    Microsoft.Office.Interop.Excel.Range mbrsRange = (Microsoft.Office.Interop.Excel.Range)members;

                    // A single cell holding text gives a string Value2. That text is parsed into
                    // members on the server, and the members are written back joined with plus
                    // signs.
                    if (mbrsRange.Value2 is string)
                    {
                        LorlaTra.Models.Members parsedMembers = PowerExcel.Utilities.Utils.StringToMembers(getOlationServices(conn.Url), conn.Database, dimension, mbrsRange.Value2);
                        strMember = parsedMembers.ToMemberString('+', false);
                    }
                    else
                    {
                        // Any other range, including a multi-cell one whose Value2 is an array, is
                        // walked cell by cell, with values joined by ' + ' and empty cells adding
                        // nothing. Cells holding A, B and nothing give A + B, so the result is
                        // Calculation(A + B).
                        foreach (Microsoft.Office.Interop.Excel.Range r in mbrsRange)
                        {
                            if (strMember != null && r.Value2 != null)
                            {
                                strMember += " + ";
                            }

                            strMember += r.Value2;
                        }
                    }
                }
                else if (members is string)
                {
                    strMember = (string)members;
                }

                // When members is neither a Range nor a string, strMember stays null and the
                // result is Calculation().
                return "Calculation(" + strMember + ")";
            }
            else
            {
                return new ErrorWrapper(Utils._errName);
            }
        }
        #endregion
        #region BulkCell Functions

        /// <summary>
        /// Reads one cube cell from connection, cube and up to twenty member arguments, given in
        /// the order of the cube's dimensions.
        /// </summary>
        [UdfMethod]
        public Object OLARead(string connection, string cube, Object member1,
            [Optional] Object member2,
            [Optional] Object member3,
            [Optional] Object member4,
            [Optional] Object member5,
            [Optional] Object member6,
            [Optional] Object member7,
            [Optional] Object member8,
            [Optional] Object member9,
            [Optional] Object member10,
            [Optional] Object member11,
            [Optional] Object member12,
            [Optional] Object member13,
            [Optional] Object member14,
            [Optional] Object member15,
            [Optional] Object member16,
            [Optional] Object member17,
            [Optional] Object member18,
            [Optional] Object member19,
            [Optional] Object member20)
        {
            _xl.Volatile(true);

            List<object> inputs = new List<object>() { connection, cube, member1, member2, member3, member4, member5, member6, member7, member8, member9, member10, member11, member12, member13, member14, member15, member16, member17, member18, member19, member20 };
            // Omitted optional arguments arrive as Missing.Value and are dropped wherever they
            // occur. Connection, cube and three members give a list of five, and if a middle
            // argument is left out, the later ones shift left.
            inputs = inputs.Where(x => x != Missing.Value).ToList();

            // Passes the calling cell's address and formula along with the arguments, in read-only
            // mode.
            return ReadWrite(_xl.get_Caller(Type.Missing).Address, _xl.get_Caller(Type.Missing).Formula, inputs, true);
        }

        /// <summary>
        /// The same argument handling as OLARead, but the last argument left after dropping omitted
        /// ones is the value to write, and the members are the arguments before it.
        /// </summary>
        [UdfMethod]
        public Object OLAWrite(string connection, string cube, Object value1,
            [Optional] Object value2,
            [Optional] Object value3,
            [Optional] Object value4,
            [Optional] Object value5,
            [Optional] Object value6,
            [Optional] Object value7,
            [Optional] Object value8,
            [Optional] Object value9,
            [Optional] Object value10,
            [Optional] Object value11,
            [Optional] Object value12,
            [Optional] Object value13,
            [Optional] Object value14,
            [Optional] Object value15,
            [Optional] Object value16,
            [Optional] Object value17,
            [Optional] Object value18,
            [Optional] Object value19,
            [Optional] Object value20)
        {
            _xl.Volatile(true);

            List<object> inputs = new List<object>() { connection, cube, value1, value2, value3, value4, value5, value6, value7, value8, value9, value10, value11, value12, value13, value14, value15, value16, value17, value18, value19, value20 };
            inputs = inputs.Where(x => x != Missing.Value).ToList();

            return ReadWrite(_xl.get_Caller(Type.Missing).Address, _xl.get_Caller(Type.Missing).Formula, inputs, false);
        }

        /// <param name="functionAddress"></param>
        /// <param name="formula"></param>
        /// <param name="arguments"></param>
        /// <param name="isReadOnly"></param>
        /// <remarks>
        /// Arguments
        /// [0] - Connection -> This needs to be a Const or a Formula
        /// [1] - Cube Name -> This could be a Const, Formula, or Range
        /// [2] ->[N] - Point or Range address for measure lookup
        /// On write the last argument is the value
        /// </remarks>
        private Object ReadWrite(string functionAddress, string formula, List<object> arguments, bool isReadOnly)
        {
            try
            {
                // At least connection, cube and one more argument are required; anything less
                // falls through to the _errValue error at the end.
                if (arguments != null && arguments.Count() >= 3)
                {
                    // Connection and cube go through Utils.GetValue, so each can be given as text
                    // or as a reference to a cell holding it.
                    string connectionName = Convert.ToString(Utils.GetValue(arguments[0]));
                    LorlaTra.Models.Connection conn = Configuration.GetConnectionByName(connectionName);

                    if (conn != null)
                    {
                        string cubeName = Convert.ToString(Utils.GetValue(arguments[1]));

                        string url = conn.Url;
                        if (url != null)
                        {
                            // The cube's dimensions, in the order the server returns them, decide
                            // which dimension each member argument belongs to.
                            List<LorlaTra.Models.Dimension> dimensions = getOlationServices(url).GetCubeDimensions(conn.Database, cubeName);
                            if (dimensions != null)
                            {
                                // For a write, the value is the last argument and start leaves it
                                // out. With conn, cube, Jan, Sales, 100 the count is 5 and start
                                // is 4, so the members are Jan and Sales and the value is 100.
                                Object value = (isReadOnly) ? null: Utils.GetValue(arguments[arguments.Count - 1]);

                                int start = (isReadOnly) ? arguments.Count : (arguments.Count - 1);

                                List<Object> list = new List<object>();
                                for (int i = 2; i < start; i++)
                                {
                                    list.Add(arguments[i]);
                                }

                                List<string> memberValues = Utils.ConvertToStringValues(list);

                                List<LorlaTra.Models.Tuple> tuples = new List<LorlaTra.Models.Tuple>();
                                // Zip pairs members with dimensions by position and stops at the
                                // shorter list, so surplus member arguments, or dimensions with no
                                // member, are left out of the point without any error.
                                foreach (var tup in memberValues.Zip(dimensions, System.Tuple.Create)) {
                                    LorlaTra.Models.Tuple tuple = new LorlaTra.Models.Tuple();
                                    tuple.Name = tup.Item2.Name;
                                    tuple.Members = new List<string>();

                                    // Text containing a comma is first looked up on the dimension
                                    // as one whole member name, and it is split into several
                                    // members only if that lookup fails. Jan,Feb with no such
                                    // member gives Jan and Feb, and since Split does not trim,
                                    // Jan, Feb gives Jan and ' Feb'.
                                    if(!tup.Item1.Contains(","))
                                    {
                                        tuple.Members.Add(tup.Item1);
                                    }
                                    else if (getOlationServices(url).GetDimensionMember(conn.Database, tup.Item2.Name, tup.Item1) != null)
                                    {
                                        //Member name holding a comma
                                        tuple.Members.Add(tup.Item1);
                                    }
                                    else
                                    {
                                        string[] split = tup.Item1.Split(',');
                                        tuple.Members.AddRange(split);
                                    }

                                    tuples.Add(tuple);
                                }

                                LorlaTra.Models.Point point = new LorlaTra.Models.Point();
                                point.Dimensions = tuples;
                                if(!isReadOnly)
                                {
                                    point.Value = value;
                                }

                                if (isReadOnly)
                                {
                                    // The result cell gets only the Value of the returned point; a
                                    // null response throws, and the catch turns it into the
                                    // _errValue error.
                                    return getOlationServices(url).ReadValue(conn.Database, cubeName, point).Value;
                                }

                                return getOlationServices(url).WriteValue(conn.Database, cubeName, point).Value;
                            }
                        }
                    }
                }

                return new ErrorWrapper(Utils._errValue);
            }
            catch (Exception exception)
            {
                ErrorLogger.Log(exception);
                return new ErrorWrapper(Utils._errValue);
            }
        }

        /// <summary>
        /// Queues a read rather than running it. A cell already cached for this workbook, sheet,
        /// connection name, cube and address returns its stored value, or the CalculatingCell
        /// message while that value is null. Otherwise the point is built as in ReadWrite, without
        /// a value, then stored under the cell address, and the message is returned.
        /// </summary>
        private Object BulkReadWrite(string workbook, string worksheet, string functionAddress, string formula, List<object> arguments)
        {
            try
            {
                if (arguments != null && arguments.Count() >= 3)
                {
                    string connectionName = Convert.ToString(Utils.GetValue(arguments[0]));
                    LorlaTra.Models.Connection conn = Configuration.GetConnectionByName(connectionName);

                    if (conn != null)
                    {
                        string cubeName = Convert.ToString(Utils.GetValue(arguments[1]));

                        string url = conn.Url;
                        if (url != null)
                        {
                            //Already requested cell - hand back the cached value
                            IReadWriteCell cachedCell = getInputCache().GetReadWriteValue(workbook, worksheet, connectionName, cubeName, functionAddress);
                            if (cachedCell != null)
                            {
                                object cachedValue = cachedCell.Point.Value;
                                if (cachedCell.Point.Value == null)
                                {
                                    return ReadWriteCellMsg.CalculatingCell;
                                }

                                return cachedValue;
                            }

                            List<LorlaTra.Models.Dimension> dimensions = getOlationServices(url).GetCubeDimensions(conn.Database, cubeName);
                            if (dimensions != null)
                            {
                                // Every argument after cube is a member here, because this path
                                // only reads.
                                int start = arguments.Count;

                                List<Object> list = new List<object>();
                                for (int i = 2; i < start; i++)
                                {
                                    list.Add(arguments[i]);
                                }

                                List<string> memberValues = Utils.ConvertToStringValues(list);

                                List<LorlaTra.Models.Tuple> tuples = new List<LorlaTra.Models.Tuple>();
                                foreach (var tup in memberValues.Zip(dimensions, System.Tuple.Create))
                                {
                                    LorlaTra.Models.Tuple tuple = new LorlaTra.Models.Tuple();
                                    tuple.Name = tup.Item2.Name;
                                    tuple.Members = new List<string>();

                                    if (!tup.Item1.Contains(","))
                                    {
                                        tuple.Members.Add(tup.Item1);
                                    }
                                    else if (getOlationServices(url).GetDimensionMember(conn.Database, tup.Item2.Name, tup.Item1) != null)
                                    {
                                        //Member name holding a comma
                                        tuple.Members.Add(tup.Item1);
                                    }
                                    else
                                    {
                                        string[] split = tup.Item1.Split(',');
                                        tuple.Members.AddRange(split);
                                    }

                                    tuples.Add(tuple);
                                }

                                LorlaTra.Models.Point point = new LorlaTra.Models.Point();
                                point.Dimensions = tuples;

                                ReadWriteCell cell = new ReadWriteCell()
                                {
                                    CellAddress = functionAddress,
                                    Point = point
                                };

                                // Storing the cell is what sends the next evaluation of the same
                                // address to the cached branch above instead of building the point
                                // again.
                                getInputCache().SetReadWriteCell(workbook, worksheet, connectionName, cubeName, cell);
                                return ReadWriteCellMsg.CalculatingCell;
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                ErrorLogger.Log(exception);
                return new ErrorWrapper(Utils._errValue);
            }

            // Reached when there are too few arguments, the connection or its URL is missing, or
            // the cube has no dimensions.
            return new ErrorWrapper(Utils._errValue);
        }

        /// <summary>
        /// A read-only cube cell that normally goes through the bulk queue in the input cache. When
        /// the cache reports its active read-write as resetting, ClearActiveReadWrite is called and
        /// this evaluation reads the value directly through ReadWrite.
        /// </summary>
        [UdfMethod]
        public Object OLAReadWrite(string connection, string cube, Object member1,
            [Optional] Object member2,
            [Optional] Object member3,
            [Optional] Object member4,
            [Optional] Object member5,
            [Optional] Object member6,
            [Optional] Object member7,
            [Optional] Object member8,
            [Optional] Object member9,
            [Optional] Object member10,
            [Optional] Object member11,
            [Optional] Object member12,
            [Optional] Object member13,
            [Optional] Object member14,
            [Optional] Object member15,
            [Optional] Object member16,
            [Optional] Object member17,
            [Optional] Object member18,
            [Optional] Object member19,
            [Optional] Object member20)
        {
            _xl.Volatile(true);

            List<object> inputs = new List<object>() { connection, cube, member1, member2, member3, member4, member5, member6, member7, member8, member9, member10, member11, member12, member13, member14, member15, member16, member17, member18, member19, member20 };
            inputs = inputs.Where(x => x != Missing.Value).ToList();

            // The resetting state is checked on every evaluation, and only an evaluation that
            // finds it true takes the direct path.
            if (getInputCache().GetActiveReadWriteIsResetting())
            {
                getInputCache().ClearActiveReadWrite();

                return ReadWrite(_xl.get_Caller(Type.Missing).Address, _xl.get_Caller(Type.Missing).Formula, inputs, true);
            }
            else
            {
                // Worksheet.Parent is the workbook, so its Name, together with the sheet name and
                // the cell address, keys the cached cell.
                return BulkReadWrite(
                    _xl.get_Caller(Type.Missing).Worksheet.Parent.Name,
                    _xl.get_Caller(Type.Missing).Worksheet.Name,
                    _xl.get_Caller(Type.Missing).Address,
                    _xl.get_Caller(Type.Missing).Formula,
                    inputs);
            }
        }

        /// <summary>
        /// Width of the widest row, since slice rows may differ in length; the pivot arrays are
        /// sized with it so that no field falls outside them. An empty list gives 0.
        /// </summary>
        private int maxRowCount(List<LorlaTra.Models.Row> rows)
        {
            int max = 0;
            foreach (LorlaTra.Models.Row row in rows)
            {
                max = Math.Max(max, row.Count);
            }

            return max;
        }

        /// <summary>
        /// Splits the pivot arguments by the cube's dimension count n. The first n are dimension
        /// settings, and argument n must be the Range of the table's anchor cell. Up to five
        /// optional flags follow, in the order ConstrainEmptyRows, DeleteRemovedRows,
        /// DynamicRowLabels, EmbeddedExcelFormulas, FormatCells. With four dimensions and seven
        /// arguments, index 4 is the anchor and indices 5 and 6 set the first two flags.
        /// </summary>
        private List<object> GetPivotParameters(LorlaTra.Models.Connection conn, string cubeName, List<object> parameters, ref Microsoft.Office.Interop.Excel.Range cellStart, ref TableParameters.TableOptions options)
        {
            LorlaTra.Models.Dimensions dims = getOlationServices(conn.Url).GetCubeDimensions(conn.Database, cubeName);
            if (dims != null)
            {
                List<object> toRet = parameters.GetRange(0, dims.Count);

                object topLeftAncorObj = parameters[dims.Count];

                if (!(topLeftAncorObj is Microsoft.Office.Interop.Excel.Range))
                    return null;
                cellStart = (Microsoft.Office.Interop.Excel.Range)topLeftAncorObj;

                // Each flag is read only when enough arguments are present, so omitted trailing
                // flags keep the values already in the options object passed in.
                if (parameters.Count >= dims.Count + 2)
                    options.ConstrainEmptyRows = Utils.ToBool(parameters[dims.Count + 1]);

                if (parameters.Count >= dims.Count + 3)
                    options.DeleteRemovedRows = Utils.ToBool(parameters[dims.Count + 2]);

                if (parameters.Count >= dims.Count + 4)
                    options.DynamicRowLabels = Utils.ToBool(parameters[dims.Count + 3]);

                if (parameters.Count >= dims.Count + 5)
                    options.EmbeddedExcelFormulas = Utils.ToBool(parameters[dims.Count + 4]);

                if (parameters.Count >= dims.Count + 6)
                    options.FormatCells = Utils.ToBool(parameters[dims.Count + 5]);

                return toRet;
            }
            return null;
        }

        /// <param name="conn"></param>
        /// <param name="cubeName"></param>
        /// <param name="parameters"></param>
        /// <param name="tableRange"></param>
        /// <param name="functionCell"></param>
        /// <param name="isDataTable"></param>
        private TableParameters assignTableParameters(LorlaTra.Models.Connection conn, string cubeName, List<object> parameters, Microsoft.Office.Interop.Excel.Range tableRange, Microsoft.Office.Interop.Excel.Range functionCell, bool isDataTable)
        {
            // Sorts the table-function ranges among the arguments onto rows, columns or filters.
            // Only multi-cell ranges whose formulas come back as a two-dimensional array, with OLA
            // in the first formula, are used. Single cells, such as a pivot anchor, and plain
            // values are skipped.
            TableParameters toRet = new TableParameters();
            toRet.Connection = conn;
            toRet.Cube = cubeName;

            for (int i = 0; i < parameters.Count; i++)
            {
                object parameter = parameters[i];
                if (parameter is Microsoft.Office.Interop.Excel.Range)
                {
                    Microsoft.Office.Interop.Excel.Range rngParameter = (Microsoft.Office.Interop.Excel.Range)parameter;
                    // FormulaLocal of a multi-cell range comes back as an object array. The Rank
                    // check keeps only the two-dimensional case, and index [1, 1] is the top-left
                    // cell because Excel's arrays are 1-based.
                    if (rngParameter.Count > 1 && rngParameter.FormulaLocal != null)
                    {
                        if (((Array)rngParameter.FormulaLocal).Rank == 2)
                        {
                            if (((string)rngParameter.FormulaLocal[1, 1]).Contains("OLA"))
                            {
                                // Filters is the starting axis, and TableFunctionToEdgeDimension
                                // can change it through the ref argument.
                                PowerExcel.Builder.SliceBuilder.AXIS axis = PowerExcel.Builder.SliceBuilder.AXIS.FILTERS;

                                LorlaTra.Models.EdgeDimension foundParam = PowerExcel.Utilities.Utils.TableFunctionToEdgeDimension(getOlationServices(conn.Url), conn.Database, rngParameter, isDataTable, tableRange, ref axis);
                                if (foundParam != null)
                                {
                                    switch (axis)
                                    {
                                        case SliceBuilder.AXIS.ROWS:
                                            toRet.Rows.Add(foundParam);
                                            break;
                                        case SliceBuilder.AXIS.COLUMNS:
                                            toRet.Columns.Add(foundParam);
                                            break;
                                        case SliceBuilder.AXIS.FILTERS:
                                            toRet.Filters.Add(foundParam);
                                            break;
                                    }
                                }
                                else
                                {
                                    // A single range that cannot be turned into an edge dimension
                                    // fails the whole set, and the callers then return the
                                    // _errValue error.
                                    return null;
                                }
                            }
                        }
                    }
                }
            }

            // Rows and columns are put in EdgeComparer order, while filters keep their argument
            // order.
            toRet.Rows.Sort(new LorlaTra.Models.EdgeComparer());
            toRet.Columns.Sort(new LorlaTra.Models.EdgeComparer());
            return toRet;
        }

        /// <summary>
        /// An edge of two dimensions whose subsets resolve to 3 and 4 members gives 12. If the
        /// first dimension lists 5 members explicitly, 5 is returned at once without looking at the
        /// rest. An edge with no dimensions gives 1.
        /// </summary>
        private int AxisMemberCount(LorlaTra.Models.Connection connection, LorlaTra.Models.Edge edge)
        {
            /* product of subset sizes of every edge dimension */
            int size = 1;
            foreach (LorlaTra.Models.EdgeDimension dim in edge)
            {
                int dimCount = dim.Subsets.MemberCount;

                /* we stop and return if we find an edgedimension
                 * that is an explicit list of members */
                if (dimCount != 0)
                {
                    return dimCount;
                }

                // Subsets with no explicit member count are expanded to member names on the server
                // so they can be counted.
                List<string> members = PowerExcel.Utilities.Utils.SubsetsToMemberNames(getOlationServices(connection.Url), connection.Database, dim.Name, dim.Subsets);

                size *= members.Count;
            }
            return size;
        }

        /// <summary>
        /// Compares the requested grid size, column members times row members, with the license's
        /// MaxPointRequest value; filter dimensions are not counted. With 12 column and 50 row
        /// members the request is 600 points, which exceeds a limit of 500.
        /// </summary>
        private bool TableParametersExceedLicense(LorlaTra.Models.Connection connection, string cube, TableParameters parameters)
        {
            int maxSize = GetOlationLicense().GetFeatureValue("MaxPointRequest");
            
            /* license manager returns a fixed marker value as representation of unlimited */
            if(maxSize == 4031986)
            {
                return false;
            }

            int colSize = AxisMemberCount(connection, parameters.Columns);
            int rowSize = AxisMemberCount(connection, parameters.Rows);

            return colSize * rowSize > maxSize;
        }
        #endregion
        #region Pivot Functions

        //NOTE: typing the input as object solves marshalling problems
        [UdfMethod]
        public Object OLAPivotTable(Object connection, Object cube,
            Object k1,
            [Optional] Object k2,
            [Optional] Object k3,
            [Optional] Object k4,
            [Optional] Object k5,
            [Optional] Object k6,
            [Optional] Object k7,
            [Optional] Object k8,
            [Optional] Object k9,
            [Optional] Object k10,
            [Optional] Object k11,
            [Optional] Object k12,
            [Optional] Object k13,
            [Optional] Object k14,
            [Optional] Object k15,
            [Optional] Object k16,
            [Optional] Object k17,
            [Optional] Object k18,
            [Optional] Object k19,
            [Optional] Object k20)
        {
            // Computes a pivot slice and leaves it in the input cache for the calling cell instead
            // of writing the cells itself, and the cell shows the text OLAPivotTable. The
            // arguments after cube follow the GetPivotParameters layout.
            _xl.Volatile(true);

            // While the input cache reports IsCalculating, the marker text is returned at once,
            // with no server request and no change to the cache.
            if (getInputCache().IsCalculating)
            {
                return "OLAPivotTable";
            }


            var functionCellAddress = _xl.get_Caller(Type.Missing).Address;
            Worksheet cellSheet = ((Worksheet)((Microsoft.Office.Interop.Excel.Range)_xl.get_Caller(Type.Missing)).Parent);

            // Connection and cube may be text or references to cells holding them; the cell
            // addresses of such references are recorded further down.
            String connectionName = Convert.ToString(Utils.GetValue(connection));
            String cubeName = Convert.ToString(Utils.GetValue(cube));
            if (String.IsNullOrEmpty(connectionName) || String.IsNullOrEmpty(cubeName))
            {
                return new ErrorWrapper(Utils._errName);
            }

            LorlaTra.Models.Connection conn = Configuration.GetConnectionByName(connectionName);
            if(conn != null)
            {
                List<Object>inputs = new List<object>() { k1, k2, k3, k4, k5, k6, k7, k8, k9, k10, k11, k12, k13, k14, k15, k16, k17, k18, k19, k20 };
                inputs = inputs.Where(x => x != Missing.Value).ToList();

                // Six is the fewest arguments after connection and cube that are accepted; fewer
                // gives the _errNull error.
                if (inputs.Count < 6)
                {
                    return new ErrorWrapper(Utils._errNull);
                }

                Microsoft.Office.Interop.Excel.Range topAnchor = null;
                TableParameters.TableOptions options = new TableParameters.TableOptions();
                // A null from GetPivotParameters, meaning the cube has no dimensions or the anchor
                // is not a Range, gives the _errRef error.
                if (GetPivotParameters(conn, cubeName, inputs, ref topAnchor, ref options) == null || topAnchor == null)
                {
                    return new ErrorWrapper(Utils._errRef);
                }

                TableParameters parameters = assignTableParameters(conn, cubeName, inputs, topAnchor, (Microsoft.Office.Interop.Excel.Range)_xl.get_Caller(Type.Missing), false);
                if (parameters != null)
                {
                    // The license check runs before any slice request, and its outcome is shown as
                    // text in the cell rather than as an error value.
                    if (TableParametersExceedLicense(conn, cubeName, parameters))
                    {
                        return "Request exceeds license limits";
                    }
                    parameters.Options = options;

                    Workbook cellWorkbook = cellSheet.Parent;

                    LorlaTra.Models.SliceRequest request = new LorlaTra.Models.SliceRequest();
                    request.DatabaseName = conn.Database;
                    request.CubeName = cubeName;
                    request.Constrain = parameters.Options.ConstrainEmptyRows;
                    // Row nesting follows two flags. With both off, rows are fully nested; with
                    // both on, multiple blanks are collapsed; with one on and the other off,
                    // neither is set.
                    request.FullyNestedRows = !parameters.Options.DynamicRowLabels && !parameters.Options.ConstrainEmptyRows;
                    request.CollapseMultipleBlanks = parameters.Options.DynamicRowLabels && parameters.Options.ConstrainEmptyRows;
                    request.FullyNestedColumns = true;
                    request.Pages = new LorlaTra.Models.SliceDimension() { Dimensions = parameters.Filters };
                    request.Columns = new LorlaTra.Models.SliceDimension() { Dimensions = parameters.Columns };
                    request.Rows = new LorlaTra.Models.SliceDimension() { Dimensions = parameters.Rows };

                    // A null or failed response, or one with no rows, falls through to the
                    // _errValue error and leaves the cache untouched.
                    LorlaTra.Models.SliceResponse response = getOlationServices(conn.Url).GetSlice(request);
                    if (response != null && response.Success && response.Rows.Count > 0)
                    {
                        List<LorlaTra.Models.Row> rows = response.Rows;
                        // The arrays are sized rows by widest row, so shorter rows leave their
                        // trailing cells null.
                        object[,] values = new object[rows.Count, maxRowCount(rows)];
                        object[,] formats = new object[rows.Count, maxRowCount(rows)];
                        bool hasFormatting = false;
                        bool formatCells = parameters.Options.FormatCells;

                        System.Drawing.Color formulaColor = System.Drawing.Color.FromArgb(LorlaTra.Models.SliceOptions.DefaultFormulaColor);
                        System.Drawing.Color aggregateColor = System.Drawing.Color.FromArgb(LorlaTra.Models.SliceOptions.DefaultAggregateColor);
                        System.Drawing.Color detailColor = System.Drawing.Color.FromArgb(LorlaTra.Models.SliceOptions.DefaultDetailColor);
                        // With FormatCells on, the colours come from freshly loaded settings;
                        // otherwise the SliceOptions defaults stay.
                        if (formatCells)
                        {
                            LorlaTra.Models.ConfigurationSettings settings = new LorlaTra.Models.ConfigurationSettings();
                            formulaColor = System.Drawing.Color.FromArgb(settings.Configuration.SliceOptions.FormulaColor);
                            aggregateColor = System.Drawing.Color.FromArgb(settings.Configuration.SliceOptions.AggregateColor);
                            detailColor = System.Drawing.Color.FromArgb(settings.Configuration.SliceOptions.DetailColor);
                        }
                        else
                        {
                            //Formatting left over from an earlier render has to be cleared
                            hasFormatting = getInputCache().GetTableFormatting(cellWorkbook.Name, cellSheet.Name, functionCellAddress) != null;
                        }

                        for (int rowIndex = 0; rowIndex < rows.Count; rowIndex++)
                        {
                            LorlaTra.Models.Row row = rows[rowIndex];
                            for (int fieldIndex = 0; fieldIndex < row.Count; fieldIndex++)
                            {
                                dynamic value = row[fieldIndex].Value;

                                //Row labels are written as text
                                if (fieldIndex < request.Rows.Dimensions.Count)
                                {
                                    // The leading apostrophe makes Excel keep row labels as text,
                                    // so a label such as 007 is not turned into a number.
                                    value = "'" + value;
                                }

                                //Blank out empty strings and unnamed zeros
                                if ((value is string && value == string.Empty) || (string.IsNullOrEmpty(row[fieldIndex].Name) && value == 0))
                                {
                                    value = null;
                                }

                                values[rowIndex, fieldIndex] = value;

                                if (formatCells)
                                {
                                    // Each field is coloured by its type: formula, aggregate and
                                    // detail fields get their own colours, and any other field
                                    // gets black.
                                    if (row[fieldIndex].Type == LorlaTra.Models.Field.FIELDTYPE.FORMULA)
                                    {
                                        formats[rowIndex, fieldIndex] = formulaColor;
                                    }
                                    else if (row[fieldIndex].Type == LorlaTra.Models.Field.FIELDTYPE.AGGREGATE)
                                    {
                                        formats[rowIndex, fieldIndex] = aggregateColor;
                                    }
                                    else if (row[fieldIndex].Type == LorlaTra.Models.Field.FIELDTYPE.DETAIL)
                                    {
                                        formats[rowIndex, fieldIndex] = detailColor;
                                    }
                                    else
                                    {
                                        formats[rowIndex, fieldIndex] = System.Drawing.Color.Black;
                                    }
                                }
                            }
                        }

                        Microsoft.Office.Interop.Excel.Range startCell = topAnchor;
                        // The anchor sits to the right of the row-label columns, so the table
                        // starts that many columns to its left and spans the row count and the
                        // first row's width. Anchor D5 with two row dimensions and a 10-row slice
                        // whose first row has 6 fields gives $B$5:$G$14.
                        Microsoft.Office.Interop.Excel.Range tableStart = startCell.get_Offset(0, parameters.Rows.Count * -1);
                        Microsoft.Office.Interop.Excel.Range tableEnd = tableStart.get_Offset(rows.Count - 1, rows[0].Count - 1);
                        string tableRangeAddress = string.Format("{0}:{1}",
                            tableStart.get_Address(Type.Missing,
                                Type.Missing,
                                XlReferenceStyle.xlA1,
                                Type.Missing,
                                Type.Missing),
                            tableEnd.get_Address(Type.Missing,
                                Type.Missing,
                                XlReferenceStyle.xlA1,
                                Type.Missing,
                                Type.Missing));

                        // The previous table range for this cell is read before its cache entry is
                        // removed, so the new entry can carry it as OldTableRangeAddress.
                        string oldTableRangeAddress = getInputCache().GetAddressCacheTableRange(cellWorkbook.Name, cellSheet.Name, functionCellAddress);

                        // The values, formatting and address entries for this cell are removed
                        // before the new values are stored, so only the latest result is kept.
                        getInputCache().RemoveTableValue(cellWorkbook.Name, cellSheet.Name, functionCellAddress);
                        getInputCache().RemoveTableFormatting(cellWorkbook.Name, cellSheet.Name, functionCellAddress);
                        getInputCache().RemoveTableAddressCache(cellWorkbook.Name, cellSheet.Name, functionCellAddress);
                        getInputCache().SetTableValues(cellWorkbook.Name, cellSheet.Name, functionCellAddress, values);
                        if (formatCells)
                        {
                            getInputCache().SetTableFormatting(cellWorkbook.Name, cellSheet.Name, functionCellAddress, formats);
                        }
                        else if (hasFormatting)
                        {
                            // An empty formatting array is stored when earlier formatting exists
                            // and FormatCells is now off.
                            getInputCache().SetTableFormatting(cellWorkbook.Name, cellSheet.Name, functionCellAddress, new object[0, 0]);
                        }

                        // A literal connection or cube argument has no cell, so its recorded
                        // address is empty.
                        String connCellAddress = connection is Microsoft.Office.Interop.Excel.Range ? ((Microsoft.Office.Interop.Excel.Range)connection).get_Address(Type.Missing,
                            Type.Missing,
                            XlReferenceStyle.xlA1,
                            Type.Missing,
                            Type.Missing) : String.Empty;

                        String cubeCellAddress = cube is Microsoft.Office.Interop.Excel.Range ? ((Microsoft.Office.Interop.Excel.Range)cube).get_Address(Type.Missing,
                            Type.Missing,
                            XlReferenceStyle.xlA1,
                            Type.Missing,
                            Type.Missing) : String.Empty;

                        List<string> dimensionHeaderCellAddresses = new List<string>();
                        // Every Range argument is recorded here, including the anchor cell and
                        // each table-function range.
                        foreach (object parameter in inputs)
                        {
                            if (parameter is Microsoft.Office.Interop.Excel.Range)
                            {
                                dimensionHeaderCellAddresses.Add(((Microsoft.Office.Interop.Excel.Range)parameter).get_Address(Type.Missing,
                                    Type.Missing,
                                    XlReferenceStyle.xlA1,
                                    Type.Missing,
                                    Type.Missing));
                            }
                        }

                        // Rendered starts false for each new result, and the entry is stored under
                        // the workbook, sheet and function-cell address.
                        TableAddressCache tbCache = new TableAddressCache()
                        {
                            TableType = PowerExcel.Model.TABLETYPE.PIVOT,
                            DatabaseAddress = connCellAddress,
                            CubeAddress = cubeCellAddress,
                            DimensionHeaderAddresses = dimensionHeaderCellAddresses,
                            FunctionAddress = functionCellAddress,
                            StartCellAddress = startCell.get_Address(Type.Missing,
                                Type.Missing,
                                XlReferenceStyle.xlA1,
                                Type.Missing,
                                Type.Missing),
                            TableRangeAddress = tableRangeAddress,
                            OldTableRangeAddress = oldTableRangeAddress,
                            Parameters = parameters,
                            Rendered = false
                        };

                        getInputCache().SetTableAddressCache(cellWorkbook.Name, cellSheet.Name, functionCellAddress, tbCache);
                        return "OLAPivotTable";
                    }
                }
            }

            // Reached for an unknown connection, unusable table parameters, or a slice that failed
            // or returned no rows.
            return new ErrorWrapper(Utils._errValue);
        }

        [UdfMethod]
        public Object OLAPowerQuery(Object connection, Object cube,
            Object k1,
            [Optional] Object k2,
            [Optional] Object k3,
            [Optional] Object k4,
            [Optional] Object k5,
            [Optional] Object k6,
            [Optional] Object k7,
            [Optional] Object k8,
            [Optional] Object k9,
            [Optional] Object k10,
            [Optional] Object k11,
            [Optional] Object k12,
            [Optional] Object k13,
            [Optional] Object k14,
            [Optional] Object k15,
            [Optional] Object k16,
            [Optional] Object k17,
            [Optional] Object k18,
            [Optional] Object k19,
            [Optional] Object k20)
        {
            // Records a data-table definition in the input cache for the calling cell without
            // requesting a slice, and the cell shows OLAPowerQuery. There is no IsCalculating
            // check here, unlike OLAPivotTable.
            _xl.Volatile(true);

            String functionCellAddress = _xl.get_Caller(Type.Missing).Address;
            Worksheet cellSheet = ((Worksheet)((Microsoft.Office.Interop.Excel.Range)_xl.get_Caller(Type.Missing)).Parent);

            String connectionName = Convert.ToString(Utils.GetValue(connection));
            String cubeName = Convert.ToString(Utils.GetValue(cube));
            if (String.IsNullOrEmpty(connectionName) || String.IsNullOrEmpty(cubeName))
            {
                return new ErrorWrapper(Utils._errName);
            }

            LorlaTra.Models.Connection conn = Configuration.GetConnectionByName(connectionName);
            if(conn != null)
            {
                List<Object> inputs = new List<object>() { k1, k2, k3, k4, k5, k6, k7, k8, k9, k10, k11, k12, k13, k14, k15, k16, k17, k18, k19, k20 };
                inputs = inputs.Where(x => x != Missing.Value).ToList();

                // Fewer than three arguments after connection and cube give the _errNull error.
                if (inputs.Count < 3)
                {
                    return new ErrorWrapper(Utils._errNull);
                }
                // The anchor is found by position, so the last supplied argument must be a Range;
                // otherwise the _errRef error is returned.
                if (!(inputs[inputs.Count - 1] is Microsoft.Office.Interop.Excel.Range))
                {
                    return new ErrorWrapper(Utils._errRef);
                }

                Microsoft.Office.Interop.Excel.Range topAnchor = (Microsoft.Office.Interop.Excel.Range)inputs[inputs.Count - 1];
                // The anchor is removed before the remaining arguments are sorted onto axes. It is
                // therefore neither passed to assignTableParameters as a parameter nor recorded
                // among the header addresses.
                inputs.RemoveAt(inputs.Count - 1);
                TableParameters parameters = assignTableParameters(conn, cubeName, inputs, topAnchor, (Microsoft.Office.Interop.Excel.Range)_xl.get_Caller(Type.Missing), true);
                if (parameters != null)
                {
                    Workbook cellWorkbook = cellSheet.Parent;

                    String connCellAddress = connection is Microsoft.Office.Interop.Excel.Range ? ((Microsoft.Office.Interop.Excel.Range)connection).get_Address(Type.Missing,
                        Type.Missing,
                        XlReferenceStyle.xlA1,
                        Type.Missing,
                        Type.Missing) : String.Empty;

                    String cubeCellAddress = cube is Microsoft.Office.Interop.Excel.Range ? ((Microsoft.Office.Interop.Excel.Range)cube).get_Address(Type.Missing,
                        Type.Missing,
                        XlReferenceStyle.xlA1,
                        Type.Missing,
                        Type.Missing) : String.Empty;

                    List<string> dimensionHeaderCellAddresses = new List<string>();
                    foreach (object parameter in inputs)
                    {
                        if (parameter is Microsoft.Office.Interop.Excel.Range)
                        {
                            dimensionHeaderCellAddresses.Add(((Microsoft.Office.Interop.Excel.Range)parameter).get_Address(Type.Missing,
                                Type.Missing,
                                XlReferenceStyle.xlA1,
                                Type.Missing,
                                Type.Missing));
                        }
                    }

                    // Start address and table range are both the anchor's address here, and
                    // neither a previous range nor Rendered is set.
                    TableAddressCache tbCache = new TableAddressCache()
                    {
                        TableType = PowerExcel.Model.TABLETYPE.DATATABLE,
                        DatabaseAddress = connCellAddress,
                        CubeAddress = cubeCellAddress,
                        DimensionHeaderAddresses = dimensionHeaderCellAddresses,
                        FunctionAddress = functionCellAddress,
                        StartCellAddress = topAnchor.get_Address(Type.Missing,
                            Type.Missing,
                            XlReferenceStyle.xlA1,
                            Type.Missing,
                            Type.Missing),
                        TableRangeAddress = topAnchor.get_Address(Type.Missing,
                            Type.Missing,
                            XlReferenceStyle.xlA1,
                            Type.Missing,
                            Type.Missing),
                        Parameters = parameters
                    };

                    // The old entry is removed before the new one is set, so each call replaces
                    // this cell's definition.
                    getInputCache().RemoveTableAddressCache(cellWorkbook.Name, cellSheet.Name, functionCellAddress);
                    getInputCache().SetTableAddressCache(cellWorkbook.Name, cellSheet.Name, functionCellAddress, tbCache);
                    return "OLAPowerQuery";
                }
            }

            return new ErrorWrapper(Utils._errValue);
        }
        #endregion
        #region Interface functions
        /// <summary>
        /// Returns the user name that the server reports for the connection's database. It has no
        /// UdfMethod attribute, unlike the functions above, and it does not reload the
        /// configuration.
        /// </summary>
        public Object OLACurrentUser(string connection)
        {
            try
            {
                if(!string.IsNullOrEmpty(connection))
                {
                    //Exact match for connection
                    LorlaTra.Models.Connection olConnection = Configuration.GetConnectionByName(connection);

                    if (olConnection != null)
                    {
                        // A null user gives the _errName error, and an exception from the call is
                        // logged and gives the _errValue error.
                        LorlaTra.Models.User olationUser = getOlationServices(olConnection.Url).GetCurrentUser(olConnection.Database);
                        if (olationUser != null)
                        {
                            return olationUser.UserName;
                        }
                    }
                }

                return new ErrorWrapper(Utils._errName);
            }
            catch (Exception exception)
            {
                ErrorLogger.Log(exception);
                return new ErrorWrapper(Utils._errValue);
            }
        }
        #endregion
    }
}
