/*
 * Builds each scene named in Host's table by making objects, adding components and setting the
 * scripts' inspector fields directly. Every Make adds its object to Engine.objects at once, so the
 * order of statements here is the order in which Engine.Begin later calls Awake and Start, and
 * within one object the order its components were added. Prefab objects are taken out of the scene
 * and reach it only as copies made by Instantiate. Builders run inside Engine.Load after the scene
 * was emptied, and Load starts the new scripts right after.
 */
using System.Linq;
using UnityEngine;

/// <summary>
/// Each scene built from the scripts of both parts, their inspector fields wired as the scene
/// would, with blank placeholder textures and clips named after their field. Objects are named
/// after the field that holds them; Start runs in the order they are made.
/// </summary>
public partial class Host
{
    void Levels()
    {
        // The loading window starts inactive, so its scripts do not run and GameObject.Find does
        // not see it until something activates it.
        GameObject loading = Make("Loading_window", false);
        GameObject selection = Make("LevelSelection_window");
        // The Animation here plays nothing and reports no clip as playing.
        selection.AddComponent<Animation>();
        GUITexture page = Make("Portion_gui").AddComponent<GUITexture>();
        // Five page textures, portion_Texture0 to portion_Texture4; the page picture starts on the
        // first.
        Texture2D[] pages = Blanks("portion_Texture", 5);
        page.texture = pages[0];
        Texture2D[] stars = Blanks("star_Texture", 4);
        // Sixteen of each, one per level slot, numbered from 1: label1 to label16.
        GUIText[] labels = Enumerable.Range(1, 16).Select(n => Text("label" + n)).ToArray();
        GUITexture[] starPictures = Enumerable.Range(1, 16).Select(n => Make("star" + n).AddComponent<GUITexture>()).ToArray();
        GameObject[] locks = Enumerable.Range(1, 16).Select(n => Make("lock" + n)).ToArray();
        Texture2D normal = Blank("normal_texture");
        Texture2D select = Blank("selectr_texture");
        // Both arrows share the same arrays and windows; only btn and the position differ, Next at
        // x 700 and Back at x 36.
        foreach (Arrow btn in new[] { Arrow.Next, Arrow.Back })
        {
            arrow pager = Button<arrow>(btn == Arrow.Next ? "next" : "back", btn == Arrow.Next ? 700 : 36, 20, normal);
            pager.btn = btn;
            pager.normal_texture = normal;
            pager.selectr_texture = select;
            // Button adds an AudioSource before the script, so audio here is that source and not
            // null.
            pager.audio_source = pager.audio;
            pager.Portion_gui = page;
            pager.portion_Texture = pages;
            pager.star_gui = starPictures;
            pager.star_Texture = stars;
            pager.levelno_gui = labels;
            pager.lock_ = locks;
            pager._level_window = selection;
        }
        for (int slot = 0; slot < 16; slot++)
        {
            // Slots form a 4 by 4 grid, 80 pixels apart across and 70 down: slot 5 gives level6 at
            // (180, 170).
            levelno level = Button<levelno>("level" + (slot + 1), 100 + slot % 4 * 80, 100 + slot / 4 * 70, normal);
            // cg runs from 1 to 16, matching the number in the object's name.
            level.cg = slot + 1;
            level.normal_texture = normal;
            level.selectr_texture = select;
            level.btn_gui = level.guiTexture;
            level.audio_source = level.audio;
            level.Loading_window = loading;
            level.LevelSelection_window = selection;
        }
    }

    void LevelSelection()
    {
        GUITexture preview = Make("gui_levelselection").AddComponent<GUITexture>();
        GUIText score = Text("text_score");
        // The lock picture starts inactive.
        GameObject locked = Make("gui_lock", false);
        Texture2D[] pages = Blanks("tex_levelselection", 5);
        Texture2D normal = Blank("normal_texture");
        Button<openlevel>("openlevel", 368, 100, Blank("open"));
        arrow_levelselection next = Button<arrow_levelselection>("next", 700, 100, normal);
        arrow_levelselection back = Button<arrow_levelselection>("back", 36, 100, normal);
        back.btn = Type_arrow.Back;
        // Setting active on a component sets its whole object, so the back button's scripts do not
        // run and "click back" sends nothing until the object is activated again.
        back.active = false;
        foreach (arrow_levelselection pager in new[] { next, back })
        {
            pager.normal_texture = normal;
            // Blank is called once per arrow, so each gets its own texture, both named
            // selectr_texture.
            pager.selectr_texture = Blank("selectr_texture");
            pager.btn_sound = Clip("btn_sound");
            pager.gui_levelselection = preview;
            pager.tex_levelselection = pages;
            pager.text_score = score;
            // Five scores, one for each of the five page textures.
            pager.string_score = new[] { 100, 200, 300, 400, 500 };
            pager.gui_lock = locked;
            // Both arrows hold both pictures, which exist because both buttons were made above.
            pager.gui_next = next.guiTexture;
            pager.gui_back = back.guiTexture;
        }
    }

