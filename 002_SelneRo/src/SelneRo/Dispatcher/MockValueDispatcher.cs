using System;
using System.Xml;
using System.Collections;
using CoilSelectorAssembly.Configurations;
using CoilSelectorAssembly.Exceptions;
using CoilSelectorAssembly.Mocks;
using CoilSelectorAssembly.Consumers;
using SelneRo.States;
using SelneRo.Managers;
using SelneRo.Serialization;
using PelmeBex.Select.General;


namespace SelneRo.Dispatcher
{
    /// <summary>
    /// A numeric value, stored as a double, that formats itself
    /// with unit-aware rounding.
    /// </summary>
    public class MockValueDispatcher : RulesTaskMock, SelneRo.Select.Values.IValue
    {
        public MockValueDispatcher()
        {
            MockSerializerStatus.LoginTests();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:SelneRo.Dispatcher.MockValueDispatcher"/>
        /// class.
        /// </summary>
        /// 
        /// <param name="res">The initial value.</param>
        public MockValueDispatcher(double res) 
            {
            MockSerializerStatus.LoginTests();
            m_ComposerAttr = res;
            }

        private string DeleteSpecification(double value, bool rounded)
            {
            // Report and plain string forms always round away from zero; only message formatting
            // lets the caller pick the method.
            return FillSpecification(value, rounded, SelneRo.Select.General.RoundMethod.AwayFromZero);
            }

        /// <summary>
        /// Formats a value.  When rounded, the number of decimals is taken from the
        /// owner for English units; otherwise the value is written with full precision.
        /// </summary>
        private string FillSpecification(double value, bool rounded, SelneRo.Select.General.RoundMethod method)
            {
            if (rounded)
                {
                int decimals = 2;
                // The owner may change both the decimal count and the value for the English
                // system, so both are passed by reference and the default of 2 decimals applies
                // only if it leaves them alone.
                Owner.StopObserver(Id, SelneRo.Select.General.Measure.System.EnglishIp, ref decimals, ref value);
                value = EventTestStatus.Round(value, decimals, method);
                return BroadcasterOrderException.RemoveToken(value, decimals);
                }
            // Unrounded output keeps 15 significant digits so a value written and read back stays
            // close to the stored double.
            return BroadcasterOrderException.RegisterToken(value, 15, true, false);
            }

        /// <summary>
        /// Formats a value for a message, rounded with the given method.
        /// </summary>
        /// <param name="reference">The value to format.</param>
        /// <param name="cont">The rounding method.</param>
        /// <returns>The formatted value.</returns>
        public override string FormatForMessage(double reference, SelneRo.Select.General.RoundMethod cont) 
            {
            return FillSpecification(reference, true, cont);
            }

        public override void FormatChoices(System.Collections.ArrayList value, Select.General.Measure.System b, params object[] choices)
            {
            // Arrays in choices are flattened recursively, so nested arrays of any depth end up as
            // one flat list of formatted entries.
            foreach (object o in choices)
                {
                if (o.GetType().IsArray)
                    {
                    for (int i=0; i<((Array)o).Length; i++)
                        FormatChoices(value, b, ((Array)o).GetValue(i));
                    }
                else
                    {
                    // Each non-array choice must be convertible to double; a value that is not
                    // throws here and stops the remaining choices.
                    double value2 = System.Convert.ToDouble(o);
                    value.Add(o.ToString() + this.CustomizeTest(value2));
                    }
                }
            }

        /// <summary>
        /// Returns the value as a rounded string for a report.
        /// </summary>
        /// <returns></returns>
        protected override string GetAsReportString()
            {
            return this.DeleteSpecification(ConnectSpecification(), true) + this.CustomizeTest(ConnectSpecification());
            }

        /// <summary>
        /// Returns the value as an unrounded string.
        /// </summary>
        protected override string GetAsString()
            {
            return this.DeleteSpecification(ConnectSpecification(), false) + this.CustomizeTest(ConnectSpecification());
            }

        #region Get Accessors for Our Properties


        /// <summary> 
        /// Gets a bool indicating whether this value should be rendered
        /// in a table, right justified.
        /// </summary>
        protected override bool GetShouldRightAlign() { return true; }


        /// <summary> 
        /// Gets a double value that can be used as the RHS of a
        /// relative operation, such as IsLessThan.
        /// </summary>
        protected override double GetValueForCompare() { return ConnectSpecification(); }

        protected override bool GetIsSimpleFloatValue()
            {
            return true;
            }

        protected override bool GetIsNumeric()
            {
            return true;
            }
        #endregion

        #region Set Accessors for Our Properties

        /// <summary>
        /// Sets the value as a string.
        /// </summary>
        /// <param name="param"></param>
        protected override void SetAsString(string param)
            {
            // An empty input sets the value to zero rather than leaving the previous value in
            // place.
            if (StrLib.IsBlank(param))
                {
                this.SetupSpecification(0);
                return;
                }
            // A prefix match, case-insensitive, maps to a special value instead of being parsed as
            // a number.
            if (param.StartsWith(ImporterMessageConfig.InvokeGlobal(56578), StringComparison.OrdinalIgnoreCase))
                {
                this.SetupSpecification(EventTestStatus.WriteReg());
                return;
                }

            this.SetupSpecification(ImporterIssuerConsumer.CallPage(param, -1, -1));
            }
        #endregion

        public override void AssignValue(SelneRo.Select.Values.IValue other)
            {
            // The other value must be of this type; any other type yields a null reference here.
            // This assignment also skips the change notification.
            m_ComposerAttr = (other as MockValueDispatcher).ConnectSpecification();
            }

        public override object AsObject
            {
            get
                {
                return ConnectSpecification();
                }

            set
                {
                this.SetupSpecification(Convert.ToDouble(value));
                }
            }

        /// <summary>
        /// Gets the stored value.
        /// </summary>
        /// <returns></returns>
        [System.Runtime.CompilerServices.SpecialName]
        public double ConnectSpecification()
            {
            return m_ComposerAttr;
            }

        public override double AsDouble
            {
            get
                {
                return ConnectSpecification();
                }
            set
                {
                this.SetupSpecification(value);
                }
            }

        /// <summary>
        /// Reads the value from the text of an XML node.
        /// </summary>
        /// <param name="key"></param>
        /// <param name="result"></param>
        protected override void XmlReadValue(XmlNode key, int result)
            {
            // Reading from XML writes the field directly, so no change notification is raised
            // during a load.
            m_ComposerAttr = ProcessSpecification.ResetInitializer (key.InnerText);
            }

        /// <summary>
        /// Writes the value as text for an XML write.
        /// </summary>
        protected override void XmlWriteValue (System.Xml.XmlWriter def, StateOrderException ord)
            {
            def.WriteString (ProcessSpecification.RunInitializer(ConnectSpecification()));
            }
        [System.Runtime.CompilerServices.SpecialName]
        public void SetupSpecification(double ident)
        {
            this.PostSpecification(ident);
        }

        protected void PostSpecification(double v)
            {
            // Only a real change stores the value and raises Changed, so setting the same value
            // twice notifies once.
            if (ConnectSpecification().CompareTo(v) != 0)
                {
                m_ComposerAttr = v;
                Changed();
                }
            }
        private double m_ComposerAttr;
    }
}
