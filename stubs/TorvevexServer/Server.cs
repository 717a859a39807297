// Stand-in for the Torvevex Web API (the OLAP server that TorvevexServices calls): HttpListener on
// http://127.0.0.1:PORT/api, serving the endpoints of the client over the in-memory Store.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using LorlaTra.Models;
using Newtonsoft.Json;

namespace TorvevexServer
{
    public class Server : IDisposable
    {
        readonly Store store;
        HttpListener listener;

        public string Url { get; private set; }

        /// <summary>Milliseconds that each request waits before it is answered, as a busy server would.</summary>
        public int Delay { get; set; }

        public Server(string dataFile)
        {
            store = new Store(dataFile);
        }

        public static string DefaultDataFile
        {
            get { return Path.Combine(Path.GetDirectoryName(new Uri(typeof(Server).Assembly.CodeBase).LocalPath), "TorvevexData.json"); }
        }

        public string Start(int port)
        {
            listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/api/");
            listener.Start();
            Url = "http://127.0.0.1:" + port + "/api";
            var thread = new Thread(Listen) { IsBackground = true };
            thread.Start(listener);
            return Url;
        }

        void Listen(object state)
        {
            var l = (HttpListener)state;
            while (l.IsListening)
            {
                HttpListenerContext context;
                try { context = l.GetContext(); }
                catch (Exception) { return; }
                ThreadPool.QueueUserWorkItem(_ => Handle(context));
            }
        }

        public void Dispose()
        {
            if (listener != null) listener.Close();
            listener = null;
        }

        // Tokens name their user, so that a token stays good after a restart.
        public static string TokenFor(string user) { return Convert.ToBase64String(Encoding.UTF8.GetBytes(user)); }

        static string UserOfToken(string token)
        {
            try { return Encoding.UTF8.GetString(Convert.FromBase64String(token)); }
            catch (FormatException) { return null; }
        }

        void Handle(HttpListenerContext context)
        {
            var request = context.Request;
            int status = 200;
            object result;
            var headers = new Dictionary<string, string>();
            try
            {
                // Split the raw path first, then decode each segment; "//" collapses.
                var path = request.RawUrl.Split('?')[0].Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries).Select(Uri.UnescapeDataString).ToList();
                if (path.Count > 0 && path[0] == "api") path.RemoveAt(0);
                string body;
                using (var reader = new StreamReader(request.InputStream, Encoding.UTF8)) body = reader.ReadToEnd();
                Thread.Sleep(Delay);
                lock (store) result = Route(request, path, body, headers);
            }
            catch (ServerException e)
            {
                status = e.Status;
                result = new ApiBaseResponse { Success = false, ErrorData = e.Message };
            }
            catch (JsonException e)
            {
                status = 400;
                result = new ApiBaseResponse { Success = false, ErrorData = e.Message };
            }
            catch (Exception e)
            {
                status = 500;
                result = new ApiBaseResponse { Success = false, ErrorData = e.ToString() };
            }
            try
            {
                var bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(result));
                context.Response.StatusCode = status;
                context.Response.ContentType = "application/json; charset=utf-8";
                foreach (var h in headers) context.Response.Headers[h.Key] = h.Value;
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
            catch (Exception) { }
        }

        static ServerException NoRoute(HttpListenerRequest request)
        {
            return new ServerException(404, "No endpoint " + request.HttpMethod + " " + request.RawUrl);
        }

        /// <summary>The user a request acts as: the one its bearer token names, or for a request without an
        /// Authorization header (Windows mode) the database's Windows user.</summary>
        UserData Caller(HttpListenerRequest request, DatabaseData db)
        {
            var auth = request.Headers["Authorization"];
            string name;
            if (string.IsNullOrEmpty(auth)) name = db?.WindowsUser;
            else
            {
                var parts = auth.Split(new[] { ' ' }, 2);
                name = parts.Length == 2 && parts[0].Equals("bearer", StringComparison.OrdinalIgnoreCase) ? UserOfToken(parts[1].Trim()) : null;
            }
            return (name == null ? null : store.FindUser(name)) ?? throw new ServerException(401, "Not authenticated");
        }

        static T Read<T>(string body)
        {
            return JsonConvert.DeserializeObject<T>(body) ?? throw new ServerException(400, "A " + typeof(T).Name + " body is required");
        }

        static Dictionary<string, string> Form(string body)
        {
            var form = HttpUtility.ParseQueryString(body);
            return form.AllKeys.Where(k => k != null).ToDictionary(k => k, k => form[k]);
        }

        object Route(HttpListenerRequest request, List<string> p, string body, Dictionary<string, string> headers)
        {
            string method = request.HttpMethod;
            int n = p.Count;
            bool get = method == "GET", post = method == "POST", put = method == "PUT";

