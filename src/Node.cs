using UnityEngine;

/// <summary> 节点 </summary>
public class Node : GameObjectItem
{
    /// <summary> 底座的渲染 </summary>
    private MeshRenderer mr
    {
        get
        {
            if (_mr == null)
            {
                _mr = transform.Find("Bottom").GetComponent<MeshRenderer>();
            }
            return _mr;
        }
    }
    private MeshRenderer _mr;
    /// <summary> 顶部图片 </summary>
    private GameObject topGo
    {
        get
        {
            if (_topGo == null)
            {
                _topGo = transform.Find("Top").gameObject;
            }
            return _topGo;
        }
    }
    private GameObject _topGo;
    /// <summary> 节点数据 </summary>
    public NodeData nodeData
    {
        get
        {
            return _nodeData;
        }

        private set
        {
            _nodeData = value;
        }
    }
    private NodeData _nodeData;
    /// <summary> 是否 经过了这个节点 </summary>
    public bool isPass
    {
        get
        {
            return _isPass;
        }

        private set
        {
            _isPass = value;
        }
    }
    private bool _isPass;
    private Ball ball;
    /// <summary> 启用节点 </summary>
    public void reset(NodeData nodeData, int defaultColor)
    {
        // Pooled nodes keep state between uses, so every flag and the scale are reset here.
        this.nodeData = nodeData;
        this.defaultColor = defaultColor;
        isPass = false;
        isFadeOut = false;
        transform.localScale = Vector3.one;
        createBall();
    }
    /// <summary> 创建球 </summary>
    private void createBall()
    {
        // Barriers get no ball; passTheNode checks the type before using it.
        if (nodeData.type != NodeType.Barrier)
        {
            ball = BallPool.Single.createObject(0);
            ball.transform.SetParent(transform);
            ball.transform.localPosition = Vector3.zero;
            ball.transform.localScale = Vector3.one;
        }
    }
    /// <summary> 通过节点 </summary>
    public void passTheNode(int explosionEffect)
    {
        // The isPass check makes repeat calls do nothing.
        if (isPass == false)
        {
            if (nodeData.type != NodeType.Barrier)
            {
                isPass = true;
                ball.fallingLeaves();
                Effect boomEffect = EffectPool.Single.createObject(explosionEffect);
                boomEffect.transform.position = transform.position;
                boomEffect.show();
                resetNodeMaterial(defaultColor);
            }
        }
    }
    /// <summary> 重置节点的 材质球 </summary>
    public void resetNodeMaterial(int mlIndex)
    {
        if (nodeData.type != NodeType.Barrier)
        {
            mr.material = SingleClass<MaterialManager>.Manage.getMaterial(mlIndex);
        }
    }
    /// <summary> 设置顶部箭头图片的显示 </summary>
    public void setTopActive(bool isActive)
    {
        // Barrier and Starting nodes never toggle their top image.
        if (nodeData.type != NodeType.Barrier && nodeData.type != NodeType.Starting)
        {
            topGo.SetActive(isActive);
        }
    }
    /// <summary> 是否淡出特效 </summary>
    private bool isFadeOut;
    /// <summary> 淡出方向 </summary>
    private Vector3 fadeOutDir;
    /// <summary> 强制结束地图的时候 </summary>
    public void doFadeOut()
    {
        // Random spread of length 10 with y forced to -40, so every node drops while scattering;
        // Translate moves in local space.
        fadeOutDir = Random.onUnitSphere.normalized * 10;
        fadeOutDir.y = -40;
        isFadeOut = true;
    }
    private void Update()
    {
        if (isFadeOut)
        {
            transform.Translate(fadeOutDir * Time.deltaTime);
        }
    }
    /// <summary> 默认颜色 </summary>
    private int defaultColor;
    /// <summary> 回收 </summary>
    public override void fallingLeaves()
    {
        // Restores material 0 and the top image so the node is clean for its next use; a ball
        // never passed goes back to its pool here.
        if (nodeData.type != NodeType.Barrier && isPass == false)
        {
            ball.fallingLeaves();
        }
        resetNodeMaterial(0);
        setTopActive(true);
        NodePool.Single.doObjectDie(this);
    }
}
