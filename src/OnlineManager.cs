/*
 * Talks to the online API for login, registration and leaderboard scores. Each public entry point
 * starts a coroutine, or for the leaderboard waits in place, that builds its request with
 * NewRequest and sends it. The outcome is reported through Respond or RespondError, which store
 * the text and colour and pass them to the calling behaviour if it still exists. Login runs in two
 * steps: a token is obtained from the credentials unless one is supplied, then the account is
 * looked up by username with that token and copied into user. PostScore reads user.id and
 * user.token, so it depends on a login having finished first.
 */
using System;
using System.Collections;
using System.Text;
using System.Threading;
using UnityEngine;
using UnityEngine.Networking;

/*
* Class permettant de communiquer avec l'API en ligne : connexion, inscription et scores
*/
public class OnlineManager : MonoBehaviour
{
    /// <summary>
    /// Base of every request path; NewRequest trims a trailing slash, so a base with or without one
    /// gives the same URLs.
    /// </summary>
    public string apiUrl = "http://localhost:8000";
    public User user = new User();
    /// <summary>
    /// Replaced by each HighScoresByLevelName call; it becomes an empty array, not null, on timeout
    /// or error.
    /// </summary>
    public Score[] highScores = new Score[0];
    /// <summary>
    /// Last message given through Respond, kept even when the caller is gone.
    /// </summary>
    public string responseText;
    public Color responseColor;
    // Seconds HighScoresByLevelName waits for the leaderboard
    public float highScoresTimeout = 5f;

    /// <summary>
    /// JsonUtility turns these fields into the body of the token request, so the field names are
    /// the JSON keys.
    /// </summary>
    [Serializable]
    private class Credentials
    {
        public string username;
        public string password;
    }

    /// <summary>
    /// Only token is read from the answer; JsonUtility ignores any other fields.
    /// </summary>
    [Serializable]
    private class TokenResponse
    {
        public string token;
    }

    // A remembered token skips the credentials
    public void requestToken(AbstractOnlineMonobehaviour caller, string username, string password, string token = null)
    {
        // With a token given, the password is not used, but username is still needed to look up
        // the account.
        StartCoroutine(RequestTokenRoutine(caller, username, password, token));
    }

    public void PostRegisterationDatas(AbstractOnlineMonobehaviour caller, string username, string password, string email)
    {
        StartCoroutine(RegisterRoutine(caller, username, password, email));
    }

    public void PostScore(AbstractOnlineMonobehaviour caller, int score, string levelName)
    {
        StartCoroutine(PostScoreRoutine(caller, score, levelName));
    }

    /// <summary>
    /// Waits for the answer before returning: the caller reads highScores on its next line.
    /// </summary>
    public void HighScoresByLevelName(AbstractOnlineMonobehaviour caller, string levelName)
    {
        // The level name is escaped so spaces or '&' cannot break the query, and a null name is
        // sent as an empty one.
        UnityWebRequest request = NewRequest("GET", "/api/scores?levelName=" + Uri.EscapeDataString(levelName ?? ""), null, null);
        request.SendWebRequest();
        System.Diagnostics.Stopwatch watch = System.Diagnostics.Stopwatch.StartNew();
        // Polls about every millisecond until the answer is in or highScoresTimeout seconds pass;
        // with the default of 5 the call can block for up to 5 s.
        while (!request.isDone && watch.Elapsed.TotalSeconds < highScoresTimeout)
        {
            Thread.Sleep(1);
        }
        if (!request.isDone)
        {
            highScores = new Score[0];
            Respond(caller, "Request timeout", Color.red);
        }
        else if (request.result != UnityWebRequest.Result.Success)
        {
            highScores = new Score[0];
            RespondError(caller, request);
        }
        else
        {
            // A null parse result becomes an empty array, so readers can always loop over
            // highScores.
            highScores = JsonHelper.FromJson<Score>(JsonHelper.fixJson(request.downloadHandler.text)) ?? new Score[0];
        }
        request.Dispose();
    }

    IEnumerator RequestTokenRoutine(AbstractOnlineMonobehaviour caller, string username, string password, string token)
    {
        UnityWebRequest request;
        // A credentials login first POSTs them; on failure the error is reported and the routine
        // ends without touching user.
        if (token == null)
        {
            Credentials credentials = new Credentials();
            credentials.username = username;
            credentials.password = password;
            request = NewRequest("POST", "/authentication_token", credentials, null);
            yield return request.SendWebRequest();
            if (request.result != UnityWebRequest.Result.Success)
            {
                RespondError(caller, request);
                request.Dispose();
                yield break;
            }
            // If the body has no token field this is null, and the lookup below then goes out
            // without an Authorization header.
            token = JsonUtility.FromJson<TokenResponse>(request.downloadHandler.text).token;
            request.Dispose();
        }

        // The token gives access to the account's datas (id, uuid, roles)
        request = NewRequest("GET", "/api/users?username=" + Uri.EscapeDataString(username), null, token);
        yield return request.SendWebRequest();
        if (request.result != UnityWebRequest.Result.Success)
        {
            RespondError(caller, request);
            request.Dispose();
            yield break;
        }
        User[] found = JsonHelper.FromJson<User>(JsonHelper.fixJson(request.downloadHandler.text)) ?? new User[0];
        request.Dispose();
        // Every account whose username matches exactly is copied, so with several matches the last
        // one wins; with none, id, uuid, roles and email keep their earlier values while username
        // and token below are still set.
        foreach (User account in found)
        {
            if (account.username == username)
            {
                user.id = account.id;
                user.uuid = account.uuid;
                user.roles = account.roles;
                user.email = account.email;
            }
        }
        user.username = username;
        user.token = token;
        // "Se souvenir de moi" garde le jeton, jamais le mot de passe
        if (OptionManager.instance.rememberMe)
        {
            OptionManager.instance.token = token;
        }
        // Reported only after user is filled, so a caller reacting to the message can already read
        // it.
        Respond(caller, OptionManager.instance.Translation("loggedIn"), Color.green);
    }

