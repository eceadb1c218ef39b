// Stands in for Unity's engine API (Debug, Application, Time, Screen, Handheld, AudioClip, AudioSource, Animator,
// ParticleSystem, the script attributes and small enums); not the real engine. No sound, video or animation is
// played: the calls keep their state and print what a phone would show.
using System;

namespace UnityEngine
{
	public static class Debug
	{
		static void Write(string line)
		{
			Console.Out.WriteLine(line);
			Console.Out.Flush();
		}
		public static void Log(object message) { Write(message == null ? "Null" : message.ToString()); }
		public static void LogWarning(object message) { Write("Warning: " + (message == null ? "Null" : message.ToString())); }
		public static void LogError(object message) { Write("Error: " + (message == null ? "Null" : message.ToString())); }
		/// <summary>One line "Exception: Type: message (at Class.Method)"; the full stack trace goes to standard error.</summary>
		public static void LogException(Exception exception) { LogException(exception, null); }
		public static void LogException(Exception exception, Object context)
		{
			string where = exception.TargetSite != null ? " (at " + exception.TargetSite.DeclaringType + "." + exception.TargetSite.Name + ")" : "";
			Write("Exception: " + exception.GetType().Name + ": " + exception.Message + where);
			Console.Error.WriteLine(exception.ToString());
		}
	}

	public enum RuntimePlatform { IPhonePlayer = 8, Android = 11 }

	public static class Application
	{
		public static int targetFrameRate = -1;
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

		public static void OpenURL(string url) { Console.Out.WriteLine("OpenURL: " + url); Console.Out.Flush(); }
		/// <summary>Loads a level registered with Host.RegisterScene, at the end of the current frame.</summary>
		public static void LoadLevel(string name) { Host.LoadLevel(name); }
	}

	/// <summary>Game time: every frame lasts Host.FrameTime; real time is frames, so runs repeat.</summary>
	public static class Time
	{
		public static float deltaTime { get { return Host.FrameTime; } }
		public static float realtimeSinceStartup { get { return (float)Host.s_realTime; } }
	}

	public static class Screen
	{
		public static int width { get { return Host.s_screenWidth; } }
		public static int height { get { return Host.s_screenHeight; } }
	}

	public enum FullScreenMovieControlMode { Hidden = 3 }
	public enum FullScreenMovieScalingMode { AspectFit = 1 }

	public static class Handheld
	{
		public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode, FullScreenMovieScalingMode scalingMode)
		{
			Console.Out.WriteLine("PlayFullScreenMovie: " + path);
			Console.Out.Flush();
			return true;
		}
	}

	/// <summary>A blank placeholder sound: only a name (and a nominal length of one second).</summary>
	public sealed class AudioClip : Object
	{
		public float length = 1f;
		public AudioClip() { }
	}

	/// <summary>Plays nothing: isPlaying is true from Play until Stop, or until the clip's length has passed
	/// (game time) for a clip that does not loop.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool playOnAwake = true;
		public float volume = 1f;
		public float pitch = 1f;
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

		public void Play() { Play(0); }
		public void Play(ulong delay)
		{
			if (clip == null) return;
			m_playing = true;
			m_paused = false;
			m_startTime = Host.s_time + delay / 44100.0;
		}
		public void Stop() { m_playing = false; m_paused = false; }

		internal override void EngineEnable() { if (playOnAwake && clip != null) Play(); }
		internal override void EngineDisable() { m_playing = false; }
	}

	public class AudioListener : Behaviour { }

	/// <summary>No animation runs: Play and StopPlayback do nothing.</summary>
	public class Animator : Behaviour
	{
		public void Play(string stateName) { }
		public void StopPlayback() { }
	}

	public class ParticleSystemRenderer : Renderer { }

	/// <summary>Emits nothing: Play and Stop do nothing. Comes with its ParticleSystemRenderer, as in Unity.</summary>
	[RequireComponent(typeof(ParticleSystemRenderer))]
	public class ParticleSystem : Component
	{
		public void Play() { }
		public void Stop() { }
	}

	// --- attributes ---

	[AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
	public sealed class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}
	/// <summary>Unity 4's Flash export: keep the name as it is.</summary>
	public sealed class NotRenamedAttribute : Attribute { }
	/// <summary>Unity 4's Flash export: leave this out of the conversion.</summary>
	public sealed class NotConvertedAttribute : Attribute { }
}
