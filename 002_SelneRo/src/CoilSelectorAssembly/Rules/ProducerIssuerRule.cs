/*
 * Checks a coil selection input against fixed rating limits and builds a readable report of every
 * value outside them. ReadObserver picks a rating category from the input's Application and
 * FluidType, then calls ResetObserver once per limit. Each failing comparison appends one message
 * and clears a shared validity flag. Message formats live in static dictionaries that InitReg
 * fills lazily on the first VerifyReg call, with VisitReg supplying either defaults or
 * caller-given formats for the five message types. Calling VisitReg before the first validation
 * keeps custom formats, because InitReg loads defaults only when none exist.
 */
using System;
using System.Collections.Generic;

using SelneRo.Select.Values;
using SelneRo.Select.General;
using SelneRo.States;
using SelneRo.Serialization;
using SelneRo.Candidates;
using CoilSelectorAssembly.Configurations;
using CoilSelectorAssembly.Messages;
using PelmeBex.Select.General;

namespace CoilSelectorAssembly.Rules
{
	/// <summary>
	/// Validates coil selection input against the rating limits.
	/// </summary>
	public partial class ProducerIssuerRule
	{
		/// <summary>
		/// Set once InitReg has built the short and long value tables. It is never reset, so later
		/// VisitReg calls change only the message formats.
		/// </summary>
		private static bool initTask;
		
		/// <summary>
		/// Holds entries only for EditValidationValues.Out and In; VerifyReg throws
		/// KeyNotFoundException for any other key.
		/// </summary>
		private static Dictionary<EditValidationValues, string> a1_shortVersion;
		/// <summary>
		/// Same keys as a1_shortVersion. The Out entry is loaded from the same message id as the
		/// short table; only the In entry differs.
		/// </summary>
		private static Dictionary<EditValidationValues, string> a1_longVersion;
		/// <summary>
		/// Format string per message type, passed as the format argument of string.Format in
		/// VerifyReg with the short and long value texts as its two arguments.
		/// </summary>
		private static Dictionary<ShiftConstants, string> messageFormats;

		public ProducerIssuerRule()
		{
			MockSerializerStatus.LoginTests();
		}
		
		/// <summary>
		/// Initialize messages for validation
		/// </summary>
		/// <param name="v">Custom message formats, or null for the defaults</param>
		public static void VisitReg(string[] v) 
		{
			// Reuses the dictionary when it exists, dropping earlier formats before the new set is
			// added; without Clear the Add calls would throw on duplicate keys.
			if (messageFormats == null) 
			{
				messageFormats = new Dictionary<ShiftConstants, string>();
			} 
			else 
			{
				messageFormats.Clear();
			}
			
			// A null array loads the five default formats. Otherwise v must hold at least five
			// non-null strings, in the order Certified, OutsideScope, NotSubmitted, Rated,
			// NonApply.
			if (v == null) 
			{
				messageFormats.Add(ShiftConstants.Certified, ImporterMessageConfig.InvokeGlobal(118844));
				messageFormats.Add(ShiftConstants.OutsideScope, ImporterMessageConfig.InvokeGlobal(119050));
				messageFormats.Add(ShiftConstants.NotSubmitted, ImporterMessageConfig.InvokeGlobal(119132));
				messageFormats.Add(ShiftConstants.Rated, ImporterMessageConfig.InvokeGlobal(119254));
				messageFormats.Add(ShiftConstants.NonApply, ImporterMessageConfig.InvokeGlobal(23236));
				return;
			}

			// Each caller format passes through the same two text replacements before it is
			// stored; a format that contains neither text is stored unchanged.
			messageFormats.Add(ShiftConstants.Certified, v[0]
				.Replace(ImporterMessageConfig.InvokeGlobal(119344), ImporterMessageConfig.InvokeGlobal(112256))
				.Replace(ImporterMessageConfig.InvokeGlobal(119356), ImporterMessageConfig.InvokeGlobal(119368)));
			messageFormats.Add(ShiftConstants.OutsideScope, v[1]
				.Replace(ImporterMessageConfig.InvokeGlobal(119344), ImporterMessageConfig.InvokeGlobal(112256))
				.Replace(ImporterMessageConfig.InvokeGlobal(119356), ImporterMessageConfig.InvokeGlobal(119368)));
			messageFormats.Add(ShiftConstants.NotSubmitted, v[2]
				.Replace(ImporterMessageConfig.InvokeGlobal(119344), ImporterMessageConfig.InvokeGlobal(112256))
				.Replace(ImporterMessageConfig.InvokeGlobal(119356), ImporterMessageConfig.InvokeGlobal(119368)));
			messageFormats.Add(ShiftConstants.Rated, v[3]
				.Replace(ImporterMessageConfig.InvokeGlobal(119344), ImporterMessageConfig.InvokeGlobal(112256))
				.Replace(ImporterMessageConfig.InvokeGlobal(119356), ImporterMessageConfig.InvokeGlobal(119368)));
			messageFormats.Add(ShiftConstants.NonApply, v[4]
				.Replace(ImporterMessageConfig.InvokeGlobal(119344), ImporterMessageConfig.InvokeGlobal(112256))
				.Replace(ImporterMessageConfig.InvokeGlobal(119356), ImporterMessageConfig.InvokeGlobal(119368)));
		} // method

