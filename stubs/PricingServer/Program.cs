// Stand-in for the remote pricing server that SelneRo's pricing link (RecordValue, through
// ClientException) posts to; the real server is outside the project. It listens on the host and
// port given on its command line, reads the form-style body RecordValue.EnableException builds,
// prices each posted item from the price table below and answers in the line format
// RecordValue.ExecutePriceRequest parses. Field names and markers are the library's hidden
// strings as its string stand-in gives them ("S" followed by the id). Sign-in is not rebuilt: the
// e-mail and password fields are read and accepted as sent.
//   mono stubs/PricingServer/bin/Debug/net48/PricingServer.exe 127.0.0.1 8765
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;

namespace PricingServer
{
	public static class Program
	{
		// The client's hidden strings, as its string stand-in returns them.
		static string Id(int id)
		{
			return "S" + id;
		}

		// Body fields, in the order RecordValue.EnableException writes them: e-mail, password,
		// items, a flag that is always the "no" value, and the converted-job-file flag.
		static readonly string[] Fields = { Id(38736), Id(38752), Id(38776), Id(38798), Id(38812), Id(38864) };
		static readonly string Yes = Id(36476);
		static readonly string ItemsOpen = Id(38116), ItemsClose = Id(38284);
		static readonly string Separator = Id(38318), ModelMark = Id(38326), MessageMark = Id(38342), PriceMark = Id(38384);
		static readonly string JobOpen = Id(38424), JobClose = Id(38464);
		// Item XML: each value is <S37662 S37668="VI name">text</S37662>; a measure's text is
		// "<unit system>S36588<number>"; the version attribute is S2098.
		static readonly string ValueElement = Id(37662), ValueIdAttr = Id(37668), MeasureSep = Id(36588), VersionAttr = Id(2098);

		// Price table by coil size: for coils up to this many tubes high, a fixed price for
		// headers and casing and a price per tube and row at the reference fin length.
		static readonly int[] TubesHighUpTo = { 12, 24, 36, 48, 60 };
		static readonly double[] FixedPrice = { 420, 560, 710, 880, 1060 };
		static readonly double[] PerTubeRow = { 18.5, 16.0, 14.5, 13.0, 12.0 };
		const int MaxRows = 12;
		const double ReferenceFinLengthInches = 48;
		// Face tube spacing in inches by tube size, for coils that save their fin height and tube
		// size (CoilType) instead of their tubes high, as PEFTN_COIL does.
		static readonly Dictionary<string, double> TubeSpacing = new Dictionary<string, double>
		{
			{ "FiveSixteenths", 1.0 }, { "ThreeEighths", 1.0 }, { "OneHalf", 1.25 }, { "FiveEighths", 1.5 }, { "OneInch", 3.0 },
		};
		// Material factors on the tube-and-row part, for fins and for tubes; a material the item
		// does not save (PEFTN_COIL has no tube material) adds no factor.
		static readonly Dictionary<string, double> MaterialFactor = new Dictionary<string, double>
		{
			{ "Aluminum", 1.0 }, { "AluminumAlloy1100TemperO", 1.0 }, { "AluminumAlloy3003TemperO", 1.05 },
			{ "AluminumAlloy3003TemperH18", 1.08 }, { "Copper", 1.45 }, { "CopperC11000", 1.45 }, { "CopperC12200", 1.5 },
			{ "RedBrass85and15PercentC23000", 1.7 }, { "Cupronickel90and10PercentC70600", 2.2 },
			{ "Cupronickel70and30PercentC71500", 2.5 }, { "AdmiraltyC44300C44400C44500", 1.9 },
			{ "SteelCarbonSae1020", 1.2 }, { "StainlessSteel304and304Land316and316L", 2.4 },
			{ "StainlessSteel410and420", 2.1 }, { "StainlessSteel347and321", 2.6 },
		};

