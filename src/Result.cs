using UnityEngine;
using System;


namespace MelveLor
{
    /// <summary>
    /// Base of every server reply. OnParse reads success, message and error_code; each subclass
    /// calls it first, then reads its own fields.
    /// </summary>
    public class Result : IResult
    {
        public bool Succeeded { get; set; }
        public string Message { get; set; }
        public Error ErrorCode { get; set; }

        /// <summary>
        /// A network error, a reply that is not a JSON object, or an OnParse that throws leaves
        /// Succeeded false, keeping the server's message where it sent one.
        /// </summary>
        public bool TryParse(WWW www)
        {
            try
            {
                JSONObject json = new JSONObject(www.text);
                if (json.type != JSONObject.Type.OBJECT)
                    throw new FormatException("The reply is not a JSON object.");
                OnParse(json);
            }
            catch (Exception)
            {
                Succeeded = false;
                if (ErrorCode == Error.None)
                    ErrorCode = string.IsNullOrEmpty(www.error) ? Error.InvalidResponse : Error.NetworkError;
            }
            if (!string.IsNullOrEmpty(www.error))
                Succeeded = false;
            if (!Succeeded && string.IsNullOrEmpty(Message))
                Message = www.error ?? "Invalid reply from the server.";
            return Succeeded;
        }

        protected virtual void OnParse(JSONObject json)
        {
            Succeeded = json.GetValue("success") == "true";
            Message = json.GetValue("message");
            ErrorCode = Converter.EnumFromDescription<Error>(json.GetValue("error_code")) ?? Error.None;
        }
    }

	/// <summary>
	/// Profile result is base class for user object response from server.
	/// Example, Register, Login, Get profile and update profile
	/// </summary>
	public class ProfileResult : Result
	{
        /// <summary>
        /// Filled from the same reply object as the base Result fields, not from a nested "profile"
        /// field.
        /// </summary>
        public UserProfile Profile { get; set; }

        protected override void OnParse(JSONObject json)
        {
            // Base parsing runs first so Result's own fields are set before the profile is built.
            base.OnParse(json);
            Profile = UserProfile.Create(json);
        }
    }

    /// <summary>
    /// Register result contains session after success register to server
    /// </summary>
    public class RegisterResult : ProfileResult
    {
        public string Session { get; set; }

       protected override void OnParse(JSONObject json)
        {
            base.OnParse(json);
            
            // Throws if the reply has no "session" field, since GetField then gives null before
            // .str is read.
            this.Session = json.GetField("session").str;
        }
    }

    /// <summary>
    /// Adds nothing, so a login reply is parsed exactly like a register reply: profile plus
    /// session.
    /// </summary>
    public class LoginResult : RegisterResult
    {

    }

    /// <summary>
    /// Get progress file, contains a file path that leads to saved file at local
    /// </summary>
    public class GetProgressResult : Result
    {
        /// <summary>
        /// Data section is used to serialize first-time (not save to file) the game save progress
        /// </summary>
        public string Data { get; set; }

        public string Meta { get; set; }
        /// <summary>
        /// File is store the downloaded save game file path
        /// </summary>
        public string File { get; set; }
        public Int64 SavedAt { get; set; }


        protected override void OnParse(JSONObject json)
        {
            base.OnParse(json);
            Data = json.GetValue("data");
            File = json.GetValue("file");
            Meta = json.GetValue("meta");
            // Convert.ToInt64 turns a missing (null) value into 0 but throws on non-numeric text.
            SavedAt = Convert.ToInt64(json.GetValue("saved_at"));
        }
           
    }

    /// <summary>
    /// Save progress result contains the server time when save process success
    /// </summary>
    public class SaveProgressResult : Result
    {
        public Int64 SavedAt { get; set; }

        protected override void OnParse(JSONObject json)
        {
            base.OnParse(json);
            SavedAt =  Convert.ToInt64(json.GetValue("saved_at"));
        }
    }

    /// <summary>
    /// Read progressf file, contains just a simple save file path that leads to saved file at local
    /// </summary>
    public class ReadProgressResult : Result
    {
        /// <summary>
        /// There is no OnParse override, so FullPath is never read from the reply JSON here.
        /// </summary>
        public string FullPath { get; set; }
    }

    /// <summary>
    /// Get list of remanining exchanges object that is not fullfilled
    /// </summary>
    public class GetUnFullFilledExchangesResult : Result
    {
        public Exchanges Exchanges
        {
            get;set;
        }

        protected override void OnParse(JSONObject json)
        {
            base.OnParse(json);

            // Gives an empty list, not null, when the reply has no "exchanges" array.
            Exchanges = global::MelveLor.Exchanges.Create(json);
        }
    }

    /// <summary>
    /// Get exchange object that is fullfilled, return exchange object that has been fullfilled
    /// </summary>
    public class FullFillExchangeResult : Result
    {
        public Exchange Exchange
        {
            get; set;
        }

        protected override void OnParse(JSONObject json)
        {
            base.OnParse(json);
            // Reads the nested "exchange" object; if it is absent the Exchange keeps default
            // values.
            Exchange = global::MelveLor.Exchange.Create(json);
        }
    }

    public class GetCountryCode : Result
    {
        public CountryCode countryCode { get; set; }

        protected override void OnParse(JSONObject json)
        {
            base.OnParse(json);
            countryCode = CountryCode.Create(json);
        }
    }

    public class CountryCode
    {
        public static CountryCode Create(JSONObject json)
        {
            CountryCode code = new CountryCode();

            return code;
        }
    }

    /// <summary>
    /// Get exchange object that is rejected, return exchange object that has been rejected
    /// </summary>
    public class RejectExchangeResult : FullFillExchangeResult
    {
                
    }


}
