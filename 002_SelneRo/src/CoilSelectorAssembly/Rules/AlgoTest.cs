/*
 * A list registered as "List" whose items are SelneRo.Roles.Observer objects sharing one owner.
 * The Observer given to the constructor is stored, and after the base initialisation it is set as
 * the Owner of each item passed to InitItem; that item must be an Observer or the cast throws. The
 * indexer casts ItemAt's result to Observer.
 */
using System.Collections.Generic;
using SelneRo.Listeners;
using SelneRo.Serialization;
using SelneRo.Maps;
using SelneRo.Select.Values;

namespace CoilSelectorAssembly.Rules
{
    [VisitorInvocation("List")]
    public class AlgoTest : SchemaAttr
    {
        private SelneRo.Roles.Observer m_SystemTest;

        protected override void InitItem(CoilSelectorAssembly.Mocks.ContextTaskMock item)
        {
            base.InitItem(item);
            ((SelneRo.Roles.Observer)item).Owner = m_SystemTest;
        }

        internal AlgoTest(SelneRo.Roles.Observer value)
        {
            this.m_SystemTest = value;
        }

        internal SelneRo.Roles.Observer this[int reference_Position] { get { return (SelneRo.Roles.Observer)ItemAt(reference_Position); } }
    }
}
