// Stand-in for Boo's runtime (Boo.Lang.Runtime.RuntimeServices), which code compiled from UnityScript
// calls for its dynamic operators: equality, string addition, unboxing and type coercion.
using System;
using System.Globalization;
using System.Reflection;

namespace Boo.Lang.Runtime {

	public static class RuntimeServices {

		// String addition: lhs followed by rhs as text (nothing for null).
		public static string op_Addition(string lhs, object rhs) {
			return lhs + Convert.ToString(rhs, CultureInfo.InvariantCulture);
		}

		public static int UnboxInt32(object value) {
			return Convert.ToInt32(value, CultureInfo.InvariantCulture);
		}

		// ==: the same object, numbers of equal value, or objects that call each other equal
		// (a destroyed Unity object equals null).
		public static bool EqualityOperator(object lhs, object rhs) {
			if (lhs == rhs) return true;
			if (lhs == null) return rhs.Equals(lhs);
			if (rhs == null) return lhs.Equals(rhs);
			if (IsNumber(lhs) && IsNumber(rhs)) {
				return Convert.ToDouble(lhs, CultureInfo.InvariantCulture) == Convert.ToDouble(rhs, CultureInfo.InvariantCulture);
			}
			return lhs.Equals(rhs) || rhs.Equals(lhs);
		}

		public static new bool Equals(object lhs, object rhs) {
			return EqualityOperator(lhs, rhs);
		}

		// Converts value to toType: as it is when it already is one, by Convert for numbers and
		// strings, else by a conversion operator of either type.
		public static object Coerce(object value, Type toType) {
			if (value == null || toType.IsInstanceOfType(value)) return value;
			if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(toType) && !toType.IsEnum)
				return Convert.ChangeType(value, toType, CultureInfo.InvariantCulture);
			foreach (Type t in new Type[] { value.GetType(), toType }) {
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Public | BindingFlags.Static)) {
					if ((m.Name == "op_Implicit" || m.Name == "op_Explicit") && m.ReturnType == toType
						&& m.GetParameters()[0].ParameterType.IsInstanceOfType(value))
						return m.Invoke(null, new object[] { value });
				}
			}
			throw new InvalidCastException("Cannot coerce " + value.GetType() + " to " + toType + ".");
		}

		static bool IsNumber(object o) {
			switch (Type.GetTypeCode(o.GetType())) {
				case TypeCode.SByte: case TypeCode.Byte: case TypeCode.Int16: case TypeCode.UInt16:
				case TypeCode.Int32: case TypeCode.UInt32: case TypeCode.Int64: case TypeCode.UInt64:
				case TypeCode.Single: case TypeCode.Double: case TypeCode.Decimal:
					return true;
			}
			return false;
		}
	}
}
