/*
 * Static helpers for files and paths: reading and writing text and bytes, moving and replacing
 * files or folders, changing attribute bits, finding files by pattern, building folder paths, and
 * asking the Windows shell which executable is associated with a file. The text writers all end up
 * in LoginInterpreter, which decides between creating a file and appending to it. Where no
 * encoding is given, they use the shared UTF-8 encoding that emits a byte-order mark.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using CoilSelectorAssembly.Configurations;
using SelneRo.Serialization;
using PelmeBex.Select.General;

namespace CoilSelectorAssembly.Messages
{
	public partial class MappingSpecification
	{
		public static void CollectInterpreter(string config, string cust) {
			// Appends with the BOM-emitting UTF-8 encoding; the mark is written only if the file
			// did not exist yet.
			WriteInterpreter(config, cust, exceptionSpecification);
		}

		public static void WriteInterpreter(string ident, string visitor, Encoding helper) {
			LoginInterpreter(ident, helper.GetBytes(visitor), helper.GetPreamble(), false);
		}

		private static System.Collections.ArrayList _ValueSpecification = new ArrayList();

		/// <summary>
		/// Clears only the bits in ivk and leaves the others set; a missing file is ignored rather
		/// than raising an error.
		/// </summary>
		public static void SearchInterpreter(string i, FileAttributes ivk) {
			if (File.Exists(i)) {
				FileAttributes a = File.GetAttributes(i);
				File.SetAttributes(i, a & ~ivk);
			}
		}

		public static void FindInterpreter(Stream def, Stream cfg) {
			byte[] buf = new byte[4096];
			int l;
			// Copies from each stream's current position until Read returns 0; neither stream is
			// rewound or closed.
			while ((l = def.Read(buf, 0, buf.Length)) > 0) {
				cfg.Write(buf, 0, l);
			}
		}

		public static string OrderInterpreter(string key) {
			// A blank key gives "", and a key that already ends with the suffix is returned as it
			// is, so the suffix is never doubled.
			if (StrLib.IsBlank(key)) return "";
			if (StrLib.Right(key, 1) == ImporterMessageConfig.InvokeGlobal(35664))
				return key;
			return key + ImporterMessageConfig.InvokeGlobal(35664);

		}

		public static string PushInterpreter(string key) {
			// Trailing separators are trimmed only when GetDirectoryName returns non-null, so a
			// root path such as "C:\" keeps its separator.
			if (Path.GetDirectoryName(key) != null)
				key = key.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
			return key;
		}

		[DllImport("Shlwapi.dll", CharSet = CharSet.Auto, SetLastError = true)]
		static extern uint AssocQueryString(
		AttributeValueInfoPropertyIndexes flags,
		WindowProfileSerializationVariants str,
		string pszAssoc,
		string pszExtra,
		[Out] StringBuilder pszOut,
		[In][Out] ref uint pcchOut
		);

		public static ArrayList CalcInterpreter(string value, string attr, bool isutil) {
			ArrayList list = new ArrayList();
			// Each ';'-separated pattern is searched on its own, so a file that matches two
			// patterns is listed twice; with isutil set, every subfolder is searched recursively
			// with the same patterns.
			foreach (string tempAttr in attr.Split(';'))
				list.AddRange(Directory.GetFiles(value, tempAttr));
			if (isutil) {
				foreach (string dir in Directory.GetDirectories(value))
					list.AddRange(CalcInterpreter(dir, attr, true));
			}
			return list;
		}

		private static Random _AttrSpecification = new Random();

		private static Encoding exceptionSpecification = new UTF8Encoding(true);

		public static string ChangeInterpreter() {
			return Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName);
		}

		public static string PublishInterpreter(string i) {
			string content = AwakeInterpreter(i, Encoding.Default);
			// The file is read first with the system default encoding; if the text starts with the
			// looked-up marker, it is read again as UTF-8.
			if (content.StartsWith(ImporterMessageConfig.InvokeGlobal(128472)))
				content = AwakeInterpreter(i, Encoding.UTF8);
			return content;
		}

		public static byte[] DestroyInterpreter(string init) {
			using (FileStream fs = new FileStream(init, FileMode.Open, FileAccess.Read, FileShare.Read)) {
				byte[] buf = new byte[fs.Length];
				// The whole file is read with a single Read call into a buffer sized to the file
				// length.
				fs.Read(buf, 0, (int)fs.Length);
				return buf;
			}
		}

		public static string AwakeInterpreter(string i, Encoding counter) {
			return counter.GetString(DestroyInterpreter(i));
		}

		public static string ConcatInterpreter(string value) {
			string essFolder;
			DirectoryInfo upperDir;
			// A trailing suffix is removed first, so the parent of the folder itself is found.
			// When there is no parent, the input is returned, and the result always ends with the
			// suffix.
			if (value.EndsWith(ImporterMessageConfig.InvokeGlobal(35664)))
				upperDir = Directory.GetParent(value.Substring(0, value.Length - 1));
			else
				upperDir = Directory.GetParent(value);
			if (upperDir == null)
				essFolder = value;
			else
				essFolder = upperDir.FullName;
			if (!essFolder.EndsWith(ImporterMessageConfig.InvokeGlobal(35664)))
				essFolder += ImporterMessageConfig.InvokeGlobal(35664);
			return essFolder;
		}

		static char[] m_InvocationSpecification = new Char[]{ 
			'"', ':', '\\', '/', '?', '*', '|', '>', '<',
			'\x0', (char)8, (char)0x10, (char)0x11, (char)0x12, (char)0x14,
			(char)0x15, (char)0x16, (char)0x17, (char)0x18, (char)0x19
		};

		public static bool ManageInterpreter(string init) {
			// True only when init contains none of the characters in the list above.
			return init.IndexOfAny(m_InvocationSpecification) == -1;
		}

		public static string QueryInterpreter(string v, Encoding reg = null) {
			if (reg == null) reg = Encoding.UTF8;
			FileStream fs = null;
			StreamReader sr = null;
			try {
				fs = new FileStream(v, FileMode.Open, FileAccess.Read, FileShare.Read);
				sr = new StreamReader(fs, reg);
				return sr.ReadToEnd();
			}
			finally {
				// Closing the reader also closes its stream, so the stream is closed directly only
				// when the reader was never created.
				if (sr != null)
					sr.Close();
				else if (fs != null)
					fs.Close();
			}
		}

		public static void PrepareInterpreter(string spec, string visitor) {
			// An existing target folder is deleted without the recursive option before the move.
			if (Directory.Exists(visitor))
				Directory.Delete(visitor);
			Directory.Move(spec, visitor);
		}

		public static void CloneInterpreter(string reference, string map) {
			// An existing target file is deleted so that the move replaces it.
			if (File.Exists(map))
				File.Delete(map);
			File.Move(reference, map);
		}

		public static bool CountInterpreter(string asset) {
			return File.Exists(asset) || Directory.Exists(asset);
		}

		public static void LoginInterpreter(string ident, byte[] token, byte[] field = null, bool isvisitor2 = true) {
			FileMode m = FileMode.Create;
			// Existing files are appended to only when isvisitor2 is false. The preamble is
			// written only in Create mode, so appended text never gets a second byte-order mark.
			if (!isvisitor2 && File.Exists(ident)) m = FileMode.Append;
			using (FileStream fs = new FileStream(ident, m)) {
				if (field != null && m == FileMode.Create)
					fs.Write(field, 0, field.Length);
				fs.Write(token, 0, token.Length);
			}
		}

		public static void RemoveInterpreter(string last, string caller) {
			RegisterInterpreter(last, caller, exceptionSpecification);
		}

		public static void RegisterInterpreter(string info, string visitor, Encoding serv) {
			// Always overwrites the file and writes the encoding's preamble first.
			LoginInterpreter(info, serv.GetBytes(visitor), serv.GetPreamble(), true);
		}

		public static void InsertInterpreter(string res, FileAttributes reg) {
			FileAttributes attributes = File.GetAttributes(res);
			// Adds the bits in reg and keeps the ones already set.
			File.SetAttributes(res, attributes | reg);
		}

		[System.Runtime.CompilerServices.SpecialName]
		public static string PatchInterpreter() {
			return ImporterMessageConfig.InvokeGlobal(128482);
		}

		public static string ValidateInterpreter(WindowProfileSerializationVariants i, string reg)
		{
			uint sLen = 0u;
			// The first call passes no buffer and only fills sLen with the required length; the
			// second call fills a buffer of that size.
			AssocQueryString(AttributeValueInfoPropertyIndexes.F_VERIFY, i, reg, null, null, ref sLen);
			var sb = new StringBuilder((int)sLen);
			AssocQueryString(AttributeValueInfoPropertyIndexes.F_VERIFY, i, reg, null, sb, ref sLen);

			return sb.ToString();
		}

		public static bool EnableInterpreter(string last) {
			string thisCommand = ValidateInterpreter(WindowProfileSerializationVariants.ASSOCSTR_EXECUTABLE, last);
			string testCommand = ValidateInterpreter(WindowProfileSerializationVariants.ASSOCSTR_EXECUTABLE, ImporterMessageConfig.InvokeGlobal(128520));
			// True when the executable associated with last differs, ignoring case, from the one
			// associated with the looked-up name.
			return !thisCommand.Equals(testCommand, System.StringComparison.OrdinalIgnoreCase);
		}

		public MappingSpecification() {
            SelneRo.States.MockSerializerStatus.LoginTests();
		}

		static MappingSpecification() {
			SelneRo.States.MockSerializerStatus.LoginTests();
		}
	}
}
