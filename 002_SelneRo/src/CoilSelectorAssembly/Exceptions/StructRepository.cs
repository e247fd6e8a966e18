/*
 * Plain record of two VI values, three ints and eight doubles, filled by one constructor in
 * parameter order; SystemRepository builds its table rows with it.
 */
using SelneRo.Select.Values;
using SelneRo.States;

namespace CoilSelectorAssembly.Exceptions
{
	public struct StructRepository
	{
		public VI authenticationRepository;

		public VI _TemplateRepository;

		public int _ExporterRepository;

		public int customerRepository;

		public int expressionRepository;

		public double serverRepository;

		public double _RecordRepository;

		public double m_CallbackRepository;

		public double _TokenizerRepository;

		public double helperRepository;

		public double interceptorRepository;

		public double m_SchemaRepository;

		public double algoRepository;

		/// <summary>
		/// Assigns each parameter to the field in declaration order, so the columns of the
		/// SystemRepository table map one to one onto these fields. The implicit parameterless
		/// form, such as default(StructRepository), zeroes every field and does not call
		/// LoginTests.
		/// </summary>
		public StructRepository(VI tubeSize, VI finType, int rowCount, int minFinDensity, int maxFinDensity, double coefficient1, double coefficient2, double coefficient3, double coefficient4, double coefficient5, double coefficient6, double coefficient7, double coefficient8)
		{
			MockSerializerStatus.LoginTests();
			authenticationRepository = tubeSize;
			_TemplateRepository = finType;
			_ExporterRepository = rowCount;
			customerRepository = minFinDensity;
			expressionRepository = maxFinDensity;
			serverRepository = coefficient1;
			_RecordRepository = coefficient2;
			m_CallbackRepository = coefficient3;
			_TokenizerRepository = coefficient4;
			helperRepository = coefficient5;
			interceptorRepository = coefficient6;
			m_SchemaRepository = coefficient7;
			algoRepository = coefficient8;
		}
	}
}
