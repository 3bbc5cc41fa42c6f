// Stand-in for the Unity engine's services (UnityEngine): Time, Input, Camera, PlayerPrefs,
// Application and audio. Only the members that the game's scripts call. PlayerPrefs lives in
// memory for the run; sounds and opened URLs are printed, one line each.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        // A frame is 1/30 s of game time, scaled.
        public static float deltaTime { get { return timeScale / 30f; } }
    }

    // Set by the host (Engine.ClickFire1, Engine.Touch) for the next frame.
    public static class Input
    {
        internal static bool fire1;
        internal static Touch touch;
        public static Vector3 mousePosition { get; internal set; }
        public static int touchCount { get; internal set; }
        public static bool GetButtonDown(string buttonName) { return buttonName == "Fire1" && fire1; }
        public static Touch GetTouch(int index) { return touch; }
    }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public enum TouchPhase { Began }

    // An orthographic camera on a 480 x 800 pixel screen.
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public int pixelWidth { get { return 480; } }
        public int pixelHeight { get { return 800; } }

        public static Camera main
        {
            get
            {
                GameObject tagged = GameObject.FindGameObjectWithTag("MainCamera");
                return tagged ? tagged.GetComponent<Camera>() : null;
            }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float unit = 2 * orthographicSize / pixelHeight;
            Vector3 at = transform.position;
            return new Vector3(at.x + (position.x - pixelWidth / 2f) * unit, at.y + (position.y - pixelHeight / 2f) * unit, at.z + position.z);
        }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
        public static int GetInt(string key) { return prefs.TryGetValue(key, out object v) && v is int i ? i : 0; }
        public static void SetInt(string key, int value) { prefs[key] = value; }
        public static float GetFloat(string key) { return prefs.TryGetValue(key, out object v) && v is float f ? f : 0; }
        public static void SetFloat(string key, float value) { prefs[key] = value; }
        public static void DeleteAll() { prefs.Clear(); }
    }

    public static class Application
    {
        public static int targetFrameRate;
        public static int loadedLevel { get; internal set; }
        // The level is loaded at the frame's end.
        public static void LoadLevel(int index) { Engine.pendingLevel = index; }
        public static void OpenURL(string url) { Console.WriteLine("Open URL: " + url); }
    }

    // A blank placeholder for a sound: a name and a length in seconds.
    public class AudioClip : Object
    {
        public float length { get; }
        public AudioClip(string name, float length) { this.name = name; this.length = length; }
    }

    // Playing lasts the clip's length in real time; each sound is printed as it starts.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        double playingUntil;

        public bool isPlaying { get { return enabled && Engine.realTime < playingUntil; } }
        public void Play() { PlayOneShot(clip); }

        public void PlayOneShot(AudioClip sound)
        {
            if (!enabled)
                return;
            Console.WriteLine("Sound: " + sound.name);
            playingUntil = Math.Max(playingUntil, Engine.realTime + sound.length);
        }
    }
}
