// The game's three scenes as Unity's scene files would hold them, built out of GameObjects for
// the Unity stand-in. Materials and textures are blank placeholders.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    // The ad settings sheet that AdmanReader reads.
    public static string SheetUrl = Path.Combine(AppContext.BaseDirectory, "ads.tsv");

    static readonly string[] boxerNames = { "Kid Romero", "Iron Vance", "Big Tuli", "Sonny Blaze", "Marco Hook", "Duke Ferro",
        "Ivan Stone", "Lucky Nash", "Tito Cruz", "Red Malone", "Joe Thunder", "The Champ" };

    /// <summary>
    /// Host looks builders up by these names when a scene loads, after it has removed every object
    /// whose root is not kept, so each builder makes its whole scene from nothing.
    /// </summary>
    public static void Register()
    {
        Host.Register("loading", Loading);
        Host.Register("menu", Menu);
        // The fight scene's key is "scene", so a load of the fight must use that exact name; an
        // unknown name fails the dictionary lookup in Host's Load.
        Host.Register("scene", Fight);
    }

    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        GameObject made = new GameObject(name);
        // A null parent makes the object a root, and Host's Load destroys roots not marked kept.
        made.transform.SetParent(parent?.transform);
        // An object made inactive is skipped when Host wakes the built scene, so its behaviours
        // and its children's get Awake and OnEnable only on a later SetActive(true).
        made.SetActive(active);
        return made;
    }

    static Text Label(string name, GameObject parent = null, string text = "")
    {
        Text label = Make(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    // A boxer's 3D model: its skinned mesh is the first child.
    static GameObject Model(string name, string tag = "Untagged")
    {
        GameObject model = Make(name);
        // Only the root carries the tag, so FindGameObjectWithTag returns the model and not its
        // mesh child.
        model.tag = tag;
        Make(name + "Mesh", model).AddComponent<SkinnedMeshRenderer>();
        return model;
    }

    static Texture[] Blank(string name)
    {
        Texture[] textures = new Texture[7];
        // Names count from 1: Blank("RingTexture") gives RingTexture1 to RingTexture7.
        for (int i = 0; i < textures.Length; i++)
            textures[i] = new Texture { name = name + (i + 1) };
        return textures;
    }

    /// <summary>
    /// Menu and Fight each call this, so each of those scenes gets its own BoxersInfo with the same
    /// twelve entries.
    /// </summary>
    static void Boxers()
    {
        BoxersInfo info = Make("BoxersInfo").AddComponent<BoxersInfo>();
        info.Boxers = new List<BoxersInfo.BoxerInfo>();
        // Stats grow with the index: i = 0 gives Kid Romero, age 21, weight 60, height 1.70, and i
        // = 11 gives The Champ, age 32, weight 104, height 1.92; the 100f keeps the division in
        // floats, so heights do not all drop to 1.
        for (int i = 0; i < boxerNames.Length; i++)
            info.Boxers.Add(new BoxersInfo.BoxerInfo { Name = boxerNames[i], Age = 21 + i, Weight = 60 + 4 * i, Height = (170 + 2 * i) / 100f,
                skinMaterial = new Material("Skin" + (i + 1)), clothMaterial = new Material("Cloth" + (i + 1)) });
    }

    static void Loading()
    {
        // The network managers are children of this root, and DontDestroyOnLoad keeps a root, so a
        // call on Adman or on any of these components keeps the whole group.
        GameObject adman = Make("Adman");
        adman.AddComponent<GoSheets>();
        // SheetUrl is read here at build time, so it must be set before the loading scene is
        // built; AdmanReader's Start uses url on the first frame.
        adman.AddComponent<AdmanReader>().url = SheetUrl;
        adman.AddComponent<Adman>().nextScene = "menu";
        Make("AdmobManager", adman).AddComponent<AdmobManager>();
        // The two Audience Network managers differ only in their names, whose endings match
        // AdmanReader's audienceNetwork_fillRate and audienceNetwork_eCPM values.
        Make("AudienceNetworkManager_FillRate", adman).AddComponent<AudienceNetworkManager>();
        Make("AudienceNetworkManager_eCPM", adman).AddComponent<AudienceNetworkManager>();
        Make("UnityAdsManager", adman).AddComponent<UnityAdsManager>();
        Make("AdsKrakenManager", adman).AddComponent<AdsKrakenManager>();
        Make("GameServices").AddComponent<GameServicesManager>();
    }

    static void Menu()
    {
        Make("Controller").AddComponent<GameController>();
        UIController ui = Make("UIController").AddComponent<UIController>();
        ui.PopUp = Make("PopUp", ui.gameObject, false);
        Boxers();
        View(false);
        // View(true) gives EnemyView with EnemyName, EnemyHeight, EnemyWeight and EnemyAge labels
        // and an Enemy3D model.
        View(true);
        Make("LoadFight").AddComponent<LoadFight>();
        Make("LoadSurvivalMode").AddComponent<LoadSurvivalMode>();
        Label("SurvivalRecord").gameObject.AddComponent<ShowSurvivalRecord>();
        Make("GPlusButton").AddComponent<GPlusButton>();
        // The Reward label is a root of its own, not a child of AdmanButtons, and starts showing
        // 0.
        Make("AdmanButtons").AddComponent<AdmanButtons>().reward = Label("Reward", null, "0");
    }

    static void View(bool isIA)
    {
        string side = isIA ? "Enemy" : "Player";
        PlayerDataViewController view = Make(side + "View").AddComponent<PlayerDataViewController>();
        view.IsIA = isIA;
        view.Name = Label(side + "Name", view.gameObject);
        view.Height = Label(side + "Height", view.gameObject);
        view.Weight = Label(side + "Weight", view.gameObject);
        view.Age = Label(side + "Age", view.gameObject);
        view.Lock = Make(side + "Lock", view.gameObject);
        view.ArrowLeft = Make(side + "ArrowLeft", view.gameObject);
        view.ArrowRight = Make(side + "ArrowRight", view.gameObject);
        view.lockedMaterial = new Material("Locked");
        // Both fields point at the one model, so whichever of player3D or enemy3D the view uses,
        // it changes the same object.
        view.player3D = view.enemy3D = Model(side + "3D");
    }

    static void Fight()
    {
        Boxers();
        Make("CharacterSelector").AddComponent<CharacterSelector>();
        GameObject player = Model("Player", "Player");
        Model("Enemy", "Enemy");

        LevelManagerC hud = Make("HUD").AddComponent<LevelManagerC>();
        hud.Timer = Label("Timer", hud.gameObject);
        hud.PlayerHP = Make("PlayerHP", hud.gameObject).AddComponent<Image>();
        hud.PlayerST = Make("PlayerST", hud.gameObject).AddComponent<Image>();
        hud.IAHP = Make("IAHP", hud.gameObject).AddComponent<Image>();
        hud.IAST = Make("IAST", hud.gameObject).AddComponent<Image>();

        Textures textures = Make("Textures").AddComponent<Textures>();
        textures.Enviroments = Blank("Enviroment");
        textures.Rings = Blank("RingTexture");
        GameObject ring = Make("Ring");
        ring.AddComponent<MeshRenderer>();
        ring.AddComponent<RandomRing>().mats = new[] { new Material("RingRed"), new Material("RingBlue"), new Material("RingGold") };
        ring.AddComponent<EnviromentTextureChanger>();
        GameObject skybox = Make("Skybox");
        skybox.AddComponent<MeshRenderer>().material = new Material("Sky");
        skybox.AddComponent<EnviromentTextureChanger>().m_isSkybox = true;

        // Results is built inactive, so ResultsUI, SurvivalResults and OnEnableShowRate wake only
        // when it is activated, as FighterController's EndFight does.
        GameObject results = Make("Results", null, false);
        Label("ResultText", results).gameObject.AddComponent<ResultsUI>();
        SurvivalResults survival = results.AddComponent<SurvivalResults>();
        survival.btnHome = Make("HomeButton", results);
        survival.btnHome.AddComponent<LoadMenu>();
        survival.btnSurvival = Make("SurvivalButton", results);
        survival.btnSurvival.AddComponent<LoadSurvivalMode>();
        survival.mainMenuBtn = Make("MainMenuButton", results);
        survival.mainMenuBtn.AddComponent<LoadMenu>();
        results.AddComponent<OnEnableShowRate>();

        // FighterController sits on the player root and holds Results so that EndFight can show
        // it.
        player.AddComponent<FighterController>().results = results;
        Make("InputReader").AddComponent<InputReader>().controllerJS = player;
        Make("LoadMenu").AddComponent<LoadMenu>();

        RateMeManager rateMe = Make("RateMe").AddComponent<RateMeManager>();
        // The panel, and the stars and buttons made under it, stay inactive until the panel itself
        // is activated.
        rateMe.rateMePanel = Make("RateMePanel", rateMe.gameObject, false);
        rateMe.googlePlayUrl = "https://play.example/store/apps/details?id=boxing";
        rateMe.starsToggles = new List<Toggle>();
        for (int i = 1; i <= 5; i++)
        {
            Toggle star = Make("Star" + i, rateMe.rateMePanel).AddComponent<Toggle>();
            // Star1 alone starts on; Host.Click flips a Toggle's isOn, so clicking Star3 turns it
            // on and leaves Star1 on too.
            star.isOn = i == 1;
            rateMe.starsToggles.Add(star);
        }
        rateMe.rateButton = Make("RateButton", rateMe.rateMePanel).AddComponent<Button>();
        rateMe.laterButton = Make("LaterButton", rateMe.rateMePanel).AddComponent<Button>();

        GameObject nativeAd = Make("NativeAd");
        nativeAd.AddComponent<MeshRenderer>().material = new Material("NativeAd");
        // Set true from the start, so this native ad's IsReady returns true in every fight.
        nativeAd.AddComponent<AudienceNetworkNative>().ready = true;
        nativeAd.AddComponent<CheckFillRate>();
    }
}
