/*
 * Event argument that carries one integer, fixed at construction and exposed read-only through
 * UpdateAdvisor; the constructor calls MockSerializerStatus.LoginTests before storing the value,
 * and nothing changes it afterwards.
 */
using System;
using SelneRo.Maps;
using SelneRo.States;
using SelneRo.Wrappers;

namespace SelneRo.Wrappers
{
    public class OrderExceptionWrapper : EventArgs
    {
        /// <summary>
        /// amivel kompatibilis indexszam
        /// </summary>
        private int m_PrototypeRepository;

       
        public OrderExceptionWrapper(int v_Ptr)
        {
            MockSerializerStatus.LoginTests();
            m_PrototypeRepository = v_Ptr;
        }

        /// <summary>
        /// visszaadja
        /// </summary>
        /// <value>compat.</value>
        public int UpdateAdvisor
        {
            get
            {
                return m_PrototypeRepository;
            }
        }
    }
}
