namespace CoilSelectorAssembly.Messages
{
    #region Using Directives

    using SelneRo.States;

    #endregion

    /// <summary>
    ///   The class hold the policy information
    /// </summary>
    public struct AnnotationPolicyMessage
    {
        #region Fields

        /// <summary>
        ///   Gets or sets the invocation of the singleton.
        /// </summary>
        /// <value>The invocation of the singleton.</value>
        public double _SingletonInvocation;

        /// <summary>
        ///   Gets or sets the mock invocation.
        /// </summary>
        /// <value>The mock invocation.</value>
        public double _MockInvocation;

        /// <summary>
        ///   Gets or sets the instance invocation.
        /// </summary>
        /// <value>The instance invocation.</value>
        public double _InstanceInvocation;

        /// <summary>
        ///   Gets or sets the account invocation.
        /// </summary>
        /// <value>The account invocation.</value>
        public double accountInvocation;

        #endregion
        #region Constructors

        /// <summary>
        ///   Initializes a new instance of the <see cref = "AnnotationPolicyMessage" /> struct.
        /// </summary>
        /// <param name = "last">The last.</param>
        /// <param name = "selection">The selection.</param>
        /// <param name = "rule">The rule.</param>
        /// <param name = "t2">The t2.</param>
        public AnnotationPolicyMessage(double last, double selection, double rule, double t2)
        {
            MockSerializerStatus.LoginTests();
            // The four values are stored in the order given, so the table rows read as index,
            // width, then the low and high ends of a range.
            _SingletonInvocation = last;
            _MockInvocation = selection;
            _InstanceInvocation = rule;
            accountInvocation = t2;
        }

        #endregion
    }
}
