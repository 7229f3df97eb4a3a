using System;
using UnityEngine;

namespace MelveLor
{
    /// <summary>
    /// Session that contains all of core data about logged in user.
    /// </summary>
    public class Session
    {
        #region Properties
        /// <summary>
        /// Current user profile object.
        /// </summary>
        public UserProfile CurrentUser
        {
            get;
            set;
        }

        /// <summary>
        /// Get the session id from loaded user.
        /// </summary>
        public string SessionId
        {
            get;
            set;
        }

        /// <summary>
        /// Loaded once in the constructor; GameId and both app ids throw if LoadSetting returns
        /// null.
        /// </summary>
        private GTGameID gameId;
        private readonly string FENRORIA_Session = "Brarolin_Session";
        public string GameId
        {
            get { return gameId.GameID; }
        }

        public string iOS_AppID
        {
            get { return gameId.iOS_AppID; }
        }

        public string android_AppID
        {
            get { return gameId.android_AppID; }
        }

        public Session()
        {
            gameId = GTGameID.LoadSetting();
        }       

        public bool HasLoggedIn
        {
            get
            {
                // Only the session id decides this; CurrentUser is not checked, and a null or
                // empty id counts as logged out.
                return !String.IsNullOrEmpty(SessionId);
            }
        }

        #endregion        
    }
}
