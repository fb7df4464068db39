/*
 * Picks up or uses the item named by the item string. Use switches on that name, updates Hero's
 * flags or orb count, drives GUIManager's timer, icon and UI-lowering calls, and usually destroys
 * the pickup. Dialog fades in scrDialog, sets FadeOutDialog's DialogTimer to 15 and hides
 * HotSpotDialog's end-dialog collider when one is set. A name matching no case does nothing.
 */
using UnityEngine;
using System.Collections.Generic;

public class HotSpotPickup : MonoBehaviour {

    public GameObject Orb;
    public GameObject Instructions;
    public GameObject Node;
    public GameObject Node2;
    public GameObject Node3;

    public GameObject TutorialWall;
    public GameObject WRWall;
    public GameObject scrDialog;
    public string item;
    public List<GameObject> InteractionNodes = new List<GameObject>();

    private static HotSpotPickup instance = null;
    
    public static HotSpotPickup Instance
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
    public void Use()
    {
        // The item string must match a case label exactly, including capitals and spaces.
        switch (item)
        {
            case "Newspaper piece":
                Hero.Instance.bNewspaper = true;
                GUIManager.Instance.GUITimer();
                GUIManager.Instance.FoundNewspaper();
                GUIManager.Instance.anim.SetBool("UIGoDown", true);
                Dialog();
                Destroy(gameObject);
            break;
            // Oil sets no Hero flag here, unlike the newspaper piece, which sets bNewspaper.
            case "Oil":
                GUIManager.Instance.GUITimer();
                GUIManager.Instance.OilIcon();
                GUIManager.Instance.anim.SetBool("UIGoDown", true);
                Dialog();
                Destroy(gameObject);
            break;
            case "Orb 1":
                // Each orb adds one to Hero.Orb and rewrites the counter text from that value, so
                // the text shows the running total, for example 2 after the second orb.
                Hero.Instance.Orb++;
                Hero.Instance.orbcounter.text = Hero.Instance.Orb.ToString();
                // Orb 1 removes its Instructions object and reveals the next Orb; Node2 is shown
                // only when Orb is assigned.
                Destroy(Instructions);
                Destroy(gameObject);
                if(Orb != null)
                {
                    Orb.SetActive(true);
                    if (Node2 != null)
                    {
                        Node2.SetActive(true);
                    }
                }
            break;
            case "Orb 2":
                Hero.Instance.Orb++;
                Hero.Instance.orbcounter.text = Hero.Instance.Orb.ToString();
                Destroy(gameObject);
                // The checks are nested, so each step needs all the earlier fields: Node3 is
                // hidden only if Orb, Instructions, Node and Node2 are all set.
                if (Orb != null)
                {
                    Orb.SetActive(true);
                    if (Instructions != null)
                    {
                        Instructions.SetActive(true);
                        if (Node != null)
                        {
                            Node.SetActive(false);
                            if (Node2 != null)
                            {
                                Node2.SetActive(false);
                                if (Node3 != null)
                                {
                                    Node3.SetActive(false);
                                }
                            }
                        }
                    }
                }
                break;
            case "Orb 3":
                Hero.Instance.Orb++;
                Hero.Instance.orbcounter.text = Hero.Instance.Orb.ToString();
                Destroy(gameObject);
                if (Node != null)
                {
                    Node.SetActive(true);
                }
                break;
            case "TutorialNode5":
                // TutorialNode5 swaps the tutorial wall for WRWall and, unlike the other cases,
                // keeps this object.
                TutorialWall.SetActive(false);
                WRWall.SetActive(true);
                break;

        }
    }

    public void Dialog()
    {
        GUIFade.FadeIn(scrDialog, 0.50f);
        FadeOutDialog.Instance.DialogTimer = 15f;
        if (HotSpotDialog.Instance.enddialogcollider != null)
        {
            HotSpotDialog.Instance.enddialogcollider.SetActive(false);
        }
    }
   

}
