// Stand-in for the Facebook sign-in SDK, not Facebook itself: a plain in-process replacement that
// signs in a local test user who has two friends, with no network and no dialog. Only the calls
// aFacebookController makes. As the SDK keeps its sign-in on the phone, the sign-in is kept in the prefs
// file, so a new process starts signed in until Logout.
using System;
using UnityEngine;

public static class FB
{
	/// <summary>A friend of the signed-in user, with a blank placeholder for the profile picture.</summary>
	public class Friend
	{
		public string id;
		public string name;
		public Sprite picture;

		public Friend(string id, string name)
		{
			this.id = id;
			this.name = name;
			picture = Sprite.Create(null, new Rect(0f, 0f, 50f, 50f), new Vector2(0.5f, 0.5f), 100f);
			picture.name = "picture " + id;
		}
	}

	public static readonly string TestUserId = "fb1001";
	public static readonly string TestUserName = "Test User";
	static readonly Friend[] testFriends = { new Friend("fb1002", "Anna Friend"), new Friend("fb1003", "Ben Friend") };

	const string SignInKey = "FB stand-in: signed in";

	public static bool IsLoggedIn { get { return PlayerPrefs.HasKey(SignInKey); } }

	public static string UserId { get { return IsLoggedIn ? TestUserId : string.Empty; } }
	public static string UserName { get { return IsLoggedIn ? TestUserName : string.Empty; } }

	/// <summary>The signed-in user's friends; none while signed out.</summary>
	public static Friend[] Friends
	{
		get { return IsLoggedIn ? testFriends : new Friend[0]; }
	}

	public static void Init(Action onInitComplete)
	{
		Debug.Log("FB.Init");
		onInitComplete();
	}

	/// <summary>Signs the test user in and answers at once with whether it succeeded.</summary>
	public static void Login(Action<bool> onLogin)
	{
		PlayerPrefs.SetInt(SignInKey, 1);
		Debug.Log("FB.Login: " + TestUserName);
		onLogin(true);
	}

	public static void Logout()
	{
		PlayerPrefs.DeleteKey(SignInKey);
		Debug.Log("FB.Logout");
	}
}
