/*
 * Calls the scoring, unlocking, goal and power-up rules directly on the components of level 1-1
 * after entering it through the menu, setting their fields by hand between calls. Local helper
 * functions set the zone and level a rule reads, run it, and return what it changed, so one test
 * can walk many cases. Saved progress is read back through PlayerPrefs to show that unlocking also
 * persists.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>The rules the levels rest on, called on the scripts of a level the example built.</summary>
    public class RuleTests
    {
        [Fact]
        public void ScoreBonusesFollowParTimeAndAreCappedAndFloored()
        {
            using var play = new Play();
            play.Level(1, 1);
            var score = Play.Get<Score>("MAIN");
            var time = Play.Get<DisplayTime>("MAIN");
            // At 10 seconds the time bonus is at its top of 10000; at 40 seconds it is 8500 in
            // level 1-1 but 8800 once the current level is 2, so the level changes the result; at
            // 500 seconds it is floored at 0.
            time.timer = 10;
            Assert.Equal(10000, score.CalculateTimeBonus());
            time.timer = 40;
            Assert.Equal(8500, score.CalculateTimeBonus());
            Play.Get<RememberScript>("RememberScript").ourCurrentLevel = 2;
            Assert.Equal(8800, score.CalculateTimeBonus());
            time.timer = 500;
            Assert.Equal(0, score.CalculateTimeBonus());
            // Four ants left give 5000, and three rings give 4500.
            Play.Get<DisplayAntCount>("MAIN").antCount = 4;
            Assert.Equal(5000, score.CalculateAntBonus());
            score.ringsGathered = 3;
            Assert.Equal(4500, score.CalculateRingBonus());
            // Negative ring and food counts give no bonus rather than a negative one.
            score.ringsGathered = -1;
            score.foodBonus = -5;
            Assert.Equal((0, 0), (score.CalculateRingBonus(), score.CalculateFoodBonus()));
        }

        [Fact]
        public void ClearingTheFurthestLevelUnlocksAndSavesTheNextWrappingToTheNextZone()
        {
            using var play = new Play();
            play.Level(1, 1);
            var remember = Play.Get<RememberScript>("RememberScript");
            var clear = Play.Get<LevelClearScreen>("MAIN");
            (int, int, int, int) Clear(int zone, int level, int highestZone, int highestLevel)
            {
                (remember.ourCurrentZone, remember.ourCurrentLevel, clear.ourZone, clear.ourLevel) = (zone, level, zone, level);
                (remember.highestZoneAvailable, remember.highestLevelAvailable) = (highestZone, highestLevel);
                // Cleared so each call submits again as if the level were newly cleared.
                clear.scoreHasBeenSubmitted = false;
                clear.ShowLevelClearScreen();
                clear.SubmitScoreToKongregate();
                return (remember.highestZoneAvailable, remember.highestLevelAvailable, PlayerPrefs.GetInt("Zone"), PlayerPrefs.GetInt("Level"));
            }
            // Clearing the furthest level moves the unlock one step: 1-1 opens 1-2, 1-4 wraps to
            // 2-1, 2-4 to 3-1, while 3-4 goes on to 3-5; clearing 1-1 with 1-3 already open
            // changes nothing.
            Assert.Equal((1, 2, 1, 2), Clear(1, 1, 1, 1));
            Assert.Equal((2, 1, 2, 1), Clear(1, 4, 1, 4));
            Assert.Equal((3, 1, 3, 1), Clear(2, 4, 2, 4));
            Assert.Equal((3, 5, 3, 5), Clear(3, 4, 3, 4));
            Assert.Equal((1, 3, 1, 3), Clear(1, 1, 1, 3));
        }

        [Fact]
        public void GoalsAndPowerUpLocksFollowZoneAndLevel()
        {
            using var play = new Play();
            play.Level(1, 1);
            var clear = Play.Get<LevelClearScreen>("MAIN");
            int Goal(int zone, int level)
            {
                (clear.ourZone, clear.ourLevel) = (zone, level);
                clear.SetupLevelGoals();
                return clear.numOfAntsNeededToWin;
            }
            // Level 1-1 needs two landed ants and every other sampled level needs three.
            Assert.Equal(new[] { 2, 3, 3, 3, 3, 3 }, new[] { Goal(1, 1), Goal(1, 2), Goal(1, 3), Goal(1, 4), Goal(2, 1), Goal(3, 4) });
            var remember = Play.Get<RememberScript>("RememberScript");
            var selection = Play.Get<GUI_PowerUpSelection>("MAIN");
            string Unlocked(int zone, int level)
            {
                (remember.ourCurrentZone, remember.ourCurrentLevel) = (zone, level);
                selection.DeterminePowerUpIcons();
                var icons = new[] { selection.parachuteIconToUse, selection.wingsIconToUse, selection.jetpackIconToUse, selection.timeSlowIconToUse, selection.teleportIconToUse };
                // Locked slots use the question-mark icon and are left out; the first five
                // characters of each remaining icon's name are cut off to leave the power-up name.
                return string.Join(" ", icons.Where(i => i != selection.icon_Question).Select(i => i.name.Substring(5)));
            }
            // Each sampled step unlocks at most one more power-up: wings at 1-2, jetpack by 1-4,
            // nothing new at 2-2, time slow at 2-3 and teleport at 3-1.
            Assert.Equal("Parachute", Unlocked(1, 1));
            Assert.Equal("Parachute Wings", Unlocked(1, 2));
            Assert.Equal("Parachute Wings Jetpack", Unlocked(1, 4));
            Assert.Equal("Parachute Wings Jetpack", Unlocked(2, 2));
            Assert.Equal("Parachute Wings Jetpack TimeSlow", Unlocked(2, 3));
            Assert.Equal("Parachute Wings Jetpack TimeSlow Teleport", Unlocked(3, 1));
        }
    }
}
