/*
 * Keeps an ordered list of VI ids that allows duplicates, exposed through IList<VI> and
 * IValueIdList, with set-style operations on top. Every member reads or changes the one private
 * List<VI>. Insertion order is kept unless ForgotTest sorts the list or WriteTest swaps entries.
 * Union, Intersect and the removal helpers change this list in place and do not return a new one.
 */
using System;
using System.Collections.Generic;
using SelneRo.Select.Values;
using SelneRo.Select.General;

namespace CoilSelectorAssembly.Configurations
{
	public class HelperTokenConfig : IList<VI>, ICloneable, IValueIdList
	{
        /// <summary>
        /// Backing store shared by all members; the constructors set it and no member replaces it.
        /// </summary>
        private List<VI> _InvocationValue;

		public HelperTokenConfig()
		{
			_InvocationValue = new List<VI>();
		}

		public HelperTokenConfig(params VI[] items)
			: this()
		{
			AddRange(items);
		}


		public void AddRange(params VI[] items)
		{
            _InvocationValue.AddRange(items);
		}
		
		public void Add(VI item)
		{
            _InvocationValue.Add(item);
		}

		/// <summary>
		/// Appends every id of task in task's order. task must be a HelperTokenConfig, or the cast
		/// throws InvalidCastException.
		/// </summary>
		public void ResolveTest(IValueIdList task)
		{
            _InvocationValue.AddRange(((HelperTokenConfig)task)._InvocationValue);
		}

		public void Clear()
		{
            _InvocationValue.Clear();
		}

		public object Clone()
		{
			// Builds a new list and copies the entries in order through ResolveTest, so later Add
			// or Remove calls on either list do not affect the other.
			HelperTokenConfig copy = new HelperTokenConfig();
			copy.ResolveTest(this);
			return copy;
		}

		public bool Contains(VI task)
		{
			return IndexOf(task) >= 0;
		}


		/// <summary>
		/// Linear scan that compares with the == operator on VI. It returns the first matching
		/// position or -1, so with duplicates only the earliest is found.
		/// </summary>
		public int IndexOf(VI last)
		{
			int index; int count = Count;
			for (index = 0; index < count; index++)
			{
                if (_InvocationValue[index] == last)
				{
					return index;
				}
			}
			return -1;
		}

		public bool Remove(VI reference)
		{
			int index = IndexOf(reference);
			if (index < 0)
			{
				return false;
			}
            _InvocationValue.RemoveAt(index);
			return true;
		}


		public IEnumerator<VI> GetEnumerator()
		{
			return _InvocationValue.GetEnumerator();
		}
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return _InvocationValue.GetEnumerator();
		}


		/// <summary>
		/// Inserts at the given position. List&lt;VI&gt;.Insert accepts positions 0 through Count
		/// and throws outside that range.
		/// </summary>
		public void FlushTest(int indexOfvalue, VI result)
		{
            _InvocationValue.Insert(indexOfvalue, result);
		}

		public void Intersect(IValueIdList key)
		{
            // Walks from the end so that removing an entry does not shift the indices still to be
            // visited. Example: [a,b,c] intersected with {b} removes c at 2, then a at 0, leaving
            // [b].
            for (int index = Count - 1; index >= 0; index--)
			{
				if (!key.Contains(this[index]))
				{
					RunTest(index);
				}
			}
		}
		
		public void RunTest(int key_amount)
		{
            _InvocationValue.RemoveAt(key_amount);
		}
		
		/// <summary>
		/// Each listed item removes only its first occurrence; an item that is not in the list is
		/// ignored.
		/// </summary>
		public void AssetTest(params VI[] items)
		{
			foreach (VI item in items)
			{
                _InvocationValue.Remove(item);
			}
		}

		public void SetTest(HelperTokenConfig last)
		{
			foreach (VI item in last)
			{
                _InvocationValue.Remove(item);
			}
		}

		public void ForgotTest()
		{
            _InvocationValue.Sort();
		}

		public string[] DisableTest()
		{
			string[] descriptions = new string[Count];
			for (int index = 0; index < Count; index++)
			{
				descriptions[index] = ValueId.GetDescription(this[index]);
			}
			return descriptions;
		}
		
		public VI[] CollectTest()
		{
			VI[] items = new VI[Count];
            _InvocationValue.CopyTo(items);
			return items;
		}

		/// <summary>
		/// Adds each key entry that is not already present. Contains sees earlier additions, so a
		/// duplicate in key is added once. Example: [a] united with [b,b] gives [a,b].
		/// </summary>
		public void Union(IValueIdList key)
		{
            for (int index = 0; index < key.Count; index++)
			{
				if (!Contains(key[index]))
				{
					Add(key[index]);
				}
			}
		}

		/// <summary>
		/// Swaps the entries at two positions; equal indices leave the list unchanged.
		/// </summary>
		public void WriteTest(int remove_IDENTAt, int versioncont)
		{
            VI swap = _InvocationValue[remove_IDENTAt];
            _InvocationValue[remove_IDENTAt] = _InvocationValue[versioncont];
            _InvocationValue[versioncont] = swap;
		}


        public int Count
		{
			get
			{
                return _InvocationValue.Count;
			}
		}

		public VI this[int no__last]
		{
			get
			{
                return _InvocationValue[no__last];
			}
			set
			{
                _InvocationValue[no__last] = value;
			}
		}

		public void SearchTest(Array array, int ivk_Y)
		{
			VI[] items = null;
			SelneRo.Maps.SerializerWrapperMap.MoveException(ref items, _InvocationValue.Count);
            _InvocationValue.CopyTo(items);
            items.CopyTo(array, 0);
		}

		public bool IsReadOnly
		{
			get
			{
				return false;
			}
		}


        VI System.Collections.Generic.IList< VI >.this[int iID]
		{
			get
			{
                return this[iID];
			}
			set
			{
				this[iID] = value;
			}
		}

        void System.Collections.Generic.IList<VI>.Insert(int info_Position, VI caller)
		{
            _InvocationValue.Insert(info_Position, caller);
		}

        void System.Collections.Generic.IList<VI>.RemoveAt(int indexOf_asset)
		{
            _InvocationValue.RemoveAt(indexOf_asset);
		}


        /// <summary>
        /// Unlike the public IndexOf, this defers to List&lt;VI&gt;.IndexOf, which compares with
        /// Equals rather than ==.
        /// </summary>
        int System.Collections.Generic.IList<VI>.IndexOf(VI instance)
        {
            return _InvocationValue.IndexOf(instance);
        }

        public bool FindTest()
        {
            return false;
        }

        void System.Collections.Generic.ICollection<VI>.CopyTo(VI[] init, int sumord)
        {
            _InvocationValue.CopyTo(init, sumord);
        }
    }
}
