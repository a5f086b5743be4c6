/// <summary>
/// Plain data holder pairing a property name with three integer values: hero, equipment and skill.
/// </summary>
public class AllProperty
{
    public string heroPropertyName;
    public int heroProperty;
    public int equipsProperty;
    public int skillProperty;

    public AllProperty()
    {
    }
}
