// The host's part: builds in code the objects that the game's scene would hold, puts the scripts on
// them and sets their fields as the engine's inspector would. Art is blank: materials, textures and
// clips are plain named objects. The UI camera looks along +z at screens laid out where the scripts
// move it; the courts stand at x 120, 60, 0 and 180.
using System;
using System.Reflection;
using AIS;
using UnityEngine;

/// <summary>
/// Holds the objects that Player reads after each command: the UI camera, the score, target and
/// timer texts, and the bug, ad and exit dialogs.
/// </summary>
public class GameScene
{
    /// <summary>
    /// Besides taking its own fields, this component is handed to every ball's PlayerController,
    /// and it is the listener to which the ad dialog sends OnOKClicked or OnCancelClicked.
    /// </summary>
    public AllButtonController controller;
    public Camera uiCamera;
    public GameObject hand, gameplayUI, bugScreen, exitPopup, adScreen, newBest, title, buttonLogout;
    public AudioSource music;
    public TextMesh score, target, timer;
    /// <summary>
    /// Filled by Build in layout order, so courts[0] through courts[3] stand at x 120, 60, 0 and
    /// 180; Player.Status names them court 1 to court 4 by those same x values.
    /// </summary>
    public Court[] courts = new Court[4];

    /// <summary>
    /// One court's objects, kept together so Build can wire each court's balls, rim and level to
    /// the others after all four are built.
    /// </summary>
    public class Court
    {
        public GameObject level, basket, rim, ground;
        public Transform backWall;
        /// <summary>
        /// Balls and shadows share an index: shadows[b] is placed under balls[b].
        /// </summary>
        public Rigidbody[] balls = new Rigidbody[3];
        public Transform[] shadows = new Transform[3];
        public Transform hitText;
        public ParticleSystem hitEffect;
        public AudioSource dribble;
    }

    /// <summary>Builds the scene with its saved values at prefsPath, wakes it and runs its first frame.</summary>
    public static GameScene Launch(string prefsPath)
    {
        // The path is set before anything is built or woken, so any saved value read during Load
        // or the first frame comes from this file.
        PlayerPrefs.path = prefsPath;
        var scene = new GameScene();
        scene.Build();
        EngineLoop.Load();
        // Load follows Build, which has already set every script field through Set.
        EngineLoop.Frame();
        return scene;
    }

