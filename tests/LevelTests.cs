/*
 * Drives the level through the menu with scripted input and checks what the run prints and what
 * its objects hold: first one test per job, then one per gameplay rule. Each test begins with Fly,
 * which returns the run's text output. Play.More then continues the same run, so each assert sees
 * the state left by all earlier steps. The static helpers find live objects by type or name, so
 * they give null, or throw in Text, once an object is gone. Count searches output by line prefix,
 * and Shows cuts it at each frame marker so a test can read one show step at a time.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The level "Niveau 1" played from the main menu, then the rules its play rests on.</summary>
public class LevelTests : PlayTest
{
    // ---- helpers ----

    /// <summary>Starts at the level (sent to the menu first), presses Play, then plays the lines in the level.</summary>
    private static string Fly(params string[] lines) =>
        Play.Run("Niveau 1", Play.Lines(new[] { "", "click PlayButton", "66*" }.Concat(lines).ToArray()));

    /// <summary>
    /// Gives null once the ship is destroyed, which J14 checks after the death; every other use
    /// assumes the ship is alive.
    /// </summary>
    private static PlayerStatistic Ship => Object.FindObjectOfType<PlayerStatistic>();
    private static GameController Game => Object.FindObjectOfType<GameController>();
    /// <summary>
    /// GameObject.Find gives null when no object is named Meteor, and the ?. turns that into a null
    /// Target, which J13 counts as a kill.
    /// </summary>
    private static MeteorEnemy Target => GameObject.Find("Meteor")?.GetComponent<MeteorEnemy>();
    /// <summary>
    /// Assumes the named object exists and carries a TMP_Text; a missing one throws a
    /// NullReferenceException rather than failing an assert.
    /// </summary>
    private static string Text(string name) => GameObject.Find(name).GetComponent<TMP_Text>().text;
    private static string Translated(string key) => OptionManager.instance.Translation(key);
    /// <summary>
    /// Counts lines that begin with the prefix, so three "sprite Seed(Clone)" lines in one show
    /// block give 3.
    /// </summary>
    private static int Count(string output, string line) => output.Split('\n').Count(l => l.StartsWith(line));
    /// <summary>
    /// Skip(1) drops the text before the first marker, so element i runs from the (i+1)th "==
    /// frame" marker to the next one, and tests index it in the order of their show steps.
    /// </summary>
    private static string[] Shows(string output) => output.Split("== frame").Skip(1).ToArray();

    /// <summary>Drops a weapon of the crate's kind under the ship and holds the left equip key over it.</summary>
    private static WeaponScript Give(GameObject prefab, string key = "q", int frames = 40)
    {
        // Placing the weapon at the ship's own position lets the held key pick it up at once, with
        // no flying needed.
        GameObject weapon = Object.Instantiate(prefab, Ship.transform.position, Quaternion.identity);
        Play.More(frames + "*" + key);
        return weapon.GetComponent<WeaponScript>();
    }

    // ---- one test per job ----

    [Fact]
    public void J8_KeysFlyTheShipInsideTheScreenAndSpaceFiresSeedsAtTheNextFireRate()
    {
        string output = Fly("13*s", "40*space", "show");
        // nextFire 0.25 s: shots at frames 0, 16 and 32.
        Assert.Equal(3, Count(Shows(output)[0], "sprite Seed(Clone)"));
        // The 13 frames of s have moved the ship down into this band.
        Assert.InRange(Ship.transform.position.y, -10.5f, -9);

        Play.More("150*d");
        float right = Camera.main.ViewportToWorldPoint(new Vector3(1, 0, Level.Depth)).x;
        // The ship is held 5 units inside the right edge of the view at the level depth. The upper
        // bound allows one physics step of overshoot at speed 45: with a 0.02 s step that is 0.9
        // units, plus 0.01 for rounding.
        Assert.InRange(Ship.transform.position.x, right - 5.01f, right - 5 + 45 * Time.fixedDeltaTime + 0.01f);
        // Only the edge being touched lights up; the opposite boundary keeps alpha 0.
        Assert.True(GameObject.Find("BoundaryRight").GetComponent<Image>().color.a > 0);
        Assert.Equal(0, GameObject.Find("BoundaryLeft").GetComponent<Image>().color.a);
    }

    [Fact]
    public void J9_SeedsHurtFlashAndKillTheMeteorWhichSplitsWhileTheShootersFire()
    {
        // The first seed leaves after nextFire and reaches the meteor about 34 frames later.
        string output = Fly("55*space", "show");
        MeteorEnemy meteor = Target;
        // One seed has landed: its popup shows 2, the health bar reads the 4 that remain, and the
        // score grows by the 2 damage dealt.
        Assert.Equal(4, meteor.currentHp);
        Assert.Contains("text PopDmg(Clone): 2", output);
        Assert.Contains("slider HealthBar(Clone): 4", output);
        Assert.Equal(2, Game.score);
        // Either shader passes, so the check does not depend on which frame of the flash it falls
        // on.
        Assert.Contains(meteor.sprite.material.shader.name, new[] { "GUI/Text Shader", "Shader Graphs/Outline Sprite Lit" });

        output = "";
        // Fires one frame at a time and stops as soon as the meteor is destroyed (a destroyed
        // Unity object tests false), with 95 frames as the limit.
        for (int i = 0; i < 95 && meteor; i++) output += Play.More("space");
        Assert.False(meteor);
        // Single also asserts that exactly one boom exists at this point.
        Explosion boom = Object.FindObjectsOfType<Explosion>().Single(e => e.name == "Boom(Clone)");
        // The boom grows by one step a frame to its radius 4: about 13 frames.
        output += Play.More("10*space");
        // After 10 more frames the boom has not yet reached its radius, so it must still be there.
        Assert.True(boom);
        output += Play.More(Play.Lines("30*space", "show"));
        // The dead meteor split into exactly two big pieces.
        Assert.Equal(2, Count(output, "Big Debris(Clone) from Space"));
        Assert.True(Game.score >= 104);
        Assert.Contains("sprite ShotClone", output);
        Assert.Contains("sprite DroneShot(Clone)", output);
    }

    [Fact]
    public void J10_ScoreAndComboFollowTheKillsThenTheComboTimesOutWhileMeteorsKeepComing()
    {
        Fly("150*space");
        Assert.Equal(Game.score + " pts", Text("ScoreText"));
        // The bar equals the score only while no difficulty step has reset it, as
        // EachHiddenDifficultyPointsStepsTheMeteorsUpOnce shows at 350 points.
        Assert.Equal(Game.score, (int)GameObject.Find("ScoreBar").GetComponent<Slider>().value);
        Assert.True(Game.combo >= 1);
        Assert.Equal(Game.combo.ToString(), Text("ComboText"));

        // 620 idle frames at 60 a second are over 10 s, past the combo timeout that
        // ComboRestartsOnAnotherTagAndEndsAfterComboEnding places between frames 585 and 600.
        string output = Play.More("620*");
        Assert.Equal(0, Game.combo);
        Assert.False(Game.isInCombo);
        Assert.True(Count(output, "Big Meteor(Clone) from Space") >= 1);
    }

    [Fact]
    public void J11_TheShipOpensTheCrateOnceAndItDissolves()
    {
        // Flying up and then right brings the ship onto the first crate.
        Fly("40*w", "30*d");
        WeaponScript weapon = Object.FindObjectOfType<WeaponScript>();
        Assert.Equal("Weapon", weapon.tag);
        // Exact equality: the weapon appears at this fixed point at the level depth.
        Assert.Equal(new Vector3(25, 30, Level.Depth), weapon.transform.position);
        WeaponFactory factory = Object.FindObjectOfType<WeaponFactory>();
        Assert.True(factory.isUsed);
        Assert.Equal("Shader Graphs/Dissolve", factory.GetComponent<SpriteRenderer>().material.shader.name);

        // Once the dissolve has run, the crate object is gone, and Single shows that it gave only
        // one weapon.
        Play.More("70*");
        Assert.Null(GameObject.Find("WeaponCrate"));
        Assert.Single(Object.FindObjectsOfType<WeaponScript>());
    }

    [Fact]
    public void J12_HoldingAnEquipKeyPutsTheWeaponInThatHandAndDropsTheOldOne()
    {
        // The first crate's weapon goes in the left hand, then the ship opens the second crate.
        Fly("40*w", "30*d", "40*q", "64*a");
        PlayerController controller = Object.FindObjectOfType<PlayerController>();
        GameObject first = controller.weaponLeft;
        Assert.Equal("LeftHand", first.transform.parent.name);
        float speed = first.GetComponent<WeaponScript>().weaponSpeed;
        // Single also asserts that exactly two weapons exist.
        GameObject second = Object.FindObjectsOfType<WeaponScript>().Single(w => w.gameObject != first).gameObject;

        Play.More("40*q");
        Assert.Equal(second, controller.weaponLeft);
        Assert.Equal("Weapon - Equipped", second.tag);
        Image slot = GameObject.Find("SlotShoot_Left_Weapon").GetComponent<Image>();
        SpriteRenderer art = second.GetComponent<SpriteRenderer>();
        Assert.Equal(art.sprite, GameObject.Find("SlotShoot_Left_WeaponWeapon").GetComponent<Image>().sprite);
        // The hand slot takes the weapon's rarity outline colour.
        Assert.Equal(art.material.GetColor("_OutlineColor"), slot.color);
        Assert.Equal("DebugLevel", first.transform.parent.name);
        Assert.Equal("Weapon", first.tag);
        // The old weapon goes back under the level root, at the ship's position, with its pickup
        // tag and no equipped flag.
        Assert.Equal(Ship.transform.position, first.transform.position);
        Assert.False(first.GetComponent<WeaponScript>().isEquiped);

        // The dropped weapon can be taken again, here in the right hand.
        Play.More("40*e");
        Assert.Equal(first, controller.weaponRight);
        Assert.Equal("RightHand", first.transform.parent.name);
        Assert.Equal(speed, first.GetComponent<WeaponScript>().weaponSpeed);
    }

    [Theory]
    [InlineData("Shotgun", "60*j", "40*")]
    [InlineData("Mitraillette", "60*j")]
    [InlineData("RocketLauncher", "100*j", "60*")]
    [InlineData("LaserRifle", "30*j")]
    [InlineData("OraFist", "40*d", "j", "60*")]
    [InlineData("Sabre", "45*j d", "20*j")]
    [InlineData("DashFlame", "60*", "48*d", "d j", "10*d")]
    [InlineData("MagicDash", "25*", "j", "25*d")]
    [InlineData("Charger", "60*j", "60*")]
    public void J13_EachWeaponOfTheCrateHurtsTheMeteor(string name, params string[] use)
    {
        Fly("");
        // Reads the static prefab field named by the data row, so each row's name must match a
        // LevelPrefabs field exactly, or GetField gives null and GetValue throws.
        Give((GameObject)typeof(LevelPrefabs).GetField(name).GetValue(null));
        Play.More(Play.Lines(use));
        MeteorEnemy meteor = Target;
        // A meteor that is already gone counts as hurt.
        Assert.True(meteor == null || meteor.currentHp < meteor.hp, name + " did not hurt the meteor");
        // Dashing into an enemy hurts it, not the ship; the other weapons never bring the ship to it.
        if (name != "MagicDash") Assert.Equal(20, Ship.currentShield);
    }

    [Fact]
    public void J14_TheShieldTakesTheFirstHitALethalHitLeavesOneHpThenTheShipDiesAndRetryReloadsTheLevel()
    {
        // Sitting in the line of the drone's 50-damage shots.
        Fly("36*s", "200*");
        // The 20-point shield absorbed the first shot whole, leaving hp at 100.
        Assert.Equal(0, Ship.currentShield);
        Assert.Equal(20, Ship.shield);
        Assert.Equal(100, Ship.currentHp);
        Play.More("90*");
        // The next shot takes the full 50.
        Assert.Equal(50, Ship.currentHp);
        string output = Play.More(Play.Lines("90*", "show"));
        // A second 50 on 50 hp would be lethal, so it leaves 1 instead.
        Assert.Equal(1, Ship.currentHp);
        // The damage popup shows one of the values of Translation.damages.
        Assert.Contains(Translation.damages.Values, d => output.Contains("text TakeDamage(Clone): " + d));
        Assert.True(GameObject.Find("LowLife").activeSelf);

        Play.More("90*");
        Assert.Equal(0, Ship.currentHp);
        // The killing hit freezes time, and the camera zooms in.
        Assert.Equal(0, Time.timeScale);
        Assert.True(Camera.main.GetComponent<CameraZoom>().ZoomActive);

        // 160 frames later the ship is gone, the game-over screen names the killer and selects
        // Retry, and time runs again.
        output = Play.More("160*");
        Assert.Null(Object.FindObjectOfType<PlayerStatistic>());
        Assert.True(Game.gameOver);
        Assert.Contains(Text("GameOverText"), Game.gameOverTextes);
        Assert.Equal("Tué par : DroneShot(Clone)", Text("DeathByText"));
        Assert.Contains("selected Retry", output);
        Assert.Equal(1, Time.timeScale);

        // Enter presses the selected Retry, and the following frames let the reload of the level
        // finish.
        Play.More(Play.Lines("enter", "3*"));
        Assert.Equal(Level.Name, SceneManager.GetActiveScene().name);
        Assert.False(Game.gameOver);
        Assert.Equal(100, Ship.currentHp);
    }

    [Fact]
    public void J15_EscapePausesWithTheDescriptionsAgainResumesAndQuitQuits()
    {
        // A weapon in each hand, from the two crates.
        Fly("40*w", "30*d", "40*q", "64*a", "80*e", "escape", "show");
        Assert.Equal(0, Time.timeScale);
        Assert.True(GameObject.Find("PauseMenu").GetComponent<Animator>().GetBool("gameIsPaused"));
        Assert.Equal("Grain Shot", Text("Description0Name"));
        Assert.Equal(Translated("weapon.basic"), Text("Description0About"));
        PlayerController controller = Object.FindObjectOfType<PlayerController>();
        // Description1 shows the left hand and Description2 the right, in this order.
        GameObject[] held = { controller.weaponLeft, controller.weaponRight };
        for (int i = 0; i < 2; i++)
        {
            WeaponScript weapon = held[i].GetComponent<WeaponScript>();
            Assert.Equal(weapon.weaponName, Text("Description" + (i + 1) + "Name"));
            // StartsWith, as the shown text may go on past the translated description.
            Assert.StartsWith(Translated(weapon.description), Text("Description" + (i + 1) + "About"));
        }

        // A second escape resumes, and the 62 frames let the pause menu finish closing before the
        // checks.
        Play.More(Play.Lines("", "escape", "62*"));
        Assert.Equal(1, Time.timeScale);
        Assert.False(GameObject.Find("PauseMenu").GetComponent<PauseMenuScript>().gameIsPaused);

        Play.More(Play.Lines("escape", "click Quit"));
        // Quit is seen only through the host's flag, as nothing really exits here.
        Assert.True(EngineHost.QuitRequested);
    }

    [Fact]
    public void J16_TheLevelDialogueStepsOnEnterToTheEndLabelAndCloses()
    {
        // A show comes before each enter, so shows[0] to shows[2] are the three sentences and
        // shows[3] is the state after the last enter.
        string output = Fly("show", "enter", "show", "", "enter", "show", "", "enter", "show", "62*");
        string[] shows = Shows(output);
        Assert.Contains("text Speaker: PiouPiou", shows[0]);
        Assert.Contains("text Sentence: " + Translated("weapon.basic"), shows[0]);
        Assert.Contains("text DialogueNext label: " + Translated("global.next"), shows[0]);
        Assert.Contains("text Sentence: " + Translated("global.navigate"), shows[1]);
        Assert.Contains("text Speaker: Space Cat", shows[2]);
        Assert.Contains("text Sentence: " + Translated("shot.explosif"), shows[2]);
        Assert.Contains("text DialogueNext label: " + Translated("global.end"), shows[2]);
        // After the end label the box closes and the selection moves to the weapon slots.
        Assert.Contains("closeDialogue", shows[3]);
        Assert.Contains("selected WeaponSlots", shows[3]);
        Assert.Null(GameObject.Find("DialogueBox(Clone)"));

        // A second dialogue, launched later, steps through its own sentences.
        DialogueContainer second = new GameObject("SecondDialogue").AddComponent<DialogueContainer>();
        // Only one sentence, so its first label is already the end label.
        second.dialogues = new[] { new Dialogue { name = "Space Cat", sentencesDictionnaryKey = new[] { "weapon.basic" } } };
        string end = Play.More(Play.Lines("show", "enter", "62*"));
        Assert.Contains("text DialogueNext label: " + Translated("global.end"), end);
        // Stepping a dialogue made at run time must not throw.
        Assert.DoesNotContain("Exception", end);
        Assert.Null(GameObject.Find("DialogueBox(Clone)"));
    }

    [Fact]
    public void J17_PopUpTextsShowOnThePauseCanvasForASecondAndTheWindowClosesWithItsButton()
    {
        string output = Fly("40*w", "show");
        Assert.Contains("text PopDmg(Clone): Piou ?", output);
        Assert.Contains("text PopupText: " + Level.Name, output);
        // Distinct().Single() asserts that every popup, the damage ones included, hangs under the
        // one PauseCanvas.
        Assert.Equal("PauseCanvas", Object.FindObjectsOfType<FloatingDamage>().Select(f => f.transform.parent.name).Distinct().Single());
        // 61 frames is just over one second at 60 frames a second.
        Assert.DoesNotContain("Piou ?", Play.More("61*"));

        Play.More(Play.Lines("click ClosePopup", "30*"));
        // 30 frames after the click the closing animation is playing; 31 more let it end and
        // remove the window.
        Assert.Equal("ClosePopupWindow", GameObject.Find("WelcomeWindow").GetComponent<Animator>().currentStateName);
        Play.More("31*");
        Assert.Null(GameObject.Find("WelcomeWindow"));
    }

    [Fact]
    public void J18_WaterHalvesSpeedAndSeedDamageAndTheSceneryRuns()
    {
        Fly("40*a");
        // 22 is half of the normal 45, rounded down.
        Assert.Equal(22, Ship.speed);
        Play.More("100*a");
        // Back out of the water, the ship has its full speed again.
        Assert.Equal(45, Ship.speed);

        Play.More("space");
        GraineShotScript seed = Object.FindObjectOfType<GraineShotScript>();
        Play.More("30*");
        // A seed does 1 here, half of the 2 seen in J9.
        Assert.Equal(1, seed.damage);
        // The third argument is precision 0, so the speed is checked to whole units.
        Assert.Equal(40, seed.GetComponent<Rigidbody2D>().velocity.magnitude, 0);

        Assert.Equal(100, GameObject.Find("Stars").GetComponent<ParticleSystem>().particleCount);
        ParticleSystem dust = GameObject.Find("Dust").GetComponent<ParticleSystem>();
        Assert.NotEqual(new Vector3(0, 0, 250), dust.transform.position);
        Assert.NotEqual(Quaternion.identity, dust.transform.rotation);
        Assert.NotEqual(Vector3.zero, dust.shape.rotation);
        Assert.NotEqual(0, GameObject.Find("StarGlow").GetComponent<UnityEngine.Experimental.Rendering.Universal.Light2D>().pointLightOuterRadius);
        // Many pulse cycles: the random walk of the speed never stops or reverses the pulse.
        GlowEffect glow = GameObject.Find("StarGlow").GetComponent<GlowEffect>();
        // Each call draws a new target radius and a new pulse speed; 50 draws make a negative or
        // zero speed likely to show up if it could happen.
        for (int cycle = 0; cycle < 50; cycle++)
        {
            glow.newLimitRadius();
            Assert.True(glow.speed > 0);
        }
        Assert.NotEqual(Quaternion.identity, GameObject.Find("NebulaLight").transform.rotation);
        Assert.NotEqual(Quaternion.identity, GameObject.Find("Planet").transform.rotation);
        Assert.NotEqual(Vector2.zero, GameObject.Find("Background").GetComponent<MeshRenderer>().sharedMaterial.GetTextureOffset("_MainTex"));
        // StartsWith, as reading .material makes an instance whose name ends in " (Instance)".
        Assert.StartsWith("sky_", GameObject.Find("Skybox").GetComponent<MeshRenderer>().material.name);
        Assert.True(Effectmanager.instance.musicSource.isPlaying);
        Assert.StartsWith("level_theme", Effectmanager.instance.musicSource.clip.name);
    }

    // ---- rules ----

    [Fact]
    public void AnEdgeTouchedBrieflyLightsThenFadesOut()
    {
        // 64 frames of w bring the ship to the top edge.
        Fly("64*w");
        Image top = GameObject.Find("BoundaryUp").GetComponent<Image>();
        Assert.True(top.color.a > 0);
        // 40 frames away from the edge are enough for the light to fade to zero.
        Play.More("40*s");
        Assert.Equal(0, top.color.a);
    }

    [Fact]
    public void CriticalHitsTakeFloorOfOneAndAHalfAndScoreTwiceTheDamage()
    {
        Fly("");
        CatEnemyScript cat = Object.FindObjectOfType<CatEnemyScript>();
        // A critical hit of 3 deals floor(3 × 1.5) = 4, leaving 16 of the cat's 20, and scores 2 ×
        // 3 = 6.
        cat.TakeDamage(3, true);
        Assert.Equal(16, cat.currentHp);
        Assert.Equal(6, Game.score);
    }

    [Fact]
    public void TwoLethalHitsInOneFrameCountTheKillOnce()
    {
        Fly("");
        CatEnemyScript cat = Object.FindObjectOfType<CatEnemyScript>();
        cat.TakeDamage(cat.hp, false);
        // The second hit lands on a cat that is already dead, and it must add neither score nor
        // combo.
        cat.TakeDamage(cat.hp, false);
        Assert.Equal(cat.score, Game.score);
        Assert.Equal(1, Game.combo);
    }

    [Fact]
    public void CrateRarityFollowsLuckBands()
    {
        Fly("");
        WeaponFactory factory = Object.FindObjectOfType<WeaponFactory>();
        // At the lowest luck the weapon stays common: base name and white outline.
        Ship.luck = -100;
        GameObject common = Object.Instantiate(LevelPrefabs.Mitraillette);
        factory.LootLuck(common);
        Assert.Equal("Mitraillette", common.GetComponent<WeaponScript>().weaponName);
        Assert.Equal(Color.white, common.GetComponent<SpriteRenderer>().material.GetColor("_OutlineColor"));

        // At the highest luck it becomes legendary: renamed, rank 10, damage 11, a shot from the
        // factory's list, and the factory's legendary outline colour.
        Ship.luck = 100;
        GameObject legendary = Object.Instantiate(LevelPrefabs.Mitraillette);
        factory.LootLuck(legendary);
        MitrailetteGun gun = legendary.GetComponent<MitrailetteGun>();
        Assert.Equal("Putain de Mitraillette", gun.weaponName);
        Assert.Equal(10, gun.rank);
        Assert.Equal(11, gun.damage);
        Assert.Contains(gun.shot, factory.shots);
        Assert.Equal((Color)factory.fuckingColor, legendary.GetComponent<SpriteRenderer>().material.GetColor("_OutlineColor"));
    }

    [Fact]
    public void ComboRestartsOnAnotherTagAndEndsAfterComboEnding()
    {
        Fly("");
        GameController game = Game;
        game.AddCombo("Enemy");
        game.AddCombo("Enemy");
        Assert.Equal(2, game.combo);
        // A kill with a different tag restarts the combo at 1 instead of adding to it.
        game.AddCombo("Boss");
        Assert.Equal(1, game.combo);
        // At 60 frames a second, 585 frames (9.75 s) keep the combo and 600 (10 s) end it, so the
        // timeout lies between the two.
        Play.More("585*");
        Assert.Equal(1, game.combo);
        Play.More("15*");
        Assert.Equal(0, game.combo);
    }

    [Fact]
    public void AnEnemyPositionIsTakenOnlyWhileAnotherColliderIsThere()
    {
        Fly("");
        MeteorEnemy meteor = Target;
        // Nothing overlaps the meteor at the start; moving the ship onto it makes the spot taken.
        Assert.False(meteor.CheckIfPositionIsTaken());
        Ship.transform.position = meteor.transform.position;
        Assert.True(meteor.CheckIfPositionIsTaken());
    }

    [Fact]
    public void EveryCatBurstLastsItsShootingTime()
    {
        // At the 0.02 s physics step, 0.1 s gives 5 shots a burst, so two bursts give 10.
        Fly("260*");
        // Two bursts of 0.1 s, one shot a physics step.
        Assert.Equal(10, Object.FindObjectOfType<CatEnemyScript>().cloneShots.Count);
    }

    [Fact]
    public void TheDroneAberrationTurnsEachShotAFewDegreesFromItsSpawn()
    {
        Fly("");
        Object.FindObjectOfType<SimplePatternEnemy>().aberration = 10;
        Play.More("100*");
        ShootMover[] shots = Object.FindObjectsOfType<ShootMover>();
        Assert.NotEmpty(shots);
        // With an aberration of 10, each shot points within 10 degrees of 180; eulerAngles wraps
        // angles into 0 to 360, so this range needs no wrap handling.
        Assert.All(shots, s => Assert.InRange(s.transform.rotation.eulerAngles.z, 170, 190));
    }

    [Fact]
    public void WaterHalvesTheDamageOfEveryFriendShot()
    {
        Fly("80*a");
        Give(LevelPrefabs.Shotgun);
        // The shotgun fires once inside the water (reached with the 80 frames of a), and the shot
        // is checked two frames later.
        string output = Play.More(Play.Lines("60*", "j"));
        BouncyShot shot = Object.FindObjectOfType<BouncyShot>();
        output += Play.More("2*");
        // Only the text from the first frame marker on is checked.
        Assert.DoesNotContain("Exception", output.Substring(output.IndexOf("== frame")));
        Assert.Equal(1, shot.damage);
    }

    [Fact]
    public void EachHiddenDifficultyPointsStepsTheMeteorsUpOnce()
    {
        Fly("");
        MeteorManager meteors = Object.FindObjectOfType<MeteorManager>();
        // 250 points are below the hidden step, so the difficulty stays at 0; 350 points cross it
        // once.
        Game.AddScore(250);
        Assert.Equal(0, meteors.difficulty);
        Game.AddScore(100);
        Assert.Equal(1, meteors.difficulty);
        Assert.Equal(7, meteors.spawnDelay);
        // The step empties the score bar and shows the increase popup.
        Assert.Equal(0, GameObject.Find("ScoreBar").GetComponent<Slider>().value);
        Assert.Equal(Translated("global.increase_difficulty"), Text("PopScoreMax(Clone)"));
    }

    [Fact]
    public void ReloadingAndLaserGunsFireOnceFromEachSpawnPoint()
    {
        Fly("");
        Give(LevelPrefabs.RocketLauncher);
        ReloadingGun launcher = Object.FindObjectOfType<ReloadingGun>();
        // A single spawn point means a single rocket a shot.
        Assert.Single(launcher.spawnPoints);
        Play.More(Play.Lines("90*", "j"));
        Assert.Single(Object.FindObjectsOfType<RocketShot>());

        // A second Fly starts again from the menu, so the laser is tested in a fresh level.
        Fly("");
        Give(LevelPrefabs.LaserRifle);
        Play.More("j");
        // A single press costs the meteor exactly 1 hp.
        Assert.Equal(Target.hp - 1, Target.currentHp);
    }

    [Fact]
    public void ALaserReleaseEndsTheBeamOnceSoTheNextBeamIsWholeAndGoes()
    {
        Fly("");
        Give(LevelPrefabs.LaserRifle);
        // shows[0] is taken on the frame of the second press after a release, and shows[1] 70
        // frames after the second release.
        string[] shows = Shows(Play.More(Play.Lines("j", "70*", "j show", "70*", "show")));
        Assert.Contains("sprite LaserStart(Clone)", shows[0]);
        Assert.Contains("sprite LaserMiddle(Clone)", shows[0]);
        Assert.Contains("sprite LaserEnd(Clone)", shows[0]);
        // After the second release no end or middle piece remains.
        Assert.DoesNotContain("sprite LaserEnd(Clone)", shows[1]);
        Assert.DoesNotContain("sprite LaserMiddle(Clone)", shows[1]);
    }

    [Fact]
    public void SwappingAnAimingGunForAnotherKeepsTheReticle()
    {
        Fly("");
        // Both go to the left hand through q, so the machine gun takes the shotgun's place.
        Give(LevelPrefabs.Shotgun);
        Give(LevelPrefabs.Mitraillette);
        Assert.NotNull(Object.FindObjectOfType<AimFollowMouse>());
    }

    [Fact]
    public void ASabreSwingIsSolidForTheLengthOfTheSwing()
    {
        Fly("");
        WeaponScript sabre = Give(LevelPrefabs.Sabre);
        Play.More("j");
        // The swing makes the blade solid; after 31 frames it is a trigger again.
        Assert.False(sabre.col2D.isTrigger);
        Play.More("31*");
        Assert.True(sabre.col2D.isTrigger);
    }

    [Fact]
    public void TheChargerChargesWhileHeldAndFiresTheWholeChargeOnRelease()
    {
        Fly("");
        WeaponScript charger = Give(LevelPrefabs.Charger);
        Play.More("90*j");
        // Nothing leaves while the key is held for 90 frames.
        Assert.Null(Object.FindObjectOfType<GraineShotScript>());
        Play.More("2*");
        // Two frames after the release a single seed carries three times the weapon's damage.
        Assert.Equal(3 * charger.damage, Object.FindObjectOfType<GraineShotScript>().damage);
    }
}
