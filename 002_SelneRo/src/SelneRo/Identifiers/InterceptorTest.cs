/*
 * A class-only attribute that stores the string given to its constructor and returns it unchanged
 * through the read-only Desc property.
 */
using System;
using SelneRo.States;

namespace SelneRo.Identifiers
{
    [AttributeUsage(AttributeTargets.Class)]
    public class InterceptorTest : Attribute
    {
        protected string _SchemaTest;

        public InterceptorTest(string item) : base()
        {
            _SchemaTest = item;
        }

        public string Desc
        {
            get { return _SchemaTest; }
        }
    }
}
