/*
 * Exception carrying an integer code, with a message built from a formatted text that takes the
 * code plus an optional argument suffix.
 */
using System;
using CoilSelectorAssembly.Configurations;
using CoilSelectorAssembly.Messages;
using SelneRo.Managers;
using SelneRo.Select.Values;
using SelneRo.States;
using SelneRo.Structs;
using SelneRo.Wrappers;
using CoilSelectorAssembly.Mocks;
using ICSharpCode.SharpZipLib.Core;


namespace SelneRo.Structs
{
    public partial class GetterExceptionStruct : InterceptorTokenConfig
    {
        /// <summary>
        /// Trims pol, and if anything is left puts message 123618 in front of it. Code and suffix
        /// form one argument to the format. Example: code 7 and " x " give "7" + prefix + "x". A
        /// null pol throws NullReferenceException at Trim.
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
        /// Keeps the code and builds the message from it and the argument text.
        /// </summary>
        public GetterExceptionStruct(int code, string arg)
            : base(EnableAdvisor(code, arg))
        {
            MockSerializerStatus.LoginTests();
            m_SingletonRepository = code;
        }

        /// <summary>
        /// Passes an empty argument, so the message carries the code with no suffix.
        /// </summary>
        public GetterExceptionStruct(int column_ident)
            : this(column_ident, "")
        {
            MockSerializerStatus.LoginTests();
        }
    }
}
