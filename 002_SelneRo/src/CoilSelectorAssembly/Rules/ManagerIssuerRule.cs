/*
 * Keeps product items in a list in the order they were added and exposes them to COM through
 * IProductItems, with a count, an indexer and Clear. GetEnumerator and _NewEnum each hand out a
 * separate ItemsEnum that copies the list when it is created, so a later Add or Clear does not
 * change a walk already under way.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using SelneRo.Select.ProductItems;

namespace CoilSelectorAssembly.Rules
{
	/// <summary>
	/// The COM collection of product items (selection lists and CreateProductItemList).
	/// </summary>
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(IProductItems))]
	public class ManagerIssuerRule : IProductItems
	{
		private readonly List<IProductItem> m_Items = new List<IProductItem>();

		public void Add(IProductItem newItem)
		{
			m_Items.Add(newItem);
		}

		public int Count
		{
			get { return m_Items.Count; }
		}

		public void Clear()
		{
			m_Items.Clear();
		}

		public IProductItem this[int index]
		{
			// An index outside 0 to Count - 1 makes List<T> throw ArgumentOutOfRangeException.
			get { return m_Items[index]; }
		}

		public IProductItemsEnum GetEnumerator()
		{
			return new ItemsEnum(m_Items);
		}

		public IEnumerator _NewEnum()
		{
			return new ItemsEnum(m_Items);
		}

		/// <summary>
		/// Walks the items as they stand when it is created.
		/// </summary>
		[ComVisible(true)]
		[ClassInterface(ClassInterfaceType.None)]
		private class ItemsEnum : IProductItemsEnum, IEnumerator
		{
			private readonly IProductItem[] m_Items;
			private int m_Index = -1;

			public ItemsEnum(List<IProductItem> items)
			{
				m_Items = items.ToArray();
			}

			public bool MoveNext()
			{
				// The index stops at Length, so calling MoveNext again after the end keeps
				// returning false and never moves the index further.
				if (m_Index < m_Items.Length)
				{
					m_Index++;
				}
				return m_Index < m_Items.Length;
			}

			public IProductItem Current
			{
				get { return GetCurrent(); }
			}

			object IEnumerator.Current
			{
				get { return GetCurrent(); }
			}

			public void Reset()
			{
				m_Index = -1;
			}

			public IProductItem GetCurrent()
			{
				// Current throws before the first MoveNext (index -1) and after the walk has
				// passed the last item.
				if (m_Index < 0 || m_Index >= m_Items.Length)
				{
					throw new InvalidOperationException();
				}
				return m_Items[m_Index];
			}
		}
	}
}
