/*
 * Checks the time-trial level "4_Track1_C1" and the AI race "8_Track1_AI_C1": the lap timer and
 * its string format, best-time saving, checkpoint order, car ranking and the closing scoreboard.
 * Checkpoints are passed by name through Levels.Pass, "1" to "281" and then "FinishLine", for the
 * car named "Car" unless another is given.
 */
using UnityEngine;
using Xunit;

public class RaceTests : Play
{
	/// <summary>
	/// The race place shown on the TextMesh above the named car.
	/// </summary>
	static string Place(string car) { return Find("name_" + car).GetComponent<TextMesh>().text; }
	/// <summary>The player's car passes every checkpoint in turn and the finish line, and a frame runs.</summary>
	static void DriveTheLap() { Pass(1, 281); Levels.Pass("FinishLine"); Frame(); }

	[Fact]
	public void TimerWaits3SecondsThenCountsTheWholeTimePassedInSixtySecondMinutes()
	{
		Load("4_Track1_C1");
		Run(2.9f);
		Assert.Equal("00:00:00", Text("_TrackTimer"));
		string last = "00:00:00";
		// On each of 150 frames the text must equal completedMilliSeconds converted, and it must
		// never sort below the previous text; ordinal order works because every field is
		// fixed-width digits.
		for (int i = 0; i < 150; i++)
		{
			Frame();
			string text = Text("_TrackTimer");
			Assert.Equal(mathUtil.total_ms_TO_min_sec_ms(TimerFunction1.completedMilliSeconds), text);
			Assert.True(string.CompareOrdinal(text, last) >= 0, text + " after " + last);
			last = text;
		}
		// Total time is 0.02 + 2.9 + 150 × 0.02 + 64.1 = 70.02 s; less the 3 s wait that is 67.02
		// s, hence "01:07:" and 67000 to 67100 ms.
		Run(64.1f);
		Assert.StartsWith("01:07:", Text("_TrackTimer"));
		Assert.Equal("Best: " + Text("_TrackTimer"), TimerFunction1.bestText);
		Assert.InRange(TimerFunction1.completedMilliSeconds, 67000, 67100);
		// Game over freezes the shown time.
		Car.gameOver = true;
		string shown = Text("_TrackTimer");
		Run(1);
		Assert.Equal(shown, Text("_TrackTimer"));
	}

	[Fact]
	public void TimeConversionsRoundTripInTheTimersFormat()
	{
		// The third field is hundredths: 1 min 10 s 50 is 60000 + 10000 + 500 = 70500 ms, and 9075
		// ms shows 07, dropping the last 5 ms.
		Assert.Equal(70500, mathUtil.min_sec_ms_TO_total_ms(1, 10, 50));
		Assert.Equal("01:10:50", mathUtil.total_ms_TO_min_sec_ms(70500));
		Assert.Equal("00:09:07", mathUtil.total_ms_TO_min_sec_ms(9075));
	}

	[Fact]
	public void TimeTrialSavesABetterTimeAndASlowerOneIsGameOverAndAnEqualOrCountDownFinishEnds()
	{
		Load("4_Track1_C1");
		Run(5);
		DriveTheLap();
		Assert.Equal("Lap: 1/1", Text("_LapText"));
		Assert.True(TriggerScript.finishedLap);
		int best = PlayerPrefs.GetInt("_kBestMilliSeconds");
		Assert.Equal(TimerFunction1.completedMilliSeconds, best);
		Assert.Matches(@"^\d\d:\d\d:\d\d$", PlayerPrefs.GetString("_kBestTimeString"));
		Assert.Equal(mathUtil.total_ms_TO_min_sec_ms(best), PlayerPrefs.GetString("_kBestTimeString"));
		string shown = Text("_TrackTimer");
		Assert.Equal(PlayerPrefs.GetString("_kBestTimeString"), shown);
		Run(1);
		Assert.Equal(shown, Text("_TrackTimer"));

		// An equal 5 s run finishes normally and leaves the best time unchanged.
		Load("4_Track1_C1");
		Run(5);
		DriveTheLap();
		Assert.True(TriggerScript.finishedLap && !Car.gameOver);
		Assert.Equal(best, PlayerPrefs.GetInt("_kBestMilliSeconds"));

		// A slower 8 s run is game over without finishing.
		Load("4_Track1_C1");
		Run(8);
		DriveTheLap();
		Assert.True(Car.gameOver && TriggerScript.gameOver && !TriggerScript.finishedLap);
		Assert.Equal(best, PlayerPrefs.GetInt("_kBestMilliSeconds"));

		// A 4 s run beats the best, and the new saved string matches the frozen display.
		Load("4_Track1_C1");
		Run(2.9f);
		Assert.Equal("00:00:00", Text("_TrackTimer"));
		Run(1.1f);
		DriveTheLap();
		Assert.True(TriggerScript.finishedLap);
		Assert.InRange(PlayerPrefs.GetInt("_kBestMilliSeconds"), 1, best - 1);
		Assert.Equal(Text("_TrackTimer"), PlayerPrefs.GetString("_kBestTimeString"));

		// With the countdown timer showing 20 s instead, crossing the line finishes without game
		// over.
		Load("4_Track1_C1");
		GameObject timer = Find("_TrackTimer");
		timer.GetComponent<TimerFunction1>().enabled = false;
		timer.GetComponent<ReverseTimerScript1>().enabled = true;
		timer.GetComponent<GUIText>().text = "00:20:00";
		DriveTheLap();
		Assert.True(TriggerScript.finishedLap && !TriggerScript.gameOver);
	}

