/*
 * Abstract base for a value that belongs to an owner (ConsumerInvocation) under a VI id; PushTest
 * sets both. It supplies validation, display and XML conversion around a few abstract hooks that
 * subclasses fill in: the raw string form, the numeric flag, XML reading and writing, and value
 * assignment. The typed As… accessors throw GetterExceptionStruct unless a subclass overrides
 * them. The check methods compare the FillTest number of this value with those of sibling values
 * fetched through Owner[id]. Each returns a bool and fills an out message when it fails. String
 * reads and writes pass through owner hooks when an owner is set, and choice-list navigation reads
 * its entries from Owner.CalculateObserver.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using SelneRo.Listeners;
using SelneRo.Roles;
using SelneRo.Select.General;
using SelneRo.Select.Values;
using SelneRo.States;
using SelneRo.Structs;
using CoilSelectorAssembly.Configurations;
using CoilSelectorAssembly.Exceptions;
using SelneRo.Serialization;
using SelneRo.Wrappers;
using PelmeBex.Select.General;

namespace CoilSelectorAssembly.Mocks
{
	
	public abstract class RulesTaskMock : ICloneable, IValue
	{
		/// <summary>
		/// Id of this value; PushTest sets it and Assign overwrites it.
		/// </summary>
		private VI repositoryValue;
		/// <summary>
		/// Owner; stays null until PushTest, and a clone gets none. Members that use Owner without
		/// a null check need it to be set.
		/// </summary>
		private ConsumerInvocation _SpecificationValue;


		protected abstract string GetAsString();

		protected abstract bool GetIsNumeric();

		protected abstract void SetAsString(string i);

		protected abstract void XmlReadValue(XmlNode spec, int maxvisitor);

		protected abstract void XmlWriteValue(XmlWriter info, StateOrderException map);
		public abstract void AssignValue(IValue v);

		/// <summary>
		/// Binds the value to its owner and id. Call it before anything that reads Owner, such as
		/// Name, Description or the check methods.
		/// </summary>
		internal void PushTest(ConsumerInvocation def, VI ord)
		{
			_SpecificationValue = def;
			repositoryValue = ord;
		}

		
		protected virtual void Changed()
		{
			Owner.CheckObserver(Id);
		}

		/// <summary>
		/// Shared body of the typed accessors that a subclass does not override; it always throws.
		/// </summary>
		protected void CalcTest()
		{
			throw new GetterExceptionStruct(1004);
		}



		public virtual string FormatForMessage(double init, RoundMethod cust)
		{
			return "";
		}

		protected virtual string GetAsReportString()
		{
			return AsString;
		}

		/// <summary>
		/// Appends the subclass suffix to the id description, then lets the owner adjust the text
		/// by reference.
		/// </summary>
		protected virtual string GetDescription()
		{
			string description = ValueId.GetDescription(Id) + GetDescriptionSuffix();
			Owner.RateObserver(this, ref description);
			return description;
		}

		protected virtual bool GetIsPersistent()
		{
			return true;
		}

		protected virtual bool GetIsSimpleFloatValue()
		{
			return false;
		}

		protected virtual bool GetNull()
		{
			return false;
		}

		protected virtual bool GetShouldRightAlign()
		{
			return false;
		}

		protected virtual double GetValueForCompare()
		{
			return 0;
		}

		public double FillTest()
		{
			return GetValueForCompare();
		}

		protected internal virtual string GetDescriptionSuffix()
		{
			return "";
		}

		public static double ConnectTest()
		{
			return EventTestStatus.FindReg();
		}

		public static bool ChangeTest(double task)
		{
			return EventTestStatus.DeleteInfo(task);
		}


		/// <summary>
		/// Copies the content through the abstract AssignValue, then takes over the id; the owner
		/// is not copied.
		/// </summary>
		public virtual void Assign(RulesTaskMock instance)
		{
			AssignValue(instance);
			repositoryValue = instance.Id;
		}

		/// <summary>
		/// Passes this value's Null flag and the sibling's, so the check succeeds only when exactly
		/// one of the two is null.
		/// </summary>
		public bool PublishTest(VI reference, out string vis)
		{
			return DestroyTest(Null, Owner[reference].Null, reference, out vis);
		}

		/// <summary>
		/// XOR makes the check valid only when the two flags differ. On failure the message names
		/// this value and the value under third.
		/// </summary>
		public bool DestroyTest(bool ineeded, bool canattr, VI third, out string last2)
		{
			bool valid = ineeded ^ canattr;          
            if (valid == false)
			{
                last2 = String.Format(IdentifierExceptionWrapper.ResetIdentifier(XlFilterAction.NullMismatch), StrLib.LowerCaseNonAcronyms(Name), StrLib.LowerCaseNonAcronyms(Owner[third].Name));
			}
			else
			{
				last2 = "";
			}
			return valid;
		}

		/// <summary>
		/// Fails with a message when this value is null; otherwise it passes with an empty message.
		/// </summary>
		public bool AwakeTest(out string message)
		{
			if (Null)
			{
                message = String.Format(IdentifierExceptionWrapper.ResetIdentifier(XlFilterAction.ValueRequired), StrLib.LowerCaseNonAcronyms(Name));
				return false;
			}
			else
			{
				message = "";
			}
			return true;
		}

		/// <summary>
		/// A number is left out of the count when ChangeTest accepts it, or when it is zero and
		/// acceptcont is true.
		/// </summary>
		private bool ConcatTest(double last, bool acceptcont)
		{
			return ChangeTest(last) || (acceptcont && last == 0);
		}

		public bool ManageTest(VI ident, bool extractcounter, out string state)
		{
            VI[] ids = new VI[1]; ids[0] = ident;
			return QueryTest(ids, extractcounter, out state);
		}

		public bool QueryTest(VI[] init, bool istoken, out string state)
		{
			return PrepareTest(init, istoken, 1, out state);
		}
        
		/// <summary>
		/// Counts this value, plus every listed id other than Id, whose number ConcatTest does not
		/// leave out; it passes only when that count equals filter. Example: this value is 3, the
		/// ids hold 0 and 5, issecond is true and filter is 1. This value adds 1, 0 is left out, 5
		/// adds 1, so the count is 2 and the check fails. A repeated id in item is counted each
		/// time.
		/// </summary>
		public bool PrepareTest(VI[] item, bool issecond, int filter, out string param2)
		{
			param2 = "";
			int setCount = ConcatTest(FillTest(), issecond) ? 0 : 1;
			int index;
			for (index = 0; index < item.Length; index++)
			{
				if (Id != item[index])
				{
					setCount += ConcatTest(Owner[item[index]].FillTest(), issecond) ? 0 : 1;
				}
			}
			bool valid = setCount == filter;
			if (valid == false)
			{
                // The message lists this name and then every id in item, joined by a fixed
                // separator, with filter spelled out as a word.
                String names = StrLib.LowerCaseNonAcronyms(Name.Trim());
				for (int nameIndex = 0; nameIndex < item.Length; ++nameIndex)
				{
                    names = names + ImporterMessageConfig.InvokeGlobal(19738) + StrLib.LowerCaseNonAcronyms(Owner[item[nameIndex]].Name.Trim());
				}
                param2 = String.Format(ImporterMessageConfig.InvokeGlobal(37104), StrLib.IntToWord(filter), names);
			}
			return valid;
		}

		/// <summary>
		/// Throws when the owner has no value under b. Otherwise it passes if ChangeTest accepts
		/// either number; if not, the result is EventTestStatus.ConnectInfo on the two numbers with
		/// i.
		/// </summary>
		public bool CloneTest(CompareOp i, VI b, out string c)
		{
			RulesTaskMock other = Owner[b];
			if (other == null)
			{
				throw new GetterExceptionStruct(1018, b.ToString());
			}
			bool valid = ChangeTest(FillTest()) || ChangeTest(other.FillTest()) || EventTestStatus.ConnectInfo(FillTest(), other.FillTest(), i, 0);
			if (!valid)
			{
                c = String.Format(EventTestStatus.ExcludeInfo(i), Name, StrLib.LowerCaseNonAcronyms(other.Name));
			}
			else
			{
				c = "";
			}
			return valid;
		}

		/// <summary>
		/// The int bound widens to double for LoginTest.
		/// </summary>
		public bool CountTest(CompareOp param, int flagssecond, out string comp)
		{
			return LoginTest(param, flagssecond, out comp);
		}

		/// <summary>
		/// Same check as CloneTest, but against the fixed number pol instead of a sibling value.
		/// </summary>
		public bool LoginTest(CompareOp setup, double pol, out string role)
		{
			bool valid = ChangeTest(FillTest()) || ChangeTest(pol) || EventTestStatus.ConnectInfo(FillTest(), pol, setup, 0);
			if (valid == false)
			{
				RoundMethod rounding;
				// Picks how pol is rounded in the message: Floor for Lt and Le, Ceiling for Gt and
				// Ge, AwayFromZero otherwise. Example: Le with 10.6 passes 10.6 and Floor to
				// FormatForMessage.
				switch (setup)
				{
                    case CompareOp.Lt:
                    case CompareOp.Le:
						rounding = RoundMethod.Floor;
						break;
                    case CompareOp.Gt:
                    case CompareOp.Ge:
						rounding = RoundMethod.Ceiling;
						break;
					default:
						rounding = RoundMethod.AwayFromZero;
						break;
				}
                role = String.Format(EventTestStatus.ExcludeInfo(setup), Name, FormatForMessage(pol, rounding));
			}
			else
			{
				role = "";
			}
			return valid;
		}

		/// <summary>
		/// Throws when the owner has no value under otherId; RegisterTest does the actual check.
		/// </summary>
		public bool RemoveTest(CompareOp op, VI otherId, double offset, out string message)
		{
			RulesTaskMock other = Owner[otherId];
			if (other == null)
			{
                throw new Exception(String.Format(ImporterMessageConfig.InvokeGlobal(37208), ValueId.GetDescription(otherId).Trim()));
			}
			return RegisterTest(op, other, offset, out message);
		}

		/// <summary>
		/// Compares this against the other value plus the offset. A negative offset is
		/// rewritten from the other side with the operator mirrored and the offset negated, so the
		/// message text always shows a non-negative offset. Example: A &lt; B - 2 becomes B &gt; A + 2.
		/// </summary>
		public bool RegisterTest(CompareOp op, RulesTaskMock other, double offset, out string message)
		{
			message = "";
			string format;
			bool valid;
			switch (op)
			{
                case CompareOp.Lt:
					if (offset >= 0)
					{
                        format = ImporterMessageConfig.InvokeGlobal(37250);
					}
					else
					{
						valid = other.RegisterTest(CompareOp.Gt, this, -offset, out message);
						return valid;
					}
					break;
                case CompareOp.Le:
					if (offset >= 0)
					{
                        format = ImporterMessageConfig.InvokeGlobal(37314);
					}
					else
					{
						valid = other.RegisterTest(CompareOp.Ge, this, -offset, out message);
						return valid;
					}
					break;
                case CompareOp.Gt:
					if (offset >= 0)
					{
                        format = ImporterMessageConfig.InvokeGlobal(37398);
					}
					else
					{
						valid = other.RegisterTest(CompareOp.Lt, this, -offset, out message);
						return valid;
					}
					break;
                case CompareOp.Ge:
					if (offset >= 0)
					{
                        format = ImporterMessageConfig.InvokeGlobal(37474);
					}
					else
					{
						valid = other.RegisterTest(CompareOp.Le, this, -offset, out message);
						return valid;
					}
					break;
				// Any operator other than Lt, Le, Gt or Ge throws.
				default:
                    throw new Exception(ImporterMessageConfig.InvokeGlobal(37530));
			}
			// Only reached with a non-negative offset; the recursion ends after one flip, because the
			// negated offset is then positive.
			valid = ChangeTest(FillTest()) || ChangeTest(other.FillTest()) || EventTestStatus.ConnectInfo(FillTest(), other.FillTest() + offset, op, 0);
			if (!valid)
			{
                message = String.Format(format, Name.Trim(), StrLib.LowerCaseNonAcronyms(other.Name.Trim()), FormatForMessage(offset, RoundMethod.AwayFromZero));
			}
			return valid;
		}

		/// <summary>
		/// Range check that passes if ChangeTest accepts the minimum, the maximum or this value's
		/// number; otherwise the minimum is tested first. Example: for range 2 to 5, number 1 gives
		/// the below-minimum message with 2 rounded by Ceiling, and number 6 gives the
		/// above-maximum message with 5 rounded by Floor.
		/// </summary>
		public bool InsertTest(double param, double cont, out string field)
		{
			bool valid = false;
			field = "";
			if (ChangeTest(param) || ChangeTest(cont) || ChangeTest(FillTest()))
			{
				valid = true;
			}
			else
			{
				if (FillTest() < param)
				{
                    field = String.Format(IdentifierExceptionWrapper.ResetIdentifier(XlFilterAction.BelowMinimum), Name, FormatForMessage(param, RoundMethod.Ceiling));
				}
				else if (FillTest() > cont)
				{
                    field = String.Format(IdentifierExceptionWrapper.ResetIdentifier(XlFilterAction.AboveMaximum), Name, FormatForMessage(cont, RoundMethod.Floor));
				}
				else
				{
					valid = true;
				}
			}
			return valid;
		}



        public Object Clone()
        {
            RulesTaskMock copy;
            // ParserAttrRole is built with its two-argument constructor. Every other subclass goes
            // through Activator.CreateInstance, which needs a public parameterless constructor.
            // The copy then takes the content and id through Assign but has no owner.
            if (this is ParserAttrRole)
            {
                copy = new ParserAttrRole(UM.None, UM.None);
            }
            else
            {
                copy = (RulesTaskMock)Activator.CreateInstance(this.GetType());
            }
            copy.Assign(this);
            return copy;
        }

        /// <summary>
        /// Subclasses that offer choices override this overload; the base throws with the runtime
        /// type name.
        /// </summary>
        public virtual void FormatChoices(ArrayList spec, Measure.System cfg, params Object[] choices)
        {
            throw new GetterExceptionStruct(1010, this.GetType().ToString());
        }

        /// <summary>
        /// Collects the choices through the ArrayList overload and copies them onto i cast to
        /// String; a non-string entry throws InvalidCastException.
        /// </summary>
        public virtual void FormatChoices(List<String> i, Measure.System selection, params Object[] choices)
        {
            ArrayList formatted = new ArrayList();
            FormatChoices(formatted, selection, choices);
            for (int index = 0; index < formatted.Count; index++)
            {
                i.Add((String)formatted[index]);
            }
        }



        public void IncludeTest(XmlNode ident, int cont_ID)
        {
            XmlReadValue(ident, cont_ID);
        }

		/// <summary>
		/// Writes an element with the id as an attribute around whatever XmlWriteValue emits;
		/// EnableTest writes the same element without the attribute.
		/// </summary>
		public void ValidateTest(XmlWriter instance, StateOrderException attr)
		{
            instance.WriteStartElement(ImporterMessageConfig.InvokeGlobal(37662));
            instance.WriteAttributeString(ImporterMessageConfig.InvokeGlobal(37668), ValueId.ToXml(Id));
			XmlWriteValue(instance, attr);
			instance.WriteEndElement();
		}


		public bool AllowNull
		{
			get
			{
				return Owner.AllowNull(Id);
			}
		}

		/// <summary>
		/// Each typed accessor throws through CalcTest unless a subclass overrides it, so the value
		/// after that call is never returned.
		/// </summary>
		public virtual bool AsBool
		{
			get
			{
				CalcTest();
				return false;
			}

			set
			{
				CalcTest();
			}
		}

		public virtual DateTime AsDate
		{
			get
			{
				CalcTest();
				return DateTime.Today;
			}

			set
			{
				CalcTest();
			}
		}

		public virtual ServiceRepository AsCurr
		{
			get
			{
				CalcTest();
				return new ServiceRepository(0);
			}

			set
			{
				CalcTest();
			}
		}

		public virtual double AsDouble
		{
			get
			{
				CalcTest();
				return 0;
			}

			set
			{
				CalcTest();
			}
		}

		public virtual VI AsId
		{
			get
			{
				CalcTest();
				return VI.InvalidId;
			}

			set
			{
				CalcTest();
			}
		}

		public virtual int AsInt
		{
			get
			{
				CalcTest();
				return 0;
			}

			set
			{
				CalcTest();
			}
		}

		public virtual ICustomPersistentList AsList
		{
			get
			{
				CalcTest();
				return null;
			}
		}

		public virtual double AsMetric
		{
			get
			{
				CalcTest();
				return 0;
			}

			set
			{
				CalcTest();
			}
		}

		public virtual object AsObject
		{
			get
			{
				CalcTest();
				return null;
			}

			set
			{
				CalcTest();
			}
		}

		public string AsReportString
		{
			get
			{
				return GetAsReportString();
			}
		}

		public virtual string AsReportStringWithSuffix
		{
			get
			{
				return AsReportString;
			}
		}

		/// <summary>
		/// Reads go through CreateTest and writes through SetAsStringWithOverride, so the owner
		/// hooks apply; AsRawString bypasses them.
		/// </summary>
		public string AsString
		{
			get
			{
				return CreateTest();
			}

			set
			{
				SetAsStringWithOverride(value);
			}
		}

		public string AsRawString
		{
			get
			{
				return GetAsString();
			}

			set
			{
				SetAsString(value);
			}
		}

		public string AsXmlValueStr
		{
			get
			{
				return EnableTest();
			}

			set
			{
                PatchTest(value);
			}
		}

		public string Description
		{
			get
			{
				return GetDescription();
			}
		}


        public string GetTest()
        {
            return Description + ImporterMessageConfig.InvokeGlobal(2804) + AsReportString;
        }

        public string CalculateTest()
        {
            return GetDescriptionSuffix();
        }

        /// <summary>
        /// Reports whether the owner lists any choices for this id, always asking for the EnglishIp
        /// system.
        /// </summary>
        public bool StopTest()
        {
            List<String> checkup = new List<String>();
            Boolean invert = false;
            Owner.CalculateObserver(Id, Measure.System.EnglishIp, checkup, ref invert);
            return checkup.Count > 0 ? true : false;
        }

        public string MapTest()
        {
            return AddTest();
        }

        public bool InterruptTest()
        {
            return PopTest();
        }

        public string DefineTest()
        {
            return ViewTest();
        }

		public VI Id
		{
			get
			{
				return repositoryValue;
			}
		}

        public bool LogoutTest()
        {
            return Owner.DefineObserver(Id);
        }

        public bool RestartTest()
        {
            return GetIsNumeric();
        }

        public bool ReflectTest()
        {
            return GetIsPersistent();
        }

        public bool SortTest()
        {
            return GetIsSimpleFloatValue();
        }

		public string Name
		{
			get
			{
				string name = ValueId.GetDescription(Id);
				Owner.RateObserver(this, ref name);
				return name;
			}
		}

		public bool Null
		{
			get
			{
				return GetNull();
			}
		}

		public ConsumerInvocation Owner
		{
			get
			{
				return _SpecificationValue;
			}
		}

        public bool VerifyTest()
        {
            return GetShouldRightAlign();
        }

        public string RevertTest()
        {
            return AsReportString + ImporterMessageConfig.InvokeGlobal(3792) + StrLib.LowerCaseNonAcronyms(Description);
        }


		/// <summary>
		/// Writes the value into a memory stream as UTF-8 without a byte-order mark, with no
		/// indentation and no XML declaration, then cuts out the text between two fixed markers.
		/// </summary>
		private string EnableTest()
		{
            Encoding encoding = new UTF8Encoding(false);
            MemoryStream stream = new MemoryStream();
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = false;
            settings.Encoding = encoding;
            settings.OmitXmlDeclaration = true;
            XmlWriter writer = XmlWriter.Create(stream, settings);
            StateOrderException contact = new StateOrderException();

			try
			{
                writer.WriteStartElement(ImporterMessageConfig.InvokeGlobal(37662));
				XmlWriteValue(writer, contact);
				writer.WriteEndElement();
				writer.Flush();
			}
			finally
			{
				// Closing the writer flushes all output into the stream before the buffer is read.
				writer.Close();
			}
			// GetBuffer can be longer than the data written, so only stream.Length bytes are
			// decoded.
			string xml = encoding.GetString(stream.GetBuffer(), 0, (int)stream.Length);
            String header = StrLib.StrBefore(ImporterMessageConfig.InvokeGlobal(37676), xml, 0) + ImporterMessageConfig.InvokeGlobal(37676);
            return StrLib.GetStringBetween(xml, header, ImporterMessageConfig.InvokeGlobal(37682));
		}

        /// <summary>
        /// Wraps the text in fixed leading and trailing strings to form a document and parses it
        /// with no resolver, so no external resources are fetched. The first node then goes to
        /// XmlReadValue.
        /// </summary>
        private void PatchTest(string init)
		{
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
            Encoding encoding = new UTF8Encoding(false);
            MemoryStream stream = new MemoryStream(encoding.GetBytes(ImporterMessageConfig.InvokeGlobal(37688) + init + ImporterMessageConfig.InvokeGlobal(37698)));
            stream.Position = 0;
            doc.Load(stream);
			XmlNode node = doc.FirstChild;
			XmlReadValue(node, System.Int16.MaxValue);
		}

        /// <summary>
        /// Assigns the text first, so it stays set even when the check fails. The check passes when
        /// the owner lists no choices, invert is set, or the text is one of the choices;
        /// Owner.CheckRule must then pass too.
        /// </summary>
        public bool InstantiateTest(String instance, out String cfg)
		{
            cfg = "";
			AsString = instance;
            List<String> checkup = new List<String>();
            Boolean invert = false;
            Owner.CalculateObserver(Id, Owner.SortObserver(), checkup, ref invert);
            Boolean okay = (checkup.Count == 0) || invert || (checkup.IndexOf(instance) > -1);
            if (!okay)
			{
                cfg = String.Format(ImporterMessageConfig.InvokeGlobal(37710), instance, Description.Trim());
			}
            // When okay is false, && skips CheckRule and cfg keeps the choice message; otherwise
            // CheckRule writes cfg.
            return okay && Owner.CheckRule(Id, out cfg);
		}

        /// <summary>
        /// The owner hook runs only when an owner is set, so an unbound value returns the raw
        /// string.
        /// </summary>
        private string CreateTest()
		{
			string text = GetAsString();
			if (_SpecificationValue != null)
			{
				Owner.RestartObserver(this, ref text);
			}
			return text;
		}

		protected virtual void SetAsStringWithOverride(string value)
		{
			if (_SpecificationValue != null)
			{
				Owner.PrintObserver(this, ref value);
			}
			SetAsString(value);
		}

		/// <summary>
		/// Returns the owner's text for key wrapped in two fixed strings, or an empty string when
		/// there is no owner or that text is empty.
		/// </summary>
		protected string CustomizeTest(double key)
		{
			if (_SpecificationValue != null)
			{
				string text = Owner.MoveObserver(Id, key);
                if (text != "")
                {
                    return ImporterMessageConfig.InvokeGlobal(30428) + text + ImporterMessageConfig.InvokeGlobal(28822);
                }
			}
			return "";
		}

        /// <summary>
        /// True when the current string equals the first choice.
        /// </summary>
        private bool PopTest()
		{
			return AsString == AddTest();
		}

        private string AddTest()
        {
            String annotationMessage;
            Boolean isFormList = CompareTest(0, SeekOrigin.Begin, out annotationMessage);
            return annotationMessage;
        }

        private string ViewTest()
        {
            String annotationMessage;
            Boolean isFormList = CompareTest(-1, SeekOrigin.End, out annotationMessage);
            return annotationMessage;
        }


        /// <summary>
        /// Resolves a position in the owner's choice list: Begin uses offset_i as is, End adds the
        /// count, and Current adds the index of AsString. Example: with choices [a,b,c] and
        /// AsString b, offset 1 from Current gives index 2 and template c, and offset -1 from End
        /// also gives c. A position out of range leaves template empty and returns false.
        /// </summary>
        private Boolean CompareTest(int offset_i, SeekOrigin cfg, out String template)
		{
            Boolean found = true;
            template = "";
			List<string> nameList = new List<string>();
			bool invert = false;
            Owner.CalculateObserver(Id, Owner.SortObserver(), nameList, ref invert);

			int position;
            switch (cfg)
			{
                case SeekOrigin.Current:
					// When AsString is not listed, found is false but position -1 still shifts the
					// offset, so template can be filled while the result stays false.
					position = nameList.IndexOf(AsString);
					found = position != -1;
					offset_i += position;
					break;
                case SeekOrigin.End:
					offset_i += nameList.Count;
					break;
			}

			if (offset_i < 0 || offset_i >= nameList.Count)
			{
				found = false;
			}
			else
			{
				template = nameList[offset_i];
			}
			return found;
		}

		/// <summary>
		/// Sets the first choice if the list has one.
		/// </summary>
		public void ListTest()
		{
			string theNextName;

			bool exists = CompareTest(0, SeekOrigin.Begin, out theNextName);
            if (exists)
            {
                AsString = theNextName;
            }
		}

        /// <summary>
        /// Moves to the previous choice. At the first entry, or when the current string is not a
        /// choice, nothing changes and the method returns false.
        /// </summary>
        public bool StartTest()
		{
			string theNextName;

			bool exists = CompareTest(-1, SeekOrigin.Current, out theNextName);
			if (exists)
			{
				AsString = theNextName;
			}
            return exists;
		}

		/// <summary>
		/// Moves to the next choice. At the last entry, or when the current string is not a choice,
		/// nothing changes and the method returns false.
		/// </summary>
		public bool DeleteTest()
		{
			string theNextName;

			bool exists = CompareTest(1, SeekOrigin.Current, out theNextName);
			if (exists)
			{
				AsString = theNextName;
			}
            return exists;
		}

        protected RulesTaskMock()
        {
        }
	}
}
