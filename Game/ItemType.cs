/// <summary>
/// Kinds of reward items.
/// </summary>
public enum ItemType
{
    ROLE_GOLD = 1,
}
