/*
 * Drives a first-person hero that looks around with the right mouse button or the arrow keys,
 * walks between hotspot nodes and uses whatever hotspot its forward ray hits. Each frame, Update
 * rotates the view. UpdateMovement then either slides the parent transform toward a chosen hotspot
 * or, at rest, casts a ray and passes the hit to one handler per hotspot component type. The
 * handlers share lasthit, startcolor and the tooltip: the previous highlight is reset each frame,
 * then the current target turns yellow when reachable from NodeManager's current node and red when
 * not.
 */
using UnityEngine;
using System.Collections.Generic;

public class Hero : MonoBehaviour
{
	#region Variables
	/// <summary>
	/// Inventory flags, set by GUIManager and the hotspots that hand the items out.
	/// </summary>
	public bool bNewspaper, bemptybottle, bWaterBottle, bKey, bIceNewspaper, bOil;
	/// <summary>
	/// TriggeredEnd2 makes ReturnToWhiteRoom fire the end-game dialog only once.
	/// </summary>
	public bool HitTarget, TriggeredEnd, TriggeredEnd2;
	/// <summary>
	/// TriggeredInstructions is shared by Movement, which sets it, and DoHotSpotPickup, which
	/// clears it, so their instruction panels take turns.
	/// </summary>
	public bool TriggeredInstructions, TriggeredInstructions2;
	/// <summary>
	/// Set by the gun, message and liquor interactions; HotSpotDialog.EndGameDialog shows
	/// altnewspaper only when all three are true.
	/// </summary>
	public bool FoundGun, FoundMorgansMsg, FoundLiquor;

	public GameObject blankpaper, newnewspaper, altnewspaper;
	public AudioSource footstepsound;
	public UnityEngine.UI.Text counterTemp;
	/// <summary>
	/// Compared with exactly 8 by ReturnToWhiteRoom and HotSpotDialog.EndGameDialog to trigger the
	/// ending.
	/// </summary>
	public int Newspapers = 0;
	public UnityEngine.UI.Text orbcounter;
	/// <summary>
	/// While this is exactly 3, OpenWhiteRoom asks GUIManager to unlock the white room on every
	/// resting frame.
	/// </summary>
	public int Orb = 0;
	public GameObject dialogcantreach;
	public GameObject returntowhiteroom, WhiteRoomNode;
	/// <summary>
	/// Object whose tint was last changed; DisableToolTip restores it to startcolor at the start of
	/// the next raycast, so only the current target stays highlighted.
	/// </summary>
	public GameObject lasthit = null;
	public Color startcolor;

	/// <summary>
	/// Maximum reach of the interaction ray in world units; hotspots farther away are ignored.
	/// </summary>
	public float RaycastDistance = 5.0f;
	/// <summary>
	/// Travel speed in units per second, so a move lasts journeyLength / speed seconds.
	/// </summary>
	public float speed = 1.0f;
	float startTime;
	float journeyLength;
	public Vector3 currentDestination;
	float distCovered;
	public float stagecompletetimer = 5f;
	/// <summary>
	/// Degrees per second that the arrow keys turn the parent.
	/// </summary>
	public float rotatespeed = 5f;
	
	public GameObject tooltip;
	public UnityEngine.UI.Text ToolTip;
	/// <summary>
	/// Start point of the current move and the origin of the Lerp in UpdateMovement.
	/// </summary>
	public Vector3 PreviousHotspot;
	public MovementStateType movestate;
	public AudioClip sfxEnterRoom;
	
	protected Vector2 vLastMousePos;
	#endregion
	
	#region Inner Types
	/// <summary>
	/// The movement state type.
	/// </summary>
	public enum MovementStateType
	{
		Resting,
		Moving,
		/// <summary>
		/// While in this state, UpdateMovement neither moves nor raycasts, so no hotspot can be
		/// used.
		/// </summary>
		WaitingForNarration
	}
	#endregion
	
	#region Singleton	
	
	// let's singleton'ize this controller
	private static Hero instance = null;
	
