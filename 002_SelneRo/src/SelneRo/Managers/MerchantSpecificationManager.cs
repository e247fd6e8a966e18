using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using CoilSelectorAssembly.Configurations;
using CoilSelectorAssembly.Exceptions;
using CoilSelectorAssembly.Mocks;
using SelneRo.Dispatcher;
using SelneRo.Filters;
using SelneRo.Maps;
using SelneRo.Roles;
using SelneRo.Structs;
using SelneRo.Wrappers;

namespace SelneRo.Managers
{
	/// <summary>
	/// Manages XML specifications and provides conversion between XML and objects.
	/// </summary>
	public class MerchantSpecificationManager
	{
		/// <summary>
		/// Copies the saved configuration of one item into another item.
		/// </summary>
		/// <param name="def">Item that receives the configuration.</param>
		/// <param name="b">Item whose configuration is copied.</param>
		public void TestAdvisor(Observer def, Observer b)
		{
			var ms = new MemoryStream();
			try
			{
				InitAdvisor(ms, b, null);
				// Rewind so Load reads the XML just written from its start.
				ms.Position = 0;
				Load(def, ms);
			}
			finally
			{
				ms.Close();
			}
		}

		private int _ProducerRepository;

		private MappingValueFilter m_ProcRepository;

		/// <summary>
		/// Raises the registered handlers after _ProducerRepository has changed.
		/// </summary>
		private void PrintAdvisor()
		{
			if (m_ProcRepository != null) m_ProcRepository(this, new OrderExceptionWrapper(ReadInterpreter()));
		}

		/// <summary>
		/// Actually this is a setter of _ProducerRepository.
		/// </summary>
		/// <param name="def_start">New value of _ProducerRepository.</param>
		private void ReflectAdvisor(int def_start)
		{
			// Handlers run only on a real change; setting the same count again raises nothing.
			if (def_start != _ProducerRepository)
			{
				_ProducerRepository = def_start;
				PrintAdvisor();
			}
		}

		/// <summary>
		/// Upgrades legacy attribute values of an XmlNode and its child nodes.
		/// </summary>
		/// <param name="info">XmlNode to be upgraded.</param>
		public void SortAdvisor(XmlNode info)
		{
			bool exists = false;
			if (info.Attributes != null)
			{
				foreach (XmlAttribute xa in info.Attributes)
				{
					// If any attribute carries this name, the node is treated as already upgraded
					// and its values are left alone.
					if (xa.Name == ImporterMessageConfig.InvokeGlobal(570))
					{
						exists = true;
					}
				}
				if (!exists)
				{
					foreach (XmlAttribute xa in info.Attributes)
					{
						if (xa.Name == ImporterMessageConfig.InvokeGlobal(2098))
						{
							int newInfoType = -1;
							int oldInfoType = Convert.ToInt32(xa.Value);
							// Only the old value 33 has a mapping (to 6); any other value of this
							// attribute aborts the load with an exception naming it.
							if (oldInfoType == 33)
							{
								newInfoType = 6;
							}
							if (newInfoType < 0) throw new Exception(
								ImporterMessageConfig.InvokeGlobal(128144) + oldInfoType.ToString());
							xa.Value = newInfoType.ToString();
						}
					}
				}
			}
			// Children are upgraded even when this node has no attributes, so the whole tree is
			// visited.
			foreach (XmlNode xi in info.ChildNodes)
			{
				SortAdvisor(xi);
			}
		}

		/// <summary>
		/// Loads item and its child items from stream.
		/// </summary>
		/// <param name="sourceXml">Stream contains XML configuration informations.</param>
		/// <returns>Loaded item.</returns>
		public Observer Load(Stream sourceXml)
		{
			return Load(null, sourceXml);
		}

		/// <summary>
		/// Loads item from file.
		/// </summary>
		/// <param name="path">Full path and name of source file.</param>
		/// <returns>Loaded item.</returns>
		public Observer Load(string path)
		{
			try
			{
				ItemValueDispatcher.CustomizeObserver().LoginObserver(
					ImporterMessageConfig.InvokeGlobal(128234) + path);
				var fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
				try
				{
					return Load(null, fs);
				}
				finally
				{
					fs.Close();
				}
			}
			catch (Exception e)
			{
				throw new AnnotationWrapperMap(string.Format(IdentifierExceptionWrapper.ResetIdentifier(XlFilterAction.FAILED), e.Message), e);
			}
		}

