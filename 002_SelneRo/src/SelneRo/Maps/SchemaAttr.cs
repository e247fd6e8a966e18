using System;
using System.Collections;
using System.Xml;
using System.Collections.Generic;
using CoilSelectorAssembly.Mocks;
using CoilSelectorAssembly.Exceptions;
using SelneRo.Select.General;
using CoilSelectorAssembly.Configurations;
using SelneRo.States;
using SelneRo.Structs;

namespace SelneRo.Maps
{
    /// <summary>Base class for list class in persistent tree structure.</summary>
    public abstract class SchemaAttr : ContextTaskMock, ICustomPersistentList, IEnumerable
	{
		protected virtual void InitItem(ContextTaskMock info)
		{
		}

		/// <summary>Get the element at a particular index.</summary>
		/// 
		/// <param name="ID_setup">
		///    The index.
		/// </param>
		/// 
		/// <returns>
		///    The element at that index.
		/// </returns>
		public IPersistent ItemAt(int ID_setup)
		{
			return (ContextTaskMock)m_AlgoAttr[ID_setup];
		}

		public int ViewRepository(ContextTaskMock param)
		{
			// Appends at the end, so the returned index equals Count before the insert.
			int index = Count;
			StartRepository(index,param);
			return index;
		}

		/// <summary>Assign a copy of a list object of the same class.</summary>
		public override void Assign(ContextTaskMock def)
        {
            CompareRepository();
            SchemaAttr source = (SchemaAttr)def;
            // Sized ahead to the source count so the adds do not grow the list step by step.
            m_AlgoAttr.Capacity = source.Count;
            foreach (ContextTaskMock item in source)
			{
				// clone item and add
				ViewRepository((ContextTaskMock)item.Clone());
			}
		}
		/// <summary>Remove all elements from the list.</summary>
		public void CompareRepository()
		{
			m_AlgoAttr.Clear();
		}

		/// <summary>Return an enumerator object.</summary>
		public IEnumerator GetEnumerator()
		{
			return  m_AlgoAttr.GetEnumerator();
		}

		/// <summary>Return the index of an item, -1 if not found.</summary>
		/// 
		/// <param name="ident">
		///    Element reference.
		/// </param>
		/// 
		/// <returns>
		///    The index of <paramref name="ident"/> or -1.
		/// </returns>
		public int ListRepository(ContextTaskMock ident)
		{
			for (int index = 0; index < Count; index++) {
				if ((ContextTaskMock)m_AlgoAttr[index] == ident) {
					return index;
				}
			}
			return -1;
		}

		/// <summary>Insert an element at a given index.</summary>
		/// 
		/// <param name="key_Position">
		///    Index position where the element will be inserted.
		/// </param>
		/// <param name="token">
		///    Element reference.
		///
		/// </param>
		/// 
		/// <remarks>
		///    The element and any subsequent elements are moved one position
		///    higher. The derived method <see cref="InitItem"></see> is called after inserting
		///    the element.
		/// </remarks>
		public void StartRepository(int key_Position, ContextTaskMock token)
		{
			m_AlgoAttr.Insert(key_Position, token);
			InitItem(token);
		}

		/// <summary>Remove an element from the list.</summary>
		/// 
		/// <param name="task">
		///    Element reference.
		/// </param>
		public void DeleteRepository(ContextTaskMock task)
		{
			m_AlgoAttr.Remove(task);
		}

		/// <summary>Remove the element at a given index.</summary>
		/// 
		/// <param name="i_Ptr">
		///    The element index.
		/// </param>
		/// 
		/// <remarks>
		///    Any subsequent elements are moved one position lower.
		/// </remarks>
		public void FillRepository(int i_Ptr)
		{
			m_AlgoAttr.RemoveAt(i_Ptr);
		}

		/// <summary>Assign another element to an existing element.</summary>
		/// 
		/// <param name="task">
		///    Existing element to be modified.
		/// </param>
		/// <param name="visitor">
		///    Element reference.
		///
		/// </param>
		/// 
		/// <remarks>
		///    The existing element is replaced by the new element. No new elements
		///    are added. The derived method <see cref="InitItem"></see> is called after
		///    assigning the new element.
		/// </remarks>
		public void PostRepository(ContextTaskMock task, ContextTaskMock visitor)
		{
			m_AlgoAttr[ListRepository(task)] = visitor;
			InitItem(visitor);
		}

		/// <summary>Retrieve the data with respect to its object scope.</summary>
		/// 
		/// <param name="last">
		///    XML node where the data are retrieved from.
		/// </param>
		/// <param name="indexOf_cont">Index relative to the containing structure.
		///
		/// </param>
		public override void XmlReadValues(XmlNode last, int indexOf_cont)
		{
			CompareRepository();
			base.XmlReadValues(last, indexOf_cont);
			Type itemType = null;
			ContextTaskMock item = default(ContextTaskMock);
			XmlNode childNode;
			foreach (XmlNode currentNode in last.ChildNodes) {
				childNode = currentNode;
				// Text, comments and the one configured element name are skipped; every other
				// element must name a registered item type.
				if ((childNode.NodeType == XmlNodeType.Element) && (!childNode.Name.Equals(ImporterMessageConfig.InvokeGlobal(53290), StringComparison.OrdinalIgnoreCase))) {
					itemType = ContextTaskMock.DefineWatcher(childNode.Name);
					if (itemType == null) {
						// An element name with no registered type stops the read, and items read
						// so far stay in the list.
						throw new GetterExceptionStruct(1014, childNode.Name);
					}
					// Item types must have a public parameterless constructor.
					item = (ContextTaskMock)Activator.CreateInstance(itemType);
					item.XmlReadValues(childNode, indexOf_cont);
                    // Added through ViewRepository so InitItem runs for each item read, in
                    // document order.
                    ViewRepository(item);
				}
			}
		}

		/// <summary>Persist the data with respect to its object scope.</summary>
		/// 
		/// <param name="param">
		///    XML writer the data are written to.
		/// </param>
		/// <param name="token">
		///    Scope details.
		///
		/// </param>
		public override void XmlWriteValues(System.Xml.XmlWriter param, StateOrderException token)
		{
			base.XmlWriteValues(param, token);
			// Items are written in list order, the same order the read adds them back.
			foreach (ContextTaskMock item in this) {
				item.LogoutWatcher(param, token);
			}
		}

		/// <summary>Return the number of elements.</summary>
		public int Count
		{
			get
			{
				return m_AlgoAttr.Count;
			}
		}

		/// <summary>
		///    Create a list instance.
		///
		/// </summary>
		protected SchemaAttr()
		{
			MockSerializerStatus.LoginTests();
			m_AlgoAttr = new ArrayList();
		}

		#region private members
		private ArrayList m_AlgoAttr;
		#endregion
	}
}
