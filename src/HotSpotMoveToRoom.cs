/*
 * Moves the player between rooms from a hotspot. Move reads the destination flags, calls BGFadeIn,
 * plays door and footstep effects and uses Invoke to schedule DoMove one second later. DoMove
 * places the Hero's parent at Node and calls BGFadeOut. DoMove2 adds one more fade step before
 * DoMove for the ToJimsApt route, and Restart reloads the first scene. Entering the ToBedroom room
 * requires Hero.bKey.
 */
using UnityEngine;

public class HotSpotMoveToRoom : MonoBehaviour {

    public  Transform Node;

    public bool ToJimsApt;
    public bool ToBedroom;
    public bool ToMainMenu;
    public bool EndRoom;
    public bool ToWhiteRoom;
    public bool TriggeredStage;


    public GameObject Footsteps;
    public GameObject Footsteps2;

    public GameObject scrdialog;

    public GameObject newspaper;

    public GameObject CutsceneWhiteRoomDoor;
    public GameObject LastCutsceneArrow;

    public GameObject Confirmation;
    public bool TriggeredKey;


    public AudioSource opendoor;

    private static HotSpotMoveToRoom instance = null;

    public static HotSpotMoveToRoom Instance
    {
        get { return instance; }
    }
    void Awake()
    {
        instance = this;
    }
    public void Move()
    {
        // ToWhiteRoom, EndRoom and ToMainMenu are checked with separate ifs, so a hotspot with
        // several of these flags set runs each block and can schedule DoMove more than once.
        if(ToWhiteRoom)
        {
            
            GUIManager.Instance.BGFadeIn();
            Hero.Instance.DisableToolTip();
            Invoke("DoMove", 1f);
        }
        if(EndRoom)
        {
          
            GUIManager.Instance.BGFadeIn();
            Hero.Instance.DisableToolTip();
            Invoke("DoMove", 1f);


            // The end cutscene objects appear right away, one second before DoMove runs.
            GUIManager.Instance.EndCutscene.SetActive(true);
            GUIManager.Instance.EndCutsceneDialog.SetActive(true);
            

        }
        if (ToMainMenu)
        {
         
            GUIManager.Instance.BGFadeIn();
            Hero.Instance.DisableToolTip();
            Invoke("Restart", 1f);
        }
        // ToJimsApt takes the longer route: DoMove2 runs at 1.5 s and DoMove 1 s after that, 2.5 s
        // in total. The else below covers hotspots with none of the four route flags set.
        if (ToJimsApt)
        {
            // Both branches do the same work, except that the first pass also disables every node
            // through NodeManager. TriggeredStage then stays true, so later passes leave the nodes
            // as they are.
            if (TriggeredStage == false)
            {
                if (Footsteps != null)
                {
                    Footsteps.SetActive(true);
                }

                NodeManager.Instance.DisableNodes();
                
                TriggeredStage = true;

                if(opendoor != null)
                {
                    opendoor.Play();
                }
                

                Invoke("DoMove2", 1.50f);
                Hero.Instance.DisableToolTip();
            }
            else if (TriggeredStage == true)
            {
                if (Footsteps != null)
                {
                    Footsteps.SetActive(true);
                }
                TriggeredStage = true;

                if (opendoor != null)
                {
                    opendoor.Play();
                }
                Invoke("DoMove2", 1.50f);
                Hero.Instance.DisableToolTip();
            }
           
        }
        else if (!ToWhiteRoom && !EndRoom && !ToMainMenu)
        {
            if (Footsteps != null)
            {
                Footsteps.SetActive(true);
            }
            if (Footsteps2 != null)
            {
                Footsteps2.SetActive(true);
            }
            // Without the key, scrdialog is faded in and Move returns before any fade, sound or
            // move. The footsteps above have already been switched on.
            if (ToBedroom == true)
            {
                if (Hero.Instance.bKey == false)
                {
                    GUIFade.FadeIn(scrdialog, 1f);
                    return;
                }
                else if (Hero.Instance.bKey == true)
                {
                    // TriggeredKey limits the key icon fade and GUI timer to the first entry made
                    // with the key.
                    if (TriggeredKey == false)
                    {
                        GUIManager.Instance.GUITimer();
                        GUIManager.Instance.KeyIconFade();
                        TriggeredKey = true;
                    }
                }
            } 
            
            GUIManager.Instance.BGFadeIn();

            if(opendoor != null)
            {
                opendoor.Play();
            }
           
            Hero.Instance.DisableToolTip();
            Invoke("DoMove", 1f);
        }
    }

    public void DoMove2()
    {
        
        GUIManager.Instance.BGFadeIn();
        Invoke("DoMove", 1f);
    }

    public void DoMove()
    {
      
        // Moves the Hero's parent rather than the Hero, so the Hero keeps its local offset within
        // it. Node must be assigned.
        Hero.Instance.transform.parent.position = Node.position;
        GUIManager.Instance.BGFadeOut();
        if (CutsceneWhiteRoomDoor != null)
        {
            CutsceneWhiteRoomDoor.SetActive(false);
        }
        if(LastCutsceneArrow != null)
        {
            LastCutsceneArrow.SetActive(false);
        }
        
    }

    public void Restart()
    {
        // LoadLevel(0) loads the first scene in the build list.
        Application.LoadLevel(0);
    }





}
