using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using PelmeBex.Select.General;

namespace StrLibExample
{
	// Applies the StrLib function named by the first argument to the arguments after it
	// and prints the result, e.g.: StrLibExample.exe PhraseToAcronym "heat transfer coefficient"
	public static class Program
	{
		public static int Main(string[] args)
		{
			if (args.Length < 1)
			{
				Console.Error.WriteLine("usage: StrLibExample FUNCTION [ARG ...]");
				return 2;
			}
			string[] given = args.Skip(1).ToArray();
			foreach (MethodInfo method in typeof(StrLib).GetMethods(BindingFlags.Public | BindingFlags.Static)
				.Where(m => m.Name == args[0] && m.GetParameters().Count(p => !p.IsOut) == given.Length))
			{
				object[] values;
				if (!TryConvert(method.GetParameters(), given, out values))
				{
					continue;
				}
				object result = method.Invoke(null, values);
				if (method.ReturnType != typeof(void))
				{
					Console.WriteLine(Show(result));
				}
				ParameterInfo[] parameters = method.GetParameters();
				for (int i = 0; i < parameters.Length; i++)
				{
					if (parameters[i].ParameterType.IsByRef)
					{
						Console.WriteLine(parameters[i].Name + " = " + Show(values[i]));
					}
				}
				return 0;
			}
			Console.Error.WriteLine("no StrLib function " + args[0] + " takes " + given.Length + " argument(s) of these kinds");
			return 1;
		}

		private static bool TryConvert(ParameterInfo[] parameters, string[] given, out object[] values)
		{
			values = new object[parameters.Length];
			int next = 0;
			for (int i = 0; i < parameters.Length; i++)
			{
				Type type = parameters[i].ParameterType.IsByRef ? parameters[i].ParameterType.GetElementType() : parameters[i].ParameterType;
				if (parameters[i].IsOut)
				{
					values[i] = type.IsValueType ? Activator.CreateInstance(type) : null;
					continue;
				}
				try
				{
					values[i] = type == typeof(string[]) ? given[next].Split(',') : Convert.ChangeType(given[next], type, CultureInfo.InvariantCulture);
				}
				catch (Exception)
				{
					return false;
				}
				next++;
			}
			return true;
		}

		private static string Show(object value)
		{
			if (value is string || !(value is IEnumerable))
			{
				return Convert.ToString(value, CultureInfo.InvariantCulture);
			}
			return "[" + string.Join(", ", ((IEnumerable)value).Cast<object>().Select(Show)) + "]";
		}
	}
}
