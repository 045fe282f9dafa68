// Replacement for the UnityScript runtime (UnityScript.Lang), written from the calls in src/.
namespace UnityScript.Lang
{
	public class Array
	{
		readonly object[] items;

		public Array(params object[] items) { this.items = items; }

		public object this[int index] { get { return items[index]; } }
	}

	public static class UnityBuiltins
	{
		public static int parseInt(string value) { return int.Parse(value); }
	}
}
