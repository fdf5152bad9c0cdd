/*
 * Builds every prefab the level uses and keeps them in public static fields that Level and the
 * crates read. Make works in dependency order: the Resources prefabs first, then effects and
 * blasts, shots that point at those effects, the Bonus, the enemies that drop it and fire the
 * enemy shots, the weapons that fire the player's shots, and last the player, which uses Seed and
 * PlayerBlast. Moving a step earlier would leave a field it reads still null. The private builders
 * at the end give each kind of prefab its common art, collider, body and component values, which
 * Make and its helpers then adjust one by one.
 */
using TMPro;
using UnityEngine;
using UnityEngine.Experimental.Rendering.Universal;
using UnityEngine.UI;

/// <summary>
/// The prefabs of the level: the player, its shots, the enemies and theirs, the nine weapons of the crate,
/// the explosions, and the pop-ups, health bar, dialogue box and aim loaded from Resources.
/// </summary>
public static class LevelPrefabs
{
    /// <summary>
    /// All these fields stay null until Make runs.
    /// </summary>
    public static GameObject Player, Seed, ChargedSeed, Punch, Bouncy, Rocket, EnemyShot, DroneShot, LaserBeam;
    public static GameObject Meteor, Debris, Cat, Drone, Bonus, Boom, Spark, Smoke, PlayerBlast, RocketBlast;
    public static GameObject Shotgun, Mitraillette, RocketLauncher, LaserRifle, OraFist, Sabre, DashFlame, MagicDash, Charger;
    /// <summary>
    /// Weapons lists the nine weapon prefabs in one order, and both crates in Level share this
    /// array.
    /// </summary>
    public static GameObject[] Weapons;
    /// <summary>
    /// PopupWindow is kept here for Level to instantiate and is also registered as a resource.
    /// </summary>
    public static GameObject PopupWindow;

    public static void Make()
    {
        MakeResources();
        // Arguments are radius then sprite size, so Boom spreads to radius 4 from 2 by 2 art named
        // "boom".
        Boom = Effect("Boom", 4, 2);
        Spark = Effect("Spark", 1.5f, 1);
        Smoke = Effect("Smoke", 1, 1);
        // PlayerBlast does 10 damage with three parts timed 0, 0.2 and 0.4; RocketBlast does 4
        // damage with two parts timed 0 and 0.1.
        PlayerBlast = Blast("PlayerBlast", 10, 0f, 0.2f, 0.4f);
        RocketBlast = Blast("RocketBlast", 4, 0f, 0.1f);

        Seed = Graine<GraineShotScript>("Seed", 1.5f, 2, 80, "shot.basic").gameObject;
        // ChargedSeed shares Seed's script and damage but is larger (2.5 against 1.5) and slower
        // (60 against 80).
        ChargedSeed = Graine<GraineShotScript>("ChargedSeed", 2.5f, 2, 60, "shot.basic").gameObject;
        Punch = Graine<PunchScript>("Punch", 3, 3, 40, "shot.ora").gameObject;
        // Bouncy goes through Shot rather than Graine, so only its explosion is set here, with no
        // splash sound and no sprites array.
        BouncyShot bouncy = Shot<BouncyShot>("Bouncy", "FriendShot", 2, 2, 2, 60, "shot.bouncy");
        bouncy.explosion = Spark;
        Bouncy = bouncy.gameObject;
        // Graine's constraint means RocketShot derives from GraineShotScript and gets the same
        // splash setup as the seeds.
        RocketShot rocket = Graine<RocketShot>("Rocket", 3, 4, 40, "shot.explosif");
        rocket.gameObject.AddComponent<Light2D>();
        rocket.explosion = RocketBlast;
        rocket.trial = Smoke;
        rocket.explosionTimer = 2;
        // A linear curve from 0 at time 0 to 2 at time 1.
        rocket.intensityAugmentation = AnimationCurve.Linear(0, 0, 1, 2);
        rocket.magnitude = 0.5f;
        InstantiatorSubShot sub = rocket.gameObject.AddComponent<InstantiatorSubShot>();
        // Seed must already exist here; the rocket's sub-shot is that prefab, six of it.
        sub.subShot = Seed;
        sub.numberOfSubShots = 6;
        Rocket = rocket.gameObject;
        EnemyShot = EnemyBolt("EnemyShot", 10);
        // The drone's shots hit hard enough for the ship's lethal-hit protection (more than a quarter of its hp).
        DroneShot = EnemyBolt("DroneShot", 50);

        // The Bonus is made before Enemies because Enemy puts it into every enemy's bonuses. It is
        // a 3 by 3 trigger with a kinematic body.
        Bonus = Kit.Prefab("Bonus", "Bonus");
        Kit.Art(Bonus, "bonus", 3, 3);
        Kit.Box(Bonus, 3, 3, true);
        Kit.Body(Bonus, true);
        SimpleMover drift = Bonus.AddComponent<SimpleMover>();
        drift.direction = Vector2.left;
        drift.speed = new Vector2(5, 5);
        Enemies();
        MakeWeapons();
        MakePlayer();
    }

