/// <summary>
/// Time conversions shared by the lap timer and the saved best time.
/// </summary>
public class mathUtil {

	/// <summary>
	/// Minutes, seconds and the hundredths the timer shows, as a total in milliseconds.
	/// </summary>
	public static int min_sec_ms_TO_total_ms(int mins, int secs, int hundredths){
		return (mins*60+secs)*1000+hundredths*10;
	}

	/// <summary>
	/// A total in milliseconds as the timer's own text "MM:SS:hh", so a saved best reads like the timer.
	/// </summary>
	public static string total_ms_TO_min_sec_ms(int totalMs){
		return string.Format("{0:00}:{1:00}:{2:00}", totalMs/60000, totalMs/1000%60, totalMs%1000/10);
	}
}
