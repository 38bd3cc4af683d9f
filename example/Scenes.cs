// The scenes, built in code: only the objects that the scripts look up by name, tag and child name,
// with their components and inspector values. Skins, styles, textures and materials that the
// inspector would hold are blank placeholders named after their field.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Example
{
    public static class Scenes
    {
        public static void Register()
        {
            Engine.RegisterScene("MainMenu", MainMenu);
            Engine.RegisterScene("AntLauncher", Level);
            // Every zone and level pair but 1-1 gets its own name. The same Level builder is also
            // registered as "AntLauncher".
            for (int zone = 1; zone <= 3; zone++)
                for (int level = 1; level <= 4; level++)
                    if (zone > 1 || level > 1) Engine.RegisterScene($"Level {zone}-{level}", Level);
        }

        static GameObject Make(string name, Vector3 position, GameObject parent = null, string tag = null)
        {
            var go = new GameObject(name);
            if (tag != null) go.tag = tag;
            if (parent != null) go.transform.parent = parent.transform;
            // The position is in world space, so children are given world coordinates, not offsets
            // from their parent.
            go.transform.position = position;
            return go;
        }

        /// <summary>Adds a component, fills its empty placeholder fields, then sets its inspector values.</summary>
        static T Add<T>(GameObject go, Action<T> inspector = null) where T : Component
        {
            var component = go.AddComponent<T>();
            foreach (var field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                // Engine-declared fields, fields ending in "ToUse", and fields that already hold a
                // value are left alone. Only unset script fields get placeholders.
                if (field.DeclaringType.Assembly == typeof(GameObject).Assembly || field.Name.EndsWith("ToUse") || field.GetValue(component) != null) continue;
                // Placeholder textures are 16 x 100 and are named after the field, so Show prints
                // the field name. Field types not listed here stay null.
                object blank = field.FieldType == typeof(string) ? ""
                    : typeof(Texture).IsAssignableFrom(field.FieldType) ? new Texture2D(16, 100) { name = field.Name }
                    : field.FieldType == typeof(GUISkin) ? new GUISkin { name = field.Name }
                    : field.FieldType == typeof(GUIStyle) ? (GUIStyle)field.Name
                    : field.FieldType == typeof(Material) ? new Material(field.Name)
                    : null;
                if (blank != null) field.SetValue(component, blank);
            }
            // The inspector values run after the placeholders, so they can replace them.
            inspector?.Invoke(component);
            return component;
        }

        static GameObject Solid(string name, Vector3 position, Vector3 size, GameObject parent = null, string tag = null)
        {
            var go = Make(name, position, parent, tag);
            Add<BoxCollider>(go, c => c.size = size);
            Add<Renderer>(go);
            return go;
        }

        static GameObject Sound(string name, bool loop = false)
        {
            var go = Make(name, Vector3.zero);
            Add<AudioSource>(go, a => a.loop = loop);
            return go;
        }

        /// <summary>
        /// x and y are a screen fraction from 0 to 1. Hud&lt;Component&gt; adds no script.
        /// </summary>
        static GameObject Hud<T>(string name, float x, float y, bool texture = true, bool text = false) where T : Component
        {
            var go = Make(name, new Vector3(x, y, 0));
            if (texture) Add<GUITexture>(go, t =>
            {
                // The inset is half the 56 px size on each side, which centres the texture on its
                // position.
                t.pixelInset = new Rect(-28, -28, 56, 56);
                t.texture = new Texture2D(16, 100) { name = name };
            });
            if (text) Add<GUIText>(go);
            if (typeof(T) != typeof(Component)) Add<T>(go);
            return go;
        }

        static void MainMenu()
        {
            Add<global::MainMenu>(Make("MAIN", Vector3.zero));
            Add<RememberScript>(Make("RememberScript", Vector3.zero), r =>
            {
                r.highestZoneAvailable = 1;
                r.highestLevelAvailable = 1;
            });
            Add<KongregateAPI>(Make("KongregateAPIFunctions", Vector3.zero));
            var cam = Make("MainMenuCam", new Vector3(0, 0, -100), tag: "MainCamera");
            Add<Camera>(cam);
            Add<GUILayer>(cam);
            Add<ButtonLookAt>(cam);
            // The buttons stand at y = 15, 5, -5 and -15.
            float y = 15;
            foreach (var name in new[] { "LevelSelect", "HowToPlay", "TalneVex", "Credits" })
            {
                Add<MenuButtons>(Solid(name, new Vector3(0, y, 0), new Vector3(40, 8, 4)));
                y -= 10;
            }
            Add<Renderer>(Make("Title_LevelSelect", new Vector3(0, 30, 0)), r => r.enabled = false);
            Add<Renderer>(Make("Title_HowToPlay", new Vector3(0, 30, 0)), r => r.enabled = false);
            Add<GUIText>(Make("LoadScreen", new Vector3(0.5f, 0.5f, 0)));
        }

        /// <summary>One builder for every level: the scripts vary the level by RememberScript's
        /// zone and level.</summary>
        static void Level()
        {
            Add<KongregateAPI>(Make("KongregateAPIFunctions", Vector3.zero));
            Solid("Terrain", new Vector3(0, -1, 500), new Vector3(3000, 2, 3000));
            var table = Solid("TargetPicnicTable", new Vector3(0, 2, 250), new Vector3(40, 4, 40), tag: "PicnicTable");
            var lookAt = Make("PicnicTableLookAtTarget", new Vector3(0, 6, 250));
            var defaultCam = Make("DefaultCamPosition", new Vector3(0, 8, 4));
            Solid("Pond", new Vector3(0, 0.5f, 63), new Vector3(30, 1, 20), tag: "Water");
            Solid("Cake", new Vector3(-107, 3, 232), new Vector3(12, 6, 12));
            var ring = Make("BonusRing", new Vector3(51, 66, 110));
            Add<Renderer>(ring);
            Add<BonusRingScript>(Solid("RingTrigger", ring.transform.position, new Vector3(30, 30, 4), ring));
            // Solid gives a solid collider, so the ring's collider is turned into a trigger
            // afterwards.
            ring.transform.Find("RingTrigger").collider.isTrigger = true;

            // The ant, a prefab outside the scene.
            var ant = Solid("Ant", Vector3.zero, new Vector3(1, 1, 1), tag: "Player");
            Add<Rigidbody>(ant, r => r.useGravity = false);
            Add<Animation>(ant);
            Add<PlayerMovementControls>(ant, p => p.gravity = 40);
            Add<HandlePlayerCollision>(ant);
            Add<PlayerLookAt>(ant);
            var jetpack = Make("Jetpack", Vector3.zero, ant);
            Add<Renderer>(jetpack, r => r.enabled = false);
            Add<PowerUp_JetPack>(jetpack, j => j.currAnt = ant);
            Add<ParticleEmitter>(Make("JetPack Flames", Vector3.zero, jetpack), p => p.emit = false);
            Add<ParticleEmitter>(Make("JetPack Flames2", Vector3.zero, jetpack), p => p.emit = false);
            Add<PowerUp_Parachute>(Make("Parachute", Vector3.zero, ant));
            var wings = Make("Wings", Vector3.zero, ant);
            Add<PowerUp_Wings>(wings);
            Add<TrailRenderer>(Make("Trail1", Vector3.zero, wings), t => t.enabled = false);
            Add<TrailRenderer>(Make("Trail2", Vector3.zero, wings), t => t.enabled = false);
            Add<PowerUp_TimeSlow>(Make("TimeSlow", Vector3.zero, ant));
            Add<PowerUp_Teleport>(Make("Teleport", Vector3.zero, ant));
            // These four children get hidden renderers here. The jetpack got its own above.
            foreach (var name in new[] { "Parachute", "Wings", "TimeSlow", "Teleport" })
                Add<Renderer>(ant.transform.Find(name).gameObject, r => r.enabled = false);
            Add<Renderer>(Make("Stomach", Vector3.zero, Make("Ant_Skeleton", Vector3.zero, ant)), r => r.material = new Material("antMaterial"));
            Engine.MakePrefab(ant);

            // Created before the cannon, whose Start reloads through it.
            Hud<GUI_NumberUses1>("GUI_NumberUses1", 0.2125f, 0.15f, texture: false, text: true);

            var main = Make("MAIN", Vector3.zero);
            var cannon = Make("CannonBase", new Vector3(0, 2, 0));
            cannon.transform.rotation = Quaternion.Euler(270, 0, 0);
            Add<Renderer>(cannon);
            // The base is turned on its side so that turning about its own Z yaws the cannon; the pivot
            // stands level, and the barrel's up axis, the line of fire, points 45 degrees up.
            var pivot = Make("CannonPivot", cannon.transform.position, cannon);
            pivot.transform.rotation = Quaternion.identity;
            var barrel = Make("CannonBarrel", pivot.transform.position, pivot);
            barrel.transform.localRotation = Quaternion.Euler(45, 0, 0);
            Add<Renderer>(barrel);
            // The point lies 3 units along the barrel's up axis, the line of fire. It is computed
            // after the barrel is tilted so that it lands on the tilted axis.
            var firingPos = Make("ObjectFiringPos", barrel.transform.TransformPoint(new Vector3(0, 3, 0)), barrel);
            firingPos.transform.localRotation = Quaternion.identity;
            Add<GetFiringObject>(firingPos);
            Add<ParticleEmitter>(Make("CannonSparks", barrel.transform.position, barrel), p => p.emit = false);
            Add<CannonMovement>(cannon, c => c.objectToFirePrefab = ant);

            Add<PowerUp_Manager>(main);
            Add<EscapeWindow>(main);
            Add<LevelClearScreen>(main);
            Add<DisplayGoalMessage>(main);
            Add<DisplayAntCount>(main);
            Add<DisplayTime>(main);
            Add<Score>(main);
            Add<TipsGUI>(main);
            Add<GUI_PowerUpSelection>(main);
            Add<GUI_MouseOverTip>(main);
            Add<Sound_PlayerWindSound>(main);

            var angleText = Hud<CannonAngle>("CannonAngleText", 0.5f, 0.2f, texture: false, text: true);
            // Only the sounds that play continuously loop.
            foreach (var (name, loop) in new[] { ("Sound_Cannon_Fire", false), ("Sound_Ant_wind", true), ("Sound_Ant_blastoff", false), ("Sound_Ant_readyToLaunch", false),
                ("Sound_Ant_fireInTheHole", false), ("Sound_Cannon_Sparks", true), ("Sound_Ant_woohooAlright", false), ("Sound_Ant_bonusPoint", false),
                ("Sound_Jetpack_JetpackInUse", true), ("Sound_Ant_uhOh", false), ("Sound_Ant_legHurts", false), ("Sound_Ant_houstonProblem", false),
                ("Sound_Ant_targetAquired", false), ("Sound_Ant_missionAccomplished", false), ("Sound_Bonus_Ring", false), ("Sound_Parachute_UseParachute", false) })
                Sound(name, loop);

            // The camera rig: the pivot follows its anchor, the camera looks at its target.
            var camPivot = Make("CamPivotPoint", defaultCam.transform.position);
            var playerCam = Make("PlayerCam", new Vector3(0, 18, -30), camPivot, "MainCamera");
            Add<Camera>(playerCam);
            Add<GUILayer>(playerCam);
            Add<CamLookAt>(playerCam);
            Add<WaypointPathing>(playerCam);
            Add<CamControls>(camPivot);
            Make("Waypoint1", new Vector3(150, 80, 360), tag: "Waypoint");
            Make("Waypoint2", new Vector3(-100, 60, 200), tag: "Waypoint");
            // The third waypoint copies the camera's resting spot, (0, 18, -30). It must be taken
            // before the next line moves the camera out to its starting view.
            Make("Waypoint3", playerCam.transform.position, tag: "Waypoint");
            playerCam.transform.position = new Vector3(0, 60, 420);

            Hud<GUI_PowerUp1>("GUI_PowerUp1", 0.2f, 0.1f);
            Hud<GUI_PowerUp2>("GUI_PowerUp2", 0.32f, 0.1f);
            Hud<GUI_PowerBar1>("GUI_PowerBar1", 0.2f, 0.19f);
            Hud<GUI_PowerBar2>("GUI_PowerBar2", 0.32f, 0.19f);
            // The red fills start at their bar's spot. Their Start moves them relative to the slot
            // anyway.
            Hud<GUI_PowerBar1_Red>("GUI_PowerBar1_Red", 0.2f, 0.19f);
            Hud<GUI_PowerBar2_Red>("GUI_PowerBar2_Red", 0.32f, 0.19f);
            Hud<GUI_RedX1>("GUI_RedX1", 0.2f, 0.1f);
            Hud<GUI_RedX2>("GUI_RedX2", 0.32f, 0.1f);
            Hud<GUI_NumberUses2>("GUI_NumberUses2", 0.3625f, 0.15f, texture: false, text: true);
            Hud<GUI_ActivePowerUp>("GUI_ActivePowerUp", 0.2f, 0.095f);
            Hud<GUI_ActiveText>("GUI_ActiveText", 0.174f, 0.172f, texture: false, text: true).guiText.text = "Active";
            Hud<Component>("GUI_Background", 0.26f, 0.1f);
            Hud<GUI_LaunchPowerBar>("GUI_LaunchPowerBar", 0.05f, 0.5f, text: true);
            Hud<GUI_LaunchPowerBar_Fill>("GUI_LaunchPowerBar_Fill", 0.05f, 0.5f);
            Hud<GUI_LaunchPowerBar_Number>("GUI_LaunchPowerBar_Number", 0.08f, 0.45f, texture: false, text: true);
            Hud<GUI_AnglePowerBar>("GUI_AnglePowerBar", 0.12f, 0.5f, text: true);
            Hud<GUI_AnglePowerBar_Fill>("GUI_AnglePowerBar_Fill", 0.12f, 0.5f);
            Hud<GUI_AnglePowerBar_Number>("GUI_AnglePowerBar_Number", 0.15f, 0.45f, texture: false, text: true);
            Add<HUD_Target>(Hud<Component>("HUD_TargetMarker", 0.5f, 0.5f), h =>
            {
                h.target = table.transform;
                h.cam = playerCam.camera;
            });
            Hud<HUDDistance>("HudTargetMarkerText", 0.5f, 0.55f, texture: false, text: true);

            // The hazards, each once, off the cannon's line of fire.
            var birdPivot = Make("BirdPivot", new Vector3(-200, 50, 400));
            Solid("Bird", new Vector3(-260, 50, 400), new Vector3(6, 4, 6), birdPivot, "Bird");
            Add<ObstacleMovement>(birdPivot);
            var boatPivot = Make("BoatPivot", new Vector3(250, 0, 300));
            Solid("Boat", new Vector3(300, 2, 300), new Vector3(20, 4, 10), boatPivot);
            Add<ObstacleMovement>(boatPivot, o => o.counterClockwiseTurn = true);
            var dolphinPivot = Make("DolphinPivot", new Vector3(-250, 0, 150));
            Solid("Dolphin", new Vector3(-250, 20, 150), new Vector3(4, 4, 10), dolphinPivot);
            Add<ObstacleMovement>(dolphinPivot);
            var obstacle = Solid("FlyingObstacle", Vector3.zero, new Vector3(8, 8, 8), tag: "Obstacle");
            Add<HandleObstacleDeleting>(obstacle);
            Engine.MakePrefab(obstacle);
            var spawn = Make("StraightPathSpawnPoint", new Vector3(-300, 100, 600));
            Add<BoxCollider>(spawn, c =>
            {
                c.size = new Vector3(60, 4, 4);
                c.isTrigger = true;
            });
            Add<ObstacleMovement>(spawn, o => o.objectToSpawnPrefab = obstacle);
            // This trigger keeps the default box size.
            Add<BoxCollider>(Make("StraightPathDestroyPoint", new Vector3(300, 115, 590)), c => c.isTrigger = true);
            var stinger = Solid("Stinger", Vector3.zero, new Vector3(1, 1, 2), tag: "Stinger");
            Add<Rigidbody>(stinger, r =>
            {
                r.useGravity = false;
                r.mass = 10;
            });
            Add<HandleStingerCollision>(stinger);
            Engine.MakePrefab(stinger);
            var bee = Solid("Bee", new Vector3(200, 30, 120), new Vector3(3, 3, 3));
            // The stinger point sits 3 units ahead of the bee along its z axis and is pitched 90
            // degrees.
            Make("StingerPos", bee.transform.TransformPoint(new Vector3(0, 0, 3)), bee).transform.localRotation = Quaternion.Euler(90, 0, 0);
            Add<BeeBehavior>(bee, b => b.missleToFirePrefab = stinger);
            var swingPivot = Make("SwingSetPivot", new Vector3(-150, 40, 60));
            Solid("SwingSeat", new Vector3(-150, 20, 60), new Vector3(4, 1, 4), swingPivot);
            Add<SwingSet>(Make("SwingSet", new Vector3(-150, 40, 60)), s => s.tireSwingPivot = swingPivot);
            var tirePivot = Make("TireSwingPivot", new Vector3(150, 40, 60));
            Solid("Tire", new Vector3(150, 20, 60), new Vector3(4, 4, 2), tirePivot);
            Add<TireSwing>(Make("TireSwing", new Vector3(150, 40, 60)), s => s.tireSwingPivot = tirePivot);
            // This object carries the same tag as the target table.
            Add<MerryGoRoundMovement>(Solid("MerryGoRound", new Vector3(200, 1, 450), new Vector3(30, 2, 30), tag: "PicnicTable"));
            Add<Renderer>(Make("FrogTonguePoint", new Vector3(-100, 2, 350)));
            Add<frogTongueTest>(Make("Frog", new Vector3(-100, 2, 350)));

            // Invisible hit areas over the selection window's five buttons, for the mouse-over tips.
            int left = Screen.width - 150 - 20, top = Screen.height / 2 - 225 / 2, i = 1;
            foreach (var (x, y) in new[] { (20, 35), (80, 35), (20, 95), (80, 95), (50, 155) })
                Add<GUITexture>(Make("GUI_PowerUpSelectTip" + i++, new Vector3((float)(left + x) / Screen.width, (float)(Screen.height - top - y - 50) / Screen.height, 0)), t => t.pixelInset = new Rect(0, 0, 50, 50));
        }
    }
}
