using System;
using System.IO;
using Example;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>Starts the example the way a player does, with its own PlayerPrefs file, and runs
    /// typed commands, keeping what they print.</summary>
    public sealed class Play : IDisposable
    {
        readonly StringWriter output = new StringWriter();
        readonly TextWriter console = Console.Out;
        public readonly string prefs;

        public Play(string savedPrefs = "", string prefsFile = null)
        {
            prefs = prefsFile ?? Path.GetTempFileName();
            if (prefsFile == null) File.WriteAllText(prefs, savedPrefs);
            Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefs);
            Console.SetOut(output);
            Host.Start();
        }

        public string Run(params string[] lines)
        {
            int start = output.GetStringBuilder().Length;
            foreach (var line in lines) Host.Run(line);
            return output.ToString().Substring(start);
        }

        /// <summary>From the main menu into a level, past the intro and the goal window.</summary>
        public string Level(int zone, int level) => Run("click LevelSelect", $"click Zone {zone} - {level}", "key space", "click START");

        /// <summary>One shot of the stated charge that lands on the target table, counted and
        /// reloaded, with the camera back at the cannon.</summary>
        public string Land() => Run("key space 0.4", "wait 8.5");

        /// <summary>Clears zone 1-1 from the main menu with two landed ants and waits for the
        /// level-clear window to show everything.</summary>
        public string Clear11() => Level(1, 1) + Run("click icon_Parachute") + Land() + Land() + Run("wait 5");

        public string Screen() => Run("show");

        public string Output => output.ToString();

        public static T Get<T>(string objectName) where T : Component => (T)GameObject.Find(objectName).GetComponent(typeof(T));

        public void Dispose()
        {
            Console.SetOut(console);
            Assert.Equal(0, Engine.errors);
        }
    }
}
