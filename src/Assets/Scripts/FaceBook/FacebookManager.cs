/*
 * Wraps the Facebook SDK's FB calls in one persistent Unity object. Awake keeps the first
 * instance, initialises the SDK and keeps it across scene loads, while later copies destroy
 * themselves. The public call methods start logins, dialogs and Graph API requests, and each
 * passes one of this object's callbacks. A successful login starts a name and gender query. The
 * callbacks write results either into scene UI, found by hierarchy path and chosen by the loaded
 * level name, or into GameManager's data manager for leaderboard scores.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Facebook.MiniJSON;

public class FacebookManager : MonoBehaviour
{
    /// <summary>
    /// Set by the first Awake and null until then, so Instance() returns null before any
    /// FacebookManager has awoken.
    /// </summary>
    private static FacebookManager instance = null;
    public string FullName;
    public string Gender;

    public static FacebookManager Instance() { return instance; }

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            // A second copy, for example one placed in a scene that is loaded again after the
            // first survived through DontDestroyOnLoad, removes its whole GameObject and returns
            // before calling FB.Init again.
            DestroyObject(this.gameObject);
            return;
        }
        FB.Init(this.onInitCallback, this.onHideUnityCallback);
        DontDestroyOnLoad(this.gameObject);
    }

    public void callInit() { FB.Init(onInitCallback, onHideUnityCallback); }
    public void callLogin(string permissions) { FB.Login(permissions, this.onLoginCallback); }
    public void callLogout() { FB.Logout(); }

    /// <summary>
    /// Sends an app request with only the message and title filled in; every other argument is null
    /// or an empty string.
    /// </summary>
    public void callInviteFriend(string p_title, string p_message){FB.AppRequest(p_message, null, string.Empty, null, null, string.Empty, p_title, this.onInviteFriendCallback);}
    public void callGetDeepLink(){FB.GetDeepLink(this.onGetDeepLinkCallback);}
    public void callFeedDialog(string p_link, string p_linkName, string p_linkCaption, string p_linkDescription, string p_linkPicture){FB.Feed(string.Empty, p_link, p_linkName, p_linkCaption, p_linkDescription, p_linkPicture, string.Empty, string.Empty, string.Empty, string.Empty, null, this.onFeedCallback);}
    public void callPublishInstall(){FB.PublishInstall(this.onPublishInstallCallback);}

    public void callGetPictureProfile() { FB.API("/me/picture", Facebook.HttpMethod.GET, onGetPictureProfileCallback); }
    /// <summary>
    /// The score goes out as the string form field "score", so 1250 is sent as "1250".
    /// </summary>
    public void callPostScore(int score) { Dictionary<string, string> formData = new Dictionary<string, string>(); formData["score"] = score.ToString(); FB.API("/me/scores", Facebook.HttpMethod.POST, this.onPostScoreCallback, formData); }
    /// <summary>
    /// Reads the scores of the whole app by putting FB.AppId into the path;
    /// onGetLeaderboardCallback parses the result.
    /// </summary>
    public void callGetLeaderboard() { FB.API("/" + FB.AppId + "/scores", Facebook.HttpMethod.GET, this.onGetLeaderboardCallback); }

    public void callGraphAPIFeed(string p_message, string p_link, string p_linkName, string p_linkCaption, string p_linkDescription, string p_linkPicture)
    {
        Dictionary<string, string> formData = new Dictionary<string, string>();
        formData["message"] = p_message;
        formData["link"] = p_link;
        formData["name"] = p_linkName;
        formData["caption"] = p_linkCaption;
        formData["description"] = p_linkDescription;
        formData["picture"] = p_linkPicture;
        FB.API("me/feed/", Facebook.HttpMethod.POST, callGraphAPIFeedCallback, formData);
    }
    /// <summary>
    /// Asks only for name and gender; the callback stores them in FullName and Gender and updates
    /// the menu label.
    /// </summary>
    public void callGraphAPIGetInfo() { FB.API("me?fields=name,gender", Facebook.HttpMethod.GET, callGraphAPIGetInfoCallback); }


    void onInitCallback()
    {
        if (FB.IsLoggedIn && !string.IsNullOrEmpty(FB.AccessToken)){}
    }

    /// <summary>
    /// Stops game time (timeScale 0) while the SDK hides the game, and restores normal speed (1)
    /// when the game is shown again.
    /// </summary>
    void onHideUnityCallback(bool isGameShown)
    {
        if (!isGameShown)
            Time.timeScale = 0;
        else
            Time.timeScale = 1;
    }

    void onLoginCallback(FBResult result)
    {
        if (!string.IsNullOrEmpty(result.Error))
        {
        }
        else
        {
            if (FB.IsLoggedIn)
            {
                // The profile fetch runs asynchronously, and its callback sets the user-name label
                // separately from the UI changes below.
                callGraphAPIGetInfo();
                // Any level other than MainUI is treated as the race scene, whose UI sits under
                // AutoRacing_Game; GameObject.Find needs these exact hierarchy paths.
                if (Application.loadedLevelName == "MainUI")
                {
                    DockMenu dMenu = GameObject.Find("MainMenu/UI Root/UI Camera").GetComponent<DockMenu>();
                    dMenu._buttonLoginFacebook.Text = "LOGOUT";
                    GameObject _avatarFB = GameObject.Find("MainMenu/UI Root/PanelMain/TextureTopLeft/ButtonAvatar/WebSprite");
                    // The avatar image is loaded from the public Graph picture URL for the
                    // logged-in user id, at 360 by 360.
                    _avatarFB.GetComponent<dfWebSprite>().URL = "http://graph.facebook.com/" + FB.UserId + "/picture?width=360&height=360";
                }
                else
                {
                    DockPlayScene dPlay = GameObject.Find("AutoRacing_Game/UI Root/UI Camera").GetComponent<DockPlayScene>();
                    dPlay.m_CENTER._buttonLoginFacebookBoss.Text    = "SHARE";
                    dPlay.m_CENTER._buttonLoginFacebookEndless.Text = "SHARE";
                    dPlay.m_CENTER._labelInfoBoss.Text              = "LOGIN COMPLETED";
                    dPlay.m_CENTER._labelInfoEndless.Text           = "LOGIN COMPLETED";

                    dPlay.m_CENTER._labelInfoBoss.Show();
                    dPlay.m_CENTER._labelInfoEndless.Show();
                }
            }

        }
    }

    void onInviteFriendCallback(FBResult result)
    {
        if (result != null)
        {
            var responseObject = Json.Deserialize(result.Text) as Dictionary<string, object>;

            object obj = 0;
            if (responseObject.TryGetValue("cancelled", out obj))
            {
            }
            else if (responseObject.TryGetValue("request", out obj))
            {
            }
        }
    }

    void onGetDeepLinkCallback(FBResult result)
    {
        if (result.Text != null)
        {
            int index = new Uri(result.Text).Query.IndexOf("request_ids");

            if (index != -1)
            {

            }
        }
    }

    void onFeedCallback(FBResult result)
    {
        if (!string.IsNullOrEmpty(result.Error))
        {
        }
        else
        {

        }
    }

    void onPublishInstallCallback(FBResult result)
    {
        if (!string.IsNullOrEmpty(result.Error))
        {
        }
        else
        {

        }
    }

    void onGetPictureProfileCallback(FBResult result)
    {
        if (result.Error != null)
        {
            // On error the same picture request is sent again from inside its own callback.
            callGetPictureProfile();
            return;
        }
        else
        {
            
        }
    }

    void onPostScoreCallback(FBResult result)
    {
        if (!string.IsNullOrEmpty(result.Error))
        {
        }
        else
        {

        }
    }

    void onGetLeaderboardCallback(FBResult result)
    {
        if (result.Error != null)
        {
            return;
        }
        // JUser parses the response text into _liUser; names and scores are copied into two
        // parallel lists, so index i in each belongs to the same user.
        var jsonResult = new JUser(result.Text);
        List<string> liUserName = new List<string>();
        List<string> liUserScore = new List<string>();

        foreach (User user in jsonResult._liUser)
        {
            liUserName.Add(user._name);
            liUserScore.Add(user._score.ToString());
        }
        // Both lists are passed on together, in the order the users appear in the response.
        GameManager.Instance.M_DataManager.SetUserName(liUserName);
        GameManager.Instance.M_DataManager.SetUserScore(liUserScore);
    }

    // Graph API
    void callGraphAPIFeedCallback(FBResult result)
    {
        // A failed post leaves the labels unchanged; on success the Boss and Endless info labels
        // both read SHARE COMPLETED and are shown.
        if (result.Error != null)
        {
            return;
        }
        // This callback looks up only the race-scene UI path.
        DockPlayScene dPlay = GameObject.Find("AutoRacing_Game/UI Root/UI Camera").GetComponent<DockPlayScene>();
        dPlay.m_CENTER._labelInfoBoss.Text      = "SHARE COMPLETED";
        dPlay.m_CENTER._labelInfoEndless.Text   = "SHARE COMPLETED";

        dPlay.m_CENTER._labelInfoBoss.Show();
        dPlay.m_CENTER._labelInfoEndless.Show();
    }

    void callGraphAPIGetInfoCallback(FBResult result)
    {
        if (result.Error != null)
        {
            return;
        }
        var responseObject = Json.Deserialize(result.Text) as Dictionary<string, object>;
        // name is read with the indexer, while gender is optional and becomes an empty string when
        // the response lacks that field.
        FullName = responseObject["name"].ToString();
        Gender = responseObject.ContainsKey("gender") ? responseObject["gender"].ToString() : string.Empty;
        // Only the main menu shows the user name; in other scenes the values are just stored.
        if (Application.loadedLevelName == "MainUI")
        {
            DockMenu dMenu = GameObject.Find("MainMenu/UI Root/UI Camera").GetComponent<DockMenu>();
            dMenu._labelUserName.Text = FullName;
        }
    }

}
