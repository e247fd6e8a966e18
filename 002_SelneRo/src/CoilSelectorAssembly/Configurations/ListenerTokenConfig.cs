/*
 * Builds a display string from a template in which each %Nv marker, N being one digit, is replaced
 * by the text of a value looked up through Owner by the Nth entry of a reference list. ViewPage
 * does the scan and AddPage parses each marker; both string getters share the scan and differ only
 * in inserting the report form or the plain form of each value. The template and list come from
 * the constructor or from Assign, and the value is not persisted, so text assignment and XML
 * reading and writing do nothing.
 */
using System;
using System.Xml;
using CoilSelectorAssembly.Exceptions;
using SelneRo.Select.Values;
using CoilSelectorAssembly.Mocks;
using SelneRo.States;
namespace CoilSelectorAssembly.Configurations
{
    public class ListenerTokenConfig : RulesTaskMock, IValue
    {
        private string m_ExceptionRepository;
        private HelperTokenConfig m_InvocationRepository;
        /// <summary>
        /// Accepts a marker only when the character at ivk+1 is a digit and the one at ivk+2 is
        /// 'v'. On success it moves ivk onto the digit and returns that digit, so only indexes 0 to
        /// 9 can be named: for "%3v" at ivk 0, ivk becomes 1 and role 3. On failure ivk is
        /// unchanged and role is 0.
        /// </summary>
        private bool AddPage(string first, ref int ivk, out int role)
        {
            if (first.Length - ivk <= 2 || first[ivk + 2] != 'v' || !Char.IsDigit(first[ivk + 1]))
            {
                role = 0;
                return false;
            }
            role = int.Parse(first[ivk = ivk + 1].ToString());
            return true;
        }
        private string ViewPage(bool isspec)
        {
            string res = "";
            int j;
            for (int i = 0; i < ComparePage().Length; i++)
                if (ComparePage()[i] == '%')
                {
                    if (i == ComparePage().Length - 1) // means we have '%' as the last symbol
                    {
                        res += '?';
                        continue;
                    }

                    if (ComparePage()[i+1] == '%')
                    {
                        // users are trying to print out the percent sign--just bypass this
                        res += '%';
                        ++i;
                        continue;
                    }

                    // After a successful parse i sits on the digit, so the ++i below and the loop
                    // step skip the 'v'. A malformed marker such as "%x" prints '?' and consumes
                    // its next character.
                    if (!AddPage(ComparePage(), ref i, out j))
                    {
                        res += '?';
                        ++i;
                        continue;
                    }

                    // An index past the reference list also prints '?', e.g. "%5v" with two
                    // entries.
                    if (j >= DeletePage().Count)
                    {
                        res += '?';
                        ++i;
                        continue;
                    }

                    if (isspec)
                        res += Owner[DeletePage()[j]].AsReportString;
                    else
                        res += Owner[DeletePage()[j]].AsString;
                    ++i;
                  continue;
                }
              else
                    res += ComparePage()[i];
            return res;
        }
        protected override string GetAsReportString()
        {
            return ViewPage(true);
        }
        protected override string GetAsString()
        {
            return ViewPage(false);
        }

        protected internal override string GetDescriptionSuffix()
        {
            return Owner[DeletePage()[0]].GetDescriptionSuffix();
        }
        protected override bool GetIsPersistent()
        {
            return false;
        }
        protected override void SetAsString(string ident)
        {
        }
        protected override void XmlReadValue(XmlNode info, int b)
        {
        }
        protected override void XmlWriteValue(XmlWriter key, StateOrderException ord)
        {
        }
        public ListenerTokenConfig(string param, VI[] result)
        {
            MockSerializerStatus.LoginTests();

            m_ExceptionRepository = param;
            m_InvocationRepository = new HelperTokenConfig(result);
        }
        public override void Assign(RulesTaskMock def)
        {
            base.Assign(def);
            // Expects def to be a ListenerTokenConfig; the reference list is taken as a Clone()
            // rather than as the same instance.
            ListenerTokenConfig mem_def = def as ListenerTokenConfig;
            ListPage(mem_def.ComparePage());
            FillPage((HelperTokenConfig) mem_def.DeletePage().Clone());
        }
        public override void AssignValue(IValue task)
        {
        }
        public string ComparePage()
        {
            return m_ExceptionRepository;
        }
        public void ListPage(string asset)
        {
            m_ExceptionRepository = asset;
        }
        public HelperTokenConfig DeletePage()
        {
            return m_InvocationRepository;
        }
        public void FillPage(HelperTokenConfig reference)
        {
            m_InvocationRepository = reference;
        }
        protected override bool GetIsNumeric()
        {
            return false;
        }
    }
}
