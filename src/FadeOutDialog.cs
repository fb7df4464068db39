using UnityEngine;

/// <summary>
/// Sits on the object that holds the dialogs; once DialogTimer runs out, every dialog showing
/// under it fades out.
/// </summary>
public class FadeOutDialog : MonoBehaviour {

    public float DialogTimer;

    private static FadeOutDialog instance = null;

    public static FadeOutDialog Instance
    {
        get { return instance; }
    }

    void Awake()
    {
        instance = this;
    }

    void Update()
    {
        if (DialogTimer > 0f)
        {
            DialogTimer -= Time.deltaTime;
            if (DialogTimer <= 0f)
            {
                foreach (Transform dialog in transform)
                {
                    GUIFade.FadeOut(dialog.gameObject, 0.5f);
                }
            }
        }
    }
}
