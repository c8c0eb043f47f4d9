/// <summary>
/// Names the three states a button can be in.
/// </summary>
public enum ButtonState
{
    normal,
    hover,
    armed
}
