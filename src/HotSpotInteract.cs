/*
 * Holds a clickable hotspot whose Interact, called by Hero when the player is in reach and clicks,
 * branches on the item string to grant inventory icons, set clue flags on Hero, show dialogs or
 * drive the restart menu. Per-hotspot flags such as Triggered, ItemGet, TriggeredIce and
 * TriggeredWater make first clicks behave differently from later ones. Dialogs and Dialogs2 fade
 * in one of three dialog objects, set FadeOutDialog's timer to 15, and hide the registered
 * HotSpotDialog's end collider.
 */
using UnityEngine;
using System.Collections.Generic;

public class HotSpotInteract : MonoBehaviour {
	
	public bool Triggered, TriggeredIce, TriggeredWater;
	public GameObject scrDialog, scrDialog2, scrDialog3;
	public GameObject Confirmation;
	public string item;
	public bool ItemGet;
    /// <summary>
    /// Nodes from which Hero allows interaction; Hero compares each one with NodeManager's current
    /// position.
    /// </summary>
    public List<GameObject> InteractionNodes = new List<GameObject>();
	private static HotSpotInteract instance = null;
	public static HotSpotInteract Instance { get{ return instance;}}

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
	
	public	void Interact ()
	{
		// Toilet and Telephone play their sound and still go on to the switch below.
		if (gameObject.name.Equals("Toilet"))
		{
			GetComponent<AudioSource>().Play();
		}
		if (gameObject.name.Equals("Telephone"))
		{
			GetComponent<AudioSource>().Play();
		}
		switch (item) {



				case "dnewspaper":
					if (Triggered == false) {
					GUIManager.Instance.GUITimer ();
					GUIManager.Instance.FoundNewspaper ();
					GUIManager.Instance.anim.SetBool ("UIGoDown", true);
							GUIFade.FadeIn (scrDialog, 0.5f);
					FadeOutDialog.Instance.DialogTimer = 15f;
							Triggered = true;
						
					} else if (Triggered == true) {
						GUIFade.FadeIn (scrDialog2, 0.5f);
					FadeOutDialog.Instance.DialogTimer = 15f;
					print("working!");
					} 
						break;
				case "dnewspaper2":
						if (Triggered == false){
						GUIManager.Instance.GUITimer ();
						GUIManager.Instance.FoundNewspaper ();
						GUIManager.Instance.anim.SetBool ("UIGoDown", true);
							GUIFade.FadeIn (scrDialog, 0.5f);
					FadeOutDialog.Instance.DialogTimer = 15f;
					Triggered = true;
				}
						// On later clicks, depends on the last registered HotSpotDialog having closed,
						// not this hotspot's own state.
						else if (HotSpotDialog.Instance.Triggered == true) {
								GUIFade.FadeIn (scrDialog2, 0.5f);
					FadeOutDialog.Instance.DialogTimer = 15f;

						}
						break;
				case "demptywaterbottle": 
						//text stating you picked up something
						if (ItemGet == false) {
							Dialogs();
						GUIManager.Instance.GUITimer ();
								GUIManager.Instance.EmptyBottleIcon ();
						GUIManager.Instance.anim.SetBool ("UIGoDown", true);
								ItemGet = true;
						} else if (ItemGet == true) {		
						Dialogs();
						}
					
					break;
			
				case "dwaterbottle": 
				// Without the empty bottle, the player gets scrDialog3; with it, the first click
				// grants the water bottle once, guarded by TriggeredWater.
				if (Hero.Instance.bemptybottle == false) {
					Dialogs2();
				}
				if (Hero.Instance.bemptybottle == true && TriggeredWater == false) {		
						GUIManager.Instance.GUITimer ();
						GUIManager.Instance.WaterBottleIcon ();
						GUIManager.Instance.anim.SetBool ("UIGoDown", true);
						TriggeredWater = true;
						GUIFade.FadeIn (scrDialog, 0.5f);
						FadeOutDialog.Instance.DialogTimer = 15f;
						Triggered = true;
						} else if (Triggered == true) {
						GUIFade.FadeIn (scrDialog2, 0.5f);
						FadeOutDialog.Instance.DialogTimer = 15f;
					}

					break;

		
			case "dkey":
					// The ItemGet check comes before the grant, so the first click runs Dialogs
					// once, not twice.
					if (ItemGet == true){
						Dialogs();
						
				}
					if (ItemGet == false) {
						// bKey is what lets Hero.MoveToRoom place the hero at a bedroom node.
						Hero.Instance.bKey = true;
						GUIManager.Instance.GUITimer();
						GUIManager.Instance.KeyIcon();
						GUIManager.Instance.anim.SetBool("UIGoDown", true);
						Dialogs();
						ItemGet = true;
				}
					break;
			
			case "dbedsheet":
				// if you have bedsheet
				// end game script
				Dialogs();
				GUIManager.Instance.Bedsheet();
				break;
			case "dtrigbathroom":
				Dialogs();
				GUIManager.Instance.BathroomTrig();
				// trigger a comment to notice the bathroom
				break;
			
			
			// Dialogs runs on every click, but the ice newspaper icon is granted only once.
			case "dicenewspaper": // Ice
				Dialogs();
				

				if (TriggeredIce == false){
					GUIManager.Instance.GUITimer();
					GUIManager.Instance.IceNewspaperIcon();
					GUIManager.Instance.anim.SetBool("UIGoDown", true);
					TriggeredIce = true;
				}
				break;
			
			
			case "doil":
				Dialogs();
				GUIManager.Instance.OilIcon();

				break;
		case "dgun":
				Dialogs();
			Hero.Instance.FoundGun = true;
				break;
		case "dmorganmsg":
			Hero.Instance.FoundMorgansMsg = true;
				Dialogs();
				break;
		case "dliquor":
				Dialogs();
			Hero.Instance.FoundLiquor = true;
				break;
			// Fades in the background and hides the tooltip, then reloads scene index 0 one second
			// later through Invoke.
			case "Yes":	
				GUIManager.Instance.BGFadeIn ();
				Hero.Instance.DisableToolTip ();
				Invoke("Restart", 1f);
				break;
			case "No":
				// GUI look at the menu
				
				if (Confirmation != null){
					GUIFade.FadeOut(Confirmation, 1f);
				}
				break;
			case "rettomain":
				GUIFade.FadeIn(Confirmation, 1f);
				break;
			default:
				Dialogs();
				break;
		}
	}

