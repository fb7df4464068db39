/*
 * Holds the scene's arrays of footprints, nodes and tutorial nodes and switches whole arrays on or
 * off through SetArrayActive. Awake stores this object as the static Instance that hotspots call.
 */
using UnityEngine;

public class NodeManager : MonoBehaviour {

    public GameObject[] Footprints;

    public GameObject[] Nodes;
    public GameObject currentposition;

    public GameObject[] TutorialNodes;

    private static NodeManager instance = null;

    public static NodeManager Instance
    {
        get { return instance; }
    }

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
    }


    void Update()
    {

    }


    /// <summary>
    /// A null array or null element throws; an empty array does nothing.
    /// </summary>
    public void SetArrayActive(GameObject[] objects, bool active)
    {
        for (int i = 0; i < objects.Length; i++)
        {
            objects[i].SetActive(active);
        }
    }

    public void ResetFootprints()
    {
        SetArrayActive(Footprints, false);
    }

    public void DisableNodes()
    {
        SetArrayActive(Nodes, false);
    }
    
    public void EnableNodes()
    {
        SetArrayActive(Nodes, true);
    }

    public void DisableTutorialNodes()
    {
        SetArrayActive(TutorialNodes, false);
    }
}
