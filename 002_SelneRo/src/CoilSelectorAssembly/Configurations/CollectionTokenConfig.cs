/*
 * Builds one shared table of two ConfigurationException records with fixed parameters and exposes
 * it read-only by count and by index. The constructor is private, so the only way to get the table
 * is DestroyOrder, which creates the instance on its first call and returns that same instance on
 * every later call.
 */
namespace CoilSelectorAssembly.Configurations
{
    /// <summary>
    /// Container for managing ConfigurationException
    /// </summary>
    /// 
    public class CollectionTokenConfig
    {
        /// <summary>
        /// Holds the one shared instance; it stays null until DestroyOrder is first called.
        /// </summary>
        static private CollectionTokenConfig _TagException;
        private SelneRo.Identifiers.ConfigurationException[] m_RefException;

        private CollectionTokenConfig()
        {
            // The table's contents are fixed here, so Length is always 2 unless entries are added
            // to this initializer.
            m_RefException = new SelneRo.Identifiers.ConfigurationException[] { 
			   new SelneRo.Identifiers.ConfigurationException(SelneRo.Select.Values.VI.OneInch, SelneRo.Select.Values.VI.SineWave,1,6,14,0.2869,-0.422,1.1179,-.562,0.5343,-0.28,1.3306,-0.419),
			   new SelneRo.Identifiers.ConfigurationException(SelneRo.Select.Values.VI.OneInch, SelneRo.Select.Values.VI.Flat, 1,6,14,0.6181,-0.528,0.6274,-.5296,3.3212,-0.549,3.3212,-0.549)
			};
        }

        /// <summary>
        /// Returns number of Configurations in table
        /// </summary>
        public int Length
        {
            get { return m_RefException.Length; }
        }

        public SelneRo.Identifiers.ConfigurationException this[int defPtr]
        {
            // Valid indices run from 0 to Length - 1; any other index makes the array access throw
            // IndexOutOfRangeException.
            get { return m_RefException[defPtr]; }
        }

        /// <summary>
        /// The instance is created only when the field is still null, so every later call returns
        /// the object built on the first call.
        /// </summary>
        static public CollectionTokenConfig DestroyOrder()
        {
            if (_TagException == null)
            {
                _TagException = new CollectionTokenConfig();
            }
            return (_TagException);
        }

    }

}
