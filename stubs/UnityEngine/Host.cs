// Stand-in for the engine's player loop: what the host (the example or a test) drives.
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        /// <summary>
        /// Seconds of one frame at a time scale of 1.
        /// </summary>
        public const float Step = 1f / 60f;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroying = new List<Object>();

        /// <summary>
        /// An object kept out of the scene: it gets no Start or Update and no Find returns it;
        /// Instantiate puts active copies of it into the scene.
        /// </summary>
        public static GameObject Prefab(string name)
        {
            return new GameObject(name, false);
        }

        /// <summary>
        /// One frame: Start for the new scripts of active objects, in the order the objects were
        /// made, then Update for every script of an active object, then each Rigidbody2D moves its
        /// transform; Destroy and LoadScene take effect at the end.
        /// </summary>
        public static void Frame()
        {
            Time.deltaTime = Step * Time.timeScale;
            foreach (bool updating in new[] { false, true })
            {
                foreach (GameObject obj in objects.ToArray())
                {
                    foreach (Component component in obj.components.ToArray())
                    {
                        if (obj.activeSelf && component is MonoBehaviour script && script.started == updating)
                        {
                            script.started = true;
                            Call(script, updating ? "Update" : "Start", null);
                        }
                    }
                }
            }
            foreach (GameObject obj in objects.ToArray())
            {
                Rigidbody2D body = obj.GetComponent<Rigidbody2D>();
                if (obj.activeSelf && body)
                {
                    obj.transform.position += (Vector3)body.velocity * Time.deltaTime;
                }
            }
            Time.time += Time.deltaTime;

            if (SceneManager.loading != null)
            {
                destroying.AddRange(objects.FindAll(o => !o.kept));
                SceneManager.active = SceneManager.loading;
                SceneManager.loading = null;
            }
            foreach (Object gone in destroying)
            {
                GameObject obj = (GameObject)gone;
                obj.destroyed = true;
                obj.components.ForEach(c => c.destroyed = true);
                objects.Remove(obj);
            }
            destroying.Clear();
        }

        /// <summary>
        /// Runs the frames that fill that many seconds at 60 a second; under a time scale other than 1
        /// each frame's deltaTime, and so the play that passes, is scaled.
        /// </summary>
        public static void Run(float seconds)
        {
            for (int frames = (int)System.Math.Round(seconds / Step); frames > 0; frames--)
            {
                Frame();
            }
        }

        /// <summary>
        /// Empties the scene, the prefs and the clock, for a host that starts afresh.
        /// </summary>
        public static void Reset()
        {
            objects.Clear();
            destroying.Clear();
            PlayerPrefs.DeleteAll();
            Time.time = 0;
            Time.timeScale = 1;
            Random.source = new System.Random(1);
            SceneManager.active = "";
            SceneManager.loading = null;
            Social.Active = null;
            Application.openedURL = null;
            Application.quitRequested = false;
        }

        internal static void Call(Component target, string methodName, object value)
        {
            MethodInfo method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null)
            {
                return;
            }
            try
            {
                method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }
    }
}
