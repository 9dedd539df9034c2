/// <summary>
/// The project's AdMob id; the scene sets it, as the real id is not in these files.
/// </summary>
public class Set_Ad_Identifiers_v2 {

	public static string _Admob_android_id;
}
