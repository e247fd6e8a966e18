using System;
using System.Collections.Generic;
using SelneRo.Select.CoilSelectorAssembly;
using SelneRo.Select.General;
using SelneRo.Select.ProductItems;
using SelneRo.Select.Values;

namespace CoilExample
{
	// Does what a COM caller of the coil library does: creates an item by its tag, loads its
	// default inputs, sets the values given as Id=value, validates and rates it, and prints the
	// visible inputs and outputs. Errors that the item reports are printed, not thrown.
	//   CoilExample.exe [--metric] PEFTN_COIL FluidType=Water EnteringDryBulb=80 ...
	public static class Program
	{
		public static int Main(string[] args)
		{
			List<string> rest = new List<string>(args);
			Measure.System system = rest.Remove("--metric") ? Measure.System.MetricSi : Measure.System.EnglishIp;
			bool rate = !rest.Remove("--no-rate");
			if (rest.Count < 1)
			{
				Console.Error.WriteLine("usage: CoilExample [--metric] [--no-rate] TAG [Id=value ...]");
				return 2;
			}
			ICoilSelector selector = new CoilSelector();
			selector.MeasurementSystem = system;
			IProductItem item;
			try
			{
				item = selector.CreateProduct(rest[0]);
			}
			catch (Exception e)
			{
				Console.WriteLine("error: " + e.Message);
				return 1;
			}
			int status = Run(item, rest.GetRange(1, rest.Count - 1), rate);
			Print(item, VisibilityContext.Input);
			Print(item, VisibilityContext.Output);
			return status;
		}

		private static int Run(IProductItem item, List<string> settings, bool rate)
		{
			try
			{
				item.LoadDefaultInputs();
				foreach (string setting in settings)
				{
					int eq = setting.IndexOf('=');
					VI id = (VI)Enum.Parse(typeof(VI), setting.Substring(0, eq));
					item.GetValues()[id].AsString = setting.Substring(eq + 1);
				}
				item.EnforceAllChoiceRules();
				item.ValidateAllRules();
				if (rate)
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
