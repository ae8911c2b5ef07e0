// Stand-in for UnityScript.Lang.UnityBuiltins, UnityScript's runtime library of global functions.
using System.Globalization;

namespace UnityScript.Lang
{
	public static class UnityBuiltins
	{
		public static int parseInt(string value)
		{
			return int.Parse(value, CultureInfo.InvariantCulture);
		}

		public static int parseInt(int value)
		{
			return value;
		}

		public static int parseInt(float value)
		{
			return (int)value;
		}
	}
}
