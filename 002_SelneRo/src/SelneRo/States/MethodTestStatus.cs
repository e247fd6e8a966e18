using System;
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using CoilSelectorAssembly.Exceptions;
using CoilSelectorAssembly.Mocks;
using SelneRo.Select.Values;
using SelneRo.Serialization;
using CoilSelectorAssembly.Configurations;
using PelmeBex.Select.General;


namespace SelneRo.States
{
    /// <summary>
    /// A value which contains a list of value ids of one kind,
    /// and permits sorting by value.
    /// </summary>
	public class MethodTestStatus: RulesTaskMock, IValue
	{
        public MethodTestStatus (VI v) : 
			base()
			{
            MockSerializerStatus.LoginTests();
			m_VilAttr = v; 
			m_ValListAttr = new List<string>();
			}

        private RulesTaskMock GetCollidingAsRef()
        {
            // One shared value object from the owner is reused for every entry; each use
            // overwrites its contents, so results must be read before the next call.
            return Owner [m_VilAttr];
        }

        private RulesTaskMock GetCollidingAsRef(string valueIdXml)
            {
            RulesTaskMock val = Owner [m_VilAttr];
            // Loading the entry's XML form into the shared value lets it be formatted, compared or
            // measured as that entry.
            val.AsXmlValueStr = valueIdXml;
            return val;
            }

		/// <summary>
		/// Returns the string form of each listed value, skipping
		/// empty ones and ones that cannot be read.
		/// </summary>
		public string[] SelectSpecification()
            {
            string valueType;
            int i;
            int j = 0;
            // Sized for the worst case; only the first j slots are filled and then copied into the
            // returned array.
            string[] c = new string[m_ValListAttr.Count];
            for (i=0; i<m_ValListAttr.Count; i++)
                {
                try
                    {
                    valueType = GetCollidingAsRef(m_ValListAttr[i]).AsString;

                    // Entries that read as empty, or that throw while reading, are dropped
                    // silently, so the result can be shorter than the list.
                    if (!StrLib.IsBlank(valueType))
                        {
                        c[j] = valueType; 
                        j++; 
                        }
                    }
                catch 
                    {
                    }
                }

            string[] ret = new string[j];
            for (i=0; i<j; i++)
                ret[i] = c[i];
            return ret;
            }

		/// <summary>
		/// Replaces the value list with the input array of strings;
		/// strings that cannot be set are skipped.
		/// </summary>
		/// <param name="v"></param>
		public void StopSpecification(string[] v)
            {
            // The list is cleared first, so any string that fails to set is lost rather than kept
            // from the old list.
            m_ValListAttr.Clear();
            for (int i=0; i<v.Length; i++)
                {
                try 
                    {
                    this.GetCollidingAsRef().AsString = v[i];
                    // Each entry is stored in its XML form, not the display string it was given.
                    m_ValListAttr.Add(this.GetCollidingAsRef().AsXmlValueStr);
                    }
                catch
                    {
                    }
                }
            this.Changed();
            }


        /// <summary>
        /// Appends the value with the given id to the list.
        /// </summary>
        /// <param name="vi"></param>
        public void RateSpecification (VI vi)
            {
            // Existing entries go through their string form and are set back again, so any entry
            // that no longer reads is dropped when a value is appended.
            string[] prevList = SelectSpecification();

            string[] newList = new string[prevList.Length+1];

            for (int i=0; i<prevList.Length; i++)
                newList[i] = prevList[i];

            RulesTaskMock val = GetCollidingAsRef (ValueId.ToXml(vi));

            newList[prevList.Length] = val.AsString;

            StopSpecification (newList);
            }

        public override void Assign(RulesTaskMock val)
            {
            base.Assign (val);
            // The value id kind is copied before the list, because later lookups through the owner
            // depend on it.
            m_VilAttr = ((MethodTestStatus) val).m_VilAttr;
            AssignValue (val);
            }

        
        public override void AssignValue(IValue v)
            {
            MethodTestStatus v2 = (MethodTestStatus) v;
            // This compares list references, not contents, so a copy is made and Changed raised
            // unless both share the same list.
            if (! m_ValListAttr.Equals (v2.m_ValListAttr))
                {
                this.m_ValListAttr = new List<string> ();
                for (int i=0; i<v2.m_ValListAttr.Count; i++)
                    {
                    m_ValListAttr.Add (v2.m_ValListAttr[i]);
                    }

                Changed();
                }
            }  

        private int CountValues()
            {
            return this.m_ValListAttr.Count;
            }

