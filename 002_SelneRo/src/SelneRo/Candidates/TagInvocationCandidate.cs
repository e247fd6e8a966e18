using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

using CoilSelectorAssembly.Configurations;
using CoilSelectorAssembly.Exceptions;
using SelneRo.States;
using SelneRo.Structs;
using PelmeBex.Select.General;

namespace SelneRo.Candidates {
	/// <summary>
	/// Базовый класс для таблиц замен
	/// </summary>
	public class TagInvocationCandidate : ICloneable {
		/// <summary>
		/// Текущие значения входов
		/// </summary>
		private TaskException _MappingException;
		/// <summary>
		/// Текущее положение
		/// </summary>
		private int m_ValueException;
		/// <summary>
		/// Имена входов таблицы
		/// </summary>
		private string[] m_AttrException;
		/// <summary>
		/// Типы входов
		/// </summary>
		private Type[] _ExceptionException;
		/// <summary>
		/// Блоки кешированных значений для таблиц
		/// </summary>
		private Hashtable m_InvocationException;
		/// <summary>
		/// Названия выходов таблицы
		/// </summary>
		private string[] _RepositoryException;
		/// <summary>
		/// Типы выходов
		/// </summary>
		private Type[] specificationException;
		/// <summary>
		/// Поток предупреждений при разборе
		/// </summary>
		private StringBuilder identifierException;
		/// <summary>
		/// Таблица со свойствами входов и выходов
		/// </summary>
		private TagInvocationCandidate tokenException;
		/// <summary>
		/// Имя таблицы
		/// </summary>
		private string m_IssuerException;
		/// <summary>
		/// Текст таблицы
		/// </summary>
		private string policyException;

		/// <summary>
		/// Проверка, что текущая позиция не вышла за конец выборки
		/// </summary>
		private void CalcIssuer () {
			// Position 0 in an empty block or past its end throws, so the cursor must be in range
			// before a value is read.
			if (ConnectIssuer())
				throw new GetterExceptionStruct(1030, m_IssuerException);
		}

		/// <summary>
		/// Создание кэша входов для таблицы
		/// </summary>
		/// <param name="info">Входы указанные в заголовке</param>
		/// <param name="counter">Индексы входов в строке</param>
		private object[] ChangeIssuer (string[] info, int[] counter) {
			object[] array = new object[counter.Length];
			for (int j = 0; j < array.Length; j++) {
				array[j] = LoginIssuer(info, counter[j], _ExceptionException[j]);
			}
			return array;
		}

		/// <summary>
		/// Получить значения выхода для текущих входов
		/// </summary>
		/// <param name="v">Имя выхода</param>
		private object[] PublishIssuer (string v) {
			// Reads the output column for the block selected by the last successful search.
			return ((RequestSpecificationManager)m_InvocationException[_MappingException]).m_ObserverException[DestroyIssuer(v)];
		}

		/// <summary>
		/// Получить индекс выхода по имени
		/// </summary>
		/// <param name="instance">Имя выхода</param>
		private int DestroyIssuer (string instance) {
			for (int j = 0; j < _RepositoryException.Length; j++) {
				if (String.Compare(_RepositoryException[j], instance, true) == 0)
					return j;
			}
			throw new GetterExceptionStruct(1018, string.Format(ImporterMessageConfig.InvokeGlobal(112238), m_IssuerException, instance));
		}

		/// <summary>
		/// Получить значение входа для текущей выборки
		/// </summary>
		/// <param name="def">Имя входа</param>
		private object AwakeIssuer (string def) {
			return _MappingException._InfoException[ConcatIssuer(def)];
		}

		/// <summary>
		/// Получить индекс входа
		/// </summary>
		/// <param name="asset">Имя входа</param>
		private int ConcatIssuer (string asset) {
			for (int i = 0; i < m_AttrException.Length; i++) {
				if (String.Compare(m_AttrException[i], asset, true) == 0)
					return i;
			}
			throw new GetterExceptionStruct(1018, string.Format(ImporterMessageConfig.InvokeGlobal(112238), m_IssuerException, asset));
		}

