/// <summary>
/// Plain data holder pairing one property name with a single equipment value.
/// </summary>
public class SingleProperty
{
    public string singlePropertyName;
    public int singleEquipProperty;

    public SingleProperty()
    {
    }
}
