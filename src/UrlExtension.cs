/*
 * Prefixes a relative API path with the live or test server base.
 */
namespace MelveLor{
    public static class UrlExtension{
        public static string ToURL(this string s, bool useLiveServer = false) { 
            return (useLiveServer ? "https://live-api.example/api/1/" : "https://test-api.example/api/1/") + s; 
        }
    }
}
