using System.Collections.Generic;

/// <summary>
/// The chapters of one kind of fight.
/// </summary>
public class Book
{
    public DotaType type;
    public List<BookChapter> chapters = new List<BookChapter>();
}
