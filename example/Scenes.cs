// The two scenes, built in code as the editor's scene files would build them: objects, scripts,
// the fields the Inspector sets and the buttons it wires. Prefab templates are inactive objects;
// art is left out, a sprite is a named Sprite.
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Register keys each scene builder by build index: 1 for the menu and 2 for the run.
/// SceneManager.LoadSceneAsync records such an index in Engine.pending. The helpers below create
/// root objects unless a parent is given. Objects created inactive serve as templates or hidden
/// panels, and components added to them stay dormant until they are activated.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        Engine.builders[1] = Menu;
        Engine.builders[2] = Run;
    }

    static GameObject Obj(string name, float x = 0, float y = 0, GameObject parent = null, bool active = true)
    {
        var o = new GameObject(name);
        o.transform.position = new Vector3(x, y);
        // Position is set before parenting and worldPositionStays is true, so x and y stay world
        // coordinates. For example, x = 5 under a parent at x = 10 gives a local x of -5. A null
        // parent makes parent?.transform null, which leaves the object at the root.
        o.transform.SetParent(parent?.transform, true);
        o.SetActive(active);
        return o;
    }

    static GameObject Box(string name, float x, float y, float w, float h, string tag = "Untagged", bool active = true)
    {
        var o = Obj(name, x, y, null, active);
        o.tag = tag;
        o.transform.localScale = new Vector3(w, h, 1);
        o.AddComponent<BoxCollider>();
        return o;
    }

    static Button Btn(string name, GameObject parent = null, bool active = true)
    {
        var o = Obj(name, 0, 0, parent, active);
        o.AddComponent<Image>();
        return o.AddComponent<Button>();
    }

    static Text Txt(string name, string text, bool active = true)
    {
        // Txt takes no parent, so every text object is created at the root.
        var t = Obj(name, 0, 0, null, active).AddComponent<Text>();
        t.text = text;
        return t;
    }

    /// <summary>
    /// Images always start inactive, so help and game-over pictures stay hidden until something
    /// activates them.
    /// </summary>
    static Image Img(string name, GameObject parent = null) => Obj(name, 0, 0, parent, false).AddComponent<Image>();

    // Scene 1: the menu, with its sliding panel, a rabbit running behind it and a tree.
    static void Menu()
    {
        var rabbit = Obj("player");
        rabbit.AddComponent<Animator>();
        rabbit.AddComponent<Rigidbody>();
        rabbit.AddComponent<movement>().speed = 3;
        rabbit.AddComponent<GoUp>();
        rabbit.AddComponent<drag>();
        var tree = Obj("tree", 10, 0);
        tree.tag = "Tree";
        // The tree's GoDown component is given the tree's own object.
        tree.AddComponent<GoDown>().tree = tree;
        var trees = Obj("trees");
        var gen = trees.AddComponent<randomtreegen1>();
        // The template is inactive, so it stays hidden while the generator uses it.
        gen.envi = Obj("menutree", 0, 0, null, false);
        gen.player = rabbit.transform;
        gen.parent = trees.transform;

        var menu = Obj("menu");
        menu.AddComponent<Animator>();
        var pm = menu.AddComponent<Panelmove>();
        pm.soundonsprite = new Sprite { name = "soundon" };
        pm.soundoffsprite = new Sprite { name = "soundoff" };
        pm.musiconsprite = new Sprite { name = "musicon" };
        pm.musicoffsprite = new Sprite { name = "musicoff" };
        // Unlike the other menu buttons, the menu and leaderboard buttons sit at the root rather
        // than under the menu object.
        pm.b = Btn("menubutton");
        pm.b1 = Btn("sound", menu);
        // The icons start on "on", matching SoundManager's mute flags, which start false.
        pm.b1.image.sprite = pm.soundonsprite;
        pm.b3 = Btn("music", menu);
        pm.b3.image.sprite = pm.musiconsprite;
        pm.b4 = Btn("musicon", menu);
        pm.b5 = Btn("panelbutton", menu);
        pm.panel = Obj("panel", 0, 0, null, false);
        // Each close button is both inactive and a child of an inactive panel, so it appears only
        // once both are activated.
        pm.b6 = Btn("panelclose", pm.panel, false);
        pm.b7 = Btn("panel2button", menu);
        pm.panel2 = Obj("panel2", 0, 0, null, false);
        pm.b8 = Btn("panel2close", pm.panel2, false);
        pm.b9 = Btn("helpbutton", menu);
        pm.helpimg = Img("help");
        pm.b10 = Btn("helpclose", pm.helpimg.gameObject, false);
        pm.leaderboardbtn = Btn("leaderboard");

        var play = Btn("play");
        var loading = Obj("loading", 0, 0, null, false);
        var lb = loading.AddComponent<loadingbar>();
        lb.loadingscreen = Obj("loadingscreen", 0, 0, null, false);
        lb.sl = lb.loadingscreen.AddComponent<Slider>();
        lb.b1 = play;
        lb.b2 = pm.b;
        lb.b3 = pm.leaderboardbtn;
        lb.t = Txt("title", "Runner");
        lb.panel = menu;
        // Loading starts inactive, so loadingbar stays dormant until Play is clicked and activates
        // it.
        play.onClick.AddListener(() => loading.SetActive(true));
    }

    // Scene 2: the run.
    static void Run()
    {
        var player = Obj("player", 0, 2);
        player.transform.localScale = new Vector3(2, 2, 2);
        player.AddComponent<CharacterController>();
        player.AddComponent<Animator>();
        // The start block is 42 wide at the origin, under the player placed at y = 2.
        Box("start", 0, 0, 42, 2);
        // The wide ground sits 20 below the start block and is the only object tagged "Ground".
        Box("ground", 0, -20, 1000000, 2, "Ground");
        var cam = Obj("camera", 0, 10);
        var camera = cam.AddComponent<Camera>();
        cam.AddComponent<camfollow>().player = player;

        var pausebtn = Btn("pausebutton");
        var jumpbtn = Btn("jumpbutton");
        var j = player.AddComponent<jump>();
        j.pausebtn = pausebtn;
        j.b = jumpbtn;
        j.txt = Txt("jumphint", "Tap to jump", false);
        j.txt2 = Txt("doublejumphint", "Tap again in the air", false);
        j.jumpspeed = 12;
        j.jsspeed = 2;
        // The jump button calls jump.taskonclick, which also clears the tutorials' static flags.
        jumpbtn.onClick.AddListener(j.taskonclick);

        var over = Obj("gameover", 0, 0, null, false);
        var go1 = Img("gameover1", over);
        var go2 = Img("gameover2", over);
        var restart = Btn("restart", over).gameObject.AddComponent<SceneChange1>();
        restart.i = go1;
        restart.i2 = go2;
        restart.GetComponent<Button>().onClick.AddListener(restart.Scenechangeone);
        var home = Btn("home", over);
        home.onClick.AddListener(home.gameObject.AddComponent<SceneChange>().Scenechangetwo);
        // collisionscript and GroundCollision share the same game-over panel and images.
        var cs = player.AddComponent<collisionscript>();
        cs.goi = go1;
        cs.goi2 = go2;
        cs.panel = over;
        cs.Gameoverparticles = Obj("particles", 0, 0, null, false);
        cs.tcs = Obj("treehitsound", 0, 0, null, false);
        cs.Camera1 = cam;
        var gc = player.AddComponent<GroundCollision>();
        gc.player = player;
        gc.go = go1;
        gc.go2 = go2;
        gc.panel = over;
        gc.fs = Obj("fallsound", 0, 0, null, false);

        // The pause component lives on the pause button itself. Resume is a child of the inactive
        // pause panel, so it shows only with that panel.
        var p = pausebtn.gameObject.AddComponent<pause>();
        p.panel = Obj("pausepanel", 0, 0, null, false);
        p.img = Img("pauseimg");
        p.player = player;
        pausebtn.onClick.AddListener(p.Pause);
        Btn("resume", p.panel).onClick.AddListener(p.resume);

        // Each generator gets an inactive template, the player's transform and a parent transform.
        var platforms = Obj("platforms");
        var pg = platforms.AddComponent<randomplatgen>();
        pg.envi = Box("platform", 0, 0, 34, 2, "Untagged", false);
        pg.player = player.transform;
        pg.parent = platforms.transform;
        var trees = Obj("trees");
        var tg = trees.AddComponent<randomtreegen>();
        tg.envi = Box("tree", 0, 12.5f, 2, 23, "Tree", false);
        tg.player = player.transform;
        tg.parent = trees.transform;
        var back = Obj("backtrees");
        var ot = back.AddComponent<Othertrees>();
        ot.envi = new GameObject[5];
        for (int i = 0; i < 5; i++) ot.envi[i] = Obj("backtree" + i, 0, 0, null, false);
        ot.player = player.transform;
        ot.parent = back.transform;
        // Othertrees is given the object that holds the tree generator.
        ot.tree = trees;
        var bushes = Obj("othertrees");
        var rg = bushes.AddComponent<randothertreegen>();
        rg.envi = Obj("othertree", 0, 0, null, false);
        rg.player = player.transform;
        rg.parent = bushes.transform;
        var carrots = Obj("collectibles");
        var cm = carrots.AddComponent<collectme>();
        cm.envi = new GameObject[4];
        for (int i = 0; i < 4; i++) cm.envi[i] = Obj("carrot" + i, 0, 0, null, false);
        cm.player = player.transform;
        cm.parent = carrots.transform;
        var bg1 = Obj("bg1", 0, 10);
        bg1.AddComponent<Rigidbody>();
        var bg2 = Obj("bg2", 0, 10);
        bg2.AddComponent<Rigidbody>();
        // Only bg2 carries bgmov, which holds both backgrounds and the camera.
        var bm = bg2.AddComponent<bgmov>();
        bm.bg1 = bg1;
        bm.bg2 = bg2;
        bm.mbg = cam;
        bm.par = Obj("backgrounds").transform;
        bm.player = player;
        bm.speed = 1;

        // The triggers are passed in x order: 48, then 60, then 128. Each one stops sideways
        // movement (jump.sidespeed = 0) and disables pause while its static flag is true and the
        // player is past it. Because the flags are static, a restarted run skips tutorials that
        // were already finished.
        Obj("jumptutorial", 48).AddComponent<jumptutorial>().player = player;
        Obj("doublejumptutorial", 60).AddComponent<doublejumptutorial>().player = player;
        var tut = Obj("treetutorial", 128).AddComponent<tutorial>();
        tut.player = player;
        tut.treetap = Txt("treehint", "Tap the tree", false);
        // A tree tap on the camera's drag-and-drop component is what clears the tree tutorial's
        // flag.
        var tap = cam.AddComponent<GameobjectDragAndDrop>();
        tap.player = player;
        tap.cam = camera;
        tap.tutorialtrig = tut.gameObject;
        tap.pausebtn = pausebtn;

        var sc = Txt("score", "0");
        // The score is the whole distance run since Start, because (int) truncates. For example, a
        // start at x = 0 and a player at x = 12.7 shows 12.
        var s = sc.gameObject.AddComponent<score>();
        s.player = player;
        s.t = sc;
        var game = Obj("game");
        game.AddComponent<Staticchecks>();
        var im = game.AddComponent<imanage>();
        im.enemy1 = Obj("enemy1");
        // Only enemy2 starts inactive.
        im.enemy2 = Obj("enemy2", 0, 0, null, false);
    }
}
