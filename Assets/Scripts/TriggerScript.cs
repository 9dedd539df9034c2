/*
 * Counts laps and decides when the race ends, sharing static flags with TriggerDirectioncheck and
 * other scripts. In scenes with index 8 and above, Awake reads the lap target from PlayerPrefs,
 * and in other scenes it uses one lap. Start resets the counters. OnTriggerExit counts a lap only
 * after a full checkpoint loop has set directionCheck. Update turns a lap count past the target
 * into finishedLap or gameOver, and in timed scenes it first compares the time with the stored
 * best.
 */
using System;

[Serializable]
public class TriggerScript : UnityEngine.MonoBehaviour
{
	[NonSerialized]
	public static int lap = 1;

	[NonSerialized]
	public static int totalLap = 1;

	[NonSerialized]
	public static bool finishedLap;

	[NonSerialized]
	public static bool gameOver;

	private UnityEngine.GUIText LapText;

	private bool isPlayingAIMode;

	public virtual void Awake()
	{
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
			// On the first run, a default of one lap is stored so that later reads find the key.
			if (UnityEngine.PlayerPrefs.HasKey("_kNumberOfLaps"))
			{
				totalLap = UnityEngine.PlayerPrefs.GetInt("_kNumberOfLaps");
			}
			else
			{
				totalLap = 1;
				UnityEngine.PlayerPrefs.SetInt("_kNumberOfLaps", 1);
			}
		}
		else
		{
			totalLap = 1;
		}
	}

	public virtual void Start()
	{
		lap = 1;
		gameOver = false;
		finishedLap = false;
		LapText = UnityEngine.GameObject.Find("_LapText").GetComponent<UnityEngine.GUIText>();
	}

	public virtual void OnTriggerExit(UnityEngine.Collider other)
	{
		// Clearing directionCheck at once means one full loop counts as a single lap, even if the
		// bottom collider exits more than once.
		if (other.gameObject.name == "Collider_Bottom" && TriggerDirectioncheck.directionCheck)
		{
			lap++;
			LapText.text = "Lap: " + lap + "/" + totalLap;
			TriggerDirectioncheck.directionCheck = false;
			UnityEngine.Object.Destroy(UnityEngine.GameObject.Find("FinishedCollider"));
		}
	}

	public virtual void Update()
	{
		// Caps the display, so that for example lap 3 of 2 shows "Lap: 2/2".
		if (lap > totalLap)
		{
			LapText.text = "Lap: " + totalLap + "/" + totalLap;
		}
		else
		{
			LapText.text = "Lap: " + lap + "/" + totalLap;
		}
		if (lap > totalLap)
		{
			if (!isPlayingAIMode)
			{
				// The enabled timer component picks the finish rule: either a count-up time
				// compared with the best, or a countdown that must not have run out.
				if (UnityEngine.GameObject.Find("_TrackTimer").GetComponent<TimerFunction1>().enabled)
				{
					// An equal time finishes the race, as a better one does, and keeps the same best.
					if (TimerFunction1.completedMilliSeconds <= BestTimeScript.bestMilliSeconds)
					{
						string bestRecord = mathUtil.total_ms_TO_min_sec_ms(TimerFunction1.completedMilliSeconds);
						UnityEngine.PlayerPrefs.SetString("_kBestTimeString", bestRecord);
						UnityEngine.PlayerPrefs.SetInt("_kBestMilliSeconds", TimerFunction1.completedMilliSeconds);
						BestTimeScript.bestMilliSeconds = TimerFunction1.completedMilliSeconds;
						finishedLap = true;
						Car.gameOver = false;
						gameOver = false;
					}
					else if (TimerFunction1.completedMilliSeconds > BestTimeScript.bestMilliSeconds)
					{
						// A slower time saves the existing best again unchanged and ends the game.
						string bestRecord = mathUtil.total_ms_TO_min_sec_ms(BestTimeScript.bestMilliSeconds);
						UnityEngine.PlayerPrefs.SetString("_kBestTimeString", bestRecord);
						UnityEngine.PlayerPrefs.SetInt("_kBestMilliSeconds", BestTimeScript.bestMilliSeconds);
						Car.gameOver = true;
						finishedLap = false;
						gameOver = true;
					}
				}
				else if (UnityEngine.GameObject.Find("_TrackTimer").GetComponent<ReverseTimerScript1>().enabled)
				{
					UnityEngine.GUIText revTimerText = UnityEngine.GameObject.Find("_TrackTimer").GetComponent<UnityEngine.GUIText>();
					// In reverse-timer mode, finishing before the timer reads "00:00:00" finishes
					// the race.
					if (revTimerText.text != "00:00:00")
					{
						finishedLap = true;
					}
				}
			}
			else
			{
				// Ranking scenes finish on the lap count alone, with no time check.
				finishedLap = true;
				Car.gameOver = false;
				gameOver = false;
			}
		}
	}

	public virtual void Main()
	{
	}
}
