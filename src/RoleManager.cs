/*
 * Drives the player character. It turns touch swipes into movement requests, then tweens the
 * character along the returned node path and marks each node as passed. motionState gates input: a
 * swipe clears it before dispatching RequestMovement, and only the ResetMotionState event or an
 * empty path sets it again. invalidNum counts consecutive jumps that reached no new node, and its
 * setter drives the skip button. init must run before anything else, since it wires the events and
 * finds the Model and Tr children.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

public class RoleManager : MonoBehaviour
{
    //玩家模型
    private GameObject modelGo;
    private SpriteRenderer modelSr;
    //皮肤字典
    private Dictionary<int,Sprite> skinDic;
    //是否允许碰撞探测
    private bool motionState;
    //是否是游戏中第一次落地
    private bool startGame = true;
    //当前所在的节点序号
    private int currentIndex;
    //失效次数
    private int _invalidNum;
    /// <summary>
    /// This is the count at which the skip button is requested. FollowThePath also stops counting
    /// once the count reaches it.
    /// </summary>
    private int invalidMaxNum = 5;
    private int invalidNum
    {
        get {
            return _invalidNum;
        }

        set
        { 
            // Every assignment, including a reset to 0, dispatches setSkipViewActive with whether
            // the count has reached invalidMaxNum, e.g. 5 → true, 0 → false.
            _invalidNum = value;

            SingleClass<EventDispatcher>.Manage.Dispatch(EventKey.setSkipViewActive, invalidNum >= invalidMaxNum);
        }
    }
    //触发角色爆炸的粒子 
    private int explosionEffect;
    //拖尾的材质
    private Material trailMl;

    public void init()
    {
        //玩家开始跳跃的触摸方向事件
        SingleClass<EventDispatcher>.Manage.AddListener<TouchDirection>(EventKey.Touch_Move, updateTouchDir);
        //重置碰撞探测状态的事件
        SingleClass<EventDispatcher>.Manage.AddListener<bool>(EventKey.ResetMotionState, resetMotionState);
        //请求路径的回调
        SingleClass<EventDispatcher>.Manage.AddListener<List<Node>>(EventKey.RequestMovementCallBack, FollowThePath);
        //角色显隐状态的事件
        SingleClass<EventDispatcher>.Manage.AddListener<bool>(EventKey.SetRoleActive, setRoleActive);
        //皮肤更改回调
        SingleClass<EventDispatcher>.Manage.AddListener<int>(EventKey.SwitchTheSkin, onSwitchTheSkin);

        modelGo = transform.Find("Model").gameObject;
        modelSr = transform.Find("Model").GetComponent<SpriteRenderer>();
        // This is the trail's material. Its renderQueue is raised to 3000 while landing and set
        // back to 2000 afterwards.
        trailMl = transform.Find("Tr").GetComponent<TrailRenderer>().materials[0];


        skinDic = new Dictionary<int, Sprite>();

        // Applies the equipped skin. It has to follow the lookups and the skinDic creation above,
        // because onSwitchTheSkin uses both.
        onSwitchTheSkin(SingleClass<UserData>.Manage.equipSkin);
    }

     void updateTouchDir(TouchDirection touchDir)
    {
        // Swipes count only in the Room state and while motionState is set.
        if (SingletonManage<GameManage>.Instance.currentGame == GameState.Room && motionState)
        {
            //强制引导的时候，方向不相同则不处理
            if (SingleClass<GuideManager>.Manage.IsGuide)
            {
                if (!SingleClass<GuideManager>.Manage.isSameDirection(touchDir))
                    return;
            }

            // Blocks further swipes until a path comes back empty or ResetMotionState re-enables
            // them.
            resetMotionState(false);

            SingleClass<EventDispatcher>.Manage.Dispatch(EventKey.RequestMovement, currentIndex, touchDir);
        }
    }

    void onSwitchTheSkin(int skinId)
    {

        // Sprites are cached per skin id, so each skin asset loads once. The asset name is the
        // decimal id, e.g. 12 → "12" under Skin/.
        if (!skinDic.TryGetValue(skinId, out var sprite))
        {
            sprite = SingleClass<ResourcesManage>.Manage.loadAsset<Sprite>("Skin/", string.Format("{0:d}", skinId));
            skinDic.Add(skinId, sprite);
        }

        ShopData shopData= DataManage.Manage.getTable<ShopData>().getData(skinId);
        // Kept so that nodes passed later spawn this skin's explosion effect.
        explosionEffect  = shopData.explosionEffect;

        modelSr.sprite = sprite;
    }


    //落地
    public void landingPlanet(Node initNode)
    {
        trailMl.renderQueue = 3000;
        invalidNum = 0;
        setRoleActive(true);
        currentIndex = initNode.nodeData.index;
        Vector3 newPosition = initNode.transform.position;
        //初始化玩家
        if (startGame)
        {
            // On the first landing the character snaps into place with no tween and switches to
            // Hall at once.
            startGame = false;
            transform.position = newPosition;
            initNode.passTheNode(explosionEffect);
            onMovementEnd();
            trailMl.renderQueue = 2000;
            SingleClass<EventDispatcher>.Manage.Dispatch(EventKey.SwitchGameState, GameState.Hall);
        }
        else
        {
            // Later landings start 100 units above the current height, at x = 0 and z = 0, and
            // drop onto the node over one second.
            transform.position = new Vector3(0, transform.position.y + 100, 0);

            // OnKill runs when the tween ends or is killed early, so the landing steps still run
            // if the tween is cut short.
            transform.DOMove(newPosition, 1).OnKill(() =>
            {
                initNode.passTheNode(explosionEffect);
                onMovementEnd();
                trailMl.renderQueue = 2000;
                SingleClass<EventDispatcher>.Manage.Dispatch(EventKey.SwitchGameState, GameState.Hall);
            });
        }
    }

    //跟着路径跳
    void FollowThePath(List<Node> pathList)
    {
        if (pathList.Count > 0)
        {
            bool isUseful = false;
            // currentIndex moves to the path's last node before the tween plays, so it already
            // points at the destination.
            currentIndex = pathList[pathList.Count - 1].nodeData.index;
            Sequence se = DOTween.Sequence();
            for (int i = 0; i < pathList.Count; i++)
            {
                Node node = pathList[i];
                // isPass is read while the sequence is built, before any callback below marks the
                // nodes as passed.
                if (!node.isPass)
                    isUseful = true;
                // Each hop lasts 0.05 s, so a 6-node path takes 0.3 s. The callback after each hop
                // passes that node, and because node is declared inside the loop, each callback
                // gets its own node.
                se.Append(transform.DOMove(node.transform.position, 0.05f));
                se.AppendCallback(() =>
                {
                    node.passTheNode(explosionEffect);
                });
            }
            se.OnKill(onMovementEnd);
            // A useful jump resets the count to 0. A wasted jump adds 1 only while the count is
            // below invalidMaxNum, so 4 → 5 fires true, and the next wasted jump leaves it at 5
            // with no dispatch.
            if (isUseful || invalidNum < invalidMaxNum)
                invalidNum = isUseful ? 0 : invalidNum + 1;
        }
        else
        {
            // An empty path makes no move, so swipes are re-enabled at once.
            resetMotionState(true);
        }
    }

    //角色跳上星球的回调
    void onMovementEnd()
    {
        // Adds a new JellyAnimation component at each landing.
        gameObject.AddComponent<JellyAnimation>();
        //检测点竟然触发
        SingleClass<EventDispatcher>.Manage.Dispatch(EventKey.CheckTheMap);

        //震动
        NativeConnect.Connect.vibrate("30");
    }

    //帧状态
    void resetMotionState(bool canMotion)
    {
        motionState = canMotion;
    }


    void setRoleActive(bool isActive)
    {
        modelGo.SetActive(isActive);
    }
}
