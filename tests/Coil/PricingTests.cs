/*
 * Tests how coil items are priced: price lines rolled up into unit, net and job prices, a quote
 * line saved and read back with its key, and the pricing link used against a local pricing server
 * process. The Server fixture starts that process once for the whole class on a free loopback port
 * and waits until it prints its first line. Each test then gets the server's Url through its
 * constructor. Coil builds the unrated items that the link tests send, and the timeout test uses
 * its own listener, which never answers.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Xml;
using System.Xml.Linq;
using CoilSelectorAssembly.Consumers;
using CoilSelectorAssembly.Exceptions;
using SelneRo.Candidates;
using SelneRo.Roles;
using SelneRo.Select.CoilSelectorAssembly;
using SelneRo.Select.ProductItems;
using SelneRo.Select.Values;
using SelneRo.Select.Welvitia;
using SelneRo.Serialization;
using Xunit;

namespace Tests.Coil
{
	public class PricingTests : IClassFixture<PricingTests.Server>
	{
		// The pricing stand-in (stubs/PricingServer), built by the solution beside this assembly's
		// configuration, run on 127.0.0.1 at a free port for the tests of this class.
		public sealed class Server : IDisposable
		{
			public readonly string Url;
			private readonly Process process;

			public Server()
			{
				// CodeBase, not Location: the test runner may run a shadow copy of this assembly.
				string bin = Path.GetDirectoryName(new Uri(typeof(Server).Assembly.CodeBase).LocalPath);
				DirectoryInfo root = new DirectoryInfo(bin);
				// Walks up from the test binaries to the first folder that holds the solution
				// file, where the stubs folder is found.
				while (!File.Exists(Path.Combine(root.FullName, "All.slnx")))
				{
					root = root.Parent;
				}
				// The name of the folder above the bin folder is used as the configuration folder
				// of the server's build output, under net48.
				string exe = Path.Combine(root.FullName, "stubs", "PricingServer", "bin", new DirectoryInfo(bin).Parent.Name, "net48", "PricingServer.exe");
				// FreePort lets the system choose an unused port, so no fixed port is needed.
				int port = FreePort();
				// The server runs under mono with host and port as arguments, and its output is
				// redirected so the constructor can wait on it.
				process = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" 127.0.0.1 " + port) { UseShellExecute = false, RedirectStandardOutput = true });
				// The server prints its first line once it listens.
				Assert.NotNull(process.StandardOutput.ReadLine());
				Url = "http://127.0.0.1:" + port + "/";
			}

			public void Dispose()
			{
				// WaitForExit after Kill ensures the process has ended before the fixture is done.
				process.Kill();
				process.WaitForExit();
			}
		}

		private readonly string url;

		public PricingTests(Server server)
		{
			url = server.Url;
		}

		private static int FreePort()
		{
			// Port 0 asks the system for any free port, and Stop releases it so the server can
			// bind it.
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			return port;
		}

		// An unrated coil of a given size: with Size=Specify its rows and fin height are saved, and
		// the server prices from those. Once rating converges, a rated variant calls item.Rate()
		// here before the item is priced.
		private static IProductItem Coil(string rows, string finHeight)
		{
			IProductItem item = ValuesTests.NewCoil();
			IValueList values = item.GetValues();
			values[VI.Size].AsId = VI.Specify;
			values[VI.Rows].AsString = rows;
			values[VI.FinHeight].AsString = finHeight;
			// The fin length is fixed at 48, which shows up as the 48in in the model names the
			// link tests expect.
			values[VI.FinLength].AsString = "48";
			return item;
		}

		private static void AddLine(IProductItem item, ConfigMappingSerializer line, decimal listAdd, decimal netAdd)
		{
			// DestroyToken takes the list add and ManageToken the net add, as the ListAdds and
			// NetAdds sums in the roll-up test show.
			line.DestroyToken(new SelneRo.Listeners.ServiceRepository(listAdd));
			line.ManageToken(new SelneRo.Listeners.ServiceRepository(netAdd));
			((QueueInvocationCandidate)item).StartWrapper(line);
		}

		private static decimal Amount(IProductItem item, VI id)
		{
			// CheckDatabase gives the stored currency as a decimal, so the asserts compare exact
			// amounts.
			return item.GetValues()[id].AsCurr.CheckDatabase();
		}

		[Fact]
		public void PriceLinesRollUpToUnitAndNetPriceAndTheJobTotalsItsItems()
		{
			IProductItem first = ValuesTests.NewCoil();
			// The two added lines sum to list adds 801 + 200 = 1001 and net adds 25 + 0 = 25.
			AddLine(first, new WatcherSpecification(), 801, 25);
			AddLine(first, new WatcherSpecification(), 200, 0);
			// A generated line is rebuilt by each roll-up, so one left from before does not count.
			AddLine(first, new ConfigMappingSerializer(), 999, 999);
			first.GetValues()[VI.Multiplier].AsString = "0.5";
			first.GetValues()[VI.Quantity].AsString = "3";
			((QueueInvocationCandidate)first).Price();
			Assert.Equal(1001m, Amount(first, VI.ListAdds));
			Assert.Equal(25m, Amount(first, VI.NetAdds));
			// 1001 x 0.5 + 25 = 525.5, rounded to 526 before the quantity is applied.
			Assert.Equal(526m, Amount(first, VI.UnitPrice));
			// The rounded unit price times the quantity: 526 x 3 = 1578.
			Assert.Equal(1578m, Amount(first, VI.NetPrice));

			IProductItem second = ValuesTests.NewCoil();
			AddLine(second, new WatcherSpecification(), 100, 10);
			((QueueInvocationCandidate)second).Price();
			IProductItem job = new CoilSelector().CreateProduct("HVACRJob");
			((Observer)job).NewWrapper(0, (Observer)first);
			((Observer)job).NewWrapper(1, (Observer)second);
			// What the job's Rate() runs once its items are rated (a rated variant calls job.Rate()).
			((Observer)job).RefreshCalculatedValues();
			// 1688 = 1578 + 110, where 110 is the second item's 100 list add plus its 10 net add,
			// with no multiplier or quantity set on that item.
			Assert.Equal(1688m, Amount(job, VI.NetPrice));
		}

		[Fact]
		public void SavedQuoteLineReadsBackWithItsKey()
		{
			IProductItem item = ValuesTests.NewCoil();
			WatcherSpecification quote = new WatcherSpecification();
			// Q-17 is the key that the read-back must return.
			quote.ForgotInterpreter("Q-17");
			((QueueInvocationCandidate)item).StartWrapper(quote);
			StringWriter text = new StringWriter();
			using (XmlWriter writer = XmlWriter.Create(text))
			{
				((UtilsAttrRole)item.GetValues()[VI.Pricing].AsList).LogoutWatcher(writer, new StateOrderException());
			}
			XmlDocument saved = new XmlDocument();
			saved.LoadXml(text.ToString());
			// The saved document element is read into a new, empty list, and that list's first
			// item must carry the same key.
			UtilsAttrRole read = new UtilsAttrRole();
			read.XmlReadValues(saved.DocumentElement, 6);
			Assert.Equal("Q-17", ((WatcherSpecification)read.ItemAt(0)).SetInterpreter());
		}

		[Fact]
		public void LinkPricesEachItemInOrderAndReturnsTheConvertedJobFile()
		{
			IPricingLink link = new CoilSelector().CreatePricingLink(url, "buyer@example.com", "secret");
			link.AddItemToBePriced(Coil("4", "30"));
			link.AddItemToBePriced(Coil("6", "39"));
			// A 20000 ms timeout gives the server time to price both items.
			link.SetTimeout(20000);
			// Asks for the converted job file, which is parsed as XML at the end.
			link.SetShallReturnConvertedJobFileXml(true);
			link.ExecutePriceRequest();
			// 30 in / 1.5 in tube spacing = 20 tubes high, 39 in = 26 tubes high.
			Assert.Equal("20T4R-48in Aluminum", link.GetModelOrErrorMsg(0));
			Assert.Equal(1840.0, link.GetPrice(0));
			Assert.Equal("26T6R-48in Aluminum", link.GetModelOrErrorMsg(1));
			Assert.Equal(2972.0, link.GetPrice(1));
			XElement job = XElement.Parse(link.GetConvertedJobFile());
			Assert.Equal("HVACRJob", job.Name.LocalName);
			// Each priced coil shows up as one PEFTN_COIL element among the grandchildren of the
			// job element.
			Assert.Equal(2, job.Elements().Elements("PEFTN_COIL").Count());
		}

		[Fact]
		public void ItemTheServerCannotPriceGetsItsMessage()
		{
			ModelPricePair[] results = new ModelPricePair[2];
			string jobFile;
			// One call prices both items into results in order; the trailing false goes with the
			// empty jobFile asserted below.
			PricingLinkFactory.SimplePrice(url, new[] { Coil("20", "30"), Coil("4", "30") }, "buyer@example.com", "secret", results, out jobFile, 20000, false);
			// The server cannot price 20 rows, so the first result carries its message and a price
			// of 0, while the second item is still priced.
			Assert.Equal("PEFTN_COIL: 20 tubes high and 20 rows are outside the price table", results[0].ModelOrErrorMsg);
			Assert.Equal(0.0, results[0].Price);
			Assert.Equal("20T4R-48in Aluminum", results[1].ModelOrErrorMsg);
			Assert.Equal(1840.0, results[1].Price);
			Assert.Equal("", jobFile);
		}

		[Fact]
		public void PricesReadTheSameUnderACommaDecimalCulture()
		{
			IPricingLink link = new CoilSelector().CreatePricingLink(url, "buyer@example.com", "secret");
			link.AddItemToBePriced(Coil("4", "30"));
			link.SetTimeout(20000);
			CultureInfo old = Thread.CurrentThread.CurrentCulture;
			// de-DE writes decimals with a comma, so the request has to give the same price
			// whatever the thread culture is.
			Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
			try
			{
				link.ExecutePriceRequest();
			}
			finally
			{
				// The old culture is put back even if the request throws, so later tests run under
				// it.
				Thread.CurrentThread.CurrentCulture = old;
			}
			Assert.Equal(1840.0, link.GetPrice(0));
		}

		[Fact]
		public void ServerThatDoesNotAnswerInTimeGivesTheLinksError()
		{
			// Connections are taken into the listener's backlog but never answered.
			TcpListener silent = new TcpListener(IPAddress.Loopback, 0);
			// The listener is started but never accepts, so a connection lands in the backlog and
			// no response ever comes.
			silent.Start();
			try
			{
				IPricingLink link = new CoilSelector().CreatePricingLink("http://127.0.0.1:" + ((IPEndPoint)silent.LocalEndpoint).Port + "/", "buyer@example.com", "secret");
				link.AddItemToBePriced(Coil("4", "30"));
				// With only 500 ms allowed against the silent listener, the request must fail with
				// a WebException whose status is Timeout.
				link.SetTimeout(500);
				Stopwatch clock = Stopwatch.StartNew();
				WebException e = Assert.Throws<WebException>(() => link.ExecutePriceRequest());
				Assert.Equal(WebExceptionStatus.Timeout, e.Status);
				// The 10 s bound checks that the 500 ms timeout was used and not a much longer
				// wait.
				Assert.True(clock.Elapsed < TimeSpan.FromSeconds(10));
			}
			finally
			{
				// Stop frees the port even when an assert above fails.
				silent.Stop();
			}
		}
	}
}
