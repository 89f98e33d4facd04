/*
 * Runs a staged running tutorial on a fixed pool of cloned platforms that are recycled ahead of
 * the player, and each recycled platform advances a step counter that serves as the tutorial's
 * clock. Each frame, Update pins the hint text to the player, then recycles platforms, which are
 * flat or shaped by holeHeight except in stage 9, where a segment curve sets their height and
 * gaps. It then advances the stage machine in tutorialProgram. The stages teach running, jumping
 * over holes and landing, and they rebuild the track lower when the player falls. The final stage
 * reports completion to the score object and loads the menu.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class slug_tutorial : MonoBehaviour
{
	public LoadAndScore_mysql LS;
	public bool tutorialendbool;
	public int nSlug = 3;
	public Transform player1;
	public GameObject text1;
	public float textPositionZ = 120;
	public float textPositionY = 20;
	public FadeAndLoad FadeAndLoad;
	public CharacterController player1Controller;
	public int slugSize = 40;
	public NewCon newcon;
	public level_segment segments;
	
	/// <summary>
	/// Count of recycled platforms, incremented once per platform, so every stage length here is
	/// measured in platforms, not seconds.
	/// </summary>
	private float timeStep;
	/// <summary>
	/// Index in slugArray of the furthest-placed platform; each recycled platform is put one
	/// slugSize beyond it.
	/// </summary>
	private int lastSlug;
	private UnityScript.Lang.Array slugArray = new UnityScript.Lang.Array();
	/// <summary>
	/// Row offset added to levelHeight when placing platforms; negative values form a hole.
	/// </summary>
	private int holeHeight;
	/// <summary>
	/// Base row of the track in slugSize units, lowered by HoleDeep after each fall so new
	/// platforms appear beneath the falling player.
	/// </summary>
	private int levelHeight;
	private UnityEngine.Vector3 slugAllocation;
	
	public int tutorialStage;
	/// <summary>
	/// Platforms passed since the current stage or attempt began, computed as timeStep - slugTotal.
	/// </summary>
	private float slugSpent;
	/// <summary>
	/// timeStep value at which the current stage or attempt began.
	/// </summary>
	private int slugTotal;
	public int slugGoal_Sprint0 = 70;
	
	public int slugGoal_Sprint1 = 20;
	
	private int jump_y;
	
	public int slugGoal_Sprint4 = 20;
	
	public int slugGoal_Sprint8 = 40;
	
	public int slugSpentHoleBegin = 40;
	
	public int HoleDeep = 10;
	/// <summary>
	/// Index of the last platform placed while holeHeight was negative; a fall in stage 2 resumes
	/// the chain from it.
	/// </summary>
	private int slugEdge;
	
	public AnimationCurve height_jump_curve;
	
	public int consecutiveJumpsToWin = 3;
	
	private int consecutiveJumps;
	
	private int slugSpentInAir;
	private bool isHolding;
	
	public int slugSpentLandBegin = 100;
	
	public int HoleLandDeep = 10;
	
	private int consecutiveLandings;
	
	private bool hasLanded;
	
	private bool startLanding;
	
	public int CumulativeHolesLenght = 40;
	
	public int LandTestLimitBegin = 24;
	
	public int LandTestLimitEnd = 18;
	
	public virtual void Awake()
	{
		// Clones the first object tagged units nSlug times, 40 apart along z; with nSlug 3 they
		// sit at z 0, 40 and 80, and the last becomes lastSlug.
		GameObject[] slugBegin = GameObject.FindGameObjectsWithTag("units");
		for (int i = 0; i < nSlug; i++)
		{
			slugArray.Push(Instantiate(slugBegin[0], new Vector3(0, 0, i * 40), Quaternion.identity));
		}
		lastSlug = nSlug - 1;
		timeStep = 0f;
		levelHeight = 0;
		holeHeight = 0;
		slugEdge = 0;
		consecutiveLandings = 0;
	}
	
	/// <summary>
	/// Advances the state machine once per frame; when a stage finishes, it re-marks slugTotal so
	/// the next stage counts from zero.
	/// </summary>
	private void tutorialProgram()
	{
		switch (tutorialStage)
		{
			case 0:
				// With Normal controls, holding the action key builds progress and releasing
				// resets it; other controls swap these roles. For example, 35 of the 70-platform
				// goal shows 50 %.
				if (PlayerPrefs.GetString("Controls") == "Normal")
				{
					((TextMesh) text1.GetComponent(typeof(TextMesh))).text = "Hold any button to run";
					if (newcon.action)
					{
						slugSpent = timeStep - slugTotal;
						((TextMesh) text1.GetComponent(typeof(TextMesh))).text = (slugSpent / slugGoal_Sprint0 * 100).ToString("0") + " %";
						// The hint drifts forward 0.2 units per frame while progress builds and
						// snaps back to 120 on a reset.
						textPositionZ = textPositionZ + (0.2f);
					}
					else
					{
						slugSpent = 0;
						slugTotal = (int) timeStep;
						textPositionZ = 120;
					}
				}
				else
				{
					if (newcon.action)
					{
						slugSpent = 0;
						slugTotal = (int) timeStep;
						textPositionZ = 120;
					}
					else
					{
						slugSpent = timeStep - slugTotal;
						((TextMesh) text1.GetComponent(typeof(TextMesh))).text = "running is auto: " + (slugSpent / slugGoal_Sprint0 * 100).ToString("0") + " %";
						textPositionZ = textPositionZ + (0.2f);
					}
				}
				if (slugSpent >= slugGoal_Sprint0)
				{
					tutorialStage = 1;
					slugSpent = 0;
					slugTotal = (int) timeStep;
				}
				break;
			case 1:
				textPositionZ = 120;
				((TextMesh) text1.GetComponent(typeof(TextMesh))).text = "100 %";
				slugSpent = timeStep - slugTotal;
				if (slugSpent >= slugGoal_Sprint1)
				{
					tutorialStage = 2;
					slugSpent = 0;
					slugTotal = (int) timeStep;
				}
				break;
			case 2:
				// slugSpent still holds last frame's value here; with slugSpentHoleBegin 40, the
				// jump prompt appears after 32 platforms, shortly before the hole.
				if (slugSpent > slugSpentHoleBegin - 8)
				{
					if (PlayerPrefs.GetString("Controls") == "Normal")
					{
						((TextMesh) text1.GetComponent(typeof(TextMesh))).text = "release to jump";
					}
					else
					{
						((TextMesh) text1.GetComponent(typeof(TextMesh))).text = "hold any button to jump";
					}
				}
				else
				{
					if (consecutiveJumps > 0)
					{
						((TextMesh) text1.GetComponent(typeof(TextMesh))).text = consecutiveJumps + " / " + consecutiveJumpsToWin;
					}
					else
					{
						((TextMesh) text1.GetComponent(typeof(TextMesh))).text = string.Empty;
					}
				}
				slugSpent = timeStep - slugTotal;
				// The curve height feeds updateSlug on the next frame, shaping the hole as
				// slugSpent grows.
				holeHeight = (int) height_jump_curve.Evaluate(slugSpent);
				// A drop below the current level means the jump failed. With levelHeight 0,
				// HoleDeep 10 and slugSize 40, new platforms go to y -400, chained from the hole
				// edge, and the jump streak restarts.
				if (player1.position.y < levelHeight * slugSize)
				{
					slugTotal = (int) timeStep;
					slugSpent = 0;
					levelHeight = levelHeight - HoleDeep;
					lastSlug = slugEdge;
					consecutiveJumps = 0;
				}
				// Passing slugSpentHoleBegin + nSlug platforms (43 by default) without falling
				// counts one cleared hole and starts the next cycle.
				if (slugSpent > slugSpentHoleBegin + nSlug)
				{
					slugTotal = (int) timeStep;
					consecutiveJumps = consecutiveJumps + 1;
					slugSpent = 0;
				}
				if (consecutiveJumps == consecutiveJumpsToWin)
				{
					tutorialStage = 4;
					slugSpent = 0;
					slugTotal = (int) timeStep;
				}
				break;
			case 3:
				break;
			case 4:
				((TextMesh) text1.GetComponent(typeof(TextMesh))).text = "3 / 3";
				slugSpent = timeStep - slugTotal;
				if (slugSpent >= slugGoal_Sprint4)
				{
					tutorialStage = 5;
					slugSpent = 0;
					slugTotal = (int) timeStep;
				}
				break;
			case 5:
				if (PlayerPrefs.GetString("Controls") == "Normal")
				{
					((TextMesh) text1.GetComponent(typeof(TextMesh))).text = "landing is important";
				}
				else
				{
					((TextMesh) text1.GetComponent(typeof(TextMesh))).text = "landing is important";
				}
				slugSpent = timeStep - slugTotal;
				// This stage reuses slugGoal_Sprint4 as its length.
				if (slugSpent >= slugGoal_Sprint4)
				{
					tutorialStage = 6;
					slugSpent = 0;
					slugTotal = (int) timeStep;
				}
				break;
			case 6:
				// The counter stays at zero while grounded and grows only in the air, so the
				// player must stay airborne for more than 6 platforms to advance.
				if (player1Controller.isGrounded)
				{
					((TextMesh) text1.GetComponent(typeof(TextMesh))).text = "jump!";
					slugSpent = 0;
					slugTotal = (int) timeStep;
				}
				else
				{
					((TextMesh) text1.GetComponent(typeof(TextMesh))).text = string.Empty;
					slugSpent = timeStep - slugTotal;
				}
				if (slugSpent > 6)
				{
					tutorialStage = 7;
					slugSpent = 0;
					slugTotal = (int) timeStep;
				}
				break;
			case 7:
				slugSpent = timeStep - slugTotal;
				// Release clears isHolding. During the first 13 platforms, holding sets it with
				// Normal controls, and not pressing sets it with other controls.
				if (newcon.actionup)
				{
					isHolding = false;
				}
				if (slugSpent < 13)
				{
					if (PlayerPrefs.GetString("Controls") == "Normal")
					{
						((TextMesh) text1.GetComponent(typeof(TextMesh))).text = "hold to land";
						if (newcon.action)
						{
							isHolding = true;
						}
					}
					else
					{
						((TextMesh) text1.GetComponent(typeof(TextMesh))).text = "release to land";
						if (newcon.action == false)
						{
							isHolding = true;
						}
					}
				}
				else
				{
					((TextMesh) text1.GetComponent(typeof(TextMesh))).text = string.Empty;
				}
				// Touchdown ends the attempt: holding the right input on landing advances to stage
				// 8, otherwise stage 6 repeats.
				if (player1Controller.isGrounded)
				{
					if (isHolding)
					{
						tutorialStage = 8;
						slugSpent = 0;
						slugTotal = (int) timeStep;
						consecutiveJumps = 0;
					}
					else
					{
						tutorialStage = 6;
						slugSpent = 0;
						slugTotal = (int) timeStep;
					}
				}
				break;
			case 8:
				((TextMesh) text1.GetComponent(typeof(TextMesh))).text = "land on each platform";
				slugSpent = timeStep - slugTotal;
				if (slugSpent >= slugGoal_Sprint8)
				{
					tutorialStage = 9;
					startLanding = false;
					slugSpent = 0;
					slugTotal = (int) timeStep;
				}
				break;
			case 9:
				((TextMesh) text1.GetComponent(typeof(TextMesh))).text = consecutiveLandings + " / " + consecutiveJumpsToWin;
				// Falling more than one slugSize below the level fails the test: the level drops,
				// platforms hidden as gaps are shown again, and stage 10 shows a retry.
				if (player1.position.y + slugSize < levelHeight * slugSize)
				{
					slugTotal = (int) timeStep;
					slugSpent = 0;
					levelHeight = levelHeight - HoleDeep;
					holeHeight = 0;
					lastSlug = 0;
					// Picks the platform with the smallest z, so new platforms chain from the
					// rearmost one.
					for (int i2 = 0; i2 < nSlug; i2++)
					{
						if (((GameObject) slugArray[i2]).transform.position.z < ((GameObject) slugArray[lastSlug]).transform.position.z)
						{
							lastSlug = i2;
						}
					}
					slugAllocation.x = 0;
					slugAllocation.y = 0;
					slugAllocation.z = 0;
					hasLanded = false;
					startLanding = false;
					for (int i2 = 0; i2 < nSlug; i2++)
					{
						((GameObject) slugArray[i2]).active = true;
					}
					consecutiveLandings = 0;
					tutorialStage = 10;
				}
				// Each change from air to ground adds one landing; hasLanded blocks repeat counts
				// while the player stays grounded.
				if (startLanding)
				{
					if (player1Controller.isGrounded)
					{
						if (!hasLanded)
						{
							consecutiveLandings = consecutiveLandings + 1;
							hasLanded = true;
						}
					}
					if (!player1Controller.isGrounded)
					{
						hasLanded = false;
					}
				}
				// Landings count only after LandTestLimitBegin platforms, 24 by default.
				if (slugSpent > LandTestLimitBegin)
				{
					startLanding = true;
				}
				if (slugSpent > CumulativeHolesLenght)
				{
					tutorialStage = 11;
					slugSpent = 0;
					slugTotal = (int) timeStep;
				}
				// This is recomputed last, so the checks above used the previous frame's value.
				slugSpent = timeStep - slugTotal;
				break;
			case 10:
				((TextMesh) text1.GetComponent(typeof(TextMesh))).text = "try again";
				slugSpent = timeStep - slugTotal;
				// Update recycles flat platforms outside stage 9 and holeHeight was reset to 0, so
				// the retry runs on flat ground for CumulativeHolesLenght platforms before the
				// test restarts.
				if (slugSpent >= CumulativeHolesLenght)
				{
					slugSpent = 0;
					slugTotal = (int) timeStep;
					tutorialStage = 9;
				}
				slugSpent = timeStep - slugTotal;
				break;
			case 11:
				slugSpent = timeStep - slugTotal;
				if (player1.position.y + slugSize < levelHeight * slugSize)
				{
					slugTotal = (int) timeStep;
					slugSpent = 0;
					levelHeight = levelHeight - HoleDeep;
					holeHeight = 0;
					lastSlug = 0;
					for (int i2 = 0; i2 < nSlug; i2++)
					{
						if (((GameObject) slugArray[i2]).transform.position.z < ((GameObject) slugArray[lastSlug]).transform.position.z)
						{
							lastSlug = i2;
						}
					}
					slugAllocation.x = 0;
					slugAllocation.y = 0;
					slugAllocation.z = 0;
					hasLanded = false;
					startLanding = false;
					for (int i2 = 0; i2 < nSlug; i2++)
					{
						((GameObject) slugArray[i2]).active = true;
					}
					consecutiveLandings = 0;
					slugSpent = 0;
					slugTotal = (int) timeStep;
					tutorialStage = 10;
				}
				// After LandTestLimitEnd platforms (18 by default) the result is judged: three or
				// more landings pass. Otherwise, once CumulativeHolesLenght platforms pass, the
				// count clears and stage 9 restarts.
				if (slugSpent > LandTestLimitEnd)
				{
					if (consecutiveLandings >= 3)
					{
						slugSpent = 0;
						slugTotal = (int) timeStep;
						tutorialStage = 12;
					}
					else
					{
						((TextMesh) text1.GetComponent(typeof(TextMesh))).text = "land on each platform";
						if (slugSpent >= CumulativeHolesLenght)
						{
							slugSpent = 0;
							consecutiveLandings = 0;
							slugTotal = (int) timeStep;
							startLanding = false;
							tutorialStage = 9;
						}
					}
				}
				else
				{
					((TextMesh) text1.GetComponent(typeof(TextMesh))).text = consecutiveLandings + " / " + consecutiveJumpsToWin;
					if (startLanding)
					{
						if (player1Controller.isGrounded)
						{
							if (!hasLanded)
							{
								consecutiveLandings = consecutiveLandings + 1;
								hasLanded = true;
							}
						}
						if (!player1Controller.isGrounded)
						{
							hasLanded = false;
						}
					}
				}
				break;
			case 12:
				((TextMesh) text1.GetComponent(typeof(TextMesh))).text = "well done";
				slugSpent = timeStep - slugTotal;
				// After 30 platforms, the hint slides toward the player by 2% of the remaining
				// distance each frame.
				if (slugSpent >= 30)
				{
					textPositionZ = Mathf.Lerp(textPositionZ, 0, 0.02f);
					this.FadeAndLoad.impatto = 3;
					// tutorialEnd sets tutorialendbool before its first yield, so it starts only
					// once even though this runs every frame.
					if (!tutorialendbool)
					{
						StartCoroutine(tutorialEnd());
					}
				}
				break;
			default:
				Debug.Log("[ERROR] Tutorial Stage not recognized");
				break;
		}
	}
	
	/// <summary>
	/// Moves each platform whose far edge is behind the player to one slugSize past lastSlug, at
	/// height (levelHeight + holeHeight) * slugSize. With slugSize 40, a platform at z 100 is
	/// recycled once the player passes z 120, and if lastSlug is at z 200 it moves to z 240.
	/// </summary>
	private void updateSlug()
	{
		for (int i = 0; i < nSlug; i++)
		{
			if (((GameObject) slugArray[i]).transform.position.z + (slugSize / 2) < player1.position.z)
			{
				GameObject slug = (GameObject) slugArray[i];
				Vector3 slugPosition = slug.transform.position;
				slugPosition.y = (levelHeight + holeHeight) * slugSize;
				slug.transform.position = slugPosition;
				// Remembers a platform placed inside a hole so a fall in stage 2 can resume from
				// it.
				if (holeHeight < 0)
				{
					slugEdge = i;
				}
				slugPosition = slug.transform.position;
				slugPosition.z = ((GameObject) slugArray[lastSlug]).transform.position.z + slugSize;
				slug.transform.position = slugPosition;
				slug.transform.position = slug.transform.position + slugAllocation;
				slug.active = true;
				// Each recycled platform advances the tutorial clock by one.
				timeStep = timeStep + 1;
				// Set after placement, so a later platform in this same loop chains after this
				// one.
				lastSlug = i;
			}
		}
	}
	
	/// <summary>
	/// Recycles platforms the same way as updateSlug, but takes height and visibility from the
	/// tutorial segment at slugSpent. A zero from platform_land hides the platform to form a gap,
	/// and slugAllocation is not added.
	/// </summary>
	private void updateSlugCurve()
	{
		for (int i = 0; i < nSlug; i++)
		{
			if (((GameObject) slugArray[i]).transform.position.z + (slugSize / 2) < player1.position.z)
			{
				holeHeight = (int) segments.platform_height("tutorial", slugSpent);
				GameObject slug = (GameObject) slugArray[i];
				Vector3 slugPosition = slug.transform.position;
				slugPosition.y = (levelHeight + holeHeight) * slugSize;
				slug.transform.position = slugPosition;
				slugPosition = slug.transform.position;
				slugPosition.z = ((GameObject) slugArray[lastSlug]).transform.position.z + slugSize;
				slug.transform.position = slugPosition;
				if (segments.platform_land("tutorial", slugSpent) != 0)
				{
					slug.active = true;
				}
				else
				{
					slug.active = false;
				}
				timeStep = timeStep + 1;
				lastSlug = i;
			}
		}
	}
	
	/// <summary>
	/// Marks this object with a red sphere in the scene view.
	/// </summary>
	public virtual void OnDrawGizmos()
	{
		Gizmos.color = Color.red;
		Gizmos.DrawSphere(transform.position, 1f);
	}
	
	/// <summary>
	/// Keeps the hint text at fixed offsets ahead of and above the player, then recycles platforms
	/// and advances the stage.
	/// </summary>
	public virtual void Update()
	{
		Vector3 textPosition = text1.transform.position;
		textPosition.z = player1.position.z + textPositionZ;
		text1.transform.position = textPosition;
		textPosition = text1.transform.position;
		textPosition.y = player1.position.y + textPositionY;
		text1.transform.position = textPosition;
		switch (tutorialStage)
		{
			case 9:
				updateSlugCurve();
				break;
			default:
				updateSlug();
				break;
		}
		tutorialProgram();
	}
	
	/// <summary>
	/// Flags completion on the score object, starts its finelivello coroutine, then loads the menu
	/// scene after 3 seconds.
	/// </summary>
	public virtual IEnumerator tutorialEnd()
	{
		tutorialendbool = true;
		LS.livellofinito = 0;
		LS.isLevelComplete = 1;
		LS.StartCoroutine(LS.finelivello());
		yield return new WaitForSeconds(3);
		Application.LoadLevel("MENU NEW");
	}
	
	public virtual void Main()
	{
	}
}