		public static int Main(string[] args)
		{
			int port;
			if (args.Length != 2 || !int.TryParse(args[1], out port))
			{
				Console.Error.WriteLine("usage: PricingServer.exe HOST PORT   (e.g. 127.0.0.1 8765)");
				return 2;
			}
			HttpListener listener = new HttpListener();
			listener.Prefixes.Add("http://" + args[0] + ":" + port + "/");
			listener.Start();
			Console.WriteLine("pricing stand-in listening on http://" + args[0] + ":" + port + "/");
			while (true)
			{
				HttpListenerContext context = listener.GetContext();
				string body;
				using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
					body = reader.ReadToEnd();
				byte[] reply = Encoding.UTF8.GetBytes(Answer(body));
				context.Response.ContentType = "text/plain; charset=utf-8";
				context.Response.ContentLength64 = reply.Length;
				context.Response.OutputStream.Write(reply, 0, reply.Length);
				context.Response.Close();
			}
		}

		// The reply to one request body. A request that cannot be read at all gets a single
		// message line, which the client reports against its first item.
		public static string Answer(string body)
		{
			string[] form = ReadForm(body);
			if (form == null)
				return MessageMark + " request body is not the pricing form";
			string items = form[2];
			if (!items.StartsWith(ItemsOpen) || !items.EndsWith(ItemsClose))
				return MessageMark + " items are not enclosed in their opening and closing parts";
			items = items.Substring(ItemsOpen.Length, items.Length - ItemsOpen.Length - ItemsClose.Length);
			List<XElement> posted;
			try
			{
				posted = ReadItems(items);
			}
			catch (XmlException e)
			{
				return MessageMark + " items are not readable XML: " + e.Message;
			}

			List<string> lines = new List<string>();
			foreach (XElement item in posted)
			{
				string model, error;
				double price = Price(item, out model, out error);
				if (error == null)
				{
					lines.Add(ModelMark + model);
					lines.Add(PriceMark + price.ToString("0.00", CultureInfo.InvariantCulture));
				}
				else
				{
					// A message line must also carry the model marker to open an entry when the
					// reply has more than one line; the zero price line closes it.
					lines.Add(ModelMark + MessageMark + " " + error);
					lines.Add(PriceMark + "0");
				}
			}
			if (form[4] == Yes)
				lines.Add(JobOpen + JobFile(posted) + JobClose);
			return string.Join(Separator, lines);
		}

		// Splits "F0 v0 F1 v1 ... F4 v4 F5" into the five URL-decoded values, or null.
		static string[] ReadForm(string body)
		{
			if (!body.StartsWith(Fields[0]))
				return null;
			string[] values = new string[Fields.Length - 1];
			int at = Fields[0].Length;
			for (int i = 1; i < Fields.Length; ++i)
			{
				int next = body.IndexOf(Fields[i], at, StringComparison.Ordinal);
				if (next < 0)
					return null;
				values[i - 1] = WebUtility.UrlDecode(body.Substring(at, next - at));
				at = next + Fields[i].Length;
			}
			return values;
		}

		// The items are the saved item files one after another; the client cuts each one after
		// its header marker (S38108) when present, otherwise the XML declaration is still there.
		static List<XElement> ReadItems(string text)
		{
			text = Regex.Replace(text, @"<\?xml[^>]*\?>", "");
			XmlReaderSettings settings = new XmlReaderSettings { ConformanceLevel = ConformanceLevel.Fragment };
			List<XElement> items = new List<XElement>();
			using (XmlReader reader = XmlReader.Create(new StringReader(text), settings))
			{
				reader.MoveToContent();
				while (!reader.EOF)
				{
					if (reader.NodeType == XmlNodeType.Element)
						items.Add((XElement)XNode.ReadFrom(reader));
					else
						reader.Read();
				}
			}
			return items;
		}

		// The item's values by VI name.
		static Dictionary<string, XElement> Values(XElement item)
		{
			Dictionary<string, XElement> values = new Dictionary<string, XElement>();
			foreach (XElement v in item.Elements(ValueElement))
			{
				XAttribute id = v.Attribute(ValueIdAttr);
				if (id != null)
					values[id.Value] = v;
			}
			return values;
		}

