using System;
using System.Text;

using SelneRo.Roles;
using SelneRo.Structs;
using SelneRo.Maps;
using SelneRo.States;
using SelneRo.Serialization;
using CoilSelectorAssembly.Mocks;
using PelmeBex.Select.General;

namespace SelneRo.Importers
{
	/// <summary>
	/// This class represents a two-dimensional array of strings, where the first subscript is the columns, and the second dimension is the row.
	/// </summary>
	public class RegistryFilterImporter : RegValue
	{
		/// <summary>
		/// Column header attributes sit at second index 0 and cell attributes at row + 1. Both
		/// grids stay the same shape as the text grid.
		/// </summary>
		private ListViewColumns[,] m_MessageInvocation;
		/// <summary>
		/// Second index 0 holds the column names and data row r is stored at r + 1. The grid is
		/// always [columns, rows + 1].
		/// </summary>
		private string[,] m_ReponseInvocation;
		/// <summary>
		/// Holds one flag per data row.
		/// </summary>
		private bool[] _UtilsInvocation;

		/// <summary>
		/// Construct a new, empty RegistryFilterImporter of the given size
		/// </summary>
		/// <param name="ident">Name of the dataset</param>
		/// <param name="contX">Total number of columns</param>
		/// <param name="indexOf_pool">Total number of rows</param>
		public RegistryFilterImporter(string ident, int contX, int indexOf_pool)
		{
			MockSerializerStatus.LoginTests();
			RunException(ident);
			// Name first, then allocation. A zero-row dataset is valid and holds only the header
			// slot.
			CustomizeReg(contX, indexOf_pool);
		}
		
		/// <summary>
		/// Construct a new RegistryFilterImporter from tab-separated text
		/// </summary>
		/// <param name="i">Name of the dataset</param>
		/// <param name="ivk">Serialized data this new instance is constructed from</param>
		/// <param name="servstop">If true, the first line is treated as the column names</param>
		public RegistryFilterImporter(string i, string ivk, bool servstop)
		{
			MockSerializerStatus.LoginTests();
			string[] a = StrLib.SplitLines(ivk);
			string[][] b = new string[a.Length][];
			
			// Starts at 1 because CustomizeReg rejects zero columns. Empty input still gives a
			// one-column dataset.
			int c = 1;
			for(int e = 0; e < a.Length; e++)
			{
				b[e] = a[e].Split('\t');
				// The widest line sets the column count. Shorter lines are padded with "" below.
				c= Math.Max(c, b[e].Length);
			} // for(e)

			// The header line is not a data row. Clamped at 0 so a header-only or empty input
			// gives zero rows instead of a negative size.
			int o = Math.Max(0, a.Length - (servstop ? 1 : 0));
			
			RunException(i);
			CustomizeReg(c, o);
			
			// Index of the next source line. It moves past the header line when there is one.
			int s = 0;
			if(servstop)
			{
				for(int v = 0; v < c; v++)
				{
					// Header names missing from a short first line become "".
					DeleteReg()[v] = v >= b[0].Length ? "" : b[0][v];
				}
				
				s++;
			} // if

			for(int x = 0; x < o; x++)
			{
				// A line with no tab (a single field) is flagged. Example: "Totals" gives true,
				// "a\tb" gives false.
				this.ExcludeReg()[x] = b[s].Length == 1;
				for(int y = 0; y < c; y++)
				{
					// Goes through the indexer, which adds the header offset. Line s lands in data
					// row x.
					this[y, x] = y >= b[s].Length ? "" : b[s][y];
				}
				
				s = s + 1;
			} // for(o)
		}
		
		/// <summary>
		/// Set the size of the dataset
		/// </summary>
		/// <param name="paramsize">Total number of columns needed</param>
		/// <param name="ivk">Total number of rows needed</param>
		public void CustomizeReg(int paramsize, int ivk)
		{
			// At least one column is required. Rows may be zero.
			if(paramsize < 1) 
			{
				// Error 1011 carries the offending value as text.
				throw new GetterExceptionStruct(1011, paramsize.ToString());
			}

			if(ivk < 0) 
			{
				throw new GetterExceptionStruct(1011, ivk.ToString());
			}
			
			// The second dimension gets one extra slot for the header. Example: 3 columns, 5 rows
			// gives a [3, 6] grid.
			SerializerWrapperMap.DefineException<ListViewColumns>(ref this.m_MessageInvocation, paramsize, ivk + 1);
			SerializerWrapperMap.DefineException<string>(ref this.m_ReponseInvocation, paramsize, ivk + 1);
			// The row flags are sized to the row count only, with no header slot.
			SerializerWrapperMap.MoveException<bool>(ref this._UtilsInvocation, ivk);
		} // method
		