    private static void Enemies()
    {
        // Debris is built before Meteor, which lists it twice as its debris. Debris keeps the
        // empty debris array Enemy gives any MeteorEnemy, and its chance drops from the default 30
        // to 10.
        MeteorEnemy debris = Enemy<MeteorEnemy>("Debris", 4, 2, 5, 50);
        debris.isDebris = true;
        debris.isRandomMovement = true;
        debris.speed = new Vector2(12, 12);
        debris.direction = new Vector2(1, 1);
        debris.rotateSpeed = 90;
        debris.choc = Spark;
        debris.chance = 10;
        Debris = debris.gameObject;
        // Arguments are size 8, hp 6, damages 10 and score 100; the meteor moves along -x.
        MeteorEnemy meteor = Enemy<MeteorEnemy>("Meteor", 8, 6, 10, 100);
        meteor.speed = new Vector2(8, 0);
        meteor.direction = new Vector2(-1, 0);
        meteor.rotateSpeed = 40;
        meteor.choc = Spark;
        meteor.meteorDebris = new[] { Debris, Debris };
        Meteor = meteor.gameObject;

        // Both shooters fire toward -x: their spawn points are turned half a turn.
        CatEnemyScript cat = Enemy<CatEnemyScript>("Cat", 10, 20, 20, 300);
        cat.isLegendary = Kit.Clip("legendary");
        cat.nextFire = 2;
        cat.shootingTime = 0.1f;
        cat.shot = EnemyShot;
        cat.shotSound = Kit.Clip("cat_shot");
        cat.rotateSpeed = new Vector2(30, 1);
        // The cat's single spawn sits 6 units on its -x side and is turned 180 degrees.
        cat.shotSpawns = new[] { Spawn(cat.gameObject, -6, 0, 180) };
        Cat = cat.gameObject;
        SimplePatternEnemy drone = Enemy<SimplePatternEnemy>("Drone", 8, 10, 15, 200);
        drone.speed = new Vector2(0, 6);
        // The curve reads 0 at 0, 1 at 1, -1 at 3 and 0 at 4. With Loop after the last key, it
        // repeats every 4 units of time.
        drone.pattern = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1), new Keyframe(3, -1), new Keyframe(4, 0));
        drone.pattern.postWrapMode = WrapMode.Loop;
        drone.nextFire = 1.5f;
        drone.shot = DroneShot;
        drone.shotSpeed = 30;
        drone.shotSound = Kit.Clip("drone_shot");
        Spawn(drone.gameObject, -5, 0, 180);
        Drone = drone.gameObject;
    }

    private static void MakeWeapons()
    {
        // Arguments after the name are art width, art height, description key, damage and
        // cooldown.
        GunScript shotgun = Weapon<GunScript>("Shotgun", 6, 2, "weapon.shotgun", 2, 1);
        shotgun.shot = Bouncy;
        shotgun.weaponSpeed = 50;
        // Three spawn children sit at the same point 3 units ahead, turned 15, 0 and -15 degrees
        // about z.
        foreach (float angle in new[] { 15f, 0f, -15f }) Spawn(shotgun.gameObject, 3, 0, angle);
        Shotgun = shotgun.gameObject;

        MitrailetteGun mitraillette = Weapon<MitrailetteGun>("Mitraillette", 6, 2, "weapon.mitraillette", 1, 0.8f);
        mitraillette.shot = Seed;
        mitraillette.weaponSpeed = 70;
        mitraillette.numberOfShoots = 4;
        mitraillette.timeBetweenBullets = 0.05f;
        Spawn(mitraillette.gameObject, 3, 0);
        Mitraillette = mitraillette.gameObject;

        ReloadingGun launcher = Weapon<ReloadingGun>("RocketLauncher", 6, 3, "weapon.rocketlauncher", 4, 2);
        launcher.shot = Rocket;
        launcher.weaponSpeed = 40;
        launcher.numberOfShoots = 2;
        launcher.reloadSound = Kit.Clip("reload");
        Spawn(launcher.gameObject, 3, 0);
        RocketLauncher = launcher.gameObject;

        // The laser's pieces: start, middle and an end that carries the LaserShot.
        GameObject beam = Kit.Prefab("LaserBeam");
        Laser laser = beam.AddComponent<Laser>();
        laser.maxLaserSize = 150;
        laser.laserStart = Piece("LaserStart");
        laser.laserMiddle = Piece("LaserMiddle");
        laser.laserEnd = Piece("LaserEnd");
        // The LaserShot sits on the end-piece prefab and is also stored on the Laser as laserShot.
        LaserShot end = laser.laserEnd.AddComponent<LaserShot>();
        end.damage = 1;
        end.description = "shot.laser";
        laser.laserShot = end;
        LaserBeam = beam;
        LaserGun laserGun = Weapon<LaserGun>("LaserRifle", 6, 2, "weapon.unicorn", 1, 1);
        laserGun.shot = beam;
        laserGun.secondarySprite = Kit.Sprite("laserrifle_on", 6, 2);
        Spawn(laserGun.gameObject, 3, 0);
        LaserRifle = laserGun.gameObject;

        OraOraOraScript ora = Weapon<OraOraOraScript>("OraFist", 3, 3, "weapon.ora", 2, 1);
        ora.shot = Punch;
        ora.weaponSpeed = 40;
        ora.canAim = false;
        ora.waitBetweenOra = 0.1f;
        ora.distanceOfOra = 0.3f;
        // This overrides the rank of 1 that Weapon sets.
        ora.rank = 2;
        Spawn(ora.gameObject, 3, 0);
        OraFist = ora.gameObject;

        // The blade reaches 12 units in front of the hand.
        SwordScript sword = Weapon<SwordScript>("Sabre", 8, 2, "weapon.lasersword", 3, 0.5f);
        sword.isInstinct = true;
        // Weapon gave the sabre a box of max(8, 4) by max(2, 4), which is 8 by 4. This widens it
        // to 12, and the offset of 6 makes it span x 0 to 12.
        BoxCollider2D blade = sword.GetComponent<BoxCollider2D>();
        blade.size = new Vector2(12, 4);
        blade.offset = new Vector2(6, 0);
        Sabre = sword.gameObject;

        // DashFlame and MagicDash share the "weapon.dash" key, and neither gets a spawn.
        DashAttack dash = Weapon<DashAttack>("DashFlame", 3, 3, "weapon.dash", 2, 1);
        dash.dashSpeed = 3;
        dash.massCoef = 2;
        dash.dashTime = 0.3f;
        dash.dashColor = Color.red;
        dash.dashEffect = Smoke;
        dash.dashSound = Kit.Clip("dash");
        DashFlame = dash.gameObject;

        DashMagicScript magic = Weapon<DashMagicScript>("MagicDash", 3, 3, "weapon.dash", 3, 0.5f);
        magic.dashSpeed = 120;
        magic.massCoef = 2;
        magic.dashTime = 1;
        magic.dashColor = Color.magenta;
        // MagicDash's trail is its own prefab holding only a particle system, where DashFlame
        // reuses Smoke.
        magic.dashEffect = Kit.Prefab("DashTrail");
        magic.dashEffect.AddComponent<ParticleSystem>();
        magic.dashSound = Kit.Clip("dash_magic");
        magic.dashBarCorrection = 8;
        MagicDash = magic.gameObject;

        ChargingWeapon charger = Weapon<ChargingWeapon>("Charger", 3, 3, "weapon.basic", 2, 0.5f);
        charger.shot = ChargedSeed;
        charger.sizeCharge = new Vector2(1, 3);
        charger.chargeSpeed = 2;
        charger.surcharge = Color.yellow;
        charger.chargedOk = Kit.Clip("charged");
        charger.chargeSound = Kit.Clip("charging");
        Charger = charger.gameObject;

        // Listed after all nine are built, so no entry is null.
        Weapons = new[] { Shotgun, Mitraillette, RocketLauncher, LaserRifle, OraFist, Sabre, DashFlame, MagicDash, Charger };
    }

    private static void MakePlayer()
    {
        Player = Kit.Prefab("Ship", "Player");
        Kit.Art(Player, "ship", 8, 8);
        // The ship gets a non-trigger 8 by 8 box and a dynamic body with zero gravity.
        Kit.Box(Player, 8, 8);
        Kit.Body(Player);
        // The sabre's swings last half a second.
        Animator animator = Player.AddComponent<Animator>();
        animator.triggeredStates["swordBlow"] = animator.triggeredStates["swordBlowRight"] = 0.5f;
        PlayerController controller = Player.AddComponent<PlayerController>();
        controller.shotSound = Kit.Clip("seed_shot");
        controller.hurtSounds = new[] { Kit.Clip("hurt1"), Kit.Clip("hurt2") };
        controller.happySounds = new[] { Kit.Clip("happy") };
        controller.attackSounds = new[] { Kit.Clip("attack") };
        controller.aberration = 0.02f;
        controller.normalColor = Color.white;
        controller.colorCharged = Color.yellow;
        PlayerStatistic stats = Player.AddComponent<PlayerStatistic>();
        stats.newName = "Ship";
        stats.newTag = "Player";
        stats.lvl = 1;
        // Maximum and current values start equal: 100 hp and 20 shield.
        stats.hp = stats.currentHp = 100;
        stats.shield = stats.currentShield = 20;
        stats.speed = 45;
        stats.strenght = 2;
        stats.intelligence = 2;
        stats.damage = 2;
        stats.luck = 30;
        stats.chargeSpeed = 1;
        stats.nextFire = 0.25f;
        stats.shots = new[] { Seed };
        stats.playerExplosion = PlayerBlast;
        // The health gradient runs from red at 0 to green at 1.
        stats.healthGradient = Colors(Color.red, Color.green);
        stats.flashColor = Color.white;
        stats.regularColor = Color.white;
        stats.lowLifeEffect = Kit.Clip("low_life");
        Player.AddComponent<BoundaryContactColor>();
        // The hands sit at (4, 3) and (4, -3) on the ship and carry the tags Weapon1 and Weapon2.
        Kit.Obj("LeftHand", Player, 4, 3, 0, "Weapon1");
        Kit.Obj("RightHand", Player, 4, -3, 0, "Weapon2");
    }

    /// <summary>The prefabs the scripts load from Resources.</summary>
    private static void MakeResources()
    {
        // The three pop-ups are identical except for the name and are registered as "Prefabs/"
        // plus that name.
        foreach (string name in new[] { "PopDmg", "PopScoreMax", "TakeDamage" })
        {
            GameObject pop = Kit.Prefab(name);
            pop.AddComponent<TextMeshProUGUI>();
            pop.AddComponent<Animator>();
            pop.AddComponent<FloatingDamage>();
            EngineHost.RegisterResource("Prefabs/" + name, pop);
        }
        // The window's text comes first: FloatingDamage takes the first text it finds.
        PopupWindow = Kit.Prefab("PopupWindow");
        PopupWindow.AddComponent<Animator>();
        PopupWindow.AddComponent<FloatingDamage>();
        PopupWindow.AddComponent<ClosePopupWindow>();
        Kit.Text("PopupText", PopupWindow, "", 0, 40);
        // CloseButton goes on the OK button object, while ClosePopupWindow sits on the window
        // root.
        Kit.Button("ClosePopup", PopupWindow, 0, -40, "OK").gameObject.AddComponent<CloseButton>();
        EngineHost.RegisterResource("Prefabs/PopupWindow", PopupWindow);

        GameObject bar = Kit.Prefab("HealthBar");
        bar.AddComponent<Slider>();
        // This is the same fill structure Kit.Slider makes, but the Slider is on the prefab root.
        Kit.Obj("Fill", bar).AddComponent<Image>().gameObject.AddComponent<SliderFillSelector>();
        EngineHost.RegisterResource("Prefabs/HealthBar", bar);

        GameObject box = Kit.Prefab("DialogueBox");
        box.AddComponent<Animator>();
        box.AddComponent<DialogueBox>();
        // Speaker, sentence and portrait carry tags rather than being stored in fields.
        Kit.Text("Speaker", box, "", -300, 100).gameObject.tag = "dialogue.speaker";
        Kit.Text("Sentence", box, "", 0, 0).gameObject.tag = "dialogue.dialogue";
        Kit.Image("Portrait", box, -400, 0, "dialogue.sprite").sprite = Kit.Sprite("portrait");
        // The empty label is kept as empty text, not replaced by the button's name.
        Kit.Button("DialogueNext", box, 300, -100, "");
        EngineHost.RegisterResource("Prefabs/DialogueBox", box);

        GameObject aim = Kit.Prefab("Aim");
        Kit.Art(aim, "aim", 3, 3);
        aim.AddComponent<AimFollowMouse>();
        EngineHost.RegisterResource("Prefabs/Aim", aim);
    }

    // ---- builders ----

    public static Gradient Colors(Color from, Color to)
    {
        // There are two colour keys at the ends and full alpha at both. For example, evaluating
        // red to green at 0.5 gives (0.5, 0.5, 0) in the default blend mode.
        Gradient gradient = new Gradient();
        gradient.SetKeys(new[] { new GradientColorKey(from, 0), new GradientColorKey(to, 1) },
            new[] { new GradientAlphaKey(1, 0), new GradientAlphaKey(1, 1) });
        return gradient;
    }

    /// <summary>A flash that grows to its radius and goes (Explosion with no collider), with particles.</summary>
    private static GameObject Effect(string name, float radius, float size)
    {
        GameObject go = Kit.Prefab(name);
        // The sprite name is the lowercase prefab name, so "Spark" uses "spark".
        Kit.Art(go, name.ToLower(), size, size);
        Explosion explosion = go.AddComponent<Explosion>();
        explosion.radius = radius;
        explosion.explosionSpeed = 20;
        explosion.magnitude = 0.3f;
        explosion.roughness = 2;
        explosion.fadeOutTime = 0.3f;
        Kit.Obj("Particles", go).AddComponent<ParticleSystem>();
        return go;
    }

    /// <summary>An ExplosionContainer whose Explosion children (boxes) hurt what they touch, one after the other.</summary>
    private static GameObject Blast(string name, int damage, params float[] delays)
    {
        GameObject go = Kit.Prefab(name);
        go.AddComponent<ExplosionContainer>().damage = damage;
        Kit.Obj("Particles", go).AddComponent<ParticleSystem>();
        for (int i = 0; i < delays.Length; i++)
        {
            // Part i sits at x i for even i and -i for odd i, with y i. PlayerBlast's three parts
            // land at (0, 0), (-1, 1) and (2, 2) with timers 0, 0.2 and 0.4.
            GameObject part = Kit.Obj(name + i, go, i % 2 == 0 ? i : -i, i);
            Kit.Art(part, "blast", 2, 2);
            Kit.Box(part, 2, 2);
            Explosion explosion = part.AddComponent<Explosion>();
            explosion.timer = delays[i];
            explosion.radius = 4;
            explosion.explosionSpeed = 15;
            explosion.magnitude = 1;
            explosion.fadeOutTime = 0.5f;
        }
        return go;
    }

    private static T Shot<T>(string name, string tag, float width, float height, int damage, float speed, string description) where T : AbstractShot
    {
        GameObject go = Kit.Prefab(name, tag);
        Kit.Art(go, name.ToLower(), width, height);
        // Art and box share width and height, and the body is dynamic with zero gravity from
        // Kit.Body.
        Kit.Box(go, width, height);
        Kit.Body(go);
        T shot = go.AddComponent<T>();
        shot.damage = damage;
        shot.speed = speed;
        shot.description = description;
        return shot;
    }

    /// <summary>An enemy shot whose colour, trail and light follow its speed.</summary>
    private static GameObject EnemyBolt(string name, int damage)
    {
        ShootMover enemyShot = Shot<ShootMover>(name, "Shot", 2, 1, damage, 30, "shot.basic");
        enemyShot.isEnemy = true;
        // A small box: a burst's shots follow each other closely and must not touch.
        enemyShot.GetComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.5f);
        enemyShot.gameObject.AddComponent<TrailRenderer>();
        enemyShot.gameObject.AddComponent<Light2D>();
        enemyShot.lightColor = Colors(Color.yellow, Color.red);
        enemyShot.explosion = Spark;
        enemyShot.soundExplosion = Kit.Clip("shot_hit");
        return enemyShot.gameObject;
    }

    private static T Graine<T>(string name, float size, int damage, float speed, string description) where T : GraineShotScript
    {
        T shot = Shot<T>(name, "FriendShot", size, size, damage, speed, description);
        shot.explosion = Spark;
        shot.soundExplosion = Kit.Clip("splash");
        // The sprites array is empty rather than null.
        shot.sprites = new Sprite[0];
        return shot;
    }

    private static T Enemy<T>(string name, float size, int hp, int damages, int score) where T : BaseEnemyScript
    {
        GameObject go = Kit.Prefab(name, "Enemy");
        Kit.Art(go, name.ToLower(), size, size);
        Kit.Box(go, size, size);
        Kit.Body(go);
        T enemy = go.AddComponent<T>();
        // hp and currentHp start equal.
        enemy.hp = enemy.currentHp = hp;
        enemy.damages = damages;
        enemy.score = score;
        // Every enemy starts with chance 30; Debris later lowers it.
        enemy.chance = 30;
        enemy.direction = Vector2.zero;
        enemy.flashColor = Color.white;
        enemy.regularColor = Color.white;
        enemy.randomColors = new Color[0];
        enemy.legendPopSound = Kit.Clip("pop");
        enemy.explosion = Boom;
        enemy.bonuses = new[] { Bonus };
        // Only MeteorEnemy has debris, so it alone gets an empty array here.
        if (enemy is MeteorEnemy meteor) meteor.meteorDebris = new GameObject[0];
        // The bar above a hurt enemy: BaseEnemyScript enables it at the first hit.
        HealthFollowMonster bar = go.AddComponent<HealthFollowMonster>();
        bar.enabled = false;
        // The correction equals the enemy's size, for example 8 for the meteor.
        bar.healthBarCorrection = size;
        return enemy;
    }

    private static T Weapon<T>(string name, float width, float height, string description, int damage, float coolDown) where T : WeaponScript
    {
        GameObject go = Kit.Prefab(name, "Weapon");
        SpriteRenderer art = Kit.Art(go, name.ToLower(), width, height);
        // The outline of a common weapon; the crate recolours it by rarity.
        art.sharedMaterial = new Material(Shader.Find("Shader Graphs/Outline Sprite Lit"));
        art.sharedMaterial.SetColor("_OutlineColor", Color.white);
        // The trigger is at least 4 by 4: OraFist's 3 by 3 art gets a 4 by 4 box, and Shotgun's 6
        // by 2 gets 6 by 4.
        Kit.Box(go, Mathf.Max(width, 4), Mathf.Max(height, 4), true);
        Kit.Body(go, true);
        SimpleMover mover = go.AddComponent<SimpleMover>();
        mover.direction = Vector2.zero;
        // A zero direction and speed keep the weapon still until something changes its mover.
        mover.speed = Vector2.zero;
        T weapon = go.AddComponent<T>();
        weapon.weaponName = name;
        weapon.description = description;
        weapon.rank = 1;
        weapon.damage = damage;
        weapon.coolDown = coolDown;
        weapon.animationName = "isShooting";
        weapon.pickupSound = Kit.Clip("pickup");
        // The weapon sound uses the lowercase weapon name, for example "shotgun".
        weapon.weaponSound = Kit.Clip(name.ToLower());
        weapon.coolDownColor = Color.red;
        weapon.magnitude = 0.5f;
        weapon.fadeOutTime = 0.5f;
        return weapon;
    }

    private static SpawnSelector Spawn(GameObject owner, float x, float y, float angle = 0)
    {
        GameObject spawn = Kit.Obj("Spawn", owner, x, y);
        // An angle of 180 turns the spawn to face -x, as used for the cat and the drone.
        spawn.transform.localRotation = Quaternion.Euler(0, 0, angle);
        return spawn.AddComponent<SpawnSelector>();
    }

    private static GameObject Piece(string name)
    {
        // A piece has only art, with no collider or body.
        GameObject piece = Kit.Prefab(name);
        Kit.Art(piece, name.ToLower(), 1, 1);
        return piece;
    }
}