    void Runner()
    {
        // Window objects take the spelling of the fields they fill, so this one is named as the
        // field on p spells it.
        GameObject loading = Make("Loaing_window", false);
        GameObject gameScene = Make("GameScene_window");
        GameObject play = Make("Play_window");
        GameObject paused = Make("window_Pause", false);
        GameObject gameOver = Make("gameover_window", false);
        GameObject music = Make("bgSoundObj");
        // The music source is already playing when the scene's scripts start.
        music.AddComponent<AudioSource>().Play();
        Make("Speedometer");
        Make("ads_airpush").AddComponent<ads_airpush>();
        // The ground is the only solid collider in this scene: every other Solid here is a
        // trigger, and Physics.Raycast skips triggers and wheel colliders.
        Solid("ground", "Untagged", false, 0, 0, 0);

        GameObject board = Make("countdown");
        // The Renderer gives this object a material whose "_MainTex" texture "show" reports.
        board.AddComponent<Renderer>();
        board.AddComponent<AudioSource>();
        Countdown countdown = board.AddComponent<Countdown>();
        countdown.countdown = Blanks("countdown", 4);
        countdown.sound123 = Clip("sound123");
        countdown.soundgo = Clip("soundgo");
        countdown.gogo = Clip("gogo");
        countdown.start_board = Make("start_board");
        countdown.star = true;

        // The car's collider is a trigger, so the wheels' ray never takes the car for ground.
        GameObject car = Solid("car", "PlayerCar", true, 0, 0.5f, 0).gameObject;
        car.AddComponent<Rigidbody>();
        car.AddComponent<AudioSource>();
        PlayerCar_Script driver = car.AddComponent<PlayerCar_Script>();
        // Wheels are separate objects, not children of the car, at x ±1 and z ±1.5; Wheel sets
        // their height to 0.6.
        driver.FrontLeftWheel = Wheel("FrontLeftWheel", -1, 1.5f);
        driver.FrontRightWheel = Wheel("FrontRightWheel", 1, 1.5f);
        driver.RearLeftWheel = Wheel("RearLeftWheel", -1, -1.5f);
        driver.RearRightWheel = Wheel("RearRightWheel", 1, -1.5f);
        driver.GearRatio = new[] { 4.31f, 2.71f, 1.88f, 1.41f, 1.13f, 0.93f };
        driver.text_coins = Text("text_coins");
        driver.text_distance = Text("text_distance");
        driver.text_velocity = Text("text_velocity");
        driver.gui_race = Make("gui_race").AddComponent<GUITexture>();
        driver.gui_break = Make("gui_break").AddComponent<GUITexture>();
        driver.tex_race = Blanks("tex_race", 2);
        driver.tex_break = Blanks("tex_break", 2);
        driver.coins_sound = Clip("coins_sound");
        driver.text_distances = Text("text_distances");
        driver.text_coin = Text("text_coin");
        driver.text_closeovertake = Text("text_closeovertake");
        driver.text_distance_p = Text("text_distance_p");
        driver.text_coins_p = Text("text_coins_p");
        driver.text_closeovertake_p = Text("text_closeovertake_p");
        driver.text_total = Text("text_total");
        driver.gameover_window = gameOver;
        driver.gui_window = play;
        // As prefabs these appear only as copies made by Instantiate, which copies
        // destroyThisTimed with its field values; dust copies use 1, skid copies keep the script's
        // default.
        GameObject skid = Prefab("SkidMark");
        skid.AddComponent<destroyThisTimed>();
        GameObject dust = Prefab("Dust");
        dust.AddComponent<destroyThisTimed>().destroyTime = 1;
        foreach (WheelCollider collider in new[] { driver.FrontLeftWheel, driver.FrontRightWheel, driver.RearLeftWheel, driver.RearRightWheel })
        {
            // A collider named FrontLeftWheel gives a visible wheel named FrontLeftVisible.
            GameObject wheel = Make(collider.gameObject.name.Replace("Wheel", "Visible"));
            WheelAlignment_Script alignment = wheel.AddComponent<WheelAlignment_Script>();
            alignment.CorrespondingCollider = collider;
            alignment.SlipPrefab = skid;
            // Both scripts on a visible wheel read the same collider but hold different prefabs.
            WheelDust wheelDust = wheel.AddComponent<WheelDust>();
            wheelDust.CorrespondingCollider = collider;
            wheelDust.SlipPrefab = dust;
        }
        // A second trigger with the car's tag and position; it carries overtake and
        // car_check_colliders.
        GameObject body = Solid("car_body", "PlayerCar", true, 0, 0.5f, 0).gameObject;
        body.AddComponent<AudioSource>();
        body.AddComponent<overtake>();
        // The effect object starts inactive.
        body.AddComponent<car_check_colliders>().particals_effect = Make("particals_effect", false);

        // Prefabs feb_scene0 to feb_scene5 and feb_hurdle0 to feb_hurdle11; the trigger colliders
        // and tags set on them are copied by Instantiate.
        GameObject[] sceneries = Enumerable.Range(0, 6).Select(n => Prefab("feb_scene" + n)).ToArray();
        GameObject[] hurdles = Enumerable.Range(0, 12).Select(n => Prefab("feb_hurdle" + n)).ToArray();
        foreach (GameObject prefab in sceneries.Concat(hurdles))
            prefab.AddComponent<Collider>().isTrigger = true;
        foreach (GameObject hurdle in hurdles)
            hurdle.tag = "hurdle";
        foreach (string name in new[] { "fence_create", "fence_change" })
        {
            // fence_create sits at z 100 and fence_change at z 500; both get the same prefab
            // arrays and counts, and is_fence_change is true only for the second.
            fence_create fence = Solid(name, "Untagged", true, 0, 0, name == "fence_create" ? 100 : 500).gameObject.AddComponent<fence_create>();
            fence.feb_scene = sceneries;
            fence.feb_hurdle = hurdles;
            fence.is_fence_change = name == "fence_change";
            fence.fence_no = 2;
            fence.hurdle_no = 4;
        }
        // Further triggers along the road: frefab_destroy at z -50, and new_rearange_scene at z
        // 1200 holding the road object.
        Solid("frefab_destroy", "Untagged", true, 0, 0, -50).gameObject.AddComponent<frefab_destroy>();
        Solid("new_rearange_scene", "Untagged", true, 0, 0, 1200).gameObject.AddComponent<new_rearange_scene>().scene = Make("road");
        for (int n = 1; n <= 3; n++)
            Solid("coin" + n, "coins", true, 0, 1, 40 * n).gameObject.AddComponent<ratation>();
        Solid("hurdle", "hurdle", true, 2, 0.5f, 60).gameObject.AddComponent<rotate>();
        Solid("wood", "wood", true, -2, 0.5f, 80);

        check_level check = Make("check_level").AddComponent<check_level>();
        check.planGameObject = Make("planGameObject");
        check.playerGameobject = Make("playerGameobject");

        Texture2D normal = Blank("normal_texture");
        Texture2D select = Blank("selectr_texture");
        // Five buttons named by the lower-cased kind, "pause" to "next", at x 36, 116, 196, 276
        // and 356, y 400; all share the windows, textures, music object and Level_no 1.
        sPause[] kinds = { sPause.Pause, sPause.Resume, sPause.Mainmenu, sPause.Replay, sPause.Next };
        for (int n = 0; n < kinds.Length; n++)
        {
            p button = Button<p>(kinds[n].ToString().ToLower(), 36 + n * 80, 400, normal);
            button.btn = kinds[n];
            button.normal_texture = normal;
            button.selectr_texture = select;
            button.audio_source = button.audio;
            button.Play_window = play;
            button.window_Pause = paused;
            button.Level_no = 1;
            button.bgSoundObj = music;
            button.GameScene_window = gameScene;
            button.Loaing_window = loading;
        }
    }

