using System.ComponentModel;

namespace MelveLor
{
    /// <summary>
    /// The error code of a reply, read from its error_code by Description. None is the default.
    /// </summary>
    public enum Error
    {
        None,

        [Description("network_error")]
        NetworkError,

        [Description("invalid_response")]
        InvalidResponse,

        [Description("username_taken")]
        UsernameTaken,

        [Description("wrong_password")]
        WrongPassword
    }
}
