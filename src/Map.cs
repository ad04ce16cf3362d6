/*
 * Builds a centered grid of pooled nodes from level data, works out the path a swipe would take
 * across it, and runs the win and clear animations. init must run first: it fills nodeList row by
 * row, so a node's list index equals row * xLength + column, and the path search depends on that.
 * checkThePath clears the shared pathList, walks the grid recursively, turning at swerve nodes,
 * and dispatches the list. showTheMapImage removes barrier nodes, recolors the rest in random
 * order, starts spinning the map in Update and then requests the settlement state. cleanTheMap
 * fades the nodes out and returns them and the map to their pools.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

/// <summary> 地图 </summary>
public class Map : GameObjectItem
{
    /// <summary> 起点节点 </summary>
    public Node initNode
    {
        get
        {
            return _initNode;
        }

        private set
        {
            _initNode = value;
        }
    }
    private Node _initNode;
    /// <summary> 地图的轮廓数据 </summary>
    public int mapDescribe;
    public int fieldView;

    /// <summary>
    /// Vertical lift applied in showTheColorAnimation; it is taken from pData.imageScaling.
    /// </summary>
    private int imageOffsetY;
    /// <summary>
    /// Column and row counts; xLength is also the index stride between rows.
    /// </summary>
    private int xLength, zLength;
    /// <summary> 节点列表 </summary>
    private List<Node> nodeList
    {
        get
        {
            if (_nodeList == null)
            {
                _nodeList = new List<Node>();
            }
            return _nodeList;
        }
        set
        {
            _nodeList = value;
        }
    }
    /// <summary>
    /// Every spawned node, in grid index order; showTheColorAnimation removes the barrier nodes
    /// from it.
    /// </summary>
    private List<Node> _nodeList;
    /// <summary> 可以通过的 节点列表 </summary>
    private List<Node> pathList
    {
        get
        {
            if (_pathList == null)
            {
                _pathList = new List<Node>();
            }
            return _pathList;
        }
        set
        {
            _pathList = value;
        }
    }
    /// <summary>
    /// The same list instance is cleared and dispatched on every checkThePath call, so a receiver
    /// that keeps it sees it change on the next swipe.
    /// </summary>
    private List<Node> _pathList;
    private bool isRotate
    {
        get
        {
            return _isRotate;
        }
        set
        {
            _isRotate = value;
        }
    }
    /// <summary>
    /// Set true after the color animation and false when cleaning; Update spins the map while it is
    /// true.
    /// </summary>
    private bool _isRotate;
    /// <summary> 初始化，读取颜色、组合地图 </summary>
    public void init(ParamaterData pData)
    {
        fieldView = pData.fieldView;
        imageOffsetY = pData.imageScaling;
        mapDescribe = pData.describe;
        xLength = pData.sizeX;
        zLength = pData.sizeZ;
        // Every node stores this value and uses it as its material index when passTheNode marks it
        // as passed.
        int color = SingleClass<ColorExtend>.Manage.getNodeReplaceColor(pData.background);
        // 生成节点
        // x轴从左到右开始生成
        float startX = -(xLength - 1) * 0.5f;
        // 生成z轴从下往上生成
        float startZ = -(zLength - 1) * 0.5f;
        // x轴的距离
        float disX = 0;
        // index
        int index = 0;
        Vector3 pos = Vector3.zero;
        // Outer loop walks rows along z and the inner loop walks columns along x. For example,
        // with xLength 5, row 1 column 2 gets index 7.
        for (int i = 0; i < zLength; i++)
        {
            disX = startX;
            for (int j = 0; j < xLength; j++)
            {
                NodeData nd;
                // Indices missing from nodeDic become barriers with material 0, so sparse level
                // data still produces a full grid.
                if (!pData.nodeDic.TryGetValue(index, out nd))
                {
                    nd.index = index;
                    nd.type = NodeType.Barrier;
                    nd.materialIndex = 0;
                }
                // The pool is keyed by the node type, so each type gets its own prefab.
                Node node = NodePool.Single.createObject((int)nd.type);
                node.transform.SetParent(transform);
                pos.x = disX;
                pos.z = startZ;
                node.transform.localPosition = pos;
                // reset also spawns a ball on every node that is not a barrier.
                node.reset(nd, color);
                nodeList.Add(node);
                disX += 1;
                index += 1;
            }
            startZ += 1;
        }
        // startPoint is a grid index and must be below xLength * zLength.
        initNode = nodeList[pData.startPoint];
    }
    /// <summary> 检测路径 </summary>
    public void checkThePath(int startIndex, TouchDirection touchDir)
    {
        // Cleared first so the result holds only this swipe's nodes; it stays empty if the first
        // step is blocked.
        pathList.Clear();
        generateThePath(startIndex, touchDir);
        SingleClass<EventDispatcher>.Manage.Dispatch<List<Node>>(EventKey.RequestMovementCallBack, pathList);
    }
    /// <summary> 生成可以移动的路径 </summary>
    private void generateThePath(int currentIndex, TouchDirection touchDir)
    {
        int nodeIndex = currentIndex;
        // Up and Down move one row, which is xLength indices. For example, with xLength 5, index 7
        // goes Up to 12, Down to 2, Left to 6 and Right to 8. From index 5 (row 1, column 0), Left
        // gives 4, which is in neither the same row nor the same column, so the check below
        // rejects the wrap.
        switch (touchDir)
        {
            case TouchDirection.Up:
                nodeIndex += xLength;
                break;
            case TouchDirection.Down:
                nodeIndex -= xLength;
                break;
            case TouchDirection.Left:
                nodeIndex -= 1;
                break;
            case TouchDirection.Right:
                nodeIndex += 1;
                break;
        }
        // Walking stops off the grid (a step left or right must stay in its row), at an impassable
        // node, or after a Pause node, which is added but ends the path.
        if (nodeIndex >= 0 && nodeIndex < nodeList.Count && (nodeIndex / xLength == currentIndex / xLength || nodeIndex % xLength == currentIndex % xLength))
        {
            Node node = nodeList[nodeIndex];
            // Swerve nodes admit only some incoming directions, so the walk can stop here even
            // inside the grid.
            if (isCanThroughNode(node, touchDir))
            {
                pathList.Add(node);
                if (node.nodeData.type != NodeType.Pause)
                {
                    // The walk continues from this node in the direction the node redirects to;
                    // Common nodes keep the same direction.
                    generateThePath(nodeIndex, getMovementDir(node.nodeData.type, touchDir));
                }
            }
        }
    }
    /// <summary> 是否可以通过节点    返回值：true    可以穿过节点，false 不能穿过节点 </summary>
    private bool isCanThroughNode(Node node, TouchDirection touchDir)
    {
        // Types with no case here, such as Starting, fall through as impassable.
        bool isCanThrough = false;
        switch (node.nodeData.type)
        {
            case NodeType.Swerve1:
                // Each swerve accepts exactly the two entry directions that getMovementDir knows
                // how to turn.
                isCanThrough = (touchDir == TouchDirection.Down || touchDir == TouchDirection.Left);
                break;
            case NodeType.Swerve2:
                isCanThrough = (touchDir == TouchDirection.Up || touchDir == TouchDirection.Left);
                break;
            case NodeType.Swerve3:
                isCanThrough = (touchDir == TouchDirection.Up || touchDir == TouchDirection.Right);
                break;
            case NodeType.Swerve4:
                isCanThrough = (touchDir == TouchDirection.Down || touchDir == TouchDirection.Right);
                break;
            case NodeType.Common:
                isCanThrough = true;
                break;
            case NodeType.Pause:
                isCanThrough = true;
                break;
            case NodeType.Barrier:
                isCanThrough = false;
                break;
        }
        return isCanThrough;
    }
    /// <summary> 获取移动方向 </summary>
    private TouchDirection getMovementDir(NodeType nodeType, TouchDirection touchDir)
    {
        switch (nodeType)
        {
            // For example, a Swerve1 entered moving Down sends the walk Right, and one entered
            // moving Left sends it Up. Other types return the direction unchanged.
            case NodeType.Swerve1:
                if (touchDir == TouchDirection.Down)
                {
                    touchDir = TouchDirection.Right;
                }
                else
                {
                    touchDir = TouchDirection.Up;
                }
                break;
            case NodeType.Swerve2:
                if (touchDir == TouchDirection.Up)
                {
                    touchDir = TouchDirection.Right;
                }
                else
                {
                    touchDir = TouchDirection.Down;
                }
                break;
            case NodeType.Swerve3:
                if (touchDir == TouchDirection.Right)
                {
                    touchDir = TouchDirection.Down;
                }
                else
                {
                    touchDir = TouchDirection.Left;
                }
                break;
            case NodeType.Swerve4:
                if (touchDir == TouchDirection.Right)
                {
                    touchDir = TouchDirection.Up;
                }
                else
                {
                    touchDir = TouchDirection.Left;
                }
                break;
        }
        return touchDir;
    }
    /// <summary> 通过地图 </summary>
    public bool passTheMap()
    {
        // True only when every non-barrier node has isPass set; an empty list also yields true.
        bool isPass = true;
        for (int i = 0; i < nodeList.Count; i++)
        {
            Node node = nodeList[i];
            if (node.nodeData.type != NodeType.Barrier)
            {
                if (node.isPass == false)
                {
                    isPass = false;
                    break;
                }
            }
        }
        return isPass;
    }
    /// <summary> 显示地图的图片 </summary>
    public void showTheMapImage()
    {
        StartCoroutine(showTheColorAnimation());
    }
    /// <summary> 显示地图的颜色动画 </summary>
    private IEnumerator showTheColorAnimation()
    {
        // 初始坐标
        Vector3 endPos = transform.position;
        // The lift and a 2-unit move forward are tweened over 1 second while the loop below runs.
        endPos.y += imageOffsetY;
        // 向前一点
        endPos.z += 2;
        transform.DOMove(endPos, 1);
        // 移除被放置在 障碍物 节点位置上的围墙
        List<Node> barrierNodeList = new List<Node>();
        // Barriers are collected first because removeNode edits nodeList, and removing entries
        // while indexing it would skip nodes.
        for (int i = nodeList.Count - 1; i >= 0; i--)
        {
            Node node = nodeList[i];
            if (node.nodeData.type == NodeType.Barrier)
            {
                barrierNodeList.Add(node);
            }
        }
        while (barrierNodeList.Count > 0)
        {
            Node node = barrierNodeList[0];
            barrierNodeList.Remove(node);
            removeNode(node);
        }
        // 随机更换颜色
        List<int> intList = new List<int>();
        for (int i = 0; i < nodeList.Count; i++)
        {
            intList.Add(i);
        }
        // Spreads the recoloring over about half a second. For example, 50 remaining nodes wait
        // 0.01 s each.
        float countTime = (0.5f) / nodeList.Count;
        while (intList.Count > 0)
        {
            // Drawing a remaining index and removing it visits every node once, in random order.
            int rd = intList[Random.Range(0, intList.Count)];
            intList.Remove(rd);
            // Applies the level's own material and hides the top arrow.
            nodeList[rd].resetNodeMaterial(nodeList[rd].nodeData.materialIndex);
            nodeList[rd].setTopActive(false);
            yield return new WaitForSeconds(countTime);
        }
        isRotate = true;
        // 调用达成
        SingleClass<EventDispatcher>.Manage.Dispatch<GameState>(EventKey.SwitchGameState, GameState.Settlement);
    }
    /// <summary> 经过所有的节点（死亡结算） </summary>
    public void passAllNode()
    {
        // The explosion effect comes from the shop row of the skin currently equipped.
        int effectIndex = DataManage.Manage.getTable<ShopData>().table[SingleClass<UserData>.Manage.equipSkin].explosionEffect;
        for (int i = 0; i < nodeList.Count; i++)
        {
            // passTheNode skips barriers and nodes already passed, so only the balls still
            // standing explode.
            nodeList[i].passTheNode(effectIndex);
        }
    }
    /// <summary> 清空数据 </summary>
    public void cleanTheMap()
    {
        StartCoroutine(doCleanTheMap());
    }
    /// <summary> 清理数据(强制) </summary>
    private IEnumerator doCleanTheMap()
    {
        // Rotation stops and the angle resets before the nodes fly off.
        isRotate = false;
        transform.localEulerAngles = Vector3.zero;
        for (int i = 0; i < nodeList.Count; i++)
        {
            // Each node then drifts randomly and downward in its own Update until it is recycled.
            nodeList[i].doFadeOut();
        }
        yield return new WaitForSeconds(1f);
        // Recycling runs after a one-second wait, once the fade has had time to play.
        fallingLeaves();
    }
    /// <summary> 移除节点 </summary>
    private void removeNode(Node node)
    {
        // The Contains check makes removing the same node twice harmless.
        if (nodeList.Contains(node))
        {
            node.fallingLeaves();
            nodeList.Remove(node);
        }
    }
    private void Update()
    {
        if (isRotate)
        {
            // Spins at 100 degrees per second around the local z axis.
            transform.Rotate(Vector3.forward * Time.deltaTime * 100);
        }
    }
    /// <summary> 回收 </summary>
    public override void fallingLeaves()
    {
        // removeNode shrinks the list, so the loop keeps taking index 0 until the list is empty.
        while (nodeList.Count > 0)
        {
            removeNode(nodeList[0]);
        }
        nodeList.Clear();
        MapPool.Single.doObjectDie(this);
    }
}
