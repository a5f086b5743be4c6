/// <summary>
/// A Phalanx given by columns first: Reset(2, 3, 5) lays out 5 items two a row.
/// </summary>
public class PhalanxBox : Phalanx
{
    public new void Reset(int cols, int rows, int count)
    {
        base.Reset(rows, cols, count);
    }
}