	/// <summary>
	/// The first call shows scrDialog and sets Triggered; every later call shows scrDialog2.
	/// </summary>
	public void Dialogs(){
		if (Triggered == false) {
			GUIFade.FadeIn (scrDialog, 0.5f);
			FadeOutDialog.Instance.DialogTimer = 15f;
			// Assumes a registered HotSpotDialog; one without an enddialogcollider is skipped.
			if (HotSpotDialog.Instance.enddialogcollider != null) {
				HotSpotDialog.Instance.enddialogcollider.SetActive (false);
			}
			Triggered = true;
		} else if (Triggered == true) {
			GUIFade.FadeIn (scrDialog2, 0.5f);
			FadeOutDialog.Instance.DialogTimer = 15f;
			if (HotSpotDialog.Instance.enddialogcollider != null) {
				HotSpotDialog.Instance.enddialogcollider.SetActive (false);
			}

		}

	}
	public void Dialogs2(){

		GUIFade.FadeIn (scrDialog3, 0.5f);
		FadeOutDialog.Instance.DialogTimer = 15f;
		if (HotSpotDialog.Instance.enddialogcollider != null) {
			HotSpotDialog.Instance.enddialogcollider.SetActive (false);
		}

	
	}
	public void Restart(){
		Application.LoadLevel (0);
	}
}
