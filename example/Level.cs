/*
 * Builds the level scene from code in a fixed order: camera, the HUD and pause canvases, the
 * dialogue canvas, the game controller, the dialogues, a welcome window, the play area with its
 * props, and the background. Build reads the LevelPrefabs fields, so RegisterPrefabs must run
 * first or those prefabs are still null. Hud keeps the combo text in a static field that Game then
 * hands to the GameController, so Hud must run before Game. World objects sit at z equal to Depth,
 * while the scenery lies farther out at z 200 to 500.
 */
using EZCameraShake;
using TMPro;
using UnityEngine;
using UnityEngine.Experimental.Rendering.Universal;
using UnityEngine.UI;

/// <summary>
/// Scene 2, the level "Niveau 1": camera, HUD, pause menu, dialogue, the game controller and its player,
/// then the world at depth 100 (player at (0,0), a meteor to shoot at (50,0), crates at (25,30) and
/// (-25,30), a pop-up sign at (0,30), water at (-45,-5), a cat at (75,40), a drone at (80,-30)) and the
/// scenery.
/// </summary>
public static class Level
{
    /// <summary>
    /// The same string becomes the welcome window's title text in Build.
    /// </summary>
    public const string Name = "Niveau 1";
    /// <summary>
    /// This is the z shared by the player's start position, the play area, the crates, sign, water
    /// and the placed enemies, so changing it moves them together.
    /// </summary>
    public const float Depth = 100;
    /// <summary>
    /// Hud writes this field and Game reads it during the same Build; a later Build overwrites it.
    /// </summary>
    private static TMP_Text comboText;

    public static void RegisterPrefabs() => LevelPrefabs.Make();

    public static void Build()
    {
        Kit.Obj("DevPreload").AddComponent<DevPreload>();
        GameObject camera = Kit.Obj("Main Camera", tag: "MainCamera");
        camera.AddComponent<Camera>();
        camera.AddComponent<CameraShaker>();
        camera.AddComponent<CameraZoom>();

        GameObject canvas = Kit.Obj("Canvas");
        canvas.AddComponent<Canvas>();
        Hud(canvas);
        GameObject pause = Kit.Obj("PauseCanvas", tag: "canvas.pause");
        pause.AddComponent<Canvas>();
        PauseMenu(pause);
        Kit.Obj("DialogueCanvas", tag: "dialogue.canvas").AddComponent<Canvas>();
        // Game runs after Hud so that comboText is already set.
        Game(canvas);
        Dialogues();

        // A window on the pause canvas, closed by its button.
        GameObject window = Object.Instantiate(LevelPrefabs.PopupWindow, pause.transform);
        window.name = "WelcomeWindow";
        window.GetComponentInChildren<TMP_Text>().text = Name;

        World();
        Scenery();
    }

