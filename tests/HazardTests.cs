/*
 * Plays level 1-1 once, fires an ant with the parachute, then samples the course every 0.1 s for
 * 150 rounds. The rounds check that the pivots turn and that both swings reach about 40 degrees
 * each way. They also check that obstacles spawn in a band, advance in even steps and are removed
 * near the destroy point, that the frog tongue grows, and that stingers vanish near the bee after
 * it aims at the ant.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class HazardTests
    {
        /// <summary>
        /// Maps 0..360 to -180..180, so 320 becomes -40 and both sides of a swing can be compared.
        /// </summary>
        static float Signed(float angle) => angle > 180 ? angle - 360 : angle;

        [Fact]
        public void HazardsTurnSwingSpawnGrowAndTheBeeFiresAtTheAnt()
        {
            using var play = new Play();
            play.Level(1, 1);
            Transform Find(string name) => GameObject.Find(name).transform;
            var bee = Find("Bee");
            var turning = new[] { "BirdPivot", "BoatPivot", "DolphinPivot", "MerryGoRound" };
            var start = turning.Select(n => Find(n).forward + Find(n).up * 2).ToArray();
            var tongue = Find("FrogTonguePoint").localScale;
            var swing = new List<float>();
            var tire = new List<float>();
            var obstacles = new Dictionary<GameObject, Vector3>();
            var stingers = new Dictionary<GameObject, Vector3>();
            var spawned = new List<Vector3>();
            var steps = new List<float>();
            int removedAtTheEnd = 0, stung = 0;
            play.Run("click icon_Parachute", "key space 0.4", "wait 0.5");
            var ant = Play.Get<CannonMovement>("CannonBase").firedObject;
            var toAnt = (ant.transform.position - bee.position).normalized;
            // A dot of at least 0.95 means the bee faces within about 18 degrees of the ant, and
            // the second dot requires its heading to be off the direct line toward where the ant
            // is moving.
            Assert.True(Vector3.Dot(bee.forward, toAnt) > 0.95f && Vector3.Dot(bee.forward - toAnt, ant.rigidbody.velocity) > 0);
            for (int i = 0; i < 150; i++)
            {
                play.Run("wait 0.1");
                swing.Add(Signed(Find("SwingSetPivot").localEulerAngles.x));
                tire.Add(Signed(Find("TireSwingPivot").eulerAngles.z));
                foreach (var o in GameObject.FindGameObjectsWithTag("Obstacle"))
                    if (obstacles.TryGetValue(o, out var last)) steps.Add(Vector3.Distance(o.transform.position, last));
                    else spawned.Add(o.transform.position);
                // A destroyed object compares equal to null, so an obstacle gone since the last
                // round counts only if it was last seen within 60 of the destroy point.
                foreach (var (o, last) in obstacles.ToList())
                    if (o == null && Vector3.Distance(last, Find("StraightPathDestroyPoint").position) < 60) removedAtTheEnd++;
                foreach (var (s, last) in stingers.ToList())
                    if (s == null && Vector3.Distance(last, bee.position) < 700) stung++;
                obstacles = GameObject.FindGameObjectsWithTag("Obstacle").ToDictionary(o => o, o => o.transform.position);
                stingers = GameObject.FindGameObjectsWithTag("Stinger").ToDictionary(s => s, s => s.transform.position);
            }
            Assert.All(turning.Zip(start), p => Assert.True(Vector3.Distance(Find(p.First).forward + Find(p.First).up * 2, p.Second) > 0.2f));
            Assert.True(Find("FrogTonguePoint").localScale.y > tongue.y + 100);
            Assert.Contains(" scale " + Find("FrogTonguePoint").lossyScale, play.Screen());
            Assert.All(new[] { swing.Max(), tire.Max(), -swing.Min(), -tire.Min() }, a => Assert.InRange(a, 38, 41));
            Assert.True(spawned.Count > 1 && removedAtTheEnd > 0);
            // Spawns are sampled up to one round late, hence one 12.5 step of slack on x.
            Assert.All(spawned, p => Assert.True(p.x >= -330 && p.x <= -270 + 12.5f && p.y == 115 && p.z == 590));
            Assert.All(steps, step => Assert.Equal(12.5f, step, 1));
            Assert.True(stung > 0);
        }
    }
}