		/// <summary>
		/// Return a String representation of the dataset
		/// </summary>
		/// <returns>A serialized string of the dataset (limited to basic data only)</returns>
		public override string ToString()
		{
			StringBuilder tb = new StringBuilder();
			{
				string val;
				// The outer loop runs over the second index, header slot 0 through the last row.
				// Each pass writes one line joined by tabs along the first index.
				for(int cols = 0; cols <= SelectReg(); cols++)
				{
					// The first line written comes from slot 0, the column names. Attributes and
					// row flags are not written.
					val = m_ReponseInvocation[0, cols];
					for(int rows = 1; rows < PostReg(); rows++)
					{
						val += '\t' + m_ReponseInvocation[rows, cols];
					} // for
					tb.AppendLine(val);
				} // for
			}
			return tb.ToString();
		}

		/// <summary>
		/// Get or set the text of the cell indexed by [columnNo, rowNo]
		/// </summary>
		public string this[int no_value, int max_selection] 
		{
			get
			{
				// Row 0 maps to slot 1, because slot 0 is the header.
				return m_ReponseInvocation[no_value, max_selection + 1];
			}
			set
			{
				m_ReponseInvocation[no_value, max_selection + 1] = value;
			} // setter
		} // indexer

		/// <summary>
		/// Get access to the cell attributes, indexed by [columnNo, rowNo].
		/// </summary>
		public PrototypeIssuerRule ViewReg() 
		{
			 // Returns a view object. Changes made through it go straight into this dataset's
			 // arrays.
			 return new PrototypeIssuerRule(this);
		} // method
		/// <summary>
		/// Provide specialized access to the grid of cell attributes, indexed [columnNo, rowNo].
		/// </summary>
		public sealed class PrototypeIssuerRule 
		{
			private RegistryFilterImporter _ParserInvocation;

			public PrototypeIssuerRule(RegistryFilterImporter ident)
			{
				MockSerializerStatus.LoginTests();
				this._ParserInvocation = ident;
			}

			/// <summary>
			/// Get or set the attributes of the cell referenced by the specified columnNo and rowNo.
			/// </summary>
			/// <param name="taskstart">The index of the column in the dataset.</param>
			/// <param name="vis">The index of the row in the dataset.</param>
			/// <returns>The attributes of the cell.</returns>
			public ListViewColumns this[int taskstart, int vis]
			{
				get
				{
					// Same +1 row offset as the text indexer. Row -1 would reach the header
					// attributes.
					return this._ParserInvocation.m_MessageInvocation[taskstart, vis + 1];
				}
				set
				{ 
					this._ParserInvocation.m_MessageInvocation[taskstart, vis + 1] = value;
				} // set
			} // indexer
		} // class RegistryFilterImporter.PrototypeIssuerRule
		
		
		/// <summary>
		/// Get access to the attributes of whole columns
		/// </summary>
		public StatusInvocation ListReg() 
		{
			 return new StatusInvocation(this);
		} // method
		
		/// <summary>
		/// Provide a specialized indexer to access the attributes of a column with numeric index.
		/// </summary>
		public sealed class StatusInvocation 
		{
			private RegistryFilterImporter m_IteratorInvocation;

			public StatusInvocation(RegistryFilterImporter def)
			{
				MockSerializerStatus.LoginTests();
				this.m_IteratorInvocation = def;
			}
			
			/// <summary>
			/// Get the attributes of a column; setting applies them to every cell of the column.
			/// </summary>
			/// <param name="res_Ptr">Index of the column.</param>
			public ListViewColumns this[int res_Ptr]
			{
				get
				{
					// Slot 0 is the column's header attribute, so reading returns the header value
					// only.
					return m_IteratorInvocation.m_MessageInvocation[res_Ptr, 0];
				}
				set
				{
					// The loop runs from 0 to the row count inclusive, so it covers the header
					// slot and every data row. Example: 4 rows means 5 writes.
					for(int i = 0; i < this.m_IteratorInvocation.SelectReg() + 1; i++)
					{
						m_IteratorInvocation.m_MessageInvocation[res_Ptr, i] = value;
					} // for(i)
				} // set
			} // indexer
		} // class RegistryFilterImporter.StatusInvocation
		
