/*
 * Load builds both language tables and points currentLang at English. Nothing is set until Load
 * runs, so dongy, which reads currentLang, throws a null reference before then.
 */
namespace MelveLor
{
    /// <summary>
    /// One language's strings. Load fills sLang (English, Vietnamese) and starts in English;
    /// currentLang is the language the screens draw with.
    /// </summary>
    public class MyLanguage
    {
        public static MyLanguage[] sLang;
        public static MyLanguage currentLang;

        /// <summary>
        /// The OK label of the current language.
        /// </summary>
        public static string dongy
        {
            get { return currentLang.ok; }
        }

        public string code, username, password, confirm, login, signup, msg_donthaveaccount;
        public string msg_username, msg_password, msg_confirm, ok;

        public static void Load()
        {
            // Each call replaces the array and resets the language to English, dropping any
            // earlier choice.
            sLang = new MyLanguage[]
            {
                new MyLanguage
                {
                    code = "en", username = "Username", password = "Password", confirm = "Confirm password",
                    login = "Login", signup = "Sign up", msg_donthaveaccount = "Don't have an account?",
                    msg_username = "Username: 3-20 letters or digits", msg_password = "Password: 3-20 characters",
                    msg_confirm = "The passwords do not match", ok = "OK"
                },
                new MyLanguage
                {
                    code = "vi", username = "Tên đăng nhập", password = "Mật khẩu", confirm = "Nhập lại mật khẩu",
                    login = "Đăng nhập", signup = "Đăng ký", msg_donthaveaccount = "Bạn chưa có tài khoản?",
                    msg_username = "Tên đăng nhập: 3-20 chữ cái hoặc chữ số", msg_password = "Mật khẩu: 3-20 ký tự",
                    msg_confirm = "Mật khẩu nhập lại không khớp", ok = "Đồng ý"
                }
            };
            // Screens switch language by pointing currentLang at another entry of sLang; the
            // strings themselves are never copied.
            currentLang = sLang[0];
        }
    }
}
