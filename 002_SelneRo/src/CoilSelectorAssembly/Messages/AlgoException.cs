using System.Xml;

namespace CoilSelectorAssembly.Messages
{
    /// <summary>
    /// Algo exception.
    /// </summary>
    public interface AlgoException
{
    /// <summary>
    /// Xml read extra element.
    /// </summary>
    bool XmlReadExtraElement(XmlReader ident);
    }
}
