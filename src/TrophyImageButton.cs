/// <summary>
/// A trophy of the trophy room: the kit's image button, on (isEnabled) when earned.
/// </summary>
public class TrophyImageButton : UIImageButton
{
}