		/// <summary>
		/// Создать вход таблицы
		/// </summary>
		/// <param name="instance">Имя входа</param>
		private Type ManageIssuer (string instance) {
			// The properties table is keyed by column name and must give exactly one row per name.
			if (!tokenException.CreateIssuer(CoilSelectorAssembly.Messages.ModelPolicyMessage.Exact, instance)) {
				throw new GetterExceptionStruct(1029, string.Format(ImporterMessageConfig.InvokeGlobal(112256), instance));
			}
			// Any type name outside the supported set throws. Names are compared in lower case.
			string text = tokenException.ViewIssuer<string>(ImporterMessageConfig.InvokeGlobal(112266));
			string typeName = text.ToLower();
			if (typeName == ImporterMessageConfig.InvokeGlobal(112286))
				return typeof(string);
			if (typeName == ImporterMessageConfig.InvokeGlobal(112302) || typeName == ImporterMessageConfig.InvokeGlobal(112318))
				return typeof(double);
			if (typeName == ImporterMessageConfig.InvokeGlobal(112342))
				return typeof(int);
			if (typeName == ImporterMessageConfig.InvokeGlobal(112360))
				return typeof(bool);
			throw new GetterExceptionStruct(1029, string.Format(ImporterMessageConfig.InvokeGlobal(112378), m_IssuerException, instance, text));
		}

		/// <summary>
		/// Инициализация при создании из строки
		/// </summary>
		/// <param name="name">Имя таблицы</param>
		/// <param name="tableText">Текст таблицы</param>
		/// <param name="properties">Свойства таблицы</param>
		/// <param name="inputNames">Имена входов</param>
		private void QueryIssuer (string name, string tableText, string properties, string[] inputNames) {
			// The properties text is loaded as its own string table so each column type can be
			// looked up by name.
			tokenException = new TagInvocationCandidate(string.Format(ImporterMessageConfig.InvokeGlobal(112406), name), properties, typeof(string), typeof(string), new string[] { ImporterMessageConfig.InvokeGlobal(112430) });
			PrepareIssuer(name, tableText, typeof(string), typeof(string), inputNames);
		}

		/// <summary>
		/// Инициализация
		/// </summary>
		/// <param name="value">Имя таблицы</param>
		/// <param name="ivk">Текст таблицы</param>
		/// <param name="dir">Тип входов</param>
		/// <param name="setup2">Тип выходов</param>
		/// <param name="inputNames">Инициализированные имена входов</param>
		private void PrepareIssuer (string value, string ivk, Type dir, Type setup2, string[] inputNames) {
			m_IssuerException = value;
			// Trailing blank rows are dropped; row 0 (the header) is never removed.
			string[][] array = StrLib.SplitTwice(ivk);
			for (int num = array.Length - 1; num > 0; num--) {
				if ("" == string.Join("", array[num]).Trim()) {
					Array.Resize(ref array, num);
				} else break;
			}
			int[] def, ivk2;
			RemoveIssuer(dir, setup2, array, inputNames, out def, out ivk2);
			// Column types have to be set from the properties table before the rows are parsed,
			// because parsing converts values by those types.
			InsertIssuer();
			RegisterIssuer(def, ivk2, array);
			// Parse warnings collected during setup make the whole build fail at once.
			if (identifierException.Length != 0) {
				throw new GetterExceptionStruct(1028, identifierException.ToString());
			}
			// With no earlier search, the first block in Hashtable enumeration order becomes
			// current, and that order is not defined. An empty table would throw here.
			if (_MappingException == null) {
				IDictionaryEnumerator enumerator = m_InvocationException.GetEnumerator();
				enumerator.MoveNext();
				_MappingException = (TaskException)enumerator.Key;
			}
		}

		/// <summary>
		/// Проверка на то, что вход указан как вход таблицы
		/// </summary>
		/// <param name="key">Имя входа</param>
		private bool CloneIssuer (string key) {
			for (int i = 0; i < m_AttrException.Length; i++) {
				if (String.Compare(m_AttrException[i], key, true) == 0)
					return true;
			}
			return false;
		}

