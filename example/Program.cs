// The start: does the host's part for the game. Registers the scenes, loads the main menu, then
// reads commands from standard input, one a line, and runs frames at 60 a second.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

namespace Example
{
    public static class Host
    {
        /// <summary>
        /// Commands are read until standard input ends, when ReadLine returns null; each line runs
        /// to completion, frames included, before the next is read.
        /// </summary>
        public static void Main()
        {
            Start();
            string line;
            while ((line = Console.ReadLine()) != null) Run(line);
        }

        public static void Start()
        {
            // Both the current thread and any new thread use the invariant culture, so the vectors
            // and rects printed by Show keep the same decimal point on every machine.
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            Engine.Reset();
            Scenes.Register();
            Engine.LoadLevel("MainMenu");
        }

        static void Frames(float seconds)
        {
            // At least one frame always runs, so "wait 0" and a key with no hold time still
            // advance the game. For example, 0.5 s gives 30 frames and 0.001 s gives 1.
            for (int i = Math.Max(1, (int)Math.Round(seconds * 60)); i > 0; i--) Engine.Frame();
        }

        static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

        /// <summary>wait S · key K [S] · mouse X Y · click [NAME] · drag DX DY · send OBJECT METHOD [ARG] · show</summary>
        public static void Run(string line)
        {
            // Empty entries are dropped so that repeated spaces do not shift the word positions
            // the cases read.
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0 || words[0].StartsWith("#")) return;
            Console.WriteLine("> " + string.Join(" ", words));
            // The remaining words are rejoined with single spaces, so names and arguments may
            // contain spaces.
            string rest(int from) => string.Join(" ", words.Skip(from));
            switch (words[0])
            {
                case "wait":
                    Frames(Number(words[1]));
                    break;
                case "key":
                    Input.SetKey(words[1], true);
                    // The release happens on a later frame than the press, so scripts see the key
                    // down and then up.
                    Frames(words.Length > 2 ? Number(words[2]) : 0);
                    Input.SetKey(words[1], false);
                    Frames(0);
                    break;
                case "mouse":
                    Input.MoveMouse(Number(words[1]), Number(words[2]));
                    Frames(0);
                    break;
                case "click":
                    if (words.Length > 1)
                    {
                        if (!Aim(rest(1)))
                        {
                            Console.WriteLine("nothing named " + rest(1));
                            return;
                        }
                        // One frame passes with the mouse over the target before the button goes
                        // down.
                        Frames(0);
                    }
                    Input.SetMouseButton(true);
                    Frames(0);
                    Input.SetMouseButton(false);
                    Frames(0);
                    break;
                case "drag":
                    Input.SetMouseButton(true);
                    // The drag is split into 10 equal steps, one frame each, read from the current
                    // position. For example, DX 100 moves 10 px per frame.
                    for (int i = 0; i < 10; i++)
                    {
                        Input.MoveMouse(Input.mousePosition.x + Number(words[1]) / 10, Input.mousePosition.y + Number(words[2]) / 10);
                        Frames(0);
                    }
                    Input.SetMouseButton(false);
                    Frames(0);
                    break;
                case "send":
                    var target = GameObject.Find(words[1]);
                    if (target == null) Console.WriteLine("nothing named " + words[1]);
                    else target.SendMessage(words[2], words.Length > 3 ? rest(3) : null);
                    Frames(0);
                    break;
                case "show":
                    Show();
                    break;
                default:
                    Console.WriteLine("commands: wait S | key K [S] | mouse X Y | click [NAME] | drag DX DY | send OBJECT METHOD [ARG] | show");
                    break;
            }
        }

        /// <summary>Moves the mouse onto the GUI item drawn with that text or texture name, or onto
        /// the object of that name.</summary>
        static bool Aim(string name)
        {
            // Buttons and toggles come before other items with the same text. OrderBy keeps the
            // drawing order among equals.
            var item = GUI.drawn.Where(i => i.text == name).OrderBy(i => i.kind == "button" || i.kind == "toggle" ? 0 : 1).FirstOrDefault();
            if (item != null)
            {
                // GUI rects count y down from the top and the mouse counts up from the bottom, so
                // the centre's y is flipped.
                Input.MoveMouse(item.rect.x + item.rect.width / 2, Screen.height - (item.rect.y + item.rect.height / 2));
                return true;
            }
            var go = GameObject.Find(name);
            if (go != null && go.collider != null && Camera.main != null)
            {
                // Viewport coordinates run from 0 to 1 and are scaled to pixels.
                var point = Camera.main.WorldToViewportPoint(go.collider.bounds.center);
                Input.MoveMouse(point.x * Screen.width, point.y * Screen.height);
                return true;
            }
            if (go != null && go.guiTexture != null)
            {
                var rect = go.guiTexture.ScreenRect();
                Input.MoveMouse(rect.x + rect.width / 2, rect.y + rect.height / 2);
                return true;
            }
            return false;
        }

        /// <summary>Prints what is on the screen: the GUI drawn last frame, the GUITexts and
        /// GUITextures shown, and each visible 3D object with its rotation, scale and material.</summary>
        public static void Show()
        {
            Console.WriteLine("screen:");
            foreach (var item in GUI.drawn)
                Console.WriteLine($"  {item.kind} \"{item.text}\" {item.rect}" + (item.kind == "toggle" ? (item.on ? " on" : " off") : "") + (item.window != null ? $" in \"{item.window}\"" : ""));
            foreach (GameObject go in UnityEngine.Object.FindObjectsOfType(typeof(GameObject)))
            {
                var text = go.guiText;
                if (text != null && text.enabled && text.text != "") Console.WriteLine($"  guitext {go.name} \"{text.text.Replace("\n", "\\n")}\"");
                var texture = go.guiTexture;
                if (texture != null && texture.enabled && texture.texture != null)
                {
                    // A percentage is printed only when fewer than all rows are filled; -1 marks
                    // "no fill". For example, 50 of 100 rows gives 50%.
                    int fill = texture.texture is Texture2D t && t.FilledRows() < t.height ? t.FilledRows() * 100 / t.height : -1;
                    Console.WriteLine($"  guitexture {go.name} {texture.texture.name} {texture.ScreenRect()}" + (fill >= 0 ? $" fill {fill}%" : ""));
                }
                if (go.renderer != null && go.renderer.enabled)
                    Console.WriteLine($"  object {go.name} at {go.transform.position} rot {go.transform.eulerAngles}"
                        + (go.transform.lossyScale != Vector3.one ? $" scale {go.transform.lossyScale}" : "")
                        + (go.renderer.material != null ? $" material {go.renderer.material.name}" : ""));
            }
        }
    }
}