    private static void Hud(GameObject canvas)
    {
        // Positions are canvas coordinates. The score sits at x 960, the middle of the 0 to 1920
        // span that the boundary edges below use.
        GameObject score = Kit.Obj("Score", canvas, 960, 1040, 0, "GUI - Score");
        score.AddComponent<Animator>();
        Kit.Text("ScoreText", score, "0 pts");
        // The score bar is a slider 30 units under the score object, next to its "0 pts" text.
        Kit.Slider("ScoreBar", score, 0, -30);
        GameObject combo = Kit.Obj("Combo", canvas, 1750, 1000, 0, "GUI - Combo");
        combo.AddComponent<Animator>();
        // The combo text starts empty and is kept for Game to pass to the controller.
        comboText = Kit.Text("ComboText", combo);
        Bar("HealthBar", canvas, 200, 1040, "GUI - HealthBar", true);
        Bar("ShieldBar", canvas, 200, 1000, "GUI - ShieldBar", false);
        Bar("DashBar", canvas, 960, 600, "GUI - DashBar", false);
        Bar("ReloadBar1", canvas, 900, 600, "GUI - Reload1", false);
        Bar("ReloadBar2", canvas, 1020, 600, "GUI - Reload2", false);
        // Bar returns the tagged holder so the equip pop-up can be placed 30 units above it as a
        // child.
        GameObject equip = Bar("EquipBar", canvas, 960, 620, "GUI - Equip", false);
        GameObject popup = Kit.Obj("EquipPopup", equip, 0, 30);
        popup.AddComponent<EquipPopup>();
        Kit.Image("EquipLeft", popup, -30, 0).gameObject.AddComponent<EquipButtonLeft>();
        Kit.Image("EquipRight", popup, 30, 0).gameObject.AddComponent<EquipButtonRight>();
        // The low-life image covers the canvas centre (960, 540) and carries its own Animator and
        // a "blood" sprite.
        Image lowLife = Kit.Image("LowLife", canvas, 960, 540, "GUI - LifeManager");
        lowLife.sprite = Kit.Sprite("blood");
        lowLife.gameObject.AddComponent<Animator>();

        // The edges that light up when the ship comes near them.
        string[] sides = { "BoundaryLeft", "BoundaryRight", "BoundaryUp", "BoundaryDown" };
        // Each row pairs with sides by index and gives the midpoints of the left, right, top and
        // bottom sides of a 1920 by 1080 area. Both arrays must keep the same order.
        float[,] at = { { 0, 540 }, { 1920, 540 }, { 960, 1080 }, { 960, 0 } };
        for (int i = 0; i < 4; i++)
        {
            Image edge = Kit.Image(sides[i], canvas, at[i, 0], at[i, 1]);
            edge.sprite = Kit.Sprite("edge");
            // The edges are red with alpha 0, so each one starts fully transparent.
            edge.color = new Color(1, 0, 0, 0);
        }

        // Weapon slots: basic shot, special, left and right weapons; the HUD is the focus after a dialogue.
        GameObject slots = Kit.Obj("WeaponSlots", canvas, 1500, 80, 0, "button.main.autofocus");
        slots.AddComponent<HUD_WeaponTouchAssignation>();
        // Order sets position: slot i sits at x i*100 inside WeaponSlots, so Shoot_Basic is at 0
        // and Shoot_Right_Weapon is at 300.
        ActionsEnum[] actions = { ActionsEnum.Shoot_Basic, ActionsEnum.Other_Action, ActionsEnum.Shoot_Left_Weapon, ActionsEnum.Shoot_Right_Weapon };
        for (int i = 0; i < actions.Length; i++)
        {
            // Names come from the enum's text, for example "SlotShoot_Basic".
            Image slot = Kit.Image("Slot" + actions[i], slots, i * 100, 0);
            GUIWeaponContainer container = slot.gameObject.AddComponent<GUIWeaponContainer>();
            container.action = actions[i];
            // The weapon image sits on the slot's centre and the button image 40 units below it.
            // The container keeps both as GameObjects, not as Images.
            container.weapon = Kit.Image("Slot" + actions[i] + "Weapon", slot.gameObject).gameObject;
            container.button = Kit.Image("Slot" + actions[i] + "Button", slot.gameObject, 0, -40).gameObject;
        }
    }

    /// <summary>A tagged HUD object with a slider (and, for health, the slider's "hp / max" text).</summary>
    private static GameObject Bar(string name, GameObject canvas, float x, float y, string tag, bool text)
    {
        // Every bar gets an Animator and a slider child named name plus "Slider".
        GameObject bar = Kit.Obj(name, canvas, x, y, 0, tag);
        bar.AddComponent<Animator>();
        Slider slider = Kit.Slider(name + "Slider", bar);
        // Only the health bar passes true, which yields HealthBarSliderText under HealthBarSlider.
        if (text) Kit.Text(name + "Text", slider.gameObject);
        return bar;
    }

    private static void PauseMenu(GameObject pause)
    {
        GameObject menu = Kit.Obj("PauseMenu", pause, 960, 540);
        menu.AddComponent<Animator>();
        // Three description panels sit at x -600, 0 and 600 around the menu centre. Each has
        // title, body and munition groups at y 150, 0 and -150 within the panel.
        for (int i = 0; i < 3; i++)
        {
            GameObject panel = Kit.Obj("Description" + i, menu, -600 + 600 * i, 100);
            panel.AddComponent<WeaponDescription>();
            GameObject title = Kit.Obj("Description" + i + "Title", panel, 0, 150);
            title.AddComponent<WeaponDescription_Title>();
            Kit.Text("Description" + i + "Name", title);
            Kit.Image("Description" + i + "Icon", title, -100, 0);
            GameObject text = Kit.Obj("Description" + i + "Text", panel);
            text.AddComponent<WeaponDescription_Description>();
            Kit.Text("Description" + i + "About", text);
            GameObject munition = Kit.Obj("Description" + i + "Munition", panel, 0, -150);
            munition.AddComponent<WeaponDescription_Munition>();
            Kit.Text("Description" + i + "Shot", munition);
            Kit.Image("Description" + i + "ShotIcon", munition, -100, 0);
        }
        PauseMenuScript script = menu.AddComponent<PauseMenuScript>();
        // The Resume label is translated with the "global.resume" key when an OptionManager
        // instance exists, and falls back to the English word otherwise.
        script.returnButton = Kit.Button("Resume", menu, 0, -300, OptionManager.instance != null ? OptionManager.instance.Translation("global.resume") : "Resume");
        script.quitButton = Kit.Button("Quit", menu, 0, -380, "Quit");
        // This links Resume and Quit both ways for gamepad or keyboard navigation in the pause
        // menu.
        Kit.Column(script.returnButton, script.quitButton);
    }

