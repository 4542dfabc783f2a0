/*
 * Drives the game through the host's text commands and checks the resulting scenes, widget texts
 * and textures, saved prefs and engine statics, one scenario per test. Each test gets a fresh run
 * from the Game constructor, and commands in one Run call go in order, so prefs set before a
 * "load" are what the new scene reads. Waiting is done with the frames command, so each timed
 * expectation is tied to a frame count.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// One test a job of JOBS.md, played through the host as a player would.
/// </summary>
public class JobTests : Game
{
    /// <summary>
    /// With one level unlocked the first cell is open and the second locked; with 17 unlocked, the
    /// next page starts at level 17, its two saved stars pick star_Texture2, and lock2 stays up
    /// because level 18 is still locked.
    /// </summary>
    [Fact]
    public void LevelGridPagesWithNextAndBack()
    {
        Run("load levels");
        Assert.Equal(1, PlayerPrefs.GetInt("Total_unlock_levels"));
        Assert.False(Active("lock1"));
        Assert.True(Active("lock2"));
        Run("pref Total_unlock_levels 17", "pref LevelStars17 2", "load levels", "click next");
        Assert.Equal("portion_Texture1", Picture("Portion_gui"));
        Assert.Equal("17", Text("label1"));
        Assert.Equal("star_Texture2", Picture("star1"));
        Assert.False(Active("lock1"));
        Assert.True(Active("lock2"));
        Run("touch back");
        Assert.Equal("1", Text("label1"));
        Run("platform Android", "key Escape");
        Assert.Equal("mainmenu", host.scene);
    }

    /// <summary>
    /// Releasing the mouse on an unlocked cell shows the loading window, hides the grid and stores
    /// the level in levelSelection, but the scene itself only loads one frame later.
    /// </summary>
    [Fact]
    public void LevelButtonOpensAnUnlockedLevel()
    {
        Run("load levels", "send level1 OnMouseUp");
        Assert.True(Active("Loading_window"));
        Assert.False(Active("LevelSelection_window"));
        Assert.Equal(1, PlayerPrefs.GetInt("levelSelection"));
        Run("frames 1");
        Assert.Equal("level_1_scene", host.scene);
    }

    /// <summary>
    /// Page 0 expects 0/100 and page 1 expects 80/200, so the saved bestscore1 shows on the second
    /// page, against a target of 100 on page 0 and 200 on page 1; with two levels unlocked that
    /// page has no lock and opens playgame.
    /// </summary>
    [Fact]
    public void LevelPreviewPagesAndOpens()
    {
        Run("pref bestscore1 80", "pref unlocklevel 2", "load levelselection", "frames 6");
        Assert.Equal("0/100", Text("text_score"));
        Assert.Equal("tex_levelselection0", Picture("gui_levelselection"));
        Run("click next");
        Assert.Equal(1, PlayerPrefs.GetInt("currentlevel"));
        Assert.Equal("tex_levelselection1", Picture("gui_levelselection"));
        Assert.Equal("80/200", Text("text_score"));
        Assert.False(Active("gui_lock"));
        Run("click openlevel");
        Assert.Equal("playgame", host.scene);
    }

    /// <summary>
    /// Changing levelSelection while the scene is already loaded swaps plan and player after one
    /// frame, so the check is expected to follow the pref during play, not only at load.
    /// </summary>
    [Fact]
    public void CheckLevelShowsThePlanOnLevelOne()
    {
        Run("pref levelSelection 1", "load level_1_scene", "frames 1");
        Assert.True(Active("planGameObject"));
        Assert.False(Active("playerGameobject"));
        Run("pref levelSelection 2", "frames 1");
        Assert.False(Active("planGameObject"));
        Assert.True(Active("playerGameobject"));
    }

    [Fact]
    public void LoadingScreenReplacesTheFirstWindow()
    {
        Run("load playgame");
        Assert.True(Active("Loading_window"));
        Assert.False(Active("First_window"));
    }

    /// <summary>
    /// The first frame plays one beep and sets the scale to 1.5, which then shrinks. By frame 211
    /// the image is countdown3, both start prefs are 1, the static is_game_start releases the car
    /// and start_board is destroyed.
    /// </summary>
    [Fact]
    public void CountdownBeepsShrinksAndReleasesTheCar()
    {
        Run("pref sound 1", "load level_1_scene", "frames 1");
        Assert.Equal("sound123", Part<AudioSource>("countdown").oneShot.name);
        Assert.Equal(1.5f, Object("countdown").transform.localScale.x);
        Run("frames 10");
        Assert.True(Object("countdown").transform.localScale.x < 1.5f);
        Run("frames 200");
        Assert.Equal("countdown3", Part<Renderer>("countdown").material.GetTexture("_MainTex").name);
        Assert.Equal(1, PlayerPrefs.GetInt("startcarcontrol"));
        Assert.Equal(1, PlayerPrefs.GetInt("displayinfo"));
        Assert.True(PlayerCar_Script.is_game_start);
        Assert.Null(Object("start_board"));
    }

    [Fact]
    public void RunnerDrivesCollectsCoinsAndEndsOnTheScoreScreen()
    {
        // Speed and wheel rpm are set before 300 frames, past the 211 that the countdown test
        // needs, so the readings are taken while the car runs.
        Run("pref sound 1", "load level_1_scene", "speed car 20", "rpm FrontLeftWheel 300", "rpm FrontRightWheel 300", "frames 300");
        Assert.Equal("100", Text("text_velocity"));
        Assert.Equal("0.04", Text("text_distance"));
        Assert.Equal(0.78f, Part<AudioSource>("car").pitch, 0.01f);
        Run("enter car coin1", "frames 1");
        Assert.Equal("1", Text("text_coins"));
        Assert.Equal("coins_sound", Part<AudioSource>("car").oneShot.name);
        Assert.Null(Object("coin1"));
        // Stopping the car ends the run: the score screen replaces the play window, and the total
        // is both shown and saved in totolprice.
        Run("speed car 0", "frames 1");
        Assert.True(Active("gameover_window"));
        Assert.False(Active("Play_window"));
        Assert.Equal("0.04 Km", Text("text_distances"));
        Assert.Equal("4", Text("text_total"));
        Assert.Equal(4, PlayerPrefs.GetInt("totolprice"));
        // The ad is requested after a delay: none at game over, one within the next 100 frames.
        Assert.DoesNotContain("ad requested", log.ToString());
        Run("frames 100");
        Assert.Contains("ad requested", log.ToString());
    }

    /// <summary>
    /// Hurdle and wood each count as an overtake and coin2 does not, so two overtakes give ": 20",
    /// 10 points each.
    /// </summary>
    [Fact]
    public void OvertakesAreCountedOnTheScoreScreen()
    {
        Run("load level_1_scene", "speed car 20", "frames 210", "enter car_body hurdle", "enter car_body wood", "enter car_body coin2", "speed car 0", "frames 1");
        Assert.Equal("2", Text("text_closeovertake"));
        Assert.Equal(": 20", Text("text_closeovertake_p"));
    }

    /// <summary>
    /// Entering fence_create moves it to z 260 and spawns one enemy-tagged scenery piece at that z
    /// plus one hurdle; new_rearange_scene moves the road to z 2400.
    /// </summary>
    [Fact]
    public void TrackRepeatsAheadOfTheCar()
    {
        Run("load level_1_scene", "enter fence_create car");
        Assert.Equal(260, Object("fence_create").transform.position.z);
        GameObject scenery = Engine.objects.Single(o => o.name.StartsWith("feb_scene"));
        Assert.Equal("enemy", scenery.tag);
        Assert.Equal(260, scenery.transform.position.z);
        Assert.Single(Engine.objects, o => o.name.StartsWith("feb_hurdle"));
        Run("enter frefab_destroy " + scenery.name, "frames 1");
        // Assert.False relies on the object's bool conversion, which turns false once it is
        // destroyed, so a merely hidden clone would fail here.
        Assert.False(scenery);
        Run("enter new_rearange_scene car");
        Assert.Equal(2400, Object("road").transform.position.z);
    }

    [Fact]
    public void HurdleEffectRunsWhileInsideAHurdle()
    {
        Run("load level_1_scene", "enter car_body hurdle");
        Assert.True(Active("particals_effect"));
        Assert.True(Part<AudioSource>("car_body").isPlaying);
        Run("exit car_body hurdle");
        Assert.False(Active("particals_effect"));
        Assert.False(Part<AudioSource>("car_body").isPlaying);
    }

    /// <summary>
    /// Pause sets timeScale to 0; mainmenu puts it back to 1 before loading scene "0", so the menu
    /// does not start frozen.
    /// </summary>
    [Fact]
    public void InGameButtonsPauseLeaveReplayUnlockAndQuit()
    {
        Run("load level_1_scene", "touch pause");
        Assert.False(Active("Play_window"));
        Assert.True(Active("window_Pause"));
        Assert.False(Active("bgSoundObj"));
        Assert.Equal(0, Time.timeScale);
        Run("click mainmenu");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("0", host.scene);
        Run("load level_1_scene", "click replay");
        // Splitting on the load message gives one more piece than there are loads: the two
        // explicit loads plus the replay give 4.
        Assert.Equal(4, log.ToString().Split("loaded level_1_scene").Length);
        // next raises the unlock count from 1 to 2 after level 1; with 5 already unlocked it is
        // left at 5.
        Run("click next");
        Assert.Equal(2, PlayerPrefs.GetInt("Total_unlock_levels"));
        Assert.Equal("0", host.scene);
        Run("pref Total_unlock_levels 5", "load level_1_scene", "click next");
        Assert.Equal(5, PlayerPrefs.GetInt("Total_unlock_levels"));
        Run("load level_1_scene", "key Escape");
        Assert.True(Engine.quit);
    }

    /// <summary>
    /// On the ground the visible wheel sits at y 0.4 and copies the collider's 10 degree steer
    /// about y. A slip of 0.15 lays no skid while -0.2 lays one at ground height with a dust cloud.
    /// </summary>
    [Fact]
    public void WheelsSitOnTheGroundSpinSteerAndSkid()
    {
        Run("load level_1_scene", "rpm FrontLeftWheel 100");
        Part<WheelCollider>("FrontLeftWheel").steerAngle = 10;
        Run("frames 2");
        Transform wheel = Object("FrontLeftVisible").transform;
        Assert.Equal(0.4f, wheel.position.y, 0.001f);
        Assert.Equal(12, wheel.rotation.eulerAngles.x, 0.01f);
        Assert.Equal(10, wheel.rotation.eulerAngles.y, 0.01f);
        Run("slip FrontLeftWheel 0.15", "frames 1");
        Assert.Null(Object("SkidMark(Clone)"));
        Run("slip FrontLeftWheel -0.2", "frames 1");
        Assert.Equal(0, Object("SkidMark(Clone)").transform.position.y);
        Assert.NotNull(Object("Dust(Clone)"));
    }

    /// <summary>
    /// The mark is still there after 245 frames and gone after 255, so its lifetime falls between
    /// them.
    /// </summary>
    [Fact]
    public void SkidMarksAreRemovedAfterTheirTime()
    {
        Run("load level_1_scene", "slip FrontLeftWheel 0.2", "frames 1", "slip FrontLeftWheel 0");
        GameObject skid = Object("SkidMark(Clone)");
        Run("frames 245");
        Assert.True(skid);
        Run("frames 10");
        Assert.False(skid);
    }

    /// <summary>
    /// After 50 frames the coin has turned 30 degrees and the hurdle 50, so each spinner keeps its
    /// own rate.
    /// </summary>
    [Fact]
    public void SpinnersTurnAroundY()
    {
        Run("load level_1_scene", "frames 50");
        Assert.Equal(30, Object("coin2").transform.rotation.eulerAngles.y, 0.1f);
        Assert.Equal(50, Object("hurdle").transform.rotation.eulerAngles.y, 0.1f);
    }

    /// <summary>
    /// Car 2 is chosen from currentcar. A touch at x 100 presses the brake texture and at 700 the
    /// race texture; full throttle gives 600 / 4.31 torque, full steer 10 degrees, an Android tilt
    /// of 0.5 gives 2 degrees, and Escape pauses.
    /// </summary>
    [Fact]
    public void RaceCarDrivesSteersAndPauses()
    {
        Run("pref currentcar 2", "pref sound 1", "load playgame");
        Assert.True(Active("activecar2"));
        Assert.True(Part<AudioSource>("car").isPlaying);
        Run("touch 100 Began");
        Assert.Equal("tex_break1", Picture("gui_break"));
        Run("touch 700 Began");
        Assert.Equal("tex_race1", Picture("gui_race"));
        WheelCollider wheel = Part<WheelCollider>("FrontLeftWheel");
        Run("axis Vertical 1", "axis Horizontal 1", "speed car 12", "rpm FrontLeftWheel 500", "rpm FrontRightWheel 500", "frames 1");
        Assert.Equal(600 / 4.31f, wheel.motorTorque, 0.01f);
        Assert.Equal(10, wheel.steerAngle);
        Assert.Equal("Km/h        : 12", Text("guit_speed"));
        Assert.Equal(1.718f, Part<AudioSource>("car").pitch, 0.001f);
        Run("platform Android", "tilt 0.5", "frames 1");
        Assert.Equal(2, wheel.steerAngle, 0.001f);
        Run("key Escape");
        Assert.True(Active("window_Pause"));
        Assert.Equal(0, Time.timeScale);
    }

    /// <summary>
    /// The pickup moves to z 200 instead of being destroyed, and leaves an effect clone.
    /// </summary>
    [Fact]
    public void PickupsScoreAndRespawn()
    {
        Run("load playgame", "enter player pickup1");
        Assert.Equal("SCORE: 120", Text("ScoreText"));
        Assert.Equal(200, Object("pickup1").transform.position.z);
        Assert.NotNull(Object("PickupEffect(Clone)"));
    }

    [Fact]
    public void HoverButtonSwapsItsTexture()
    {
        Run("load playgame", "click UIButtons");
        Assert.Equal("hoverTex", Picture("UIButtons"));
        Assert.Contains("clicked", log.ToString());
        Run("send UIButtons OnMouseExit");
        Assert.Equal("normalTex", Picture("UIButtons"));
    }
}