		/// <summary>
		/// Get access to the column names of this dataset
		/// </summary>
		public CodeInvocation DeleteReg() 
		{
			 return new CodeInvocation(this);
		} // method
		
		/// <summary>
		/// Provide a type-specific access to the Column Names for this dataset.
		/// </summary>
		public sealed class CodeInvocation 
		{
			private RegistryFilterImporter _PublisherInvocation;
			
			public CodeInvocation(RegistryFilterImporter value)
			{
				MockSerializerStatus.LoginTests();
				this._PublisherInvocation = value;
			}
			
			/// <summary>
			/// Get or set the name of a column.
			/// </summary>
			public string this[int rowreference] 
			{
				get
				{
					// Names live in slot 0 of the text grid, alongside the cell text.
					return _PublisherInvocation.m_ReponseInvocation[rowreference, 0];
				} // get
				set
				{
					_PublisherInvocation.m_ReponseInvocation[rowreference, 0] = value;
				}
			} // indexer
		} // class RegistryFilterImporter.CodeInvocation
		
		/// <summary>
		/// Returns the number of columns in this dataset.
		/// </summary>
		public int PostReg() 
		{
			// Length of the first dimension, which is the column count.
			return m_ReponseInvocation.GetLength(0);
		} // method
		/// <summary>
		/// Get access to the column header attributes of this dataset
		/// </summary>
		public ReaderInvocation SetupReg() 
		{
			 return new ReaderInvocation(this);
		} // method
		/// <summary>
		/// Provide a type-specific access to the column header attributes for this dataset.
		/// </summary>
		public sealed class ReaderInvocation 
		{
			private RegistryFilterImporter _QueueInvocation;

			public ReaderInvocation(RegistryFilterImporter i)
			{
				MockSerializerStatus.LoginTests();
				this._QueueInvocation = i;
			}
			
			/// <summary>
			/// Get or set the attributes of a column header.
			/// </summary>
			public ListViewColumns this[int index_task]
			{
				get
				{
					// Shares slot 0 with the column attribute indexer in StatusInvocation, but
					// setting here changes the header only.
					return _QueueInvocation.m_MessageInvocation[index_task, 0];
				} // get
				set
				{
					_QueueInvocation.m_MessageInvocation[index_task, 0] = value;
				}
			} // indexer
		} // class RegistryFilterImporter.ReaderInvocation

		/// <summary>
		/// Get access to the per-row flags of this dataset
		/// </summary>
		public FacadeInvocation ExcludeReg() 
		{
			 return new FacadeInvocation(this);
		} // method
		/// <summary>
		/// Provide a type-specific access to the per-row flags for this dataset.
		/// </summary>
		public sealed class FacadeInvocation 
		{
			private RegistryFilterImporter processInvocation;
			
			public FacadeInvocation(RegistryFilterImporter first)
			{
				MockSerializerStatus.LoginTests();
				this.processInvocation = first;
			}
			
			/// <summary>
			/// Get or set the flag of a row.
			/// </summary>
			public bool this[int insert_KEYAt]
			{
				get
				{
					return this.processInvocation._UtilsInvocation[insert_KEYAt];
				} // get
				set
				{
					// The flag array has one entry per data row and no header slot, so it is
					// indexed by the plain row number.
					this.processInvocation._UtilsInvocation[insert_KEYAt] = value;
				}
			} // indexer
		} // class RegistryFilterImporter.FacadeInvocation

				
		/// <summary>
		/// Returns the number of rows in this dataset.
		/// </summary>
		public int SelectReg() 
		{
			// Subtracts the header slot. A dataset built with 0 rows returns 0.
			return(this.m_ReponseInvocation.GetLength(1) - 1);
		} // method
		
		/// <summary>
		/// Used by the other method to let us know we are empty
		/// </summary>
		/// <returns></returns>
		protected override bool GetEmpty()
		{
			// Empty means no data rows. Column names alone do not count.
			return(SelectReg() == 0);
		}
		
	} // class RegistryFilterImporter
} // namespace SelneRo.Importers
