/*
 * Pools instances of goPrefab under this component. GetObject first drops entries whose objects
 * were destroyed. It then returns the first instance whose own active flag is off, or instantiates
 * a new one and parents it to the given transform or to this one. The one-argument GetObject
 * leaves the active state alone, so the caller must activate the object or a later call hands out
 * the same one again. OnDisable destroys every instance and empties both lists.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ObleRex.Shooter.Managers
{
    public class PoolGameObjects : MonoBehaviour
    {
        public GameObject goPrefab = null;
        /// <summary>
        /// Every instance this pool created, active or not. Destroyed ones stay here and compare
        /// equal to null until the next GetObject prunes them.
        /// </summary>
        List<GameObject> m_listGameObjects = new List<GameObject>();
        /// <summary>
        /// Scratch buffer reused by GetObject while pruning destroyed entries.
        /// </summary>
        List<GameObject> m_listTemp = new List<GameObject>();

        /// <summary>
        /// Returns the pool's own list, so changes made by a caller change the pool.
        /// </summary>
        public List<GameObject> GetList
        {
            get
            {
                return m_listGameObjects;
            }
        }

        /// <summary>
        /// Destroying on disable means a re-enabled pool starts empty. The `if (go)` check skips
        /// instances already destroyed elsewhere.
        /// </summary>
        void OnDisable()
        {
            foreach (GameObject go in m_listGameObjects)
            {
                if (go)
                {
                    Destroy(go);
                }
            }

            m_listGameObjects.Clear();
            m_listTemp.Clear();
        }


        /// <summary>
        /// Always instantiates and never reuses. The instance keeps whatever active state the
        /// prefab has.
        /// </summary>
        public GameObject CreateNoActiveObject(Transform newParent = null)
        {
            GameObject goResult = Instantiate(goPrefab);
            // A null parent falls back to the pool's own transform.
            goResult.transform.SetParent(newParent == null ? transform : newParent);
            m_listGameObjects.Add(goResult);
            return goResult;
        }

        public GameObject GetObject(Transform newParent = null)
        {
            // A destroyed object stays in the list as null, so each time the list is rebuilt
            // from the objects that still exist.
            m_listTemp.Clear();
            foreach (GameObject go in m_listGameObjects)
            {
                if (go != null)
                {
                    m_listTemp.Add(go);
                }
            }
            m_listGameObjects.Clear();
            foreach (GameObject go in m_listTemp)
            {
                m_listGameObjects.Add(go);
            }
            // ----- search for the desired object in the list
            GameObject goResult = null;
            // activeSelf is checked, so an object that is inactive only because its parent is
            // inactive is not picked.
            foreach (GameObject go in m_listGameObjects)
            {
                if (!go.activeSelf)
                {
                    goResult = go;
                    break;
                }
            }
            // If something suitable not found then, create a new one
            if (goResult == null)
            {
                goResult = Instantiate(goPrefab);
                goResult.transform.SetParent(newParent == null ? transform : newParent);
                m_listGameObjects.Add(goResult);
            }
            return goResult;
        }


        public GameObject GetObject(Vector3 position, Quaternion rotation, bool state, Transform newParent = null)
        {
            GameObject goResult = GetObject(newParent);

            goResult.transform.position = position;
            goResult.transform.rotation = rotation;
            // With state false the object stays inactive, so the next GetObject returns it again.
            goResult.SetActive(state);

            return goResult;
        }

        public int GetActiveObjects()
        {
            int iCount = 0;
            foreach (GameObject go in m_listGameObjects)
            {
                // The null check skips instances destroyed since the last prune.
                if (go != null && go.activeSelf)
                {
                    iCount++;
                }
            }
            return iCount;
        }
    }
}
