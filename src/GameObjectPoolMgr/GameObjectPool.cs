/*
 * Pools instances of one prefab. GetObject reuses the oldest returned instance or instantiates a
 * new one, and PutObject deactivates an instance and queues it at the back. allNum counts only
 * instances this pool created, so Count minus Useable gives those currently handed out.
 */
using System.Collections.Generic;
using UnityEngine;
namespace GameObjectPoolMgr {
    /// <summary>
    ///  单个 GameObject 对象池类 
    /// </summary>

    public class GameObjectPool
    {
        private GameObject _prefab;
        /// <summary>
        /// Grows only in GetObject; ReleasePool does not lower it.
        /// </summary>
        private int allNum;
        //存储GameObject对象池
        private List<GameObject> poolList = new List<GameObject>();

        public GameObjectPool(GameObject prefab)
        {
            _prefab = prefab;
        }

        /// <summary>
        /// 取出一个gameObject对象
        /// </summary>
        /// <returns></returns>
        public GameObject GetObject(Vector3 position = default(Vector3), Quaternion quaternion = default(Quaternion))
        {
            GameObject _object = null;

            //判断池的容量，有用池中的，没有用instantiate创建新的
            if (poolList.Count > 0)
            {
                // Reused objects come back still inactive; activating them is left to the caller.
                _object = poolList[0];
				_object.transform.position = position;
				_object.transform.eulerAngles = quaternion.eulerAngles;
                poolList.RemoveAt(0);
            }
            else
            {
                _object = MonoBehaviour.Instantiate(_prefab, position, quaternion);
                allNum++;
            }

            return _object;
        }

        //可用对象
        public int Useable()
        {
            return poolList.Count;
        }

        //池子总数量
        public int Count()
        {
            return allNum;
        }

        public void PutObject(GameObject _object)
        {
            // A floorcreat on the object or a child receives Unuse before the object is
            // deactivated.
            var mfloor = _object.transform.GetComponentInChildren<floorcreat>();
            if (mfloor != null)
            {
                mfloor.SendMessage("Unuse", SendMessageOptions.DontRequireReceiver);
            }

            //取消显示
            _object.SetActive(false);

            //将对象添加到poolList
            poolList.Add(_object);
        }

        /// <summary>
        /// 释放该对象池
        /// </summary>
        public void ReleasePool()
        {
            //对列表里的每个GameObject对象执行销毁操作
            foreach (var obj in poolList)
            {
                // Only idle objects are destroyed; instances still handed out stay alive.
                MonoBehaviour.Destroy(obj);
            }
            
            poolList.Clear();
        }

    }
}
