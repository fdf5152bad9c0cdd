// Stand-in for the game's web API server: in memory, kept in a JSON file when one is given, loopback only.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

namespace StandInServer
{
    // Users, tokens and scores live in memory, read from the file (if any) at start and written to it after
    // each change; errors are Symfony-style {type,title,detail,violations}.
    public class ApiServer : IDisposable
    {
        const string ErrorType = "https://tools.ietf.org/html/rfc2616#section-10";
        static readonly JsonSerializerOptions FileFormat = new JsonSerializerOptions { IncludeFields = true, WriteIndented = true };

        class UserRecord { public int Id; public string Uuid, Username, Email, Password; }
        class ScoreRecord { public int Score, UserId; public string LevelName, GameVersion; }
        // What the file holds: the users with their passwords, the scores, and the tokens given (token -> user id).
        class Data
        {
            public List<UserRecord> Users = new List<UserRecord>();
            public List<ScoreRecord> Scores = new List<ScoreRecord>();
            public Dictionary<string, int> Tokens = new Dictionary<string, int>();
        }

        Data data = new Data();
        readonly string file;
        readonly HttpListener listener = new HttpListener();

        public string Url { get; private set; }

        // file: where the server keeps its data between starts; null keeps it in memory only.
        public ApiServer(string file = null)
        {
            this.file = file;
        }

        // Listens on http://127.0.0.1:PORT/ (a free port) and answers one request at a time on a background loop.
        public void Start()
        {
            if (file != null && File.Exists(file)) data = JsonSerializer.Deserialize<Data>(File.ReadAllText(file), FileFormat);
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            listener.Prefixes.Add(Url + "/");
            listener.Start();
            Task.Run(async () => { while (true) Handle(await listener.GetContextAsync()); });
        }

        public void Stop() { listener.Close(); }

        public void Dispose() { Stop(); }

        void Handle(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            string route = request.HttpMethod + " " + request.Url.AbsolutePath;
            JsonElement body = default;
            if (request.HttpMethod == "POST")
                body = JsonDocument.Parse(new System.IO.StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd()).RootElement;
            string username = Text(body, "username");
            if ((route == "GET /api/users" || route == "POST /api/scores") && !Authorized(context)) return;
            if (route == "POST /api/users")
            {
                if (data.Users.Any(u => u.Username == username)) { Reply(context, 422, Violation("username", "This value is already used.")); return; }
                UserRecord user = new UserRecord { Id = data.Users.Count + 1, Uuid = Guid.NewGuid().ToString(), Username = username, Email = Text(body, "email"), Password = Text(body, "password") };
                data.Users.Add(user);
                Save();
                Reply(context, 201, UserJson(user));
            }
            else if (route == "POST /authentication_token")
            {
                UserRecord user = data.Users.FirstOrDefault(u => u.Username == username && u.Password == Text(body, "password"));
                if (user == null) { Reply(context, 401, Error("Unauthorized", "Invalid credentials.")); return; }
                string token = Guid.NewGuid().ToString("N") + Guid.NewGuid().ToString("N");
                data.Tokens[token] = user.Id;
                Save();
                Reply(context, 200, new { token });
            }
            else if (route == "GET /api/users")
            {
                string name = request.QueryString["username"];
                Reply(context, 200, data.Users.Where(u => u.Username == name).Select(UserJson).ToArray());
            }
            else if (route == "POST /api/scores")
            {
                ScoreRecord score = new ScoreRecord
                {
                    Score = body.GetProperty("score").GetInt32(), UserId = data.Users.First(u => "/api/users/" + u.Id == Text(body, "user")).Id,
                    LevelName = Text(body, "levelName"), GameVersion = Text(body, "gameVersion")
                };
                data.Scores.Add(score);
                Save();
                Reply(context, 201, ScoreJson(score));
            }
            else if (route == "GET /api/scores")
            {
                string level = request.QueryString["levelName"];
                Reply(context, 200, data.Scores.Where(s => s.LevelName == level).OrderByDescending(s => s.Score).Select(ScoreJson).ToArray());
            }
        }

        // A valid "Authorization: Bearer <token>" header, else a 401 answer.
        bool Authorized(HttpListenerContext context)
        {
            string token = context.Request.Headers["Authorization"]?.Replace("Bearer ", "");
            if (token != null && data.Tokens.ContainsKey(token)) return true;
            Reply(context, 401, Error("Unauthorized", "JWT Token not found"));
            return false;
        }

        void Save()
        {
            if (file != null) File.WriteAllText(file, JsonSerializer.Serialize(data, FileFormat));
        }

        static string Text(JsonElement body, string name) =>
            body.ValueKind == JsonValueKind.Object && body.TryGetProperty(name, out JsonElement v) ? v.GetString() : null;

        static object UserJson(UserRecord u) => new { id = u.Id, uuid = u.Uuid, username = u.Username, email = u.Email, roles = new[] { "ROLE_USER" } };

        object ScoreJson(ScoreRecord s) =>
            new { score = s.Score, user = UserJson(data.Users.First(u => u.Id == s.UserId)), userUri = "/api/users/" + s.UserId, levelName = s.LevelName, gameVersion = s.GameVersion };

        static object Error(string title, string detail) => new { type = ErrorType, title, detail, violations = new object[0] };

        static object Violation(string path, string message) => new
        {
            type = ErrorType, title = "An error occurred", detail = path + ": " + message,
            violations = new[] { new { propertyPath = path, message } }
        };

        static void Reply(HttpListenerContext context, int status, object json)
        {
            byte[] bytes = JsonSerializer.SerializeToUtf8Bytes(json);
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json; charset=utf-8";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }
}
