using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fades a GUI object: the alpha of every Graphic on it and under it moves from where it is to the
/// target at a full fade per the given seconds. The fade runs in a GUIFade added to the object on
/// first use, and a new call replaces the running one.
/// </summary>
public class GUIFade : MonoBehaviour {

    float alpha, target, seconds;
    bool fading;

    /// <summary>
    /// Activates the object and brings its alpha up to 1.
    /// </summary>
    public static void FadeIn(GameObject go, float seconds)
    {
        go.SetActive(true);
        Fade(go, 1f, seconds);
    }

    /// <summary>
    /// Takes the alpha down to 0, then deactivates the object; an inactive object stays so.
    /// </summary>
    public static void FadeOut(GameObject go, float seconds)
    {
        if (go.activeSelf)
        {
            Fade(go, 0f, seconds);
        }
    }

    static void Fade(GameObject go, float target, float seconds)
    {
        GUIFade fade = go.GetComponent<GUIFade>();
        if (fade == null)
        {
            fade = go.AddComponent<GUIFade>();
        }
        Graphic[] graphics = go.GetComponentsInChildren<Graphic>();
        fade.alpha = graphics.Length > 0 ? graphics[0].color.a : 1f;
        fade.target = target;
        fade.seconds = seconds;
        fade.fading = true;
    }

    void Update()
    {
        if (!fading)
        {
            return;
        }
        float step = Time.deltaTime / seconds;
        alpha = alpha < target ? Mathf.Min(alpha + step, target) : Mathf.Max(alpha - step, target);
        foreach (Graphic g in gameObject.GetComponentsInChildren<Graphic>())
        {
            Color c = g.color;
            c.a = alpha;
            g.color = c;
        }
        if (alpha == target)
        {
            fading = false;
            if (target == 0f)
            {
                gameObject.SetActive(false);
            }
        }
    }
}
