// The engine's part that Unity's scene files play: scene 0 (the menu) and scene 1 (the game), built
// in code with the game's scripts and the objects they look up, and put in the build list.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    public static void Register()
    {
        // The slot numbers are the indices that Engine.LoadScene and Application.LoadLevel take: 0
        // is the menu and 1 is the game.
        SceneManager.BuildList[0] = Menu;
        SceneManager.BuildList[1] = Game;
    }

    public static GameObject Make(string name, GameObject parent, bool active, Vector3 position = default)
    {
        GameObject go = new GameObject(name);
        // The position is set before parenting, and the parent setter keeps world position, so
        // position is always in world space.
        go.transform.position = position;
        if (parent != null) go.transform.parent = parent.transform;
        // Callers add components after this. On an inactive object, their Awake and OnEnable wait
        // until it is activated.
        go.SetActive(active);
        return go;
    }

    static void Menu()
    {
        GameObject canvas = Make("Canvas", null, true);
        MenuManager menu = Make("MenuManager", null, true).AddComponent<MenuManager>();
        menu.levelScreen = Make("Level_Selection", canvas, false);
        // The buttons are named "1" to "10"; Program finds level 2's button by the name "2".
        for (int i = 1; i <= 10; i++) Make(i.ToString(), menu.levelScreen, true).AddComponent<Button>();
        menu.levelImages = new GameObject[10];
        for (int i = 0; i < 10; i++)
        {
            // Only the first preview starts active.
            menu.levelImages[i] = Make("Preview" + (i + 1), menu.levelScreen, i == 0);
            menu.levelImages[i].AddComponent<Button>();
        }
        menu.MenuButtons = Make("MenuButtons", canvas, true);
        menu.Loading = Make("Loading", canvas, false);
        menu.Setting = Make("Setting", canvas, false);
        Make("SoundOn", menu.Setting, true).AddComponent<Image>();
        Make("off", menu.Setting, false).AddComponent<Image>();
        menu.HelpImage = Make("Help", canvas, false);
        menu.SoundOn = new Sprite { name = "SoundOn" };
        menu.SoundOff = new Sprite { name = "SoundOff" };

        AdManager ads = Make("AdManager", null, true).AddComponent<AdManager>();
        // The ad tests look for these exact ids in the printed ad lines.
        ads.Admobeinter = new[] { "ADMOB_INTERSTITIAL_ID" };
        ads.adMobId = "ADMOB_BANNER_ID";
        Make("HeyZapAdscCall", null, true).AddComponent<HeyZapAdscCall>().unityAdID = "UNITY_ADS_GAME_ID";
    }

    static void Game()
    {
        GameObject canvas = Make("Canvas", null, true);
        // These icons start inactive, so GameObject.Find skips them; the level's pizza below
        // shares the name "Pizza".
        foreach (string icon in new[] { "Pizza", "Cake", "Choco" }) Make(icon, canvas, false);
        GameManager1 manager = Make("GameManager", null, true).AddComponent<GameManager1>();
        manager.GameFail = Make("Fail", canvas, false);
        manager.Complete = Make("Complete", canvas, false);
        manager.PausePanel = Make("Pause", canvas, false);
        manager.Joystick = Make("Joystick", canvas, true);
        manager.TimerTxt = Make("Timer", canvas, true).AddComponent<Text>();
        manager.levels = new GameObject[10];
        // The levels are inactive roots; the test named
        // SetUp_ActivatesTheSavedLevelAndArmsItsCompletion shows that only the saved one gets
        // activated.
        for (int i = 0; i < 10; i++) manager.levels[i] = Make("Level" + (i + 1), null, false);

        GameObject pizza = Make("Pizza", manager.levels[0], true, new Vector3(0, 0, 16));
        pizza.tag = "Pizza";
        pizza.AddComponent<SphereCollider>().radius = 1;
        EatPizza eat = pizza.AddComponent<EatPizza>();
        eat.Pizza = new GameObject[4];
        // Each slice is parented to the pizza at the pizza's own world position, so all four sit
        // on its centre.
        for (int i = 0; i < 4; i++) eat.Pizza[i] = Make("Slice" + (i + 1), pizza, true, pizza.transform.position);

        GameObject rat = Make("Rat", manager.levels[0], true, new Vector3(0, 0, 6));
        rat.tag = "Rat";
        rat.AddComponent<CapsuleCollider>();
        rat.AddComponent<NavMeshAgent>();
        rat.AddComponent<Animation>();
        Animals_AI ai = rat.AddComponent<Animals_AI>();
        // The AI starts disabled and does not run until something enables it.
        ai.enabled = false;
        ai.walkSpeed = 0.5f;
        ai.walkAnim = new AnimationClip { name = "walk" };
        ai.attackAnims = new[] { new AnimationClip { name = "eat" } };
        rat.AddComponent<Distance>();

        GameObject cat = Make("Cat", null, true);
        cat.tag = "Player";
        cat.AddComponent<Animation>();
        cat.AddComponent<CapsuleCollider>().enabled = false;
        cat.AddComponent<DemoRpgCharaCS>();
        cat.AddComponent<time>();
        cat.AddComponent<Attack>();
        CatchRat catcher = cat.AddComponent<CatchRat>();
        catcher.player = cat;
        catcher.joystick = manager.Joystick;
        catcher.ratsdead = Make("RatsDead", canvas, true).AddComponent<Text>();
        catcher.finalDest = Make("Exit", manager.levels[0], false);
        Make("CatchScene", cat, false).AddComponent<Animator>();
    }
}