    void Race()
    {
        // Made first, so its Start runs before the car's.
        screen_Change change = Make("screen_Change").AddComponent<screen_Change>();
        change.Loading_window = Make("Loading_window", false);
        change.First_window = Make("First_window");

        // Unlike the car in Runner this one has no collider, and only the two front wheels are
        // made.
        GameObject car = Make("car");
        car.AddComponent<Rigidbody>();
        car.AddComponent<AudioSource>();
        PlayerCa racer = car.AddComponent<PlayerCa>();
        racer.FrontLeftWheel = Wheel("FrontLeftWheel", -1, 1.5f);
        racer.FrontRightWheel = Wheel("FrontRightWheel", 1, 1.5f);
        racer.gui_race = Make("gui_race").AddComponent<GUITexture>();
        racer.gui_break = Make("gui_break").AddComponent<GUITexture>();
        racer.tex_race = Blanks("tex_race", 2);
        racer.tex_break = Blanks("tex_break", 2);
        racer.GearRatio = new[] { 4.31f, 2.71f, 1.88f, 1.41f, 1.13f, 0.93f };
        racer.guit_Time = Text("guit_Time");
        racer.guit_doller = Text("guit_doller");
        racer.guit_speed = Text("guit_speed");
        racer.guit_Tab = Text("guit_Tab");
        racer.centreofmarks = Make("centreofmarks").transform;
        // activecar0 to activecar2 start inactive.
        racer.activecar = Enumerable.Range(0, 3).Select(n => Make("activecar" + n, false)).ToArray();
        racer.window_Pause = Make("window_Pause", false);

        // Every Solid in Race is a trigger, so Physics.Raycast finds no ground in this scene.
        PlayerController player = Solid("player", "Player", true, 0, 0, 0).gameObject.AddComponent<PlayerController>();
        player.PickupEffect = Prefab("PickupEffect");
        player.ScoreText = Text("ScoreText");
        PickupController pickups = Make("PickupSpawnPoints").AddComponent<PickupController>();
        // Spawn points at x -10, 0 and 10, z 200; PickupController picks one of the three with
        // Random.Range(0, 3), which returns 0 to 2.
        pickups.SpawnPoints = Enumerable.Range(1, 3).Select(n => Solid("SpawnPoint" + n, "Untagged", true, 10 * n - 20, 0, 200).transform).ToArray();
        for (int n = 1; n <= 3; n++)
            Solid("pickup" + n, "Pickup", true, 0, 0, 30 * n);

        UIButtons button = Button<UIButtons>("UIButtons", 368, 300, Blank("normalTex"));
        // Reads back the texture passed to Button; the cast holds because Blank makes a Texture2D.
        button.normalTex = (Texture2D) button.guiTexture.texture;
        button.hoverTex = Blank("hoverTex");
    }

