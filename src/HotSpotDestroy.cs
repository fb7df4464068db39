using UnityEngine;

public class HotSpotDestroy : MonoBehaviour {
	
	public GameObject destructible;
	public GameObject node;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void Destroy()
    {
        // Inside this method, the one-argument call resolves to UnityEngine.Object.Destroy, not to
        // this method.
        Destroy(destructible);
        node.SetActive(true);
        print("Working?");
    }
}