    void Build()
    {
        // The controller comes first, so its taps are read before the card row's drags.
        var controllerObject = new GameObject("GameController");
        controller = controllerObject.AddComponent<AllButtonController>();
        // A single curve object is shared by ScrollView, each rim's Detector02Controller and the
        // controller.
        var curve = new AISAnimationCurve();
        AudioClip tapSound = new AudioClip("Tap"), menuMusic = new AudioClip("Menu music");
        // A null clip name leaves the source with no clip; the tick source's "Tick" clip is later
        // passed to the controller as timerSound.
        music = Source(controllerObject, "Music", null);
        AudioSource effects = Source(controllerObject, "Effects", null), tick = Source(controllerObject, "Timer tick", "Tick");
        AudioSource voice = Source(controllerObject, "Cheer voice", null), stampSound = Source(controllerObject, "New best", "Fanfare");
        AudioSource throwSound = Source(controllerObject, "Ball throw", null);

        // The UI camera starts at x -100, y 10, the main screen's place in Player.Status's table,
        // so the first status reads "main screen".
        uiCamera = Make("UICamera", null, -100, 10, -10).AddComponent<Camera>();
        // Placed at x 120, court 1's x. The MainCamera tag is what lets Camera.main find it, and
        // PixelOf uses Camera.main to see the balls.
        var mainCamera = Make("Main Camera", null, 120, 10, -14);
        mainCamera.tag = "MainCamera";
        mainCamera.transform.rotation = Quaternion.Euler(12, 0, 0);
        mainCamera.AddComponent<Camera>();

        var mainScreen = Make("MainScreen", null, -100, 10, 0);
        title = Make("Title", mainScreen, -8, 0.8f, -2);
        Button("ButtonPlay", mainScreen, 0, -1);
        Button("ButtonShare", mainScreen, 0, -2.2f);
        // The volume and mute buttons share the spot (-2, -4).
        var buttonVolume = Button("ButtonVolume", mainScreen, -2, -4);
        var buttonMute = Button("ButtonMute", mainScreen, -2, -4);
        Button("ButtonMultiLanguage", mainScreen, 0, -4);
        Button("ButtonBug", mainScreen, 2, -4);
        // Not parented, so these numbers are world coordinates. They fall inside the main screen's
        // area, two units right of its centre.
        var moreButton = Make("AISMore", null, -98, 14.2f, -2, new Vector3(1, 1, 0.1f));
        // At z -7 the bug screen lies between the main screen (z 0) and the camera (z -10). Its
        // close button sits a further 0.5 nearer, so a ray hits the button before the panel.
        bugScreen = Make("BugScreen", null, -100, 10, -7, new Vector3(6, 10, 0.1f), false);
        Button("ButtonClose", bugScreen, 2, 4, -0.5f);
        exitPopup = Make("ExitPopup", null, -100, 10, -7, null, false);

        // At (-70, 10), the place Status calls court selection.
        var selection = Make("LevelSelectionScreen", null, -70, 10, 0, null, false);
        var background = Make("ScrollBackground", selection, 0, 0, 0, new Vector3(20, 10, 0.1f));
        var container = Make("LevelContainer", selection, 0, 0, 0);
        var cards = new Collider[4];
        for (int i = 0; i < 4; i++)
        {
            // Cards stand 5 units apart at local x 0, 5, 10 and 15, and at z -1, in front of the
            // scroll background. Both have colliders, so a ray through a card hits the card first.
            cards[i] = Make("LevelScreen0" + (i + 1), container, 5 * i, 0, -1, new Vector3(1.5f, 4, 0.2f)).GetComponent<Collider>();
        }
        cards[0].tag = "Last01";
        cards[3].tag = "Last02";
        Button("ButtonBackScrollView", selection, -2.2f, -4.2f);
        // Each property name here must match a ScrollView field, because Set looks fields up by
        // name.
        Add<ScrollView>(selection, new { bgCol = background.GetComponent<Collider>(), col01 = cards[0], col02 = cards[1], col03 = cards[2], col04 = cards[3], orthoCamera = uiCamera, levelContainer = container.transform, animCurve = curve, sourcePos = Vector3.zero });

        var share = Make("ShareScreen", null, -10, 10, 0, null, false);
        Button("ButtonFacebook", share, 0, 0);
        buttonLogout = Button("ButtonLogout", share, 0, -1.5f);
        Button("ButtonBackShareScreen", share, -2, -4);

        var pause = Make("PauseScreen", null, -100, 30, 0, null, false);
        Button("ButtonResume", pause, 0, 1);
        Button("ButtonReplay", pause, 0, -0.5f);
        Button("ButtonMenu", pause, 0, -2);
        var failed = Make("StageFailedScreen", null, -40, 30, 0, null, false);
        failed.AddComponent<AudioSource>().clip = new AudioClip("Stage failed");
        // ButtonReplay and ButtonMenu repeat on three screens. PixelOf skips inactive objects and
        // needs the ray to hit that very collider, so a tap by name reaches the copy on the screen
        // in view.
        Button("ButtonReplay", failed, 0, -0.5f);
        Button("ButtonMenu", failed, 0, -2);
        var completed = Make("StageCompletedScreen", null, -70, 30, 0, null, false);
        completed.AddComponent<AudioSource>().clip = new AudioClip("Stage completed");
        Button("ButtonNextStage", completed, 0, 1);
        Button("ButtonReplay", completed, 0, -0.5f);
        Button("ButtonMenu", completed, 0, -2);
        var shop = Make("ShopScreen", null, -130, 10, 0, null, false);

        // ShowDialog moves this to the UI camera's x and y at z -8 before showing it. The buttons'
        // names OK and Cancel become Action_OK and Action_Cancel when ProcessInput handles a tap.
        adScreen = Make("AdScreen", null, 0, 0, -8, new Vector3(6, 10, 0.1f), false);
        Button("OK", adScreen, -1.2f, 0, -0.5f);
        Button("Cancel", adScreen, 1.2f, 0, -0.5f);

        // The gameplay UI's root is put 19.8 units left of the court in play; its parts sit in view.
        gameplayUI = Make("GameplayUI", null, 100.2f, 10.4f, -5, null, false);
        // Root x 100.2 plus 17.5 puts the Esc button at world x 117.5. The score, target and timer
        // texts land at 119, 120.5 and 122, around court 1's x of 120.
        Button("ButtonEsc", gameplayUI, 19.8f - 2.3f, 4, 0);
        score = Text("ScoreText", gameplayUI, 18.8f, 4.2f, "0");
        target = Text("TargetText", gameplayUI, 20.3f, 4.2f, "150");
        timer = Text("TimerText", gameplayUI, 21.8f, 4.2f, "30");
        var criticalTime = Make("CriticalTime", gameplayUI, 21.8f, 3.5f, 0);
        criticalTime.transform.localScale = new Vector3(0.02f, 0.02f, 1);
        // Cheers slide in from the left of the court's view to its middle, then out to the right.
        var cheerRow = Make("Cheers", gameplayUI, 14.8f, 1, 0);
        string[] cheerWords = { "Good", "Great", "Awesome", "Perfect", "Excellent" };
        var cheers = new Transform[5];
        var cheerClips = new AudioClip[5];
        for (int i = 0; i < 5; i++)
        {
            cheers[i] = Text("Cheer" + (i + 1), cheerRow, 0, 0, cheerWords[i] + "!").transform;
            // Text places each cheer at z 0; this moves it one unit deeper before hiding it.
            cheers[i].localPosition = new Vector3(0, 0, 1);
            cheers[i].gameObject.SetActive(false);
            cheerClips[i] = new AudioClip(cheerWords[i] + " voice");
        }
        // The pause screen carries the script that is handed the five cheers.
        Add<HideAppreciationText>(pause, new { appreciationText = cheers });

        // Near court 1's middle (x 120), in front of its balls.
        hand = Make("Hand", null, 121, 8, -7);
        hand.AddComponent<Hint>();
        // Near the stage completed screen at (-70, 30), and nearer the camera than that screen.
        newBest = Make("NewBestStamp", null, -71.5f, 30.5f, -12, null, false);
        newBest.transform.localScale = new Vector3(20, 20, 1);
        newBest.AddComponent<Renderer>().material = new Material("Stamp");
        title.AddComponent<Renderer>();

        // Example, row 0: the balls start at local x -1.5, 0 and 1.5 (118.5 - 120 and so on). The
        // stand gets local y 6 + 2.5 + 8.493572 = 16.993572, so the basket lands 2.5 above ball
        // height and 5 units beyond the balls for every row.
        float[,] layout =
        {
            // x, ball height, ball depth, basket's local y and z, the balls' x
            { 120, 6, -1.934387f, -8.493572f, -2.314066f, 118.5f, 120, 121.5f },
            { 60, 5.644862f, -3.355137f, -11.85553f, -1.329592f, 58.47791f, 59.97791f, 61.47791f },
            { 0, 5, -1.862826f, -9.483881f, -2.166376f, -1.404503f, 0, 1.477297f },
            { 180, 5.37227f, -3, -7.697781f, -2.049951f, 178.5f, 180, 181.5f },
        };
        for (int n = 0; n < 4; n++)
        {
            // Courts are numbered from 1, giving names such as Level01 and the types SoundLevel01
            // to SoundLevel04.
            courts[n] = BuildCourt(n + 1, layout, music, tick);
        }
        // Index k holds court k+1's hit text, matching the courts array.
        Transform[] hitTexts = Array.ConvertAll(courts, c => c.hitText);
        foreach (Court court in courts)
        {
            foreach (Rigidbody ball in court.balls)
            {
                // Every ball on a court gets its own PlayerController, and each one is handed all
                // three balls and shadows of that court.
                Add<PlayerController>(ball.gameObject, new { hand, scoreTextMesh = score, targetTextMesh = target, audioSource05 = throwSound, ballThrowClip = new AudioClip("Throw"), ballSpeedX = 10f, ballSpeedY = 10f, maxVelocity = 800f, minVelocity = 400f, ball01 = court.balls[0], ball02 = court.balls[1], ball03 = court.balls[2], ballShadow01 = court.shadows[0], ballShadow02 = court.shadows[1], ballShadow03 = court.shadows[2], allButtonController = controller });
            }
            // Each court's ScaleManagement is given its own balls and wall, but always court 1's
            // level as level01.
            Add<ScaleManagement>(court.level, new { backWall = court.backWall, ball01 = court.balls[0].transform, ball02 = court.balls[1].transform, ball03 = court.balls[2].transform, level01 = courts[0].level });
            // Each rim's script is handed all four courts' levels, baskets and hit effects, not
            // just its own.
            Add<Detector02Controller>(court.rim, new { hand, level01 = courts[0].level, level02 = courts[1].level, level03 = courts[2].level, level04 = courts[3].level, audioSource06 = voice, appreciationClip = cheerClips, basket01 = courts[0].basket.transform, basket02 = courts[1].basket.transform, basket03 = courts[2].basket.transform, basket04 = courts[3].basket.transform, ringSound = new AudioClip("Ring"), appreciationText = cheers, basketHitText = hitTexts, scoreText = score, scoreTextMesh = score, targetTextMesh = target, basketHitEffect01 = courts[0].hitEffect.gameObject, basketHitEffect02 = courts[1].hitEffect.gameObject, basketHitEffect03 = courts[2].hitEffect.gameObject, basketHitEffect04 = courts[3].hitEffect.gameObject, curve });
        }

        // Sets fields on the component that already exists. The SoundLevel components read here
        // were added by BuildCourt, so this must run after the courts are built. The eleven title
        // materials follow the Language enum; stampTextures has ten entries, in the string's
        // order.
        Set(controller, new
        {
            ExitPopup_Object = exitPopup, AdScreen_Object = adScreen, animCurve = curve, hint = hand.transform,
            scoreTextMesh = score, targetTextMesh = target, timerTextMesh = timer, criticalTime = criticalTime.transform,
            orthoCamera = uiCamera, camera = mainCamera.transform, mainScreen, levelSelectionScreen = selection,
            pauseScreen = pause, stageFailedScreen = failed, stageCompletedScreen = completed, gameplayUI, shopScreen = shop,
            shareScreen = share, bugScreen, levelContainer = container.transform, buttonVolume = buttonVolume.transform, buttonMute = buttonMute.transform,
            basket01 = courts[0].basket.transform, basket02 = courts[1].basket.transform, basket03 = courts[2].basket.transform, basket04 = courts[3].basket.transform,
            level01 = courts[0].level, level02 = courts[1].level, level03 = courts[2].level, level04 = courts[3].level,
            playButtonSound = tapSound, timerSound = tick.clip,
            soundLevel01 = courts[0].level.GetComponent<SoundLevel01>(), soundLevel02 = courts[1].level.GetComponent<SoundLevel02>(),
            soundLevel03 = courts[2].level.GetComponent<SoundLevel03>(), soundLevel04 = courts[3].level.GetComponent<SoundLevel04>(),
            audioClipBG = menuMusic, audioSource01 = music, audioSource02 = effects, audioSource03 = tick, audioSource06 = voice, audioSource07 = stampSound,
            gameTitle = title, matEnglish = new Material("Title English"), matSpanish = new Material("Title Spanish"), matArabic = new Material("Title Arabic"),
            matChinese = new Material("Title Chinese"), matJapanese = new Material("Title Japanese"), matRussian = new Material("Title Russian"),
            matKorean = new Material("Title Korean"), matDutch = new Material("Title Dutch"), matHindi = new Material("Title Hindi"),
            matGerman = new Material("Title German"), matFrench = new Material("Title French"),
            buttonLogout, AISMoreBtn = moreButton, appreciationText = cheers, newHighestScore = newBest.transform,
            stampTextures = Array.ConvertAll("German Spanish Arabic Chinese Japanese Russian Korean Dutch French English".Split(' '), l => new Texture2D("Stamp " + l)),
        });
        controllerObject.AddComponent<GameManager>().hand = hand;
        controllerObject.AddComponent<NotificationManager>();

        // The language menu's Awake creates the panel named LanguageMenu, which Status finds by
        // that name.
        var sdk = new GameObject("AIS");
        sdk.AddComponent<AISPromotionV2>();
        // The controller is passed as the listener that receives the dialog's answer.
        Add<AISAdsScreen>(sdk, new { dialog = adScreen, listener = controller, uiCamera });
        Add<AISMultiLanguageMenu>(sdk, new { uiCamera });
    }

