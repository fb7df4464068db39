/*
 * Handles the player using the ice hotspot. If Hero holds the ice-newspaper item, it shows the
 * second dialog, spawns smoke at the stove transform, activates the newspaper and has GUIManager
 * start its timer and turn that item off. Otherwise it shows the first dialog, if one is assigned.
 * Unlike the flame hotspot, it neither sets Triggered nor destroys itself, so it can be used
 * again.
 */
using UnityEngine;
using System.Collections.Generic;

public class HotSpotInteractIce : MonoBehaviour {

    public bool Triggered;
    public GameObject Smoke;
    public Transform stove;
    public GameObject newspaper;
    public GameObject scrDialog;
    public GameObject scrDialog2;
    public GameObject Stove;
    public string item;
    public List<GameObject> InteractionNodes = new List<GameObject>();

    private static HotSpotInteractIce instance = null;

    public static HotSpotInteractIce Instance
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

    public void Interact()
    {


        if (Hero.Instance.bIceNewspaper == true)
        {
            GUIFade.FadeIn(scrDialog2, 0.50f);
            Instantiate(Smoke, stove.position, Quaternion.Euler(270, 0, 0));
            newspaper.SetActive(true);
            GUIManager.Instance.GUITimer();
            GUIManager.Instance.IceNewspaperOff();
        }
        else if (Hero.Instance.bIceNewspaper == false && scrDialog != null)
        {
            GUIFade.FadeIn(scrDialog, 0.50f);
        }
    }
}
