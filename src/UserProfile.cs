namespace MelveLor
{
    /// <summary>
    /// The user's profile, read from the top level of a login or register reply.
    /// </summary>
    public class UserProfile
    {
        public string Username { get; set; }
        public string Email { get; set; }
        public string NickName { get; set; }
        public string CountryCode { get; set; }
        public Gender Gender { get; set; }
        public Vip Vip { get; set; }

        /// <summary>
        /// A missing or unknown gender or vip gives the enum's default.
        /// </summary>
        public static UserProfile Create(JSONObject json)
        {
            UserProfile profile = new UserProfile();
            profile.Username = json.GetValue("username");
            profile.Email = json.GetValue("email");
            profile.NickName = json.GetValue("nick_name");
            profile.CountryCode = json.GetValue("country_code");
            profile.Gender = Converter.EnumFromDescription<Gender>(json.GetValue("gender")) ?? default(Gender);
            profile.Vip = Converter.EnumFromDescription<Vip>(json.GetValue("vip")) ?? default(Vip);
            return profile;
        }
    }
}
