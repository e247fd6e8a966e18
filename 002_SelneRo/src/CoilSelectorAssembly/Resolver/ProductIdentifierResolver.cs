namespace CoilSelectorAssembly.Resolver
{
	// A cell range of the lookup tables read as this[table, column, row] (WrapperValueFilter):
	// columns _CallbackException..helperException, rows tokenizerException..m_InterceptorException.
	public struct ProductIdentifierResolver
	{
		public int _RecordException;
		public int _CallbackException;
		public int tokenizerException;
		public int helperException;
		public int m_InterceptorException;

		public ProductIdentifierResolver(int table, int firstColumn, int firstRow, int lastColumn, int lastRow)
		{
			_RecordException = table;
			_CallbackException = firstColumn;
			tokenizerException = firstRow;
			helperException = lastColumn;
			m_InterceptorException = lastRow;
		}
	}
}
