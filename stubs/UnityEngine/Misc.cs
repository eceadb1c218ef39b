// Stands in for Unity's engine API (Debug, Application, Time, Screen, Handheld, AudioClip, AudioSource, Animator,
// ParticleSystem, the script attributes and small enums); not the real engine. No sound, video or animation is
// played: the calls keep their state and print what a phone would show.
using System;

namespace UnityEngine
{
	public static class Debug
	{
		public static bool isDebugBuild { get { return true; } }

		static void Write(string line)
		{
			Console.Out.WriteLine(line);
			Console.Out.Flush();
		}
		public static void Log(object message) { Write(message == null ? "Null" : message.ToString()); }
		public static void Log(object message, Object context) { Log(message); }
		public static void LogWarning(object message) { Write("Warning: " + (message == null ? "Null" : message.ToString())); }
		public static void LogWarning(object message, Object context) { LogWarning(message); }
		public static void LogError(object message) { Write("Error: " + (message == null ? "Null" : message.ToString())); }
		public static void LogError(object message, Object context) { LogError(message); }
		/// <summary>One line "Exception: Type: message (at Class.Method)"; the full stack trace goes to standard error.</summary>
		public static void LogException(Exception exception) { LogException(exception, null); }
		public static void LogException(Exception exception, Object context)
		{
			string where = exception.TargetSite != null ? " (at " + exception.TargetSite.DeclaringType + "." + exception.TargetSite.Name + ")" : "";
			Write("Exception: " + exception.GetType().Name + ": " + exception.Message + where);
			Console.Error.WriteLine(exception.ToString());
		}
		public static void DrawLine(Vector3 start, Vector3 end) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
		public static void DrawRay(Vector3 start, Vector3 dir) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
		public static void Break() { }
	}

	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }

	public static class Application
	{
		public static int targetFrameRate = -1;
		public static bool runInBackground;
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static bool isEditor { get { return false; } }
		public static bool isPlaying { get { return true; } }
		public static bool isMobilePlatform { get { return true; } }
		public static string loadedLevelName { get { return Host.s_loadedLevelName; } }
		public static int loadedLevel { get { return Host.s_loadedLevel; } }
		public static string persistentDataPath { get { return Environment.CurrentDirectory; } }
		public static string dataPath { get { return Environment.CurrentDirectory; } }
		public static string version { get { return "1.0"; } }
		public static string bundleIdentifier { get { return ""; } }

		public static void OpenURL(string url) { Console.Out.WriteLine("OpenURL: " + url); Console.Out.Flush(); }
		/// <summary>Loads a level registered with Host.RegisterScene, at the end of the current frame.</summary>
		public static void LoadLevel(string name) { Host.LoadLevel(name); }
		public static void LoadLevel(int index) { Host.LoadLevel(index); }
		public static void Quit() { Console.Out.WriteLine("Application.Quit"); Console.Out.Flush(); }
	}

	/// <summary>Game time: every frame lasts Host.FrameTime (scaled by timeScale); real time is frames, so runs repeat.</summary>
	public static class Time
	{
		public static float deltaTime { get { return Host.FrameTime * Host.s_timeScale; } }
		public static float smoothDeltaTime { get { return deltaTime; } }
		public static float unscaledDeltaTime { get { return Host.FrameTime; } }
		public static float fixedDeltaTime = 0.02f;
		public static float maximumDeltaTime = 0.3333333f;
		public static float time { get { return (float)Host.s_time; } }
		public static float fixedTime { get { return (float)Host.s_time; } }
		public static float unscaledTime { get { return (float)Host.s_realTime; } }
		public static float timeSinceLevelLoad { get { return (float)(Host.s_time - Host.s_levelLoadTime); } }
		public static float realtimeSinceStartup { get { return (float)Host.s_realTime; } }
		public static int frameCount { get { return Host.s_frameCount; } }
		public static float timeScale { get { return Host.s_timeScale; } set { Host.s_timeScale = value; } }
	}

	public enum ScreenOrientation { Unknown = 0, Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, AutoRotation = 5 }

	public static class Screen
	{
		public static int width { get { return Host.s_screenWidth; } }
		public static int height { get { return Host.s_screenHeight; } }
		public static float dpi { get { return 320f; } }
		public static ScreenOrientation orientation = ScreenOrientation.Portrait;
		public static int sleepTimeout;
		public static bool fullScreen = true;
		public static void SetResolution(int w, int h, bool full) { Host.SetScreenSize(w, h); }
	}

	public enum FullScreenMovieControlMode { Full = 0, Minimal = 1, CancelOnInput = 2, Hidden = 3 }
	public enum FullScreenMovieScalingMode { None = 0, AspectFit = 1, AspectFill = 2, Fill = 3 }

	public static class Handheld
	{
		/// <summary>Prints the movie it would play; returns at once (the movie counts as played).</summary>
		public static bool PlayFullScreenMovie(string path) { return PlayFullScreenMovie(path, Color.black, FullScreenMovieControlMode.Full, FullScreenMovieScalingMode.AspectFit); }
		public static bool PlayFullScreenMovie(string path, Color bgColor) { return PlayFullScreenMovie(path, bgColor, FullScreenMovieControlMode.Full, FullScreenMovieScalingMode.AspectFit); }
		public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode) { return PlayFullScreenMovie(path, bgColor, controlMode, FullScreenMovieScalingMode.AspectFit); }
		public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode, FullScreenMovieScalingMode scalingMode)
		{
			Console.Out.WriteLine("PlayFullScreenMovie: " + path);
			Console.Out.Flush();
			return true;
		}
		public static void Vibrate() { }
	}

	/// <summary>A blank placeholder sound: only a name (and a nominal length of one second).</summary>
	public sealed class AudioClip : Object
	{
		public float length = 1f;
		public int samples = 44100, channels = 1, frequency = 44100;
		public AudioClip() { }
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool _3D, bool stream)
		{
			AudioClip c = new AudioClip();
			c.name = name;
			c.samples = lengthSamples;
			c.channels = channels;
			c.frequency = frequency;
			c.length = frequency > 0 ? (float)lengthSamples / frequency : 1f;
			return c;
		}
	}

	/// <summary>Plays nothing: isPlaying is true from Play until Stop, or until the clip's length has passed
	/// (game time) for a clip that does not loop.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool mute;
		public bool playOnAwake = true;
		public float volume = 1f;
		public float pitch = 1f;
		public float panLevel = 1f, pan, minDistance = 1f, maxDistance = 500f;
		public int priority = 128;
		[NonSerialized] bool m_playing, m_paused;
		[NonSerialized] double m_startTime;

		public bool isPlaying
		{
			get
			{
				if (!m_playing || m_paused || clip == null) return false;
				if (!loop && Host.s_time - m_startTime >= clip.length - 1e-6) m_playing = false;
				return m_playing;
			}
		}
		public float time { get { return m_playing && clip != null ? (float)((Host.s_time - m_startTime) % Math.Max(clip.length, 1e-3f)) : 0f; } set { m_startTime = Host.s_time - value; } }

		public void Play() { Play(0); }
		public void Play(ulong delay)
		{
			if (clip == null) return;
			m_playing = true;
			m_paused = false;
			m_startTime = Host.s_time + delay / 44100.0;
		}
		public void PlayDelayed(float delay) { if (clip == null) return; m_playing = true; m_paused = false; m_startTime = Host.s_time + delay; }
		public void Stop() { m_playing = false; m_paused = false; }
		public void Pause() { if (m_playing) m_paused = true; }
		public void UnPause() { m_paused = false; }
		public void PlayOneShot(AudioClip clip) { }
		public void PlayOneShot(AudioClip clip, float volumeScale) { }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { }

		internal override void EngineEnable() { if (playOnAwake && clip != null) Play(); }
		internal override void EngineDisable() { m_playing = false; }
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1f;
		public static bool pause;
	}

	/// <summary>Keeps the state it was told to play; no animation runs.</summary>
	public class Animator : Behaviour
	{
		public float speed = 1f;
		[NonSerialized] string m_state = "";
		[NonSerialized] bool m_playback;

		/// <summary>The state name last given to Play (stand-in only, for reading back).</summary>
		internal string currentStateName { get { return m_state; } }
		public void Play(string stateName) { Play(stateName, -1, float.NegativeInfinity); }
		public void Play(string stateName, int layer) { Play(stateName, layer, float.NegativeInfinity); }
		public void Play(string stateName, int layer, float normalizedTime) { m_state = stateName; m_playback = true; }
		public void Play(int stateNameHash) { m_state = stateNameHash.ToString(); m_playback = true; }
		public void StartPlayback() { m_playback = true; }
		public void StopPlayback() { m_playback = false; }
		public void SetTrigger(string name) { }
		public void ResetTrigger(string name) { }
		public void SetBool(string name, bool value) { }
		public void SetFloat(string name, float value) { }
		public void SetInteger(string name, int value) { }
		public static int StringToHash(string name) { return name == null ? 0 : name.GetHashCode(); }
	}

	public class ParticleSystemRenderer : Renderer { }

	/// <summary>Emits nothing; keeps whether it is playing. Comes with its ParticleSystemRenderer, as in Unity.</summary>
	[RequireComponent(typeof(ParticleSystemRenderer))]
	public class ParticleSystem : Component
	{
		public bool loop = true;
		public bool playOnAwake = true;
		public float duration = 1f;
		public float startSize = 1f, startSpeed = 5f, startLifetime = 5f, emissionRate = 10f;
		public Color startColor = Color.white;
		public bool enableEmission = true;
		[NonSerialized] bool m_playing;

		public bool isPlaying { get { return m_playing; } }
		public bool isStopped { get { return !m_playing; } }
		public bool isPaused { get { return false; } }
		public int particleCount { get { return 0; } }
		public void Play() { m_playing = true; }
		public void Play(bool withChildren) { m_playing = true; }
		public void Stop() { m_playing = false; }
		public void Stop(bool withChildren) { m_playing = false; }
		public void Pause() { }
		public void Clear() { }
		public void Emit(int count) { }
	}

	// --- attributes ---

	[AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
	public sealed class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
	public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0, m_Type1, m_Type2;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
		public RequireComponent(Type requiredComponent, Type requiredComponent2) { m_Type0 = requiredComponent; m_Type1 = requiredComponent2; }
		public RequireComponent(Type requiredComponent, Type requiredComponent2, Type requiredComponent3) { m_Type0 = requiredComponent; m_Type1 = requiredComponent2; m_Type2 = requiredComponent3; }
	}
	public sealed class ExecuteInEditMode : Attribute { }
	public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
	public sealed class ContextMenu : Attribute { public ContextMenu(string name) { } }
	public sealed class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
	public sealed class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
	public sealed class MultilineAttribute : Attribute { public MultilineAttribute() { } public MultilineAttribute(int lines) { } }
	/// <summary>Unity 4's Flash export: keep the name as it is.</summary>
	public sealed class NotRenamedAttribute : Attribute { }
	/// <summary>Unity 4's Flash export: leave this out of the conversion.</summary>
	public sealed class NotConvertedAttribute : Attribute { }
	public sealed class NotFlashValidatedAttribute : Attribute { }
}