            if (n >= 1 && p[0] == "login")
            {
                var form = n == 2 ? Form(body) : null;
                if (post && n == 2 && p[1] == "oauth") return Login(form);
                if (post && n == 2 && p[1] == "winauth")
                {
                    var db = form.TryGetValue("database", out var name) ? store.Database(name) : throw new ServerException(400, "No database");
                    CheckCustomer(form);
                    if (db.WindowsUser == null || store.FindUser(db.WindowsUser) == null) throw new ServerException(401, "Windows logins are not enabled for " + db.Name);
                    headers["Persistent-Auth"] = "true";
                    return "Success";
                }
                if (post && n == 3 && p[1] == "password") return ChangePassword(request, store.Database(p[2]), Read<Password>(body));
                throw NoRoute(request);
            }
            if (n < 1 || p[0] != "databases") throw NoRoute(request);
            // databases: all of them; databases/CUSTOMER: all of them for this customer, none for another
            if (n <= 2 && get)
            {
                var list = new Databases();
                if (n == 1 || string.Equals(p[1], store.Data.Customer, StringComparison.OrdinalIgnoreCase)) list.AddRange(store.Data.Databases.Select(x => new Database { Name = x.Name }));
                return list;
            }

            var database = store.Database(p[1]);
            var user = Caller(request, database);
            if (n == 3 && get && p[2] == "user") return new User { UserName = user.UserName, FirstName = user.FirstName, LastName = user.LastName, Description = user.Description };
            if (n >= 3 && p[2] == "dimensions") return DimensionRoute(request, database, null, p.Skip(3).ToList(), body);
            if (n >= 3 && p[2] == "cubes")
            {
                if (n == 3 && get) return new Cubes().Also(c => c.AddRange(database.Cubes.Select(x => new Cube { Name = x.Name })));
                if (n == 4 && post && p[3] == "create") return store.CreateCube(database, Read<NewCube>(body));
                if (n < 5) throw NoRoute(request);
                var cube = Store.Cube(database, p[3]);
                if (p[4] == "dimensions") return DimensionRoute(request, database, cube, p.Skip(5).ToList(), body);
                if (n == 5 && p[4] == "value" && (post || put)) return Cell(database, cube, Read<Point>(body), put);
                if (n == 5 && p[4] == "values" && (post || put))
                {
                    var points = Read<Points>(body);
                    if (put) foreach (var point in points) store.LeafKey(database, cube, store.PointMembers(database, cube, point));
                    return new ReadWriteResponses().Also(r => r.AddRange(points.Select(point => Cell(database, cube, point, put))));
                }
                if (n == 5 && post && p[4] == "slice") return store.Slice(database, cube, Read<SliceRequest>(body));
                if (n == 5 && get && p[4] == "slices") return new Slices().Also(s => s.AddRange(cube.Slices));
                if (n == 7 && post && p[4] == "slices" && p[6] == "save")
                {
                    store.SaveSlice(cube, p[5], Read<Slice>(body));
                    return new SaveSliceResponse { Code = 0, Success = true, Description = "Saved" };
                }
            }
            throw NoRoute(request);
        }