	/// <summary>
	/// Gets the instance of the hero.
	/// </summary>
	/// <value>The instance.</value>
	public static Hero Instance { 
		get {
			return instance;
		}
	}
	
	#endregion
	
	#region Events
	
	/// <summary>
	/// Awake this instance.
	/// </summary>
	private void Awake()
	{
		// Each Awake overwrites the static, so if there are several heroes, the last one to wake
		// is the one other scripts reach.
		instance = this;
	}


	/// <summary>
	/// Start this instance.
	/// </summary>
	private void Start ()
	{
		// Stops the device display from dimming or sleeping while the game runs.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
		GUIFade.FadeOut (GUIManager.Instance.BGFade, 1f);
	}


	private void Update()
	{
		UpdateMouseButtonRotate();
		FreezeZRotation();
		UpdateMovement();
		// Arrow keys yaw the parent rather than this transform, so the body turns while mouse look
		// stays on the child; deltaTime makes the turn rotatespeed degrees per second at any frame
		// rate.
		if (Input.GetKey (KeyCode.RightArrow)) {
			transform.parent.Rotate (new Vector3 (0f, rotatespeed * Time.deltaTime, 0f));
		}
		if (Input.GetKey (KeyCode.LeftArrow)) {
			transform.parent.Rotate (new Vector3 (0f, -rotatespeed * Time.deltaTime, 0f));
		}
    }
      
	/// <summary>
	/// Updates the movement.
	/// </summary>
	protected void UpdateMovement()
	{
		UpdateMouseButtonRotate();
		
		// Resting is the only state that raycasts, so hotspots can be used only when the hero is
		// not walking.
		switch( movestate )
		{
		case MovementStateType.Resting:
			UpdateRaycast();
			FreezeZRotation();
			OpenWhiteRoom();
			break;
		case MovementStateType.Moving:
			// Progress is time-based: with journeyLength 4 and speed 1, fracJourney is 0.5 after 2
			// s and the parent sits halfway; from 4 s on it is at least 1.
			distCovered = (Time.time - startTime) * speed;
			float fracJourney = distCovered / journeyLength;
			// Vector3.Lerp clamps its fraction to 1, so a frame that overshoots still lands
			// exactly on currentDestination before the state flips to Resting.
			transform.parent.position = Vector3.Lerp (PreviousHotspot, currentDestination, fracJourney);
			if (fracJourney >= 1f)
			{
				movestate = MovementStateType.Resting;
			}
			
			break;
		case MovementStateType.WaitingForNarration:
			break;
		}
		
	}
	
