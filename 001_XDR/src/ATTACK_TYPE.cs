/// <summary>
/// Enemy group movement patterns; each picks its own enemy control component.
/// </summary>
public enum ATTACK_TYPE
{
    STRAIGHT,
    CURVE,
    SIDE,
    CROSS
}
