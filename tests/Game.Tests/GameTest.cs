/*
 * Every test class derives from this base. Its constructor clears recorded server posts, resets
 * Host and puts the language, screen size and several static flags back to known values, and
 * Dispose resets Host once more. The static helpers build GameObjects and components, copy
 * anonymous-object properties into fields by name, read private fields through the type hierarchy
 * and count matching log lines. The server is static, so it is started once for the whole run and
 * shared. Because tests share this static state, the assembly attribute turns off parallel test
 * execution.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>Each test starts from a fresh engine, no saved keys and the start's scenes and prefabs.</summary>
    public abstract class GameTest : IDisposable
    {
        /// <summary>One game-server stand-in on the Url.json address serves every test.</summary>
        protected static readonly GameServer.Server Server = GameServer.Server.Start();

        protected GameTest()
        {
            // The server outlives each test, so its recorded posts are cleared here; a later
            // Posts(...) count then covers only the current test's requests.
            Server.ClearPosts();
            // Only the exact value "1" in GAME_ECHO turns Echo on; a missing variable or any other
            // value leaves it off.
            Host.Echo = System.Environment.GetEnvironmentVariable("GAME_ECHO") == "1";
            // Every test uses the same file name in the temp directory, and it is set before Reset
            // runs.
            Host.PrefsPath = Path.Combine(Path.GetTempPath(), "game-tests-playerprefs.json");
            Host.Reset();
            // Japanese is the default, which is why tests assert Japanese strings before they
            // switch languages. Language.SetLanguage is called last so it applies this setting
            // after the scene setup.
            Host.Language = SystemLanguage.Japanese;
            // 1080×1920 is exactly 9:16 portrait; AdjustAspect tests override it with other sizes.
            Host.SetScreen(1080, 1920);
            Example.TitleScene.Setup();
            // Both flags are static, so a previous test's values would otherwise carry over.
            MainManager.RegisterEnd = false;
            UnityEngine.Purchasing.StandInStore.Pays = false;
            Language.SetLanguage();
        }

        /// <summary>
        /// Virtual so subclasses can extend cleanup. The Host reset also runs after the last test,
        /// not only before the next one.
        /// </summary>
        public virtual void Dispose() { Host.Reset(); }

        /// <summary>Adds a component and sets its serialized fields, as a scene file would, before it wakes.</summary>
        protected static T Make<T>(object fields = null, GameObject on = null) where T : Component
        {
            // The component is assigned inside the Build callback and read after Build returns, so
            // the callback runs before Make returns.
            T component = null;
            Host.Build(() =>
            {
                // With on given, the component joins an existing object and sits beside that
                // object's other components. Otherwise a new object named after the type is
                // created, e.g. "Judge".
                component = (on ?? new GameObject(typeof(T).Name)).AddComponent<T>();
                if (fields != null) Wire(component, fields);
            });
            return component;
        }

        protected static void Wire(object target, object fields)
        {
            // Each public property of the anonymous object names a target field. For example, new
            // { key = "13" } becomes Host.Set(component, "key", "13").
            foreach (var p in fields.GetType().GetProperties()) Host.Set(target, p.Name, p.GetValue(fields));
        }

        protected static GameObject Go(string name = "Object", bool active = true, GameObject parent = null)
        {
            var go = new GameObject(name);
            // The parent is attached before SetActive, so an active child under an inactive parent
            // still reports activeSelf true.
            if (parent != null) go.transform.SetParent(parent.transform);
            go.SetActive(active);
            return go;
        }

        protected static Text Txt(string name = "Text", GameObject parent = null) { return Go(name, true, parent).AddComponent<Text>(); }

        protected static Image Img(string name = "Image", GameObject parent = null) { return Go(name, true, parent).AddComponent<Image>(); }

        /// <summary>
        /// Only the name is set, because tests identify sprites by comparing sprite.name.
        /// </summary>
        protected static Sprite Sprite(string name) { return new Sprite { name = name }; }

        /// <summary>A private field of the game's own, as the inspector shows it.</summary>
        protected static object Field(object target, string name)
        {
            // DeclaredOnly with NonPublic finds private fields on one type at a time, so the loop
            // climbs BaseType to reach private fields declared in base classes. The most-derived
            // match wins, and null is returned when no level has the name.
            for (var t = target.GetType(); t != null; t = t.BaseType)
            {
                var f = t.GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly);
                if (f != null) return f.GetValue(target);
            }
            return null;
        }

        /// <summary>
        /// The count is taken while holding a lock on Host.Logs. A line counts once however often
        /// part occurs in it.
        /// </summary>
        protected static int LogCount(string part) { lock (Host.Logs) return Host.Logs.Count(l => l.Contains(part)); }

        protected static string ActiveScene { get { return UnityEngine.SceneManagement.SceneManager.GetActiveScene().name; } }
    }
}
