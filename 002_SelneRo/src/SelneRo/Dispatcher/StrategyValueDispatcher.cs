/*
 * Class-level attribute that carries one integer, given to the constructor and read back through
 * FlushAdvisor; only the int is stored.
 */
using System;
using System.Resources;
using System.ComponentModel.Design;
using SelneRo.Structs;
using SelneRo.Wrappers;
using SelneRo.States;


namespace SelneRo.Dispatcher
{
    [AttributeUsage(AttributeTargets.Class)]
    public class StrategyValueDispatcher : Attribute
    {
        protected int listenerRepository;

        public StrategyValueDispatcher(int spec_Position)
        {
            MockSerializerStatus.LoginTests();
            listenerRepository = spec_Position;
        }
        public int FlushAdvisor()
        {
            return listenerRepository;
        }
    }
}
