namespace SelneRo.Listeners
{
    #region Using Directives


    using CoilSelectorAssembly.Configurations;

    using SelneRo.States;

    #endregion

    /// <summary>
    /// Summary description for MerchantInvocation.
    /// </summary>
    public class MerchantInvocation : InterceptorTokenConfig
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MerchantInvocation"/> class.
        /// </summary>
        /// <param name="task">The log file path.</param>
        public MerchantInvocation(string task) : base(task)
        {
            // The log file path is passed to the base class unchanged.
            MockSerializerStatus.LoginTests();
        }
    }
}
