/*
 * Plays a small shop demo in which the player sprite hops along a row of eight nodes, hiding balls
 * and spawning the equipped skin's explosion effect. init builds the nodes and the role once.
 * setActive places the row at a height derived from depth and resets it. A SwitchTheSkin event
 * swaps the sprite, resets the row and replays the hop. The nested ShopNode owns an optional ball
 * and shows or hides it.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class ShopAnimation : MonoBehaviour
{
    private Transform role;

    private SpriteRenderer modelSr;
    //皮肤字典
    private Dictionary<int, Sprite> skinDic;

    private List<ShopNode> nodeList;
    //触发角色爆炸的粒子 
    private int explosionEffect;


    private Sequence se;
    private int posY = 4;

    public void init()
    {
        SingleClass<EventDispatcher>.Manage.AddListener<int>(EventKey.SwitchTheSkin, switchTheSkin);

        // The base position is y = posY (4) and z = 5. setActive later changes only y.
        transform.position = new Vector3(0, posY, 5);

        nodeList = new List<ShopNode>();
        GameObject prefab = SingleClass<ResourcesManage>.Manage.loadAsset<GameObject>("Map/", "Node_0");
        // Local x runs from -3 to 4, giving eight nodes. Only x = 1 to 4 get a ball, so the first
        // four nodes are bare.
        for (int i = -3; i < 5; i++)
        {
            GameObject go = GameObject.Instantiate(prefab);
            go.transform.SetParent(transform);
            go.transform.localPosition = new Vector3(i, 0, 0);
            ShopNode node = go.AddComponent<ShopNode>();
            node.init(i > 0);
            nodeList.Add(node);
        }
        prefab = SingleClass<ResourcesManage>.Manage.loadAsset<GameObject>("Role/", "Role");
        role = GameObject.Instantiate(prefab).transform;
        role.transform.SetParent(transform);
        // The role prefab's first child must carry the SpriteRenderer.
        modelSr = role.GetChild(0).GetComponent<SpriteRenderer>();
        skinDic = new Dictionary<int, Sprite>();

        resetModelSprite(SingleClass<UserData>.Manage.equipSkin);


    }

    public void setActive(bool isActive,int depth)
    {
        gameObject.SetActive(isActive);

        if (isActive)
        {
            // Maps depth to height, each step 100 units lower: depth 1 → 4, depth 2 → -96, depth 3
            // → -196.
            depth = (depth - 1) * -100+posY;
            transform.position = new Vector3(0, depth,transform.position.z);
            reset();
        }

    }

    void reset()
    {
        for (int i = 0; i < nodeList.Count; i++)
        {
            nodeList[i].reset();
        }

        // The nodes and the role share this parent, so copying the local position puts the role on
        // the first node (x = -3).
        role.localPosition=nodeList[0].transform.localPosition;
    }


    void doMove()
    {
        // Stops any running hop before building a new one, so the new hop does not run alongside
        // the previous one.
        se.Kill();
        se=DOTween.Sequence();
        //每到一个节点，前一个节点就会留下粒子
        for (int i = 0; i < nodeList.Count; i++)
        {
            ShopNode node = nodeList[i];
            // These are world-space moves of 0.05 s each, so the eight nodes make a full hop of
            // 0.4 s.
            se.Append(role.DOMove(node.transform.position, 0.05f));
            se.AppendCallback(() =>
            {
                node.passTheNode(explosionEffect);
            });
        }
    }

    /// <summary>
    /// 切换皮肤,并跳到之前的位置
    /// </summary>
    void switchTheSkin(int skinId)
    {
        resetModelSprite(skinId);

        reset();

        doMove();

    }



    void resetModelSprite(int skinId)
    {
        if (!skinDic.TryGetValue(skinId, out Sprite sprite))
        {
            sprite = SingleClass<ResourcesManage>.Manage.loadAsset<Sprite>("Skin/", string.Format("{0:d}", skinId));
            skinDic.Add(skinId, sprite);
        }

        // The effect id comes from the shop table row found by indexing with skinId.
        explosionEffect =DataManage.Manage.getTable<ShopData>().table[skinId].explosionEffect;

        modelSr.sprite = sprite;
    }

    public class ShopNode : MonoBehaviour
    {
        private Ball ball;
        public void init(bool showEffect)
        {
            // Only nodes created with showEffect own a ball. The others do nothing in reset and
            // passTheNode.
            if (showEffect)
            {
                ball = BallPool.Single.createObject(0);
                ball.transform.SetParent(transform);
                ball.transform.localPosition = Vector3.zero;
            }
        }

        public void reset()
        {
            if(ball!=null)
                ball.gameObject.SetActive(true);
        }

        public void passTheNode(int explosionEffect)
        {
            if (ball != null)
            {
                // Passing hides the ball and spawns the skin's effect at this node's position.
                ball.gameObject.SetActive(false);
                Effect effect = EffectPool.Single.createObject(explosionEffect);
                effect.transform.position = transform.position;
                effect.show();
            }
        }

    }
}
