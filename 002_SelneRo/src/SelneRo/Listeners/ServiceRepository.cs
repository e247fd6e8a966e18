/*
 * Holds a decimal value tagged as Number, Unlimited or Invalid, with arithmetic, comparison and
 * text conversion that respect the tag. FillDatabase gates every arithmetic operation: any Invalid
 * operand yields Invalid, otherwise any Unlimited yields Unlimited, and only Numbers combine their
 * values. CheckDatabase throws for any tag other than Number, so a caller must check StopDatabase
 * first.
 */
using CoilSelectorAssembly.Configurations;
using CoilSelectorAssembly.Consumers;
using SelneRo.Managers;
using SelneRo.Serialization;
using SelneRo.States;
using System;
using System.Globalization;
using PelmeBex.Select.General;

namespace SelneRo.Listeners
{
	public struct ServiceRepository
	{
		public enum RichTextBoxLanguageOptions
		{
			Number,
			Unlimited,
			Invalid
		}

		public decimal m_DescriptorRepository;

		public RichTextBoxLanguageOptions m_ComparatorRepository;

		/// <summary>
		/// Scans all operands for Invalid before any for Unlimited, so Invalid wins a mix of the
		/// two; the true result with a zero Number only signals the caller to compute the real
		/// value.
		/// </summary>
		private static bool FillDatabase(ServiceRepository[] values, out ServiceRepository result)
		{
			for (int i = 0; i < values.Length; i++)
			{
				if (!values[i].MapDatabase())
				{
					result = VisitDatabase();
					return false;
				}
			}
			for (int j = 0; j < values.Length; j++)
			{
				if (values[j].RateDatabase())
				{
					result = SortDatabase();
					return false;
				}
			}
			result = new ServiceRepository(0m);
			return true;
		}

		/// <summary>
		/// Zero decimals adds nothing; otherwise it gives a message-key prefix followed by one '0'
		/// per decimal place, and a negative count makes new string throw
		/// ArgumentOutOfRangeException.
		/// </summary>
		private static string PostDatabase(int decimals)
		{
			if (decimals == 0)
			{
				return "";
			}
			return ImporterMessageConfig.InvokeGlobal(1820) + new string('0', decimals);
		}

		/// <summary>
		/// Orders Invalid first (false sorts before true), then Numbers, then Unlimited, and two
		/// Numbers compare by value: Invalid against Number 5 gives -1, and Unlimited against
		/// Number 5 gives 1.
		/// </summary>
		public int Compare(ServiceRepository B)
		{
			int num = MapDatabase().CompareTo(B.MapDatabase());
			if (num != 0)
			{
				return num;
			}
			num = RateDatabase().CompareTo(B.RateDatabase());
			if (num == 0 && StopDatabase())
			{
				num = CheckDatabase().CompareTo(B.CheckDatabase());
			}
			return num;
		}

		/// <summary>
		/// The double-to-decimal cast throws OverflowException for NaN, for infinities, and for
		/// magnitudes beyond the range of decimal.
		/// </summary>
		public ServiceRepository ConnectDatabase(double factor)
		{
			return GetDatabase(new ServiceRepository((decimal)factor));
		}

		public ServiceRepository SetupDatabase(int factor)
		{
			return GetDatabase(new ServiceRepository(factor));
		}

		public ServiceRepository GetDatabase(ServiceRepository other)
		{
			if (FillDatabase(new ServiceRepository[2]
			{
				this,
				other
			}, out ServiceRepository result))
			{
				result = new ServiceRepository(CheckDatabase() * other.CheckDatabase());
			}
			return result;
		}

		public ServiceRepository Round(int Decimals = 0)
		{
			if (FillDatabase(new ServiceRepository[1]
			{
				this
			}, out ServiceRepository result))
			{
				// The factor comes from EventTestStatus.RunReg; Math.Round on decimal rounds
				// halves to even, so with a factor of 100, 2.345 becomes 234.5, then 234, then
				// 2.34.
				decimal factor = (decimal)EventTestStatus.RunReg(10.0, Decimals);
				result = new ServiceRepository(Math.Round(CheckDatabase() * factor) / factor);
			}
			return result;
		}

		public ServiceRepository ExcludeDatabase(ServiceRepository other)
		{
			if (FillDatabase(new ServiceRepository[2]
			{
				this,
				other
			}, out ServiceRepository result))
			{
				result = new ServiceRepository(Math.Abs(CheckDatabase() - other.CheckDatabase()));
			}
			return result;
		}

		public ServiceRepository CalculateDatabase(ServiceRepository other)
		{
			if (FillDatabase(new ServiceRepository[2]
			{
				this,
				other
			}, out ServiceRepository result))
			{
				result = new ServiceRepository(CheckDatabase() - other.CheckDatabase());
			}
			return result;
		}

		public ServiceRepository SelectDatabase(ServiceRepository other)
		{
			if (FillDatabase(new ServiceRepository[2]
			{
				this,
				other
			}, out ServiceRepository result))
			{
				result = new ServiceRepository(CheckDatabase() + other.CheckDatabase());
			}
			return result;
		}

		/// <summary>
		/// StopDatabase, RateDatabase and MapDatabase compare the tag with fresh Number, Unlimited
		/// and Invalid instances; MapDatabase is true for Number and Unlimited alike.
		/// </summary>
		public bool StopDatabase()
		{
			return m_ComparatorRepository == new ServiceRepository(0m).m_ComparatorRepository;
		}

		public bool RateDatabase()
		{
			return m_ComparatorRepository == SortDatabase().m_ComparatorRepository;
		}

		public bool MapDatabase()
		{
			return m_ComparatorRepository != VisitDatabase().m_ComparatorRepository;
		}

