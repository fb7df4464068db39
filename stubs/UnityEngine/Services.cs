// Stand-in for the Unity engine: input, time, screen, log, application and camera.
using System;

namespace UnityEngine
{
    public enum KeyCode
    {
        UpArrow = 273,
        DownArrow = 274,
        RightArrow = 275,
        LeftArrow = 276
    }

    /// <summary>Reads the state that the host sets for each frame.</summary>
    public static class Input
    {
        public static Vector3 mousePosition => EngineHost.MousePosition;
        public static bool GetKey(KeyCode key) => EngineHost.KeysHeld.Contains(key);
        /// <summary>
        /// Buttons other than "Fire1" give false in this stub, unlike Unity, which throws for a
        /// button not set up.
        /// </summary>
        public static bool GetButtonDown(string buttonName) => buttonName == "Fire1" && EngineHost.Fire1Down;
        /// <summary>
        /// Only button 1 can be held here; Unity also reports buttons 0 and 2.
        /// </summary>
        public static bool GetMouseButton(int button) => button == 1 && EngineHost.RightMouseHeld;

        /// <summary>"Vertical" follows the Up and Down arrows.</summary>
        public static float GetAxis(string axisName) => axisName != "Vertical" ? 0f
            : (GetKey(KeyCode.UpArrow) ? 1f : 0f) - (GetKey(KeyCode.DownArrow) ? 1f : 0f);
    }

    public static class Time
    {
        public static float time => (float)EngineHost.time;
        public static float deltaTime { get; internal set; }
    }

    public static class Screen
    {
        public static int sleepTimeout;
        /// <summary>
        /// Fixed at 1920 by 1080, unlike Unity, which reports the real window size.
        /// </summary>
        public static int width => 1920;
        public static int height => 1080;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        /// <summary>Draws nothing: there is no renderer.</summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color)
        {
        }
    }

    public static class Application
    {
        public static void Quit()
        {
            EngineHost.Quit = true;
            EngineHost.Events.Add("game quit");
        }

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadLevel(int index) => EngineHost.levelToLoad = index;
    }

    public class Camera : Component
    {
        /// <summary>The first active camera tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject o in EngineHost.objects)
                {
                    if (o.activeInHierarchy && o.CompareTag("MainCamera") && o.GetComponent<Camera>() != null)
                    {
                        return o.GetComponent<Camera>();
                    }
                }
                return null;
            }
        }

        public Vector3 ScreenToViewportPoint(Vector3 position) => new Vector3(position.x / Screen.width, position.y / Screen.height, position.z);
    }
}
