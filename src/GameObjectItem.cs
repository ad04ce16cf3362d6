using UnityEngine;

    /// <summary>
    /// 游戏物体组成单元
    /// </summary>
    public abstract class GameObjectItem : MonoBehaviour
    {


       /// <summary>
       /// Type index stamped by GameObjectManage; hidden in the Inspector but still serialized.
       /// </summary>
       [HideInInspector]
        public int id = 0;


        /// <summary>
        /// 离开叶子节点
        /// </summary>
        public abstract void fallingLeaves();

    }