		/// <summary>
		/// False only for a Number equal to zero; Unlimited and Invalid count as non-zero, and
		/// DefineDatabase is the negation.
		/// </summary>
		public bool InvokeDatabase()
		{
			if (StopDatabase())
			{
				return CheckDatabase() != 0.0m;
			}
			return true;
		}

		public bool InterruptDatabase(ServiceRepository other)
		{
			if (StopDatabase() && other.StopDatabase())
			{
				return CheckDatabase() == other.CheckDatabase();
			}
			return false;
		}

		/// <summary>
		/// Equality across tags: two Unlimited or two Invalid are equal, two Numbers are equal when
		/// their values match, and mixed tags are unequal.
		/// </summary>
		public bool MoveDatabase(ServiceRepository other)
		{
			if (!RateDatabase() || !other.RateDatabase())
			{
				if (MapDatabase() || other.MapDatabase())
				{
					return InterruptDatabase(other);
				}
			}
			return true;
		}

		public bool DefineDatabase()
		{
			return !InvokeDatabase();
		}

		public ServiceRepository(decimal value)
		{
			MockSerializerStatus.LoginTests();
			m_DescriptorRepository = value;
			m_ComparatorRepository = RichTextBoxLanguageOptions.Number;
		}

		private ServiceRepository(decimal value, RichTextBoxLanguageOptions kind)
		{
			MockSerializerStatus.LoginTests();
			m_DescriptorRepository = value;
			m_ComparatorRepository = kind;
		}

		public decimal CheckDatabase()
		{
			if (!StopDatabase())
			{
				throw new Exception(ImporterMessageConfig.InvokeGlobal(122256));
			}
			return m_DescriptorRepository;
		}

		/// <summary>
		/// A Number zero prints as an empty string; everything else goes through PrintDatabase with
		/// no decimals.
		/// </summary>
		public string LogoutDatabase()
		{
			if (InvokeDatabase())
			{
				return PrintDatabase();
			}
			return "";
		}

		/// <summary>
		/// Only the Number branch applies format, to the value from CheckDatabase; the other two
		/// tags return fixed messages.
		/// </summary>
		private string UpdateDatabase(string format)
		{
			string result;
			if (RateDatabase())
			{
				result = ImporterMessageConfig.InvokeGlobal(122324);
			}
			else if (!MapDatabase())
			{
				result = ImporterMessageConfig.InvokeGlobal(122336);
			}
			else
			{
				result = string.Format(ImporterMessageConfig.InvokeGlobal(122344) + format + ImporterMessageConfig.InvokeGlobal(26194), CheckDatabase());
			}
			return result;
		}

		public string RestartDatabase(int decimals = 0)
		{
			return UpdateDatabase(ImporterMessageConfig.InvokeGlobal(122354) + PostDatabase(decimals));
		}

		public string PrintDatabase(int decimals = 0)
		{
			string text = PostDatabase(decimals);
			return UpdateDatabase(ImporterMessageConfig.InvokeGlobal(122372) + text + ImporterMessageConfig.InvokeGlobal(122396) + text + ImporterMessageConfig.InvokeGlobal(28822));
		}

		public static ServiceRepository SortDatabase()
		{
			return new ServiceRepository(0m, RichTextBoxLanguageOptions.Unlimited);
		}

		public static ServiceRepository VisitDatabase()
		{
			return new ServiceRepository(0m, RichTextBoxLanguageOptions.Invalid);
		}

		public ServiceRepository(string text)
		{
			MockSerializerStatus.LoginTests();
			// Matches the same key UpdateDatabase prints for Unlimited, ignoring case; a null text
			// throws NullReferenceException here, before the try block.
			if (text.Equals(ImporterMessageConfig.InvokeGlobal(122324), StringComparison.OrdinalIgnoreCase))
			{
				this = SortDatabase();
				return;
			}
			if (StrLib.Pos(ImporterMessageConfig.InvokeGlobal(41912), text) > 0)
			{
				this = VisitDatabase();
				return;
			}
			// Blank or whitespace-only text parses as Number zero.
			if (text.Trim() == "")
			{
				this = new ServiceRepository(0m);
				return;
			}
			try
			{
				// Removes the current culture's group separator before parsing, and a '(' anywhere
				// in the text negates the parsed value; any failure is replaced by a new
				// Exception, so the original one is lost.
				this = new ServiceRepository(((text.IndexOf('(') >= 0) ? (-1m) : 1m) * (decimal)ImporterIssuerConsumer.CallPage(text.Replace(CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator, ""), -1, -1));
			}
			catch
			{
				throw new Exception(ImporterMessageConfig.InvokeGlobal(122424));
			}
		}

		/// <summary>
		/// ReflectDatabase and TestDatabase use the same keys 122472 and 122490, so Unlimited and
		/// Invalid round-trip through them, while Numbers go through ProcessSpecification.
		/// </summary>
		public static string ReflectDatabase(ServiceRepository value)
		{
			if (value.RateDatabase())
			{
				return ImporterMessageConfig.InvokeGlobal(122472);
			}
			if (!value.MapDatabase())
			{
				return ImporterMessageConfig.InvokeGlobal(122490);
			}
			return ProcessSpecification.FlushInitializer(value.CheckDatabase());
		}

		public static ServiceRepository TestDatabase(string text)
		{
			if (text.Trim().Equals(ImporterMessageConfig.InvokeGlobal(122472), StringComparison.OrdinalIgnoreCase))
			{
				return SortDatabase();
			}
			if (text.Trim().Equals(ImporterMessageConfig.InvokeGlobal(122490), StringComparison.OrdinalIgnoreCase))
			{
				return VisitDatabase();
			}
			return new ServiceRepository(ProcessSpecification.CallInterpreter(text));
		}
	}
}
