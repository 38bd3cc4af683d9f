/*
 * Drives the main menu of the running example through Play, which passes typed commands such as
 * mouse moves, clicks, key presses and waits to the host and returns what they print. Tests read
 * scene objects directly through GameObject.Find and Play.Get, and check the printed screen, scene
 * loads, page calls and saved progress. Each test opens its own Play with a fresh prefs file, so
 * progress made in one carries to the next only when a prefs file is passed on.
 */
using System.IO;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class MenuTests
    {
        [Fact]
        public void MenuButtonsTurnToTheMouseAndSlideTowardTheCameraAndBack()
        {
            using var play = new Play();
            var button = GameObject.Find("LevelSelect").transform;
            var camera = GameObject.Find("MainMenuCam").transform.position;
            // With the mouse right of and below centre, a tenth of a second of turning tilts the
            // button's forward vector positive in x and negative in y.
            play.Run("mouse 700 100", "wait 0.1");
            Assert.True(button.forward.x > 0.1f && button.forward.y < -0.1f);
            // The printed screen line must match the live transform, so the printout reflects the
            // rotated state.
            Assert.Contains("object LevelSelect at " + button.position + " rot " + button.eulerAngles, play.Screen());
            float before = Vector3.Distance(button.position, camera);
            play.Run("mouse 400 380");
            // Hovering pulls the button 35 units nearer the camera, checked to one decimal place.
            Assert.Equal(35, before - Vector3.Distance(button.position, camera), 1);
            play.Run("mouse 10 10");
            // Once the mouse leaves, the button is back exactly at its resting point (0, 15, 0).
            Assert.Equal(new Vector3(0, 15, 0), button.position);
        }

        [Fact]
        public void LevelSelectOpensUnlockedCellsOnlyAndGoesBack()
        {
            using (var play = new Play())
            {
                var grid = play.Run("click LevelSelect", "show");
                Assert.Contains("button \"Zone 1 - 1\"", grid);
                // On a fresh start level 1-2 is locked, so it shows as a label and clicking it
                // loads no scene.
                Assert.Contains("label \"Zone 1 - 2\"", grid);
                Assert.DoesNotContain("scene:", play.Run("click Zone 1 - 2"));
                Assert.DoesNotContain("Zone 1 - 1", play.Run("click Main Menu", "show"));
                Assert.Contains("object LevelSelect", play.Screen());
                // Zone 1 - 1 loads the AntLauncher scene rather than a scene named after the
                // level, and sets the current level to 1.
                Assert.Contains("scene: AntLauncher", play.Run("click LevelSelect", "click Zone 1 - 1"));
                Assert.Equal(1, Play.Get<RememberScript>("RememberScript").ourCurrentLevel);
            }
            // Saved progress at zone 2, level 3 makes that cell a button while 2-4 stays a label,
            // and picking it remembers both zone and level.
            using (var play = new Play("HasPlayed=played\nZone=2\nLevel=3\n"))
            {
                var grid = play.Run("click LevelSelect", "show");
                Assert.Contains("button \"Zone 2 - 3\"", grid);
                Assert.Contains("label \"Zone 2 - 4\"", grid);
                Assert.Contains("scene: Level 2-3", play.Run("click Zone 2 - 3"));
                var remember = Play.Get<RememberScript>("RememberScript");
                Assert.Equal((2, 3), (remember.ourCurrentZone, remember.ourCurrentLevel));
            }
        }

        [Fact]
        public void HowToPlayPagesThroughThreePages()
        {
            using var play = new Play();
            Assert.Contains("Page 1 / 3", play.Run("click HowToPlay", "show"));
            var last = play.Run("click >", "click >", "show");
            Assert.Contains("Page 3 / 3", last);
            // The forward button is gone on the last page.
            Assert.DoesNotContain("button \">\"", last);
            Assert.Contains("Page 2 / 3", play.Run("click <", "show"));
            Assert.Contains("object HowToPlay", play.Run("click Main Menu", "show"));
        }

        [Fact]
        public void WebsiteButtonAsksThePageToOpenTheSite()
        {
            using var play = new Play();
            // The click prints a script for the page to evaluate, which opens the site in a new
            // window.
            Assert.Contains("page eval: window.open('http://talnevex.example/');", play.Run("click TalneVex"));
        }

        [Fact]
        public void ProgressSurvivesScenesAndTheNextStart()
        {
            string prefs;
            using (var play = new Play())
            {
                var remember = Play.Get<RememberScript>("RememberScript");
                play.Clear11();
                play.Run("key return", "wait 0.5");
                // After returning to the menu there is one RememberScript object and the same
                // component instance, so it survives scene loads without duplicating.
                Assert.Single(GameObject.FindGameObjectsWithTag("Untagged"), g => g.name == "RememberScript");
                Assert.Same(remember, Play.Get<RememberScript>("RememberScript"));
                prefs = play.prefs;
            }
            // Reusing the saved prefs file stands for the next start: clearing 1-1 unlocked 1-2.
            // Play does not remove its prefs file, so the test deletes it afterwards.
            using (var again = new Play(prefsFile: prefs))
                Assert.Contains("button \"Zone 1 - 2\"", again.Run("click LevelSelect", "show"));
            File.Delete(prefs);
        }

        [Fact]
        public void KongregatePageIsAskedToLoadAndSignsInAGuest()
        {
            using var play = new Play();
            var api = Play.Get<KongregateAPI>("KongregateAPIFunctions");
            // Start-up prints the call asking the page to load the API, naming the object and
            // method to call back.
            Assert.Contains("initAPI('KongregateAPIFunctions', 'OnKongregateAPILoaded')", play.Output);
            // The callback payload is id, name and token separated by bars; a guest payload sets
            // the id to 7 and makes the page show the sign-in box.
            Assert.Contains("page call: kongregate.services.showSignInBox()", play.Run("send KongregateAPIFunctions OnKongregateAPILoaded 7|Guest|"));
            Assert.Equal(7, api.userId);
            play.Run("send KongregateAPIFunctions OnKongregateUserSignedIn 42|ant|tok");
            Assert.Equal(("ant", 42, "tok"), (api.username, api.userId, api.gameAuthToken));
            // Clearing 1-1 submits the same 20000 both as the level score and as the total.
            var cleared = play.Clear11();
            Assert.Contains("page call: kongregate.stats.submit(\"Level 1-1 Score\", 20000)", cleared);
            Assert.Contains("page call: kongregate.stats.submit(\"Total Score\", 20000)", cleared);
        }
    }
}
