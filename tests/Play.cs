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
        public readonly string prefs = Path.GetTempFileName();

        public Play(string savedPrefs = "")
        {
            File.WriteAllText(prefs, savedPrefs);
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

        public static T Get<T>(string objectName) where T : Component => (T)GameObject.Find(objectName).GetComponent(typeof(T));

        public void Dispose()
        {
            Console.SetOut(console);
            File.Delete(prefs);
            Assert.Equal(0, Engine.errors);
        }
    }
}
