using SelneRo.Select.Values;

namespace SelneRo.Identifiers
{
	// One row of fin correlation coefficients (CollectionTokenConfig), keyed by fin type: two fin
	// densities and four (coefficient, exponent) pairs, read by ExpressionTest.WriteToken.
	public class ConfigurationException
	{
		public VI _MessageException;
		public int _UtilsException;
		public int m_ParserException;
		public double m_StatusException;
		public double iteratorException;
		public double codeException;
		public double publisherException;
		public double _ReaderException;
		public double m_QueueException;
		public double facadeException;
		public double _ProcessException;

		public ConfigurationException(VI tubeSize, VI finType, int lowFinDensity, int highFinDensity, int rows,
			double coef1, double exp1, double coef2, double exp2, double coef3, double exp3, double coef4, double exp4)
		{
			_MessageException = finType;
			_UtilsException = lowFinDensity;
			m_ParserException = highFinDensity;
			m_StatusException = coef1;
			iteratorException = exp1;
			codeException = coef2;
			publisherException = exp2;
			_ReaderException = coef3;
			m_QueueException = exp3;
			facadeException = coef4;
			_ProcessException = exp4;
		}
	}
}
