using System.IO;
using System.Linq;
using Xunit;

/// <summary>Log in, register and the leaderboard, against the stand-in API server.</summary>
public class OnlineTests : PlayTest
{
    private static string Register(string name, string password = "secret123", string email = null)
    {
        email = email ?? name + "@mail.test";
        return Play.Lines("", "type RegUsername " + name, "type RegCtrlUsername " + name, "type RegEmail " + email,
            "type RegCtrlEmail " + email, "type RegPassword " + password, "type RegCtrlPassword " + password, "click RegisterMeInButton", "2*");
    }

    private static string Login(string name, string password) =>
        Play.Lines("type LoginField " + name, "type PasswordField " + password, "click LogMeInButton", "3*");

    [Fact]
    public void RightCredentialsLogInAndWrongOnesShowTheServerError()
    {
        string output = Play.Run(null, Register("ada") + "\n" + Login("ada", "secret123"));
        Assert.Contains("text ResponseText: Connected !", output);
        Assert.NotNull(UnityEngine.Object.FindObjectOfType<OnlineManager>().user.token);

        // A second start on the same server, where ada already exists, so only the wrong password
        // can explain the error text.
        output = Play.Run(null, Login("ada", "wrong4567"));
        Assert.Contains("text ResponseText: Invalid credentials.", output);
    }

    [Fact]
    public void RememberedLoginLogsInByItselfAtTheNextStart()
    {
        string output = Play.Run(null, Register("bob") + "\n" + Play.Lines("click RememberMeToggle") + "\n" + Login("bob", "secret123")
            + "\n" + Play.Lines("click SaveButton", "5*"));
        // Asserts only on the last frame, where the login field must hold the name and the
        // response must read connected.
        Assert.Contains("input LoginField: bob", output.Split("== frame").Last());
        Assert.Contains("text ResponseText: Connected !", output.Split("== frame").Last());
        // The saved options file may keep the name, but the password text must not appear in it.
        Assert.DoesNotContain("secret123", File.ReadAllText(SavingSystem.path));
    }

    [Theory]
    [InlineData("al", "al", "a@b.c", "a@b.c", "secret123", "secret123", "UserName must be more than 2 Characters")]
    [InlineData("carl", "karl", "a@b.c", "a@b.c", "secret123", "secret123", "Your username match not with the verification text field")]
    [InlineData("carl", "carl", "ab", "ab", "secret123", "secret123", "Email must be correct")]
    [InlineData("carl", "carl", "a@b.c", "a@b.d", "secret123", "secret123", "Your email match not with the verification text field")]
    [InlineData("carl", "carl", "a@b.c", "a@b.c", "short1", "short1", "Your Password is too short.")]
    [InlineData("carl", "carl", "a@b.c", "a@b.c", "secret123", "secret124", "Your Password match not with the verification")]
    [InlineData("carl", "carl", "a@b.c", "a@b.c", "secretpw1", "secretpw1", "Your Password must containt at least 6 characters and 2 digits.")]
    public void EachRegistrationRuleShowsItsMessageAndSendsNothing(string user, string ctrlUser, string mail, string ctrlMail, string pass, string ctrlPass, string message)
    {
        string output = Play.Run(null, Play.Lines("", "type RegUsername " + user, "type RegCtrlUsername " + ctrlUser, "type RegEmail " + mail,
            "type RegCtrlEmail " + ctrlMail, "type RegPassword " + pass, "type RegCtrlPassword " + ctrlPass, "click RegisterMeInButton", "2*"));
        Assert.Contains("text ResponseText: " + message, output);
        // A fresh start on the same server: the failed login shows that the invalid form created
        // no account.
        output = Play.Run(null, Login(user, pass));
        Assert.Contains("Invalid credentials.", output);
    }

    [Fact]
    public void AGoodFormCreatesTheAccountAndATakenNameShowsTheViolation()
    {
        string output = Play.Run(null, Register("dora"));
        Assert.Contains("text ResponseText: Pioupiou is linked to dora", output);
        // The second registration reaches the server that already holds dora, so it must show the
        // server's duplicate message.
        output = Play.Run(null, Register("dora"));
        Assert.Contains("text ResponseText: This value is already used.", output);
    }

    [Fact]
    public void TheLeaderboardListsTheLevelsScoresBestFirst()
    {
        Play.Run(null, Register("eve") + "\n" + Login("eve", "secret123"));
        OnlineManager online = UnityEngine.Object.FindObjectOfType<OnlineManager>();
        MainMenuOnline menu = UnityEngine.Object.FindObjectOfType<MainMenuOnline>();
        // The scores are posted straight through OnlineManager with the "Niveau 2" scene name, 300
        // before 900.
        online.PostScore(menu, 300, "Niveau 2");
        online.PostScore(menu, 900, "Niveau 2");
        string output = Play.More(Play.Lines("3*", "type LevelSelector Niveau_2", "show"));
        // The expected text lists 900 before 300, the reverse of the posting order, so the board
        // must be sorted and not just echoed.
        Assert.Contains("text HighscoreText: eve make 900 Points  / eve make 300 Points", output);
    }

    [Fact]
    public void TheScorePostedAtGameOverAndTheAccountAreStillThereAtTheNextStart()
    {
        // A file-backed server, so that data survives StopServer below. ServerFile stays set until
        // Dispose, so the next server reuses it.
        Play.ServerFile = Path.Combine(Directory.CreateTempSubdirectory().FullName, "api-server.json");
        Play.Run(null, Register("fay") + "\n" + Play.Lines("click RememberMeToggle") + "\n" + Login("fay", "secret123")
            + "\n" + Play.Lines("click SaveButton", "5*", "click PlayButton", "66*"));
        UnityEngine.Object.FindObjectOfType<GameController>().AddScore(450);
        // Adds score and then calls GameOver directly, so that GameOver is what sends the score,
        // to the level that PlayButton loaded.
        UnityEngine.Object.FindObjectOfType<PlayerStatistic>().GameOver();
        Assert.Contains("text ResponseText: Score saved Successfully", Play.More(Play.Lines("185*", "show")));

        // A new start of the game and of its server, on the same file.
        Play.StopServer();
        // keepOptions keeps the remembered login, so this start must log fay in without typing.
        // Piece 1 follows the Niveau_1 selection and piece 2 the Niveau_2 one.
        string[] shows = Play.Run(null, Play.Lines("3*", "type LevelSelector Niveau_1", "show", "type LevelSelector Niveau_2", "show"), keepOptions: true).Split("== frame");
        Assert.Contains("text ResponseText: Connected !", shows[1]);
        Assert.Contains("text HighscoreText: fay make 450 Points", shows[1]);
        // Niveau_2 has no scores, and its frame must print no highscore text at all.
        Assert.DoesNotContain("HighscoreText:", shows[2]);
    }
}
