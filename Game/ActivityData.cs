/// <summary>
/// The state of one activity chapter: fights fought today and seconds until it opens.
/// </summary>
public class ActivityData
{
    public int type_id;
    public int fightcount;
    public int remain_time;
}