		/// <summary>
		/// Проверка на равенство величин с учетом типа
		/// </summary>
		/// <param name="value">Тип</param>
		/// <param name="attr">Величина 1</param>
		/// <param name="temp">Величина 2</param>
		private bool CountIssuer (Type value, object attr, object temp) {
			// Doubles go through StopInfo, strings compare without case, and any other type uses
			// Equals.
			if (value == typeof(double))
				return SelneRo.States.EventTestStatus.StopInfo(Convert.ToDouble(attr), Convert.ToDouble(temp));
			if (value == typeof(string))
				return String.Compare((string)attr, (string)temp, true) == 0;
			return attr.Equals(temp);
		}

		/// <summary>
		/// Выбрать значение из списка значений в соответствии с типом
		/// </summary>
		/// <param name="ident">Список значений</param>
		/// <param name="vis_amount">Индекс</param>
		/// <param name="dic">Тип</param>
		private object LoginIssuer (string[] ident, int vis_amount, Type dic) {
			// Cells past the end of the row count as empty. Empty ints become int.MaxValue - 1,
			// and empty doubles get the WriteReg value.
			string text = (vis_amount < ident.Length) ? ident[vis_amount].Trim() : "";
			if (dic == typeof(string)) {
				return text;
			} else if (dic == typeof(double)) {
				// The given text is removed from a number first, and a special marker is treated
				// as empty; the number is then parsed with invariant culture.
				text = text.Replace(ImporterMessageConfig.InvokeGlobal(2494), "");
				if (text.Equals(ImporterMessageConfig.InvokeGlobal(85506), StringComparison.OrdinalIgnoreCase))
					text = "";
				return text == "" ? EventTestStatus.WriteReg() : double.Parse(text, NumberFormatInfo.InvariantInfo);
			} else if (dic == typeof(int)) {
				return text == "" ? int.MaxValue - 1 : int.Parse(text);
			} else if (dic == typeof(bool)) {
				return Managers.ProcessSpecification.InitInterpreter(text);
			} else
				throw new GetterExceptionStruct(1010);
		}

		/// <summary>
		/// Получить индексы входов таблицы
		/// </summary>
		/// <param name="instance">Тип для входов</param>
		/// <param name="counter">Тип для выходов</param>
		/// <param name="util">Таблица со значениями</param>
		/// <param name="asset2">Имена входов</param>
		/// <param name="key3">Индексы входов</param>
		/// <param name="col4">Индексы выходов</param>
		private void RemoveIssuer (Type instance, Type counter, string[][] util, string[] asset2, out int[] key3, out int[] col4) {
			int num = 0;
			int num2 = 0;
			m_AttrException = asset2;
			_ExceptionException = new Type[asset2.Length];
			key3 = new int[asset2.Length];
			_RepositoryException = new string[util[0].Length];
			specificationException = new Type[util[0].Length];
			col4 = new int[util[0].Length];
			for (int j = 0; j < util[0].Length; j++) {
				string item = util[0][j].Trim();
				// The header stops at its first blank cell, so any cells after it are not read as
				// columns.
				if (item == "")
					break;
				else if (Array.IndexOf(asset2, item) >= 0) {
					_ExceptionException[num] = instance;
					key3[num] = j;
					num++;
				} else {
					_RepositoryException[num2] = item;
					specificationException[num2] = counter;
					col4[num2] = j;
					num2++;
				}
			}
			// Every named input must appear in the header, matched with case; if not, an exception
			// is thrown.
			if (num != m_AttrException.Length)
				throw new GetterExceptionStruct(1007);
			Array.Resize(ref _RepositoryException, num2);
			Array.Resize(ref specificationException, num2);
			Array.Resize(ref col4, num2);
		}

