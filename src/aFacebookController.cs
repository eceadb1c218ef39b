using System.Text;

using UnityEngine;
using calvovo;

public class aFacebookController : MonoBehaviour
{
    bool hasLocalLog;
    string localId;
    string localName;
    public TextMesh loginText;
    public static aFacebookController main;
    /// <summary>
    /// The static Id and Name read through main, so they reflect whichever instance was constructed
    /// last.
    /// </summary>
    public aFacebookController() { main = this; }
    static readonly string keyLastFbLogin = "LastFBLogin";

    public void Init()
    {
        FB.Init(OnInitComplete);
    }

    private void OnInitComplete()
    {
        // A login saved by an earlier start signs the player in again.
        if (LoginWithLastSave())
            AppController.Default.DidLogin();
    }

	public void Login()
	{
        FB.Login(delegate(bool loggedIn) {
            if (!loggedIn)
                return;
            localId = FB.UserId;
            localName = FB.UserName;
            hasLocalLog = true;
            PlayerPrefs.SetString(keyLastFbLogin, "{" + localId + ";" + localName + "}");
            AppController.Default.DidLogin();
        });
	}

    public void Logout()
    {
        FB.Logout();
        PlayerPrefs.DeleteKey(keyLastFbLogin);
        hasLocalLog = false;
        AppController.Default.DidLogout();
    }

    /// <summary>
    /// Hands the signed-in user's friends to aFriendsController and asks the server for their
    /// scores. False while Facebook is not signed in.
    /// </summary>
    public bool LoadFriends()
    {
        if (!IsLoggedIn)
            return false;
        foreach (FB.Friend friend in FB.Friends)
            aFriendsController.main.AddFriend(friend.id, friend.name, friend.picture);
        aFriendsController.main.RefreshScores();
        return true;
    }

    public bool LoginWithLastSave()
    {
        if (PlayerPrefs.HasKey(keyLastFbLogin))
        {
            string[] parts = Serialize.GetParts(PlayerPrefs.GetString(keyLastFbLogin), ';');
            // Saved data must split into exactly id and name; any other count leaves state
            // unchanged and returns false.
            if (parts.Length == 2)
            {
                localId = parts[0];
                localName = parts[1];
                hasLocalLog = true;
                return true;
            }
        }
        return false;
    }

    //Property for us to understand if this user is logged in or not
    public bool IsLoggedIn { get { return FB.IsLoggedIn; } }

    public bool HasLocalLog { get { return hasLocalLog; } }
    public static string Id { get { return main.localId; } }
    public static string Name {get {return main.localName;} }

    public void CheckState()
    {
        // A live or a remembered login shows Logout, as TapOptionsFacebook then logs out.
        loginText.text = LanguageScript.GetText(LanguageScript.StringType.ButtonLabels, IsLoggedIn || hasLocalLog ? 14 : 13);
    }
}
