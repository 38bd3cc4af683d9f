/*
 * Exercises each power-up in flight: a level is entered from the menu, icons are clicked to fill
 * the slots, the cannon is fired with a short charge, and the flying ant is returned for
 * inspection. Held input is set straight through Input.SetKey around waits, while single presses
 * go through key commands. Checks read the ant's child objects, its rigidbody and controls, the
 * slot HUD textures and texts, and global time settings. AllUnlocked prefs open every later level
 * these tests use, while level 1-1 is played with fresh prefs.
 */
using UnityEngine;
using Xunit;

namespace Tests
{
    public class PowerUpTests
    {
        /// <summary>
        /// Saved progress at zone 3, level 4, read by the menu on start so that later levels and
        /// their power-ups can be picked.
        /// </summary>
        const string AllUnlocked = "HasPlayed=played\nZone=3\nLevel=4\n";

        /// <summary>
        /// Looked up on each use, since the cannon belongs to the loaded level and each test starts
        /// its own Play.
        /// </summary>
        static CannonMovement Cannon => Play.Get<CannonMovement>("CannonBase");

        /// <summary>Into the level with the power-up in slot 1 (and the parachute in slot 2 where two
        /// are needed), then fired; returns the flying ant.</summary>
        static GameObject Fly(Play play, int zone, int level, params string[] icons)
        {
            play.Level(zone, level);
            foreach (var icon in icons) play.Run("click " + icon);
            // Holds space for 0.4 seconds to charge and fire, then lets the ant fly for a second
            // before it is fetched.
            play.Run("key space 0.4", "wait 1");
            return Cannon.firedObject;
        }

        static GUITexture Hud(string name) => GameObject.Find(name).guiTexture;

        [Fact]
        public void ParachuteOpensToCapTheFallAndIsSpentOnClosing()
        {
            using var play = new Play();
            var ant = Fly(play, 1, 1, "icon_Parachute");
            var chute = ant.transform.Find("Parachute");
            // Pressing space in the air opens the chute and plays its sound; after 1.5 seconds the
            // fall speed has settled at -20.
            Assert.Contains("sound: Sound_Parachute_UseParachute", play.Run("key space", "wait 1.5"));
            Assert.True(chute.renderer.enabled);
            Assert.Equal(-20, ant.rigidbody.velocity.y, 1);
            Assert.Equal("x1", GameObject.Find("GUI_NumberUses1").guiText.text);
            // Closing the chute spends the slot's single use: the counter drops to x0, the red
            // cross shows and the icon turns grey.
            play.Run("key space", "wait 0.1", "key space");
            Assert.False(chute.GetComponent<PowerUp_Parachute>().parachuteIsActive);
            Assert.False(chute.renderer.enabled);
            Assert.Equal("x0", GameObject.Find("GUI_NumberUses1").guiText.text);
            Assert.True(Hud("GUI_RedX1").enabled);
            Assert.Equal("Parachute_Grayscale", Hud("GUI_PowerUp1").texture.name);
        }

        [Fact]
        public void WingsToggleWithTrailsAndSteerHarder()
        {
            using var play = new Play(AllUnlocked);
            var ant = Fly(play, 1, 2, "icon_Wings", "icon_Parachute");
            var wings = ant.transform.Find("Wings");
            var controls = ant.GetComponent<PlayerMovementControls>();
            // Each space toggles the wings together with their two trails, and d steers; open
            // wings raise the horizontal speed cap from 45 to 80.
            play.Run("key space", "key d");
            Assert.True(wings.renderer.enabled);
            Assert.True(wings.Find("Trail1").renderer.enabled && wings.Find("Trail2").renderer.enabled);
            Assert.Equal(80, controls.maxHorizontalVelocity);
            play.Run("key space", "key d");
            Assert.False(wings.renderer.enabled || wings.Find("Trail1").renderer.enabled);
            Assert.Equal(45, controls.maxHorizontalVelocity);
        }