    /// <summary>
    /// A court: ground, throw zone and back wall, three balls with shadows, and the basket, whose
    /// rim is two triggers (its top, then the rim) in front of a backboard. A straight swipe lifts a
    /// ball over the rim to the board, and it drops through; a ball lying under the rim rises along
    /// the board and drops through again.
    /// </summary>
    Court BuildCourt(int n, float[,] layout, AudioSource music, AudioSource tick)
    {
        int i = n - 1;
        float x = layout[i, 0], y = layout[i, 1], z = layout[i, 2];
        // The level starts inactive, so the court's objects are hidden until the level is switched
        // on.
        var court = new Court { level = Make("Level0" + n, null, x, 0, 0, null, false) };
        court.backWall = Make("BackWall", court.level, 0, y, z - 2).transform;
        // The ground box spans y from y-1.3 to y-0.3. The 0.5 ball, centred at y, starts 0.05
        // above it, and the shadows at y-0.3 lie on its top.
        court.ground = Make("Ground", court.level, 0, y - 0.8f, z + 15, new Vector3(40, 1, 40));
        court.ground.tag = "Ground";
        court.dribble = court.ground.AddComponent<AudioSource>();
        court.dribble.clip = new AudioClip("Dribble");
        Add<DribbleSoundController>(court.ground, new { audiosource04 = court.dribble, ballDribbleSound = court.dribble.clip });
        // The throw zone is a trigger box, 6 wide and 2 deep, centred where the balls start.
        var zone = Make("ThrowZone", court.level, 0, y, z, new Vector3(6, 1.5f, 2));
        Trigger(zone).AddComponent<CanThrowBall>();
        for (int b = 0; b < 3; b++)
        {
            string name = "Ball0" + (b + 1);
            // Ball x is taken relative to the court's x because the ball is a child of the level.
            // For example, 58.47791 - 60 gives -1.52209 on court 2.
            var ball = Make(name, court.level, layout[i, 5 + b] - x, y, z, new Vector3(0.5f, 0.5f, 0.5f));
            ball.tag = name;
            // Layer 12 makes PixelOf look through the main camera with a mask of only that layer.
            ball.layer = 12;
            court.balls[b] = ball.AddComponent<Rigidbody>();
            court.shadows[b] = Make(name + "Shadow", court.level, layout[i, 5 + b] - x, y - 0.3f, z).transform;
        }
        // The stand's offset cancels the basket's local offset, so the basket's position is set by
        // the first two terms alone.
        var stand = Make("BasketStand", court.level, 0, y + 2.5f - layout[i, 3], z + 5 - layout[i, 4]);
        court.basket = Make("Basket", stand, 0, layout[i, 3], layout[i, 4]);
        court.basket.AddComponent<Animation>();
        court.basket.AddComponent<BasketMovement>();
        // The top trigger sits 0.6 above the rim trigger and has the same size. Both go on layer
        // 11 through Trigger.
        Trigger(Make("Detector01", court.basket, 0, 0.6f, 0, new Vector3(4.2f, 0.3f, 0.9f))).AddComponent<Detector01Controller>();
        court.rim = Trigger(Make("Detector02", court.basket, 0, 0, 0, new Vector3(4.2f, 0.3f, 0.9f)));
        // Backboard: 0.35 up and 0.7 beyond the rim, 6 wide and 6.3 tall.
        Make("Backboard", court.basket, 0, 0.35f, 0.7f, new Vector3(6, 6.3f, 0.2f));
        court.hitEffect = Make("BasketHitEffect0" + n, court.basket, 0, 0, 0).AddComponent<ParticleSystem>();
        court.hitText = Text("BasketHitText", court.level, 0, 12.7f, "Swish!").transform;
        court.hitText.gameObject.SetActive(false);
        // The assembly-qualified name resolves SoundLevel01 to SoundLevel04 in the Game assembly
        // at run time, because the type differs by court.
        Add(court.level, Type.GetType("SoundLevel0" + n + ", Game"), new { audioSource01 = music, audioSource03 = tick, audioClipBG = new AudioClip("Court " + n + " music") });
        return court;
    }

