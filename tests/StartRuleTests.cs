/*
 * Tests that the start-up data tables agree with each other and with loadable resources, that a
 * loaded window prefab stays an inactive asset until instantiated, and that PlayerPrefsExtend
 * round-trips its stored string. The constructor prepares the in-process player before each test,
 * and the second test advances frames with Player.Step so that Start and Destroy take effect.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartRuleTests
{
    /// <summary>
    /// xUnit builds a new instance for every test method, so Ready runs before each test.
    /// </summary>
    public StartRuleTests() { InProcess.Ready(); }

    [Fact]
    public void TablesAreKeyedByIdAndEveryRowTheStartLooksUpIsThere()
    {
        DataTable<ShopData> shop = DataManage.Manage.getTable<ShopData>();
        // A second request returns the same instance, so tables are cached rather than rebuilt.
        Assert.Same(shop, DataManage.Manage.getTable<ShopData>());
        foreach (KeyValuePair<int, ShopData> pair in shop.table)
        {
            // Each row is stored under its own id, which getData lookups rely on.
            Assert.Equal(pair.Key, pair.Value.id);
            Assert.NotNull(Resources.Load<GameObject>("Effects/Effect_" + pair.Value.explosionEffect));
        }
        Assert.Equal(SkinType.Gold, shop.getData(1).skinType);
        // An id one past the row count is absent, and getData throws instead of returning null.
        Assert.Throws<KeyNotFoundException>(() => shop.getData(shop.table.Count + 1));
        foreach (LevelData level in DataManage.Manage.getTable<LevelData>().table.Values)
        {
            Assert.True(level.paramaterAry.Length >= 2);
            foreach (int id in level.paramaterAry)
            {
                ParamaterData map = DataManage.Manage.getTable<ParamaterData>().getData(id);
                // startPoint is a key into nodeDic and must land on a Starting node.
                Assert.Equal(NodeType.Starting, map.nodeDic[map.startPoint].type);
                Assert.NotEmpty(DataManage.Manage.getTable<LanguageData>().getData(map.describe).EN);
            }
        }
        foreach (PagingData page in DataManage.Manage.getTable<PagingData>().table.Values)
        {
            // The page's pagingType, cast to SkinType, must match the skin type of every shop row
            // the page lists.
            foreach (int id in page.shopAry) Assert.Equal((SkinType)page.pagingType, shop.getData(id).skinType);
        }
    }

    [Fact]
    public void APrefabIsAnAssetUntilInstantiatedAndItsCopyKeepsWhatUnitySerializes()
    {
        GameObject prefab = Resources.Load<GameObject>("Windows/WShop");
        Assert.Same(prefab, Resources.Load<GameObject>("Windows/WShop"));
        Assert.Null(Resources.Load<GameObject>("Windows/WNone"));
        Assert.False(prefab.activeInHierarchy);
        Assert.Null(GameObject.Find("WShop"));
        int clicks = 0;
        prefab.transform.Find("CloseBtn").GetComponent<Button>().onClick.AddListener(() => clicks++);

        GameObject copy = Object.Instantiate(prefab);
        // Stepping a frame lets the copy's Start run before its text is checked.
        Player.Step();
        Assert.Equal("WShop(Clone)", copy.name);
        Assert.Same(copy, GameObject.Find("WShop(Clone)"));
        Assert.Same(copy.transform.Find("Scroll View/Viewport/Content"), copy.transform.Find("Scroll View").GetComponent<ScrollRect>().content);
        Assert.Equal("Page", copy.transform.Find("Scroll View/Viewport/Content").GetChild(0).name);
        Assert.False(copy.transform.Find("Mask").gameObject.activeSelf);
        // Localize's private [SerializeField] index came along, so Start shows row 14.
        Assert.Equal(LanguageTools.Manage.getTheContentByNumber(DataManage.Manage.getTable<LanguageData>().getData(14)), copy.transform.Find("Tag/Text").GetComponent<Text>().text);
        copy.transform.Find("CloseBtn").GetComponent<Button>().onClick.Invoke();
        // Listeners added at runtime are not serialized, so the clone's button lacks the one added
        // to the prefab.
        Assert.Equal(0, clicks);

        Object.Destroy(copy);
        // Destroy is deferred, and Unity's overloaded == reports the object as null only after the
        // frame ends.
        Assert.False(copy == null);
        Player.Step();
        Assert.True(copy == null);
        Assert.Null(GameObject.Find("WShop(Clone)"));
    }

    [Fact]
    public void PlayerPrefsExtendStoresKeyHashValuePairsJoinedByCommas()
    {
        Dictionary<string, string> data = new Dictionary<string, string> { { "User_Gold", "5" }, { "User_Skins", "1:5" } };
        PlayerPrefsExtend.Manage.Save(data);
        Assert.Equal("User_Gold#5,User_Skins#1:5", PlayerPrefs.GetString("playerData"));
        Dictionary<string, string> loaded = null;
        // GetValue hands the parsed dictionary to the callback.
        PlayerPrefsExtend.Manage.GetValue(d => loaded = d);
        Assert.Equal(data, loaded);
        // An empty dictionary leaves what was stored.
        PlayerPrefsExtend.Manage.Save(new Dictionary<string, string>());
        Assert.Equal("User_Gold#5,User_Skins#1:5", PlayerPrefs.GetString("playerData"));
    }
}