        [Fact]
        public void JetpackThrustsUpWhileFuelLastsThenShowsItSpent()
        {
            using var play = new Play(AllUnlocked);
            var ant = Fly(play, 1, 3, "icon_Jetpack", "icon_Parachute");
            var jetpack = ant.transform.Find("Jetpack");
            float falling = ant.rigidbody.velocity.y;
            // Space is held through the input stub rather than a key command so the jetpack keeps
            // firing across the wait.
            Input.SetKey("space", true);
            Assert.Contains("sound: Sound_Jetpack_JetpackInUse", play.Run("wait 1.5"));
            // After 1.5 seconds of thrust the upward speed has risen by more than 50 over the
            // falling speed, and about 1.5 units of fuel remain.
            Assert.True(ant.rigidbody.velocity.y > falling + 50);
            Assert.True(jetpack.renderer.enabled && jetpack.Find("JetPack Flames").particleEmitter.emit);
            Assert.Equal(1.5f, jetpack.GetComponent<PowerUp_JetPack>().fuel, 1);
            // The red power bar has shrunk to about -35.5 pixels wide for the fuel spent.
            Assert.InRange(Hud("GUI_PowerBar1_Red").pixelInset.width, -35.6f, -35.4f);
            // A further 1.6 seconds exhausts the fuel, so the slot is marked spent while space is
            // still held; a tick after release the jetpack is hidden and its sound has stopped.
            play.Run("wait 1.6");
            Input.SetKey("space", false);
            Assert.True(Hud("GUI_RedX1").enabled);
            Assert.Equal("Jetpack_Grayscale", Hud("GUI_PowerUp1").texture.name);
            play.Run("wait 0.1");
            Assert.False(jetpack.renderer.enabled || GameObject.Find("Sound_Jetpack_JetpackInUse").audio.isPlaying);
        }

        [Fact]
        public void TimeSlowRunsTimeAtATenthForItsCharge()
        {
            using var play = new Play(AllUnlocked);
            var ant = Fly(play, 2, 3, "icon_TimeSlow", "icon_Parachute");
            var slow = ant.transform.Find("TimeSlow").GetComponent<PowerUp_TimeSlow>();
            Input.SetKey("space", true);
            // While space is held, time runs at a tenth and the physics step shrinks to match, to
            // 0.002 seconds.
            play.Run("wait 2");
            Assert.Equal((0.1f, 0.002f), (Time.timeScale, Time.fixedDeltaTime));
            Assert.InRange(slow.timeSlowRemaining, 0.78f, 0.8f);
            // The bar width tracks the remaining charge as (remaining - 1) * 71, so 0.79 left
            // gives about -14.9 pixels.
            Assert.Equal((slow.timeSlowRemaining - 1) * 71, Hud("GUI_PowerBar1_Red").pixelInset.width, 1);
            Input.SetKey("space", false);
            play.Run("wait 0.1");
            // Releasing space restores normal time.
            Assert.Equal(1, Time.timeScale);
            // Nearly emptying the charge lets one short press use it up: afterwards time is back
            // at 1 and the slot shows its red cross.
            slow.timeSlowRemaining = 0.001f;
            Input.SetKey("space", true);
            play.Run("wait 0.2");
            Input.SetKey("space", false);
            Assert.Equal(1, Time.timeScale);
            Assert.True(Hud("GUI_RedX1").enabled);
        }