		/// <summary>
		/// Intialize Values and messages for different type of Values
		/// </summary>
		private static void InitReg() 
		{
			if (!initTask) 
			{
				a1_shortVersion = new Dictionary<EditValidationValues, string>();
				a1_longVersion = new Dictionary<EditValidationValues, string>();
				
				a1_shortVersion.Add(EditValidationValues.Out, ImporterMessageConfig.InvokeGlobal(119378));
				a1_shortVersion.Add(EditValidationValues.In, ImporterMessageConfig.InvokeGlobal(119404));
				
				a1_longVersion.Add(EditValidationValues.Out, ImporterMessageConfig.InvokeGlobal(119378));
				a1_longVersion.Add(EditValidationValues.In, ImporterMessageConfig.InvokeGlobal(119414));
				
				// Defaults are loaded only when no formats exist, so formats set by an earlier
				// VisitReg call are kept.
				if (messageFormats == null) 
				{
					VisitReg(null);
				}
				// Set only after both tables and the formats are ready, so a throw above leaves
				// the flag false and the next call rebuilds the tables.
				initTask = true;
			}
		} // method

		/// <summary>
		/// Get the specified validation message format for a particular Values type and message type
		/// </summary>
		/// <param name="param">Values type</param>
		/// <param name="vis">Message type</param>
		/// <returns>Validation message</returns>
		public static string VerifyReg(EditValidationValues param, ShiftConstants vis) 
		{
			// Lazy setup must run first, because the dictionaries are null until then.
			InitReg();
			// Both the short and long text for param are always passed; the chosen format decides
			// which of them appears.
			return string.Format(messageFormats[vis], a1_shortVersion[param], a1_longVersion[param]);
		} // method

		/// <summary>
		/// Get the default message for a certain type of validation problem
		/// </summary>
		/// <param name="param">Message type</param>
		/// <returns>Default message</returns>
		public static string CallReg(ShiftConstants param) 
		{
			// Returns the enum member name, e.g. ShiftConstants.Rated gives "Rated";
			// messageFormats is not consulted.
			return param.ToString();
		} // method

		/// <summary>
		/// Validate the given input for reasonable values
		/// </summary>
		/// <param name="reference">Input to validate</param>
		/// <returns>True if all values are within the limits</returns>
		public static bool RevertReg(ConsumerInvocation reference) 
		{
			string col;
			// The problem report is built and then discarded; only the validity flag is returned.
			return ReadObserver(reference, out col);
		} // method

		/// <summary>
		/// Add a message to the list and mark the input as invalid
		/// </summary>
		private static void CancelObserver(string key, List<string> token, ref bool dic)
		{
			// Only ever clears the flag, so repeated calls act as a logical AND over all checks.
			dic = false;
			token.Add(key);
		}

		/// <summary>
		/// Return the first value if it is present in the input, otherwise the second
		/// </summary>
		private static VI NewObserver(ConsumerInvocation res, VI attr, VI pool)
		{
			// The fallback pool is returned even when it is also absent; ResetObserver then skips
			// the check.
			if(res[attr] != null)
			{
				return attr;
			} // if
			
			return pool;
		}

		/// <summary>
		/// Compare an input value with a limit and add a message if the check fails
		/// </summary>
		private static void ResetObserver(List<string> spec, ConsumerInvocation cust, VI util, CompareOp pol2, double cfg3, string v4, ref bool pred5)
		{
			// A missing value is not an error: the check is skipped and pred5 stays as it was.
			if(cust[util] == null) { return; }
			
			double test = cust[util].AsDouble;
			// A message is produced only when ConnectInfo rejects the value against cfg3 under
			// pol2; passing checks add nothing.
			if(!EventTestStatus.ConnectInfo(test, cfg3, pol2, 0.0))
			{
				// The message joins the value's description, the operator text from FillInfo and
				// the limit formatted by the value itself with rounding away from zero; v4 is
				// appended after a separator only when it is non-empty.
				string tempStr = 
					cust[util].Description + 
					ImporterMessageConfig.InvokeGlobal(119522) + 
					EventTestStatus.FillInfo(EventTestStatus.UpdateInfo(pol2)) + 
					ImporterMessageConfig.InvokeGlobal(3792) + 
					cust[util].FormatForMessage(cfg3, RoundMethod.AwayFromZero) + 
					ImporterMessageConfig.InvokeGlobal(1820) +
					(v4 == "" ? "" : ImporterMessageConfig.InvokeGlobal(119534) + v4);
					
				pred5 = false;
				spec.Add(tempStr);
			} // if
		}

