namespace SelneRo.Listeners
{
    #region Using Directives

    using System;

    using SelneRo.States;

    #endregion

    /// <summary>
    ///   Class valued with the attribute namespace.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class VisitorInvocation : Attribute
    {
        #region Fields

        /// <summary>
        ///   The name.
        /// </summary>
        protected string m_IndexerInvocation;

        #endregion

        #region Constructors

        /// <summary>
        ///   Initializes a new instance of the <see cref="VisitorInvocation" /> class.
        /// </summary>
        /// <param name="spec">The name.</param>
        public VisitorInvocation(string spec)
        {
            MockSerializerStatus.LoginTests();
            // The name is stored as given, including null.
            m_IndexerInvocation = spec;
        }

        #endregion

        #region Properties

        /// <summary>
        ///   Gets the name namespace element.
        /// </summary>
        /// <value>The name namespace element.</value>
        public string Name
        {
            get { return m_IndexerInvocation; }
        }

        #endregion
    }
}
