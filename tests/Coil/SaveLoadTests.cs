/*
 * Round-trips coil and run-around pair items through MerchantSpecificationManager and checks what
 * survives, what is refused and what is skipped. SaveAndLoad pushes one item through a file path
 * and a string path, and AssertSameInputs then compares the reloaded copy with the original, input
 * by input. The other tests cover copying one item into another, the extra copy saved beside a
 * file, saving under a bare file name, and loading hand-edited XML built from SavedCoil and Value.
 * Every test that touches disk uses a Guid-named path and removes it in a finally block, so tests
 * can run side by side in the shared temp folder.
 */
using System;
using System.IO;
using System.Xml;
using CoilSelectorAssembly.Configurations;
using CoilSelectorAssembly.Mocks;
using SelneRo.Managers;
using SelneRo.Maps;
using SelneRo.Roles;
using SelneRo.Serialization;
using SelneRo.Select.CoilSelectorAssembly;
using SelneRo.Select.ProductItems;
using SelneRo.Select.Values;
using SelneRo.Structs;
using SelneRo.Wrappers;
using Xunit;

namespace Tests.Coil
{
	public class SaveLoadTests
	{
		// Saves the item to a file and to a string and loads each back (loading rates the item).
		private static IProductItem[] SaveAndLoad(IProductItem item)
		{
			// A Guid in the name gives each call its own file, so parallel tests never read each
			// other's output.
			string path = Path.Combine(Path.GetTempPath(), "SaveLoadTests-" + Guid.NewGuid() + ".xml");
			try
			{
				// The item is saved twice, once through the file path (CancelInterpreter then
				// RevertAdvisor) and once through the string path (ResetInterpreter then
				// NewInterpreter). The caller runs the same checks on both results, so a fault in
				// either path fails the test.
				MerchantSpecificationManager.CancelInterpreter(path, (Observer)item);
				IProductItem fromFile = (IProductItem)MerchantSpecificationManager.RevertAdvisor(path);
				string text = MerchantSpecificationManager.ResetInterpreter((Observer)item);
				IProductItem fromText = (IProductItem)MerchantSpecificationManager.NewInterpreter(text);
				return new IProductItem[] { fromFile, fromText };
			}
			finally
			{
				// The file is deleted even when a load throws; the string path leaves nothing to
				// clean up.
				File.Delete(path);
			}
		}

		// Every visible input reads the same, except the ones the loader's rating computes.
		private static void AssertSameInputs(IProductItem expected, IProductItem actual, params VI[] rated)
		{
			// The type is checked first, so a pair that reloads as a plain coil fails here rather
			// than on a missing id.
			Assert.Equal(expected.GetType(), actual.GetType());
			IValueIdList ids = expected.GetVisibleIds(VisibilityContext.Input);
			// Only the counts of the two visible lists are compared. Values are looked up in
			// actual by id, so the order of actual's list does not matter.
			Assert.Equal(ids.Count, actual.GetVisibleIds(VisibilityContext.Input).Count);
			for (int i = 0; i < ids.Count; i++)
			{
				// Ids named in rated are skipped, and so are visible ids that the expected item's
				// list does not hold. The id name is the assertion message, so a failure says
				// which value differs.
				if (Array.IndexOf(rated, ids[i]) < 0 && expected.GetValues().Contains(ids[i]))
				{
					Assert.True(expected.GetValues()[ids[i]].AsString == actual.GetValues()[ids[i]].AsString, ids[i].ToString());
				}
			}
		}

		private static IProductItem Coil(IProductItem pair, int index)
		{
			// The pair keeps its coils in its Coils list; the tests use index 0 and 1.
			return (IProductItem)pair.GetValues()[VI.Coils].AsList.ItemAt(index);
		}

		// A rated variant (Rate() before saving; the loaded item's outputs equal the original's)
		// belongs here once rating converges.
		[Fact]
		public void CoilSavesToFileAndStringAndLoadsBack()
		{
			IProductItem item = ValuesTests.NewCoil();
			IValueList values = item.GetValues();
			values[VI.AirFlow].AsString = "2000";
			values[VI.FinLength].AsMetric = 1219.2;
			values[VI.FinMaterial].AsId = VI.Copper;
			values[VI.Comment].AsString = "north wall";
			values[VI.BestModel].AsBool = true;
			// Choice rules are enforced and all rules validated before saving. ValidateAllRules
			// throws FactoryMappingSerializer if any rule fails, so the item that gets saved is
			// one that passes its rules.
			item.EnforceAllChoiceRules();
			item.ValidateAllRules();
			foreach (IProductItem loaded in SaveAndLoad(item))
			{
				IValueList read = loaded.GetValues();
				Assert.Equal(2000.0, read[VI.AirFlow].AsDouble, 6);
				Assert.Equal(48.0, read[VI.FinLength].AsDouble, 6);
				Assert.Equal(VI.Copper, read[VI.FinMaterial].AsId);
				Assert.Equal("north wall", read[VI.Comment].AsString);
				Assert.True(read[VI.BestModel].AsBool);
				AssertSameInputs(item, loaded, VI.Model, VI.LeavingDryBulb);
			}
		}

