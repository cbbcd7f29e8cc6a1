// Stand-in for the Unity engine's scripting runtimes (UnityScript.Lang, Boo.Lang.Runtime): only the
// calls these scripts make, done by reflection; no compiler or other runtime service is here.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityScript.Lang
{
	public class Array
	{
		private readonly List<object> _items = new List<object>();

		public int length => _items.Count;

		public object this[int index] => _items[index];

		public void Add(object value) => _items.Add(value);
	}

	public static class Extensions
	{
		public static int get_length(System.Array array) => array.Length;
	}

	public static class UnityRuntimeServices
	{
		public static object GetProperty(object target, string name)
		{
			PropertyInfo property = target.GetType().GetProperty(name);
			return property != null ? property.GetValue(target) : target.GetType().GetField(name).GetValue(target);
		}

		public static object Invoke(object target, string name, object[] args, Type scriptBaseType)
		{
			MethodInfo method = target.GetType().GetMethods().First(m => m.Name == name && !m.IsGenericMethod
				&& m.GetParameters().Length == args.Length
				&& m.GetParameters().Select((p, i) => args[i] == null || p.ParameterType.IsInstanceOfType(args[i])).All(fits => fits));
			return method.Invoke(target, args);
		}
	}
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		/// <summary>Every value these scripts coerce already has the type asked.</summary>
		public static object Coerce(object value, Type type) => value;

		public static bool ToBool(object value)
		{
			if (value is bool b) return b;
			if (value is UnityEngine.Object o) return o;
			return value != null;
		}

		public static object InvokeBinaryOperator(string name, object left, object right)
		{
			switch (name)
			{
				case "op_Addition": return string.Concat(left, right);
				case "op_GreaterThan": return Convert.ToDouble(left) > Convert.ToDouble(right);
				case "op_LessThan": return Convert.ToDouble(left) < Convert.ToDouble(right);
			}
			throw new NotSupportedException(name);
		}

		public static bool EqualityOperator(object left, object right) => Equals(left, right);
	}
}
