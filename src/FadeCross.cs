using UnityEngine;

/// <summary>
/// Fades the "can't reach that from here" dialog out again once CrossTimer runs out.
/// </summary>
public class FadeCross : MonoBehaviour {

    public float CrossTimer;

    private static FadeCross instance = null;

    public static FadeCross Instance
    {
        get { return instance; }
    }

    void Awake()
    {
        instance = this;
    }

    void Update()
    {
        if (CrossTimer > 0f)
        {
            CrossTimer -= Time.deltaTime;
            if (CrossTimer <= 0f)
            {
                GUIFade.FadeOut(Hero.Instance.dialogcantreach, 0.3f);
            }
        }
    }
}
