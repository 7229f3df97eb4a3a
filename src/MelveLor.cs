using UnityEngine;

namespace MelveLor
{
    /// <summary>
    /// The component a game adds to its scene. Awake opens the login screen on the canvas and
    /// starts the location lookup; Update runs a frame of input and polls the pending sign-in
    /// request; OnGUI paints the canvas.
    /// </summary>
    public class MelveLor : MonoBehaviour
    {
        /// <summary>
        /// Set in Awake, so it stays null until then, and a later Awake replaces it.
        /// </summary>
        public static MelveLor Instance;

        /// <summary>
        /// 0 Android, 1 iOS; with any other value tracking events are only logged.
        /// </summary>
        public int TYPE_DEVICE;
        public string App_ID;
        public string App_Name;
        public string VersionIOS;
        public string VersionAndroid;

        public Session Session { get; private set; }
        Location location;
        MyGraphics graphics = new MyGraphics();
        /// <summary>
        /// The only pending request; null when nothing is waiting.
        /// </summary>
        WWW www;
        /// <summary>
        /// Tells Update which result type to parse the pending reply as.
        /// </summary>
        bool isRegister;

        /// <summary>
        /// Reads Session, which is null until Awake runs, so reading these properties earlier
        /// throws.
        /// </summary>
        public string Game_ID
        {
            get { return Session.GameId; }
        }

        public string AppId_iOS
        {
            get { return Session.iOS_AppID; }
        }

        public string AppId_Android
        {
            get { return Session.android_AppID; }
        }

        public void Awake()
        {
            Instance = this;
            Session = new Session();
            // The canvas size is read once here; later changes to the screen size do not reach the
            // canvas.
            CanvasBraroLin.w = Screen.width;
            CanvasBraroLin.h = Screen.height;
            ResGame.Load();
            MyLanguage.Load();
            LoginBrarolinScr.gI().Show();
            location = new Location();
            location.StartLocation();
            location.GetNetWorkAddress();
        }

        public void Update()
        {
            CanvasBraroLin.Update();
            location.Update();
            // isDone is polled once per frame. Setting www to null just below makes each reply
            // handled only once.
            if (www != null && www.isDone)
            {
                RegisterResult result = isRegister ? WWWParser.Parse<RegisterResult>(www) : WWWParser.Parse<LoginResult>(www);
                www = null;
                if (result.Succeeded)
                {
                    // Only a successful reply fills the session and moves on to GameScr.
                    Session.SessionId = result.Session;
                    Session.CurrentUser = result.Profile;
                    GameScr.gI().Show();
                }
                else if (isRegister)
                    RegisterBrarolinScr.gI().ShowMesseage(result.Message);
                else
                    LoginBrarolinScr.gI().ShowMesseage(result.Message);
            }
        }

        public void OnGUI()
        {
            CanvasBraroLin.Paint(graphics);
        }

        public void Login(string username, string password)
        {
            WWWForm form = new WWWForm();
            form.AddField("game_id", Game_ID);
            form.AddFieldIfValid("username", username);
            form.AddFieldIfValid("password", password);
            Send("user/login".ToURL(), form, false);
        }

        public void Register(string username, string password, string email, string nickName, string referralCode, string ipAddress, Gender gender, string countryCode)
        {
            WWWForm form = new WWWForm();
            form.AddField("game_id", Game_ID);
            form.AddFieldIfValid("username", username);
            form.AddFieldIfValid("password", password);
            form.AddFieldIfValid("email", email);
            form.AddFieldIfValid("nick_name", nickName);
            form.AddFieldIfValid("referral_code", referralCode);
            form.AddFieldIfValid("ip_address", ipAddress);
            // Each Gender's Description is its name in lower case.
            form.AddFieldIfValid("gender", gender.ToString(), true);
            form.AddFieldIfValid("country_code", countryCode);
            Send("user/register".ToURL(), form, true);
        }

        void Send(string url, WWWForm form, bool register)
        {
            isRegister = register;
            // Starting a new request disposes any pending one, so only the latest reply is
            // handled. isRegister is set first so that it matches the new request.
            if (www != null)
                www.Dispose();
            www = new WWW(url, form);
        }
    }
}
