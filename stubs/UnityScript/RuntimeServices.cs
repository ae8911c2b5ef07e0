// Stand-in for Boo.Lang.Runtime.RuntimeServices, UnityScript's runtime helper that the compiled scripts call for "+" and "==" on untyped values.
using System;
using System.Globalization;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(object lhs, object rhs)
		{
			return Convert.ToString(lhs, CultureInfo.InvariantCulture) + Convert.ToString(rhs, CultureInfo.InvariantCulture);
		}

		public static bool op_Equality(object lhs, object rhs)
		{
			return EqualityOperator(lhs, rhs);
		}

		public static bool EqualityOperator(object lhs, object rhs)
		{
			return Equals(lhs, rhs);
		}
	}
}