    private static void Game(GameObject canvas)
    {
        // One object carries the GameController, the MeteorManager and the MenuGamepadNavigation
        // together.
        GameObject controller = Kit.Obj("GameController", tag: "GameController");
        GameController game = controller.AddComponent<GameController>();
        game.musics = new[] { Kit.Clip("level_theme"), Kit.Clip("level_theme_2") };
        game.hiddenDifficulty = 300;
        game.scoreGradient = LevelPrefabs.Colors(Color.white, Color.yellow);
        // This relies on Hud having run earlier in Build; otherwise the field is still null here.
        game.comboText = comboText;
        // The three game-over texts start empty and are stacked 60 units apart at x 960, above the
        // Retry button at y 440.
        game.gameOverText = Kit.Text("GameOverText", canvas, "", 960, 640);
        game.deathByText = Kit.Text("DeathByText", canvas, "", 960, 580);
        game.responseText = Kit.Text("ResponseText", canvas, "", 960, 520);
        game.gameOverTextes = new[] { "Game Over", "Plus de plumes" };
        Button retry = Kit.Button("Retry", canvas, 960, 440, "Retry");
        // The tag is set after creation because Kit.Button takes no tag.
        retry.gameObject.tag = "GUI - Retry";
        game.level = LevelEnum.Level_1;
        game.player = LevelPrefabs.Player;
        // The start position uses Depth, so the ship appears in the same plane as the crates, sign
        // and enemies.
        game.startPosition = new Vector3(0, 0, Depth);

        MeteorManager meteors = controller.AddComponent<MeteorManager>();
        // The list holds only the Meteor prefab, the same one World places by hand.
        meteors.meteors = new[] { LevelPrefabs.Meteor };
        meteors.spawnDelay = 8;
        meteors.minimumDelay = 2;
        meteors.delayStep = 1;

        MenuGamepadNavigation navigation = controller.AddComponent<MenuGamepadNavigation>();
        navigation.navigateSound = Kit.Clip("navigate");
        navigation.cancelSound = Kit.Clip("cancel");
        navigation.validateSound = Kit.Clip("validate");
        navigation.forbiddenSound = Kit.Clip("forbidden");
    }

    /// <summary>The manager comes first so that it listens before the container launches its dialogue.</summary>
    private static void Dialogues()
    {
        // The manager and its validate sound are set up in one chain, before the container exists.
        Kit.Obj("DialogueManager").AddComponent<DialogueManager>().validateSound = Kit.Clip("validate");
        DialogueContainer container = Kit.Obj("LevelDialogue").AddComponent<DialogueContainer>();
        container.autoLaunch = true;
        // Each entry names a speaker and gives sentence keys rather than sentence text.
        container.dialogues = new[]
        {
            new Dialogue { name = "PiouPiou", sentencesDictionnaryKey = new[] { "weapon.basic", "global.navigate" } },
            new Dialogue { name = "Space Cat", sentencesDictionnaryKey = new[] { "shot.explosif" } },
        };
    }

    private static void World()
    {
        // The two debug objects carry only a name and a tag.
        Kit.Obj("DebugShot", tag: "DebugShot");
        Kit.Obj("DebugLevel", tag: "DebugLevel");
        // The play area is a 1 by 1 trigger at Depth. The box exists before BoundarySizeByScreen
        // is added to the same object.
        GameObject area = Kit.Obj("PlayArea", null, 0, 0, Depth);
        Kit.Box(area, 1, 1, true);
        area.AddComponent<BoundarySizeByScreen>();

        // A meteor that waits in the line of fire.
        GameObject target = Object.Instantiate(LevelPrefabs.Meteor, new Vector3(50, 0, Depth), Quaternion.identity);
        target.name = "Meteor";
        target.GetComponent<MeteorEnemy>().direction = Vector2.zero;
        // The cat and the drone keep all their prefab settings and only get plain names in place
        // of the clone names.
        Object.Instantiate(LevelPrefabs.Cat, new Vector3(75, 40, Depth), Quaternion.identity).name = "Cat";
        Object.Instantiate(LevelPrefabs.Drone, new Vector3(80, -30, Depth), Quaternion.identity).name = "Drone";

        // Two crates: a second weapon can be taken, swapped, or held in the other hand.
        Crate("WeaponCrate", 25, 30);
        Crate("WeaponCrate2", -25, 30);

        GameObject sign = Kit.Obj("PopSign", null, 0, 30, Depth);
        Kit.Art(sign, "sign", 4, 4);
        // The 10 by 10 trigger reaches 3 units past the 4 by 4 art on each side. tagThat matches
        // the "Player" tag given to the ship prefab.
        Kit.Box(sign, 10, 10, true);
        PopText pop = sign.AddComponent<PopText>();
        pop.textToPop = "Piou ?";
        pop.colorToPop = Color.cyan;
        pop.tagThat = "Player";

        GameObject water = Kit.Obj("Water", null, -45, -5, Depth);
        Kit.Art(water, "water", 30, 30);
        // Art and trigger are both 30 by 30, so the water's area matches what is drawn.
        Kit.Box(water, 30, 30, true);
        water.AddComponent<Water>().viscosity = 2;
    }