    IEnumerator RegisterRoutine(AbstractOnlineMonobehaviour caller, string username, string password, string email)
    {
        // Registration sends no token and does not log in: user stays as it was.
        UserPost userPost = new UserPost();
        userPost.username = username;
        userPost.password = password;
        userPost.email = email;
        UnityWebRequest request = NewRequest("POST", "/api/users", userPost, null);
        yield return request.SendWebRequest();
        if (request.result != UnityWebRequest.Result.Success)
        {
            RespondError(caller, request);
        }
        else
        {
            Respond(caller, OptionManager.instance.Translation("loggedSuccessfully") + username, Color.green);
        }
        request.Dispose();
    }

    IEnumerator PostScoreRoutine(AbstractOnlineMonobehaviour caller, int score, string levelName)
    {
        ScorePost scorePost = new ScorePost();
        scorePost.score = score;
        // The account is sent as a path built from user.id; the server is given no other identity
        // than this and the bearer token.
        scorePost.user = "/api/users/" + user.id;
        scorePost.levelName = levelName;
        // Tags the score with the build's version string.
        scorePost.gameVersion = Application.version;
        UnityWebRequest request = NewRequest("POST", "/api/scores", scorePost, user.token);
        yield return request.SendWebRequest();
        if (request.result != UnityWebRequest.Result.Success)
        {
            RespondError(caller, request);
        }
        else
        {
            Respond(caller, OptionManager.instance.Translation("highScoreSaved"), Color.green);
        }
        request.Dispose();
    }

    UnityWebRequest NewRequest(string method, string path, object body, string token)
    {
        // Every path starts with '/', so trimming the base's trailing slash avoids a double slash.
        UnityWebRequest request = new UnityWebRequest(apiUrl.TrimEnd('/') + path, method);
        // Set on every request so the parsers and RespondError can read the body, error bodies
        // included.
        request.downloadHandler = new DownloadHandlerBuffer();
        if (body != null)
        {
            // JsonUtility serialises only public fields of [Serializable] types, which is why the
            // body classes hold fields rather than properties.
            request.uploadHandler = new UploadHandlerRaw(Encoding.UTF8.GetBytes(JsonUtility.ToJson(body)));
            request.SetRequestHeader("Content-Type", "application/json");
        }
        if (token != null)
        {
            request.SetRequestHeader("Authorization", "Bearer " + token);
        }
        return request;
    }

    /// <summary>
    /// Error message of a failed request: the violations, else the detail, else the request's error.
    /// </summary>
    void RespondError(AbstractOnlineMonobehaviour caller, UnityWebRequest request)
    {
        // Fallback: the error text of Unity's request, kept when the body gives nothing better.
        string message = request.error;
        ApiPlatformOnlineErrorHandler error = null;
        try
        {
            string body = request.downloadHandler != null ? request.downloadHandler.text : null;
            if (!string.IsNullOrEmpty(body))
            {
                // JsonUtility throws on text that is not JSON; the catch below keeps the fallback.
                error = JsonUtility.FromJson<ApiPlatformOnlineErrorHandler>(body);
            }
        }
        catch (Exception)
        {
            // Not a JSON body (server down, proxy page...) : the request's error is kept
        }
        // Violations win over detail: each message goes on its own line, so two violations give a
        // two-line message.
        if (error != null && error.violations != null && error.violations.Length > 0)
        {
            string[] messages = new string[error.violations.Length];
            for (int i = 0; i < messages.Length; i++)
            {
                messages[i] = error.violations[i].message;
            }
            message = string.Join("\n", messages);
        }
        else if (error != null && !string.IsNullOrEmpty(error.detail))
        {
            message = error.detail;
        }
        Respond(caller, message, Color.red);
    }

    void Respond(AbstractOnlineMonobehaviour caller, string text, Color color)
    {
        responseText = text;
        responseColor = color;
        // The caller may be gone with its scene while the request was running
        if (caller != null)
        {
            caller.UpdateOnlineResponseText(text, color);
        }
    }
}
