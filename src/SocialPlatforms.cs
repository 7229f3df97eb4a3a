/*
 * Social platform choices; None is the zero value and FaceBook the only other.
 */
namespace MelveLor
{
    public enum SocialPlatforms
    {
        None,

        FaceBook
    }
}
