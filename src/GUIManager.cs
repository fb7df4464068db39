using UnityEngine;

/// <summary>
/// The GUI: the black background, the inventory bar with its icons, the newspaper counter and the
/// GUI objects that the hotspots call up. The inventory flags it sets live on the Hero.
/// </summary>
public class GUIManager : MonoBehaviour {

    public GameObject BGFade;
    public Animator anim;
    public GameObject EndCutscene, EndCutsceneDialog;
    public GameObject emptybottleicon, waterbottleicon, keyicon, icenewspapericon, oilicon;
    public GameObject bedsheet, bathroomcomment;
    /// <summary>
    /// Seconds the inventory bar stays down after an item; UITimer counts them down.
    /// </summary>
    public float UIDownTime = 5f;
    public float UITimer;

    private static GUIManager instance = null;

    public static GUIManager Instance
    {
        get { return instance; }
    }

    void Awake()
    {
        instance = this;
    }

    void Update()
    {
        if (UITimer > 0f)
        {
            UITimer -= Time.deltaTime;
            if (UITimer <= 0f)
            {
                anim.SetBool("UIGoDown", false);
            }
        }
    }

    public void BGFadeIn()
    {
        GUIFade.FadeIn(BGFade, 1f);
    }

    public void BGFadeOut()
    {
        GUIFade.FadeOut(BGFade, 1f);
    }

    /// <summary>
    /// Callers drop the inventory bar (UIGoDown) after this; it comes back up when the timer runs out.
    /// </summary>
    public void GUITimer()
    {
        UITimer = UIDownTime;
    }

    public void FoundNewspaper()
    {
        Hero.Instance.Newspapers++;
        Hero.Instance.counterTemp.text = Hero.Instance.Newspapers.ToString();
    }

    public void EmptyBottleIcon()
    {
        Hero.Instance.bemptybottle = true;
        GUIFade.FadeIn(emptybottleicon, 1f);
    }

    public void WaterBottleIcon()
    {
        Hero.Instance.bemptybottle = false;
        Hero.Instance.bWaterBottle = true;
        GUIFade.FadeOut(emptybottleicon, 1f);
        GUIFade.FadeIn(waterbottleicon, 1f);
    }

    public void UsedWaterBottle()
    {
        Hero.Instance.bWaterBottle = false;
        GUIFade.FadeOut(waterbottleicon, 1f);
    }

    public void KeyIcon()
    {
        GUIFade.FadeIn(keyicon, 1f);
    }

    public void KeyIconFade()
    {
        GUIFade.FadeOut(keyicon, 1f);
    }

    public void IceNewspaperIcon()
    {
        Hero.Instance.bIceNewspaper = true;
        GUIFade.FadeIn(icenewspapericon, 1f);
    }

    public void IceNewspaperOff()
    {
        Hero.Instance.bIceNewspaper = false;
        GUIFade.FadeOut(icenewspapericon, 1f);
    }

    public void OilIcon()
    {
        Hero.Instance.bOil = true;
        GUIFade.FadeIn(oilicon, 1f);
    }

    public void UseOil()
    {
        Hero.Instance.bOil = false;
        GUIFade.FadeOut(oilicon, 1f);
    }

    public void Bedsheet()
    {
        GUIFade.FadeIn(bedsheet, 1f);
    }

    /// <summary>
    /// The comment that points the player to the bathroom.
    /// </summary>
    public void BathroomTrig()
    {
        GUIFade.FadeIn(bathroomcomment, 1f);
    }

    /// <summary>
    /// Called every resting frame while the hero holds 3 orbs.
    /// </summary>
    public void UnlockWhiteRoom()
    {
        Hero.Instance.returntowhiteroom.SetActive(true);
        Hero.Instance.WhiteRoomNode.SetActive(true);
    }
}
