/*
 * Fills static delegate fields by metadata token. The type whose TypeDef token is 0x02000000 plus
 * typemdt is resolved from the manifest module, which the static constructor caches. Each of that
 * type's public fields then receives a delegate of that type, bound to the method whose token is
 * the field's token plus 0x06000000.
 */
using System;
	using System.Reflection;
	using System.Reflection.Emit;
namespace CoilSelectorAssembly.Messages
{
	internal class GlobalAdapter
	{
		internal delegate void RefAdapter(object o);
		internal static Module adapterAdapter;
		static GlobalAdapter ()
		{
			SelneRo.States.MockSerializerStatus.LoginTests();
			GlobalAdapter.adapterAdapter = typeof (GlobalAdapter).Assembly.ManifestModule;
		}

		public GlobalAdapter ()
		{
			SelneRo.States.MockSerializerStatus.LoginTests();
		}

		internal static void ConcatTests(int typemdt)
		{
			Type t = GlobalAdapter.adapterAdapter.ResolveType(0x2000000 + typemdt);
			FieldInfo[] fields = t.GetFields ();
			foreach (FieldInfo fi in fields) {
				MethodInfo method = (MethodInfo)GlobalAdapter.adapterAdapter.ResolveMethod (fi.MetadataToken + 0x6000000);
				fi.SetValue (null, Delegate.CreateDelegate (t, method));
			}
		}
	}
}
