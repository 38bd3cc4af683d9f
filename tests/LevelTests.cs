using UnityEngine;
using Xunit;

namespace Tests
{
    public class LevelTests
    {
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
                Assert.True(Vector3.Distance(cam.position, waypoint1) < Vector3.Distance(start, waypoint1) - 50);
                var end = play.Run("wait 5", "show");
                Assert.Contains("window \"GOAL\"", end);
                Assert.DoesNotContain("Press Space to skip", end);
                Assert.Equal(GameObject.Find("Waypoint3").transform.position, cam.position);
                play.Run("click START");
                Assert.True(GameObject.Find("GUI_LaunchPowerBar").guiTexture.enabled);
            }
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
            using var play = new Play("HasPlayed=played\nZone=1\nLevel=3\n");
            var window = play.Level(1, 3) + play.Screen();
            Assert.Contains("button \"icon_Jetpack\"", window);
            Assert.DoesNotContain("icon_TimeSlow", window);
            var selection = Play.Get<GUI_PowerUpSelection>("MAIN");
            var slot1 = GameObject.Find("GUI_PowerUp1").guiTexture;
            var slot2 = GameObject.Find("GUI_PowerUp2").guiTexture;
            play.Run("click icon_Question");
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
            Assert.Null(selection.selection1);
            Assert.Equal("Blank", slot1.texture.name);
            play.Run("click icon_Wings");
            Input.SetKey("space", true);
            play.Run("wait 0.2", "click icon_Wings");
            Assert.True(Cannon.isBuildingPower);
            Assert.NotNull(selection.selection1);
            Input.SetKey("space", false);
            play.Run("wait 0.1");
        }

        [Fact]
        public void CannonAimsWithinItsClampsAndTheAngleBarFollows()
        {
            using var play = new Play();
            play.Level(1, 1);
            var number = GameObject.Find("GUI_AnglePowerBar_Number").guiText;
            var fill = (Texture2D)GameObject.Find("GUI_AnglePowerBar_Fill").guiTexture.texture;
            play.Run("key w 2");
            Assert.Equal("0", number.text);
            Assert.True(fill.FilledRows() <= 1);
            Assert.Equal(44.9f, GameObject.Find("CannonPivot").transform.eulerAngles.x, 1);
            play.Run("key s 3");
            Assert.Equal("75", number.text);
            Assert.Equal(fill.height, fill.FilledRows());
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
            Assert.Equal(Mathf.Abs(Mathf.Sin(Time.time - Cannon.storeTime)), power, 3);
            Assert.Equal((power * 100).ToString("f0"), GameObject.Find("GUI_LaunchPowerBar_Number").guiText.text);
            Assert.InRange(((Texture2D)GameObject.Find("GUI_LaunchPowerBar_Fill").guiTexture.texture).FilledRows(), (int)(power * 100), (int)(power * 100) + 1);
            Input.SetKey("space", false);
            play.Run("wait 0.1");
            var ant = Cannon.firedObject;
            Assert.Equal(1, Play.Get<DisplayAntCount>("MAIN").antCount);
            Assert.Equal(300 * power * Mathf.Sin(45 * Mathf.Deg2Rad), ant.rigidbody.velocity.z, 1);
            Assert.Same(ant.transform, Play.Get<CamLookAt>("PlayerCam").lookTarget);
            Assert.False(GameObject.Find("GUI_LaunchPowerBar").guiTexture.enabled);
            play.Run("key r");
            Assert.True(Cannon.objectIsLoaded);
            Assert.NotSame(ant, Cannon.objectToFire);
        }
    }
}
