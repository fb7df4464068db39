/*
 * Holds the effects of walking between nodes, all on optional objects that are skipped when unset.
 * Move fades out the instructions, hides DisableNode and the tutorial walls, and shows
 * EnableWalls. EnableFootsteps hides every footprint through NodeManager, then fades in up to
 * three footstep objects over three seconds. Neither method moves the player.
 */
using UnityEngine;

public class HotSpotMovement : MonoBehaviour {

	public Transform Node;

    public GameObject Footsteps;
    public GameObject Footsteps2;
    public GameObject Footsteps3;

    public GameObject CurrentNodeFootstep;
    public GameObject CurrentNodeFootstep2;

    public GameObject DisableNode;
    public GameObject EnableWalls;
    public GameObject TutorialWalls;
    public GameObject Instructions;



    private static HotSpotMovement instance = null;

    public static HotSpotMovement Instance
    {
        get { return instance; }
    }


    void Awake()
    {
        instance = this;
    }

    public void Move()
    {

        if(Instructions != null)
        {
            GUIFade.FadeOut(Instructions, 1f);
        }
        

        if(DisableNode != null)
        {
            DisableNode.SetActive(false);
        }

        if (TutorialWalls != null)
        {
            TutorialWalls.SetActive(false);
        }

        if (EnableWalls != null)
        {
            EnableWalls.SetActive(true);
        }

        
    }
    
    public void EnableFootsteps()
    {
        // Clearing every footprint first leaves only this hotspot's footsteps visible.
        NodeManager.Instance.ResetFootprints();

        if (Footsteps != null)
        {
            GUIFade.FadeIn(Footsteps, 3f);
        }
        if (Footsteps2 != null)
        {
            GUIFade.FadeIn(Footsteps2, 3f);
        }
        if (Footsteps3 != null)
        {
            GUIFade.FadeIn(Footsteps3, 3f);
        }
        

    }
    

}