	protected void UpdateRaycast()
	{
				
		// we can only interact with stuff when we are at rest
		
		Debug.DrawRay(
			transform.position,
			transform.forward,
			Color.magenta
				);
		RaycastHit hitInfo;
		
		if (Physics.Raycast(transform.position, transform.forward, out hitInfo, RaycastDistance))
				{
			// All hotspot types are fetched up front; the else-if chain below picks the first
			// non-null one in this fixed order, so an object with two types is handled only as the
			// earlier one.
			HotSpotMovement hotspotMove = hitInfo.collider.gameObject.GetComponent <HotSpotMovement>();
			HotSpotMoveToRoom hotspotMoveToRoom = hitInfo.collider.gameObject.GetComponent <HotSpotMoveToRoom>();
			HotSpotMoveToRoomInitial hotspotMoveToRoomInitial = hitInfo.collider.gameObject.GetComponent <HotSpotMoveToRoomInitial>();
			HotSpotInteract hotspotInteract = hitInfo.collider.gameObject.GetComponent <HotSpotInteract>();
			HotSpotInteractFlame hotspotInteractFlame = hitInfo.collider.gameObject.GetComponent <HotSpotInteractFlame>();
			HotSpotInteractIce hotspotInteractIce = hitInfo.collider.gameObject.GetComponent <HotSpotInteractIce>();
			HotSpotInteractRust hotspotInteractRust = hitInfo.collider.gameObject.GetComponent <HotSpotInteractRust>();
			HotSpotExit hotspotexit = hitInfo.collider.gameObject.GetComponent <HotSpotExit>();
			HotSpotDialog hotspotDialog = hitInfo.collider.gameObject.GetComponent <HotSpotDialog>();
			
			// this is so that the last item you looked at will change back to its starting color.
			if(lasthit != null)
				{
					// Resets the previous target's color and hides the tooltip before the handler
					// reapplies them, so moving the gaze clears the old highlight.
					DisableToolTip();
				}
			if (hotspotMove != null) {
				Movement (hotspotMove, hitInfo);
			} else if (hotspotMoveToRoom != null) {
				MoveToRoom (hotspotMoveToRoom, hitInfo);
			} else if (hotspotMoveToRoomInitial != null) {
				MoveToRoomInitial (hotspotMoveToRoomInitial, hitInfo);
			} else if (hotspotInteract != null) {
				Interact (hotspotInteract, hitInfo);
			} else if (hotspotInteractFlame != null) {
				InteractFlame (hotspotInteractFlame, hitInfo);
			} else if (hotspotInteractIce != null) {
				InteractIce (hotspotInteractIce, hitInfo);
			} else if (hotspotInteractRust != null) {
				InteractRust (hotspotInteractRust, hitInfo);
			} else if (hotspotexit != null) {
				Exit (hotspotexit, hitInfo);
			} else if (hotspotDialog != null) {
				Dialog (hotspotDialog, hitInfo);
			} else {
				
				// Pickups are looked up only when none of the other hotspot types are present.
				HotSpotPickup hotspotpickup = hitInfo.collider.gameObject.GetComponent <HotSpotPickup>();
				if (hotspotpickup != null) {
					DoHotSpotPickup (hotspotpickup, hitInfo);
				}
			
			}
		}
    }
    // ChangesColorBack
    public void DisableToolTip()
    {
        // ChangeColorsTo also recolors children, so grouped objects return to startcolor together.
        if (lasthit != null)
            ChangeColorsTo(lasthit, startcolor);
        tooltip.SetActive(false);
    }
    // Hotspot Dialog
    void Dialog(HotSpotDialog htd, RaycastHit hitInfo)
    {
        // Runs every frame the dialog object is looked at: it keeps enddialogcollider active, then
        // closes the dialog on Fire1 or, with DisableDialog set, as soon as it is seen.
        if (htd != null)
        {
            if (htd.enddialogcollider != null)
            {
                htd.enddialogcollider.SetActive(true);

            }
            if (!htd.DisableDialog)
            {
                if (Input.GetButtonDown("Fire1"))
                {
                    htd.EndDialog();
                    htd.EndGameDialog();
                }
            }
            else
            {
                htd.EndDialog();
                htd.EndGameDialog();
            }
        }
        
    }
         // Exit Game
	void Exit(HotSpotExit hte, RaycastHit HitInfo)
		{
		if (hte != null) {
			// this is so only the most current hit obj changes its color
			if(lasthit != null && lasthit.Equals(hte) == false)
			{
				lasthit.GetComponent<MeshRenderer>().materials[0].color = startcolor;
				tooltip.SetActive(true);
				ToolTip.text = HitInfo.collider.gameObject.name;
			}
			// Storing the game object lets the next frame's DisableToolTip restore its color.
			lasthit = hte.gameObject;
			hte.gameObject.GetComponent<MeshRenderer>().materials[0].color = Color.yellow;
			if (Input.GetButtonDown("Fire1")){
				
				Application.Quit();
				}
		}
		}

