/*
 * Moves the player to Node with a fade. Move calls BGFadeIn and invokes DoMove one second later,
 * which sets the Hero's parent to Node's position and calls BGFadeOut. Both branches of Move do
 * the same thing, so Triggered has no effect on it.
 */
using UnityEngine;

public class HotSpotMoveToRoomInitial : MonoBehaviour {

    public Transform Node;



    public bool Triggered = true;

    


    private static HotSpotMoveToRoomInitial instance = null;

    public static HotSpotMoveToRoomInitial Instance
    {
        get { return instance; }
    }
    void Awake()
    {
        instance = this;
    }

    public void Move()
    {
      
        if(Triggered == true)
        {
            GUIManager.Instance.BGFadeIn();
            Invoke("DoMove", 1f);
        }
        else if (Triggered == false)
        {
            GUIManager.Instance.BGFadeIn();
            Invoke("DoMove", 1f);
        }
        
    }

    

    public void DoMove()
    {

        Hero.Instance.transform.parent.position = Node.position;
        GUIManager.Instance.BGFadeOut();
    }



}
