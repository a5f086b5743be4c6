/// <summary>
/// Chat channels.
/// </summary>
public enum Enum_ChatType
{
    World = 1,
    Guild = 2,
    Private = 3,
}
