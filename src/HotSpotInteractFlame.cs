/*
 * Handles the player using a flame hotspot. If Hero holds the water bottle, it shows the second
 * dialog, spawns smoke, destroys the flame and reports the bottle's use to GUIManager; otherwise
 * it shows the first dialog. Awake overwrites the static instance, so with several flames in a
 * scene Instance points at whichever one woke last.
 */
using UnityEngine;
using System.Collections.Generic;

public class HotSpotInteractFlame : MonoBehaviour {

    public bool Triggered;
    public GameObject Smoke;
    public GameObject scrDialog;
    public GameObject scrDialog2;
    public GameObject Flame;
    public string item;
    public List<GameObject> InteractionNodes = new List<GameObject>();

    private static HotSpotInteractFlame instance = null;

    public static HotSpotInteractFlame Instance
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
        if (Hero.Instance.bWaterBottle == true)
        {
            if (gameObject.name.Equals("Flame"))
            {
                // Played from an object of its own, since this one is destroyed below.
                AudioSource.PlayClipAtPoint(GetComponent<AudioSource>().clip, transform.position);
            }

            GUIFade.FadeIn(scrDialog2, 0.50f);
            Instantiate(Smoke, transform.position, Quaternion.Euler(270, 0, 0));
            Triggered = true;
            Destroy(gameObject);
            GUIManager.Instance.GUITimer();
            GUIManager.Instance.UsedWaterBottle();
            GUIManager.Instance.anim.SetBool("UIGoDown", true);
        }

        // Triggered only becomes true in the bottle branch, so this shows the first dialog only
        // when that branch did not run. Destroy waits until the end of the frame, so this check
        // still runs.
        if (Triggered == false)
        {
            GUIFade.FadeIn(scrDialog, 0.50f);
        }
    }
}
