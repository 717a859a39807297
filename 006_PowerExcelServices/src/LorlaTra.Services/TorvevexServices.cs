/*
 * Wraps a REST web API of databases, cubes, dimensions, members, subsets and slices. Each call
 * becomes an HTTP request, and the JSON reply is turned back into model objects with
 * Newtonsoft.Json. Most methods first look up the per-database connection that LoginOAuth or
 * LoginWindows stored in the shared ResponseCache; without one they send nothing and return null,
 * false or a failure object. Metadata getters read the same cache before going to the server and
 * store what they receive, while reads, writes, saves and member edits always hit the server. Slow
 * requests run through ThreadWebRequest, which blocks on a worker thread and shows a progress
 * dialog while the calling thread polls. Most failures are caught, written to the Windows
 * Application event log and returned as an empty result rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using Newtonsoft.Json;
using LorlaTra.Caching;
using LorlaTra.Models;

namespace LorlaTra.Services
{
    /// <summary>
    /// Class to communicate with the Torvevex Web API
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class TorvevexServices : MarshalByRefObject, ITorvevexServices
    {
        private Uri _uri;

        /// <summary>
        /// Holds both the per-database connections (token plus type) and fetched metadata.
        /// Authenticated methods read their connection from here, and cached getters read and write
        /// their results here. A successful login must therefore populate it before any
        /// authenticated method sends a request.
        /// </summary>
        private ResponseCache _responseCache;

        /// <summary>
        /// A null or empty url throws ArgumentNullException, with no parameter name. A malformed
        /// url makes the Uri constructor throw UriFormatException, so no instance is created either
        /// way.
        /// </summary>
        public TorvevexServices(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                throw new ArgumentNullException();
            }

            _uri = new Uri(url);

            _responseCache = new ResponseCache();

            // Mono's HttpUtility reads the web configuration for its encoder and so replaces the add-in's own (WCF endpoints)
            System.Web.Util.HttpEncoder.Current = System.Web.Util.HttpEncoder.Default;
        }

        /// <summary>
        /// Chains to the url constructor first, so the cache exists before its expiry is set. The
        /// unit and meaning of cacheExpiry are decided by ResponseCache.SetCacheExpiry.
        /// </summary>
        public TorvevexServices(string url, int cacheExpiry) : this(url)
        {
            _responseCache.SetCacheExpiry(cacheExpiry);
        }

        /// <summary>
        /// Decides whether a name-or-position argument holds a whole number. The value is printed
        /// with the invariant culture and parsed with NumberStyles.Any. For example, the int 3, the
        /// double 3.0 (printed as "3") and the string " 3 " all give 3, while "3.5", "abc" and null
        /// (printed as an empty string) give false. On false, TryParse leaves index at 0, not the
        /// -1 set first.
        /// </summary>
        private bool ObjectIsNumber(object value, out int index)
        {
            index = -1;

            string str = Convert.ToString(value, CultureInfo.InvariantCulture);

            return int.TryParse(str, NumberStyles.Any, NumberFormatInfo.InvariantInfo, out index);
        }

	    /// <summary>
	    /// Percent-encodes one path segment or form value. UrlEncode turns a space into "+", which
	    /// a URL path treats as a literal plus, so each "+" is rewritten as "%20": "Sales Plan"
	    /// becomes "Sales Plan" → "Sales+Plan" → "Sales%20Plan". A literal plus in the source is
	    /// already percent-encoded by UrlEncode, so the Replace cannot alter it. A null source
	    /// makes the Replace call throw, since UrlEncode returns null for it.
	    /// </summary>
	    private string EncodeURLPart(string source)
	    {
		    return HttpUtility.UrlEncode(source).Replace("+", "%20");
    	}


        /// <summary>
        /// Runs the blocking GetResponse on a worker thread while the calling thread waits in a
        /// polling loop, so a progress dialog can be shown for slow calls. The return value is
        /// whatever the worker stored. If GetResponse threw, that value stays null after the error
        /// is logged, and the caller's following GetResponseStream call then throws into the
        /// caller's own catch block. msg is handed to the dialog.
        /// </summary>
        public HttpWebResponse ThreadWebRequest(HttpWebRequest httpWebRequest, string msg)
        {
            // The var below is needed to be used in the lambda expression and supply a return value to the calling function
            HttpWebResponse httpResponse = null;

            // Covers the dialog and cursor work on the calling thread. A failure here is logged,
            // and the method returns the response variable as it stands, which may still be null.
            try
            {
                // Create a new progress dialog window, in case we need it
                var progressDialog = new ProgressDialog(msg);

                // Thread the communication call
                var threadWebRequest = new System.Threading.Thread(() =>
                {
                    try
                    {
                        // The lambda writes the captured local declared above. The Join calls in
                        // the loop keep the calling thread waiting until the worker has finished,
                        // so the caller only reads this value once the assignment has run or the
                        // thread has ended.
                        httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                    }
                    catch (Exception ex)
                    {
                        // An exception on the worker thread cannot reach the caller's try block,
                        // so it is logged here. A non-success HTTP status also lands here, as the
                        // WebException that GetResponse throws.
                        var threadEventLog = new EventLog("Application");

                        threadEventLog.Source = "Application";
                        threadEventLog.WriteEntry(ex.Message, EventLogEntryType.Error);
                    }
                });
                // Starting the thread before the cursor change means the request is already in
                // flight while the UI is prepared.
                threadWebRequest.Start();
                // The wait cursor is set for the calling thread and put back to the default after
                // the loop ends.
                Cursor.Current = Cursors.WaitCursor;

                // The first wait lasts 2000 ms, so a request that finishes within two seconds
                // never shows the dialog. Example: a 3-second call joins for 2000 ms, shows the
                // dialog and advances it, then advances it after joins ending at 2250, 2500 and
                // 2750 ms. The join ending at 3000 ms finds the thread finished and ends the loop.
                int threadDelay = 2000;
                bool showProgress = true;

                // Go back and forth between the progress box and the web request thread. This allows for the progress dialog to stay responsive.
                do
                {
                    // Join the thread to the proceesing thread with a time delay interval
                    threadWebRequest.Join(threadDelay);

                    // Query the threadstate to determine if it is complete or not
                    showProgress = threadWebRequest.IsAlive;

                    // Only a request that is still running shows or advances the dialog. Once
                    // IsAlive is false, the loop exits without touching it.
                    if (showProgress)
                    {
                        // If the progress form is not visible then show it
                        if (!progressDialog.Visible)
                        {
                            // The Visible check means Show runs only on the first poll that finds
                            // the thread alive. Later polls only advance the progress.
                            progressDialog.Show();
                        }

                        // Increase the progress
                        progressDialog.IncreaseProgress();
                        // After the first long wait, every later poll is 250 ms, so the dialog is
                        // refreshed about four times a second.
                        threadDelay = 250;
                    }
                } while (showProgress);

                Cursor.Current = Cursors.Default;
                // Close and Dispose run even when the dialog was never shown, because a new dialog
                // is created on every call.
                progressDialog.Close();
                progressDialog.Dispose();
            } catch(Exception e) {
                // This logging block recurs throughout the class. It creates a new EventLog on the
                // Application log with the source "Application" and writes only the exception
                // message as an Error entry, without a stack trace.
                var eventLog = new EventLog("Application");

                eventLog.Source = "Application";
                eventLog.WriteEntry(e.Message, EventLogEntryType.Error);
            }

            return httpResponse;
        }

        /// <summary>
        /// Returns a database's cubes, from the cache when possible. On a cache miss it needs a
        /// stored connection; without one it returns null and sends nothing. The request runs
        /// directly on the calling thread rather than through ThreadWebRequest, so no progress
        /// dialog appears. Any failure is logged and yields null.
        /// </summary>
        public Cubes GetCubes(string database)
        {
            // The cache is keyed by the database name alone.
            Cubes result = _responseCache.GetCubes(database);

            if (result == null)
            {
                try
                {
                    var authToken = _responseCache.GetAuthentication(database);

                    if (authToken != null)
                    {
                        // Builds "<base>/databases/<db>/cubes"; for database "Sales Plan" this is
                        // ".../databases/Sales%20Plan/cubes".
                        var httpWebRequest = (HttpWebRequest)WebRequest.Create(_uri + "/databases/" + EncodeURLPart(database) + "/cubes");

                        httpWebRequest.Method = "GET";

                        // This branch recurs in every authenticated request. A Windows connection
                        // sends the current user's default network credentials for the server's
                        // integrated authentication challenge. Any other type sends the stored
                        // token in a bearer Authorization header.
                        if (authToken.Type == AuthenticatedConnection.TYPE.Windows)
                        {
                            httpWebRequest.Credentials = CredentialCache.DefaultNetworkCredentials;
                        }
                        else
                        {
                            httpWebRequest.Headers.Add("Authorization", "bearer " + authToken.Token);
                        }

                        // A non-success HTTP status makes GetResponse throw WebException, which
                        // the catch logs before result is assigned, so the method returns null.
                        var httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();

                        using (StreamReader streamReader = new StreamReader(httpResponse.GetResponseStream()))
                        {
                            result = JsonConvert.DeserializeObject<Cubes>(streamReader.ReadToEnd());

                            // Only a non-empty list is cached. An empty reply is returned but
                            // fetched again on every call.
                            if (result != null && result.Count > 0)
                            {
                                _responseCache.SetCubes(database, result);
                            }
                        }

                        // Closing the response releases its connection for reuse by later
                        // requests.
                        httpResponse.Close();
                    }
                }
                catch (Exception ex)
                {
                    var eventLog = new EventLog("Application");

                    eventLog.Source = "Application";
                    eventLog.WriteEntry(ex.Message, EventLogEntryType.Error);
                }
            }

            return result;
        }

        /// <summary>
        /// Lists every database without a stored connection or any credentials, so it works before
        /// login. The full endpoint URL is the cache key.
        /// </summary>
        public Databases GetDatabases()
        {
            string endpoint = _uri + "/databases";

            Databases result = _responseCache.GetDatabases(endpoint);

            if (result == null)
            {
                try
                {
                    var httpWebRequest = (HttpWebRequest)WebRequest.Create(endpoint);

                    httpWebRequest.Method = "GET";

                    // Runs directly on the calling thread; a failing request is logged and yields
                    // null.
                    var httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();

                    using (StreamReader streamReader = new StreamReader(httpResponse.GetResponseStream()))
                    {
                        result = JsonConvert.DeserializeObject<Databases>(streamReader.ReadToEnd());

                        // Same rule as the cube list: only a non-empty list is cached.
                        if (result != null && result.Count > 0)
                        {
                            _responseCache.SetDatabases(endpoint, result);
                        }
                    }

                    httpResponse.Close();
                }
                catch (Exception ex)
                {
                    var eventLog = new EventLog("Application");

                    eventLog.Source = "Application";
                    eventLog.WriteEntry(ex.Message, EventLogEntryType.Error);
                }
            }

            return result;
        }

        /// <summary>
        /// Same as the overload above, but the customer is added as an encoded path segment, and
        /// the cache entry is keyed by both the endpoint and the customer. It also needs no
        /// connection.
        /// </summary>
        public Databases GetDatabases(string customer)
        {
			string endpoint = _uri + "/databases/" + EncodeURLPart(customer);

            Databases result = _responseCache.GetDatabases(endpoint, customer);

            if (result == null)
            {
                try
                {
				    var httpWebRequest = (HttpWebRequest)WebRequest.Create(endpoint);

                    httpWebRequest.Method = "GET";

                    var httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();

                    using (StreamReader streamReader = new StreamReader(httpResponse.GetResponseStream()))
                    {
                        result = JsonConvert.DeserializeObject<Databases>(streamReader.ReadToEnd());

                        if (result != null && result.Count > 0)
                        {
                            _responseCache.SetDatabases(endpoint, customer, result);
                        }
                    }

                    httpResponse.Close();
                }
                catch (Exception ex)
                {
                    var eventLog = new EventLog("Application");

                    eventLog.Source = "Application";
                    eventLog.WriteEntry(ex.Message, EventLogEntryType.Error);
                }
            }

            return result;
        }

        /// <summary>
        /// Picks the database list to search: a null or empty customer means all databases,
        /// otherwise that customer's databases. The first database whose name matches wins. The
        /// result is null when nothing matches or the list could not be fetched.
        /// </summary>
        public Database GetDatabase(string customer, string name)
        {
            Databases databases = null;

            if (string.IsNullOrEmpty(customer))
            {
                databases = this.GetDatabases();
            }
            else
            {
                databases = this.GetDatabases(customer);
            }

            if (databases != null)
            {
                // OrdinalIgnoreCase makes "sales" match "Sales" by plain character comparison,
                // with no culture-specific casing rules.
                return databases.Where(x => x.Name.Equals(name, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
            }

            return null;
        }

        /// <summary>
        /// cube may be a name or a 1-based position. A name match is tried first. Only when no name
        /// matches, and the value parses as a whole number from 1 to Count, is the position used.
        /// </summary>
        public Cube GetCube(string database, object cube)
        {
            var cubes = GetCubes(database);

            if (cubes != null)
            {
                int index = 0;

                // Example with cubes [Budget, Actual]: "Actual" finds the second by name, while 2
                // or "2" falls through to cubes[1]. A cube literally named "2" wins over the
                // position when the argument is the string "2".
                if (cube is string)
                {
                    string cubeName = (string)cube;
                    var foundCube = cubes.Where(x => x.Name.Equals(cubeName, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();

                    if (foundCube != null)
                    {
                        return foundCube;
                    }
                }

                // Index 0, negative values and values above Count fail this test, so 0 or 3 in the
                // example returns null.
                if (ObjectIsNumber(cube, out index) && index > 0 && index <= cubes.Count)
                {
                    return cubes[index - 1];
                }
            }

            return null;
        }

        /// <summary>
        /// Dimensions of one cube, cached per database and cube. The fetch goes through
        /// getDimensions, which uses the progress dialog and logs its own failures, so this method
        /// has no try block.
        /// </summary>
        public Dimensions GetCubeDimensions(string database, string cube)
        {
            Dimensions result = _responseCache.GetCubeDimensions(database, cube);

            if (result == null)
            {
                var authToken = _responseCache.GetAuthentication(database);

                if (authToken != null)
                {
                    // Builds ".../databases/<db>/cubes/<cube>/dimensions", with both names
                    // percent-encoded.
                    string endpoint = _uri + "/databases/" + EncodeURLPart(database) + "/cubes/" + EncodeURLPart(cube) + "/dimensions";

                    result = getDimensions(authToken, endpoint);

                    // Only a non-empty list is cached; an empty reply is fetched again next time.
                    if (result != null && result.Count > 0)
                    {
                        _responseCache.SetCubeDimensions(database, cube, result);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Finds a dimension of the cube using the same rule as GetCube: a name match first, then a
        /// 1-based position. For example, with dimensions [Time, Account], 1 gives Time.
        /// </summary>
        public Dimension GetCubeDimension(string database, string cube, object dimension)
        {
            var dimensions = GetCubeDimensions(database, cube);

            if (dimensions != null)
            {
                int index = 0;

                if (dimension is string)
                {
                    string dimensionName = (string)dimension;
                    var foundDimension = dimensions.Where(x => x.Name.Equals(dimensionName, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();

                    if (foundDimension != null)
                    {
                        return foundDimension;
                    }
                }

                if (ObjectIsNumber(dimension, out index) && index > 0 && index <= dimensions.Count)
                {
                    return dimensions[index - 1];
                }
            }

            return null;
        }

        /// <summary>
        /// Not cached: every call fetches again through getMembers, with the progress dialog and
        /// the long timeout. This method and the three below differ only in the endpoint path. Each
        /// returns null without a connection.
        /// </summary>
        public Members GetDimensionMembers(string database, string dimension)
        {
            var token = _responseCache.GetAuthentication(database);

            if (token != null)
            {
                string endpoint = _uri + "/databases/" + EncodeURLPart(database) + "/dimensions/" + EncodeURLPart(dimension) + "/memberlist";

                return this.getMembers(token, endpoint);
            }

            return null;
        }

        /// <summary>
        /// Same as GetDimensionMembers, but with the "sourcememberlist" path; not cached.
        /// </summary>
        public Members GetSourceDimensionMembers(string database, string dimension)
        {
            var token = _responseCache.GetAuthentication(database);

            if (token != null)
            {
                string endpoint = _uri + "/databases/" + EncodeURLPart(database) + "/dimensions/" + EncodeURLPart(dimension) + "/sourcememberlist";

                return this.getMembers(token, endpoint);
            }

            return null;
        }

        /// <summary>
        /// Same pattern, with the "memberhierarchy" path; not cached.
        /// </summary>
        public Members GetDimensionHierarchy(string database, string dimension)
        {
            var token = _responseCache.GetAuthentication(database);

            if (token != null)
            {
                string endpoint = _uri + "/databases/" + EncodeURLPart(database) + "/dimensions/" + EncodeURLPart(dimension) + "/memberhierarchy";

                return this.getMembers(token, endpoint);
            }

            return null;
        }

        /// <summary>
        /// The alternate hierarchy name is added as one more encoded path segment, for example
        /// ".../alternatememberhierarchy/By%20Region".
        /// </summary>
        public Members GetAlternateDimensionHierarchy(string database, string dimension, string alternateHierarchy)
        {
            var token = _responseCache.GetAuthentication(database);

            if (token != null)
            {
                string endpoint = _uri + "/databases/" + EncodeURLPart(database) + "/dimensions/" + EncodeURLPart(dimension) + "/alternatememberhierarchy/" + EncodeURLPart(alternateHierarchy);

                return this.getMembers(token, endpoint);
            }

            return null;
        }

        /// <summary>
        /// Create a new hierarchy using the new JSON save endpoint
        /// </summary>
        /// <param name="database">Database name</param>
        /// <param name="dimension">Dimension name</param>
        /// <param name="hierarchy">SaveHierarchyRequest object</param>
        /// <returns>Success status</returns>
        public bool SaveHierarchy(string database, string dimension, SaveHierarchyRequest hierarchy)
        {
            // Stays false unless a connection exists and the server's reply says it succeeded.
            bool result = false;

            try
            {
                var token = _responseCache.GetAuthentication(database);

                if (token != null)
                {
                    // The hierarchy's Name appears in the URL and again inside the serialized
                    // body. A null hierarchy throws here, and the catch returns false.
                    var httpWebRequest = (HttpWebRequest)WebRequest.Create(_uri + "/databases/" + EncodeURLPart(database) + "/dimensions/" + EncodeURLPart(dimension) + "/hierarchies/" + EncodeURLPart(hierarchy.Name) + "/save");

                    httpWebRequest.Method = "POST";

                    if (token.Type == AuthenticatedConnection.TYPE.Windows)
                    {
                        httpWebRequest.Credentials = CredentialCache.DefaultNetworkCredentials;
                    }
                    else
                    {
                        httpWebRequest.Headers.Add("Authorization", "bearer " + token.Token);
                    }

                    // The body is sent as JSON, unlike the form-encoded login requests.
                    httpWebRequest.ContentType = "application/json";

                    using (var streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
                    {
                        string json = JsonConvert.SerializeObject(hierarchy);
                        streamWriter.Write(json);
                        streamWriter.Close();
                    }

                    var httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();

                    using (StreamReader streamReader = new StreamReader(httpResponse.GetResponseStream()))
                    {
                        string responseJson = streamReader.ReadToEnd();
                        var saveResponse = JsonConvert.DeserializeObject<SaveHierarchyResponse>(responseJson);
                        // The result is the server's own Success flag. A reply that does not
                        // deserialize throws here, and the catch logs it and returns false.
                        result = saveResponse.Success;
                    }

                    httpResponse.Close();
                }
            }
            catch(Exception ex)
            {
                var eventLog = new EventLog("Application");

                eventLog.Source = "Application";
                eventLog.WriteEntry(ex.Message, EventLogEntryType.Error);
            }

            return result;
        }

	    /// <summary>
	    /// Dimensions of the whole database, cached per database when the list is non-empty. The
	    /// fetch goes through getDimensions with its progress dialog.
	    /// </summary>
	    public Dimensions GetDimensions(string database)
	    {
            Dimensions result = _responseCache.GetDimensions(database);

            if (result == null)
            {
                var authToken = _responseCache.GetAuthentication(database);

                if (authToken != null)
                {
                    // Builds ".../databases/<db>/dimensions".
                    string endpoint = _uri + "/databases/" + EncodeURLPart(database) + "/dimensions";

                    result = getDimensions(authToken, endpoint);

                    if (result != null && result.Count > 0)
                    {
                        _responseCache.SetDimensions(database, result);
                    }
                }
            }

            return result;
	    }

        /// <summary>
        /// Finds a dimension of the database using the same name-then-position rule as GetCube.
        /// </summary>
        public Dimension GetDimension(string database, object dimension)
        {
            var dimensions = GetDimensions(database);

            if (dimensions != null)
            {
                int index = 0;

                if (dimension is string)
                {
                    string dimensionName = (string)dimension;
                    var foundDimension = dimensions.Where(x => x.Name.Equals(dimensionName, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();

                    if (foundDimension != null)
                    {
                        return foundDimension;
                    }
                }

                if (ObjectIsNumber(dimension, out index) && index > 0 && index <= dimensions.Count)
                {
                    return dimensions[index - 1];
                }
            }

            return null;
        }

        /// <summary>
        /// Posts the members request as JSON to ".../dimensions/&lt;dim&gt;/save". It returns the
        /// server's Success flag, and false when there is no connection or anything fails.
        /// </summary>
        public bool SaveDimension(string database, string dimension, SaveDimensionRequest members)
		{
            bool result = false;

			try
			{
				var token = _responseCache.GetAuthentication(database);

				if (token != null)
				{
					// string.Format prints _uri with the same ToString form as the concatenated
					// endpoints.
					var httpWebRequest = (HttpWebRequest)WebRequest.Create(string.Format("{0}/databases/{1}/dimensions/{2}/save", _uri, EncodeURLPart(database), EncodeURLPart(dimension)));

					httpWebRequest.Method = "POST";

					if (token.Type == AuthenticatedConnection.TYPE.Windows)
					{
						httpWebRequest.Credentials = CredentialCache.DefaultNetworkCredentials;
					}
					else
					{
						httpWebRequest.Headers.Add("Authorization", "bearer " + token.Token);
					}

					httpWebRequest.ContentType = "application/json";

					using (var streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
					{
                        string json = JsonConvert.SerializeObject(members);
						streamWriter.Write(json);
						streamWriter.Close();
					}

					var httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();

					using (StreamReader streamReader = new StreamReader(httpResponse.GetResponseStream()))
					{
                        string responseJson = streamReader.ReadToEnd();
                        // A reply that does not deserialize makes the next line throw; the catch
                        // then logs it and returns false.
                        var response = JsonConvert.DeserializeObject<SaveDimensionResponse>(responseJson);
						result = response.Success;
					}

					httpResponse.Close();
				}
			}
			catch(Exception ex)
			{
				var eventLog = new EventLog("Application");

				eventLog.Source = "Application";
				eventLog.WriteEntry(ex.Message, EventLogEntryType.Error);
			}

			return result;
		}


	    /// <summary>
	    /// The cache key is database plus dimension only; the filter is not part of it. Once a
	    /// hierarchy is cached, a later call with a different filter receives the stored one. The
	    /// request is a POST even when no body is sent.
	    /// </summary>
	    public Hierarchy GetHierarchy(string database, string dimension, string filter)
	    {
            Hierarchy result = _responseCache.GetHierarchy(database, dimension);

            if (result == null)
            {
                try
                {
                    var token = _responseCache.GetAuthentication(database);

                    if (token != null)
                    {
						var httpWebRequest = (HttpWebRequest)WebRequest.Create(string.Format("{0}/databases/{1}/dimensions/{2}/hierarchy", _uri, EncodeURLPart(database), EncodeURLPart(dimension)));

                        httpWebRequest.Method = "POST";

                        if (token.Type == AuthenticatedConnection.TYPE.Windows)
                        {
                            httpWebRequest.Credentials = CredentialCache.DefaultNetworkCredentials;
                        }
                        else
                        {
                            httpWebRequest.Headers.Add("Authorization", "bearer " + token.Token);
                        }

                        // Form body, sent only when a filter is given. For example, filter "A B"
                        // becomes "&filter=A%20B", with a leading ampersand.
                        string post_data = string.Empty;

                        if (!string.IsNullOrEmpty(filter))
                        {
                            post_data += string.Format("&filter={0}", EncodeURLPart(filter));
                        }

                        if (!string.IsNullOrEmpty(post_data))
                        {
                            httpWebRequest.ContentType = "application/x-www-form-urlencoded";

                            // ASCII is enough here because percent-encoded values contain only
                            // ASCII characters.
                            using (StreamWriter streamWriter = new StreamWriter(httpWebRequest.GetRequestStream(), Encoding.ASCII))
                            {
                                streamWriter.Write(post_data);
                                streamWriter.Close();
                            }
                        }
                        else
                        {
                            // With no filter, the request declares an empty body and never opens
                            // the request stream.
                            httpWebRequest.ContentLength = 0;
                        }

                        // Goes through ThreadWebRequest, so a slow hierarchy shows a dialog that
                        // names the dimension.
                        var httpResponse = ThreadWebRequest(httpWebRequest, "Getting hierarchy for " + dimension);

                        using (StreamReader streamReader = new StreamReader(httpResponse.GetResponseStream()))
                        {
                            result = JsonConvert.DeserializeObject<Hierarchy>(streamReader.ReadToEnd());

                            // Cached whenever it deserializes to non-null; unlike the lists, there
                            // is no count check.
                            if (result != null)
                            {
                                _responseCache.SetHierarchy(database, dimension, result);
                            }
                        }

                        httpResponse.Close();
                    }
                }
                catch(Exception ex)
                {
                    var eventLog = new EventLog("Application");

                    eventLog.Source = "Application";
                    eventLog.WriteEntry(ex.Message, EventLogEntryType.Error);
                }
            }

            return result;
	    }

        /// <summary>
        /// Unique members of a dimension within a cube, from the "uniquemembers" path. They are
        /// cached per database, cube and dimension when non-empty. GetCubeMemberList reads
        /// "memberlist" instead and keeps its own cache entry.
        /// </summary>
        public Members GetCubeMembers(string database, string cube, string dimension)
        {
            Members result = _responseCache.GetCubeMembers(database, cube, dimension);

            if (result == null)
            {
                try
                {
                    var token = _responseCache.GetAuthentication(database);

                    if (token != null)
                    {
                        string endpoint = string.Format("{0}/databases/{1}/cubes/{2}/dimensions/{3}/uniquemembers",
                            _uri, EncodeURLPart(database), EncodeURLPart(cube), EncodeURLPart(dimension));

                        // getMembers logs its own failures and returns null, so this catch only
                        // sees errors from the cache or URL building.
                        result = getMembers(token, endpoint);

                        if (result != null && result.Count > 0)
                        {
                            _responseCache.SetCubeMembers(database, cube, dimension, result);
                        }
                    }
                }
                catch (Exception ex)
                {
                    var eventLog = new EventLog("Application");

                    eventLog.Source = "Application";
                    eventLog.WriteEntry(ex.Message, EventLogEntryType.Error);
                }
            }

            return result;
        }

        /// <summary>
        /// Same shape as GetCubeMembers, but reads the cube dimension's "memberlist" and caches it
        /// under a separate entry.
        /// </summary>
        public Members GetCubeMemberList(string database, string cube, string dimension)
        {
            Members result = _responseCache.GetCubeMemberList(database, cube, dimension);

            if (result == null)
            {
                try
                {
                    var token = _responseCache.GetAuthentication(database);

                    if (token != null)
                    {
                        string endpoint = string.Format("{0}/databases/{1}/cubes/{2}/dimensions/{3}/memberlist",
                            _uri, EncodeURLPart(database), EncodeURLPart(cube), EncodeURLPart(dimension));

                        result = getMembers(token, endpoint);

                        if (result != null && result.Count > 0)
                        {
                            _responseCache.SetCubeMemberList(database, cube, dimension, result);
                        }
                    }
                }
                catch (Exception ex)
                {
                    var eventLog = new EventLog("Application");

                    eventLog.Source = "Application";
                    eventLog.WriteEntry(ex.Message, EventLogEntryType.Error);
                }
            }

            return result;
        }

        /// <summary>
        /// Finds a member by name or 1-based position, searching the unique members from
        /// GetCubeMembers rather than the member list.
        /// </summary>
        public Member GetCubeDimensionMember(string database, string cube, string dimension, object member)
        {
            var members = GetCubeMembers(database, cube, dimension);

            if (members != null)
            {
                int index = 0;

                if (member is string)
                {
                    string memberName = (string)member;
                    var foundMember = members.Where(x => x.Name.Equals(memberName, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();

                    if (foundMember != null)
                    {
                        return foundMember;
                    }
                }

                if (ObjectIsNumber(member, out index) && index > 0 && index <= members.Count)
                {
                    return members[index - 1];
                }
            }

            return null;
        }

        /// <summary>
        /// Unique members of a database dimension, cached per database and dimension when
        /// non-empty.
        /// </summary>
        public Members GetMembers(string database, string dimension)
        {
            Members result = _responseCache.GetMembers(database, dimension);

            if (result == null)
            {
                try
                {
                    var token = _responseCache.GetAuthentication(database);

                    if (token != null)
                    {
                        var endpoint = string.Format("{0}/databases/{1}/dimensions/{2}/uniquemembers",
                            _uri,this.EncodeURLPart(database), this.EncodeURLPart(dimension));

                        result = getMembers(token, endpoint);

                        if (result != null && result.Count > 0)
                        {
                            _responseCache.SetMembers(database, dimension, result);
                        }
                    }
                }
                catch (Exception ex)
                {
                    var eventLog = new EventLog("Application");

                    eventLog.Source = "Application";
                    eventLog.WriteEntry(ex.Message, EventLogEntryType.Error);
                }
            }

            return result;
        }

        /// <summary>
        /// GetDimension is used only as an existence check, and it may fetch and cache the
        /// database's dimension list along the way. GetMembers then uses the raw dimension string
        /// in its URL. The member is found with the same name-then-position rule.
        /// </summary>
        public Member GetDimensionMember(string database, string dimension, object member)
        {
            var dimensionObject = GetDimension(database, dimension);

            if (dimensionObject != null)
            {
                var members = GetMembers(database, dimension);

                if( members != null )
                {
                    int index = 0;

                    if( member is string )
                    {
                        string memberName = (string)member;
                        var foundMember = members.Where(x => x.Name.Equals(memberName, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();

                        if (foundMember != null)
                        {
                            return foundMember;
                        }
                    }

                    if (ObjectIsNumber(member, out index) && index > 0 && index <= members.Count)
                    {
                        return members[index-1];
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Reads one cell by posting the serialized point to ".../cubes/&lt;cube&gt;/value". It is
        /// not cached, runs directly on the calling thread, and returns null when there is no
        /// connection or anything fails.
        /// </summary>
        public ReadWriteResponse ReadValue(string database, string cube, Point point)
        {
            var token = _responseCache.GetAuthentication(database);

            if (token != null)
            {
                try
                {
                    var httpWebRequest = (HttpWebRequest)WebRequest.Create(_uri + "/databases/" + EncodeURLPart(database) + "/cubes/" + EncodeURLPart(cube) + "/value");
                    httpWebRequest.Method = "POST";
                    httpWebRequest.ContentType = "application/json";

                    if (token.Type == AuthenticatedConnection.TYPE.Windows)
                    {
                        httpWebRequest.Credentials = CredentialCache.DefaultNetworkCredentials;
                    }
                    else
                    {
                        httpWebRequest.Headers.Add("Authorization", "bearer " + token.Token);
                    }

                    // Disposing the writer closes the request stream, which has to happen before
                    // GetResponse sends the request.
                    using (StreamWriter streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
                    {
                        string json = JsonConvert.SerializeObject(point);
                        streamWriter.Write(json);
                    }

                    var httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();

                    ReadWriteResponse readWriteResponse = null;

                    using (StreamReader streamReader = new StreamReader(httpResponse.GetResponseStream()))
                    {
                        readWriteResponse = JsonConvert.DeserializeObject<ReadWriteResponse>(streamReader.ReadToEnd());
                    }

                    httpResponse.Close();

                    return readWriteResponse;
                }
                catch (Exception ex)
                {
                    var eventLog = new EventLog("Application");

                    eventLog.Source = "Application";
                    eventLog.WriteEntry(ex.Message, EventLogEntryType.Error);
                }
            }

            return null;
        }

        /// <summary>
        /// Batch form of ReadValue: all points go in one POST to ".../values". The request runs
        /// through ThreadWebRequest, so a long read shows progress.
        /// </summary>
        public ReadWriteResponses ReadValues(string database, string cube, Points points)
        {
            try
            {
                var token = _responseCache.GetAuthentication(database);

                if (token != null)
                {
                    var httpWebRequest = (HttpWebRequest)WebRequest.Create(_uri + "/databases/" + EncodeURLPart(database) + "/cubes/" + EncodeURLPart(cube) + "/values");
                    httpWebRequest.Method = "POST";
                    httpWebRequest.ContentType = "application/json";
                    // Timeout is in milliseconds: 1,000,000 ms is about 16.7 minutes, against the
                    // 100-second default. It applies to obtaining the request stream and the
                    // response.
                    httpWebRequest.Timeout = 1000000;

                    if (token.Type == AuthenticatedConnection.TYPE.Windows)
                    {
                        httpWebRequest.Credentials = CredentialCache.DefaultNetworkCredentials;
                    }
                    else
                    {
                        httpWebRequest.Headers.Add("Authorization", "bearer " + token.Token);
                    }

                    using (StreamWriter streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
                    {
                        string json = JsonConvert.SerializeObject(points);
                        streamWriter.Write(json);
                    }

                    var httpResponse = this.ThreadWebRequest(httpWebRequest, "Reading values for cube " + cube);

                    ReadWriteResponses readWriteResponses = null;

                    using (StreamReader streamReader = new StreamReader(httpResponse.GetResponseStream()))
                    {
                        readWriteResponses = JsonConvert.DeserializeObject<ReadWriteResponses>(streamReader.ReadToEnd());
                    }

                    httpResponse.Close();

                    return readWriteResponses;
                }
            }
            catch (Exception ex)
            {
                var eventLog = new EventLog("Application");

                eventLog.Source = "Application";
                eventLog.WriteEntry(ex.Message, EventLogEntryType.Error);
            }

            return null;
        }

        /// <summary>
        /// Writes one cell: the same "/value" endpoint as ReadValue, but with PUT. The serialized
        /// point carries the value to store.
        /// </summary>
        public ReadWriteResponse WriteValue(string database, string cube, Point point)
        {
            var token = _responseCache.GetAuthentication(database);

            if (token != null)
            {
                try
                {
                    var httpWebRequest = (HttpWebRequest)WebRequest.Create(_uri + "/databases/" + EncodeURLPart(database) + "/cubes/" + EncodeURLPart(cube) + "/value");
                    httpWebRequest.Method = "PUT";
                    httpWebRequest.ContentType = "application/json";

                    if (token.Type == AuthenticatedConnection.TYPE.Windows)
                    {
                        httpWebRequest.Credentials = CredentialCache.DefaultNetworkCredentials;
                    }
                    else
                    {
                        httpWebRequest.Headers.Add("Authorization", "bearer " + token.Token);
                    }

                    using (StreamWriter streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
                    {
                        string json = JsonConvert.SerializeObject(point);
                        streamWriter.Write(json);
                    }

                    var httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();

                    ReadWriteResponse readWriteResponse = null;

                    using (StreamReader streamReader = new StreamReader(httpResponse.GetResponseStream()))
                    {
                        readWriteResponse = JsonConvert.DeserializeObject<ReadWriteResponse>(streamReader.ReadToEnd());
                    }

                    httpResponse.Close();

                    return readWriteResponse;
                }
                catch (Exception ex)
                {
                    var eventLog = new EventLog("Application");

                    eventLog.Source = "Application";
                    eventLog.WriteEntry(ex.Message, EventLogEntryType.Error);
                }
            }

            return null;
        }

        /// <summary>
        /// Batch write: PUT to ".../values" with the long timeout, through ThreadWebRequest. It
        /// returns the server's per-point responses, or null.
        /// </summary>
        public ReadWriteResponses WriteValues(string database, string cube, Points points)
        {
            try
            {
                var token = _responseCache.GetAuthentication(database);

                if (token != null)
                {
                    var httpWebRequest = (HttpWebRequest)WebRequest.Create(_uri + "/databases/" + EncodeURLPart(database) + "/cubes/" + EncodeURLPart(cube) + "/values");
                    httpWebRequest.Method = "PUT";
                    httpWebRequest.ContentType = "application/json";
                    httpWebRequest.Timeout = 1000000;

                    if (token.Type == AuthenticatedConnection.TYPE.Windows)
                    {
                        httpWebRequest.Credentials = CredentialCache.DefaultNetworkCredentials;
                    }
                    else
                    {
                        httpWebRequest.Headers.Add("Authorization", "bearer " + token.Token);
                    }

                    using (StreamWriter streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
                    {
                        string json = JsonConvert.SerializeObject(points);
                        streamWriter.Write(json);
                    }

                    var httpResponse = this.ThreadWebRequest(httpWebRequest, "Writing values to cube " + cube);

                    ReadWriteResponses readWriteResponses = null;

                    using (StreamReader streamReader = new StreamReader(httpResponse.GetResponseStream()))
                    {
                        readWriteResponses = JsonConvert.DeserializeObject<ReadWriteResponses>(streamReader.ReadToEnd());
                    }

                    httpResponse.Close();

                    return readWriteResponses;
                }
            }
            catch (Exception ex)
            {
                var eventLog = new EventLog("Application");

                eventLog.Source = "Application";
                eventLog.WriteEntry(ex.Message, EventLogEntryType.Error);
            }

            return null;
        }

        /// <summary>
        /// The database and cube come from the request and go into the URL, and the whole request
        /// is also serialized as the body. Success is decided on the client side.
        /// </summary>
        public SliceResponse GetSlice(SliceRequest sliceRequest)
        {
            // Created up front so the no-connection and exception paths return an object with
            // Success false rather than null.
            SliceResponse sliceResponse = new SliceResponse();

            try
            {
                var token = _responseCache.GetAuthentication(sliceRequest.DatabaseName);

                if (token != null)
                {
                    var httpWebRequest = (HttpWebRequest)WebRequest.Create(_uri + "/databases/" + EncodeURLPart(sliceRequest.DatabaseName) + "/cubes/" + EncodeURLPart(sliceRequest.CubeName) + "/slice");
                    httpWebRequest.Method = "POST";
                    httpWebRequest.ContentType = "application/json";
                    // The same 1,000,000 ms timeout as the batch reads and writes, since a slice
                    // can take long to compute.
                    httpWebRequest.Timeout = 1000000;

                    if (token.Type == AuthenticatedConnection.TYPE.Windows)
                    {
                        httpWebRequest.Credentials = CredentialCache.DefaultNetworkCredentials;
                    }
                    else
                    {
                        httpWebRequest.Headers.Add("Authorization", "bearer " + token.Token);
                    }

                    using (StreamWriter streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
                    {
                        string json = JsonConvert.SerializeObject(sliceRequest);
                        streamWriter.Write(json);
                    }

                    var httpResponse = this.ThreadWebRequest(httpWebRequest, "Calculating slice for cube " + sliceRequest.CubeName);

                    using (StreamReader streamReader = new StreamReader(httpResponse.GetResponseStream()))
                    {
                        sliceResponse = JsonConvert.DeserializeObject<SliceResponse>(streamReader.ReadToEnd());
                    }

                    httpResponse.Close();

                    if (sliceResponse != null)
                    {
                        // Success is true only when both Columns and Rows came back. A reply
                        // missing either counts as a failure, whatever else it holds.
                        sliceResponse.Success = sliceResponse.Columns != null && sliceResponse.Rows != null;
                    }
                }
                else
                {
                    sliceResponse.Success = false;
                }

                return sliceResponse;
            }
            catch(Exception ex)
            {
                var eventLog = new EventLog("Application");

                eventLog.Source = "Application";
                eventLog.WriteEntry(ex.Message, EventLogEntryType.Error);

                // The caller receives the exception text in ErrorData with a "Message: " prefix,
                // for example "Message: The operation has timed out".
                sliceResponse.ErrorData = String.Format("Message: {0}", ex.Message);
                sliceResponse.Success = false;

                return sliceResponse;
            }
        }

        /// <summary>
        /// subsetName may be a number or a name. A numeric string is turned into a name by looking
        /// up that 1-based position in GetSubsets. Example: "2" with subsets [Top, Bottom] resolves
        /// to "Bottom".
        /// </summary>
        public Subset GetDimensionSubset(string database, string dimension, string subsetName)
        {
            string subsetNameKey = null;

            int index = 0;

            // Numbers are checked before names, so a subset whose name is itself numeric cannot be
            // reached by name. Position 0, or one beyond the list, leaves the key null, and the
            // method returns null.
            if (ObjectIsNumber(subsetName, out index))
            {
                var subsets = this.GetSubsets(database, dimension);

                if (subsets != null && (index > 0) && (index <= subsets.Count))
                {
                    subsetNameKey = subsets[index - 1].Name;
                }
            }
            else if (subsetName != null)
            {
                subsetNameKey = subsetName;
            }

            if (subsetNameKey != null)
            {
                // The cache lookup uses the resolved name, so a positional and a named request for
                // the same subset share one entry.
                Subset result = _responseCache.GetSubset(database, dimension, subsetNameKey);

                if (result == null)
                {
                    var authToken = _responseCache.GetAuthentication(database);

                    if (authToken != null)
                    {
                        string endpoint = string.Format("{0}/databases/{1}/dimensions/{2}/subsets/{3}",
                            _uri, EncodeURLPart(database), EncodeURLPart(dimension), EncodeURLPart(subsetNameKey));

                        result = getSubset(authToken, endpoint);

                        if (result != null)
                        {
                            // Cached whenever non-null. SetSubset receives only the database, the
                            // dimension and the subset itself, so its key is derived inside the
                            // cache.
                            _responseCache.SetSubset(database, dimension, result);
                        }
                    }
                }

                return result;
            }

            return null;
        }

        /// <summary>
        /// Same number-or-name resolution as GetDimensionSubset, but positions index
        /// GetCubeSubsets, and the cache and URL include the cube.
        /// </summary>
        public Subset GetCubeDimensionSubset(string database, string cube, string dimension, string subsetName)
        {
            string subsetNameKey = null;

            int index = 0;

            if (ObjectIsNumber(subsetName, out index))
            {
                var subsets = GetCubeSubsets(database, cube, dimension);

                if (subsets != null && (index > 0) && (index <= subsets.Count))
                {
                    subsetNameKey = subsets[index - 1].Name;
                }
            }
            else if (subsetName != null)
            {
                subsetNameKey = subsetName;
            }

            if (subsetNameKey != null)
            {
                Subset result = _responseCache.GetCubeSubset(database, cube, dimension, subsetNameKey);

                if (result == null)
                {
                    var authToken = _responseCache.GetAuthentication(database);

                    if (authToken != null)
                    {
                        string endpoint = string.Format("{0}/databases/{1}/cubes/{2}/dimensions/{3}/subsets/{4}",
                            _uri, EncodeURLPart(database), EncodeURLPart(cube), EncodeURLPart(dimension), EncodeURLPart(subsetNameKey));

                        result = getSubset(authToken, endpoint);

                        if (result != null)
                        {
                            _responseCache.SetCubeSubset(database, cube, dimension, result);
                        }
                    }
                }

                return result;
            }

            return null;
        }

        /// <summary>
        /// Posts the serialized subset to ".../subsetmembers" and returns the members the server
        /// sends back. It is not cached. It starts from an empty Members, so no connection gives an
        /// empty collection rather than null. After an exception it returns whatever members holds
        /// at that point.
        /// </summary>
        public Members GetDimensionSubsetMembers(string database, string dimension, Subset subset)
        {
            var members = new Members();

            try
            {
                var token = _responseCache.GetAuthentication(database);

                if (token != null)
                {
                    var httpWebRequest = (HttpWebRequest)WebRequest.Create(_uri + "/databases/" + EncodeURLPart(database) + "/dimensions/" + EncodeURLPart(dimension) + "/subsetmembers");
                    httpWebRequest.Method = "POST";
                    httpWebRequest.ContentType = "application/json";

                    if (token.Type == AuthenticatedConnection.TYPE.Windows)
                    {
                        httpWebRequest.Credentials = CredentialCache.DefaultNetworkCredentials;
                    }
                    else
                    {
                        httpWebRequest.Headers.Add("Authorization", "bearer " + token.Token);
                    }

                    using (StreamWriter streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
                    {
                        string json = JsonConvert.SerializeObject(subset);
                        streamWriter.Write(json);
                    }

                    var httpResponse = this.ThreadWebRequest(httpWebRequest, "Getting Subset Members for " + dimension);

                    using (StreamReader streamReader = new StreamReader(httpResponse.GetResponseStream()))
                    {
                        members = JsonConvert.DeserializeObject<Members>(streamReader.ReadToEnd());
                    }

                    httpResponse.Close();
                }

                return members;
            }
            catch(Exception ex)
            {
                var eventLog = new EventLog("Application");

                eventLog.Source = "Application";
                eventLog.WriteEntry(ex.Message, EventLogEntryType.Error);

                return members;
            }
        }

        /// <summary>
        /// Subsets of a database dimension. Unlike the dimension and member lists, any non-null
        /// reply is cached, including an empty list.
        /// </summary>
        public Subsets GetSubsets(string database, string dimension)
        {
            var result = this._responseCache.GetSubsets(database, dimension);

            if (result == null)
            {
                var authToken = this._responseCache.GetAuthentication(database);

                if (authToken != null)
                {
                    string endpoint = string.Format("{0}/databases/{1}/dimensions/{2}/subsets",
                        this._uri, EncodeURLPart(database), EncodeURLPart(dimension));

                    result = this.getSubsets(authToken, endpoint);

                    if (result != null)
                    {
                        _responseCache.SetSubsets(database, dimension, result);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Same as GetSubsets, scoped to a cube's dimension and cached per database, cube and
        /// dimension.
        /// </summary>
        public Subsets GetCubeSubsets(string database, string cube, string dimension)
        {
            Subsets result = this._responseCache.GetCubeSubsets(database, cube, dimension);

            if (result == null)
            {
                var authToken = _responseCache.GetAuthentication(database);

                if (authToken != null)
                {
                    string endpoint = string.Format("{0}/databases/{1}/cubes/{2}/dimensions/{3}/subsets",
                        _uri, EncodeURLPart(database), EncodeURLPart(cube), EncodeURLPart(dimension));

                    result = this.getSubsets(authToken, endpoint);

                    if (result != null)
                    {
                        _responseCache.SetCubeSubsets(database, cube, dimension, result);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// The database, cube and slice names go only into the URL, and only the Slice property is
        /// serialized as the body. Success comes from the server's Code.
        /// </summary>
        public SaveSliceResponse SaveSlice(SaveSliceRequest saveSliceRequest)
        {
            SaveSliceResponse saveSliceResponse = new SaveSliceResponse();

            try
            {
                var token = _responseCache.GetAuthentication(saveSliceRequest.DatabaseName);

                if (token != null)
                {
                    var httpWebRequest = (HttpWebRequest)WebRequest.Create(_uri + "/databases/" + EncodeURLPart(saveSliceRequest.DatabaseName) + "/cubes/" + EncodeURLPart(saveSliceRequest.CubeName) + "/slices/" + EncodeURLPart(saveSliceRequest.SliceName) + "/save");
                    httpWebRequest.Method = "POST";
                    httpWebRequest.ContentType = "application/json";

                    if (token.Type == AuthenticatedConnection.TYPE.Windows)
                    {
                        httpWebRequest.Credentials = CredentialCache.DefaultNetworkCredentials;
                    }
                    else
                    {
                        httpWebRequest.Headers.Add("Authorization", "bearer " + token.Token);
                    }

                    using (StreamWriter streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
                    {
                        string json = JsonConvert.SerializeObject(saveSliceRequest.Slice);
                        streamWriter.Write(json);
                    }

                    var httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();

                    using (StreamReader streamReader = new StreamReader(httpResponse.GetResponseStream()))
                    {
                        saveSliceResponse = JsonConvert.DeserializeObject<SaveSliceResponse>(streamReader.ReadToEnd());
                    }

                    httpResponse.Close();

                    // Code 0 means success; any other code, for example 3, sets Success to false.
                    saveSliceResponse.Success = (saveSliceResponse.Code == 0);
                }
                else
                {
                    // No connection gives the freshly created response with Success false and no
                    // ErrorData.
                    saveSliceResponse.Success = false;
                }

                return saveSliceResponse;
            }
            catch(Exception ex)
            {
                var eventLog = new EventLog("Application");

                eventLog.Source = "Application";
                eventLog.WriteEntry(ex.Message, EventLogEntryType.Error);

                saveSliceResponse.ErrorData = String.Format("Message: {0}", ex.Message);
                saveSliceResponse.Success = false;

                return saveSliceResponse;
            }
        }

        /// <summary>
        /// Lists a cube's saved slices on every call, with no caching. It returns null when there
        /// is no connection or anything fails.
        /// </summary>
        public Slices GetSlices(string database, string cube)
        {
            try
            {
                Slices slices = null;

                var token = _responseCache.GetAuthentication(database);

                if (token != null)
                {
                    var httpWebRequest = (HttpWebRequest)WebRequest.Create(_uri + "/databases/" + EncodeURLPart(database) + "/cubes/" + EncodeURLPart(cube) + "/slices");

                    httpWebRequest.Method = "GET";

                    if (token.Type == AuthenticatedConnection.TYPE.Windows)
                    {
                        httpWebRequest.Credentials = CredentialCache.DefaultNetworkCredentials;
                    }
                    else
                    {
                        httpWebRequest.Headers.Add("Authorization", "bearer " + token.Token);
                    }

                    var httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();

                    using (StreamReader streamReader = new StreamReader(httpResponse.GetResponseStream()))
                    {
                        slices = JsonConvert.DeserializeObject<Slices>(streamReader.ReadToEnd());
                    }

                    httpResponse.Close();
                }

                return slices;
            }
            catch (Exception ex)
            {
                var eventLog = new EventLog("Application");

                eventLog.Source = "Application";
                eventLog.WriteEntry(ex.Message, EventLogEntryType.Error);
            }

            return null;
        }


        // Authentication Methods
        public string LoginOAuth(string customer, string database, string username, string password, string grantType, string clientType)
        {
            // A cached connection for the database short-circuits the login: its token is returned
            // even if it belongs to a Windows connection. Unlike most methods, failures here are
            // not logged. Any exception, including one from a reply that does not deserialize,
            // returns null.
            try
            {
                var token = _responseCache.GetAuthentication(database);

                if (token != null)
                {
                    return token.Token;
                }
                else
                {
                    var response = new TokenResponse();

                    var httpWebRequest = (HttpWebRequest)WebRequest.Create(_uri + "/login/oauth");
                    httpWebRequest.ContentType = "application/x-www-form-urlencoded";
                    httpWebRequest.Method = "POST";

                    string encodedDatabase = EncodeURLPart(database);
                    string encodedUsername = EncodeURLPart(username);
                    string encodedPassword = EncodeURLPart(password);
                    string encodedGrantType = EncodeURLPart(grantType);

                    // Form body built from encoded values, with a leading ampersand. Database
                    // "Sales Plan" appears as "database=Sales%20Plan". clientType is inserted
                    // exactly as given, without encoding.
                    string post_data = string.Format("&database={0}&username={1}&password={2}&grant_type={3}&type={4}", encodedDatabase, encodedUsername, encodedPassword, encodedGrantType, clientType);

                    // The customer field is sent only when non-empty, so single-customer servers
                    // receive no customer key.
                    if (!string.IsNullOrEmpty(customer))
                    {
                        var encodedCustomer = EncodeURLPart(customer);
                        post_data += string.Format("&customer={0}", encodedCustomer);
                    }

                    using (StreamWriter streamWriter = new StreamWriter(httpWebRequest.GetRequestStream(), Encoding.ASCII))
                    {
                        streamWriter.Write(post_data);
                        streamWriter.Close();
                    }

                    var httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();

                    using (StreamReader streamReader = new StreamReader(httpResponse.GetResponseStream()))
                    {
                        response = JsonConvert.DeserializeObject<TokenResponse>(streamReader.ReadToEnd());

                        if (response != null)
                        {
                            // Stores an OAuth-type connection, so later requests for this database
                            // send the access token as a bearer header.
                            _responseCache.SetAuthentication(database, new AuthenticatedConnection(AuthenticatedConnection.TYPE.OAuth, response.AccessToken));
                        }
                    }

                    httpResponse.Close();

                    // A null deserialized reply makes this dereference throw, and the catch turns
                    // it into null.
                    return response.AccessToken;
                }
            }
            catch
            {
                return null;
            }
        }

        public string LoginWindows(string customer, string database, string clientType)
        {
            try
            {
                // Like LoginOAuth, a connection already cached for the database is returned
                // without contacting the server.
                var token = _responseCache.GetAuthentication(database);

                if (token != null)
                {
                    return token.Token;
                }

                var httpWebRequest = (HttpWebRequest)WebRequest.Create(_uri + "/login/winauth ");
                httpWebRequest.ContentType = "application/x-www-form-urlencoded";
                httpWebRequest.Method = "POST";
                // The server authenticates the current Windows user from these credentials, not
                // from the form body.
                httpWebRequest.Credentials = CredentialCache.DefaultNetworkCredentials;

                string encodedDatabase = EncodeURLPart(database);
                // Unlike the OAuth body, this one has no leading ampersand. clientType again goes
                // in unencoded.
                string post_data = string.Format("database={0}&type={1}", encodedDatabase, clientType);

                if (!string.IsNullOrEmpty(customer))
                {
                    post_data += string.Format("&customer={0}", EncodeURLPart(customer));
                }

                // sending post data with our key-value
                using (StreamWriter streamWriter = new StreamWriter(httpWebRequest.GetRequestStream(), Encoding.ASCII))
                {
                    streamWriter.Write(post_data);
                    streamWriter.Close();
                }

                string authTocken = null;

                var httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();

                using (StreamReader streamReader = new StreamReader(httpResponse.GetResponseStream()))
                {
                    // The body must be exactly the JSON string "Success", including its quotes,
                    // compared without regard to case. Anything else leaves the token null, caches
                    // nothing, and returns null.
                    string result = streamReader.ReadToEnd();

                    // check if response is as expected
                    if (!string.IsNullOrEmpty(result) && result.Equals("\"Success\"", StringComparison.OrdinalIgnoreCase))
                    {
                        // fetch the auth tocken
                        authTocken = httpResponse.Headers.Get("WWW-Authenticate");

                        // The token is read from WWW-Authenticate, or from Persistent-Auth when
                        // that is missing. Later Windows-type requests send default credentials
                        // instead of this value, so it serves only as the stored token string.
                        if (authTocken == null)
                        {
                            authTocken = httpResponse.Headers.Get("Persistent-Auth");
                        }

                        // Stored as a Windows-type connection, which switches every later request
                        // for this database to default credentials.
                        _responseCache.SetAuthentication(database, new AuthenticatedConnection(AuthenticatedConnection.TYPE.Windows, authTocken));
                    }
                }

                httpResponse.Close();

                return authTocken;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Checks only the cache and never contacts the server. It reports whether a connection is
        /// stored, not whether the server still accepts it.
        /// </summary>
        public bool IsAuthenticated(string database)
        {
            try
            {
                return (_responseCache.GetAuthentication(database) != null);
            }
            catch
            { }

            return false;
        }

        /// <summary>
        /// Windows connections are refused with WINDOWSAUTHCONNECTION before any request. A missing
        /// connection gives NOTCONNECTED, and any exception gives GENERALPASSWORDERROR. Otherwise
        /// the caller receives the server's own response object.
        /// </summary>
        public ChangePasswordResponse ChangePassword(string database, string oldPassword, string newPassword, string verifyPassword)
        {
            ChangePasswordResponse response = new ChangePasswordResponse();

            try
            {
                var token = _responseCache.GetAuthentication(database);

                if (token != null)
                {
                    if (token.Type == AuthenticatedConnection.TYPE.Windows)
                    {
                        response.Code = (int)ChangePasswordResponse.PASSWORDERRORS.WINDOWSAUTHCONNECTION;
                        return response;
                    }

                    var httpWebRequest = (HttpWebRequest)WebRequest.Create(_uri + "/login/password/" + EncodeURLPart(database));
                    httpWebRequest.Method = "POST";
                    // Always a bearer header here, because Windows connections have already
                    // returned above.
                    httpWebRequest.Headers.Add("Authorization", "bearer " + token.Token);
                    httpWebRequest.ContentType = "application/json";

                    using (StreamWriter streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
                    {
                        string json = JsonConvert.SerializeObject(new Password()
                        {
                            OldPassword = oldPassword,
                            NewPassword = newPassword,
                            VerifyPassword = verifyPassword
                        });

                        streamWriter.Write(json);
                        streamWriter.Close();
                    }

                    var httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();

                    using (StreamReader streamReader = new StreamReader(httpResponse.GetResponseStream()))
                    {
                        response = JsonConvert.DeserializeObject<ChangePasswordResponse>(streamReader.ReadToEnd());
                    }

                    httpResponse.Close();
                }
                else
                {
                    response.Code = (int)ChangePasswordResponse.PASSWORDERRORS.NOTCONNECTED;
                }
            }
            catch
            {
                response.Code = (int)ChangePasswordResponse.PASSWORDERRORS.GENERALPASSWORDERROR;
            }

            return response;
        }

        /// <summary>
        /// Fetches the user record for this database's connection on every call, with no caching.
        /// It returns null when there is no connection or the request fails.
        /// </summary>
        public User GetCurrentUser(string database)
        {
            try
            {
                User result = null;

                var token = _responseCache.GetAuthentication(database);
                
                if (token != null)
                {
                    var httpWebRequest = (HttpWebRequest)WebRequest.Create(_uri + "/databases/" + EncodeURLPart(database) + "/user");

                    httpWebRequest.Method = "GET";

                    if (token.Type == AuthenticatedConnection.TYPE.Windows)
                    {
                        httpWebRequest.Credentials = CredentialCache.DefaultNetworkCredentials;
                    }
                    else
                    {
                        httpWebRequest.Headers.Add("Authorization", "bearer " + token.Token);
                    }

                    var httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();

                    using (StreamReader streamReader = new StreamReader(httpResponse.GetResponseStream()))
                    {
                        result = JsonConvert.DeserializeObject<User>(streamReader.ReadToEnd());
                    }

                    httpResponse.Close();
                }

                return result;
            }
            catch (Exception ex)
            {
                var eventLog = new EventLog("Application");

                eventLog.Source = "Application";
                eventLog.WriteEntry(ex.Message, EventLogEntryType.Error);
            }

            return null;
        }

        /// <summary>
        /// Add request to the specified Dimension Task List
        /// </summary>
        public bool AddMember(string database, string dimension, string member, Attributes aliases, Attributes properties)
        {
            // Returns true when a connection exists and the server answered with a success status.
            // The reply body is never read. A non-success status throws WebException from
            // GetResponse, which is logged and yields false.
            try
            {
                var token = _responseCache.GetAuthentication(database);

                if (token != null)
                {
                    var httpWebRequest = (HttpWebRequest)WebRequest.Create(_uri + "/databases/" + EncodeURLPart(database) + "/dimensions/" + EncodeURLPart(dimension) + "/members/add");
                    
                    httpWebRequest.Method = "POST";

                    if (token.Type == AuthenticatedConnection.TYPE.Windows)
                    {
                        httpWebRequest.Credentials = CredentialCache.DefaultNetworkCredentials;
                    }
                    else
                    {
                        httpWebRequest.Headers.Add("Authorization", "bearer " + token.Token);
                    }

                    httpWebRequest.ContentType = "application/json";

                    using (StreamWriter streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
                    {
                        // The member name, aliases and properties are wrapped in one UpdateMember
                        // object and sent as JSON.
                        string json = JsonConvert.SerializeObject(new UpdateMember(member, aliases, properties));
                        streamWriter.Write(json);
                    }

                    var httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                    httpResponse.Close();
                }

                return token != null;
            }
            catch (Exception ex)
            {
                var eventLog = new EventLog("Application");

                eventLog.Source = "Application";
                eventLog.WriteEntry(ex.Message, EventLogEntryType.Error);
            }

            return false;
        }

        /// <summary>
        /// Add member to a Dimension Update Task List
        /// </summary>
        public bool UpdateMember(string database, string dimension, string srcMember, string newMember, Attributes aliases, Attributes properties)
        {
            // The existing member is named in the URL, and the new name travels in the body with
            // the aliases and properties. The success rule is the same as for AddMember.
            try
            {
                var token = _responseCache.GetAuthentication(database);

                if (token != null)
                {
                    var httpWebRequest = (HttpWebRequest)WebRequest.Create(_uri + "/databases/" + EncodeURLPart(database) + "/dimensions/" + EncodeURLPart(dimension) + "/members/" + EncodeURLPart(srcMember) + "/update");
                    
                    httpWebRequest.Method = "POST";

                    if (token.Type == AuthenticatedConnection.TYPE.Windows)
                    {
                        httpWebRequest.Credentials = CredentialCache.DefaultNetworkCredentials;
                    }
                    else
                    {
                        httpWebRequest.Headers.Add("Authorization", "bearer " + token.Token);
                    }

                    httpWebRequest.ContentType = "application/json";

                    using (StreamWriter streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
                    {
                        string json = JsonConvert.SerializeObject(new UpdateMember(newMember, aliases, properties));
                        streamWriter.Write(json);
                    }

                    var httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                    httpResponse.Close();
                }

                return token != null;
            }
            catch (Exception ex)
            {
                var eventLog = new EventLog("Application");

                eventLog.Source = "Application";
                eventLog.WriteEntry(ex.Message, EventLogEntryType.Error);
            }

            return false;
        }

        /// <summary>
        /// Add a new delete member to the Dimension Task List
        /// </summary>
        public bool DeleteMember(string database, string dimension, string member)
        {
            // A DELETE that names the member in the URL and sends no body, even though a content
            // type is set. The result follows the same success rule as AddMember.
            try
            {
                var token = _responseCache.GetAuthentication(database);

                if (token != null)
                {
                    var httpWebRequest = (HttpWebRequest)WebRequest.Create(_uri + "/databases/" + EncodeURLPart(database) + "/dimensions/" + EncodeURLPart(dimension) + "/members/" + EncodeURLPart(member));

                    httpWebRequest.Method = "DELETE";

                    if (token.Type == AuthenticatedConnection.TYPE.Windows)
                    {
                        httpWebRequest.Credentials = CredentialCache.DefaultNetworkCredentials;
                    }
                    else
                    {
                        httpWebRequest.Headers.Add("Authorization", "bearer " + token.Token);
                    }

                    httpWebRequest.ContentType = "application/json";

                    var httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                    httpResponse.Close();
                }

                return token != null;
            }
            catch (Exception ex)
            {
                var eventLog = new EventLog("Application");

                eventLog.Source = "Application";
                eventLog.WriteEntry(ex.Message, EventLogEntryType.Error);
            }

            return false;
        }

        /// <summary>
        /// Sends the parent, child and weight as one JSON object to ".../hierarchy/add". The result
        /// follows the same success rule as AddMember.
        /// </summary>
        public bool AddHierarchy(string database, string dimension, string parent, string child, double weight)
        {
            try
            {
                var token = _responseCache.GetAuthentication(database);

                if (token != null)
                {
                    var httpWebRequest = (HttpWebRequest)WebRequest.Create(_uri + "/databases/" + EncodeURLPart(database) + "/dimensions/" + EncodeURLPart(dimension) + "/hierarchy/add");
                    
                    httpWebRequest.Method = "POST";

                    if (token.Type == AuthenticatedConnection.TYPE.Windows)
                    {
                        httpWebRequest.Credentials = CredentialCache.DefaultNetworkCredentials;
                    }
                    else
                    {
                        httpWebRequest.Headers.Add("Authorization", "bearer " + token.Token);
                    }

                    httpWebRequest.ContentType = "application/json";

                    using (StreamWriter streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
                    {
                        string json = JsonConvert.SerializeObject(new HierarchyMember(parent, child, weight));
                        streamWriter.Write(json);
                    }

                    var httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                    httpResponse.Close();
                }

                return token != null;
            }
            catch (Exception ex)
            {
                var eventLog = new EventLog("Application");

                eventLog.Source = "Application";
                eventLog.WriteEntry(ex.Message, EventLogEntryType.Error);
            }

            return false;
        }

        /// <summary>
        /// A DELETE to ".../hierarchy" that carries the parent-child pair as a JSON body. The
        /// weight is always sent as 1.0.
        /// </summary>
        public bool DeleteHierarchy(string database, string dimension, string parent, string child)
        {
            try
            {
                var token = _responseCache.GetAuthentication(database);

                if (token != null)
                {
					var httpWebRequest = (HttpWebRequest)WebRequest.Create(_uri + "/databases/" + EncodeURLPart(database) + "/dimensions/" + EncodeURLPart(dimension) + "/hierarchy");

                    httpWebRequest.Method = "DELETE";
                    
                    if (token.Type == AuthenticatedConnection.TYPE.Windows)
                    {
                        httpWebRequest.Credentials = CredentialCache.DefaultNetworkCredentials;
                    }
                    else
                    {
                        httpWebRequest.Headers.Add("Authorization", "bearer " + token.Token);
                    }

                    httpWebRequest.ContentType = "application/json";

                    using (StreamWriter streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
                    {
                        string json = JsonConvert.SerializeObject(new HierarchyMember(parent, child, 1.0));
                        streamWriter.Write(json);
                    }

                    var httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                    httpResponse.Close();
                }

                return token != null;
            }
            catch (Exception ex)
            {
                var eventLog = new EventLog("Application");

                eventLog.Source = "Application";
                eventLog.WriteEntry(ex.Message, EventLogEntryType.Error);
            }

            return false;
        }

        /// <summary>
        /// Creates a cube through ThreadWebRequest with the long timeout, and returns the server's
        /// response. No connection gives Code -1 with a description. After an exception the object
        /// is returned as it stands, with no error text added.
        /// </summary>
        public NewCubeResponse CreateNewCube(string database, NewCube newCube)
        {
            NewCubeResponse newCubeResponse = new NewCubeResponse();

            try
            {
                var token = _responseCache.GetAuthentication(database);

                if (token != null)
                {
                    var httpWebRequest = (HttpWebRequest)WebRequest.Create(_uri + "/databases/" + EncodeURLPart(database) + "/cubes/create");

                    httpWebRequest.Method = "POST";
                    httpWebRequest.Timeout = 1000000;

                    if (token.Type == AuthenticatedConnection.TYPE.Windows)
                    {
                        httpWebRequest.Credentials = CredentialCache.DefaultNetworkCredentials;
                    }
                    else
                    {
                        httpWebRequest.Headers.Add("Authorization", "bearer " + token.Token);
                    }

                    httpWebRequest.ContentType = "application/json";

                    using (StreamWriter streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
                    {
                        string json = JsonConvert.SerializeObject(newCube);

                        streamWriter.Write(json);
                    }

                    var httpResponse = this.ThreadWebRequest(httpWebRequest, "Creating new cube " + newCube.Name);

                    using (StreamReader streamReader = new StreamReader(httpResponse.GetResponseStream()))
                    {
                        newCubeResponse = JsonConvert.DeserializeObject<NewCubeResponse>(streamReader.ReadToEnd());
                    }

                    httpResponse.Close();
                }
                else
                {
                    newCubeResponse.Code = -1;
                    newCubeResponse.Description = "Not connected to the database.";
                }

                return newCubeResponse;
            }
            catch (Exception ex)
            {
                var eventLog = new EventLog("Application");

                eventLog.Source = "Application";
                eventLog.WriteEntry(ex.Message, EventLogEntryType.Error);
            }

            return newCubeResponse;
        }


        /// <summary>
        /// Shared by GetDimensions and GetCubeDimensions, which build the endpoint and handle
        /// caching. This GET runs through ThreadWebRequest with the default 100-second timeout.
        /// Failures are logged here, and null is returned.
        /// </summary>
        private Dimensions getDimensions(AuthenticatedConnection token, string endpoint)
        {
            Dimensions dimensions = null;

            try
            {
                var httpWebRequest = (HttpWebRequest)WebRequest.Create(endpoint);

                httpWebRequest.Method = "GET";

                if (token.Type == AuthenticatedConnection.TYPE.Windows)
                {
                    httpWebRequest.Credentials = CredentialCache.DefaultNetworkCredentials;
                }
                else
                {
                    httpWebRequest.Headers.Add("Authorization", "bearer " + token.Token);
                }

                var httpResponse = this.ThreadWebRequest(httpWebRequest, "Getting Dimensions...");

                using (StreamReader streamReader = new StreamReader(httpResponse.GetResponseStream()))
                {
                    dimensions = JsonConvert.DeserializeObject<Dimensions>(streamReader.ReadToEnd());
                }

                httpResponse.Close();
            }
            catch (Exception ex)
            {
                var eventLog = new EventLog("Application");

                eventLog.Source = "Application";
                eventLog.WriteEntry(ex.Message, EventLogEntryType.Error);
            }

            return dimensions;
        }

        /// <summary>
        /// Shared by every member-list getter. The reply is a wrapper object whose Members property
        /// is returned; a reply that does not deserialize throws on that access and is logged,
        /// giving null. The timeout is the long 1,000,000 ms one.
        /// </summary>
        private Members getMembers(AuthenticatedConnection token, string endpoint)
        {
            Members members = null;

            try
            {
                var httpWebRequest = (HttpWebRequest)WebRequest.Create(endpoint);

                httpWebRequest.Method = "GET";
                httpWebRequest.Timeout = 1000000;

                if (token.Type == AuthenticatedConnection.TYPE.Windows)
                {
                    httpWebRequest.Credentials = CredentialCache.DefaultNetworkCredentials;
                }
                else
                {
                    httpWebRequest.Headers.Add("Authorization", "bearer " + token.Token);
                }

                var httpResponse = this.ThreadWebRequest(httpWebRequest, "Getting Dimension Members...");
                
                using (StreamReader streamReader = new StreamReader(httpResponse.GetResponseStream()))
                {
                    members = (JsonConvert.DeserializeObject<MemberResponse>(streamReader.ReadToEnd())).Members;
                }

                httpResponse.Close();
            }
            catch (Exception ex)
            {
                var eventLog = new EventLog("Application");

                eventLog.Source = "Application";
                eventLog.WriteEntry(ex.Message, EventLogEntryType.Error);
            }

            return members;
        }

        /// <summary>
        /// Fetches one subset for GetDimensionSubset or GetCubeSubsetSubset callers through
        /// ThreadWebRequest. Failures are logged here, and null is returned.
        /// </summary>
        private Subset getSubset(AuthenticatedConnection token, string endpoint)
        {
            Subset subset = null;

            try
            {
                var httpWebRequest = (HttpWebRequest)WebRequest.Create(endpoint);

                httpWebRequest.Method = "GET";

                if (token.Type == AuthenticatedConnection.TYPE.Windows)
                {
                    httpWebRequest.Credentials = CredentialCache.DefaultNetworkCredentials;
                }
                else
                {
                    httpWebRequest.Headers.Add("Authorization", "bearer " + token.Token);
                }

                var httpResponse = ThreadWebRequest(httpWebRequest, "Getting Subset...");

                using (StreamReader streamReader = new StreamReader(httpResponse.GetResponseStream()))
                {
                    subset = JsonConvert.DeserializeObject<Subset>(streamReader.ReadToEnd());
                }

                httpResponse.Close();
            }
            catch (Exception ex)
            {
                var eventLog = new EventLog("Application");

                eventLog.Source = "Application";
                eventLog.WriteEntry(ex.Message, EventLogEntryType.Error);
            }

            return subset;
        }

        /// <summary>
        /// Fetches a subset list for GetSubsets and GetCubeSubsets through ThreadWebRequest.
        /// Failures are logged here, and null is returned.
        /// </summary>
        private Subsets getSubsets(AuthenticatedConnection token, string endpoint)
        {
            Subsets subsets = null;

            try
            {
                var httpWebRequest = (HttpWebRequest)WebRequest.Create(endpoint);

                httpWebRequest.Method = "GET";

                if (token.Type == AuthenticatedConnection.TYPE.Windows)
                {
                    httpWebRequest.Credentials = CredentialCache.DefaultNetworkCredentials;
                }
                else
                {
                    httpWebRequest.Headers.Add("Authorization", "bearer " + token.Token);
                }

                var httpResponse = this.ThreadWebRequest(httpWebRequest, "Getting Subsets...");

                using (StreamReader streamReader = new StreamReader(httpResponse.GetResponseStream()))
                {
                    subsets = JsonConvert.DeserializeObject<Subsets>(streamReader.ReadToEnd());
                }

                httpResponse.Close();
            }
            catch (Exception ex)
            {
                var eventLog = new EventLog("Application");

                eventLog.Source = "Application";
                eventLog.WriteEntry(ex.Message, EventLogEntryType.Error);
            }

            return subsets;
        }

        /// <summary>
        /// Delegates to the cache's Clear. Later cached getters go back to the server for anything
        /// Clear removed.
        /// </summary>
        public void ClearMetadataCache()
        {
            _responseCache.Clear();
        }
    }
}
