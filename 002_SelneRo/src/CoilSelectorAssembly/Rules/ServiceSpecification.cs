/*
 * Resolves a name to a PrototypeID for a WrapperValueFilter subclass, and sets up the base
 * filter's watchers when an instance is built. The constructor first calls
 * MockSerializerStatus.LoginTests, then calls PatchWatcher and fills slots with AwakeWatcher.
 * GetValueByName upper-cases the name it receives and compares it against strings fetched by
 * number from ImporterMessageConfig.InvokeGlobal. On the first match it returns a value read from
 * the base indexer. A name that matches no entry raises an exception.
 */
using System;
using System.Xml.Serialization;
using CoilSelectorAssembly.Configurations;
using SelneRo.Filters;
using SelneRo.Identifiers;
using SelneRo.States;

namespace CoilSelectorAssembly.Rules
{
	internal partial class ServiceSpecification: WrapperValueFilter
	{
		/// <summary>
		/// LoginTests runs before any watcher call, and PatchWatcher(5) runs before the
		/// AwakeWatcher calls. The indices 0 to 4 passed to AwakeWatcher line up with the count of
		/// 5 given to PatchWatcher.
		/// </summary>
		public ServiceSpecification()
		{
			MockSerializerStatus.LoginTests();
			PatchWatcher(5);
			// Slot 0 is the only one given nonzero arguments, 20 and 750; slots 1 to 4 each get 0
			// and 0.
			AwakeWatcher(0, 20, 750);
			AwakeWatcher(1, 0, 0);
			AwakeWatcher(2, 0, 0);
			AwakeWatcher(3, 0, 0);
			AwakeWatcher(4, 0, 0);
		}

