/*
 * Checks how the game fetches its data tables on entry. The version list served from 16000.json is
 * compared with the cached TPLConfig. Tables whose version changed or that the list leaves out are
 * requested with codes 16001 to 16999 and cached under CACHE_ASSETS_PATH, and the rest are read
 * from the cache. _Restart resets the loop, starts the program, enters, and returns the table
 * requests in the order the server got them. _SetVersion edits one table's version in the server's
 * reply file.
 */
using System.Collections.Generic;
using System.IO;
using Basic.Managers;
using UnityEngine;
using Xunit;

public class TablesTests : GameFixture
{
    /// <summary>
    /// The server's thread fills this list, hence the locks around it.
    /// </summary>
    private readonly List<int> _requests = new List<int>();

    private List<int> _Restart()
    {
        Loop.Reset();
        _requests.Clear();
        // The hook is set before Program.Start, so no request made during start is missed.
        server.onRequest = (code, json) => { lock (_requests) { _requests.Add(code); } };
        Program.Start();
        Enter();
        lock (_requests)
        {
            // Keeps only table codes, which leaves out 16000, the version request itself.
            return _requests.FindAll(code => code >= 16001 && code < 17000);
        }
    }

    private void _SetVersion(string table, string version)
    {
        string file = Path.Combine(serverData, "16000.json");
        // The match needs version "1", so a table can be bumped only once from its starting
        // version.
        File.WriteAllText(file, File.ReadAllText(file).Replace("\"tplName\": \"" + table + "\", \"tplVersion\": \"1\"", "\"tplName\": \"" + table + "\", \"tplVersion\": \"" + version + "\""));
    }

    [Fact]
    public void ChangedTablesAreFetchedAndCachedAndUnchangedOnesReadFromTheCache()
    {
        // The first entry fetches every table and writes the cache and TPLConfig.
        Enter();
        Assert.Equal(5000, PlayerManager.me.playerCoin);
        Assert.True(File.Exists(Path.Combine(GameConfig.CACHE_ASSETS_PATH, "TPLConfig")));
        // The activity table is always asked for, once more after the texts are applied.
        Assert.Equal(new[] { 16025, 16025 }, _Restart());
        _SetVersion("data_goods", "2");
        // Only the bumped goods table (16006) is fetched, before the two activity requests.
        Assert.Equal(new[] { 16006, 16025, 16025 }, _Restart());
        Assert.Equal(3001, TPLManager.instance.goodsTplItems[2].id);
        // A table the version reply leaves out is fetched.
        string versions = Path.Combine(serverData, "16000.json");
        File.WriteAllText(versions, File.ReadAllText(versions).Replace(", {\"tplName\": \"data_tips\", \"tplVersion\": \"1\"}", ""));
        Assert.Equal(new[] { 16025, 16031, 16025 }, _Restart());
        // A cache that fails to read sends for every table again.
        File.WriteAllText(Path.Combine(GameConfig.CACHE_ASSETS_PATH, "data_equips"), "1\n{broken");
        // One unreadable cache file makes every table be requested again, 29 in all.
        Assert.Equal(29, _Restart().Count);
    }

    [Fact]
    public void AnEmptyLotteryReplyKeepsTheOldVersionFile()
    {
        Enter();
        string config = Path.Combine(GameConfig.CACHE_ASSETS_PATH, "TPLConfig");
        string saved = File.ReadAllText(config);
        _SetVersion("data_lottery", "2");
        _SetVersion("data_vip", "2");
        // The lottery reply has no records.
        File.WriteAllText(Path.Combine(serverData, "16010.json"), "{\"body\": []}");
        // Both bumped tables are requested, but TPLConfig keeps its old contents.
        Assert.Equal(new[] { 16010, 16011, 16025, 16025 }, _Restart());
        Assert.Equal(saved, File.ReadAllText(config));
        // Nor is a shop table with a record that fails to convert (no extra rewards) cached.
        string shop = File.ReadAllText(Path.Combine(GameConfig.CACHE_ASSETS_PATH, "data_shop"));
        _SetVersion("data_shop", "2");
        // The one shop record carries only commodity_id.
        File.WriteAllText(Path.Combine(serverData, "16019.json"), "{\"body\": [{\"commodity_id\": 1}]}");
        _Restart();
        Assert.Equal(shop, File.ReadAllText(Path.Combine(GameConfig.CACHE_ASSETS_PATH, "data_shop")));
    }

    [Fact]
    public void WithoutAServerTheSavedVersionsLoadFromTheCacheAndResources()
    {
        Enter();
        // Loads the saved versions from the cache and resources without asking the server.
        TPLManager.instance.InitWhenSimulator();
        Assert.Equal(99, TPLManager.instance.goodsTplItems[0].id);
        List<ItemGoods> box = TPLManager.instance.GetBoxLotteryItems(1);
        // Box lottery 1 holds goods 99 and 2001, with 5 of the second.
        Assert.Equal(new[] { 99, 2001 }, box.ConvertAll(goods => goods.goodsId));
        Assert.Equal(5, box[1].num);
        Assert.Equal("洗炼石", box[0].goodsEntity.goods_name);
        Assert.True(TPLManager.instance.IsValidLanguage((int)Language.EN_US));
        Assert.False(TPLManager.instance.IsValidLanguage((int)Language.RU_RU));
    }

    [Fact]
    public void ALanguageChangeRelocalizesTheTextTablesAndAsksForTheActivities()
    {
        Enter();
        // Codes are recorded only from here, after entering.
        server.onRequest = (code, json) => { lock (_requests) { _requests.Add(code); } };
        OTManager.instance.ReplaceLanguage(Language.EN_US);
        // The switch relocalizes the text tables at once; the request for 16025 follows within
        // some frames.
        Assert.Equal("Combo", TPLManager.instance.qteTplItems[0].str_qte_name);
        FramesUntil(() => { lock (_requests) { return _requests.Contains(16025); } });
    }
}