    void InteractRust(HotSpotInteractRust htr, RaycastHit HitInfo)
    {
        if (htr != null)
        {
            // this is so only the most current hit obj changes its color
            if (lasthit != null && lasthit.Equals(htr) == false)
            {
                htr.Window.GetComponent<MeshRenderer>().materials[0].color = startcolor;
                tooltip.SetActive(true);
                ToolTip.text = HitInfo.collider.gameObject.name;
            }
            // Both the highlight and the later restore target the Window object rather than the
            // hit collider.
            lasthit = htr.Window;
            htr.Window.GetComponent<MeshRenderer>().materials[0].color = Color.yellow;
            if (Input.GetButtonDown("Fire1"))
            {
                htr.Interact();
                DisableToolTip();
            }
        }
    }
    void InteractIce(HotSpotInteractIce hsii, RaycastHit HitInfo)
    {
        bool canReach = false;
        // Reachability rule used by every reach-checked handler: NodeManager's current node must
        // be in the hotspot's InteractionNodes, and an empty list makes the hotspot unreachable.
        List<GameObject> neighbours = hsii.InteractionNodes;
        lasthit = hsii.Stove;
        if (hsii != null)
        {
            foreach (GameObject g in neighbours)
            {
                if (g == NodeManager.Instance.currentposition)
                {
                    canReach = true;
                }
            }
            if (canReach == true)
            {
                if (lasthit != null && lasthit.Equals(hsii) == false)
                {
                    hsii.Stove.GetComponent<MeshRenderer>().materials[0].color = startcolor;
                    tooltip.SetActive(true);
                    ToolTip.text = HitInfo.collider.gameObject.name;
                }
                hsii.Stove.GetComponent<MeshRenderer>().materials[0].color = Color.yellow;
                if (Input.GetButtonDown("Fire1"))
                {
                    hsii.Interact();
                    DisableToolTip();
                }
            }
            else
            {
                // Out of reach: the object is tinted red, and Fire1 fades in dialogcantreach and
                // sets FadeCross.CrossTimer to 0.5 instead of interacting.
                hsii.Stove.GetComponent<MeshRenderer>().materials[0].color = Color.red;
                tooltip.SetActive(true);
                ToolTip.text = HitInfo.collider.gameObject.name;
                if (Input.GetButtonDown("Fire1"))
                {
                    GUIFade.FadeIn(dialogcantreach, 0.3f);
                    FadeCross.Instance.CrossTimer = .5f;
                    DisableToolTip();
                    
                }
            }
        }
    }      
	void InteractFlame(HotSpotInteractFlame htf, RaycastHit HitInfo)
	{
		bool canReach = false;
		List<GameObject> neighbours = htf.InteractionNodes;
		// Uses the same reach test but tints htf.Flame; unlike the other reachable handlers, it
		// leaves the tooltip showing after Interact.
		lasthit = htf.Flame;
		if (htf != null) {
			foreach (GameObject g in neighbours) {
				if (g == NodeManager.Instance.currentposition) {
					canReach = true;		
				} 
			}
			if (canReach == true) {
				if (lasthit != null && lasthit.Equals(htf) == false) {
					htf.Flame.GetComponent<MeshRenderer>().materials[0].color = startcolor;
					tooltip.SetActive(true);
					ToolTip.text = HitInfo.collider.gameObject.name;
				}
				htf.Flame.GetComponent<MeshRenderer>().materials[0].color = Color.yellow;
				if (Input.GetButtonDown("Fire1")) {
					htf.Interact();
				}
			}
			else 
			{
				htf.Flame.GetComponent<MeshRenderer>().materials[0].color = Color.red;
				tooltip.SetActive(true);
				ToolTip.text = HitInfo.collider.gameObject.name;
				if (Input.GetButtonDown("Fire1")) {
					GUIFade.FadeIn(dialogcantreach, 0.3f);
				FadeCross.Instance.CrossTimer = .5f;
					DisableToolTip();
				}
			}
		}
	}
	// use interact script
	void Interact (HotSpotInteract hsi, RaycastHit HitInfo)
		{
		bool canReach = false;
		List<GameObject> neighbours = hsi.InteractionNodes;
		lasthit = hsi.gameObject;
		if (hsi != null) {
				foreach (GameObject g in neighbours) {
						if (g == NodeManager.Instance.currentposition) {
								canReach = true;		
						} 
				}
				if (canReach == true) {
						if (lasthit != null && lasthit.Equals(hsi) == false) {
							ChangeColorsTo(lasthit, startcolor);
							tooltip.SetActive(true);
							ToolTip.text = HitInfo.collider.gameObject.name;
						}

				// if interact object does not equal hero
				if(!hsi.gameObject.Equals(gameObject))
				    ChangeColorsTo(hsi.gameObject, Color.yellow);
				// Interact Dialog
				if (Input.GetButtonDown("Fire1")) {
					hsi.Interact();
					DisableToolTip();
						}
				}
				else {
				// Reddens the whole hierarchy through ChangeColorsTo, whereas the ice, flame and
				// pickup handlers tint only one renderer.
				ChangeColorsTo(lasthit, Color.red);
						tooltip.SetActive(true);
						ToolTip.text = HitInfo.collider.gameObject.name;
					if (Input.GetButtonDown("Fire1")) {
					GUIFade.FadeIn(dialogcantreach, 0.3f);
					FadeCross.Instance.CrossTimer = .5f;
					DisableToolTip();
				}
				}
		}
		}

