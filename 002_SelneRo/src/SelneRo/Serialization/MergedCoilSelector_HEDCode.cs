namespace SelneRo.Serialization {
	/// <param name="sender">The object raising the notification</param>
	/// <param name="idsThatChanged">The IDs of the values that changed</param>
	public delegate void ThreadInvocation (object sender, SelneRo.Select.Values.IValueIdList idsThatChanged);
}

namespace SelneRo.Wrappers {
	/// <summary>
	/// Contract for types that add extra XML elements when serializing a StateOrderException.
	/// </summary>
	public interface TokenExceptionWrapper {
		/// <summary>
		/// Writes extra elements through the given writer; called with the exception being
		/// serialized.
		/// </summary>
		void XmlWriteExtraElements (System.Xml.XmlWriter ident, CoilSelectorAssembly.Exceptions.StateOrderException connection);
	}
}
