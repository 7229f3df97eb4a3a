namespace MelveLor
{
    /// <summary>
    /// What a text field belongs to: a screen or a popup.
    /// </summary>
    public interface IChatable
    {
    }
}
