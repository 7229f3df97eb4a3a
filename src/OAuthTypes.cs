/*
 * Names the OAuth operation kinds, with None as the zero default value.
 */
namespace MelveLor
{
    public enum OAuthTypes
    {
        None,

        Login,

        Connect,

        Disconnect,

        CheckOAuth
    }
}
