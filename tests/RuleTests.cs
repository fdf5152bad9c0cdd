/*
 * Checks the helper classes directly, JSON wrapping, range mapping, tinting, camera visibility and
 * explosion force, and then the language and input rules of OptionManager and InputManager. Most
 * tests first run the game for a few lines so the managers and scene exist. They then build
 * objects by hand, call the helper and use Play.More to let the same world keep running where
 * physics or input must act.
 */
using UnityEngine;
using Xunit;

/// <summary>The helpers that callers use (JSON, maths, sprites, visibility, explosion force), and the rules of the game's managers that play rests on.</summary>
public class RuleTests : PlayTest
{
    /// <summary>
    /// A small two-field record that the JSON round trip writes and reads back.
    /// </summary>
    [System.Serializable]
    public class Entry
    {
        public string name;
        public int points;
    }

    [Fact]
    public void JsonHelperRoundTripsArraysAndWrapsBareOnes()
    {
        string json = JsonHelper.ToJson(new[] { new Entry { name = "a", points = 2 }, new Entry { name = "b", points = 5 } });
        Entry[] back = JsonHelper.FromJson<Entry>(json);
        Assert.Equal(new[] { "a", "b" }, System.Array.ConvertAll(back, e => e.name));
        // A bare JSON array gets wrapped in an object under an "Items" key.
        Assert.Equal("{\"Items\":[1,2]}", JsonHelper.fixJson("[1,2]"));
        Assert.Equal(5, JsonHelper.FromJson<Entry>(JsonHelper.fixJson("[{\"name\":\"c\",\"points\":5}]"))[0].points);
    }

    [Fact]
    public void SceneNamesMapToLevelsAndNormalizeMapsARange()
    {
        var levels = SceneNameToEnum.ReturnLevelsNameDictionnary();
        Assert.Equal(5, levels.Count);
        Assert.Equal(LevelEnum.Level_1, levels["Niveau 1"]);
        // 15 lies halfway between 10 and 20, so the expected result is (15-10)/(20-10) = 0.5.
        Assert.Equal(0.5f, MathHelper.Normalize(15, 10, 20));
    }

    [Fact]
    public void SpriteHelperTintsTheObjectAndItsActiveChildren()
    {
        Play.Run(null, "2*");
        GameObject ship = new GameObject("ship");
        ship.AddComponent<SpriteRenderer>();
        Kit.Obj("wing", ship).AddComponent<SpriteRenderer>();
        Kit.Obj("hidden", ship).AddComponent<SpriteRenderer>().gameObject.SetActive(false);
        SpriteRenderer[] tinted = SpriteHelper.ChangeGameObjectSpritesColor(ship, Color.red);
        // The inactive child is left out, so only two of the three renderers get tinted.
        Assert.Equal(2, tinted.Length);
        Assert.All(tinted, s => Assert.Equal(Color.red, s.color));
    }

    [Fact]
    public void RendererIsVisibleOnlyInsideTheCameraView()
    {
        Play.Run(null, "2*");
        GameObject eye = Kit.Obj("eye", null, 0, 0, 0, "MainCamera");
        Camera camera = eye.AddComponent<Camera>();
        // The two renderers differ only in their first position value, 90 against 110, and the
        // test expects the edge of the camera's view to lie between them.
        SpriteRenderer near = Kit.Art(Kit.Obj("near", null, 90, 0, 100), "near");
        SpriteRenderer far = Kit.Art(Kit.Obj("far", null, 110, 0, 100), "far");
        Assert.True(near.IsVisibleFrom(camera));
        Assert.False(far.IsVisibleFrom(camera));
    }

    [Fact]
    public void ExplosionForceWeakensWithDistanceAndLiftsUp()
    {
        Play.Run(null, "2*");
        Rigidbody2D close = Kit.Body(Kit.Obj("close", null, 2, 0));
        Rigidbody2D away = Kit.Body(Kit.Obj("away", null, 8, 0));
        close.AddExplosionForce(100, Vector3.zero, 10);
        // Both get the same force and radius 10; only the farther body gets the extra argument 5.
        away.AddExplosionForce(100, Vector3.zero, 10, 5);
        // The frames let physics turn the forces into velocities.
        Play.More("3*");
        // The body at 2 must move more than three times as fast along x as the one at 8, and both
        // must move away from the origin.
        Assert.True(close.velocity.x > 3 * away.velocity.x && away.velocity.x > 0);
        Assert.True(away.velocity.y > 0);
    }

    [Fact]
    public void TranslationFollowsTheLanguageAndFallsBackToTheKey()
    {
        Play.Run(null, "2*");
        OptionManager options = OptionManager.instance;
        Assert.Equal("Next", options.Translation("global.next"));
        Assert.Equal("Open menu / Pause game", options.actionsText[ActionsEnum.Open_Menu]);
        options.ChangeLang((int)Lang.Fr);
        Assert.Equal("Suivant", options.Translation("global.next"));
        Assert.Equal("Ouvrir le menu / Pause", options.actionsText[ActionsEnum.Open_Menu]);
        // An unknown key comes back unchanged instead of failing.
        Assert.Equal("no.such.key", options.Translation("no.such.key"));
    }

    [Fact]
    public void InputManagerReadsTheKeyboardOrTheGamepadAsChosen()
    {
        Play.Run(null, "2*");
        InputManager input = InputManager.instance;
        // Several inputs on one line; this test expects space to map to Shoot_Basic, q to
        // Equip_Throw_Left_Weapon and d to a positive move.x.
        Play.More("space q d");
        Assert.True(input.actions[ActionsEnum.Shoot_Basic] && input.actions[ActionsEnum.Equip_Throw_Left_Weapon]);
        Assert.True(input.move.x > 0 && input.useMouseKeyBoard);

        Play.More("pad:leftStick=0,-1 pad:buttonWest");
        Assert.True(input.useGamePad && input.actions[ActionsEnum.Shoot_Basic]);
        Assert.Equal(-1, input.move.y);

        // After the controller choice is set to mouse and keyboard, the same gamepad button must
        // no longer set Shoot_Basic.
        OptionManager.instance.ChangeController((int)ControllerChoice.MouseKeyboard);
        Play.More("pad:buttonWest");
        Assert.True(input.useMouseKeyBoard && !input.actions[ActionsEnum.Shoot_Basic]);
    }
}
