using System.Collections.Generic;
using Opc.Ua;

namespace SinumerikOpcUaAPI
{
    /// <summary>
    /// The client's access to the controller's OPC UA server: browsing nodes and calling the file system's methods.
    /// </summary>
    public class Server
    {
        private Session m_Session;

        /// <summary>
        /// The outcome of a method call: the controller's status, "Good" or a Bad status with its reason.
        /// </summary>
        public class MethodCallResult
        {
            public string results;
        }

        public Server()
        {
        }

        public void Connect(string endpointUrl)
        {
            m_Session = new Session(endpointUrl);
        }

        public List<NodeId> BrowseNode(NodeId nodeId)
        {
            return m_Session.Browse(nodeId);
        }

        public MethodCallResult MethodCallCreateNewDir(string methodPath, string dirName)
        {
            return MethodCall(methodPath, dirName);
        }

        public MethodCallResult MethodCallCreateNewFile(string methodPath, string fileName, bool requestFileOpen)
        {
            return MethodCall(methodPath, fileName, requestFileOpen);
        }

        public MethodCallResult MethodCallDeleteFile(string methodPath)
        {
            return MethodCall(methodPath);
        }

        /// <summary>
        /// A method path is its object's identifier, a dot and the method's name, both nodes in namespace index 2.
        /// </summary>
        private MethodCallResult MethodCall(string methodPath, params object[] inputArguments)
        {
            MethodCallResult re = new MethodCallResult();
            NodeId objectId = new NodeId(methodPath.Substring(0, methodPath.LastIndexOf('.')), 2);
            try
            {
                re.results = m_Session.Call(objectId, new NodeId(methodPath, 2), inputArguments);
            }
            catch (ServiceResultException e)
            {
                re.results = e.Message;
            }
            return re;
        }
    }
}