	[Fact]
	public void OnlyTheExpectedCheckpointCountsAndAnotherSetsProgressBack()
	{
		Load("4_Track1_C1");
		GUIText wrongWay = Find("WrongWayText").GetComponent<GUIText>();
		// The Wrong Way text is set by hand; reaching the expected checkpoint clears it, and
		// checkpoint 5 out of turn leaves it.
		wrongWay.text = "Wrong Way";
		Pass(1, 2);
		Assert.Equal("3", TriggerDirectioncheck.triggerPosition.name);
		Assert.Equal("", wrongWay.text);
		wrongWay.text = "Wrong Way";
		Levels.Pass("5");
		Assert.Equal("3", TriggerDirectioncheck.triggerPosition.name);
		Assert.Equal("Wrong Way", wrongWay.text);
		// Passing 6 moves the expectation to 7, and resetOnFall puts it back to 1.
		Levels.Pass("6");
		Assert.Equal("7", TriggerDirectioncheck.triggerPosition.name);
		Find("Car").GetComponent<TriggerDirectioncheck>().resetOnFall();
		Assert.Equal("1", TriggerDirectioncheck.triggerPosition.name);
		Levels.Pass("1");
		Assert.Equal("2", TriggerDirectioncheck.triggerPosition.name);
	}

	[Fact]
	public void AiRaceRanksTheCarsAndShowsTheScoreBoardThenLevel3()
	{
		PlayerPrefs.SetInt("_kNumberOfLaps", 2);
		Load("8_Track1_AI_C1");
		// Checkpoint counts of 20, 10 and 5 give the player, B and C places 1, 2 and 3.
		Pass(1, 20);
		Pass(1, 10, "Car_AI_B");
		Pass(1, 5, "Car_AI_C");
		Assert.Equal("Pos: 1/3", Text("_RaceStats"));
		Assert.Equal(new[] { "1", "2", "3" }, new[] { Place("Car"), Place("Car_AI_B"), Place("Car_AI_C") });
		Pass(21, 281);
		Levels.Pass("FinishLine");
		Frame();
		Assert.Equal("Lap: 2/2", Text("_LapText"));
		DriveTheLap();
		// Checkpoint 1 after the final finish line; the scoreboard is drawn between 0.4 s and 0.6
		// s later, with the map hidden.
		Levels.Pass("1");
		Run(0.4f);
		Assert.Empty(GUI.drawn);
		Run(0.2f);
		Assert.Equal(new[] { "label 1. Player", "label 2. CPU", "label 3. CPU" }, GUI.drawn);
		Assert.False(Find("Map_Camera").camera.enabled || Find("MAPOBJ_GUI_Track").guiTexture.enabled);
		// The level is still 8 about 8.2 s after the scoreboard check and is "3" 0.3 s later.
		Run(7.8f);
		Assert.Equal(8, Application.loadedLevel);
		Run(0.3f);
		Assert.Equal("3", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(300, 100, 2, 1, 3)]
	[InlineData(100, 300, 2, 3, 1)]
	[InlineData(100, 100, 1, 3, 2)]
	public void RankingGivesEachCarAPlaceAndTiesGoToTheLaterBranch(int b, int c, int placeA, int placeB, int placeC)
	{
		Load("8_Track1_AI_C1");
		// Passing "1" ranks all three cars. With B at 300 and C at 100 the player comes 2nd, so
		// its own status lies between them; with B and C both at 100, C is placed above B.
		TriggerDirectioncheck.positionStatus_buggyB = b;
		TriggerDirectioncheck.positionStatus_buggyC = c;
		Levels.Pass("1");
		Assert.Equal(new[] { placeA, placeB, placeC }, new[] { TriggerDirectioncheck.grade_buggyA, TriggerDirectioncheck.grade_buggyB, TriggerDirectioncheck.grade_buggyC });
	}

	[Fact]
	public void AiRaceWithoutALapSettingRunsOneLapAndSavesIt()
	{
		// No lap count is stored, so the race falls back to one lap and writes 1 back.
		Load("8_Track1_AI_C1");
		Assert.Equal(1, TriggerScript.totalLap);
		Assert.Equal(1, PlayerPrefs.GetInt("_kNumberOfLaps"));
	}
}
