using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ObjectPool : MonoBehaviour
{
    private GameObject prefab;
    private Queue<GameObject> pool;

    public GameObject Prefab
    {
        get
        {
            return prefab;
        }
        set
        {
            prefab = value;
        }
    }

    public int Count
    {
        get
        {
            return pool.Count;
        }
    }

    public void Awake()
    {
        pool = new Queue<GameObject>();
    }

    /// <summary>
    /// Instanciate an object and initialize it.
    /// 
    /// Lazy instantiation: objects are instanciate only when they are requested
    /// or when the pool is not big enough.
    /// </summary>
    public GameObject Instanciate(Vector3 position, Quaternion rotation)
    {
        GameObject obj;

        // An empty pool makes a fresh copy of the prefab. That copy joins the queue only when
        // Recycle is called on it.
        if (pool.Count < 1)
        {
            // Instanciate new object
            obj = Instantiate(prefab, position, rotation) as GameObject;
        }
        else
        {
            // We get one from the pool at the end
            obj = pool.Dequeue();

            // Pool management
            obj.transform.parent = null;

            // Initialize object
            obj.transform.position = position;
            obj.transform.rotation = rotation;
            obj.SetActive(true);
            // Unity calls Start only once per component, so a reused object is set up again by
            // sending "Start". With DontRequireReceiver, objects that have no Start method give no
            // error.
            obj.SendMessage("Start", SendMessageOptions.DontRequireReceiver);
        }

        return obj;
    }

    public void Recycle(GameObject obj)
    {
        obj.SetActive(false);
        // Inactive objects are kept under the pool object. Instanciate sets their parent back to
        // null when they are reused.
        obj.transform.parent = gameObject.transform;
        pool.Enqueue(obj);
    }

    /// <summary>
    /// Deletes every item in pool.
    /// </summary>
    public void CleanPool()
    {
        GameObject obj = null;
        while (pool.Count > 0)
        {
            obj = pool.Dequeue();
            Debug.Log("Destroy " + obj.name);
            Destroy(obj);
        }
    }

    /// <summary>
    /// Disabling destroys every queued object and sets the queue to null. After this, Count,
    /// Instanciate and Recycle have no queue to use.
    /// </summary>
    void OnDisable()
    {
        GameObject obj = null;
        while (pool.Count > 0)
        {
            obj = pool.Dequeue();
            Destroy(obj);
        }
        obj = null;
        prefab = null;
        pool.Clear();
        pool = null;
    }
    void OnDestroy()
    {
        prefab = null;
        pool = null;
    }
}
