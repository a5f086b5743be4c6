/*
 * Checks the text tables held by OTManager: the language loaded at start, lookups with arguments
 * and overrides, switching language, and loading on a coroutine. Each test runs on a game started
 * by GameFixture. The listener tests add _OnUpdate for UPDATE_LANGUAGE and remove it in finally,
 * so the count belongs to that test alone.
 */
using System.Collections;
using Basic.Managers;
using UnityEngine;
using Xunit;

public class LanguageTests : GameFixture
{
    /// <summary>
    /// Counts the UPDATE_LANGUAGE notifications _OnUpdate hears. xUnit makes a new instance for
    /// each test, so it always starts at zero.
    /// </summary>
    private int _updates;

    private void _OnUpdate()
    {
        _updates++;
    }

    [Fact]
    public void StartLoadsTheProfilesLanguageAndTheScreenShowsTheEngine()
    {
        // The Chinese text is expected because start loaded the language saved under jzLanguage,
        // which the next assertions check is ZH_CN.
        Assert.Equal("你已被踢下线", OTManager.Get("hint_kick_off"));
        // A file later in TPL_LANS_PREFIX is read too.
        Assert.Equal("洗炼石", OTManager.Get("cfg_goods_99_goods_name"));
        Assert.Equal((int)Language.ZH_CN, PlayerPrefs.GetInt("jzLanguage"));
        Assert.StartsWith("Engine", Program.Command("screen"));
    }

    [Fact]
    public void TextsTakeArgumentsAndALaterTextOverridesAnEarlierOne()
    {
        // The text format traced here: a line starting with // is skipped, each other line is
        // key=value, #1 and #2 take the arguments in order, and a written backslash-n becomes a
        // real newline.
        OTManager.instance.AddOT("// comment\ntest_greet=Hi #1, #2!\ntest_two=a\\nb");
        Assert.Equal("Hi A, B!", OTManager.Get("test_greet", "A", "B"));
        // Without arguments the placeholders stay as written.
        Assert.Equal("Hi #1, #2!", OTManager.Get("test_greet"));
        Assert.Equal("a\nb", OTManager.Get("test_two"));
        // An unknown key yields an empty string, not null and not the key.
        Assert.Equal("", OTManager.Get("test_unknown"));
        // Adding a table again replaces an existing key rather than keeping the first value.
        OTManager.instance.AddOT("test_greet=Again");
        Assert.Equal("Again", OTManager.Get("test_greet"));
    }

    [Fact]
    public void ReplaceLanguageLoadsTheOtherFilesAndTellsTheGame()
    {
        EventManager.AddListener<System.Action>(PlayerManager.instance, "UPDATE_LANGUAGE", _OnUpdate);
        try
        {
            OTManager.instance.ReplaceLanguage(Language.EN_US);
            Assert.Equal("You were kicked off", OTManager.Get("hint_kick_off"));
            // The language change raises UPDATE_LANGUAGE exactly once.
            Assert.Equal(1, _updates);
            // Asking for the language already in use raises nothing.
            OTManager.instance.ReplaceLanguage(Language.EN_US);
            Assert.Equal(1, _updates);
        }
        finally
        {
            EventManager.RemoveListener<System.Action>(PlayerManager.instance, "UPDATE_LANGUAGE", _OnUpdate);
        }
    }

    [Fact]
    public void TheCoroutineLoadParsesOnAWorkerAndSendsNoUpdate()
    {
        EventManager.AddListener<System.Action>(PlayerManager.instance, "UPDATE_LANGUAGE", _OnUpdate);
        try
        {
            // Clearing first makes HasOT below prove that the coroutine loaded the text, not the
            // start.
            OTManager.instance.Clear();
            Engine.Instance.StartCoroutine(OTManager.instance.CoroutineLoadTplLanguage(Language.ZH_CN));
            FramesUntil(() => OTManager.instance.HasOT("hint_kick_off"));
            // Unlike ReplaceLanguage, the coroutine path raises no UPDATE_LANGUAGE.
            Assert.Equal(0, _updates);
        }
        finally
        {
            EventManager.RemoveListener<System.Action>(PlayerManager.instance, "UPDATE_LANGUAGE", _OnUpdate);
        }
    }
}
