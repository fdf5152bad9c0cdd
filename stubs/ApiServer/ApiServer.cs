// Stand-in for the game's web API server: in memory, loopback only.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Threading.Tasks;

namespace StandInServer
{
    // Users, tokens and scores live in memory; errors are Symfony-style {type,title,detail,violations}.
    public class ApiServer : IDisposable
    {
        const string ErrorType = "https://tools.ietf.org/html/rfc2616#section-10";

        class UserRecord { public int Id; public string Uuid, Username, Email, Password; }
        class ScoreRecord { public int Score; public UserRecord User; public string LevelName, GameVersion, CreatedAt; }

        readonly List<UserRecord> users = new List<UserRecord>();
        readonly List<ScoreRecord> scores = new List<ScoreRecord>();
        readonly Dictionary<string, UserRecord> tokens = new Dictionary<string, UserRecord>();
        readonly object gate = new object();
        static readonly JsonSerializerOptions Options = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
        HttpListener listener;
        Task loop;

        public string Url { get; private set; }

        // Listens on http://127.0.0.1:PORT/ (a free port) and answers on a background loop.
        public void Start()
        {
            if (listener != null) return;
            for (int attempt = 0; ; attempt++)
            {
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                int port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                HttpListener candidate = new HttpListener();
                candidate.Prefixes.Add("http://127.0.0.1:" + port + "/");
                try { candidate.Start(); }
                catch (HttpListenerException) when (attempt < 5) { candidate.Close(); continue; }
                listener = candidate;
                Url = "http://127.0.0.1:" + port;
                break;
            }
            HttpListener current = listener;
            loop = Task.Run(async () =>
            {
                while (current.IsListening)
                {
                    HttpListenerContext context;
                    try { context = await current.GetContextAsync(); }
                    catch (Exception) { break; }
                    try { Handle(context); }
                    catch (Exception e) { try { Reply(context, 500, Error("Internal Server Error", e.Message)); } catch (Exception) { } }
                }
            });
        }

        public void Stop()
        {
            if (listener == null) return;
            listener.Close();
            try { loop.Wait(2000); } catch (AggregateException) { }
            listener = null;
        }

        public void Dispose() { Stop(); }

        void Handle(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            string path = request.Url.AbsolutePath.TrimEnd('/');
            string route = request.HttpMethod + " " + path;
            JsonElement body = default;
            if (request.HttpMethod == "POST")
            {
                string text = new System.IO.StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd();
                try { using (JsonDocument document = JsonDocument.Parse(text)) body = document.RootElement.Clone(); }
                catch (JsonException) { Reply(context, 400, Error("An error occurred", "Syntax error")); return; }
            }
            lock (gate)
            {
                if (route == "POST /api/users") Register(context, body);
                else if (route == "POST /authentication_token") Authenticate(context, body);
                else if (route == "GET /api/users") FindUsers(context);
                else if (route == "POST /api/scores") PostScore(context, body);
                else if (route == "GET /api/scores") ListScores(context);
                else Reply(context, 404, Error("An error occurred", "Not Found"));
            }
        }

        void Register(HttpListenerContext context, JsonElement body)
        {
            string username = Text(body, "username"), password = Text(body, "password"), email = Text(body, "email");
            var violations = new List<(string, string)>();
            foreach (var (field, value) in new[] { ("username", username), ("password", password), ("email", email) })
                if (string.IsNullOrWhiteSpace(value)) violations.Add((field, "This value should not be blank."));
            if (!string.IsNullOrWhiteSpace(username) && users.Any(u => u.Username == username))
                violations.Add(("username", "This value is already used."));
            if (violations.Count > 0) { Reply(context, 422, Violations(violations)); return; }
            UserRecord user = new UserRecord { Id = users.Count + 1, Uuid = Guid.NewGuid().ToString(), Username = username, Email = email, Password = password };
            users.Add(user);
            Reply(context, 201, UserJson(user));
        }

        void Authenticate(HttpListenerContext context, JsonElement body)
        {
            string username = Text(body, "username"), password = Text(body, "password");
            UserRecord user = users.FirstOrDefault(u => u.Username == username && u.Password == password);
            if (user == null) { Reply(context, 401, Error("Unauthorized", "Invalid credentials.")); return; }
            string token = Guid.NewGuid().ToString("N") + Guid.NewGuid().ToString("N");
            tokens[token] = user;
            Reply(context, 200, new { token });
        }

        void FindUsers(HttpListenerContext context)
        {
            if (!Authorized(context)) return;
            string username = context.Request.QueryString["username"];
            Reply(context, 200, users.Where(u => username == null || u.Username == username).Select(UserJson).ToArray());
        }

        void PostScore(HttpListenerContext context, JsonElement body)
        {
            if (!Authorized(context)) return;
            string iri = Text(body, "user");
            UserRecord user = users.FirstOrDefault(u => "/api/users/" + u.Id == iri);
            if (user == null) { Reply(context, 422, Violations(new List<(string, string)> { ("user", "This value is not valid.") })); return; }
            int value = body.TryGetProperty("score", out JsonElement s) && s.ValueKind == JsonValueKind.Number ? s.GetInt32() : 0;
            ScoreRecord score = new ScoreRecord
            {
                Score = value, User = user, LevelName = Text(body, "levelName"), GameVersion = Text(body, "gameVersion"),
                CreatedAt = DateTimeOffset.UtcNow.ToString("yyyy-MM-dd'T'HH:mm:sszzz")
            };
            scores.Add(score);
            Reply(context, 201, ScoreJson(score));
        }

        void ListScores(HttpListenerContext context)
        {
            string level = context.Request.QueryString["levelName"];
            Reply(context, 200, scores.Where(s => level == null || s.LevelName == level).OrderByDescending(s => s.Score).Select(ScoreJson).ToArray());
        }

        // A valid "Authorization: Bearer <token>" header, else a 401 answer.
        bool Authorized(HttpListenerContext context)
        {
            string header = context.Request.Headers["Authorization"];
            if (header == null || !header.StartsWith("Bearer ")) { Reply(context, 401, Error("Unauthorized", "JWT Token not found")); return false; }
            if (!tokens.ContainsKey(header.Substring(7).Trim())) { Reply(context, 401, Error("Unauthorized", "Invalid JWT Token")); return false; }
            return true;
        }

        static string Text(JsonElement body, string name)
        {
            return body.ValueKind == JsonValueKind.Object && body.TryGetProperty(name, out JsonElement v) && v.ValueKind == JsonValueKind.String ? v.GetString() : null;
        }

        static object UserJson(UserRecord u)
        {
            return new { id = u.Id, uuid = u.Uuid, username = u.Username, email = u.Email, roles = new[] { "ROLE_USER" } };
        }

        static object ScoreJson(ScoreRecord s)
        {
            return new { score = s.Score, user = UserJson(s.User), userUri = "/api/users/" + s.User.Id, levelName = s.LevelName, gameVersion = s.GameVersion, createdAt = s.CreatedAt };
        }

        static object Error(string title, string detail)
        {
            return new { type = ErrorType, title, detail, violations = new object[0] };
        }

        static object Violations(List<(string path, string message)> list)
        {
            return new
            {
                type = ErrorType, title = "An error occurred",
                detail = string.Join("\n", list.Select(v => v.path + ": " + v.message)),
                violations = list.Select(v => new { propertyPath = v.path, message = v.message }).ToArray()
            };
        }

        static void Reply(HttpListenerContext context, int status, object json)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(JsonSerializer.Serialize(json, Options));
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }
}