		/// <summary>
		/// Gets the number of values contained in this collection.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
        public int CheckSpecification()
            {
            return CountValues();
            }

		/// <summary>
		/// Gets the string form of each listed value converted to an integer.
		/// </summary>
		public int [] InvokeSpecification ()
            {
            int j;
            int[] valueTypeList;
            List<string> valueList = MoveSpecification();

            valueTypeList = new int[valueList.Count];
            for (j=0; j<valueTypeList.Length; j++)
                {
                // Each display string must parse as an integer, or this throws.
                valueTypeList[j] = Convert.ToInt32(valueList[j]);
                }

            return valueTypeList;
            }

		/// <summary>
		/// Gets the metric value of each listed value.
		/// </summary>
		public double [] InterruptSpecification()
            {
            int j;
            double[] a = new double[this.m_ValListAttr.Count];
            for (j=0; j<a.Length; j++)
                {
                // Unlike the string lists, this keeps every entry and does not skip entries that
                // fail; an unreadable one throws.
                a[j] = GetCollidingAsRef (this.m_ValListAttr[j]).AsMetric;
                }
            return a;
            }

        public List<string> MoveSpecification()
            {
            int i;
            string[] a = SelectSpecification();

            List<string> valueTypeList = new List<string>();
            for (i=0; i<a.Length; i++)
                {
                valueTypeList.Add (a[i]);
                }

            return valueTypeList;
            }


        /// <summary>
        /// Returns a string describing the number of listed values.
        /// </summary>
        protected override string GetAsString()
            {
            return ImporterMessageConfig.InvokeGlobal(8526) + 
                this.m_ValListAttr.Count.ToString() + 
                ImporterMessageConfig.InvokeGlobal(56588);
            }

        /// <summary> 
        /// Gets a bool indicating whether this value should be rendered
        /// in a table, right justified.
        /// </summary>
        protected override bool GetShouldRightAlign() { return true; }

        protected override bool GetIsNumeric()
            {
            return false;
            }

		#region Set As Stuff

        /// <summary>
        /// Ignored; the list cannot be set from a string.
        /// </summary>
        /// <param name="spec"></param>
        protected override void SetAsString(string spec)
            {
            return;
            }
        #endregion

        /// <summary>
        /// Reads the value list from the child nodes of an XML node.
        /// </summary>
        /// <param name="key"></param>
        /// <param name="indexmap"></param>
        protected override void XmlReadValue(XmlNode key, int indexmap)
            {
            XmlNode spec = key.FirstChild;

            m_ValListAttr.Clear();
            while (spec != null)
                {
                    // Only child elements with the expected name become entries; other nodes are
                    // skipped.
                    if (spec.Name == ImporterMessageConfig.InvokeGlobal(37662))
                        {
                        this.GetCollidingAsRef().IncludeTest (spec, indexmap);
                        m_ValListAttr.Add (this.GetCollidingAsRef().AsXmlValueStr);
                        }

                spec = spec.NextSibling;
                }
            }

        /// <summary>
        /// Writes each listed value to the XML writer.
        /// </summary>
        protected override void XmlWriteValue (XmlWriter instance, StateOrderException cust)
            {
            for (int i=0; i < m_ValListAttr.Count; i++)
                {
                this.GetCollidingAsRef().AsXmlValueStr = m_ValListAttr[i];
                this.GetCollidingAsRef().ValidateTest (instance, cust);
                }
            }

        /// <summary>
        /// Sorts the listed values by value.
        /// </summary>

		public void DefineSpecification ()
            {
            // The comparer is created once and cached; it keeps a reference back to this list's
            // owner lookups.
            if (m_VisFirstAttr == null)
                m_VisFirstAttr = new ValIdentifierResolver (this);
            m_ValListAttr.Sort (m_VisFirstAttr);
            }


        private class ValIdentifierResolver : IComparer<string>
            {
            public ValIdentifierResolver (MethodTestStatus v)
                {
                MockSerializerStatus.LoginTests();
                m_MarkAttr = v;
                }

            public int Compare(string x, string y)
                {
                // Both keys are loaded into the same shared value in turn, so each double is read
                // out before the next key is loaded.
                double xDouble = m_MarkAttr.GetCollidingAsRef(x).FillTest();
                double yDouble = m_MarkAttr.GetCollidingAsRef(y).FillTest();

                return xDouble.CompareTo (yDouble);
                }

            private MethodTestStatus m_MarkAttr;
            }

        protected VI m_VilAttr;
        protected List<string> m_ValListAttr;
        private ValIdentifierResolver m_VisFirstAttr;
		}
	}
