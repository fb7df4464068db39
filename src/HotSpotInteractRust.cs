/*
 * Handles the rust hotspot. If Hero holds the oil, it shows the second dialog, runs GUIManager's
 * newspaper, UI-lowering and oil-use calls, marks itself Triggered and destroys its object;
 * otherwise it shows the first dialog. The Triggered check and UseOil run after Destroy in the
 * same call, which works because Destroy waits until the end of the frame.
 */
using UnityEngine;

public class HotSpotInteractRust : MonoBehaviour {
    public bool Triggered;
    public GameObject scrDialog;
    public GameObject scrDialog2;
    public string item;
    public GameObject Window;

    private static HotSpotInteractRust instance = null;

    public static HotSpotInteractRust Instance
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
        if (Hero.Instance.bOil == true)
        {
            GUIFade.FadeIn(scrDialog2, 0.50f);
            GUIManager.Instance.GUITimer();
            GUIManager.Instance.FoundNewspaper();
            GUIManager.Instance.anim.SetBool("UIGoDown", true);
            Triggered = true;
            Destroy(gameObject);
            GUIManager.Instance.UseOil();

        }

        if (Triggered == false)
        {
            GUIFade.FadeIn(scrDialog, 0.50f);
        }
    }
}