		/// <summary>
		/// Loads configuration from stream.
		/// </summary>
		/// <param name="item">Optional, if item == null, method will create new item. 
		/// If item.GetType() == type of item stored in sourceXml, properties saved in sourceXml will be loaded, 
		/// other properties will not be altered; be aware of child items will not be cleared. If item.GetType() != type of item stored in sourceXml, 
		/// throw GetterExceptionStruct.</param>
		/// <param name="sourceXml">Stream contains item configuration to be loaded.</param>
		/// <returns>item that passed in if item != null; or new item of appropriate type.</returns>
		public Observer Load(Observer item, Stream sourceXml)
		{
			var doc = new XmlDocument();
			doc.Load(sourceXml);
			XmlNode root = doc.FirstChild;
			// A leading XML declaration node is skipped so that root is the first element.
			if (root.NodeType == XmlNodeType.XmlDeclaration)
			{
				root = root.NextSibling;
			}
			// The legacy upgrade must run before the type lookup and value reading, which expect
			// the new values.
			SortAdvisor(root);
			Type type = ContextTaskMock.DefineWatcher(root.Name);
			if (type == null)
			{
				throw new GetterExceptionStruct(1015, root.Name);
			}
			if (item == null)
			{
				item = (Observer)Activator.CreateInstance(type);
			}
			else if (item.GetType() != type)
			{
				// Loading into an existing item of another type is refused rather than partially
				// applied.
				throw new GetterExceptionStruct(1008,
					string.Format(ImporterMessageConfig.InvokeGlobal(120566),
						item.GetType().ToString(), type.ToString()));
			}
			// Int32.MaxValue is passed as the version limit so no stored value is filtered out by
			// version.
			item.XmlReadValues(root, Int32.MaxValue);
			ContextTaskMock.InterruptWatcher();
			item.AfterLoad();
			item.ReadWrapper();
			var rules = new Dictionary<string, string>();
			// Rule enforcement fills the dictionary with the rules it applied; they are logged
			// below only if Rate succeeds.
			item.EnforceAllChoiceRules(true, rules);
			try
			{
				item.Rate();
				ItemValueDispatcher.CustomizeObserver().LoginObserver(
					ImporterMessageConfig.InvokeGlobal(128276));
				foreach (KeyValuePair<string, string> rule in rules)
				{
					ItemValueDispatcher.CustomizeObserver().LoginObserver(
						ImporterMessageConfig.InvokeGlobal(119534) + rule.Key + ImporterMessageConfig.InvokeGlobal(0) + rule.Value);
				}
			}
			catch (Exception e)
			{
				ItemValueDispatcher.CustomizeObserver().ValidateObserver(e);
				ItemValueDispatcher.CustomizeObserver().LoginObserver(
					ImporterMessageConfig.InvokeGlobal(128354));
			}
			return item;
		}

		/// <summary>
		/// Save the given control to a file.
		/// </summary>
		/// <param name="fileName">The name of the file.</param>
		/// <param name="item">The control to be saved.</param>
		public void ComputeAdvisor(string fileName, Observer item)
		{
			// An empty name means nothing is saved and no error is raised.
			if (fileName == "") return;
			string extension = Path.GetExtension(fileName);
			if (extension == "") extension = ".";
			// Files whose extension already carries the marker right after the dot are not saved
			// again, so a marked copy is never marked twice.
			if (extension.IndexOf(ImporterMessageConfig.InvokeGlobal(128456)) == 1) return;

			// The marker goes right after the dot, e.g. ".xml" becomes "." + marker + "xml".
			extension = extension.Insert(1, ImporterMessageConfig.InvokeGlobal(128456));
			VisitAdvisor(Path.ChangeExtension(fileName, extension), item, null);
		}

		/// <summary>
		/// Saves the specific item to a file.
		/// </summary>
		/// <param name="fileName">The full path and name of the file.</param>
		/// <param name="item">The item to be saved.</param>
		/// <param name="encoding">Optional encoding, UTF-8 without BOM by default.</param>
		public void VisitAdvisor(string fileName, Observer item, Encoding encoding = null)
		{
			//-- Create template folder if it does not exist.
			var templateFolder = Path.GetDirectoryName(fileName);
			if (!string.IsNullOrEmpty(templateFolder) && !Directory.Exists(templateFolder))
			{
				Directory.CreateDirectory(templateFolder);
			}
			// FileMode.Create truncates an existing file, so a save replaces earlier content.
			var fs = new FileStream(fileName, FileMode.Create);
			try
			{
				InitAdvisor(fs, item, encoding);
			}
			finally
			{
				fs.Close();
			}
		}

