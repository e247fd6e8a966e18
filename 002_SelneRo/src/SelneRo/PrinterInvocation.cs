using System;
using System.Xml;
using SelneRo.Select.Values;
using CoilSelectorAssembly.Exceptions;
using CoilSelectorAssembly.Mocks;

namespace SelneRo
{
    namespace States
    {
        /// <summary>
        /// Expresses the string value(User-specified item).
        /// Details are omitted.
        /// </summary>
        public class PrinterInvocation : RulesTaskMock, IValue
        {
            #region Fields

            /// <summary>
            /// The contents of the field.
            /// </summary>
            private string _MapperInvocation;
            #endregion Fields

            /// <summary>
            /// Return the name of the value.
            /// </summary>
            /// <returns>The name of the value.</returns>
            protected override string GetAsString()
            {
                return this.NewPage();
            }

            /// <summary>
            /// Sets the name of the value.
            /// </summary>
            /// <param name="key">The name of the value.</param>
            protected override void SetAsString(string key)
            {
                this.ResetPage(key);
            }

            /// <summary>
            /// Assigns the specified string.
            /// </summary>
            /// <param name="info">The string you want to assign.</param>
            protected void RevertObserver(string info)
            {
                // Null is stored as "" so that reading the value never gives null and comparisons
                // stay well defined.
                if (info == null)
                {
                    info = ""; //// Since the type of filed is a string type, it is impossible to have a null.
                }

                //// If a value is changed, it invokes OnValueChanged().    
                if (this.NewPage() != info)
                {
                    this._MapperInvocation = info;
                    this.Changed();
                }
            }

            /// <summary>
            /// Reads an XML and sets value to VirtualParameter accordingly.
            /// </summary>
            /// <param name="asset">Node for VirtualParameter</param>
            /// <param name="num_ord">For compatibility</param>
            protected override void XmlReadValue(XmlNode asset, int num_ord)
            {
                // XML reading and AssignValue write the field directly, so they skip null
                // conversion and never raise the change notification.
                this._MapperInvocation = asset.InnerText;
            }

            /// <summary>
            /// XmlNode for VirtualParameter is output to an XML file.
            /// </summary>
            /// <param name="value">Writer to write the value</param>
            /// <param name="cfg">StateOrderException</param>
            protected override void XmlWriteValue(XmlWriter value, StateOrderException cfg)
            {
                value.WriteString(this._MapperInvocation);
            }

            #region Constructors

            /// <summary>
            /// Initializes a new instance of the <see cref="SelneRo.States.PrinterInvocation"/> class.
            /// Initial value is an empty string("").
            /// </summary>
            public PrinterInvocation()
            {
                MockSerializerStatus.LoginTests();
                this._MapperInvocation = "";
            }

            /// <summary>
            /// Initializes a new instance of the <see cref="SelneRo.States.PrinterInvocation"/> class.
            /// </summary>
            /// <param name="res">A initial value.</param>
            public PrinterInvocation(string res)
            {
                MockSerializerStatus.LoginTests();
                // This constructor stores the argument as given, so passing null leaves the field
                // null, unlike the setter, which turns null into "".
                this._MapperInvocation = res;
            }

            #endregion Constructors

            #region Methods

            /// <summary>
            /// Assigns the value of the specified VirtualParameter(IValue).
            /// </summary>
            /// <param name="setup">VirtualParameter whose type is StringValueParameter.</param>
            public override void AssignValue(IValue setup)
            {
                //// This method throws NullReferenceException when class of argument is not StringValueParameter.
                this._MapperInvocation = (setup as PrinterInvocation).NewPage();
            }

            /// <summary>
            /// XmlNodeを使って値を取得する。
            /// </summary>
            /// <param name="task">XmlNode</param>
            /// <param name="row_map"> </param>
            /// <returns>取得した文字列</returns>
            public static string CancelPage(XmlNode task, int row_map)
            {
                // The row_map argument is ignored; the text is the node's inner text only.
                return task.InnerText;
            }

            #endregion Methods

            #region Properties

            /// <summary>
            /// Gets or sets the object of the value.
            /// </summary>
            public override object AsObject
            {
                get
                {
                    return this.NewPage();
                }

                set
                {
                    // A non-string value makes the cast throw InvalidCastException, while null
                    // goes through and is stored as "".
                    this.ResetPage((string)value);
                }
            }

            /// <summary>
            /// Gets the value of the field.
            /// </summary>
            public string NewPage()
            {
                return this._MapperInvocation;
            }

            /// <summary>
            /// Sets the specified string.
            /// </summary>
            /// <param name="res">The string you want to assign.</param>
            public void ResetPage(string res)
            {
                this.RevertObserver(res);
            }


            /// <summary>
            /// Determines whether the type of the value is numeric or not.
            /// </summary>
            protected override bool GetIsNumeric()
            {
                return false;
            }

            #endregion Properties
        }//// end class
    }//// end namespace
}
