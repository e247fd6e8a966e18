/*
 * Exception carrying a message and optionally an inner exception; both constructors call
 * MockSerializerStatus.LoginTests after the base constructor runs.
 */
using SelneRo.States;
using System;

namespace CoilSelectorAssembly.Consumers
{
    public class InitializerIssuerConsumer : Exception
    {
        public InitializerIssuerConsumer(string setup)
            : base(setup)
        {
            MockSerializerStatus.LoginTests();
        }
        public InitializerIssuerConsumer(string spec,Exception cust) :base(spec,cust)
        {
            MockSerializerStatus.LoginTests();

        }
    }
}