        object DimensionRoute(HttpListenerRequest request, DatabaseData db, CubeData cube, List<string> p, string body)
        {
            string method = request.HttpMethod;
            int n = p.Count;
            bool get = method == "GET", post = method == "POST", delete = method == "DELETE";
            if (n == 0 && get)
            {
                var dims = new Dimensions();
                dims.AddRange((cube == null ? db.Dimensions : cube.Dimensions.Select(d => Store.Dimension(db, d))).Select(store.ToDimension));
                return dims;
            }
            var dim = cube == null ? Store.Dimension(db, p[0]) : Store.CubeDimension(db, cube, p[0]);
            string what = n > 1 ? p[1] : null;
            if (n == 2 && get && what == "uniquemembers") return new MemberResponse { Name = dim.Name, Members = store.ToMembers(dim, dim.Members), Success = true };
            if (n == 2 && get && what == "memberlist") return new MemberResponse { Name = dim.Name, Members = store.HierarchyOrder(dim, dim.Hierarchy, true), Success = true };
            if (n == 2 && get && what == "memberhierarchy") return new MemberResponse { Name = dim.Name, Members = store.HierarchyOrder(dim, dim.Hierarchy, false), Success = true };
            if (n == 3 && get && what == "alternatememberhierarchy")
            {
                var alt = dim.AlternateHierarchies.FirstOrDefault(h => string.Equals(h.Key, p[2], StringComparison.OrdinalIgnoreCase));
                if (alt.Key == null) throw new ServerException(404, "Hierarchy '" + p[2] + "' not found");
                return new MemberResponse { Name = alt.Key, Members = store.HierarchyOrder(dim, alt.Value, false), Success = true };
            }
            if (n == 2 && get && what == "sourcememberlist")
            {
                var members = store.ToMembers(dim, dim.Members);
                foreach (var m in members) m.Type = m.Type == Member.MEMBERTYPE.AGGREGATE ? Member.MEMBERTYPE.SOURCEAGGREGATE : Member.MEMBERTYPE.SOURCEDETAIL;
                return new MemberResponse { Name = dim.Name, Members = members, Success = true };
            }
            if (n == 2 && post && what == "hierarchy")
            {
                var form = Form(body);
                return store.Hierarchy(dim, form.TryGetValue("filter", out var filter) ? filter : null);
            }
            if (n == 3 && post && what == "hierarchy" && p[2] == "add") { store.AddLink(dim, Read<HierarchyMember>(body)); return true; }
            if (n == 2 && delete && what == "hierarchy") { store.DeleteLink(dim, Read<HierarchyMember>(body)); return true; }
            if (n == 3 && post && what == "members" && p[2] == "add") { store.AddMember(dim, Read<UpdateMember>(body)); return true; }
            if (n == 4 && post && what == "members" && p[3] == "update") { store.RenameMember(db, dim, p[2], Read<UpdateMember>(body)); return true; }
            if (n == 3 && delete && what == "members") { store.DeleteMember(db, dim, p[2]); return true; }
            if (n == 2 && post && what == "save")
            {
                store.SaveDimension(dim, Read<SaveDimensionRequest>(body));
                return new SaveDimensionResponse { Code = 0, Success = true, Description = "Saved" };
            }
            if (n == 4 && post && what == "hierarchies" && p[3] == "save")
            {
                store.SaveHierarchy(dim, p[2], Read<SaveHierarchyRequest>(body));
                return new SaveHierarchyResponse { Code = 0, Success = true, Description = "Saved" };
            }
            if (n == 2 && get && what == "subsets") return store.Subsets(dim);
            if (n == 3 && get && what == "subsets") return store.Subset(dim, p[2]);
            if (n == 2 && post && what == "subsetmembers") return store.ToMembers(dim, store.Resolve(dim, Read<Subset>(body)));
            throw NoRoute(request);
        }

        ReadWriteResponse Cell(DatabaseData db, CubeData cube, Point point, bool write)
        {
            var members = store.PointMembers(db, cube, point);
            if (write) store.Write(cube, store.LeafKey(db, cube, members), point.Value);
            return new ReadWriteResponse { Value = store.Value(db, cube, members, out bool any) };
        }

        void CheckCustomer(Dictionary<string, string> form)
        {
            if (form.TryGetValue("customer", out var customer) && !string.IsNullOrEmpty(customer) && !string.Equals(customer, store.Data.Customer, StringComparison.OrdinalIgnoreCase))
                throw new ServerException(400, "Unknown customer " + customer);
        }

        object Login(Dictionary<string, string> form)
        {
            form.TryGetValue("grant_type", out var grant);
            if (grant != "password") throw new ServerException(400, "unsupported_grant_type");
            store.Database(form.TryGetValue("database", out var db) ? db : "");
            CheckCustomer(form);
            form.TryGetValue("username", out var name);
            form.TryGetValue("password", out var password);
            var user = store.FindUser(name);
            if (user == null || user.Password != password) throw new ServerException(400, "invalid_grant: wrong user name or password");
            return new TokenResponse { AccessToken = TokenFor(user.UserName), Type = "bearer", Expiry = 86400, Success = true };
        }

        ChangePasswordResponse ChangePassword(HttpListenerRequest request, DatabaseData db, Password password)
        {
            UserData user;
            try { user = Caller(request, db); }
            catch (ServerException) { return new ChangePasswordResponse { Code = (int)ChangePasswordResponse.PASSWORDERRORS.BADUSER, Description = "Unknown user" }; }
            if (user.Password != password.OldPassword)
                return new ChangePasswordResponse { Code = (int)ChangePasswordResponse.PASSWORDERRORS.AUTHENTICATIONFAILED, Description = "The old password is wrong" };
            if (string.IsNullOrEmpty(password.NewPassword) || password.NewPassword != password.VerifyPassword)
                return new ChangePasswordResponse { Code = (int)ChangePasswordResponse.PASSWORDERRORS.INVALIDPASSWORD, Description = "The new passwords are empty or differ" };
            user.Password = password.NewPassword;
            return new ChangePasswordResponse { Code = 0, Success = true, Description = "Password changed" };
        }
    }

    static class Extensions
    {
        public static T Also<T>(this T value, Action<T> action) { action(value); return value; }
    }
}
