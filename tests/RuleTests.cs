/*
 * Checks the edge cases behind the scenarios: paging ends, locked levels, gear limits, countdown
 * order, score sums, touch zones, sideways force limits, spawn ranges, the wood and hurdle effect,
 * the race clock, pause and resume, and suspension with no ground. Several tests read statics or
 * set component fields directly between frames to reach states the commands cannot.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules and branches that the jobs rest on.
/// </summary>
public class RuleTests : Game
{
    /// <summary>
    /// With 18 unlocked, back on page 0 stays at 0; page 1 starts at level 17, so cell 2 is open
    /// and cell 3 locked with an empty label. Further nexts stop at page 4, whose first cell is
    /// locked.
    /// </summary>
    [Fact]
    public void LevelGridStaysWithinFivePagesAndLocksPastTheUnlockedCount()
    {
        Run("pref Total_unlock_levels 18", "load levels", "click back");
        Assert.Equal(0, arrow.portion_no);
        Assert.Equal("portion_Texture0", Picture("Portion_gui"));
        Run("click next");
        Assert.False(Active("lock2"));
        Assert.True(Active("lock3"));
        Assert.Equal("", Text("label3"));
        Run("click next", "click next", "click next", "click next");
        Assert.Equal(4, arrow.portion_no);
        Assert.True(Active("lock1"));
        Assert.Equal("portion_Texture4", Picture("Portion_gui"));
    }

    /// <summary>
    /// With 3 unlocked, back on page 0 stays there and hides itself; page 3 is locked and openlevel
    /// there loads nothing; paging stops at 4, where next hides.
    /// </summary>
    [Fact]
    public void LevelPreviewHidesArrowsAtTheEndsAndRefusesLockedPages()
    {
        Run("pref unlocklevel 3", "load levelselection", "frames 6", "send back OnMouseUp");
        Assert.Equal(0, arrow_levelselection.portion_no);
        Assert.False(Active("back"));
        Assert.True(Active("next"));
        Run("click next", "click next");
        Assert.False(Active("gui_lock"));
        Run("click next");
        Assert.True(Active("gui_lock"));
        Run("click openlevel");
        Assert.Equal("levelselection", host.scene);
        Run("click next", "send next OnMouseUp");
        Assert.Equal(4, arrow_levelselection.portion_no);
        Assert.False(Active("next"));
        Assert.True(Active("back"));
    }

    /// <summary>
    /// A locked cell loads nothing. Cell 2 on page 1 is level 18; it loads level_1_scene, yet
    /// levelSelection keeps its earlier 5 instead of becoming 18.
    /// </summary>
    [Fact]
    public void LockedLevelLoadsNothingAndLevelsPastNineKeepTheSelection()
    {
        Run("load levels", "click level2");
        Assert.Equal("levels", host.scene);
        Assert.False(Active("Loading_window"));
        Run("pref levelSelection 5", "pref Total_unlock_levels 20", "load levels", "click next", "click level2");
        Assert.Equal("level_1_scene", host.scene);
        Assert.Equal(5, PlayerPrefs.GetInt("levelSelection"));
    }

    /// <summary>
    /// 1000 rpm gives gear 1 and 300 rpm drops gear 5 straight to 0 in one frame; gear 2 at 10000
    /// rpm and gear 3 at 100 rpm are expected to stay where they are.
    /// </summary>
    [Fact]
    public void GearsShiftUpPastMaxDownUnderMinAndStayWhenNoneFits()
    {
        Run("load playgame", "rpm FrontLeftWheel 1000", "rpm FrontRightWheel 1000", "frames 1");
        PlayerCa car = Part<PlayerCa>("car");
        Assert.Equal(1, car.CurrentGear);
        car.CurrentGear = 5;
        Run("rpm FrontLeftWheel 300", "rpm FrontRightWheel 300", "frames 1");
        Assert.Equal(0, car.CurrentGear);
        car.CurrentGear = 2;
        Run("rpm FrontLeftWheel 10000", "rpm FrontRightWheel 10000", "frames 1");
        Assert.Equal(2, car.CurrentGear);
        car.CurrentGear = 3;
        Run("rpm FrontLeftWheel 100", "rpm FrontRightWheel 100", "frames 1");
        Assert.Equal(3, car.CurrentGear);
    }

    /// <summary>
    /// Each frame records the image when it changes and checks the car is held until countdown3, so
    /// the images must run 0 to 3 in order with none skipped or repeated.
    /// </summary>
    [Fact]
    public void CountdownShowsThreeTwoOneGoBeforeReleasingTheCar()
    {
        Run("load level_1_scene");
        List<string> shown = new List<string>();
        for (int frame = 0; frame < 260; frame++)
        {
            Run("frames 1");
            string image = Part<Renderer>("countdown").material.GetTexture("_MainTex").name;
            if (image != shown.LastOrDefault())
                shown.Add(image);
            if (image != "countdown3")
                Assert.False(PlayerCar_Script.is_game_start);
        }
        Assert.Equal(new[] { "countdown0", "countdown1", "countdown2", "countdown3" }, shown);
        Assert.True(PlayerCar_Script.is_game_start);
    }

    /// <summary>
    /// 2.5 km gives ": 250", 100 a km; two coins ": 2"; the hurdle adds one overtake of 10; so 250
    /// + 2 + 10 = 262, added to the saved 50 for 312. After replay 1 km alone gives 100, nothing
    /// carries over, and the save reaches 412.
    /// </summary>
    [Fact]
    public void ScoreAddsKilometresCoinsAndOvertakesToTheSavedTotalOnEachGameOver()
    {
        Run("pref totolprice 50", "load level_1_scene", "speed car 20", "frames 210");
        // Setting distances directly fixes the kilometre part of the score.
        Part<PlayerCar_Script>("car").distances = 2.5f;
        Run("enter car coin1", "enter car coin2", "enter car_body hurdle", "speed car 0", "frames 1");
        Assert.Equal(": 250", Text("text_distance_p"));
        Assert.Equal(": 2", Text("text_coins_p"));
        Assert.Equal("262", Text("text_total"));
        Assert.Equal(312, PlayerPrefs.GetInt("totolprice"));
        Run("click replay", "speed car 20", "frames 210");
        Part<PlayerCar_Script>("car").distances = 1;
        Run("speed car 0", "frames 1");
        Assert.Equal("100", Text("text_total"));
        Assert.Equal(412, PlayerPrefs.GetInt("totolprice"));
    }

    [Fact]
    public void TouchLeftBrakesRightSpeedsUpAndTheCentreChangesNothing()
    {
        // A touch at x 399 brakes with drag 1, x 400 leaves drag unchanged, x 401 speeds up with
        // drag 0.15; a Stationary touch then sets drag to 0.24 and shows the race button released.
        Run("load level_1_scene", "speed car 30", "frames 210", "touch 399 Began");
        Rigidbody body = Part<Rigidbody>("car");
        Assert.Equal(1, body.drag, 0.001f);
        Assert.Equal("tex_break1", Picture("gui_break"));
        Run("touch 400 Moved");
        Assert.Equal(1, body.drag, 0.001f);
        Run("touch 401 Moved");
        Assert.Equal(0.15f, body.drag, 0.001f);
        Assert.Equal("tex_race1", Picture("gui_race"));
        Run("touch 401 Stationary");
        Assert.Equal(0.24f, body.drag, 0.001f);
        Assert.Equal("tex_race0", Picture("gui_race"));
    }

    /// <summary>
    /// Horizontal 1 pushes with 100000 even at x 5, while -1 at x 5 gives no push; a 20 degree
    /// heading with no input eases to 18 in one frame, and an Android tilt of -1 pushes with half
    /// the keyboard force.
    /// </summary>
    [Fact]
    public void RunnerIsPushedSidewaysWithinTheRoadAndEasesItsHeadingBack()
    {
        Run("load level_1_scene", "speed car 20", "frames 210", "axis Horizontal 1", "frames 1");
        Rigidbody body = Part<Rigidbody>("car");
        Assert.Equal(100000, body.force.x);
        body.transform.position = new Vector3(5, 0.5f, 0);
        Run("frames 1");
        Assert.Equal(100000, body.force.x);
        Run("axis Horizontal -1", "frames 1");
        Assert.Equal(0, body.force.x);
        body.transform.rotation = Quaternion.Euler(0, 20, 0);
        Run("axis Horizontal 0", "frames 1");
        Assert.Equal(18, body.transform.rotation.eulerAngles.y, 0.01f);
        Run("platform Android", "tilt -1", "frames 1");
        Assert.Equal(-50000, body.force.x);
    }

    [Fact]
    public void FenceChangeShiftsTheSpawnRanges()
    {
        // After fence_change, twenty respawns give scenery numbers 2 to 5 and hurdle numbers 4 to
        // 11, read from the digit after "feb_scene" and the text between "feb_hurdle" and the
        // first parenthesis.
        Run("load level_1_scene", "enter fence_change car");
        for (int pass = 0; pass < 20; pass++)
            Run("enter fence_create car");
        Assert.All(Engine.objects.Where(o => o.name.StartsWith("feb_scene")), o => Assert.InRange(o.name[9] - '0', 2, 5));
        Assert.All(Engine.objects.Where(o => o.name.StartsWith("feb_hurdle")), o => Assert.InRange(int.Parse(o.name.Substring(10, o.name.IndexOf('(') - 10)), 4, 11));
        Assert.Equal(500, Object("fence_change").transform.position.z);
    }

    /// <summary>
    /// Entering wood never starts the effect, but leaving wood stops the one the hurdle started.
    /// </summary>
    [Fact]
    public void LeavingWoodStopsTheHurdleEffectThatEnteringWoodNeverStarts()
    {
        Run("load level_1_scene", "enter car_body wood");
        Assert.False(Active("particals_effect"));
        Run("enter car_body hurdle", "exit car_body wood");
        Assert.False(Active("particals_effect"));
        Assert.False(Part<AudioSource>("car_body").isPlaying);
    }

    /// <summary>
    /// 3110 frames read as 01:02. With simulation on, the race button is hidden and value1 is 1.5,
    /// turned to -1.5 by a left touch and back by a stationary one; on Android the torque is 600 /
    /// 4.31 scaled by 1.5.
    /// </summary>
    [Fact]
    public void RaceTimeReadsMinutesAndSecondsAndSimulationAlwaysAccelerates()
    {
        Run("load playgame", "frames 3110");
        Assert.Equal("Time         : 01:02", Text("guit_Time"));
        Run("pref simulation 1", "load playgame");
        PlayerCa car = Part<PlayerCa>("car");
        Assert.False(Active("gui_race"));
        Assert.Equal(1.5f, car.value1);
        Run("touch 100 Began");
        Assert.Equal(-1.5f, car.value1);
        Assert.Equal("tex_break1", Picture("gui_break"));
        Run("touch 100 Stationary");
        Assert.Equal(1.5f, car.value1);
        Run("platform Android", "pref simulation 1", "load playgame", "frames 1");
        Assert.Equal(600 / 4.31f * 1.5f, Part<WheelCollider>("FrontLeftWheel").motorTorque, 0.01f);
    }

    /// <summary>
    /// Resume undoes each effect of pause, and replay from the pause window also restores timeScale
    /// to 1.
    /// </summary>
    [Fact]
    public void PauseThenResumeOrReplayRestoresTime()
    {
        Run("load level_1_scene", "click pause", "click resume");
        Assert.Equal(1, Time.timeScale);
        Assert.True(Active("Play_window"));
        Assert.False(Active("window_Pause"));
        Assert.True(Active("bgSoundObj"));
        Run("click pause", "click replay");
        Assert.Equal(1, Time.timeScale);
    }

    /// <summary>
    /// With the ground hidden, the visible wheel hangs at y 0.3 instead of resting at 0.4.
    /// </summary>
    [Fact]
    public void WheelHangsAtFullSuspensionWithNoGroundUnderIt()
    {
        Run("load level_1_scene");
        Object("ground").active = false;
        Run("frames 1");
        Assert.Equal(0.3f, Object("FrontLeftVisible").transform.position.y, 0.001f);
    }
}
