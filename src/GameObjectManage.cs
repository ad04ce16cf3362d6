/*
 * Pools game objects by a type index, leaving to subclasses how a prefab is loaded and how an item
 * is built. createObject takes a queued item of that type if there is one. Otherwise it asks
 * onNeedCreateNewObject for a new item and stamps it with the type index. Either way the item is
 * activated before it is returned. getNewObject loads each prefab once through
 * onNeedLoadNewPrefab, caches it and returns a fresh instance. objectIntoCemetery deactivates an
 * item and queues it under its id, so an item's id must still equal the type index it was created
 * with.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

    public abstract class GameObjectManage<T> where T : GameObjectItem
    {

        Dictionary<int, Queue<T>> _objectCemeteryDic = null;
        private Dictionary<int, Queue<T>> objectCemeteryDic
        {
            get
            {
                if (_objectCemeteryDic == null)
                {
                    _objectCemeteryDic = new Dictionary<int, Queue<T>>();
                }
                return _objectCemeteryDic;
            }
        }

        Dictionary<int, GameObject> _prefabsDic = null;
        private Dictionary<int, GameObject> prefabsDic
        {
            get
            {
                if (_prefabsDic == null)
                {
                    _prefabsDic = new Dictionary<int, GameObject>();
                }
                return _prefabsDic;
            }
        }


        public virtual T createObject(int typeIndex)
        {
            T itemObject;
            // The queue is created here, so objectIntoCemetery can only enqueue types that have
            // already passed through createObject.
            if (!objectCemeteryDic.ContainsKey(typeIndex))
            {
                Queue<T> queue = new Queue<T>();
                objectCemeteryDic.Add(typeIndex, queue);
            }
            if (objectCemeteryDic[typeIndex].Count > 0)
            {
                itemObject = objectCemeteryDic[typeIndex].Dequeue();
            }
            else
            {
        
                itemObject = onNeedCreateNewObject(typeIndex);
                // Only new items get their id set; reused items keep the id from when they were
                // first created.
                itemObject.id = typeIndex;
            }
            itemObject.gameObject.SetActive(true);
            return itemObject;
        }

        /// <summary>
        /// 获取一个新的对象
        /// </summary>
        /// <returns>The new object.</returns>
        /// <param name="typeIndex">Type index.</param>
        protected GameObject getNewObject(int typeIndex)
        {
            GameObject prefab;
            if (!prefabsDic.TryGetValue(typeIndex, out prefab))
            {
                prefab = onNeedLoadNewPrefab(typeIndex);
                prefabsDic.Add(typeIndex, prefab);
            }
            // The caller always gets a new instance; the cached prefab itself is never handed out.
            prefab = UnityEngine.Object.Instantiate(prefabsDic[typeIndex]);
            return prefab;
        }

        /// <summary>
        /// 对象进入墓地
        /// </summary>
        protected void objectIntoCemetery(T t)
        {
            //在逻辑上让对象单元死亡
            t.gameObject.SetActive(false);
       
            // This throws KeyNotFoundException if no queue exists for t.id, that is, if
            // createObject was never called with that index.
            objectCemeteryDic[t.id].Enqueue(t);
        }



        /// <summary>
        /// 通知加载新的物体
        /// </summary>
        /// <returns>The new object.</returns>
        /// <param name="typeIndex">Type index.</param>
        protected abstract GameObject onNeedLoadNewPrefab(int typeIndex);

        /// <summary>
        /// 需要创建一个新的对象
        /// </summary>
        /// <returns>The new create object.</returns>
        protected abstract T onNeedCreateNewObject(int typeIndex);


        /// <summary>
        /// 死亡处理
        /// </summary>
        public abstract void doObjectDie(T t);


    }
