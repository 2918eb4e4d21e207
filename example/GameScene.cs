/*
 * Assembles the match scene from plain GameObjects and returns its key parts in public fields so a
 * host can drive it. Build creates the GameManager first and gives it the audio, emoji, court and
 * shop managers. It then makes the trigger colliders, the ball with a child reach sphere, two
 * player bodies that follow the ball, the enemy, and the two courts. The static helpers all build
 * on new GameObjects. Those made through Prefab start inactive, so models, hats and buttons stay
 * hidden until something switches them on.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game scene built in code, as its scene file holds it: the managers, the shop with its
/// lists, the player, the enemy, the ball and the two courts, with their inspector fields wired.
/// The art is blank placeholders. Host.Add gives every field not wired here a fresh object.
/// </summary>
public class GameScene
{
    public GameManager gameManager;
    public ShopManager shopManager;
    public PlayerJump player;
    public KickBall enemy;
    public GameObject ball;
    public ScorePoint playerCourt;
    public ScorePoint enemyCourt;
    /// <summary>
    /// These are the colliders a host hands to OnTriggerEnter: ground and netsArea are
    /// free-standing tagged spheres, and reach is the KickBall sphere on the ball's Reach child.
    /// </summary>
    public Collider ground;
    public Collider netsArea;
    public Collider reach;

    /// <summary>
    /// Builds and wakes the scene; the scripts start in the first frame. The shop lists can still
    /// be changed until then.
    /// </summary>
    public static GameScene Build()
    {
        var scene = new GameScene();
        GameManager gm = Host.Add<GameManager>(new GameObject("GameManager"));
        scene.gameManager = gm;
        // AudioManager picks a source by the name of the object holding it, so the names given to
        // Sound here are the names it plays by.
        gm._audioManager = Host.Add<AudioManager>(new GameObject("AudioManager"), audio =>
            audio.soundEffects = new[] { Sound("wallBounce"), Sound("normalHitBall"), Sound("jumpSounds") });
        gm._emojiManager = Host.Add<EmojiManager>(new GameObject("EmojiManager"), emoji =>
        {
            emoji.playerEmoticon = Animated("PlayerEmoticon");
            emoji.enemyEmoticon = Animated("EnemyEmoticon");
            emoji.emoticonsType = new[] { "smiley", "troll", "positive", "rich", "angry" };
        });
        gm._destroyCourt = Host.Add<DestroyCourt>(new GameObject("DestroyCourt"));
        // One ShopManager goes to both the scene field and gm._shopManager, so the host and the
        // game share it.
        gm._shopManager = scene.shopManager = Shop();

        scene.ground = Trigger("Ground", "Ground");
        scene.netsArea = Trigger("NetsArea", "NetsArea");
        // The ball's Reach child gets its own sphere tagged KickBall, and a host sends that
        // collider to the enemy as the ball coming into reach.
        scene.ball = new GameObject("Ball") { tag = "Ball" };
        scene.ball.AddComponent<SphereCollider>();
        scene.ball.AddComponent<Rigidbody>();
        scene.reach = Child(scene.ball, "Reach").AddComponent<SphereCollider>();
        scene.reach.tag = "KickBall";
        Host.Add<FireBall>(scene.ball);
        Host.Add<BallWallsIndicator>(scene.ball);

        // Both player bodies follow the same ball. Only the first is kept in scene.player. The
        // second is built on an inactive Prefab and handed to the shop as playerGameObject2, and
        // its PlayerJump is dropped.
        scene.player = Player(new GameObject("Player"), scene.ball);
        GameObject player2 = Prefab("Player2");
        Player(player2, scene.ball);
        scene.shopManager.playerGameObject2 = player2;

        var enemy = new GameObject("Enemy") { tag = "Enemy" };
        enemy.AddComponent<SphereCollider>();
        enemy.AddComponent<Rigidbody>();
        // Animated objects start inactive, so the enemy model is switched on here, unlike the
        // emoticons.
        GameObject enemyModel = Animated("EnemyModel");
        enemyModel.SetActive(true);
        enemyModel.transform.parent = enemy.transform;
        Child(enemy, "JumpParticle").AddComponent<ParticleSystem>();
        scene.enemy = Host.Add<KickBall>(enemy, kick =>
        {
            kick.EnemyAnim = enemyModel;
            kick.thrustMin = 900;
            kick.thrustMax = 1100;
        });
        Host.Add<FollowBallSmoothly>(enemy, follow => follow.target = scene.ball.transform);

        // playerID is set crosswise: the enemy's court carries 1, which GameManager.IncreaseScore
        // treats as a player win, and the player's court carries 2.
        scene.playerCourt = Host.Add<ScorePoint>(new GameObject("PlayerCourt"), court => court.playerID = 2);
        scene.enemyCourt = Host.Add<ScorePoint>(new GameObject("EnemyCourt"), court => court.playerID = 1);
        return scene;
    }

    /// <summary>
    /// The shop with one entry in each list but the skins, where slot 0 stands for the custom
    /// character.
    /// </summary>
    public static ShopManager Shop()
    {
        // Every list but skinModels gets one entry, and every model and button starts inactive
        // through Prefab or LabelledButton.
        return Host.Add<ShopManager>(new GameObject("ShopManager"), shop =>
        {
            shop._shopMenu = Host.Add<ShopMenu>(new GameObject("ShopMenu"));
            shop.ballForceScript = Host.Add<BallConstantForce>(new GameObject("BallForce"));
            shop.skinParent = new GameObject("SkinParent");
            shop.randomParent = new GameObject("RandomParent");
            shop.watchRVButton = LabelledButton("WatchRVButton");
            shop.watchRVBallButton = LabelledButton("WatchRVBallButton");
            shop.watchRVBallcustomSkinModels = LabelledButton("WatchRVCustomSkinButton");
            shop.watchRVcustomHatsModelsButton = LabelledButton("WatchRVHatButton");
            shop.watchRVcustomGlassesModelsButton = LabelledButton("WatchRVGlassesButton");
            // Slot 0 of the skins stands for the custom character.
            shop.skinModels.Add(new ShopSkinsInfo { playerModel = Character("Skin0") });
            shop.skinModels.Add(new ShopSkinsInfo { playerModel = Character("Skin1") });
            shop.customSkinModels.Add(new CustomSkinInfo { playerModel = Character("Custom0") });
            shop.customHatsModels.Add(new CustomHatsInfo { hatModel = Prefab("Hat0") });
            shop.customGlassesModels.Add(new CustomGlassesInfo { glassesModel = Prefab("Glasses0") });
            // A ball entry pairs a normal model with its fever model, and both stay inactive.
            shop.ballSkins.Add(new BallInfo { ballModel = Prefab("Ball0"), ballFeverModel = Prefab("Ball0Fever") });
        });
    }

    /// <summary>
    /// A character prefab as the shop spawns it: an Animator and the parts PlayerStuff points at.
    /// </summary>
    public static GameObject Character(string name)
    {
        GameObject model = Prefab(name);
        model.AddComponent<Animator>();
        var stuff = model.AddComponent<PlayerStuff>();
        // The Animator is added before PlayerStuff so playerAnimator can point at it.
        stuff.playerAnimator = model.GetComponent<Animator>();
        // Trophy and both bandages are switched off, so a fresh character shows none of them, and
        // hats and glasses get empty parent transforms.
        stuff.winTrophy = Child(model, "Trophy");
        stuff.winTrophy.SetActive(false);
        stuff.jumpParticle = Child(model, "JumpParticle");
        stuff.jumpParticle.AddComponent<ParticleSystem>();
        stuff.SmashBallTrigger = Child(model, "SmashBallTrigger");
        stuff.SmashBallTrigger.AddComponent<SphereCollider>();
        stuff.hatsParent = Child(model, "Hats").transform;
        stuff.glassesParent = Child(model, "Glasses").transform;
        Child(model, "Bandage01").SetActive(false);
        Child(model, "Bandage02").SetActive(false);
        return model;
    }

    /// <summary>
    /// Every prefab starts inactive, so a caller that needs it live must call SetActive(true), as
    /// Build does for the enemy model.
    /// </summary>
    public static GameObject Prefab(string name)
    {
        var prefab = new GameObject(name);
        prefab.SetActive(false);
        return prefab;
    }

    public static GameObject Child(GameObject parent, string name)
    {
        var child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child;
    }

    public static GameObject Animated(string name)
    {
        GameObject go = Prefab(name);
        go.AddComponent<Animator>();
        return go;
    }

    /// <summary>
    /// The tag is set in the initializer before the collider is added, and the collider reads its
    /// tag through its game object.
    /// </summary>
    public static Collider Trigger(string name, string tag)
    {
        var go = new GameObject(name) { tag = tag };
        return go.AddComponent<SphereCollider>();
    }

    /// <summary>
    /// Serves both player bodies. The net thrust range of 300 to 400 is well below the normal 900
    /// to 1100, and the caller decides whether to keep the returned PlayerJump.
    /// </summary>
    static PlayerJump Player(GameObject body, GameObject ball)
    {
        body.tag = "Player";
        body.AddComponent<SphereCollider>();
        body.AddComponent<Rigidbody>();
        PlayerJump jump = Host.Add<PlayerJump>(body, j =>
        {
            // Left unset, so the jump drives the character the shop spawned.
            j.PlayerAnim = null;
            j.thrustMin = 900;
            j.thrustMax = 1100;
            j.netsThrustMin = 300;
            j.netsThrustMax = 400;
        });
        Host.Add<FollowBallSmoothly>(body, follow =>
        {
            follow.target = ball.transform;
            follow.isPlayer = true;
        });
        return jump;
    }

    /// <summary>
    /// Each sound gets its own object, because AudioManager matches sources by their object's name.
    /// </summary>
    static AudioSource Sound(string name) => new GameObject(name).AddComponent<AudioSource>();

    static GameObject LabelledButton(string name)
    {
        GameObject button = Prefab(name);
        Child(button, "Label").AddComponent<Text>();
        return button;
    }
}
