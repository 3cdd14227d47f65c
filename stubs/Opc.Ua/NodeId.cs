// Replacement of the OPC UA client stack (no package of it is served here): only the members this project calls.
namespace Opc.Ua
{
    /// <summary>
    /// Identifies a node by a string in a namespace.
    /// </summary>
    public class NodeId
    {
        public NodeId(string identifier, ushort namespaceIndex)
        {
            Identifier = identifier;
            NamespaceIndex = namespaceIndex;
        }

        public object Identifier { get; private set; }
        public ushort NamespaceIndex { get; private set; }

        public override string ToString()
        {
            return "ns=" + NamespaceIndex + ";s=" + Identifier;
        }
    }
}
