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
    {}

    private void OnInitComplete()
    {}

	public void Login()
	{}

    public void Logout()
    {}

    public bool LoadFriends()
    {
        return true;
    }

    public bool LoginWithLastSave()
    {
        if (PlayerPrefs.HasKey(keyLastFbLogin))
        {
            string datasave = PlayerPrefs.GetString(keyLastFbLogin);
            string[] datas = Serialize.GetParts(datasave, ';');
            // Saved data must split into exactly id and name; any other count leaves state
            // unchanged and returns false.
            if (datas.Length == 2)
            {
                localId = datas[0];
                localName = datas[1];
                hasLocalLog = true;
                return true;
            }
        }
        return false;
    }

    //Property for us to understand if this user is logged in or not
    public bool IsLoggedIn { get { return false; } }

    public bool HasLocalLog { get { return hasLocalLog; } }
    public static string Id { get { return main.localId; } }
    public static string Name {get {return main.localName;} }

    public void CheckState()
    {}
}
