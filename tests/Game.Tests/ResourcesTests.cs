/*
 * Checks that Resourcer finds text tables and prefabs under its resource directories, and that it
 * builds prefabs stored as JSON under Resources.root into new instances.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class ResourcesTests : GameFixture
{
    [Fact]
    public void FindsTextTablesAndPrefabsUnderTheResourceDirs()
    {
        // The table is found by a directory key plus a path inside that directory.
        Assert.Contains("hint_kick_off=", Resourcer.Get<TextAsset>("LANGUAGE", "ZH_CN/OT_ZH_CN").text);
        // Not under TPL/LanguageTpl itself: found through the TPL/ entry of RESDIR.
        Assert.Equal(2, Resourcer.Get<LanguageTpl>("LanguageTpl").tpls.Length);
        // Missing names give null instead of throwing.
        Assert.Null(Resourcer.Get<TextAsset>("LANGUAGE", "nothing_here"));
        Assert.Null(Resourcer.GetGameObject("nothing_here"));
    }

    [Fact]
    public void GetGameObjectInstantiatesTheNamedPrefab()
    {
        string root = Resources.root;
        // The root points at a scratch directory and is restored in finally, so later tests see
        // the usual assets.
        Resources.root = Path.Combine(Application.persistentDataPath, "Resources");
        try
        {
            Directory.CreateDirectory(Path.Combine(Resources.root, "HEROCARD"));
            // A prefab saved as JSON with one child named shadow that carries a ShadowRound.
            File.WriteAllText(Path.Combine(Resources.root, "HEROCARD", "card_3005.json"),
                "{\"name\": \"card\", \"children\": [{\"name\": \"shadow\", \"components\": [{\"type\": \"ShadowRound\", \"target\": \"\"}]}]}");
            GameObject card = Resourcer.GetGameObject("card_3005");
            // The instance takes the prefab's file name, not the name inside the JSON.
            Assert.Equal("card_3005", card.name);
            ShadowRound shadow = card.transform.Find("shadow").GetComponent<ShadowRound>();
            // References inside the prefab point at the copy, not the asset.
            Assert.Same(card.transform, shadow.target);
            // Each call builds a new instance.
            Assert.NotSame(card, Resourcer.GetGameObject("card_3005"));
        }
        finally
        {
            Resources.root = root;
        }
    }
}
