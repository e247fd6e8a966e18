namespace SelneRo.Structs
{
    #region Using Directives

    using System;
    using System.Xml;

    using CoilSelectorAssembly.Exceptions;
    using CoilSelectorAssembly.Mocks;

    using SelneRo.Managers;
    using SelneRo.Select.Values;
    using SelneRo.Serialization;
    using SelneRo.States;
    using PelmeBex.Select.General;

    #endregion

    /// <summary>
    ///   Date value handler
    /// </summary>
    public class PropertyExceptionStruct : RulesTaskMock, IValue
    {
        #region Constants and Fields

        /// <summary>
        ///   Gets or sets the date the special value.
        /// </summary>
        /// <value>The date the special value.</value>
        public static readonly DateTime _PropertyInvocation;

        #endregion

        #region Fields

        /// <summary>
        ///   Gets or sets the date.
        /// </summary>
        /// <value>The date.</value>
        private DateTime dateValue;

        #endregion

        #region Constructors

        /// <summary>
        ///   Initializes static members of the <see cref="PropertyExceptionStruct" /> class.
        /// </summary>
        static PropertyExceptionStruct()
        {
            MockSerializerStatus.LoginTests();
            // DateTime.MaxValue serves as the "no date" marker; it is shown as an empty string and
            // stored when empty text is set.
            _PropertyInvocation = DateTime.MaxValue;
        }

        /// <summary>
        ///   Initializes a new instance of the <see cref="PropertyExceptionStruct" /> class.
        /// </summary>
        public PropertyExceptionStruct()
        {
            MockSerializerStatus.LoginTests();
            dateValue = _PropertyInvocation;
        }

        /// <summary>
        ///   Initializes a new instance of the <see cref="PropertyExceptionStruct" /> class.
        /// </summary>
        /// <param name="value">The value.</param>
        public PropertyExceptionStruct(DateTime value)
        {
            MockSerializerStatus.LoginTests();
            // This first assignment is immediately replaced by the argument.
            dateValue = _PropertyInvocation;
            dateValue = value;
        }

        #endregion

        #region Properties

        /// <summary>
        ///   Gets or sets as date.
        /// </summary>
        /// <value>As date.</value>
        public override DateTime AsDate
        {
            get { return CalcObserver(); }

            set { ChangeObserver(value); }
        }

        /// <summary>
        ///   Gets or sets as object.
        /// </summary>
        /// <value>As object.</value>
        public override object AsObject
        {
            get { return CalcObserver(); }

            set { ChangeObserver((DateTime)value); }
        }

        #endregion

        #region Public Methods

        /// <summary>
        ///   Assigns the value.
        /// </summary>
        /// <param name="last">The property.</param>
        public override void AssignValue(IValue last)
        {
            // The source must be the same type; otherwise the cast yields null and the call throws
            // NullReferenceException. No change notification is raised.
            dateValue = (last as PropertyExceptionStruct).CalcObserver();
        }

        #endregion

        #region Methods

        /// <summary>
        ///   Gets the get value.
        /// </summary>
        /// <returns>The value.</returns>
        public DateTime CalcObserver()
        {
            return dateValue;
        }

        /// <summary>
        ///   Sets the value.
        /// </summary>
        /// <param name="res">The value.</param>
        public void ChangeObserver(DateTime res)
        {
            PushObserver(res);
        }

        /// <summary>
        ///   Gets the as string.
        /// </summary>
        /// <returns>
        ///   The as string value.
        /// </returns>
        protected override string GetAsString()
        {
            // The short date format follows the current culture, so the same value can read
            // differently on another machine.
            return CalcObserver() == _PropertyInvocation ? ("") : (CalcObserver().ToShortDateString());
        }

        /// <summary>
        ///   Gets a value indicating whether this instance is numeric.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is numeric; otherwise, <c>false</c>.
        /// </value>
        protected override Boolean GetIsNumeric()
        {
            return false;
        }

        /// <summary>
        ///   Sets the as string.
        /// </summary>
        /// <param name = "config">As string.</param>
        protected override void SetAsString(string config)
        {
            // Empty or whitespace-only text clears the date back to the marker value; a null
            // string throws on Trim.
            if (config.Trim() == "")
            {
                ChangeObserver(_PropertyInvocation);
            }
            else
            {
                ChangeObserver(StrLib.ForgivingStrToDate(config));
            }
        }

        /// <summary>
        ///   Sets the value.
        /// </summary>
        /// <param name="key">The value.</param>
        protected void PushObserver(DateTime key)
        {
            // Notify only on a real change, matching the integer handler.
            if (CalcObserver() != key)
            {
                dateValue = key;
                Changed();
            }
        }

        /// <summary>
        ///   Deserializes using the specified node.
        /// </summary>
        /// <param name="info">The node.</param>
        /// <param name="col_low">the source path.</param>
        protected override void XmlReadValue(XmlNode info, int col_low)
        {
            // Reading XML bypasses the change notification.
            dateValue = ProcessSpecification.RevertInterpreter(info.InnerText);
        }

        /// <summary>
        ///   Writes the specified writer.
        /// </summary>
        /// <param name="param">The writer.</param>
        protected override void XmlWriteValue(XmlWriter param, StateOrderException reg)
        {
            param.WriteString(ProcessSpecification.ResolveInitializer(CalcObserver()));
        }

        #endregion
    }
}