		/// <summary>
		/// Разобрать строки и зарегистрировать их значения
		/// </summary>
		/// <param name="def">Индексы входов</param>
		/// <param name="ivk">Индексы выходов</param>
		/// <param name="serv">Таблица со значениями</param>
		private void RegisterIssuer (int[] def, int[] ivk, string[][] serv) {
			// Adjacent rows with equal inputs are grouped. When the input changes, or the rows run
			// out (i == serv.Length), rows from length_result to i-1 are flushed as one block.
			// Example: inputs A,A,B in rows 1..3 give block A with rows 1-2 and then B with row 3.
			int length_result = 1;
			TaskException reference = new TaskException(ChangeIssuer(serv[1], def), IncludeIssuer);
			for (int i = 2; i <= serv.Length; i++) {
				TaskException reference2 = null;
				if (i < serv.Length) {
					reference2 = new TaskException(ChangeIssuer(serv[i], def), IncludeIssuer);
					if (IncludeIssuer(reference2._InfoException, reference._InfoException))
						continue;
				}
				// Input groups that come back later, not next to the first, are appended to the
				// block already stored.
				if (m_InvocationException.ContainsKey(reference)) {
					ValidateIssuer(serv, length_result, i - 1, ivk, (RequestSpecificationManager)m_InvocationException[reference]);
				} else {
					RequestSpecificationManager value = new RequestSpecificationManager(new object[ivk.Length][]);
					ValidateIssuer(serv, length_result, i - 1, ivk, value);
					m_InvocationException.Add(reference, value);
				}
				length_result = i;
				reference = reference2;
			}
		}
		
		/// <summary>
		/// Создать входы и выходы из имен при создании таблицы из строки
		/// </summary>
		private void InsertIssuer () {
			if (tokenException == null) {
				return;
			}
			// The properties table must hold one row per column, inputs plus outputs.
			if (tokenException.MapIssuer() != m_AttrException.Length + _RepositoryException.Length) {
				throw new GetterExceptionStruct(1029, string.Format(ImporterMessageConfig.InvokeGlobal(112448), m_IssuerException, m_AttrException.Length + _RepositoryException.Length, tokenException.MapIssuer()));
			}
			for (int i = 0; i < m_AttrException.Length; i++) {
				_ExceptionException[i] = ManageIssuer(m_AttrException[i]);
			}
			for (int j = 0; j < _RepositoryException.Length; j++) {
				specificationException[j] = ManageIssuer(_RepositoryException[j]);
			}
		}

		/// <summary>
		/// Проверка, что массивы значений одинаково инициализированы.
		/// </summary>
		/// <param name="init">Значения</param>
		/// <param name="selection">Другие значения</param>
		private bool IncludeIssuer (object[] init, object[] selection) {
			bool result = init.Length == selection.Length;
			if (!result) {
				return result;
			}
			for (int j = 0; j < init.Length; j++) {
				// Relies on _ExceptionException lining up with the input positions.
				result = result && CountIssuer(_ExceptionException[j], init[j], selection[j]);
				if (!result) {
					return result;
				}
			}
			return result;
		}

		/// <summary>
		/// Добавить строку таблицы
		/// </summary>
		/// <param name="def">Таблица</param>
		/// <param name="regHigh">Указатель начала строки</param>
		/// <param name="index_util">Указатель конца строки</param>
		/// <param name="counter2">Индексы выходов</param>
		/// <param name="second3">Блок с ответами по входам</param>
		private void ValidateIssuer (string[][] def, int regHigh, int index_util, int[] counter2, RequestSpecificationManager second3) {
			for (int i = 0; i < counter2.Length; i++)
				EnableIssuer(def, regHigh, index_util, i, counter2[i], ref second3.m_ObserverException[i]);
		}

		/// <summary>
		/// Заполнить выход для входов из указанных строк
		/// </summary>
		/// <param name="param">Таблица</param>
		/// <param name="length_result">Указатель начала строк</param>
		/// <param name="num_dir">Указатель конца строк</param>
		/// <param name="def2_end">Номер выхода</param>
		/// <param name="insertDEF3At">Индекс столбца выхода</param>
		/// <param name="init4">Соответствующая выходу часть блока со значениями выхода</param>
		private void EnableIssuer (string[][] param, int length_result, int num_dir, int def2_end, int insertDEF3At, ref object[] init4) {
			// Row range is inclusive; regrown arrays keep the earlier values and add new ones
			// after them.
			int num = num_dir - length_result + 1;
			int num2 = 0;
			if (init4 == null) {
				init4 = new object[num];
			} else {
				num2 = init4.Length;
				Array.Resize(ref init4, num2 + num);
			}
			for (int j = 0; j < num; j++) {
				init4[j + num2] = LoginIssuer(param[length_result + j], insertDEF3At, specificationException[def2_end]);
			}
		}

