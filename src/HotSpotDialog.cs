/*
 * Controls a scripted dialog panel that the hero closes by looking at it and clicking. EndDialog
 * fades the panel out and then either finishes, steps to NextDialog, or, at a cutscene's end,
 * swaps the images and, one second later through Invoke, the arrows. EndGameDialog, reached
 * through the static Instance, shows the closing newspaper once eight have been collected.
 */
using UnityEngine;
// this is the script for all the animated dialogs.
public class HotSpotDialog : MonoBehaviour {

	// script for initial jims apt to glass key dialog.
	public bool Triggered, Cutscene, StartJimsApt;
	public GameObject Dialog, enddialogcollider;
	public string item;
	public bool DisableDialog, End;
	public GameObject CutsceneImg, NextCutsceneImg, Arrow, NextArrow, NextDialog, AllNewspapersCollected;
	private static HotSpotDialog instance = null;
	public static HotSpotDialog Instance
	{
		get { return instance; }
	}
	// Use this for initialization
	void Awake () 
	{
		instance = this;
	}
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	public void EndDialog(){
		if (StartJimsApt == true) {
			NodeManager.Instance.EnableNodes();

			
		}
		if (Cutscene == false) {
			GUIFade.FadeOut (Dialog, 0.5f);
			// Triggered is read by HotSpotInteract's dnewspaper2 case to gate its second dialog.
			Triggered = true;
			if (enddialogcollider != null) {
				enddialogcollider.SetActive (false);
			}
		}

				if (Cutscene == true) {
						if (End == false) {
								GUIFade.FadeOut (Dialog, 0.5f);
								GUIFade.FadeIn (NextDialog, 1f);
						} else if (End == true) {
								
						if (Dialog != null) {
							GUIFade.FadeOut (Dialog, 0.5f);
						}
								if (CutsceneImg != null) {
										GUIFade.FadeOut (CutsceneImg, 1f);
								}
								if (NextCutsceneImg != null) {
										GUIFade.FadeIn (NextCutsceneImg, 1f);
								}
								if (NextDialog != null) {
										GUIFade.FadeIn (NextDialog, 1f);
								}
								// Invoke finds the method by its name string, so renaming
								// FadeInArrow would silently stop this call.
								Invoke ("FadeInArrow", 1.0f);
						}				
				}

	}

	public void FadeInArrow(){
		if (Arrow != null) {
			GUIFade.FadeOut (Arrow, 1f);
		}
		if (NextArrow != null) {
			GUIFade.FadeIn (NextArrow, 1f);
		}
	}
	public void EndGameDialog()
	{
		if (Hero.Instance.Newspapers == 8) {
			if (AllNewspapersCollected != null){
				GUIFade.FadeIn (AllNewspapersCollected, 1f);

			}
						// All three clues give altnewspaper, otherwise newnewspaper; blankpaper is
						// hidden either way.
						if (Hero.Instance.FoundGun && Hero.Instance.FoundLiquor && Hero.Instance.FoundMorgansMsg) {
								Hero.Instance.altnewspaper.SetActive (true);
								Hero.Instance.blankpaper.SetActive (false);
						}else {
						Hero.Instance.blankpaper.SetActive (false);
						Hero.Instance.newnewspaper.SetActive (true);

				}
				}

	}
}
