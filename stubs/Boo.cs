// Stand-in for the Boo language runtime (Boo.Lang, Boo.Lang.Runtime) that the converted scripts call.
using System;
using System.Reflection;

namespace Boo.Lang
{
	public class List<T> : System.Collections.Generic.List<T> { }
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string lhs, object rhs) { return lhs + rhs; }

		public static object Coerce(object value, Type toType)
		{
			if (value == null || toType.IsInstanceOfType(value)) return value;
			return Convert.ChangeType(value, toType);
		}

		/// <summary>Sets a field or property by name on the target.</summary>
		public static object SetProperty(object target, string name, object value)
		{
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			FieldInfo f = target.GetType().GetField(name, flags);
			if (f != null) f.SetValue(target, Coerce(value, f.FieldType));
			else
			{
				PropertyInfo p = target.GetType().GetProperty(name, flags);
				p.SetValue(target, Coerce(value, p.PropertyType));
			}
			return value;
		}
	}
}