        [Fact]
        public void GhostTurnsObstaclesIntoTriggersWhileHeld()
        {
            using (var play = new Play(AllUnlocked))
            {
                var ant = Fly(play, 3, 1, "icon_Teleport", "icon_Parachute");
                var stomach = ant.transform.Find("Ant_Skeleton").Find("Stomach").renderer;
                // Holding space turns the bird, dolphin and pond into triggers so the ant passes
                // through them, and gives the ant's stomach the ghost material, which the printed
                // screen also shows.
                Input.SetKey("space", true);
                play.Run("wait 0.5");
                Assert.True(GameObject.Find("Bird").collider.isTrigger && GameObject.Find("Dolphin").collider.isTrigger && GameObject.Find("Pond").collider.isTrigger);
                Assert.Equal("ghostMaterial", stomach.material.name);
                Assert.Contains("object Stomach at " + stomach.transform.position + " rot " + stomach.transform.eulerAngles + " material ghostMaterial", play.Screen());
                // After half a second the bar is about -17.75 pixels wide.
                Assert.InRange(Hud("GUI_PowerBar1_Red").pixelInset.width, -17.8f, -17.7f);
                Input.SetKey("space", false);
                play.Run("wait 0.1");
                Assert.False(GameObject.Find("Bird").collider.isTrigger);
                Assert.Equal("antMaterial", stomach.material.name);
                // Holding for 1.7 seconds more uses up the charge, after which the pond is solid
                // again.
                Input.SetKey("space", true);
                play.Run("wait 1.7");
                Input.SetKey("space", false);
                Assert.True(Hud("GUI_RedX1").enabled);
                Assert.False(GameObject.Find("Pond").collider.isTrigger);
            }
            // A fresh run lets the ghost end while the ant is in flight and checks that the shot
            // still finishes, with the cannon loaded again.
            using (var landing = new Play(AllUnlocked))
            {
                landing.Level(3, 1);
                landing.Run("click icon_Teleport", "click icon_Parachute", "key space 0.2", "wait 1", "key space 1", "wait 0.1");
                Assert.False(GameObject.Find("Pond").collider.isTrigger);
                landing.Run("wait 5", "key space 0.2", "wait 2.5");
                Assert.True(Cannon.objectIsLoaded);
            }
        }
    
        [Fact]
        public void SwapMovesTheActiveSlotWhereTheLevelAllows()
        {
            using (var play = new Play(AllUnlocked))
            {
                play.Level(1, 3);
                // Pressing e before the second slot is filled does not swap, so the jetpack in
                // slot 1 stays active.
                play.Run("click icon_Jetpack", "key e", "click icon_Parachute");
                var manager = Play.Get<PowerUp_Manager>("MAIN");
                Assert.Same(manager.powerUp1, manager.activePowerUp);
                // Each e swaps the active slot; the active slot's icon and red cross are drawn 96
                // pixels wide and the other's 56, the bars 100 and 60, and the second use counter
                // moves with its slot.
                play.Run("key e");
                Assert.Same(manager.powerUp2, manager.activePowerUp);
                Assert.Equal((56f, 96f), (Hud("GUI_PowerUp1").pixelInset.width, Hud("GUI_PowerUp2").pixelInset.width));
                Assert.Equal((60f, 100f), (Hud("GUI_PowerBar1").pixelInset.width, Hud("GUI_PowerBar2").pixelInset.width));
                Assert.Equal((56f, 96f), (Hud("GUI_RedX1").pixelInset.width, Hud("GUI_RedX2").pixelInset.width));
                Assert.Equal(new Vector3(0.385f, 0.18f, 1), GameObject.Find("GUI_NumberUses2").transform.position);
                play.Run("key e");
                Assert.Same(manager.powerUp1, manager.activePowerUp);
                Assert.Equal((96f, 56f), (Hud("GUI_PowerUp1").pixelInset.width, Hud("GUI_PowerUp2").pixelInset.width));
                Assert.Equal(new Vector3(0.3625f, 0.15f, 1), GameObject.Find("GUI_NumberUses2").transform.position);
            }
            // In 1-1 only one power-up is chosen, so e leaves slot 1 active.
            using (var first = new Play())
            {
                first.Level(1, 1);
                first.Run("click icon_Parachute", "key e");
                Assert.True(Play.Get<GUI_PowerUp1>("GUI_PowerUp1").isActive);
            }
        }
    }
}
