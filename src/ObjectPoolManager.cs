using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Manager component that makes pooling easy. It provides a static interface 
/// to thge object pool using a singleton.
/// 
/// How to use:
/// - attach this to an empty GameObwect (right now as a top level object)
/// - zero nitialize any object you want to use the pooling on
/// - instead of Instantiate and Destroy use ObjectPoolManager.CreatePooled and ObjectPoolManager.DestroyPooled
/// 
/// Pools will be created automatically when using CreatePooled (the more objects
/// you delete the bigger the pool will be - no objects are created once the pool
/// is big enough). If trying to destroy a non-pooled object, a warning will be logged.
/// </summary>
public class ObjectPoolManager : MonoBehaviour
{
    public bool debug;
    public Rect debugGuiRect = new Rect(5, 200, 160, 400);

    /// <summary>
    /// Database of pools (one pool per object).
    /// This object acts as a dictionnary that takes a prefab gameObject as key and
    /// returns the corresponding pool.
    /// </summary>
    private Dictionary<GameObject, ObjectPool> prefab2pool;

    /// <summary>
    /// Database of objects. It is used to know the pool corresponding to an object.
    /// </summary>
    private Dictionary<GameObject, ObjectPool> instance2pool;

    /// <summary>
    /// singleton
    /// </summary>
    private static ObjectPoolManager instance = null;
    /// <summary>
    /// Looks for an existing manager in the scene first. A new GameObject with a manager is made
    /// only when none is found. Unity's bool check also treats a destroyed manager as missing.
    /// </summary>
    public static ObjectPoolManager Instance
    {
        get
        {
            if (!instance)
            {
                instance = FindObjectOfType(typeof(ObjectPoolManager)) as ObjectPoolManager;
                if (!instance)
                {
                    
                    var obj = new GameObject("ObjectPoolManager");
                    instance = obj.AddComponent<ObjectPoolManager>();
                }
            }

            return instance;
        }
    }

    /// <summary>
    /// Seconds of game time until the next memory clean. It is reset to 300 after each clean, so
    /// cleaning runs about every five minutes.
    /// </summary>
    private float memoryCleanTime = 300f;

    void OnDisable()
    {
        if (prefab2pool != null)
        {
            prefab2pool.Clear();
            prefab2pool = null;
        }
        if (instance2pool != null)
        {
            instance2pool.Clear();
            instance2pool = null;
        }
        // Clearing the static reference lets the Instance getter find or create a manager again
        // later.
        instance = null;
    }
    void OnDestroy()
    {
        prefab2pool = null;
        instance2pool = null;
        instance = null;
    }
    void OnApplicationQuit()
    {
      prefab2pool = null;
        instance2pool = null;
        instance = null;
    }

    /// <summary>
    /// Shorthand function that immediately creates (or reuses) a pooled object.
    /// </summary>
    public static GameObject CreatePooled(GameObject prefab, Vector3 position, Quaternion rotation)
    {
        return Instance.InternalCreate(prefab, position, rotation);
    }

    /// <summary>
    /// Shorthand function that destroys a pooled object.
    /// </summary>
    public static void DestroyPooled(GameObject obj)
    {
        Instance.InternalDestroy(obj);
    }

    public static void DestroyPooledCreep(GameObject obj)
    {
		// The creep is moved to (1000, 1000, 0) before recycling. It keeps this position only
		// until Instanciate sets a new one.
		obj.transform.position = new Vector3(1000f, 1000f, 0f);
		Instance.InternalDestroy(obj);
    }

    /// <summary>
    /// Shorthand function that destroys a pooled object after delay seconds.
    /// </summary>
    public static void DestroyPooled(GameObject obj, float delay)
    {
        // The coroutine runs on the manager, not on obj, so deactivating obj does not stop the
        // delayed destroy.
        Instance.StartCoroutine(Instance.InternalDestroy(obj, delay));
    }


    /// <summary>
    /// AddComponent in the Instance getter runs Awake during that call. The maps therefore exist
    /// before InternalCreate uses them.
    /// </summary>
    void Awake()
    {
        prefab2pool = new Dictionary<GameObject, ObjectPool>();
        instance2pool = new Dictionary<GameObject, ObjectPool>();
    }

    /// <summary>
    /// Creates a new pool encapsulated in a new GameObject.
    /// </summary>
    private ObjectPool CreatePool(GameObject prefab)
    {
        // Each prefab gets its own holder object; for example, a prefab "Spark" gets "Spark Pool".
        GameObject obj = new GameObject(prefab.name + " Pool");
        ObjectPool pool = obj.AddComponent<ObjectPool>();
        pool.Prefab = prefab;
        return pool;
    }

    /// <summary>
    /// The prefab asset is the key, so there is one pool per prefab. Every returned object, new or
    /// reused, is recorded against its pool, and InternalDestroy uses that record to recycle
    /// instead of destroy.
    /// </summary>
    private GameObject InternalCreate(GameObject prefab, Vector3 position, Quaternion rotation)
    {
        ObjectPool pool;

        // Find the parent object
        if (!prefab2pool.ContainsKey(prefab))
        {
            // The pool doesn't exist yet so we create it
            pool = CreatePool(prefab);
            // The holder sits under the manager, so recycled objects end up two levels below it.
            pool.gameObject.transform.parent = gameObject.transform;
            prefab2pool[prefab] = pool;
        }
        else
        {
            // Pool exists in the hashtable
            pool = prefab2pool[prefab];
        }

        // Instanciate a new objet using the pool
        GameObject obj = pool.Instanciate(position, rotation);

        // We join it to the pool in the database
        instance2pool[obj] = pool;

        return obj;
    }

    /// <summary>
    /// A pooled object can't excape the pooling pattern :-(
    /// 
    /// Object will be recycled if it takes part of a pool, otherwise
    /// we will destroy it. (log a warning in that case)
    /// </summary>
    private void InternalDestroy(GameObject obj)
    {
        // If the list contains the object we try to destroy, it is added back to the pool
        // otherwise it is destroyed
        if (instance2pool.ContainsKey(obj))
        {
            // Entries are never removed from instance2pool here. A recycled object stays
            // registered and is recognized again when it is next reused or destroyed.
            ObjectPool pool = instance2pool[obj];
            pool.Recycle(obj);
        }
        else
        {
            // Objects that were not made through CreatePooled are really destroyed, not pooled.
            Debug.LogWarning("Destroying non-pooled object " + obj.name);
            Destroy(obj);
        }
    }

    /// <summary>
    /// A pooled object can't excape the pooling pattern :-(
    /// </summary>
    private IEnumerator InternalDestroy(GameObject obj, float delay)
    {
        yield return new WaitForSeconds(delay);
        InternalDestroy(obj);
    }

    void FixedUpdate()
    {
        memoryCleanTime -= Time.fixedDeltaTime;
        // Unloading assets and a full garbage collection are both costly, so the timer spaces them
        // out.
        if (memoryCleanTime < 0)
        {
            //cleaning memory
            Resources.UnloadUnusedAssets();
            System.GC.Collect();
            memoryCleanTime = 300f;
        }
    }
}
