/*
 * A job-level Observer subclass whose own NetPrice value is the sum of its items' NetPrice values,
 * recalculated whenever calculated values are refreshed. It also holds a boolean flag with an
 * event. PopOrder adds a handler and AddOrder removes one, and each write through CreateOrder
 * raises the event. Both handler methods update the delegate field without a lock.
 */
using SelneRo.Listeners;
using SelneRo.Roles;
using SelneRo.Select.Values;
using SelneRo.Serialization;

namespace SelneRo.Serialization
{
    #region PriceListObserver
    /// <summary>
    /// Tags the class with the attribute name "HVACRJob".
    /// </summary>
    [SelneRo.Listeners.VisitorInvocation("HVACRJob")]
    public class TestsException : SelneRo.Roles.Observer
    {
        //Private attributes
        private bool _RequestException;

        //event handlers
        private System.EventHandler m_MerchantException;

        /// <summary>
        /// This adds the handler: it reads the current delegate, combines it with the new one, and
        /// stores the result only if the field is still the delegate it read. If another thread
        /// changed the field in between, the loop retries with the new value.
        /// </summary>
        public void PopOrder(System.EventHandler first)
        {
            System.EventHandler TokenDelegateToken;
            System.EventHandler CandidateDelegateToken;
            do
            {
                TokenDelegateToken = m_MerchantException;
                CandidateDelegateToken = (System.EventHandler)System.Delegate.Combine(TokenDelegateToken, first);
            }
            while ((object)System.Threading.Interlocked.CompareExchange(ref m_MerchantException, CandidateDelegateToken, TokenDelegateToken) != (object)TokenDelegateToken);
        }
        /// <summary>
        /// Removes the handler with the same compare-and-swap retry as PopOrder, using
        /// Delegate.Remove in place of Combine.
        /// </summary>
        public void AddOrder(System.EventHandler value)
        {
            System.EventHandler TokenDelegateToken;
            System.EventHandler CandidateDelegateToken;
            do
            {
                TokenDelegateToken = m_MerchantException;
                CandidateDelegateToken = (System.EventHandler)System.Delegate.Remove(TokenDelegateToken, value);
            }
            while ((object)System.Threading.Interlocked.CompareExchange(ref m_MerchantException, CandidateDelegateToken, TokenDelegateToken) != (object)TokenDelegateToken);
        }

        //Constructor
        public TestsException()
        {
            //price elements belong to every part of the app and are always available
            InstantiateWrapper()[VI.NetPrice] = new CoilSelectorAssembly.Mocks.MessageTaskMock();
        }

        #region Get and Set Methods

        public bool InstantiateOrder()
        {
            return _RequestException;
        }
        /// <summary>
        /// The event fires on every call, even when the new value equals the old one.
        /// </summary>
        public void CreateOrder(bool isparam)
        {
            _RequestException = isparam;
            if (m_MerchantException != null)
                m_MerchantException(this, new System.EventArgs());
        }

        #endregion

        //Method used to initialize PriceList for the job
        protected override void RequestHashBCoef()
        {
            ReflectWatcher(0);
        }
        //Method used to allow/verify any price list discounts for rep/dist's level
        public virtual bool CheckJobRule(out string asset)
        {
            // This default accepts every job and reports an empty message; subclasses can override
            // it.
            asset = "";
            return true;
        }

        //Method used to screen out property pages not needed for display
        public override CoilSelectorAssembly.Configurations.HelperTokenConfig GetVisibleIds(SelneRo.Select.ProductItems.VisibilityContext key)
        {
            // Returns the base set of visible ids unchanged.
            CoilSelectorAssembly.Configurations.HelperTokenConfig TokenConfigCollection = base.GetVisibleIds(key);
            return TokenConfigCollection;
        }

        //The job's total follows each rating of its items
        public override void RefreshCalculatedValues()
        {
            // The base refresh runs first, so the total reads whatever item values that refresh
            // has left.
            base.RefreshCalculatedValues();
            CalculateTotal();
        }

        //Method used to calculate total price of multiple Coils
        public virtual bool CalculateTotal()
        {
            // The total starts at zero, so a job with no items gets a NetPrice of zero.
            ServiceRepository price = new ServiceRepository(0);
            for (int i = 0; i < CustomizeWrapper(); i++)
            {
                // SelectDatabase returns a new value that is assigned back, folding each item's
                // NetPrice into the running total. For example, items priced 100 and 250 give 350.
                price = price.SelectDatabase(Items[i].InstantiateWrapper()[VI.NetPrice].AsCurr);
            }
            InstantiateWrapper()[VI.NetPrice].AsCurr = price;
            // The method returns true whatever the items hold.
            return true;
        }
    }
}
#endregion