		/// <summary>
		/// Checks run top to bottom and return at the first string equal to the upper-cased name. A
		/// null item throws NullReferenceException at the ToUpper call, before any lookup is made.
		/// </summary>
		protected override PrototypeID GetValueByName(string item)
		{
			// ToUpper uses the current culture, so the upper-cased form of a name can differ
			// between cultures. The comparisons below use ordinary string equality, which is
			// ordinal and case-sensitive.
			item = item.ToUpper();
			// Each branch fetches its comparison string from InvokeGlobal on every call. On a
			// match it reads the base indexer with first argument 0, a middle value and a last
			// value. For example, a name equal to the string for 128546 yields this[0, 6, 577].
			// Most branches use middle value 2, and the rest use 3, 4, 5, 6 or 9.
			if (item == ImporterMessageConfig.InvokeGlobal(128546))
			{
				return this[0, 6, 577];
			}
			if (item == ImporterMessageConfig.InvokeGlobal(128570))
			{
				return this[0, 2, 633];
			}
			if (item == ImporterMessageConfig.InvokeGlobal(128582))
			{
				return this[0, 4, 499];
			}
			if (item == ImporterMessageConfig.InvokeGlobal(128612))
			{
				return this[0, 2, 643];
			}
			if (item == ImporterMessageConfig.InvokeGlobal(128624))
			{
				return this[0, 2, 734];
			}
			if (item == ImporterMessageConfig.InvokeGlobal(128636))
			{
				return this[0, 2, 601];
			}
			if (item == ImporterMessageConfig.InvokeGlobal(128652))
			{
				return this[0, 2, 634];
			}
			if (item == ImporterMessageConfig.InvokeGlobal(128662))
			{
				return this[0, 4, 515];
			}
			if (item == ImporterMessageConfig.InvokeGlobal(128688))
			{
				return this[0, 2, 644];
			}
			if (item == ImporterMessageConfig.InvokeGlobal(41608))
			{
				return this[0, 2, 582];
			}
			if (item == ImporterMessageConfig.InvokeGlobal(128702))
			{
				return this[0, 2, 579];
			}
			if (item == ImporterMessageConfig.InvokeGlobal(108576))
			{
				return this[0, 2, 587];
			}
			if (item == ImporterMessageConfig.InvokeGlobal(128714))
			{
				return this[0, 4, 508];
			}
			if (item == ImporterMessageConfig.InvokeGlobal(128740))
			{
				return this[0, 4, 250];
			}
			if (item == ImporterMessageConfig.InvokeGlobal(128758))
			{
				return this[0, 2, 642];
			}
			if (item == ImporterMessageConfig.InvokeGlobal(128766))
			{
				return this[0, 2, 7];
			}
			if (item == ImporterMessageConfig.InvokeGlobal(128780))
			{
				return this[0, 3, 467];
			}
			if (item == ImporterMessageConfig.InvokeGlobal(128810))
			{
				return this[0, 2, 602];
			}
			if (item == ImporterMessageConfig.InvokeGlobal(128822))
			{
				return this[0, 2, 612];
			}
			if (item == ImporterMessageConfig.InvokeGlobal(128836))
			{
				return this[0, 4, 281];
			}
			if (item == ImporterMessageConfig.InvokeGlobal(108466))
			{
				return this[0, 2, 648];
			}
			if (item == ImporterMessageConfig.InvokeGlobal(72900))
			{
				return this[0, 2, 583];
			}
			if (item == ImporterMessageConfig.InvokeGlobal(128862))
			{
				return this[0, 2, 647];
			}
			if (item == ImporterMessageConfig.InvokeGlobal(128874))
			{
				return this[0, 3, 365];
			}
			if (item == ImporterMessageConfig.InvokeGlobal(128894))
			{
				return this[0, 2, 635];
			}
			// The last value 365 appears here with middle value 9 and earlier with 3. The pairs
			// 401 and 383 below follow the same pattern, so only the middle argument tells these
			// results apart.
			if (item == ImporterMessageConfig.InvokeGlobal(128902))
			{
				return this[0, 9, 365];
			}
			if (item == ImporterMessageConfig.InvokeGlobal(128932))
			{
				return this[0, 2, 652];
			}
			if (item == ImporterMessageConfig.InvokeGlobal(128942))
			{
				return this[0, 2, 605];
			}
			if (item == ImporterMessageConfig.InvokeGlobal(128950))
			{
				return this[0, 2, 606];
			}
			if (item == ImporterMessageConfig.InvokeGlobal(128958))
			{
				return this[0, 2, 651];
			}
			if (item == ImporterMessageConfig.InvokeGlobal(128970))
			{
				return this[0, 3, 401];
			}
			if (item == ImporterMessageConfig.InvokeGlobal(128990))
			{
				return this[0, 9, 401];
			}
			if (item == ImporterMessageConfig.InvokeGlobal(129020))
			{
				return this[0, 2, 650];
			}
			if (item == ImporterMessageConfig.InvokeGlobal(129030))
			{
				return this[0, 2, 649];
			}
			if (item == ImporterMessageConfig.InvokeGlobal(129042))
			{
				return this[0, 3, 383];
			}
			if (item == ImporterMessageConfig.InvokeGlobal(129064))
			{
				return this[0, 9, 383];
			}
			if (item == ImporterMessageConfig.InvokeGlobal(129096))
			{
				return this[0, 3, 417];
			}
			if (item == ImporterMessageConfig.InvokeGlobal(129118))
			{
				return this[0, 2, 645];
			}
			if (item == ImporterMessageConfig.InvokeGlobal(27704))
			{
				return this[0, 2, 596];
			}
			if (item == ImporterMessageConfig.InvokeGlobal(129130))
			{
				return this[0, 2, 598];
			}
			if (item == ImporterMessageConfig.InvokeGlobal(41950))
			{
				return this[0, 2, 588];
			}
			if (item == ImporterMessageConfig.InvokeGlobal(129140))
			{
				return this[0, 2, 589];
			}
			if (item == ImporterMessageConfig.InvokeGlobal(129150))
			{
				return this[0, 4, 209];
			}
			if (item == ImporterMessageConfig.InvokeGlobal(129168))
			{
				return this[0, 2, 599];
			}
			if (item == ImporterMessageConfig.InvokeGlobal(129176))
			{
				return this[0, 2, 593];
			}
			if (item == ImporterMessageConfig.InvokeGlobal(129186))
			{
				return this[0, 4, 270];
			}
			if (item == ImporterMessageConfig.InvokeGlobal(129210))
			{
				return this[0, 2, 592];
			}
			if (item == ImporterMessageConfig.InvokeGlobal(129220))
			{
				return this[0, 5, 268];
			}
			if (item == ImporterMessageConfig.InvokeGlobal(70772))
			{
				return this[0, 2, 594];
			}
			if (item == ImporterMessageConfig.InvokeGlobal(129250))
			{
				return this[0, 2, 595];
			}
			if (item == ImporterMessageConfig.InvokeGlobal(129260))
			{
				return this[0, 3, 478];
			}
			if (item == ImporterMessageConfig.InvokeGlobal(129270))
			{
				return this[0, 2, 585];
			}
			if (item == ImporterMessageConfig.InvokeGlobal(129282))
			{
				return this[0, 2, 597];
			}
			if (item == ImporterMessageConfig.InvokeGlobal(129292))
			{
				return this[0, 2, 591];
			}
			if (item == ImporterMessageConfig.InvokeGlobal(129302))
			{
				return this[0, 2, 590];
			}
			if (item == ImporterMessageConfig.InvokeGlobal(129312))
			{
				return this[0, 4, 226];
			}
			if (item == ImporterMessageConfig.InvokeGlobal(27194))
			{
				return this[0, 2, 581];
			}
			if (item == ImporterMessageConfig.InvokeGlobal(129330))
			{
				return this[0, 2, 586];
			}
			if (item == ImporterMessageConfig.InvokeGlobal(129342))
			{
				return this[0, 4, 260];
			}
			if (item == ImporterMessageConfig.InvokeGlobal(129362))
			{
				return this[0, 9, 257];
			}
			if (item == ImporterMessageConfig.InvokeGlobal(129388))
			{
				return this[0, 2, 646];
			}
			if (item == ImporterMessageConfig.InvokeGlobal(129396))
			{
				return this[0, 4, 236];
			}
			// Reached only when no branch matched. The message format also comes from
			// InvokeGlobal, and it receives the upper-cased item rather than the name as passed
			// in.
			throw new Exception(string.Format(ImporterMessageConfig.InvokeGlobal(482), item));
		}

		/// <summary>
		/// The override has an empty body, so calls to it on this type take no action with any of
		/// the four arguments.
		/// </summary>
		protected override void EnforceConstraints(int offsetres, int sum_connection,
			int nextrule, PrototypeID vis2)
		{ }
	}
}
