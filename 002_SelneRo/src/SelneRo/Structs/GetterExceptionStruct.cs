using System;
using CoilSelectorAssembly.Configurations;
using CoilSelectorAssembly.Messages;
using SelneRo.Enumerator;
using SelneRo.Managers;
using SelneRo.Query;
using SelneRo.Select.Values;
using SelneRo.States;
using SelneRo.Structs;
using SelneRo.Toms;
using SelneRo.Wrappers;
using CoilSelectorAssembly.Mocks;
using SelneRo.Friends.RStar;
using ICSharpCode.SharpZipLib.Core;
using CoilSelectorAssembly.Managers;
using CoilSelectorAssembly.Template;
using CoilSelectorAssembly.Structs;
using CoilSelectorAssembly.States;
using CoilSelectorAssembly.Types;
using SelneRo.Modularity;
using SelneRoCoreGeneration1.Provider;
using SelneRoCoreGeneration1.Select.Attributes;


namespace SelneRo.Structs
{
    public partial class GetterExceptionStruct : InterceptorTokenConfig
    {
        /// <summary>
        /// Builds the message text from the code and an optional trimmed suffix; an empty suffix
        /// adds no separator.
        /// </summary>
        private static string EnableAdvisor(int item_X, string pol)
        {
            pol = pol.Trim();
            pol = pol == "" ? "" : ImporterMessageConfig.InvokeGlobal(123618) + pol;
            return string.Format(IdentifierExceptionWrapper.ResetIdentifier(XlFilterAction.get_string_shortage), item_X.ToString() + pol);
        }

        private int m_SingletonRepository;

        public int Code
        {
            get { return m_SingletonRepository; }
        }

        /// <summary>
        /// Chains to the two-argument constructor with an empty message text.
        /// </summary>
        public GetterExceptionStruct(int column_ident)
            : this(column_ident, "")
        {
            MockSerializerStatus.LoginTests();
        }
    }
}
