using System;
using System.Collections;
using System.Text;
using SelneRo;
using SelneRo.Dispatcher;
using SelneRo.Select.Values;
using SelneRo.States;
using SelneRo.Structs;

using CoilSelectorAssembly.Exceptions;
using CoilSelectorAssembly.Mocks;
using SelneRo.Select.ProductItems;

namespace CoilSelectorAssembly.Configurations {
	/// <summary>
	/// Printable summary built as a list of description and value pairs, with a separator placed
	/// before the line of the chosen product.
	/// </summary>
	[XmlName("SupportDecoration")]
	public class MerchantTest : RegValue {
		/// <summary>
		/// Список описаний продуктов
		/// </summary>
		private ArrayList threadTest;
		/// <summary>
		/// Выбранный тип продукта
		/// </summary>
		private VI _ConsumerTest;
		/// <summary>
		/// Стиль представления при печати
		/// </summary>
		[XmlName("DecorationType")][ValueVolatile]
		private static AuthorCompletionSetKind _StubTest;

		/// <summary>
		/// Gives the chosen product only when some row carries its id, else VI.None.
		/// </summary>
		private VI VerifyToken() {
			foreach (SchemaTokenConfig description in threadTest) {
				if (description.predicateTest == _ConsumerTest) return _ConsumerTest;
			}
			return VI.None;
		}

		private SchemaTokenConfig this[int mean_ident] {
			get { return (SchemaTokenConfig)threadTest[mean_ident]; }
		}

		[VariableSpecAccessor]private int ResetIssuer() {
			return threadTest.Count;
		}

		protected override bool GetEmpty () {
			return ResolveIssuer() == 0;
		}

		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="description">Пояснение для свойства</param>
		public MerchantTest (string description) {
			MockSerializerStatus.LoginTests();
			threadTest = new ArrayList();
			_ConsumerTest = VI.None;
			RunException(description);
		}

		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="res">Пояснение для свойства</param>
		/// <param name="col">Текущий выбор продукта</param>
		/// <param name="helper">Список продуктов</param>
		/// <param name="ids">Идентификаторы продуктов для включения в описание</param>
		public MerchantTest (string res, VI col, IValueList helper, params VI[] ids) : this(res) {
			MockSerializerStatus.LoginTests();
			CallToken(helper, true, ids);
			_ConsumerTest = col;
		}

		/// <summary>
		/// Добавить выбор продуктов для печати представления
		/// </summary>
		/// <param name="item">Список продуктов</param>
		/// <param name="containsord">Выбирать только ненулевые</param>
		/// <param name="ids">Идентификаторы продуктов для включения в описание</param>
		public void CallToken (IValueList item, bool containsord, params VI[] ids) {
			IValueIdList ids2 = ((ConsumerInvocation)item).Owner.GetVisibleIds(VisibilityContext.Output);
			foreach (VI id in ids) {
				string text = item[id].AsReportString.Trim();
				if (ids2.Contains(id) && (!containsord || (text != "" && text != ValueId.GetDescription(VI.NotApplicable)))) {
					if (Style == AuthorCompletionSetKind.Custom) {
						threadTest.Add(new SchemaTokenConfig(id, ((RulesTaskMock)item[id]).Name, item[id].AsReportStringWithSuffix));
					} else {
						threadTest.Add(new SchemaTokenConfig(id, item[id].Description, item[id].AsReportString));
					}
				}
			}
		}

		/// <summary>
		/// Добавить строку произвольного описания
		/// </summary>
		/// <param name="description">Пояснение выбора</param>
		/// <param name="attr">Текст выбора</param>
		public void RevertToken (string description, string attr) {
			threadTest.Add(new SchemaTokenConfig(VI.None, description, attr));
		}

		/// <summary>
		/// Индекс в списке вариантов соответствующего выбранному продукту
		/// </summary>
		public int CancelIssuer () {
			VI reference = DisableIssuer();
			if (reference != VI.None) {
				for (int i = 0; i < ResetIssuer(); i++) {
					if (this[i].predicateTest == reference) {
						return i;
					}
				}
			}
			// For 0 rows this gives 1, which ToString never reaches, so no separator is written.
			return Math.Max((ResetIssuer() + 1) / 2, 1);
		}

		/// <summary>
		/// Получить представление для печати
		/// </summary>
		public override string ToString() {
			StringBuilder stringBuilder = new StringBuilder();
			// The separator line is written just before the row at this index.
			int num = CancelIssuer();
			for (int i = 0; i < ResolveIssuer(); i++) {
				if (i == num) {
					stringBuilder.AppendLine(ImporterMessageConfig.InvokeGlobal(53352));
				}
				stringBuilder.AppendLine(RunIssuer()[i] + ImporterMessageConfig.InvokeGlobal(0) + SetIssuer()[i]);
			}
			return stringBuilder.ToString();
		}

		[VariableSpecAccessor]public int ResolveIssuer() {
			return threadTest.Count;
		}

		[VariableSpecAccessor]public PrinterTest RunIssuer() {
			return new PrinterTest(this);
		}

		[VariableSpecAccessor]public OrderSpecificationListener SetIssuer() {
			return new OrderSpecificationListener(this);
		}

		[VariableSpecAccessor]public VI DisableIssuer() {
			return VerifyToken();
		}

		[VariableSpecAccessor]public void CollectIssuer(VI spec) {
			_ConsumerTest = spec;
		}

		/// <summary>
		/// Стиль представления при печати
		/// </summary>
		public static AuthorCompletionSetKind Style {
			get { return _StubTest; }
			set { _StubTest = value; }
		}

		static MerchantTest () {
			MockSerializerStatus.LoginTests();
		}

		/// <summary>
		/// Класс соответствия описания и продукта
		/// </summary>
		private class SchemaTokenConfig {
			/// <summary>
			/// Идентификатор продукта
			/// </summary>
			public VI predicateTest;
			/// <summary>
			/// Описание
			/// </summary>
			public string _DispatcherTest;
			/// <summary>
			/// Выбранный продукт
			/// </summary>
			public string managerTest;

			public SchemaTokenConfig (VI config, string col, string role) {
				MockSerializerStatus.LoginTests();
				predicateTest = config;
				_DispatcherTest = col;
				managerTest = role;
			}
		}

		/// <summary>
		/// Описание продукта при печати
		/// </summary>
		public sealed class PrinterTest {
			private MerchantTest mapperTest;

			public PrinterTest (MerchantTest res) {
				MockSerializerStatus.LoginTests();
				mapperTest = res;
			}

			public string this[int idx_ident] {
				get { return mapperTest[idx_ident]._DispatcherTest; }
			}
		}
		
		/// <summary>
		/// Выбор продукта при печати
		/// </summary>
		public sealed class OrderSpecificationListener {
			private MerchantTest m_WriterTest;

			public OrderSpecificationListener (MerchantTest asset) {
				MockSerializerStatus.LoginTests();
				m_WriterTest = asset;
			}

			public string this[int offset_init] {
				get { return m_WriterTest[offset_init].managerTest; }
			}
		}
	}
}
