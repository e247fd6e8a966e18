using System;
using System.Collections.Generic;
using System.IO;
using SelneRo.Managers;
using SelneRo.Roles;
using SelneRo.Select.CoilSelectorAssembly;
using SelneRo.Select.General;
using SelneRo.Select.ProductItems;
using SelneRo.Select.Values;
using SelneRo.Select.Welvitia;

namespace CoilExample
{
	// Does what a COM caller of the coil library does: creates an item by its tag, loads its
	// default inputs, sets the values given as Id=value, validates and rates it, and prints the
	// visible inputs and outputs. Errors that the item reports are printed, not thrown.
	// --load FILE takes the item from a saved file in place of the tag (its inputs stay, no
	// defaults are loaded); --save FILE saves the item to a file after rating; --select selects
	// a size from the catalogue instead of rating and prints the candidates; --price URL prices
	// the item through a pricing server.
	//   CoilExample.exe [--metric] PEFTN_COIL FluidType=Water EnteringDryBulb=80 ...
	//   CoilExample.exe --load coil.xml --save coil2.xml EnteringDryBulb=75
	//   CoilExample.exe --price http://127.0.0.1:8765/ PEFTN_COIL Size=Specify Rows=4 FinLength=48
	public static class Program
	{
		public static int Main(string[] args)
		{
			List<string> rest = new List<string>(args);
			Measure.System system = rest.Remove("--metric") ? Measure.System.MetricSi : Measure.System.EnglishIp;
			bool rate = !rest.Remove("--no-rate");
			bool select = rest.Remove("--select");
			string load = Option(rest, "--load");
			string save = Option(rest, "--save");
			string price = Option(rest, "--price");
			if (load == null && rest.Count < 1)
			{
				Console.Error.WriteLine("usage: CoilExample [--metric] [--no-rate | --select] [--save FILE] [--price URL] (TAG | --load FILE) [Id=value ...]");
				return 2;
			}
			ICoilSelector selector = new CoilSelector();
			selector.MeasurementSystem = system;
			IProductItem item;
			try
			{
				item = load != null ? (IProductItem)MerchantSpecificationManager.RevertAdvisor(load) : selector.CreateProduct(rest[0]);
			}
			catch (Exception e)
			{
				Console.WriteLine("error: " + e.Message);
				return 1;
			}
			int first = load != null ? 0 : 1;
			int status = Run(item, rest.GetRange(first, rest.Count - first), rate, select, load == null);
			Print(item, VisibilityContext.Input);
			Print(item, VisibilityContext.Output);
			try
			{
				if (save != null)
				{
					// The manager takes a full path.
					MerchantSpecificationManager.CancelInterpreter(Path.GetFullPath(save), (Observer)item);
				}
				if (price != null)
				{
					IPricingLink link = selector.CreatePricingLink(price, "", "");
					link.AddItemToBePriced(item);
					link.ExecutePriceRequest();
					Console.WriteLine("Price: " + link.GetModelOrErrorMsg(0) + " = " + link.GetPrice(0));
				}
			}
			catch (Exception e)
			{
				Console.WriteLine("error: " + e.Message);
				status = 1;
			}
			return status;
		}

		// Removes the option and the value after it from args; null when the option is absent.
		private static string Option(List<string> args, string name)
		{
			int at = args.IndexOf(name);
			if (at < 0 || at + 1 >= args.Count)
			{
				return null;
			}
			string value = args[at + 1];
			args.RemoveRange(at, 2);
			return value;
		}

		private static int Run(IProductItem item, List<string> settings, bool rate, bool select, bool defaults)
		{
			try
			{
				if (defaults)
				{
					item.LoadDefaultInputs();
				}
				foreach (string setting in settings)
				{
					int eq = setting.IndexOf('=');
					VI id = (VI)Enum.Parse(typeof(VI), setting.Substring(0, eq));
					item.GetValues()[id].AsString = setting.Substring(eq + 1);
				}
				item.EnforceAllChoiceRules();
				item.ValidateAllRules();
				if (select)
				{
					Select(item);
				}
				else if (rate)
				{
					item.Rate();
				}
				return 0;
			}
			catch (Exception e)
			{
				Console.WriteLine("error: " + e.Message);
				return 1;
			}
		}

		// Prints the rated candidates and uses the favoured one.
		private static void Select(IProductItem item)
		{
			string errors;
			IProductItems candidates = item.CreateSelectionList(out errors);
			Console.WriteLine("Candidates: " + candidates.Count + (string.IsNullOrEmpty(errors) ? "" : " (" + errors + ")"));
			for (int i = 0; i < candidates.Count; i++)
			{
				IValueList values = candidates[i].GetValues();
				Console.WriteLine("  " + i + ": " + values[VI.Model].AsString + " " + values[VI.TotalCapacity].AsReportStringWithSuffix);
			}
			if (candidates.Count > 0)
			{
				int favored = item.GetSelectionListFavoredIdx();
				item.UseSelection(candidates, favored);
				Console.WriteLine("Used: " + favored);
			}
		}

		private static void Print(IProductItem item, VisibilityContext context)
		{
			Console.WriteLine(context == VisibilityContext.Input ? "Inputs:" : "Outputs:");
			IValueIdList ids = item.GetVisibleIds(context);
			IValueList values = item.GetValues();
			for (int i = 0; i < ids.Count; i++)
			{
				if (!values.Contains(ids[i]))
				{
					continue;
				}
				IValue value = values[ids[i]];
				string text;
				try
				{
					text = value.AsReportStringWithSuffix;
				}
				catch (Exception e)
				{
					text = "(" + e.Message + ")";
				}
				Console.WriteLine("  " + ids[i] + " (" + value.Description + ") = " + text);
			}
		}
	}
}