		// A rated variant belongs here once rating converges.
		[Fact]
		public void RunaroundPairSavesWithItsTwoCoilsAndLoadsBack()
		{
			IProductItem pair = new CoilSelector().CreateProduct("PEFTN_RUNAROUNDCOILPAIR");
			pair.LoadDefaultInputs();
			// The flow is set as text and read back as 50.0 from each loaded copy.
			pair.GetValues()[VI.FluidFlowRate].AsString = "50";
			Coil(pair, 0).GetValues()[VI.FinLength].AsString = "48";
			Coil(pair, 0).GetValues()[VI.FinMaterial].AsId = VI.Copper;
			Coil(pair, 1).GetValues()[VI.Comment].AsString = "exhaust";
			// Rules are enforced and validated on the pair after its coils have been edited, so
			// the coil changes are covered too.
			pair.EnforceAllChoiceRules();
			pair.ValidateAllRules();
			foreach (IProductItem loaded in SaveAndLoad(pair))
			{
				Assert.Equal(50.0, loaded.GetValues()[VI.FluidFlowRate].AsDouble, 6);
				AssertSameInputs(pair, loaded);
				Assert.Equal(2, loaded.GetValues()[VI.Coils].AsList.Count);
				Assert.Equal(48.0, Coil(loaded, 0).GetValues()[VI.FinLength].AsDouble, 6);
				Assert.Equal(VI.Copper, Coil(loaded, 0).GetValues()[VI.FinMaterial].AsId);
				Assert.Equal("exhaust", Coil(loaded, 1).GetValues()[VI.Comment].AsString);
				// The pair's rating on load pushes the loop temperature to its coils.
				AssertSameInputs(Coil(pair, 0), Coil(loaded, 0), VI.Model, VI.EnteringFluidTemp);
				AssertSameInputs(Coil(pair, 1), Coil(loaded, 1), VI.Model, VI.EnteringFluidTemp);
			}
		}

		[Fact]
		public void CopiesIntoAnItemOfTheSameTypeOnly()
		{
			IProductItem source = ValuesTests.NewCoil();
			source.GetValues()[VI.Comment].AsString = "copied";
			IProductItem target = ValuesTests.NewCoil();
			// TestAdvisor copies the second item into the first. A coil into a coil carries
			// Comment across.
			new MerchantSpecificationManager().TestAdvisor((Observer)target, (Observer)source);
			Assert.Equal("copied", target.GetValues()[VI.Comment].AsString);
			IProductItem pair = new CoilSelector().CreateProduct("PEFTN_RUNAROUNDCOILPAIR");
			// Copying a coil into a pair is refused with GetterExceptionStruct, Code 1008. The
			// pair needs no defaults loaded for this to happen.
			GetterExceptionStruct e = Assert.Throws<GetterExceptionStruct>(() => new MerchantSpecificationManager().TestAdvisor((Observer)pair, (Observer)source));
			Assert.Equal(1008, e.Code);
		}

		[Fact]
		public void MarkedCopyIsSavedOnceBesideTheFile()
		{
			string dir = Path.Combine(Path.GetTempPath(), "SaveLoadTests-" + Guid.NewGuid());
			try
			{
				IProductItem item = ValuesTests.NewCoil();
				new MerchantSpecificationManager().ComputeAdvisor(Path.Combine(dir, "coil.xml"), (Observer)item);
				string[] saved = Directory.GetFiles(dir);
				Assert.Single(saved);
				// Asking to save "coil.xml" leaves exactly one file, and its extension carries the
				// configured text before "xml".
				Assert.Equal("." + ImporterMessageConfig.InvokeGlobal(128456) + "xml", Path.GetExtension(saved[0]));
				// Saving again onto that copy's own path overwrites it, so the folder still holds
				// one file.
				new MerchantSpecificationManager().ComputeAdvisor(saved[0], (Observer)item);
				Assert.Single(Directory.GetFiles(dir));
				// A path with no extension gets "." plus the configured text appended.
				new MerchantSpecificationManager().ComputeAdvisor(Path.Combine(dir, "coil"), (Observer)item);
				Assert.True(File.Exists(Path.Combine(dir, "coil." + ImporterMessageConfig.InvokeGlobal(128456))));
			}
			finally
			{
				// A recursive delete removes the folder together with whatever the saves wrote
				// into it.
				Directory.Delete(dir, true);
			}
		}