		/// <summary>
		/// Удаление лишних символов из текста таблицы
		/// </summary>
		/// <param name="reference">Текст таблицы</param>
		private static void PatchIssuer (ref string reference) {
			reference = reference.Replace(ImporterMessageConfig.InvokeGlobal(112478), ImporterMessageConfig.InvokeGlobal(0));
		}

		/// <summary>
		/// Конструктор для стандартного файла таблицы
		/// </summary>
		/// <param name="i">Имя таблицы</param>
		/// <param name="cfg">Текст таблицы</param>
		/// <param name="rule">Строка свойств</param>
		/// <param name="spec2">Имена входов</param>
		public TagInvocationCandidate (string i, string cfg, string rule, string[] spec2) {
			MockSerializerStatus.LoginTests();
			m_InvocationException = new Hashtable();
			identifierException = new StringBuilder();
			PatchIssuer(ref cfg);
			QueryIssuer(i, cfg, rule, spec2);
		}

		/// <summary>
		/// Конструктор для таблицы с явно указанными параметрами
		/// </summary>
		/// <param name="reference">Имя таблицы</param>
		/// <param name="ord">Текст таблицы</param>
		/// <param name="proc">Тип входов</param>
		/// <param name="init2">Тип выходов</param>
		/// <param name="caller3">Имена входов</param>
		public TagInvocationCandidate (string reference, string ord, Type proc, Type init2, string[] caller3) {
			MockSerializerStatus.LoginTests();
			m_InvocationException = new Hashtable();
			identifierException = new StringBuilder();
			PrepareIssuer(reference, ord, proc, init2, caller3);
		}

		/// <summary>
		/// Конструктор для файла таблицы, у которого первая строка содержит описание входов и выходов
		/// </summary>
		/// <param name="def">Имя таблицы</param>
		/// <param name="token">Текст таблицы</param>
		/// <param name="third">Строка свойств</param>
		public TagInvocationCandidate (string def, string token, string third) {
			MockSerializerStatus.LoginTests();
			m_InvocationException = new Hashtable();
			identifierException = new StringBuilder();
			string[] text;
			InstantiateIssuer(token, out text);
			PatchIssuer(ref token);
			QueryIssuer(def, token, third, text);
		}

		public object Clone () {
			// Shallow copy: the cache Hashtable and the arrays stay shared, and only the
			// properties table is cloned deep.
			TagInvocationCandidate tagInvocation = (TagInvocationCandidate)MemberwiseClone();
			if (tokenException != null) {
				tagInvocation.tokenException = (TagInvocationCandidate)tokenException.Clone();
			}
			return tagInvocation;
		}

		/// <summary>
		/// Получить входы по тексту заголовка таблицы.
		/// </summary>
		/// <param name="info">Заголовок таблицы</param>
		/// <param name="ord">Входы таблицы</param>
		public static void InstantiateIssuer (string info, out string[] ord) {
			// Header lines from the second on are read; an input is a tab-split line whose first
			// part ends with the marker text, and the name is that part without its last
			// character.
			string[] array = StrLib.SplitLines(info);
			List<string> list = new List<string>();
			for (int i = 1; i < array.Length; i++) {
				string text = array[i];
				char[] separator = { '\t' };
				string[] array2 = text.Split(separator);
				if (array2.Length >= 2 && StrLib.TextEndsWith(array2[0], ImporterMessageConfig.InvokeGlobal(1366))) {
					string text2 = StrLib.Left(array2[0], array2[0].Length - 1);
					list.Add(text2);
				}
			}
			ord = list.ToArray();
		}

