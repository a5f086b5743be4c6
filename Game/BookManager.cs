using System.Collections.Generic;
using Basic.Managers;
using Basic.Net.Protocol;
using NetProtocol;

/// <summary>
/// The book of fights: its chapters from the chapter table, one book per kind, and the activity
/// chapters' state from the activity data reply, whose arrival is the event
/// "UPDATE_ACTIVITY_TIME_DATA".
/// </summary>
public class BookManager : IManager
{
    private static BookManager _instance = new BookManager();
    public static BookManager instance
    {
        get { return _instance; }
    }

    public List<Book> chapters = new List<Book>();
    public List<BookChapter> chapter = new List<BookChapter>();
    /// <summary>
    /// The turns of the normal chapters in order.
    /// </summary>
    public List<BookChapterTplItem.Turn> turns = new List<BookChapterTplItem.Turn>();
    public List<ActivityData> activities = new List<ActivityData>();
    /// <summary>
    /// Days of the week (Week) of the activities and of the prophecies.
    /// </summary>
    public int today, number;
    /// <summary>
    /// The id of the last turn the player has passed.
    /// </summary>
    public int passedTurnId;

    public void Init()
    {
        chapters.Clear();
        chapter.Clear();
        turns.Clear();
        foreach (BookChapterTplItem row in Resourcer.Get<BookChapterTpl>(ResConfig.TPL_BOOK_CHAPTER).tpls)
        {
            BookChapter item = new BookChapter { type = row.type, chapter = row };
            chapter.Add(item);
            Book book = chapters.Find(it => it.type == row.type);
            if (book == null)
            {
                book = new Book { type = row.type };
                chapters.Add(book);
            }
            book.chapters.Add(item);
            if (row.type == DotaType.Normal)
            {
                turns.AddRange(row.turns);
            }
        }
        ProtocolManager.AddListener<PtAction<Get_activity_dataDown>>(Protocol.GET_ACTIVITY_DATA_UP, _OnActivityData);
    }

    public void Clear()
    {
        ProtocolManager.RemoveListener<PtAction<Get_activity_dataDown>>(Protocol.GET_ACTIVITY_DATA_UP, _OnActivityData);
    }

    private void _OnActivityData(int errCode, Get_activity_dataDown down)
    {
        if (errCode == (int)SocketErrorCode.SUCCESSFUL)
        {
            today = down.today;
            number = down.number;
            activities = new List<ActivityData>(down.activity);
            EventManager.Dispatch(this, "UPDATE_ACTIVITY_TIME_DATA");
        }
    }

    public bool IsTurnPassed(BookChapterTplItem.Turn turn)
    {
        return turn.id <= passedTurnId;
    }
}
