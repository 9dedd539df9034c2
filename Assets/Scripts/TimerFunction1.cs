using System;
using UnityEngine;

/// <summary>
/// Lap timer shown in the attached GUIText; the statics expose the current time and its "Best:"
/// text to other scripts.
/// </summary>
[Serializable]
public class TimerFunction1 : MonoBehaviour
{
	private bool show                 = default(bool);
	private float sec                 = default(float);
	[NonSerialized]
	public static int mins            = default(int);
	[NonSerialized]
	public static float ms            = default(float);
	private int wholeSecs             = default(int);
	private float finalsec            = default(float);
	[NonSerialized]
	public static int completedMilliSeconds = default(int);
	private GUIText goText;
	[NonSerialized]
	public static string bestText             = default(string);

	public TimerFunction1()
	{
	}

	static TimerFunction1()
	{
	}

	public virtual void Start()
	{
		sec = 0;
		completedMilliSeconds = 0;
		goText = gameObject.GetComponent<GUIText>();
	}

	public virtual void Update()
	{
		// Update starts a new coroutine every frame. Those started in the first three seconds wait
		// them out and only the first of them adds time; later ones add one frame's deltaTime each.
		StartCoroutine_Auto(startTimer());
	}

	public virtual System.Collections.IEnumerator startTimer()
	{
if (!(show))
{
yield return new WaitForSeconds(3);
if (show)
yield break;
show = true;
if (!(TriggerScript.finishedLap) && !(Car.gameOver))
{
	sec += Time.deltaTime;
	Convert_Secs_To_Format_MMSSMM(sec);
}
}
else 
{
if (!(TriggerScript.finishedLap) && !(Car.gameOver))
{
	sec += Time.deltaTime;
	Convert_Secs_To_Format_MMSSMM(sec);
}
}
	}

	public virtual void Convert_Secs_To_Format_MMSSMM(float seconds)
	{
		// Minutes of 60 seconds; mins, finalsec and completedMilliSeconds all follow this split.
		// finalsec and ms keep only the whole seconds and hundredths passed, so "F0" shows them as
		// they are.
		mins = (int) (sec / 60);
		finalsec = (int) (sec - mins * 60);
		wholeSecs = (int) sec;
		// Hundredths of a second from the fractional part, e.g. sec 12.345 gives ms 34.
		ms = (int) (100 * (sec - wholeSecs));
		string convMins = default(string);
		string convSec = default(string);
		string convMs = default(string);
if (mins < 10)
convMins = "0" + mins.ToString("F0"); else 
convMins = mins.ToString("F0");
if (finalsec >= 10)
convSec = finalsec.ToString("F0"); else 
convSec = "0" + finalsec.ToString("F0");
if (ms >= 10)
convMs = ms.ToString("F0"); else 
convMs = "0" + ms.ToString("F0");
		goText.text = convMins + ":" + convSec + ":" + convMs;
		bestText = "Best: " + convMins + ":" + convSec + ":" + convMs;
		// Total built from the same split parts shown on screen.
		completedMilliSeconds = mathUtil.min_sec_ms_TO_total_ms(mins, (int) finalsec, (int) ms);
	}

	public virtual void Main()
	{
	}
}