		/// <summary>
		/// Выполнить поиск по таблице по указанным значениям входов
		/// </summary>
		/// <param name="v">Режим поиска</param>
		/// <param name="keys">Входы</param>
		public bool CreateIssuer (CoilSelectorAssembly.Messages.ModelPolicyMessage v, params object[] keys) {
			if (keys == null) {
				keys = new object[0];
			}
			// The current block is reused when the keys match it, so repeat lookups skip building
			// a new key and searching the hash.
			bool flag = _MappingException != null && IncludeIssuer(keys, _MappingException._InfoException) && m_InvocationException.ContainsKey(_MappingException);
			if (!flag) {
				TaskException taskException = new TaskException(keys, IncludeIssuer);
				if (m_InvocationException.ContainsKey(taskException)) {
					flag = true;
					_MappingException = taskException;
				}
			}
			if (flag) {
				PopIssuer();
				if (v == CoilSelectorAssembly.Messages.ModelPolicyMessage.Exact) {
					// Exact mode succeeds only when the block holds exactly one row.
					flag = GetIssuer() == 1;
				}
			}
			return flag;
		}

		/// <summary>
		/// Выполнить поиск по таблице и указанным значениям входов
		/// </summary>
		/// <param name="value">Режим поиска</param>
		/// <param name="keys">Значения входов</param>
		public void CustomizeIssuer (CoilSelectorAssembly.Messages.ModelPolicyMessage value, params object[] keys) {
			if (!CreateIssuer(value, keys)) {
				throw new GetterExceptionStruct(1032, m_IssuerException);
			}
		}

		/// <summary>
		/// Сброс указателя текущей выборки
		/// </summary>
		public void PopIssuer () {
			m_ValueException = 0;
		}

		/// <summary>
		/// Получить строковое представление значения выхода
		/// </summary>
		/// <param name="value">Логический выход</param>
		public string AddIssuer (string value) {
			object value2 = this.ViewIssuer<object>(value);
			// NaN becomes an empty string; other doubles are formatted to 15 digits.
			if (value2.GetType() == typeof(double)) {
				double num = (double)value2;
				if (double.IsNaN(num)) {
					return "";
				}
				return BroadcasterOrderException.RegisterToken(num, 15, true, false);
			}
			return value2.ToString();
		}

		/// <summary>
		/// Получить величину из таблицы с указанным типом
		/// </summary>
		/// <typeparam name="T">Тип</typeparam>
		/// <param name="param">Вход</param>
		public T ViewIssuer<T>(string param) {
			CalcIssuer();
			// Inputs give the current key value whatever the cursor; outputs read at the cursor.
			if (CloneIssuer(param)) {
				return (T)AwakeIssuer(param);
			}
			object value = PublishIssuer(param)[m_ValueException];
			return (T)value;
		}

		/// <summary>
		/// Получить массив с ответами по значениям входа
		/// </summary>
		/// <typeparam name="T">Тип ответа</typeparam>
		/// <param name="res">Имя выхода</param>
		public T[] CompareIssuer<T>(string res) {
			object[] array = PublishIssuer(res);
			T[] array2 = new T[array.Length];
			array.CopyTo(array2, 0);
			return array2;
		}

		/// <summary>
		/// Получить список значений входов
		/// </summary>
		public object[][] ListIssuer () {
			object[][] array = new object[m_InvocationException.Count][];
			IDictionaryEnumerator enumerator = m_InvocationException.GetEnumerator();
			int num = 0;
			while (enumerator.MoveNext()) {
				array[num] = ((TaskException)enumerator.Key)._InfoException;
				++num;
			}
			return array;
		}

		/// <summary>
		/// Получить список значений входа
		/// </summary>
		/// <param name="key">Имя входа</param>
		public T[] StartIssuer<T>(string key) {
			int ident = ConcatIssuer(key);
			// Hashtable keys remove duplicates; the order of the result is not defined.
			Hashtable hashtable = new Hashtable(m_InvocationException.Count);
			foreach (DictionaryEntry dictionaryEntry in m_InvocationException) {
				TaskException taskException = (TaskException)dictionaryEntry.Key;
				hashtable[taskException._InfoException[ident]] = 0;
			}
			{
				T[] array = new T[hashtable.Count];
				hashtable.Keys.CopyTo(array, 0);
				return array;
			}
		}

		/// <summary>
		/// Проверить значение выхода
		/// </summary>
		/// <param name="spec">Имя выхода</param>
		public bool DeleteIssuer (string spec) {
			return StrLib.IsBlank(AddIssuer(spec));
		}