    /// <summary>A weapon crate: it drops one of the nine weapons with a rarity from luck.</summary>
    private static void Crate(string name, float x, float y)
    {
        GameObject crate = Kit.Obj(name, null, x, y, Depth);
        Kit.Art(crate, "crate", 6, 6);
        Kit.Box(crate, 6, 6, true);
        WeaponFactory factory = crate.AddComponent<WeaponFactory>();
        // Both crates share the one Weapons array object, so a change to its contents shows in
        // both.
        factory.weapons = LevelPrefabs.Weapons;
        factory.shots = new[] { LevelPrefabs.Seed, LevelPrefabs.Bouncy, LevelPrefabs.Rocket };
        factory.explosion = LevelPrefabs.Boom;
        // The dissolve shader is looked up by name each time a crate is built.
        factory.disolve = Shader.Find("Shader Graphs/Dissolve");
        // Colours are byte components: white for common drops, then (0, 112, 221) blue, (163, 53,
        // 238) purple and (255, 128, 0) orange for the three higher rarities.
        factory.normalColor = new Color32(255, 255, 255, 255);
        factory.rareColor = new Color32(0, 112, 221, 255);
        factory.ultraColor = new Color32(163, 53, 238, 255);
        factory.fuckingColor = new Color32(255, 128, 0, 255);
        factory.fuckingSound = Kit.Clip("legendary_drop");
        factory.outlineThickness = 2;
    }

    private static void Scenery()
    {
        // Scenery depths 200 to 500 lie behind the world plane at 100 for the camera at z 0
        // looking along +z. The dust at 250 sits between the lights at 200 and the stars at 300.
        GameObject stars = Kit.Obj("Stars", null, 0, 0, 300);
        stars.AddComponent<ParticleSystem>();
        Starfield field = stars.AddComponent<Starfield>();
        field.maxStars = 100;
        field.starSize = new Vector2(0.2f, 1);
        field.universeSize = new Vector2(170, 100);
        field.isSquare = true;
        field.color = Color.white;
        GameObject dust = Kit.Obj("Dust", null, 0, 0, 250);
        dust.AddComponent<ParticleSystem>();
        IncreaseParticleRandomness random = dust.AddComponent<IncreaseParticleRandomness>();
        random.globalRandomnessPosition = 20;
        random.constantMax = 3;
        // The chained assignment sets all three frequencies to 1.
        random.positionFrequency = random.rotationFrequency = random.sizeFrequency = 1;

        // The glow and the nebula light sit in the same 200 plane as the planet, on opposite sides
        // of the view.
        GameObject glow = Kit.Obj("StarGlow", null, -60, 40, 200);
        glow.AddComponent<Light2D>();
        GlowEffect pulse = glow.AddComponent<GlowEffect>();
        pulse.speed = 3;
        pulse.radius = 1;
        pulse.grossis = true;
        GameObject nebula = Kit.Obj("NebulaLight", null, 40, -20, 200);
        nebula.AddComponent<Light2D>();
        nebula.AddComponent<SwitchColor>().gradient = LevelPrefabs.Colors(Color.blue, Color.magenta);
        nebula.AddComponent<LightRotator>().randomRotate = true;
        GameObject planet = Kit.Obj("Planet", null, -70, -40, 200);
        Kit.Art(planet, "planet", 20, 20);
        planet.AddComponent<Rotator>();

        // One shader backs the background material and all three skybox materials; they differ
        // only by name.
        Shader sky = Shader.Find("Skybox/Panoramic");
        GameObject background = Kit.Obj("Background", null, 0, 0, 400);
        background.AddComponent<MeshRenderer>().sharedMaterial = new Material(sky) { name = "nebula" };
        background.AddComponent<OffsetScrolling>().scrollSpeed = 0.02f;
        GameObject skybox = Kit.Obj("Skybox", null, 0, 0, 500);
        skybox.AddComponent<MeshRenderer>();
        skybox.AddComponent<SkyboxController>().skyboxes = new[] { new Material(sky) { name = "sky_blue" }, new Material(sky) { name = "sky_red" }, new Material(sky) { name = "sky_green" } };
    }
}