     // changes one gameobject color to another
    public static void ChangeColorsTo(GameObject go, Color myColor)
    {
        // The root must carry a MeshRenderer; GetComponentsInChildren also returns that root
        // renderer, so the first material of the root and of every descendant ends up with the
        // color.
        go.GetComponent<MeshRenderer>().materials[0].color = myColor;

        MeshRenderer[] renderers = go.GetComponentsInChildren<MeshRenderer>();

        foreach (MeshRenderer r in renderers)
        {
            r.materials[0].color = myColor;
        }

    }

    //  Move to Main Room
    void MoveToRoomInitial(HotSpotMoveToRoomInitial htmri, RaycastHit HitInfo)
    {
        if (htmri != null)
        {
            // Neither highlights nor checks reach; only the click matters.
            if (Input.GetButtonDown("Fire1"))
            {
                htmri.Move();
                DisableToolTip();
            }
        }
    }
    // Move to Room Script
    void MoveToRoom(HotSpotMoveToRoom hsmr, RaycastHit HitInfo)
    {
        if (hsmr != null)
        {
            // this is so only the most current hit obj changes its color
            if (lasthit != null && lasthit.Equals(hsmr) == false)
            {
                ChangeColorsTo(lasthit, startcolor);
                tooltip.SetActive(true);
                ToolTip.text = HitInfo.collider.gameObject.name;
            }
            lasthit = hsmr.gameObject;
            hsmr.gameObject.GetComponent<MeshRenderer>().materials[0].color = Color.yellow;

            if (Input.GetButtonDown("Fire1"))
            {
                // The door sound plays only for hotspots tagged Door whose AudioSource is idle, so
                // repeated clicks don't stack the clip.
                if (hsmr.tag.Equals("Door"))
                {
                    if (hsmr.GetComponent<AudioSource>().isPlaying == false)
                    {
                        hsmr.GetComponent<AudioSource>().PlayOneShot(sfxEnterRoom);
                    }
                }
                hsmr.Move();
                DisableToolTip();

                // this is to create the path system!
                // A locked bedroom door leaves the hero where he is.
                if (!hsmr.ToBedroom || bKey)
                {
                    // The new node becomes the reference for every later reach test.
                    NodeManager.Instance.currentposition = hsmr.Node.gameObject;
                }
            }
        }
    }
	void DoHotSpotPickup (HotSpotPickup hsp, RaycastHit HitInfo)
		{
		bool canReach = false;
		List<GameObject> neighbours = hsp.InteractionNodes;
		lasthit = hsp.gameObject;
		if (hsp != null) {
			foreach (GameObject g in neighbours) {
				if (g == NodeManager.Instance.currentposition) {
					canReach = true;		
				} 
			}
			if (canReach == true) {
				if (lasthit != null && lasthit.Equals(hsp) == false) {
					ChangeColorsTo(lasthit, startcolor);
					tooltip.SetActive(true); 
					ToolTip.text = HitInfo.collider.gameObject.name;
				}

				// if interact object does not equal hero
				if (!hsp.gameObject.Equals(gameObject))
					ChangeColorsTo(hsp.gameObject, Color.yellow);
				// Interact Dialog
				if (Input.GetButtonDown("Fire1")) {
					// Stores the hit object's scene name in hsp.item just before Use, so the
					// picked object is identified by that name.
					hsp.item = HitInfo.collider.gameObject.name;
					hsp.Use();
					
					DisableToolTip();
					// After every pickup, checks whether Newspapers has reached 8.
					ReturnToWhiteRoom();
					}
				if (hsp.Instructions != null) {
					// Shows this pickup's instructions only when Movement has set the shared flag,
					// then clears it.
					if (TriggeredInstructions) {
						GUIFade.FadeIn(hsp.Instructions, 1f);
						TriggeredInstructions = false;
							} 
						if (TriggeredInstructions) {
							return;
						}
				}
			}
			else 
			{
				hsp.gameObject.GetComponent<MeshRenderer>().materials[0].color = Color.red;
				tooltip.SetActive(true);
				ToolTip.text = HitInfo.collider.gameObject.name;
				if (Input.GetButtonDown("Fire1")) {
					GUIFade.FadeIn(dialogcantreach, 0.3f);
					FadeCross.Instance.CrossTimer = .5f;
					DisableToolTip();
				}
			}
				}
		}
	void Movement (HotSpotMovement hsm, RaycastHit HitInfo)
		{
		if (hsm != null) {
			if (Input.GetButtonDown ("Fire1")) {
						footstepsound.Play ();
						// Start point, length and start time are recorded before switching to
						// Moving, because UpdateMovement computes each frame's position from
						// exactly these values.
						PreviousHotspot = transform.parent.position;
						journeyLength = Vector3.Distance (transform.parent.position, hsm.gameObject.transform.position);
						movestate = MovementStateType.Moving;
						currentDestination = hsm.gameObject.transform.position;
						// The node is updated at click time, so reach tests use the destination
						// even while the hero is still walking.
						NodeManager.Instance.currentposition = hsm.gameObject;

						distCovered = 0;
						startTime = Time.time;
						hsm.EnableFootsteps ();
						hsm.Move ();
				}
			if (hsm.Instructions != null) {
				// Shows the instructions only while the shared flag is clear, then sets it, so
				// they appear once until a pickup clears the flag.
				if (TriggeredInstructions == false) {
					GUIFade.FadeIn (hsm.Instructions, 1f);
					TriggeredInstructions = true;
				} 
				if (TriggeredInstructions) {
					return;
				}
			}
				} 
		}
		