    static GameObject Make(string name, bool active = true)
    {
        GameObject made = new GameObject(name);
        // Inactive objects are skipped by the engine's script calls, GameObject.Find and
        // Physics.Raycast, but Host's Find and "show" still see them.
        made.active = active;
        return made;
    }

    /// <summary>
    /// Kept out of the scene, for Instantiate to copy.
    /// </summary>
    static GameObject Prefab(string name)
    {
        GameObject prefab = new GameObject(name);
        // The constructor has already added it to Engine.objects; once removed, it gets no Awake,
        // Start or Update and cannot be found, while each copy Instantiate makes joins the scene.
        Engine.objects.Remove(prefab);
        return prefab;
    }

    static GUIText Text(string name)
    {
        return Make(name).AddComponent<GUIText>();
    }

    static Collider Solid(string name, string tag, bool trigger, float x, float y, float z)
    {
        GameObject solid = Make(name);
        solid.tag = tag;
        solid.transform.position = new Vector3(x, y, z);
        // Solid returns the collider, so callers reach the object through gameObject.
        Collider collider = solid.AddComponent<Collider>();
        collider.isTrigger = trigger;
        return collider;
    }

    static WheelCollider Wheel(string name, float x, float z)
    {
        GameObject wheel = Make(name);
        wheel.transform.position = new Vector3(x, 0.6f, z);
        WheelCollider collider = wheel.AddComponent<WheelCollider>();
        // Reach is suspension 0.3 plus radius 0.4, so from height 0.6 the downward ray meets
        // ground at height 0 after 0.6 and the wheel counts as grounded.
        collider.radius = 0.4f;
        collider.suspensionDistance = 0.3f;
        return collider;
    }

    /// <summary>
    /// A picture on screen at x, y, with its sound and its script.
    /// </summary>
    static T Button<T>(string name, float x, float y, Texture texture) where T : MonoBehaviour, new()
    {
        GameObject button = Make(name);
        GUITexture picture = button.AddComponent<GUITexture>();
        // A 64 by 64 picture at (x, y); Host's "touch" by name hits its centre at (x + 32, y +
        // 32).
        picture.pixelInset = new Rect(x, y, 64, 64);
        picture.texture = texture;
        // The AudioSource is added before the script so that the script's audio finds it, and the
        // script is added last so that it is the component returned.
        button.AddComponent<AudioSource>();
        return button.AddComponent<T>();
    }

    static Texture2D Blank(string name)
    {
        return new Texture2D { name = name };
    }

    static Texture2D[] Blanks(string name, int count)
    {
        // Names get a suffix counted from 0: Blanks("tex_race", 2) gives tex_race0 and tex_race1.
        return Enumerable.Range(0, count).Select(n => Blank(name + n)).ToArray();
    }

    static AudioClip Clip(string name)
    {
        // A clip carries only a name, which "show" prints for the last clip played once.
        return new AudioClip { name = name };
    }
}
