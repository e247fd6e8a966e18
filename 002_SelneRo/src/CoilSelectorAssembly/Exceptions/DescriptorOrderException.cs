namespace CoilSelectorAssembly.Exceptions
{
    #region Using Directives

    using CoilSelectorAssembly.Messages;

    using SelneRo.States;

    #endregion

    /// <summary>
    ///   class to hold the roll policies
    /// </summary>
    public class DescriptorOrderException
    {
        #region Fields

        /// <summary>
        ///   Gets or sets the shared instance.
        /// </summary>
        /// <value>The shared instance.</value>
        private static DescriptorOrderException instance;

        /// <summary>
        ///   Gets or sets the policies.
        /// </summary>
        /// <value>The policies.</value>
        private AnnotationPolicyMessage[] _Policies;

        #endregion
        #region Constructors

        /// <summary>
        ///   Initializes static members of the <see cref = "DescriptorOrderException" /> class.
        /// </summary>
        static DescriptorOrderException()
        {
            MockSerializerStatus.LoginTests();
        }

        /// <summary>
        ///   Prevents a default instance of the <see cref = "DescriptorOrderException" /> class from being created.
        /// </summary>
        private DescriptorOrderException()
        {
            MockSerializerStatus.LoginTests();
            // Rows are kept in table order and read back by position through the indexer;
            // reordering rows changes which policy a given position returns.
            _Policies = new AnnotationPolicyMessage[]
            {
                new AnnotationPolicyMessage(0, 6, 6, 18),
                new AnnotationPolicyMessage(0, 9, 9, 18),
                new AnnotationPolicyMessage(0, 12, 12, 19.5),
                new AnnotationPolicyMessage(1, 12, 19.5, 31.5),
                new AnnotationPolicyMessage(1, 15, 15, 25.5),
                new AnnotationPolicyMessage(2, 12, 31.5, 36),
                new AnnotationPolicyMessage(2, 21, 24, 28.5),
                new AnnotationPolicyMessage(3, 15, 28.5, 36),
                new AnnotationPolicyMessage(4, 18, 18, 28.5),
                new AnnotationPolicyMessage(5, 24, 37.5, 48),
                new AnnotationPolicyMessage(6, 24, 31.5, 37.5),
                new AnnotationPolicyMessage(7, 18, 34.5, 40.5),
                new AnnotationPolicyMessage(8, 24, 24, 28.5),
                new AnnotationPolicyMessage(9, 21, 40.5, 48),
                new AnnotationPolicyMessage(10, 18, 40.5, 48),
                new AnnotationPolicyMessage(11, 21, 34.5, 40.5),
                new AnnotationPolicyMessage(12, 21, 28.5, 34.5),
                new AnnotationPolicyMessage(13, 15, 25.5, 28.5),
                new AnnotationPolicyMessage(14, 18, 28.5, 31.5),
                new AnnotationPolicyMessage(15, 18, 31.5, 34.5),
                new AnnotationPolicyMessage(16, 24, 28.5, 31.5),
                new AnnotationPolicyMessage(17, 27, 24, 48),
                new AnnotationPolicyMessage(18, 30, 24, 31.5),
                new AnnotationPolicyMessage(19, 30, 31.5, 34.5),
                new AnnotationPolicyMessage(20, 30, 34.5, 42.5),
                new AnnotationPolicyMessage(21, 30, 42.5, 45.5),
                new AnnotationPolicyMessage(22, 30, 45.5, 48)
            };
        }

        #endregion
        #region  Properties

        /// <summary>
        ///   Gets the length.
        /// </summary>
        /// <value>The length.</value>
        public int Length
        {
            // Always 27 for the fixed table built in the private constructor.
            get { return _Policies.Length; }
        }

        /// <summary>
        ///   Gets the <see cref = "CoilSelectorAssembly.Messages.AnnotationPolicyMessage" /> at the specified index.
        /// </summary>
        public AnnotationPolicyMessage this[int item_high]
        {
            // An out-of-range position throws IndexOutOfRangeException; there is no bounds check
            // here.
            get { return _Policies[item_high]; }
        }

        #endregion
        #region Public Methods

        /// <summary>
        ///   Gets the roll policies.
        /// </summary>
        /// <returns></returns>
        public static DescriptorOrderException DisableObserver()
        {
            // The table is built on first request and reused afterwards; this check has no lock,
            // so two threads arriving together could each build one.
            if (instance == null)
            {
                instance = new DescriptorOrderException();
            }

            return instance;
        }

        #endregion
    }
}