		/// <summary>
		/// Перевести указатель текущей выборки к следующей позиции
		/// </summary>
		public void FillIssuer () {
			m_ValueException++;
		}

		/// <summary>
		/// Сравнить входы, заданные в заголовках двух таблиц
		/// </summary>
		/// <param name="setup">Строка1</param>
		/// <param name="visitor">Строка 2</param>
		public static bool PostIssuer (string setup, string visitor) {
			string[] array;
			InstantiateIssuer(setup, out array);
			string[] array2;
			InstantiateIssuer(visitor, out array2);
			return !Maps.SerializerWrapperMap.FillException(array, array2);
		}

		/// <summary>
		/// Проверить, что текущая позиция в таблице конечная
		/// </summary>
		[VariableSpecAccessor]public bool ConnectIssuer () {
			return m_ValueException >= GetIssuer();
		}

		/// <summary>
		/// Получить количество значений для текущих входов
		/// </summary>
		[VariableSpecAccessor]public int GetIssuer () {
			return ((RequestSpecificationManager)m_InvocationException[_MappingException]).m_ObserverException[0].Length;
		}

		/// <summary>
		/// Получить имена входов
		/// </summary>
		[VariableSpecAccessor]public string[] CalculateIssuer () {
			return m_AttrException;
		}

		/// <summary>
		/// Получить имена выходов
		/// </summary>
		[VariableSpecAccessor]public string[] StopIssuer () {
			return _RepositoryException;
		}

		/// <summary>
		/// Получить количество различных наборов входов в таблице
		/// </summary>
		[VariableSpecAccessor]public int MapIssuer () {
			return m_InvocationException.Count;
		}

		/// <summary>
		/// Получить текст файла таблицы
		/// </summary>
		[VariableSpecAccessor]public string InterruptIssuer () {
			return policyException;
		}

		/// <summary>
		/// Задать текст файла таблицы
		/// </summary>
		[VariableSpecAccessor]public void MoveIssuer (string info) {
			policyException = info;
		}

		/// <summary>
		/// Класс для входов
		/// </summary>
		private class TaskException {
			/// <summary>
			/// Значения входов
			/// </summary>
			internal object[] _InfoException;

			/// <summary>
			/// Указатель на делегат предиката для сравнения строк
			/// </summary>
			private CreatorPolicyMessage _RegException;

			/// <summary>
			/// Метод равенства
			/// </summary>
			/// <param name="def">Объект для сравнения</param>
			public override bool Equals(object def) {
				return _RegException((object[])_InfoException, ((TaskException)def)._InfoException);
			}

			/// <summary>
			/// Получить ключ для словаря
			/// </summary>
			public override int GetHashCode() {
				// The hash joins the values' plain text, while Equals uses the table's compare.
				// Keys that compare equal but print differently, such as strings in another case,
				// may hash differently and so not be found.
				string text = ImporterMessageConfig.InvokeGlobal(52574);
				for (int i = 0; i < _InfoException.Length; i++) {
					text = string.Concat(text, _InfoException[i], ImporterMessageConfig.InvokeGlobal(52574));
				}
				return text.GetHashCode();
			}

			/// <summary>
			/// Конструктор.
			/// </summary>
			/// <param name="reference">Значения входов</param>
			/// <param name="cust">Предикат для сравнения</param>
			public TaskException(object[] reference, CreatorPolicyMessage cust) {
				MockSerializerStatus.LoginTests();
				_InfoException = reference;
				_RegException = cust;
			}

			/// <summary>
			/// Делегат предиката для сравнения строк
			/// </summary>
			/// <param name="a">Строка 1</param>
			/// <param name="b">Строка 2</param>
			public delegate bool CreatorPolicyMessage(object[] a, object[] b);
		}

		/// <summary>
		/// Класс для выходов
		/// </summary>
		private class RequestSpecificationManager {
			/// <summary>
			/// Выходы
			/// </summary>
			internal object[][] m_ObserverException;

			/// <summary>
			/// Конструктор
			/// </summary>
			/// <param name="i">Выходы</param>
			public RequestSpecificationManager(object[][] i) {
				MockSerializerStatus.LoginTests();
				m_ObserverException = i;
			}
		}
	}
}
