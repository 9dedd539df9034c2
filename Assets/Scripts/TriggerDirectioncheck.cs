/*
 * Tracks a car's progress through checkpoint triggers whose object names are the numbers 1 to
 * _totalTriggers, which must be passed in order. OnTriggerEnter advances the expected number and
 * wraps it to 1 after the last checkpoint, setting the shared static directionCheck, which
 * TriggerScript.OnTriggerExit clears when it counts a lap. When the loaded scene index is 8 or
 * higher, each of the three cars also writes a progress score into static fields. All three places
 * are then recomputed from those scores and shown on labels and the race stats text. Once
 * TriggerScript.finishedLap is set, the player's car shows the scoreboard a single time and later
 * loads the menu scene.
 */
using System;
using System.Collections;

[Serializable]
public class TriggerDirectioncheck : UnityEngine.MonoBehaviour
{
	public TriggerDirectioncheck() 
	{
		triggerNo = 1;
		currentLap = 1;
		// Checkpoints are numbered 1 to 281, triggerNo holds the next expected number, and the lap
		// count starts at 1.
		_totalTriggers = 281;
	}
	
	/// <summary>
	/// Static, so every instance shares it: it holds the transform of the next expected checkpoint
	/// as last set by any car.
	/// </summary>
	[NonSerialized]
	public static UnityEngine.Transform triggerPosition;

	[NonSerialized]
	public static string nextTriggerName;

	private int triggerNo;

	private int currentLap;

	private int HitTriggerInt;

	/// <summary>
	/// Set when a car passes the last checkpoint and wraps to 1, then cleared by TriggerScript when
	/// it counts the lap.
	/// </summary>
	[NonSerialized]
	public static bool directionCheck;

	/// <summary>
	/// Places 1 to 3 for the car named "Car" and the two AI cars, each starting at 3 until the
	/// first ranking.
	/// </summary>
	[NonSerialized]
	public static int grade_buggyA = 3;

	[NonSerialized]
	public static int grade_buggyB = 3;

	[NonSerialized]
	public static int grade_buggyC = 3;

	/// <summary>
	/// Progress scores are the expected checkpoint plus _totalTriggers times the lap, so any
	/// checkpoint on a later lap outranks every checkpoint on an earlier one.
	/// </summary>
	[NonSerialized]
	public static int positionStatus_buggyA;

	[NonSerialized]
	public static int positionStatus_buggyB;

	[NonSerialized]
	public static int positionStatus_buggyC;

	private bool isPlayingAIMode;

	private UnityEngine.GUIText RaceStats_GUIText;

	private bool canFinallyShowUpTheScoreBoard;

	private int _totalTriggers;

	public virtual void Awake()
	{
		// Scene indexes 8 and above turn on ranking mode, and only then is _RaceStats looked up
		// for OnTriggerEnter to write to.
		if (UnityEngine.Application.loadedLevel >= 8)
		{
			isPlayingAIMode = true;
		}
		else
		{
			isPlayingAIMode = false;
		}
		if (isPlayingAIMode)
		{
			RaceStats_GUIText = UnityEngine.GameObject.Find("_RaceStats").GetComponent<UnityEngine.GUIText>();
		}
	}

	public virtual void Start()
	{
		canFinallyShowUpTheScoreBoard = true;
		// The first checkpoint is expected at the object named "1", which matches triggerNo = 1.
		triggerPosition = UnityEngine.GameObject.Find("1").transform;
		nextTriggerName = System.Convert.ToString( triggerNo);
	}

	/// <summary>
	/// Sends progress back to checkpoint 1 but keeps currentLap, and rerunning Start also re-arms
	/// the scoreboard flag.
	/// </summary>
	public virtual void resetOnFall()
	{
		triggerNo = 1;
		Start();
	}

