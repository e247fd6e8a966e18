namespace SelneRo.Serialization
{
    #region Using Directives

    using System;
    using System.Collections;
    using System.Xml;

    using CoilSelectorAssembly.Consumers;
    using CoilSelectorAssembly.Exceptions;
    using CoilSelectorAssembly.Mocks;

    using SelneRo.Managers;
    using SelneRo.Select.General;
    using SelneRo.Select.Values;
    using SelneRo.States;
    using PelmeBex.Select.General;

    #endregion

    /// <summary>
    ///   Integer value handler
    /// </summary>
    public class DescriptorMappingSerializer : RulesTaskMock, IValue
    {
        #region Fields

        /// <summary>
        ///   Gets or sets the value.
        /// </summary>
        /// <value>The value.</value>
        private int _Value;

        #endregion
        #region Constructors

        /// <summary>
        ///   Initializes a new instance of the <see cref = "DescriptorMappingSerializer" /> class.
        /// </summary>
        public DescriptorMappingSerializer()
        {
            MockSerializerStatus.LoginTests();
        }

        /// <summary>
        ///   Initializes a new instance of the <see cref = "DescriptorMappingSerializer" /> class.
        /// </summary>
        /// <param name = "spec_High">The special_ high.</param>
        public DescriptorMappingSerializer(int spec_High)
        {
            MockSerializerStatus.LoginTests();
            _Value = spec_High;
        }

        #endregion
        #region  Properties

        /// <summary>
        ///   Gets or sets as object.
        /// </summary>
        /// <value>As object.</value>
        public override object AsObject
        {
            get { return SearchObserver(); }

            set
            {
                // A string is parsed as text; anything else must unbox as an Int32, so a boxed
                // double or long throws InvalidCastException here.
                if (value is String)
                {
                    SetAsString((String)value);
                }
                else
                {
                    FindObserver((Int32)value);
                }
            }
        }

        #endregion
        #region Public Methods

        /// <summary>
        ///   Formats for message.
        /// </summary>
        /// <param name = "task">The task.</param>
        /// <param name = "ord">The ord.</param>
        /// <returns></returns>
        public override String FormatForMessage(Double task, RoundMethod ord)
        {
            // Convert.ToInt32 rounds to the nearest integer, with halves going to the even
            // neighbour, so 2.5 gives "2" and 3.5 gives "4"; the rounding method argument is not
            // used.
            return Convert.ToInt32(task).ToString();
        }

        /// <summary>
        ///   Assigns the value.
        /// </summary>
        /// <param name = "instance">The property.</param>
        public override void AssignValue(IValue instance)
        {
            // The source must be the same type; any other IValue makes the cast yield null and the
            // read throws NullReferenceException.
            _Value = (instance as DescriptorMappingSerializer).SearchObserver();
        }

        /// <summary>
        ///   Formats the choices.
        /// </summary>
        /// <param name = "i">The choices.</param>
        /// <param name = "ivk">The as string.</param>
        /// <param name = "choices">The obj.</param>
        public override void FormatChoices(ArrayList i, Measure.System ivk, params Object[] choices)
        {
            foreach (object choice in choices)
            {
                // Nested arrays are flattened recursively, so each leaf value adds one entry to
                // the list.
                if (choice.GetType().IsArray)
                {
                    for (int index = 0; index < ((Array)choice).Length; index++)
                    {
                        FormatChoices(i, ivk, ((Array)choice).GetValue(index));
                    }
                }
                else
                {
                    // Non-numeric leaves throw from Convert.ToInt32, and a null leaf fails earlier
                    // on GetType.
                    double number = Convert.ToInt32(choice);
                    i.Add(choice + CustomizeTest(number));
                }
            }
        }

        /// <summary>
        ///   Gets as string.
        /// </summary>
        /// <returns>As string.</returns>
        protected override string GetAsString()
        {
            return SearchObserver() + CustomizeTest(SearchObserver());
        }

        /// <summary>
        ///   Sets the as string.
        /// </summary>
        /// <param name = "instance">As string.</param>
        protected override void SetAsString(string instance)
        {
            if (StrLib.IsBlank(instance))
            {
                // Text that passes the check on ViewPolicy becomes 0 instead of being parsed.
                FindObserver(0);
            }
            else
            {
                FindObserver(ImporterIssuerConsumer.SortPage(instance, -1, -1));
            }
        }

        /// <summary>
        ///   Sets the value.
        /// </summary>
        /// <param name = "asset_start">The value.</param>
        protected void WriteObserver(Int32 asset_start)
        {
            // Change notification fires only when the value actually differs, so setting the same
            // value twice raises it once.
            if (SearchObserver() != asset_start)
            {
                _Value = asset_start;
                Changed();
            }
        }

        /// <summary>
        ///   Gets the should right align.
        /// </summary>
        /// <value>The should right align.</value>
        protected override Boolean GetShouldRightAlign()
        {
            return true;
        }

        /// <summary>
        ///   Gets the value for compare.
        /// </summary>
        /// <returns></returns>
        protected override double GetValueForCompare()
        {
            return SearchObserver();
        }

        /// <summary>
        ///   Deserializes using the specified node.
        /// </summary>
        /// <param name = "item">The node.</param>
        /// <param name = "sizevis">the source path.</param>
        protected override void XmlReadValue(XmlNode item, int sizevis)
        {
            // Reading XML assigns the field directly, so no change notification is raised while
            // loading.
            _Value = ProcessSpecification.NewInitializer(item.InnerText);
        }

        /// <summary>
        ///   Writes the specified writer.
        /// </summary>
        /// <param name = "asset">The writer.</param>
        protected override void XmlWriteValue(XmlWriter asset, StateOrderException visitor)
        {
            asset.WriteString(ProcessSpecification.AssetInitializer(SearchObserver()));
        }

        #endregion
        #region Methods

        /// <summary>
        ///   Gets or sets as double.
        /// </summary>
        /// <value>As double.</value>
        public override double AsDouble
        {
            get { return SearchObserver(); }
            // The cast truncates toward zero, so 2.9 is stored as 2 and -2.9 as -2.
            set { FindObserver((Int32)value); }
        }

        /// <summary>
        ///   Gets or sets as int.
        /// </summary>
        /// <value>As int.</value>
        public override int AsInt
        {
            get { return SearchObserver(); }
            set { FindObserver(value); }
        }

        /// <summary>
        ///   Gets the get value.
        /// </summary>
        /// <returns>The value.</returns>
        public Int32 SearchObserver()
        {
            return _Value;
        }

        /// <summary>
        ///   Sets the value.
        /// </summary>
        /// <param name = "positionlast">The value.</param>
        public void FindObserver(Int32 positionlast)
        {
            WriteObserver(positionlast);
        }

        /// <summary>
        ///   Gets a value indicating whether this instance is numeric.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is numeric; otherwise, <c>false</c>.
        /// </value>
        protected override Boolean GetIsNumeric()
        {
            return true;
        }

        #endregion
    }
}