	protected void UpdateMouseButtonRotate()
	{
		Vector2 vDelta = Vector2.zero;		// the change in position
		Vector2 vMousePos = new Vector2();	// hold the new mouse position
		vMousePos.x = Input.mousePosition.x;
		vMousePos.y = Input.mousePosition.y;
		
		// Right mouse button (index 1) drags the view: moving 10 px right gives vDelta.x = -10 and
		// a 10-degree yaw to the right, while moving up gives a negative pitch that tilts the view
		// up.
		if( Input.GetMouseButton (1) )
		{
			vDelta = vLastMousePos - vMousePos;
		}
		else
		{
			vDelta = Vector2.zero;
		}
		
		// The last position is stored even when the button is up, so pressing it never causes a
		// jump from a stale position.
		vLastMousePos = vMousePos;
		transform.Rotate(vDelta.y, -vDelta.x, 0);
	}
	
	protected void FreezeZRotation()
	{		
		// freeze the z axis rotation
		Vector3 vEuler = transform.rotation.eulerAngles;
		// Combining local pitch and yaw builds up roll; zeroing the Z Euler angle keeps the
		// horizon level.
		vEuler.z = 0;
		transform.rotation = Quaternion.Euler( vEuler );
	}
	protected void ReturnToWhiteRoom()
	{
		if (Newspapers == 8) {
			// The first pickup made at 8 newspapers calls EndGameDialog and sets the flag; later
			// pickups return early.
			if(TriggeredEnd2)
			{
				return;
			}
			else if (TriggeredEnd2 == false)
			{
				HotSpotDialog.Instance.EndGameDialog();
				TriggeredEnd2 = true;
			}
		}
	}
	// function for returning to white room to recieve dialog.
	protected void OpenWhiteRoom()
	{
		if (Orb == 3) {
			GUIManager.Instance.UnlockWhiteRoom ();
		}
	}
	#endregion
}
