/*
 * Keeps one GameObjectPool per name in a static map shared by the whole game. InitPool must run
 * for a name before GetObject uses it, and PutObject strips "(Clone)" so an instance's own name
 * can serve as the key. Unknown names make GetObject, Count and Useable throw, while PutObject and
 * ReleasePool return false.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GameObjectPoolMgr
{
    /// <summary>
    /// 对象池管理接口
    /// </summary>
    public class GameObjectPoolMgr
    {
        //GameObject对象池集
        private static Dictionary<object, GameObjectPool> poolMap = new Dictionary<object, GameObjectPool>();

        /// <summary>
        /// 初始化池
        /// </summary>
        /// <param name="poolName"></param>
        /// <param name="prefab"></param>
        public static void InitPool(string poolName, GameObject prefab)
        {
            // A second call with an existing name keeps the first prefab.
            if (poolMap.ContainsKey(poolName))
            {
                return;
            }
            poolMap.Add(poolName, new GameObjectPool(prefab));
        }

        /// <summary>
        /// 取出一个对象
        /// </summary>
        /// <param name="poolName"></param>
        /// <returns></returns>
        public static GameObject GetObject(string poolName, Vector3 position = default(Vector3), Quaternion quaternion = default(Quaternion))
        {
            //如果不存在该对象池就抛出异常


            if (!poolMap.ContainsKey(poolName))
            {
                // The NotImplementedException helper below throws inside the call, so the
                // exception raised is System.NotImplementedException carrying this message.
                throw NotImplementedException(poolName + " 不存在的对象池...");
            }

            return poolMap.GetValue(poolName, null).GetObject(position, quaternion);
        }

        public static bool ReleasePool(string poolName = "All")
        {
            // "All" is the default, so a pool actually named "All" can only be released together
            // with every other pool.
            if (poolName == "All")
            {
                foreach (var item in poolMap)
                {
                    item.Value.ReleasePool();
                }

                // After a full release every name needs InitPool again.
                poolMap.Clear();
            }
            else
            {

                if (!poolMap.ContainsKey(poolName))
                {
                    return false;
                }
                poolMap.GetValue(poolName, null).ReleasePool();


                poolMap.Remove(poolName);
            }

            return true;
        }

        public static bool PutObject(string poolName, GameObject _object)
        {

            // Example: an instance named "floor(Clone)" goes back to the pool "floor".
            poolName = poolName.Replace("(Clone)", "");

            if (!poolMap.ContainsKey(poolName))
            {

                // The object stays active and untouched when no pool matches.
                return false;
            }

            GameObjectPool gameObjectPool = poolMap.GetValue(poolName, null);

            gameObjectPool.PutObject(_object);

            poolMap.AddOrReplace(poolName, gameObjectPool);

            return true;
        }

        /// <summary>
        /// 获取池子总数
        /// </summary>
        public static void Count(string poolName)
        {
            if (!poolMap.ContainsKey(poolName))
            {
                throw NotImplementedException(poolName + "不存在的对象池...");
            }
            GameObjectPool gameObjectPool = poolMap.GetValue(poolName, null);
            // Logs, rather than returns, the total the pool has created.
            Debug.Log(poolName +" Count:"+ gameObjectPool.Count());

        }

        /// <summary>
        /// 可用对象
        /// </summary>
        /// <param name="poolName"></param>
        public static void Useable(string poolName)
        {
            if (!poolMap.ContainsKey(poolName))
            {
                throw NotImplementedException(poolName + "不存在的对象池...");
            }
            GameObjectPool gameObjectPool = poolMap.GetValue(poolName, null);
            // Logs the idle count under the same "Count:" label that Count uses.
            Debug.Log(poolName+" Count:"+ gameObjectPool.Useable());
        }

        private static System.Exception NotImplementedException(string p)
        {
            throw new System.NotImplementedException(p);
        }
    }
}
