// Stand-in for the UnityScript runtime's string concatenation, which no package registry serves.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string a, string b) { return a + b; }
	}
}