		[Fact]
		public void SavesUnderAFileNameWithoutFolder()
		{
			// A bare name is resolved against the current working directory, both for the save and
			// for the delete in finally.
			string name = "SaveLoadTests-" + Guid.NewGuid() + ".xml";
			try
			{
				IProductItem item = ValuesTests.NewCoil();
				item.GetValues()[VI.Comment].AsString = "here";
				MerchantSpecificationManager.CancelInterpreter(name, (Observer)item);
				Assert.Equal("here", ((IProductItem)MerchantSpecificationManager.RevertAdvisor(name)).GetValues()[VI.Comment].AsString);
			}
			finally
			{
				File.Delete(name);
			}
		}

		private static XmlDocument SavedCoil()
		{
			XmlDocument doc = new XmlDocument();
			// A default coil's saved string is parsed into a DOM, so tests can edit it before
			// loading.
			doc.LoadXml(MerchantSpecificationManager.ResetInterpreter((Observer)ValuesTests.NewCoil()));
			return doc;
		}

		// Loading from a file wraps the reader's error; nothing else escapes.
		private static Exception LoadFails(string xml)
		{
			string path = Path.Combine(Path.GetTempPath(), "SaveLoadTests-" + Guid.NewGuid() + ".xml");
			File.WriteAllText(path, xml);
			try
			{
				AnnotationWrapperMap e = Assert.Throws<AnnotationWrapperMap>(() => MerchantSpecificationManager.RevertAdvisor(path));
				// The inner exception is returned, so callers can check the reader's own exception
				// type and Code. Assert.Throws matches the exact wrapper type only.
				return e.InnerException;
			}
			finally
			{
				File.Delete(path);
			}
		}

		// Value element: <name id-attribute="VI name">text</name>.
		private static XmlElement Value(XmlDocument doc, string id, string text)
		{
			XmlElement value = doc.CreateElement(ImporterMessageConfig.InvokeGlobal(37662));
			value.SetAttribute(ImporterMessageConfig.InvokeGlobal(37668), id);
			value.InnerText = text;
			return value;
		}

		[Fact]
		public void UnknownItemsAndNewerVersionsAreRefused()
		{
			string coil = SavedCoil().OuterXml;
			// Replace changes every occurrence in the text, swapping the item name (Code 1015) and
			// then the design name (Code 1014).
			Assert.Equal(1015, ((GetterExceptionStruct)LoadFails(coil.Replace("PEFTN_COIL", "NO_SUCH_ITEM"))).Code);
			Assert.Equal(1014, ((GetterExceptionStruct)LoadFails(coil.Replace("PSWelvitiaCoilDesign", "NoSuchDesign"))).Code);

			XmlDocument doc = SavedCoil();
			// Setting this root attribute to "7" makes the reader throw FactoryMappingSerializer.
			// Its message must equal the full UnsupportedVersion text.
			doc.DocumentElement.SetAttribute(ImporterMessageConfig.InvokeGlobal(2098), "7");
			Exception version = LoadFails(doc.OuterXml);
			Assert.IsType<FactoryMappingSerializer>(version);
			Assert.Equal(IdentifierExceptionWrapper.ResetIdentifier(XlFilterAction.UnsupportedVersion), version.Message);
		}

		[Fact]
		public void UnknownValuesAndOwnerReferencesAreSkipped()
		{
			XmlDocument doc = SavedCoil();
			doc.DocumentElement.AppendChild(Value(doc, "NoSuchValue", "1"));
			// The owner cross-reference names an item that is not in the file; it is never read,
			// so it cannot fail to resolve.
			doc.DocumentElement.AppendChild(Value(doc, "Owner", "99"));
			// Comment is appended after the unknown and owner entries and still takes effect,
			// which shows reading continues past them.
			doc.DocumentElement.AppendChild(Value(doc, "Comment", "after"));
			IProductItem loaded = (IProductItem)MerchantSpecificationManager.NewInterpreter(doc.OuterXml);
			Assert.Equal("after", loaded.GetValues()[VI.Comment].AsString);
			// Owner stays null because the cross-reference is not resolved.
			Assert.Null(loaded.GetValues()[VI.Owner].AsObject);
		}
	}
}