		/// <summary>
		/// Saves the specific item to stream.
		/// </summary>
		/// <param name="info">Stream where save configuration to.</param>
		/// <param name="connection">The item to save.</param>
		/// <param name="serv">Optional encoding, UTF-8 without BOM by default.</param>
		public void InitAdvisor(Stream info, Observer connection, Encoding serv = null)
		{
			if (serv == null)
			{
				serv = new UTF8Encoding(false);
			}

			// Saving the configuration to memory instead of the target stream directly is to
			// output its content in one operation.
			var ms = new MemoryStream();

			var settings = new XmlWriterSettings();
			settings.Indent = true;
			settings.Encoding = serv;
			XmlWriter writer = XmlWriter.Create(ms, settings);
			var map = new StateOrderException();
			try
			{
				connection.LogoutWatcher(writer, map);
				// Flush before copying, or buffered XML would be missing from the target stream.
				writer.Flush();
				ms.WriteTo(info);
			}
			finally
			{
				writer.Close();
			}
		}

		/// <summary>
		/// Converts XML to item.
		/// </summary>
		/// <param name="asset">XML text to be converted.</param>
		/// <returns>Item converted from asset.</returns>
		public Observer VerifyAdvisor(string asset)
		{
			// The bytes carry no BOM; the XML reader takes them as UTF-8 unless the declaration
			// names another encoding.
			var ms = new MemoryStream(Encoding.UTF8.GetBytes(asset));
			return Load(ms);
		}

		/// <summary>
		/// Converts item to XML.
		/// </summary>
		/// <param name="res">Item to be converted.</param>
		/// <returns>XML text of item.</returns>
		public string CallAdvisor(Observer res)
		{
			var dir = new UTF8Encoding(false);
			var ms = new MemoryStream();
			InitAdvisor(ms, res, dir);
			// The same BOM-less encoding is used for writing and decoding, so no preamble
			// character starts the text.
			return dir.GetString(ms.ToArray());
		}

		#region Quick-help methods to load/save from/to file.

		public static Observer RevertAdvisor(string var1)
		{
			var msm = new MerchantSpecificationManager();
			return msm.Load(var1);
		}

		public static void CancelInterpreter(string param, Observer token, Encoding dir = null)
		{
			var msm = new MerchantSpecificationManager();
			msm.VisitAdvisor(param, token, dir);
		}

		public static Observer NewInterpreter(string last)
		{
			var msm = new MerchantSpecificationManager();
			return msm.VerifyAdvisor(last);
		}

		public static string ResetInterpreter(Observer setup)
		{
			var msm = new MerchantSpecificationManager();
			return msm.CallAdvisor(setup);
		}

		#endregion Quick-help methods to load/save from/to file.

		/// <summary>
		/// Gets the number of records.
		/// When the value changes, the registered handlers are invoked.
		/// </summary>
		public int ReadInterpreter() { return _ProducerRepository; }

		public void FlushInterpreter(MappingValueFilter v)
		{
			MappingValueFilter _test = m_ProcRepository;
			MappingValueFilter _previous;
			do
			{
				_previous = _test;
				MappingValueFilter Test_test = (MappingValueFilter)System.Delegate.Combine(_previous, v);
				// Lock-free add: combine with the handler list read last, then publish only if no
				// other thread replaced it meanwhile; otherwise retry with the newer list.
				_test = System.Threading.Interlocked.CompareExchange(ref m_ProcRepository, Test_test, _previous);
			} while ((object)_test != (object)_previous);
		}

		public void RunInterpreter(MappingValueFilter task)
		{
			MappingValueFilter _test = m_ProcRepository;
			MappingValueFilter _previous;
			do
			{
				_previous = _test;
				// Same compare-and-retry loop as when adding, so a concurrent add or remove is
				// never lost.
				MappingValueFilter Test_test = (MappingValueFilter)System.Delegate.Remove(_previous, task);
				_test = System.Threading.Interlocked.CompareExchange(ref m_ProcRepository, Test_test, _previous);
			} while ((object)_test != (object)_previous);
		}

		public MerchantSpecificationManager() {
			SelneRo.States.MockSerializerStatus.LoginTests();
		}
	}
}
