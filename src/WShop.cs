/*
 * Builds the skin shop window: one page per PagingData row, one item per skin id listed for that
 * page, and one dot per page. init registers event listeners, looks up child objects and calls
 * createPaging. createPaging needs pagingAry filled before it selects the equipped skin and page
 * 0. Buying a draw on a Gold page deducts gold, dispatches a price event, refreshes the price
 * label, and then runs an animation that picks an unowned item on the current page by weight and
 * dispatches its id. Item ownership and the equipped mark change only through the UnlockTheSkin
 * and SwitchTheSkin events handled here.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WShop : GameWindow
{
    /// <summary> 分页面的圆点 </summary>
    private GameObject[] dotAry;
    /// <summary> 用于 1、抽奖框的移动 ，2、显示当前新获得的皮肤  </summary>
    private UnityEngine.Transform highlight;
    /// <summary> 装备 勾选框 </summary>
    private UnityEngine.Transform checkedBg;
    /// <summary>
    /// Shows the lottery price; resetLotteryPrice refreshes it from UserData.
    /// </summary>
    private UnityEngine.UI.Text price;
    /// <summary>
    /// Shown for the length of the draw animation and hidden once it ends.
    /// </summary>
    private UnityEngine.GameObject maskGo;
    /// <summary> 唯一标识：allskin、level1skin、VIPskin </summary>
    private Image tagBg;
    /// <summary>
    /// Localized caption on the page tag, set from the current page's pagingTagIndex.
    /// </summary>
    private Localize tagLocalize;
    /// <summary> 皮肤页面脚本对象 </summary>
    private ShopPaging[] pagingAry;
    /// <summary> 当前标签页的 皮肤对象 </summary>
    private ShopPaging currentPage;
    /// <summary>
    /// Ensures PageView is attached only on the first showView call.
    /// </summary>
    private bool firstShow = true;
    public override void init()
    {
        // Both handlers look up the item by skin id across all pages.
        SingleClass<EventDispatcher>.Manage.AddListener<int>(EventKey.UnlockTheSkin, unlockTheNewSkin);
        SingleClass<EventDispatcher>.Manage.AddListener<int>(EventKey.SwitchTheSkin, switchTheSkin);
        highlight = transform.Find("Highlight");
        checkedBg = transform.Find("CheckedBg");
        maskGo = transform.Find("Mask").gameObject;
        price = transform.Find("Bottom/UnlockBtn/Price").GetComponent<Text>();
        tagBg = transform.Find("Tag").GetComponent<Image>();
        tagLocalize = transform.Find("Tag/Text").GetComponent<Localize>();
        Button closeBtn = transform.Find("CloseBtn").GetComponent<Button>();
        closeBtn.onClick.AddListener(btnCallBack_Close);
        Button unlockBtn = transform.Find("Bottom/UnlockBtn").GetComponent<Button>();
        unlockBtn.onClick.AddListener(btnCallBack_Unlock);
        Button getAwardBtn = transform.Find("Bottom/VideoBtn").GetComponent<Button>();
        getAwardBtn.onClick.AddListener(btnCallBack_Video);
        // 创建标签页
        createPaging();
        resetLotteryPrice();
    }
    /// <summary> 解锁新的皮肤 </summary>
    private void unlockTheNewSkin(int skinId)
    {
        ShopItem shopItem = getTheItemByTheNumber(skinId);
        shopItem.unlockTheSkin();
    }
    /// <summary> 切换皮肤 </summary>
    private void switchTheSkin(int skinId)
    {
        ShopItem shopItem = getTheItemByTheNumber(skinId);
        // Passing false keeps checkedBg's local layout inside the item's Checked child.
        checkedBg.SetParent(shopItem.checkedParent, false);
    }
    /// <summary> 查找皮肤对象 </summary>
    private ShopItem getTheItemByTheNumber(int itemId)
    {
        // Returns the first item whose id matches. If none matches, it returns the last item
        // scanned, or null when no page has items.
        ShopItem shopItem = null;
        bool isFind = false;
        for (int i = 0; i < pagingAry.Length; i++)
        {
            ShopPaging shopPaging = pagingAry[i];
            for (int j = 0; j < shopPaging.shopList.Count; j++)
            {
                shopItem = shopPaging.shopList[j];
                if (shopItem.itemID == itemId)
                {
                    isFind = true;
                    // isFind lets the outer loop break as well once a match is found.
                    break;
                }
            }
            if (isFind)
            {
                break;
            }
        }
        return shopItem;
    }
    /// <summary> 创建标签页 </summary>
    private void createPaging()
    {
        // 模板1：标签页
        Transform viewport = transform.Find("Scroll View/Viewport/Content");
        // The first child serves as the template: page 0 uses it directly and the other pages are
        // clones of it.
        GameObject itemBase1 = viewport.GetChild(0).gameObject;
        itemBase1.AddComponent<ShopPaging>();
        // 模板2：圆点
        Transform dotsParent = transform.Find("Dots");
        GameObject itemBase2 = dotsParent.GetChild(0).gameObject;
        GameObject itemGo1 = null, itemGo2 = null;
        ShopPaging itemScript = null;
        // 数量
        pagingAry = new ShopPaging[DataManage.Manage.getTable<PagingData>().table.Count];
        dotAry = new GameObject[pagingAry.Length];
        for (int i = 0; i < pagingAry.Length; i++)
        {
            if (i == 0)
            {
                itemGo1 = itemBase1;
                itemGo2 = itemBase2;
            }
            else
            {
                itemGo1 = GameObject.Instantiate(itemBase1);
                itemGo1.transform.SetParent(viewport);
                itemGo2 = GameObject.Instantiate(itemBase2);
                itemGo2.transform.SetParent(dotsParent);
            }
            PagingData pd = DataManage.Manage.getTable<PagingData>().getData(i + 1);
            itemScript = itemGo1.GetComponent<ShopPaging>();
            itemScript.init(pd);
            pagingAry[i] = itemScript;
            // The dot's first child is the marker that onPageChanged turns on and off.
            dotAry[i] = itemGo2.transform.GetChild(0).gameObject;
        }
        // 创建皮肤列表
        for (int i = 0; i < pagingAry.Length; i++)
        {
            pagingAry[i].createItem();
        }
        // Marks the equipped skin and selects the first page.
        switchTheSkin(SingleClass<UserData>.Manage.equipSkin);
        onPageChanged(0);
    }
    public void showView()
    {
        gameObject.SetActive(true);
        SingleClass<EventDispatcher>.Manage.Dispatch<bool>(EventKey.ShopActive, true);
        if (firstShow)
        {
            // 页面发生了改变
            PageView pageView = transform.Find("Scroll View").gameObject.AddComponent<PageView>();
            pageView.init(onPageChanged);
            firstShow = false;
        }
    }
    #region 按钮回调事件
    /// <summary> 点击 关闭 按钮的回调事件 </summary>
    private void btnCallBack_Close()
    {
        this.gameObject.SetActive(false);
        SingleClass<EventDispatcher>.Manage.Dispatch<bool>(EventKey.ShopActive, false);
        SoundManager.Manage.playEffectById(1001);
    }
    private void btnCallBack_Unlock()
    {
        // Only Gold pages can be drawn; other page types get tooltip 21, the same tooltip shown
        // when a page is fully unlocked.
        if (currentPage.pagingType == SkinType.Gold)
        {
            if (currentPage.allTheUnlock)
            {
                // 全部都解锁了
                SingleClass<EventDispatcher>.Manage.Dispatch<int>(EventKey.Tooltip, 21);
            }
            else
            {
                // Drawing requires gold at least equal to the current price.
                if (SingletonManage<GoldManager>.Instance.goldNum >= SingleClass<UserData>.Manage.lotteryPrices)
                {
                    // 开始抽奖
                    SingletonManage<GoldManager>.Instance.onGoldChange(-SingleClass<UserData>.Manage.lotteryPrices);
                    // Gold is taken before the animation. The label is refreshed after the
                    // LotteryPricesDouble dispatch, so it shows the value UserData holds at that
                    // moment.
                    SingleClass<EventDispatcher>.Manage.Dispatch(EventKey.LotteryPricesDouble);
                    resetLotteryPrice();
                    StartCoroutine(inTheLuckyDraw());
                }
                else
                {
                    // 你的金币不足
                    SingleClass<EventDispatcher>.Manage.Dispatch<int>(EventKey.Tooltip, 19);
                }
            }
        }
        else
        {
            // 这个页面的皮肤不能抽签
            SingleClass<EventDispatcher>.Manage.Dispatch<int>(EventKey.Tooltip, 21);
        }
        // The click sound plays in every branch.
        SoundManager.Manage.playEffectById(1001);
    }
    /// <summary> 看视频按钮的回调时间 </summary>
    private void btnCallBack_Video()
    {
        // The click is reported before video availability is checked.
        NativeConnect.Connect.postEvent("RewardAd", "Click", "Shop");
        if (NativeConnect.Connect.VideoState)
        {
            // 播放视频
            NativeConnect.Connect.showVideo(playVideoCallBack);
        }
        else
        {
            // 提示现在没有视频了
            SingleClass<EventDispatcher>.Manage.Dispatch<int>(EventKey.Tooltip, 20);
        }
        SoundManager.Manage.playEffectById(1001);
    }
    /// <summary> 播放视频的回调函数 </summary>
    private void playVideoCallBack(string result)
    {
        // Only the exact string "True" grants the 100 gold.
        if (result.Equals("True"))
        {
            // 看完了视频，发放奖励
            SingletonManage<GoldManager>.Instance.onGoldChange(100, Vector2.zero);
        }
    }
    /// <summary> 页面被改变 </summary>
    private void onPageChanged(int pagingIndex)
    {
        // Clamping keeps out-of-range indices valid. For example, with 3 pages, 5 becomes 2 and -1
        // becomes 0.
        pagingIndex = Mathf.Clamp(pagingIndex, 0, pagingAry.Length - 1);
        currentPage = pagingAry[pagingIndex];
        for (int i = 0; i < dotAry.Length; i++)
        {
            // Only the current page's dot is shown.
            dotAry[i].SetActive(i == pagingIndex);
        }
        tagBg.sprite = currentPage.tagSprite;
        tagLocalize.reset(currentPage.pagingTagIndex);
    }
    /// <summary>
    /// 抽奖动画
    /// </summary>
    IEnumerator inTheLuckyDraw()
    {
        maskGo.SetActive(true);
        // The prize goes in slot 0 and the slots play from last to first, so the highlight lands
        // on the prize. 15 steps at 0.1 s take 1.5 s.
        int aryCount = 15;
        int rewardIndex = getRandomShop();
        int[] indexAry = new int[aryCount];
        indexAry[0] = rewardIndex;
        // 随机生成数据
        for (int i = 1; i < aryCount; i++)
        {
            // Up to 10 tries to avoid landing on the same item twice in a row; on a one-item page
            // the repeat always stays.
            int forNum = 10;
            int tempIndex = 0;
            while (forNum > 0)
            {
                forNum--;
                tempIndex = Random.Range(0, currentPage.shopList.Count);
                if (tempIndex != indexAry[i - 1])
                {
                    break;
                }
            }
            indexAry[i] = tempIndex;
        }
        float intervalTime = 0.1f;
        highlight.gameObject.SetActive(true);
        for (int i = indexAry.Length - 1; i >= 0; i--)
        {
            int tempIndex = indexAry[i];
            // false keeps the highlight's local offset inside each item.
            highlight.SetParent(currentPage.shopList[tempIndex].transform, false);
            yield return new WaitForSeconds(intervalTime);
        }
        highlight.gameObject.SetActive(false);
        maskGo.SetActive(false);
        // The prize's skin id is read from its place in currentPage.shopList.
        int newSkinId = currentPage.shopList[rewardIndex].itemID;
        // The same id is shown in the congratulations window once it is created.
        SingleClass<EventDispatcher>.Manage.Dispatch(EventKey.AcquisitionOfNewSkin, newSkinId);
        // 恭喜你获得皮肤
        SingleClass<WindowManager>.Manage.createWindow<WCongratulations>(WindowID.Congratulations, (obj) =>
        {
            obj.showView(newSkinId);
        });
    }
    /// <summary> 获取一个随机的皮肤 </summary>
    private int getRandomShop()
    {
        // Only unowned items take part. indexList holds positions in shopList, so the result
        // indexes that list. The draw starts only when allTheUnlock is false, so at least one item
        // is eligible.
        List<int> indexList = new List<int>();
        List<int> weightList = new List<int>();
        for (int i = 0; i < currentPage.shopList.Count; i++)
        {
            if (!currentPage.shopList[i].isHave)
            {
                // 没有拥有、可以参与随机抽取
                indexList.Add(i);
                weightList.Add(currentPage.shopList[i].weight);
            }
        }
        // Asks for one weighted extraction and uses its first element.
        int[] tempAry = SingleClass<RandomController>.Manage.ControllerRandomExtract(1, indexList, weightList);
        return tempAry[0];
    }
    #endregion 按钮回调事件
    /// <summary> 重置 抽奖价格 </summary>
    private void resetLotteryPrice()
    {
        // Concatenating with string.Empty converts the price to text.
        price.text = SingleClass<UserData>.Manage.lotteryPrices + string.Empty;
    }
}
/// <summary> 商店的标签页 </summary>
public class ShopPaging : MonoBehaviour
{
    /// <summary> 标签页的数据 </summary>
    private PagingData pd;
    /// <summary> 标签页的类型 </summary>
    public SkinType pagingType { get; private set; }
    /// <summary> 对应Tag标签的索引 </summary>
    public int pagingTagIndex
    {
        // Localization index for the tag caption by page type; unknown types fall back to 14.
        get
        {
            switch (pagingType)
            {
                case SkinType.Gold:
                    return 14;
                case SkinType.Level:
                    return 15;
                case SkinType.VIP:
                    return 16;
                default:
                    return 14;
            }
        }
    }

    /// <summary> 该页面的 皮肤列表 </summary>
    public List<ShopItem> shopList
    {
        get
        {
            if (_shopList == null)
            {
                _shopList = new List<ShopItem>();
            }
            return _shopList;
        }
        private set
        {
            _shopList = value;
        }
    }
    private List<ShopItem> _shopList;

    /// <summary> 标签页的唯一标识素材（All、level、VIP） </summary>
    public Sprite tagSprite;
    /// <summary> 初始化这个标签页 </summary>
    public void init(PagingData pd)
    {
        this.pd = pd;
        // The same pagingType value also names the tag sprite "Tag_" plus that value.
        this.pagingType = SingleClass<EnumExtend>.Manage.GetEnumMember<SkinType>(pd.pagingType);
        tagSprite = SingleClass<ResourcesManage>.Manage.loadAsset<Sprite>("Windows/Shop/", "Tag_"+pd.pagingType);
    }
    /// <summary> 判断是否有都解锁了 </summary>
    public bool allTheUnlock
    {
        // True when no item lacks ownership; an empty page also counts as fully unlocked.
        get
        {
            for (int i = 0; i < shopList.Count; i++)
            {
                if (!shopList[i].isHave)
                {
                    return false;
                }
            }
            return true;
        }
    }

    /// <summary> 根据 资料 创建皮肤对象 </summary>
    public void createItem()
    {
        // The first child is the template: it is used for the first skin and cloned for the rest.
        GameObject itemBase = transform.GetChild(0).gameObject;
        itemBase.AddComponent<ShopItem>();
        for (int i = 0; i < pd.shopAry.Length; i++)
        {
            GameObject itemGo = null;
            ShopItem itemScript = null;
            if (i == 0)
            {
                itemGo = itemBase;
            }
            else
            {
                itemGo = GameObject.Instantiate(itemBase);
                itemGo.transform.SetParent(transform);
            }
            itemScript = itemGo.GetComponent<ShopItem>();
            // 获取这一页 中的 皮肤数据
            itemScript.init(DataManage.Manage.getTable<ShopData>().getData(pd.shopAry[i]));
            // List order follows shopAry, and the lottery uses these positions as indices.
            shopList.Add(itemScript);
        }
    }
}
/// <summary> 皮肤项 </summary>
public class ShopItem : MonoBehaviour
{
    /// <summary> 选中状态的 夫父级 </summary>
    public Transform checkedParent
    {
        get
        {
            if (_checkedParent == null)
            {
                // Looked up lazily on first access and cached after that.
                _checkedParent = transform.Find("Checked");
            }
            return _checkedParent;
        }
    }
    private Transform _checkedParent;
    private GameObject iconGo;
    private GameObject notUnlock;
    /// <summary> 皮肤 id </summary>
    public int itemID
    {
        get
        {
            return _itemID;
        }

        private set
        {
            _itemID = value;
        }
    }
    /// <summary> 权重（标记皮肤的品质） </summary>
    public int weight
    {
        get
        {
            return _weight;
        }

        private set
        {
            _weight = value;
        }
    }
    /// <summary> 这个皮肤是否被拥有 </summary>
    public bool isHave
    {
        get
        {
            return _isHave;
        }

        private set
        {
            _isHave = value;
        }
    }
    private int _itemID;
    private int _weight;
    private bool _isHave;
    /// <summary> 初始化 </summary>
    public void init(ShopData data)
    {
        notUnlock = transform.Find("NotUnlock").gameObject;
        iconGo = transform.Find("Icon").gameObject;
        Image img = transform.Find("Icon").GetComponent<Image>();
        // Icon sprites are loaded by the skin id as their name.
        img.sprite = SingleClass<ResourcesManage>.Manage.loadAsset<Sprite>("Windows/Shop/", data.id + string.Empty);
        img.SetNativeSize();
        Button itemBtn = transform.GetComponent<Button>();
        itemBtn.onClick.AddListener(btnCallBack_Equip);

        // The quality value serves as this skin's lottery weight in getRandomShop.
        weight = data.quality;
        itemID = data.id;

        // Ownership comes from UserData and decides whether the lock overlay or the icon is shown.
        isHave = SingleClass<UserData>.Manage.containsSkin(this.itemID);
        notUnlock.SetActive(!isHave);
        iconGo.SetActive(isHave);
        Localize notUnlockCondition = transform.Find("NotUnlock/Condition").GetComponent<Localize>();
        // Level skins show text 17 with their obtain value and VIP skins show 16; other types keep
        // the default text.
        if (data.skinType == SkinType.Level)
        {
            notUnlockCondition.reset(17, data.obtain);
        }
        else if (data.skinType == SkinType.VIP)
        {
            notUnlockCondition.reset(16);
        }
    }
    /// <summary> 切换皮肤 </summary>
    private void btnCallBack_Equip()
    {
        SoundManager.Manage.playEffectById(1001);
        if (isHave)
        {
            // Only requests the switch; WShop moves the check mark when the SwitchTheSkin event
            // arrives.
            SingleClass<EventDispatcher>.Manage.Dispatch<int>(EventKey.WantToSwitchTheSkin, itemID);
        }
        else
        {
            SingleClass<EventDispatcher>.Manage.Dispatch<int>(EventKey.Tooltip, 22);
        }
    }
    /// <summary> 解锁皮肤 </summary>
    public void unlockTheSkin()
    {
        // Updates only this item's flag and visuals; UserData is not touched here.
        isHave = true;
        iconGo.SetActive(true);
        notUnlock.SetActive(false);
    }
}