		static int Int(Dictionary<string, XElement> values, string name)
		{
			int n;
			return values.ContainsKey(name) && int.TryParse(values[name].Value.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out n) ? n : 0;
		}

		static string Text(Dictionary<string, XElement> values, string name)
		{
			return values.ContainsKey(name) ? values[name].Value.Trim() : "";
		}

		// A length measure in inches, or 0 when absent or not a number.
		static double Inches(Dictionary<string, XElement> values, string name)
		{
			string text = Text(values, name);
			int sep = text.IndexOf(MeasureSep, StringComparison.Ordinal);
			double number;
			if (sep <= 0 || !double.TryParse(text.Substring(sep + MeasureSep.Length), NumberStyles.Float, CultureInfo.InvariantCulture, out number))
				return 0;
			// Unit system 0 is English (inches), 1 metric (millimetres).
			return text.Substring(0, sep) == "1" ? number / 25.4 : number;
		}

		// Prices one item: a coil from its size (tubes high, or fin height and tube size), rows, fin
		// length and materials; an item without a coil size that holds other items (e.g. a coil
		// pair) as the sum of those.
		static double Price(XElement item, out string model, out string error)
		{
			model = null;
			error = null;
			Dictionary<string, XElement> values = Values(item);
			int quantity = Math.Max(1, Int(values, "Quantity"));
			int tubes = Int(values, "TubesHigh"), rows = Int(values, "Rows");
			string tubeSize = Text(values, "CoilType");
			if (tubes <= 0 && TubeSpacing.ContainsKey(tubeSize))
				tubes = (int)Math.Floor(Inches(values, "FinHeight") / TubeSpacing[tubeSize] + 0.01);
			if (tubes <= 0 || rows <= 0)
			{
				List<XElement> inner = values.Values.SelectMany(v => v.Elements()).ToList();
				if (inner.Count == 0)
				{
					error = item.Name.LocalName + ": no coil size (tubes high and rows) to price";
					return 0;
				}
				double sum = 0;
				List<string> models = new List<string>();
				foreach (XElement part in inner)
				{
					string partModel;
					sum += Price(part, out partModel, out error);
					if (error != null)
						return 0;
					models.Add(partModel);
				}
				model = string.Join(" + ", models) + (quantity > 1 ? " (x" + quantity + ")" : "");
				return Math.Round(sum * quantity, 2);
			}

			int band = Array.FindIndex(TubesHighUpTo, limit => tubes <= limit);
			if (band < 0 || rows > MaxRows)
			{
				error = item.Name.LocalName + ": " + tubes + " tubes high and " + rows + " rows are outside the price table";
				return 0;
			}
			string fin = Text(values, "FinMaterial"), tube = Text(values, "TubeMaterial");
			string[] materials = new[] { fin, tube }.Where(m => m != "").ToArray();
			foreach (string material in materials)
			{
				if (!MaterialFactor.ContainsKey(material))
				{
					error = item.Name.LocalName + ": no price for material '" + material + "'";
					return 0;
				}
			}
			double length = Inches(values, "FinLength");
			double lengthFactor = length > 0 ? length / ReferenceFinLengthInches : 1;
			double unit = FixedPrice[band] + PerTubeRow[band] * tubes * rows * lengthFactor * materials.Aggregate(1.0, (f, m) => f * MaterialFactor[m]);
			model = tubes + "T" + rows + "R" + (length > 0 ? "-" + Math.Round(length, 1).ToString(CultureInfo.InvariantCulture) + "in" : "")
				+ " " + string.Join("/", materials) + (quantity > 1 ? " (x" + quantity + ")" : "");
			return Math.Round(unit * quantity, 2);
		}

		// The converted job file: the posted items as one job document, under the job's Items value.
		static string JobFile(List<XElement> items)
		{
			XElement list = new XElement(ValueElement, new XAttribute(ValueIdAttr, "Items"), items);
			XElement job = new XElement("HVACRJob", new XAttribute(VersionAttr, "6"), list);
			return job.ToString(SaveOptions.DisableFormatting);
		}
	}
}
