/*
 * Drives whole play sessions through Play. Each test makes one or more sessions, disposed by using
 * and optionally seeded with a saved-preferences string, and feeds command strings to Run: clicks,
 * timed key holds, drags and waits. It then checks the text Run returns, components fetched by
 * object name and the engine's Time values. The tests cover the intro flight, the goal and pause
 * windows, aiming and charging, flight, scoring and clearing levels.
 */
using System.IO;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class LevelTests
    {
        /// <summary>
        /// Evaluated on every read, so it finds the CannonBase of whichever scene is loaded now,
        /// including a new session's.
        /// </summary>
        static CannonMovement Cannon => Play.Get<CannonMovement>("CannonBase");

        [Fact]
        public void IntroFliesTheWaypointsOrIsSkippedThenOpensTheGoalWindow()
        {
            using (var play = new Play())
            {
                play.Run("click LevelSelect", "click Zone 1 - 1");
                var cam = GameObject.Find("PlayerCam").transform;
                var start = cam.position;
                Assert.Contains("Press Space to skip", play.Run("wait 0.3", "show"));
                var waypoint1 = GameObject.Find("Waypoint1").transform.position;
                // After 0.3 s the camera must be at least 50 units closer to the first waypoint,
                // showing the intro flight has begun.
                Assert.True(Vector3.Distance(cam.position, waypoint1) < Vector3.Distance(start, waypoint1) - 50);
                var end = play.Run("wait 5", "show");
                Assert.Contains("window \"GOAL\"", end);
                // The intro ends exactly on the last waypoint.
                Assert.DoesNotContain("Press Space to skip", end);
                Assert.Equal(GameObject.Find("Waypoint3").transform.position, cam.position);
                play.Run("click START");
                Assert.True(GameObject.Find("GUI_LaunchPowerBar").guiTexture.enabled);
            }
            // A second session skips the intro with space and reaches the goal window directly.
            using (var skip = new Play())
                Assert.Contains("window \"GOAL\"", skip.Run("click LevelSelect", "click Zone 1 - 1", "key space", "show"));
        }

        [Fact]
        public void GoalWindowStopsTimeUntilStart()
        {
            using var play = new Play();
            var goal = play.Run("click LevelSelect", "click Zone 1 - 1", "key space", "show");
            Assert.Contains("* Land 2 ants on the target picnic table to win", goal);
            float time = Time.time;
            play.Run("wait 1");
            // Time.time unchanged over a one-second wait means the goal window holds time still.
            Assert.Equal(time, Time.time);
            Assert.False(GameObject.Find("GUI_LaunchPowerBar_Fill").guiTexture.enabled);
            Assert.DoesNotContain("GOAL", play.Run("click START", "show"));
            Assert.Equal(1, Time.timeScale);
            Assert.True(GameObject.Find("GUI_LaunchPowerBar_Fill").guiTexture.enabled);
            Assert.True(Play.Get<TipsGUI>("MAIN").showTips);
        }

        [Fact]
        public void PowerUpsArePickedIntoSlotsAndDroppedButNotWhileCharging()
        {
            // Saved progress reaching level 1-3 offers the Jetpack but not the TimeSlow power-up.
            using var play = new Play("HasPlayed=played\nZone=1\nLevel=3\n");
            var window = play.Level(1, 3) + play.Screen();
            Assert.Contains("button \"icon_Jetpack\"", window);
            Assert.DoesNotContain("icon_TimeSlow", window);
            var selection = Play.Get<GUI_PowerUpSelection>("MAIN");
            var slot1 = GameObject.Find("GUI_PowerUp1").guiTexture;
            var slot2 = GameObject.Find("GUI_PowerUp2").guiTexture;
            play.Run("click icon_Question");
            // The question icon fills no slot.
            Assert.Null(selection.selection1);
            play.Run("click icon_Wings");
            Assert.Equal(("Wings", "Wings"), (selection.selection1.name, slot1.texture.name));
            var picked = play.Run("click icon_Jetpack", "show");
            Assert.Equal(("Jetpack", "Jetpack"), (selection.selection2.name, slot2.texture.name));
            Assert.True(GameObject.Find("GUI_PowerBar2").guiTexture.enabled);
            Assert.Contains("label \"1\"", picked);
            Assert.Contains("label \"2\"", picked);
            Assert.Contains("label \"Jetpack\"", picked);
            play.Run("click icon_Wings");
            // Clicking a chosen power-up again empties its slot and puts the Blank texture back.
            Assert.Null(selection.selection1);
            Assert.Equal("Blank", slot1.texture.name);
            play.Run("click icon_Wings");
            Input.SetKey("space", true);
            play.Run("wait 0.2", "click icon_Wings");
            Assert.True(Cannon.isBuildingPower);
            // While space charges the cannon, clicking Wings changes nothing, so slot 1 keeps its
            // pick.
            Assert.NotNull(selection.selection1);
            Input.SetKey("space", false);
            play.Run("wait 0.1");
            // Started before the cannon has loaded an ant, the slot 2 count and the red bar still set up.
            Cannon.objectToFire = null;
            Play.Get<GUI_NumberUses2>("GUI_NumberUses2").Start();
            Play.Get<GUI_PowerBar1_Red>("GUI_PowerBar1_Red").Start();
        }

        [Fact]
        public void CannonAimsWithinItsClampsAndTheAngleBarFollows()
        {
            using var play = new Play();
            play.Level(1, 1);
            var number = GameObject.Find("GUI_AnglePowerBar_Number").guiText;
            var fill = (Texture2D)GameObject.Find("GUI_AnglePowerBar_Fill").guiTexture.texture;
            // Holding w for two seconds reaches the pitch clamp: readout 0, an empty bar and 44.9
            // degrees. Holding s then drives it to the other clamp, at 75 with every row filled.
            play.Run("key w 2");
            Assert.Equal("0", number.text);
            Assert.True(fill.FilledRows() <= 1);
            Assert.Equal(44.9f, GameObject.Find("CannonPivot").transform.eulerAngles.x, 1);
            play.Run("key s 3");
            Assert.Equal("75", number.text);
            Assert.Equal(fill.height, fill.FilledRows());
            // Yaw clamps near 30 degrees each way: 29.9 after d, and 330.1, which is -29.9, after
            // a.
            play.Run("key d 2");
            Assert.Equal(29.9f, GameObject.Find("CannonBase").transform.eulerAngles.y, 1);
            play.Run("key a 3");
            Assert.Equal(330.1f, GameObject.Find("CannonBase").transform.eulerAngles.y, 1);
        }

        [Fact]
        public void HeldSpaceChargesAndReleaseFiresInProportion()
        {
            using var play = new Play();
            play.Level(1, 1);
            play.Run("click icon_Parachute");
            Input.SetKey("space", true);
            play.Run("wait 0.5");
            float power = Cannon.powerLaunch;
            // Charge follows the absolute sine of the time since charging began, so about half a
            // second gives sin 0.5, roughly 0.479.
            Assert.Equal(Mathf.Abs(Mathf.Sin(Time.time - Cannon.storeTime)), power, 3);
            Assert.Equal((power * 100).ToString("f0"), GameObject.Find("GUI_LaunchPowerBar_Number").guiText.text);
            // The fill may round up by one row, so power 0.479 allows 47 or 48 rows.
            Assert.InRange(((Texture2D)GameObject.Find("GUI_LaunchPowerBar_Fill").guiTexture.texture).FilledRows(), (int)(power * 100), (int)(power * 100) + 1);
            Input.SetKey("space", false);
            play.Run("wait 0.1");
            var ant = Cannon.firedObject;
            Assert.Equal(1, Play.Get<DisplayAntCount>("MAIN").antCount);
            // Launch speed scales to 300 at full power along the 45 degree pitch, so 0.479 gives
            // 300 × 0.479 × 0.707, about 101.6 forward.
            Assert.Equal(300 * power * Mathf.Sin(45 * Mathf.Deg2Rad), ant.rigidbody.velocity.z, 1);
            Assert.Same(ant.transform, Play.Get<CamLookAt>("PlayerCam").lookTarget);
            Assert.False(GameObject.Find("GUI_LaunchPowerBar").guiTexture.enabled);
            // R loads a fresh ant, a different object from the one in flight.
            play.Run("key r");
            Assert.True(Cannon.objectIsLoaded);
            Assert.NotSame(ant, Cannon.objectToFire);
        }
    
        [Fact]
        public void AntFliesUnderGravityFacingItsTravelWithTheCameraFollowing()
        {
            using var play = new Play();
            play.Level(1, 1);
            play.Run("click icon_Parachute", "key space 0.4", "wait 0.4");
            var ant = Cannon.firedObject;
            var body = ant.rigidbody;
            float rising = body.velocity.y;
            Assert.True(GameObject.Find("HUD_TargetMarker").guiTexture.enabled);
            var flat = new Vector3(ant.transform.position.x, 0, ant.transform.position.z);
            // The distance to the target at (0,0,250) is taken on the ground plane, with height
            // dropped, and rounded.
            Assert.Equal("Distance\n" + Mathf.Round(Vector3.Distance(flat, new Vector3(0, 0, 250))), GameObject.Find("HudTargetMarkerText").guiText.text);
            play.Run("key d 0.5");
            Assert.True(body.velocity.y < rising);
            Assert.True(body.velocity.x > 0.1f);
            Assert.True(Vector3.Dot(ant.transform.forward, body.velocity.normalized) > 0.99f);
            var wind = GameObject.Find("Sound_Ant_wind").audio;
            Assert.True(wind.isPlaying);
            // Wind volume is speed × 0.001 capped at 0.4, so any speed over 400 plays at 0.4.
            Assert.Equal(Mathf.Clamp(body.velocity.magnitude * 0.001f, 0, 0.4f), wind.volume, 2);
            var pivot = GameObject.Find("CamPivotPoint").transform;
            float yaw = pivot.eulerAngles.y;
            play.Run("drag 200 0");
            // Dragging turns the pivot's yaw while the pivot stays on the ant.
            Assert.NotEqual(yaw, pivot.eulerAngles.y, 1);
            Assert.Equal(ant.transform.position, pivot.position);
            // A -500 fall reads -110 after a 0.05 s wait.
            body.velocity = new Vector3(0, -500, 0);
            play.Run("wait 0.05");
            Assert.Equal(-110, body.velocity.y, 1);
            play.Run("wait 8");
            // Eight seconds later the pivot is back at DefaultCamPosition.
            Assert.Equal(GameObject.Find("DefaultCamPosition").transform.position, pivot.position);
        }
    
        [Fact]
        public void HitsCountLandingsFoodAndRingsOrEndTheShot()
        {
            using (var play = new Play())
            {
                play.Level(1, 1);
                var clear = Play.Get<LevelClearScreen>("MAIN");
                var score = Play.Get<Score>("MAIN");
                play.Run("click icon_Parachute", "key space 0.2", "wait 1.2");
                // A 0.2 s charge is a short shot: the cannon is still empty at 1.2 s and loaded
                // again by 1.7 s.
                Assert.False(Cannon.objectIsLoaded);
                play.Run("wait 0.5");
                Assert.True(Cannon.objectIsLoaded);
                Assert.Equal(0, clear.numOfAntsLanded);
                // Turned right for 0.55 s, the next shot gathers the bonus ring, which is then
                // removed from the scene.
                play.Run("wait 2", "key d 0.55", "key space 0.4", "wait 4.5");
                Assert.Equal(1, score.ringsGathered);
                Assert.Null(GameObject.Find("BonusRing"));
                Assert.False(Cannon.objectIsLoaded);
                play.Run("wait 4", "key a 1.1", "key space 0.4", "wait 8.5");
                // Turned back left, the third shot takes the cake: a 1500 food bonus, one food and
                // one landed ant.
                Assert.Equal((1500, 1, 1), (score.foodBonus, score.numFoodsGathered, clear.numOfAntsLanded));
                Assert.Null(GameObject.Find("Cake"));
                play.Run("key d 0.55", "key space 0.4", "wait 4.3");
                Assert.Equal(1, clear.numOfAntsLanded);
                Assert.Contains("label \"Goal: 2 of 2\"", play.Run("wait 2", "show"));
            }
            using (var shortShot = new Play())
            {
                shortShot.Level(1, 1);
                shortShot.Run("click icon_Parachute", "key d 0.5", "key space 0.25", "wait 6.4");
                // After the 6.4 s wait the cannon holds a new ant, and the next space hold fires
                // it with the fire sound.
                Assert.True(Cannon.objectIsLoaded && Cannon.objectToFire != null);
                Assert.Contains("sound: Sound_Cannon_Fire", shortShot.Run("key space 0.4"));
            }
            using (var merryGoRound = new Play("HasPlayed=played\nZone=3\nLevel=4\n"))
            {
                // Progress saved at zone 3 level 4 opens level 3-2, where the landing plays the
                // target-acquired sound, counts 1 toward a goal of 3 and reloads the cannon.
                merryGoRound.Level(3, 2);
                var landing = merryGoRound.Run("click icon_Parachute", "click icon_Wings", "key d 0.53", "key space 0.56", "wait 4.7", "show");
                Assert.Contains("sound: Sound_Ant_targetAquired", landing);
                Assert.Contains("label \"Goal: 1 of 3\"", landing);
                Assert.True(Cannon.objectIsLoaded);
            }
        }
    
        [Fact]
        public void ClearingShowsTheBonusesUnlocksSavesAndGoesBackToLevelSelect()
        {
            using (var play = new Play())
            {
                var shown = play.Clear11() + play.Screen();
                Assert.Contains("label \"Level Complete!\"", shown);
                Assert.Contains("label \"Ants Fired: 2\"", shown);
                Assert.Contains("label \"TOTAL   20000\"", shown);
                // Clearing 1-1 stops time and raises highestLevelAvailable to 2, which is written
                // to the prefs file.
                Assert.Equal(0, Time.timeScale);
                Assert.Equal(2, Play.Get<RememberScript>("RememberScript").highestLevelAvailable);
                Assert.Contains("Level=2", File.ReadAllText(play.prefs));
                // Return goes back to the main menu, where 1-2 is now a button, and restores time
                // scale 1.
                var back = play.Run("key return", "wait 0.2", "show");
                Assert.Contains("scene: MainMenu", back);
                Assert.Contains("button \"Zone 1 - 2\"", back);
                Assert.Equal(1, Time.timeScale);
            }
            using (var last = new Play("HasPlayed=played\nZone=3\nLevel=4\n"))
            {
                last.Level(3, 4);
                last.Run("click icon_Parachute", "click icon_Wings");
                // Three landings clear level 3-4, and after return the Congratulations screen
                // offers a Main Menu button.
                last.Land();
                last.Land();
                last.Land();
                Assert.Contains("label \"Congratulations!\"", last.Run("wait 5", "key return", "show"));
                Assert.Contains("scene: MainMenu", last.Run("click Main Menu"));
            }
        }

        [Fact]
        public void EscapePausesWithControlsRestartAndMainMenu()
        {
            using var play = new Play();
            play.Level(1, 1);
            Assert.Contains("window \"Paused\"", play.Run("key escape", "show"));
            // Escape sets time scale 0 and turns controls off, and Controls opens a help page
            // whose OK returns to the pause window.
            Assert.Equal(0, Time.timeScale);
            Assert.True(Play.Get<EscapeWindow>("MAIN").disableControls);
            var controls = play.Run("click Controls", "show");
            Assert.Contains("R : Reload the cannon with a new ant", controls);
            Assert.Contains("button \"OK\"", controls);
            Assert.Contains("window \"Paused\"", play.Run("click OK", "show"));
            // A second escape closes the pause window and resumes at scale 1.
            Assert.DoesNotContain("Paused", play.Run("key escape", "show"));
            Assert.Equal(1, Time.timeScale);
            Assert.Contains("scene: AntLauncher", play.Run("key escape", "click Restart"));
            // After a restart the intro plays again, so space skips it and START begins play
            // before escape leads to the main menu and sets returningToMainMenu.
            Assert.Contains("scene: MainMenu", play.Run("key space", "click START", "key escape", "click Main Menu"));
            Assert.True(Play.Get<RememberScript>("RememberScript").returningToMainMenu);
        }

        [Fact]
        public void TimerCountsFromPlayAndTipsFollowEachStepUntilTurnedOff()
        {
            using var play = new Play();
            play.Level(1, 1);
            var start = play.Run("wait 2", "show");
            // The timer reads 00:02 after two seconds of play, and the first tip asks for a
            // power-up.
            Assert.Contains("label \"00:02\"", start);
            Assert.Contains("Select power up first", start);
            var aim = play.Run("click icon_Parachute", "show");
            Assert.Contains("WASD to aim cannon", aim);
            Assert.Contains("Hold SPACE to build power", aim);
            var flying = play.Run("key space 0.4", "show");
            Assert.Contains("WASD to steer ant", flying);
            Assert.Contains("SPACE to activate parachute", flying);
            var off = play.Run("click Show Tips", "show");
            // Turning tips off hides the flight tips and clears shouldShowTips, and the toggle
            // stays off after a restart.
            Assert.Contains("toggle \"Show Tips\" (5, 575, 90, 20) off", off);
            Assert.DoesNotContain("WASD to steer ant", off);
            Assert.False(Play.Get<RememberScript>("RememberScript").shouldShowTips);
            play.Run("key escape", "click Restart", "key space", "click START");
            Assert.Contains("toggle \"Show Tips\" (5, 575, 90, 20) off", play.Screen());
        }
    }
}