	/// <summary>
	/// Runs as a coroutine so the scoreboard step can wait half a second, and everything before
	/// that wait runs at once on entry.
	/// </summary>
	public virtual System.Collections.IEnumerator OnTriggerEnter(UnityEngine.Collider trigger)
	{
		int HitTriggerInt = default(int);
		// Reaching the second to last checkpoint removes FinishedCollider if that object still
		// exists.
		if (trigger.collider.name == System.Convert.ToString(_totalTriggers - 1) && UnityEngine.GameObject.Find("FinishedCollider"))
		{
			UnityEngine.Object.Destroy(UnityEngine.GameObject.Find("FinishedCollider"));
		}
		string collisionName = System.Convert.ToString( triggerNo);
		nextTriggerName = System.Convert.ToString( triggerNo);
		UnityEngine.GameObject wrongWayText = UnityEngine.GameObject.Find("WrongWayText");
		// Only the expected checkpoint advances progress, and every other collider falls through
		// to the resync below.
		if (trigger.collider.name == collisionName)
		{
			if (isPlayingAIMode)
			{
				// Passing checkpoint 281 wraps triggerNo to 1 and flags the finished loop, and
				// currentLap rises only in ranking mode.
				if (triggerNo == _totalTriggers)
				{
					triggerNo = 1;
					directionCheck = true;
					currentLap++;
				}
				else
				{
					triggerNo++;
				}
			}
			else if (triggerNo == _totalTriggers)
			{
				triggerNo = 1;
				directionCheck = true;
			}
			else
			{
				triggerNo++;
			}
			if (isPlayingAIMode)
			{
				if (!TriggerScript.finishedLap)
				{
					if (gameObject.name == "Car")
					{
						// Example: on lap 2 with checkpoint 10 expected next, the score is 10 +
						// 281 * 2 = 572.
						positionStatus_buggyA = triggerNo + _totalTriggers * currentLap;
					}
					else if (gameObject.name == "Car_AI_B")
					{
						positionStatus_buggyB = triggerNo + _totalTriggers * currentLap;
					}
					else if (gameObject.name == "Car_AI_C")
					{
						positionStatus_buggyC = triggerNo + _totalTriggers * currentLap;
					}
				}
				// Ties rank the later-compared car lower. Example: if A equals B and both are
				// ahead of C, the test A > B fails, so B gets 1, A gets 2 and C gets 3.
				if (positionStatus_buggyA > positionStatus_buggyB)
				{
					if (positionStatus_buggyA > positionStatus_buggyC)
					{
						grade_buggyA = 1;
						if (positionStatus_buggyB > positionStatus_buggyC)
						{
							grade_buggyB = 2;
							grade_buggyC = 3;
						}
						else
						{
							grade_buggyB = 3;
							grade_buggyC = 2;
						}
					}
					else
					{
						grade_buggyC = 1;
						grade_buggyA = 2;
						grade_buggyB = 3;
					}
				}
				else if (positionStatus_buggyB > positionStatus_buggyC)
				{
					grade_buggyB = 1;
					if (positionStatus_buggyA > positionStatus_buggyC)
					{
						grade_buggyA = 2;
						grade_buggyC = 3;
					}
					else
					{
						grade_buggyA = 3;
						grade_buggyC = 2;
					}
				}
				else
				{
					grade_buggyC = 1;
					grade_buggyB = 2;
					grade_buggyA = 3;
				}
				string name = null;
				if (gameObject.name == "Car")
				{
					name = "name_" + gameObject.name;
					// Only this car's label is updated, and the other labels refresh when their
					// own cars hit checkpoints.
					UnityEngine.GameObject.Find(name).GetComponent<UnityEngine.TextMesh>().text = System.Convert.ToString( grade_buggyA);
					UnityEngine.GameObject.Find(name).renderer.material.color = UnityEngine.Color.red;
				}
				else if (gameObject.name == "Car_AI_B")
				{
					name = "name_" + gameObject.name;
					UnityEngine.GameObject.Find(name).GetComponent<UnityEngine.TextMesh>().text = System.Convert.ToString( grade_buggyB);
					UnityEngine.GameObject.Find(name).renderer.material.color = UnityEngine.Color.red;
				}
				else if (gameObject.name == "Car_AI_C")
				{
					name = "name_" + gameObject.name;
					UnityEngine.GameObject.Find(name).GetComponent<UnityEngine.TextMesh>().text = System.Convert.ToString( grade_buggyC);
					UnityEngine.GameObject.Find(name).renderer.material.color = UnityEngine.Color.red;
				}
				// The stats text always shows the place of the car named "Car", whichever car
				// triggered.
				RaceStats_GUIText.text = "Pos: " + grade_buggyA + "/3";
				if (TriggerScript.finishedLap && gameObject.name == "Car" && canFinallyShowUpTheScoreBoard)
				{
					// The flag is cleared before the wait, so a second trigger during that half
					// second cannot show the board again.
					canFinallyShowUpTheScoreBoard = false;
					ScoreBoard.testDisplay("Player", grade_buggyA, true, UnityEngine.PlayerPrefs.GetInt("_kBuggyIcon_Player"));
					ScoreBoard.testDisplay("CPU", grade_buggyB, false, UnityEngine.PlayerPrefs.GetInt("_kBuggyIcon_AI_B"));
					ScoreBoard.testDisplay("CPU", grade_buggyC, false, UnityEngine.PlayerPrefs.GetInt("_kBuggyIcon_AI_C"));
					yield return new UnityEngine.WaitForSeconds(0.5f);
					ScoreBoard.canDrawGUI = true;
					UnityEngine.GameObject.Find("Map_Camera").camera.enabled = false;
					UnityEngine.GameObject.Find("MAPOBJ_GUI_Track").guiTexture.enabled = false;
					StartCoroutine_Auto(gotoMainMenu());
				}
			}
			// Points triggerPosition at the new expected checkpoint, but only if an object with
			// that name exists.
			string nextTrigger = System.Convert.ToString( triggerNo);
			if (UnityEngine.GameObject.Find(nextTrigger))
			{
				triggerPosition = UnityEngine.GameObject.Find(nextTrigger).transform;
			}
			wrongWayText.GetComponent<UnityEngine.GUIText>().text = string.Empty;
		}
		// For a checkpoint on layer 26, HitTriggerInt becomes the number after the checkpoint that
		// was hit.
		if (trigger.collider.gameObject.layer == 26)
		{
			HitTriggerInt = System.Int32.Parse(trigger.collider.name);
		}
		HitTriggerInt++;
		// Example: while checkpoint 5 is expected, hitting checkpoint 8 sets triggerNo to 9, and
		// hitting 4 leaves it at 5. While directionCheck is set, nothing is changed here.
		if (triggerNo != HitTriggerInt && !directionCheck)
		{
			if (gameObject.name == "Car")
			{
				UnityEngine.Color textOverrideColor = UnityEngine.Color.red;
			}
			// When the hit checkpoint isn't the one just before the expected one, and no wrap is
			// pending, progress is set to the hit checkpoint: the one after it is expected next.
			triggerNo = HitTriggerInt;
		}
	}

	public virtual System.Collections.IEnumerator gotoMainMenu()
	{
		// Loads the scene named "3" eight seconds after the scoreboard is shown.
		yield return new UnityEngine.WaitForSeconds(8);
		UnityEngine.Application.LoadLevelAsync("3");
	}

	public virtual void Main()
	{
	}
}
