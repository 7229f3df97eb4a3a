using UnityEngine;

namespace MelveLor
{
    /// <summary>
    /// The game's ids, from the settings file Resources/GTGameID.json.
    /// </summary>
    public class GTGameID
    {
        public string GameID;
        public string iOS_AppID;
        public string android_AppID;

        /// <summary>
        /// Gives null when there is no settings file.
        /// </summary>
        public static GTGameID LoadSetting()
        {
            TextAsset setting = Resources.Load<TextAsset>("GTGameID");
            if (setting == null)
                return null;
            JSONObject json = new JSONObject(setting.text);
            GTGameID gameId = new GTGameID();
            gameId.GameID = json.GetValue("GameID");
            gameId.iOS_AppID = json.GetValue("iOS_AppID");
            gameId.android_AppID = json.GetValue("android_AppID");
            return gameId;
        }
    }
}