    /// <summary>
    /// With no parent the position is world space. Without a box the object has no collider, so
    /// PixelOf and taps can never find it. Active state is set last, after the parts are in place.
    /// </summary>
    static GameObject Make(string name, GameObject parent, float x, float y, float z, Vector3? box = null, bool active = true)
    {
        var o = new GameObject(name);
        if (parent != null)
        {
            o.transform.parent = parent.transform;
        }
        o.transform.localPosition = new Vector3(x, y, z);
        if (box != null)
        {
            o.AddComponent<Collider>().size = box.Value;
        }
        o.SetActive(active);
        return o;
    }

    /// <summary>
    /// The default z of -5 puts the button in front of its screen, toward the UI camera at z -10.
    /// </summary>
    static GameObject Button(string name, GameObject screen, float x, float y, float z = -5)
    {
        return Make(name, screen, x, y, z, new Vector3(2, 0.8f, 0.1f));
    }

    /// <summary>A trigger on the layer (11) that the balls' shadow rays pass through.</summary>
    static GameObject Trigger(GameObject o)
    {
        // Needs an object made with a box, since only those have a collider.
        o.GetComponent<Collider>().isTrigger = true;
        o.layer = 11;
        return o;
    }

    static TextMesh Text(string name, GameObject parent, float x, float y, string text)
    {
        // Texts get no collider, so they can't be tapped or found by PixelOf.
        var mesh = Make(name, parent, x, y, 0).AddComponent<TextMesh>();
        mesh.text = text;
        return mesh;
    }

    static AudioSource Source(GameObject parent, string name, string clip)
    {
        var source = Make(name, parent, 0, 0, 0).AddComponent<AudioSource>();
        source.clip = clip == null ? null : new AudioClip(clip);
        return source;
    }

    static T Add<T>(GameObject o, object fields) where T : Component
    {
        return (T)Add(o, typeof(T), fields);
    }

    static Component Add(GameObject o, Type type, object fields)
    {
        // Fields are set only after the component is added, from the values object.
        Component component = o.AddComponent(type);
        Set(component, fields);
        return component;
    }

    /// <summary>Sets the component's fields from the like-named values, as the inspector does.</summary>
    static void Set(Component component, object fields)
    {
        // Each property of the anonymous object names a field, public or not. A name with no such
        // field makes GetField return null, and SetValue then throws.
        foreach (PropertyInfo value in fields.GetType().GetProperties())
        {
            FieldInfo field = component.GetType().GetField(value.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            field.SetValue(component, value.GetValue(fields));
        }
    }
}