		/// <summary>
		/// Validate the given input and build the message for the values out of range
		/// </summary>
		/// <param name="def">Input to validate</param>
		/// <param name="col">Message listing the problems, empty when valid</param>
		/// <returns>True if all values are within the limits</returns>
		public static bool ReadObserver(ConsumerInvocation def, out string col) 
		{
			// None survives the switch when Application is not listed, or when a water application
			// has a FluidType other than water, propylene glycol or ethylene glycol; both cases
			// end in the single application message below.
			SerializerPolicyMessage method = SerializerPolicyMessage.None;
			double minTemp  = 0.0;
			double maxTemp  = 0.0;
			double minVelo  = 0.0;
			double maxVelo  = 0.0;

			List<string> messages = new List<string>();
			bool isValid = true;

			switch (def[VI.Application].AsId) 
			{
				case VI.DirectExpansion:
					method = SerializerPolicyMessage.DirectExpansion;
					break;
				case VI.ChilledWater:
				case VI.ColdWater:
					switch (def[VI.FluidType].AsId) 
					{
						case VI.Water: method = SerializerPolicyMessage.CoolingWater; break;
						case VI.PropyleneGlycol:
						case VI.EthyleneGlycol: method = SerializerPolicyMessage.CoolingGlycole; break;
					}
					break;
				case VI.HotWater:
				case VI.HotWaterBooster:
					switch (def[VI.FluidType].AsId) 
					{
						case VI.Water: method = SerializerPolicyMessage.HeatingWater; break;
						case VI.PropyleneGlycol:
						case VI.EthyleneGlycol: method = SerializerPolicyMessage.HeatingGlycole; break;
					}
					break;
				case VI.Steam:
				case VI.StandardSteam:
				case VI.SteamDistributing:
					method = SerializerPolicyMessage.Steam;
					break;
			} // switch
			
			if(method == SerializerPolicyMessage.None)  // verify Application
			{
				CancelObserver(ImporterMessageConfig.InvokeGlobal(119542), messages, ref isValid);
			} 
			else 
			{
				// Cooling covers direct expansion plus chilled and cold water with either
				// supported fluid. Every other category, including steam, takes the heating
				// branch.
				bool isCooling = ( method == SerializerPolicyMessage.DirectExpansion || method == SerializerPolicyMessage.CoolingWater || method == SerializerPolicyMessage.CoolingGlycole );
				// Prefers the FaceVelocityOut value when present, else FaceVelocity; the 200 lower
				// bound applies to every category.
				VI faceVelocity = NewObserver(def, VI.FaceVelocityOut, VI.FaceVelocity);
				ResetObserver(messages, def, faceVelocity, CompareOp.Ge, 200.0, "", ref isValid);
				// Upper dry-bulb bound shared by all categories. Cooling adds a lower bound of 65,
				// heating water 0, and glycol or steam -20.
				ResetObserver(messages, def, VI.EnteringDryBulb, CompareOp.Le, 100.0, "", ref isValid);
				if (isCooling) 
				{
					VI wetBulb = NewObserver(def, VI.EnteringWetBulbOut, VI.EnteringWetBulb);
					ResetObserver(messages, def, VI.EnteringDryBulb, CompareOp.Ge, 65.0, "", ref isValid);
					ResetObserver(messages, def, wetBulb, CompareOp.Ge, 60.0, "", ref isValid);
					ResetObserver(messages, def, wetBulb, CompareOp.Le, 85.0, "", ref isValid);
					ResetObserver(messages, def, faceVelocity, CompareOp.Le, 800.0, "", ref isValid);
				} 
				else 
				{
					if(method == SerializerPolicyMessage.HeatingWater)
					{
						ResetObserver(messages, def, VI.EnteringDryBulb, CompareOp.Ge, 0.0, "", ref isValid);
					} 
					else 
					{
						ResetObserver(messages, def, VI.EnteringDryBulb, CompareOp.Ge, -20.0, "", ref isValid);
					} // if
					
					ResetObserver(messages, def, faceVelocity, CompareOp.Le, 1500.0, "", ref isValid);
				} // if
				
				// Category-specific limits: steam pressure 2 to 250, Reynolds number above 3100
				// for water and above 700 for glycol (with an extra note in the message), glycol
				// concentration 10 to 60, and DX suction temperature 30 to 55.
				switch (method) 
				{
					case SerializerPolicyMessage.Steam:
					{
						VI steamPressure = NewObserver(def, VI.SteamPressureOut, VI.SteamPressure);
						ResetObserver(messages, def, steamPressure, CompareOp.Ge, 2.0, "", ref isValid);
						ResetObserver(messages, def, steamPressure, CompareOp.Le, 250.0, "", ref isValid);
						break;
					}
					case SerializerPolicyMessage.CoolingWater:
					case SerializerPolicyMessage.HeatingWater: 
					{
						ResetObserver(messages, def, VI.FluidReynoldsNumber, CompareOp.Gt, 3100.0, "", ref isValid);
						break;
					}
					case SerializerPolicyMessage.CoolingGlycole:
					case SerializerPolicyMessage.HeatingGlycole: 
					{
						ResetObserver(messages, def, VI.FluidReynoldsNumber, CompareOp.Gt, 700.0, ImporterMessageConfig.InvokeGlobal(119844), ref isValid);
						ResetObserver(messages, def, VI.FluidConc, CompareOp.Ge, 10.0, "", ref isValid);
						ResetObserver(messages, def, VI.FluidConc, CompareOp.Le, 60.0, "", ref isValid);
						break;
					}
					case SerializerPolicyMessage.DirectExpansion: 
					{
						ResetObserver(messages, def, VI.SuctionTemp, CompareOp.Ge, 30.0, "", ref isValid);
						ResetObserver(messages, def, VI.SuctionTemp, CompareOp.Le, 55.0, "", ref isValid);
						break;
					}
				} // switch
				
				// Only the four liquid categories get fluid velocity and entering fluid
				// temperature ranges; steam and direct expansion skip this block.
				if((method == SerializerPolicyMessage.HeatingWater) || 
					(method == SerializerPolicyMessage.CoolingWater) ||
					(method == SerializerPolicyMessage.HeatingGlycole) ||
					(method == SerializerPolicyMessage.CoolingGlycole) )
				{
					switch (method) 
					{
						// Example: cooling water sets the range 1.0 to 8.0 for fluid velocity and
						// 35 to 65 for entering fluid temperature, each checked below as a Ge then
						// Le pair.
						case SerializerPolicyMessage.CoolingWater: { minVelo = 1.0; maxVelo = 8.0; minTemp = 35.0; maxTemp = 65.0; break; }
						case SerializerPolicyMessage.HeatingWater: { minVelo = 0.5; maxVelo = 8.0; minTemp = 120.0; maxTemp = 250.0; break; }
						case SerializerPolicyMessage.CoolingGlycole: { minVelo = 1.0; maxVelo = 6.0; minTemp = 0.0; maxTemp = 90.0; break; }
						case SerializerPolicyMessage.HeatingGlycole: { minVelo = 0.5; maxVelo = 6.0; minTemp = 0.0; maxTemp = 200.0; break; }
					}
					ResetObserver(messages, def, VI.FluidVelocity, CompareOp.Ge, minVelo, "", ref isValid);
					ResetObserver(messages, def, VI.FluidVelocity, CompareOp.Le, maxVelo, "", ref isValid);
					ResetObserver(messages, def, VI.EnteringFluidTemp, CompareOp.Ge, minTemp, "", ref isValid);
					ResetObserver(messages, def, VI.EnteringFluidTemp, CompareOp.Le, maxTemp, "", ref isValid);
				} // if
			} // if
			
			bool result = isValid;
			if (isValid) 
			{
				// A valid input always yields an empty report, never null.
				col = "";
			} 
			else 
			{
				// Numerate runs before the header is inserted, so the header is not part of the
				// list it processes.
				StrLib.Numerate(messages);
				// The header comes from the OutsideScope format applied to the In values, so a
				// custom format set through VisitReg also changes this header.
				string header = VerifyReg(EditValidationValues.In, ShiftConstants.OutsideScope) + ImporterMessageConfig.InvokeGlobal(120160);
				messages.Insert(0, header);
				// Null is passed as the separator to StrLib.Join, and the result is trimmed of
				// leading and trailing whitespace.
				col = StrLib.Join(messages, null).Trim();
			} // if
			
			return result;
		} // method
	} // class ProducerIssuerRule
} // namespace CoilSelectorAssembly.Rules
