/*
 * Builds the game's objects in code in place of scene files. Start registers Lay on sceneLoaded,
 * creates the persistent managers and loads the first scene. From then on each load calls Lay,
 * which lays out Main or a LevelNN scene by its name and leaves any other scene empty. The helpers
 * at the bottom create GameObjects by name, attach components, set public fields directly or
 * through reflection, and wire button listeners, so the scripts' lookups by name, tag and layer
 * find what they expect.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

namespace Example
{
    /// <summary>
    /// Does a scene file's part: lays out the persistent managers once and each scene as it loads,
    /// with the names, tags, layers and Inspector values the scripts look up.
    /// </summary>
    public static class SceneLayout
    {
        /// <summary>Build order: Main is 2 and LevelNN is 9 + NN.</summary>
        public static readonly string[] buildScenes = BuildList();

        static string[] BuildList()
        {
            var names = new string[40];
            // Forty slots: 0, 1 and 3 to 9 become Scene0 to Scene9, and 10 to 39 become Level01 to
            // Level30 with two-digit numbers; index 12, for example, gives Level03.
            for (int i = 0; i < names.Length; i++) names[i] = i == 2 ? "Main" : i < 10 ? "Scene" + i : "Level" + (i - 9).ToString("00");
            return names;
        }

        public static void Start(string scene, DataMgr.SelectedLanguage language, string prefsPath)
        {
            EngineHost.Reset();
            EngineHost.prefsPath = prefsPath;
            EngineHost.buildScenes = buildScenes;
            // Removing Lay before adding it keeps a single subscription when Start runs again.
            SceneManager.sceneLoaded -= Lay;
            SceneManager.sceneLoaded += Lay;

            Add<DataMgr>("DataMgr").language = language;
            GameObject sfx = Obj("SoundEffectMgr");
            sfx.AddComponent<AudioSource>();
            sfx.AddComponent<SoundEffectMgr>().uiClip = Clip("ui_click");
            GameObject bgm = Obj("SoundMgr");
            bgm.AddComponent<AudioSource>();
            bgm.AddComponent<SoundMgr>();
            // Only the two sound objects are marked persistent here; DataMgr and LoadingCtrl call
            // DontDestroyOnLoad in their own Awake.
            UnityEngine.Object.DontDestroyOnLoad(sfx);
            UnityEngine.Object.DontDestroyOnLoad(bgm);
            Add<LoadingCtrl>("LoadingCtrl");

            // The first scene loads through SceneManager too, so the Lay handler registered above
            // builds it like any later one.
            SceneManager.LoadScene(scene);
        }

        static void Lay(Scene scene, LoadSceneMode mode)
        {
            // Substring(5) drops "Level", so "Level07" lays out level 7; a scene such as Scene0
            // matches neither branch and gets nothing.
            if (scene.name == "Main") LayMain();
            else if (scene.name.StartsWith("Level")) LayLevel(int.Parse(scene.name.Substring(5)));
        }

        static void LayMain()
        {
            MainCamera().gameObject.AddComponent<TransparentRay>();
            var input = Add<MainInputCtrl>("MainInputCtrl");
            input.mainCube = Obj("MainCube");
            input.chapterBtns = new Button[4];
            // The chapter buttons get no click listener here.
            for (int i = 0; i < 4; i++) input.chapterBtns[i] = Btn("Chapter" + (i + 1) + "Btn", null, null);
            // The Exit and Reset dialogs go at the root and are opened by ExitBtn and ResetBtn.
            Dialog<PopupMenuCtrl2>("Exit", null, c => c.OnClinkYes, c => c.OnClickNo);
            Dialog<PopupMenuCtrl3>("Reset", null, c => c.OnClinkYes, c => c.OnClickNo);
        }

        static void LayLevel(int level)
        {
            GameObject manager = Obj("GameManager");
            GameMgr game = manager.AddComponent<GameMgr>();
            manager.AddComponent<Fading>();
            // Levels come in bands of five: (level - 1) / 5 is 0 for levels 1 to 5 and 1 for 6 to
            // 10, capped at 4 (size8) from level 21; level 7, for example, is size5.
            game.loadedLevel = (GameMgr.LoadedLevel)Math.Min(4, (level - 1) / 5);
            // size5 gives 1 / (4 + 1) = 0.2 and size4 gives 0.25, the cell size that Piece scales
            // the surface colliders by.
            float cell = 1f / (4 + (int)game.loadedLevel);

            Camera cam = MainCamera();
            // The audio filters and Blur start off; DataMgr turns Blur on when a dialog opens in a
            // playing scene.
            cam.gameObject.AddComponent<AudioLowPassFilter>().enabled = false;
            cam.gameObject.AddComponent<AudioReverbFilter>().enabled = false;
            cam.gameObject.AddComponent<Blur>().enabled = false;
            cam.gameObject.AddComponent<TransparentRay>();

            Transform playing = Obj("Playing").transform;
            Add<Image>("Background", playing);
            Add<Image>("RollbackBtn", playing).gameObject.AddComponent<Button>();
            Dialog<PopupMenuCtrl>("GoMain", playing, c => c.OnClinkYes, c => c.OnClickNo);

            var rotation = Add<TEST_ROTATION>("Cube");
            rotation.gameObject.layer = LayerMask.NameToLayer("Cube");
            rotation.target = Obj("CubeTarget");
            // ObserveBtn has to exist before the level-specific setup at the end, where
            // ObservationTutorial looks it up with GameObject.Find.
            Btn("ObserveBtn", playing, rotation.OnClickObserve).gameObject.AddComponent<ObserveBtnCtrl>();

            var outline = Add<CubeOutlineCtrl>("CubeOutline");
            // Each face is a thin slab half a unit from the centre on its side (left at -x, right
            // at -z, up at +y) with its renderer off; GameMgr.FaceAt casts touches against these
            // colliders.
            outline.COleft = Face("COleft", outline.transform, new Vector3(-0.5f, 0, 0), new Vector3(0.02f, 1, 1));
            outline.COright = Face("COright", outline.transform, new Vector3(0, 0, -0.5f), new Vector3(1, 1, 0.02f));
            outline.COup = Face("COup", outline.transform, new Vector3(0, 0.5f, 0), new Vector3(1, 0.02f, 1));

            var axis = Add<AxisMgr>("AxisMgr");
            axis.M_X = Mat("M_X", "_Color", Color.red);
            axis.M_Y = Mat("M_Y", "_Color", Color.green);
            axis.M_Z = Mat("M_Z", "_Color", Color.blue);
            axis.aliceOutline = Mat("BallOutline", "_OutlineColor", new Color(1, 1, 1, 0));
            for (int i = 1; i <= 2; i++)
            {
                // The two arrows are children of the cube, and each gets its own white material at
                // the same index in AxisMgr.arrowMaterialList.
                game.arrowObjList.Add(Obj("AxisArrow" + i, rotation.transform));
                axis.arrowMaterialList.Add(Mat("AxisArrow" + i, "_Color", Color.white));
            }
            Add<CubeCtrl>("CubeCtrl");

            // Each piece's surface collider lies over its top, where the rays of a block resting on it
            // (or falling onto it) reach, a little wider than its cell so probes on the cell's edge
            // meet it.
            Piece("Platform", "PLATFORM", new Vector3(4, 0, 0), cell);
            // Block1 sits one unit above the platform's position at x = 4, and Block2 at x = 6.
            Block("Block1", 1, new Vector3(4, 1, 0), cell);
            Block("Block2", 2, new Vector3(6, 1, 0), cell);
            GameObject gameOver = Obj("GameOver");
            gameOver.tag = "GAMEOVER";
            gameOver.transform.position = new Vector3(8, 0, 0);
            gameOver.transform.localScale = new Vector3(1, 0.02f, 1);
            gameOver.AddComponent<BoxCollider>();

            GameObject ball = Obj("Ball");
            ball.tag = "BALL";
            ball.layer = LayerMask.NameToLayer("Ball");
            ball.transform.position = new Vector3(0, 0.6f, 0);
            GameObject obstacle = Obj("Obstacle");
            obstacle.transform.position = new Vector3(0, -50, 0);
            obstacle.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
            obstacle.AddComponent<BoxCollider>();

            // Thunder1's three clips are set through Inspect by field name; Thunder2 and Thunder3
            // have their clip field set directly.
            Inspect(Lightning<Thunder1>("Thunder1"), ("clip1", Clip("thunder1")), ("clip2", Clip("thunder2")), ("clip3", Clip("thunder3")));
            Lightning<Thunder2>("Thunder2").clip = Clip("thunder_far");
            Lightning<Thunder3>("Thunder3").clip = Clip("thunder_faint");

            // Only levels 1, 2, 4 and 7 get a tutorial or intro; levels 1 and 2 share one object
            // layout under different controllers.
            if (level == 1) Tutorial(Add<TutorialCtrl>("Tutorial"));
            else if (level == 2) Tutorial(Add<TutorialCtrl1_2>("Tutorial"));
            else if (level == 4) IntroPanel();
            else if (level == 7) ObservationTutorial();
        }

        static void Tutorial(MonoBehaviour tutorial)
        {
            Transform t = tutorial.transform;
            // The fields are set by name because the two controller types share nothing here
            // beyond MonoBehaviour; ContinueText and Overall start inactive, and each animated
            // piece starts with its Image off.
            Inspect(tutorial,
                ("panel", Add<Image>("TutPanel", t).gameObject),
                ("tutText", Add<Text>("TutText", t).gameObject),
                ("arrow1", Animated("TutArrow1", t)), ("arrow2", Animated("TutArrow2", t)), ("arrow3", Animated("TutArrow3", t)),
                ("finger", Animated("Finger", t)), ("character", Animated("Character", t)), ("typo", Animated("Typo", t)),
                ("continueText", Hidden(Add<Text>("ContinueText", t).gameObject)),
                ("overallObj", Hidden(Obj("Overall", t))));
        }

        static void IntroPanel()
        {
            var intro = Add<TutPanelCtrl1_4>("TutorialPanel");
            Add<Image>("TutPanel", intro.transform);
            Add<Image>("TutImage", intro.transform);
            Btn("TutImgExitBtn", intro.transform, intro.OnClickExit);
            Add<Text>("TutText", intro.transform);
        }

        static void ObservationTutorial()
        {
            var tut = Add<TutorialCtrl2>("Tutorial2");
            // Prefabs is deactivated, so Tut2Ctrl under it is inactive in the hierarchy although
            // its own active flag is set; the tutorial reaches it through its field.
            GameObject prefab = Obj("Tut2Ctrl", Hidden(Obj("Prefabs")).transform);
            prefab.tag = "TUT2CTRL";
            tut.tutController = prefab;
            tut.panel = Add<Image>("Tut2Panel", tut.transform).gameObject;
            tut.TextObj = Obj("Tut2TextObj", tut.transform);
            tut.Tuttext = Add<Text>("Tut2Text", tut.TextObj.transform).gameObject;
            // GameObject.Find returns only active objects; ObserveBtn, made earlier in LayLevel
            // under the active Playing object, is found.
            tut.observBtn = GameObject.Find("ObserveBtn");
        }

        // A confirm dialog with its question, Yes and No; the button named prefix + "Btn" opens it.
        static void Dialog<T>(string prefix, Transform canvas, Func<T, UnityAction> yes, Func<T, UnityAction> no) where T : MonoBehaviour
        {
            // canvas may be null, which leaves the popup and its open button at the scene root.
            GameObject popup = Obj(prefix + "Popup", canvas);
            // The lambda captures this popup, so each prefix's button opens only its own dialog,
            // through DataMgr's show routine.
            Btn(prefix + "Btn", canvas, () => DataMgr.instance.GetShowAnimationFunc(popup));
            T ctrl = popup.AddComponent<T>();
            // yes and no select a method of the new component, so the buttons call this dialog's
            // own instance.
            Button yesBtn = Btn(prefix + "Yes", popup.transform, yes(ctrl));
            Button noBtn = Btn(prefix + "No", popup.transform, no(ctrl));
            Inspect(ctrl, ("askText", Add<Text>(prefix + "Ask", popup.transform).gameObject),
                ("posText", Add<Text>(prefix + "YesText", yesBtn.transform).gameObject),
                ("negaText", Add<Text>(prefix + "NoText", noBtn.transform).gameObject));
            if (ctrl is PopupMenuCtrl goMain)
            {
                goMain.yesBtn = yesBtn.gameObject;
                goMain.noBtn = noBtn.gameObject;
            }
            // The popup is hidden only after its component and children exist;
            // DataMgr.GetShowAnimationFunc shows it again when its open button is clicked.
            popup.SetActive(false);
        }

        static Camera MainCamera()
        {
            GameObject go = Obj("MainCamera");
            go.tag = "MainCamera";
            // Looks down at the cube from its front-left corner, showing the left, right and up faces.
            go.transform.rotation = Quaternion.Euler(30, 45, 0);
            // Rotating (0, 0, -10) by the camera's own rotation puts it 10 units back along its
            // view direction, so it looks straight at the origin.
            go.transform.position = go.transform.rotation * new Vector3(0, 0, -10);
            Camera cam = go.AddComponent<Camera>();
            cam.fieldOfView = 25;
            return cam;
        }

        static GameObject Face(string name, Transform parent, Vector3 position, Vector3 scale)
        {
            GameObject face = Obj(name, parent);
            face.layer = LayerMask.NameToLayer("Outline");
            face.transform.position = position;
            face.transform.localScale = scale;
            face.AddComponent<MeshRenderer>().enabled = false;
            face.AddComponent<BoxCollider>();
            return face;
        }

        static GameObject Piece(string name, string tag, Vector3 position, float cell)
        {
            GameObject piece = Obj(name);
            piece.transform.position = position;
            GameObject top = Obj(name + "Top", piece.transform);
            top.tag = tag;
            // The top sits 0.6 cell above the piece and measures 1.2 by 0.4 by 1.2 cells; at cell
            // 0.25 it is centred 0.15 up, spans y 0.10 to 0.20 and is 0.3 wide.
            top.transform.position = position + Vector3.up * 0.6f * cell;
            top.transform.localScale = new Vector3(1.2f * cell, 0.4f * cell, 1.2f * cell);
            top.AddComponent<BoxCollider>();
            return piece;
        }

        static void Block(string name, int id, Vector3 position, float cell)
        {
            PushCheck block = Piece(name, "PUSH", position, cell).AddComponent<PushCheck>();
            block.ID = id;
            block.stickToBall = true;
        }

        static T Lightning<T>(string name) where T : Component
        {
            GameObject go = Obj(name);
            go.AddComponent<Light>();
            return go.AddComponent<T>();
        }

        static GameObject Animated(string name, Transform parent)
        {
            GameObject go = Obj(name, parent);
            go.AddComponent<Image>().enabled = false;
            go.AddComponent<Animator>();
            return go;
        }

        // Sets Inspector fields by name, as a scene file's serialized values are.
        static void Inspect(Component target, params (string field, object value)[] values)
        {
            // A name with no public instance field makes GetField return null and the SetValue
            // call throw, so each name must match a field of the script and each value must fit
            // that field's type.
            foreach (var (field, value) in values) target.GetType().GetField(field, BindingFlags.Public | BindingFlags.Instance).SetValue(target, value);
        }

        static GameObject Hidden(GameObject go)
        {
            go.SetActive(false);
            return go;
        }

        static Button Btn(string name, Transform parent, UnityAction onClick)
        {
            Button button = Add<Button>(name, parent);
            button.gameObject.AddComponent<Image>();
            // With a null onClick the button has no listener; the Image gives it a graphic.
            if (onClick != null) button.onClick.AddListener(onClick);
            return button;
        }

        static Material Mat(string name, string property, Color color)
        {
            var mat = new Material(name);
            mat.SetColor(property, color);
            return mat;
        }

        // Missing art and sound: a blank placeholder clip.
        static AudioClip Clip(string name) { return AudioClip.Create(name, 1, 1, 44100, false); }

        static T Add<T>(string name, Transform parent = null) where T : Component { return Obj(name, parent).AddComponent<T>(); }

        static GameObject Obj(string name, Transform parent = null)
        {
            var go = new GameObject(name);
            // A null parent leaves the object at the scene root.
            go.transform.SetParent(parent);
            return go;
        }
    }
}
