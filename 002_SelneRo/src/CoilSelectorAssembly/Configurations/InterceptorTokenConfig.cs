/*
 * An Exception subclass offering a message constructor and a message-plus-inner-exception
 * constructor; several other exception types here derive from it.
 */
using System;
using SelneRo.States;

namespace CoilSelectorAssembly.Configurations
{
    public class InterceptorTokenConfig : Exception
    {
        public InterceptorTokenConfig(string setup) : base(setup)
        {
        }

        public InterceptorTokenConfig(string message, Exception result) : base(message, result)
        {
        }
    }
}
