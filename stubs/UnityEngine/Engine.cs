/*
 * Stand-in for Unity's Debug, Application, Input, Time and Screen. The host (the example) sets the
 * platform, the network, the screen size, the frame time and each frame's input, and reads Quit.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogException(Exception exception)
        {
            Console.WriteLine(exception.GetType().Name + ": " + exception.Message + Environment.NewLine
                + exception.StackTrace);
        }
    }

    public enum RuntimePlatform
    {
        WindowsPlayer,
        LinuxPlayer,
        Android,
        IPhonePlayer
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaLocalAreaNetwork
    }

    public static class Application
    {
        /// <summary>
        /// Settable here by the host; in Unity platform and internetReachability are read-only.
        /// </summary>
        public static RuntimePlatform platform { get; set; }

        public static NetworkReachability internetReachability { get; set; }

        public static bool isPlaying
        {
            // Always true in this stub; in Unity's editor it is false outside play mode.
            get { return true; }
        }

        // Set by Quit; the host ends when it sees it.
        public static bool quitRequested { get; set; }

        /// <summary>
        /// Only sets the flag here, where Unity's Quit closes the player.
        /// </summary>
        public static void Quit()
        {
            quitRequested = true;
        }
    }

    public enum KeyCode
    {
        Escape
    }

    public enum TouchPhase
    {
        Moved
    }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 deltaPosition;
    }

    // Input holds for the next frame only.
    public static class Input
    {
        static readonly List<Touch> touches = new List<Touch>();
        static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        public static int touchCount
        {
            get { return touches.Count; }
        }

        public static Touch GetTouch(int index)
        {
            return touches[index];
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return keysDown.Contains(key);
        }

        public static void PressKey(KeyCode key)
        {
            keysDown.Add(key);
        }

        public static void AddTouch(Touch touch)
        {
            touches.Add(touch);
        }

        internal static void EndFrame()
        {
            touches.Clear();
            keysDown.Clear();
        }
    }

    public static class Time
    {
        public static float deltaTime { get; set; }

        public static float time { get; internal set; }

        public static int frameCount { get; internal set; }
    }

    public static class Screen
    {
        public static int width { get; set; }

        public static int height { get; set; }
    }
}
