/// <summary>
/// A chapter of the book: its kind and its row of the chapter table.
/// </summary>
public class BookChapter
{
    public DotaType type;
    public BookChapterTplItem chapter;
}
