// Replacement of the OPC UA client stack (no package of it is served here): only the members this project calls.
// A request and its reply are one line each, their fields separated by tabs; the first field of a reply is its status.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace Opc.Ua
{
    /// <summary>
    /// A connection to the server at an endpoint URL such as opc.tcp://localhost:4840.
    /// </summary>
    public class Session
    {
        private StreamReader m_Reader;
        private StreamWriter m_Writer;

        public Session(string endpointUrl)
        {
            Uri endpoint = new Uri(endpointUrl);
            NetworkStream stream = new TcpClient(endpoint.Host, endpoint.Port < 0 ? 4840 : endpoint.Port).GetStream();
            m_Reader = new StreamReader(stream, new UTF8Encoding(false));
            m_Writer = new StreamWriter(stream, new UTF8Encoding(false));
            m_Writer.AutoFlush = true;
        }

        /// <summary>
        /// Returns the children of a node, in its namespace.
        /// </summary>
        public List<NodeId> Browse(NodeId nodeId)
        {
            List<NodeId> children = new List<NodeId>();
            string[] reply = Request("Browse", nodeId.ToString());
            for (int i = 1; i < reply.Length; i++)
            {
                children.Add(new NodeId(reply[i], nodeId.NamespaceIndex));
            }
            return children;
        }

        /// <summary>
        /// Calls a method of an object and returns the status of the reply.
        /// </summary>
        public string Call(NodeId objectId, NodeId methodId, params object[] inputArguments)
        {
            List<string> request = new List<string> { "Call", objectId.ToString(), methodId.ToString() };
            foreach (object argument in inputArguments)
            {
                request.Add(argument.ToString());
            }
            return Request(request.ToArray())[0];
        }

        private string[] Request(params string[] fields)
        {
            m_Writer.WriteLine(string.Join("\t", fields));
            string[] reply = m_Reader.ReadLine().Split('\t');
            if (reply[0] != "Good")
            {
                throw new ServiceResultException(reply[0], reply.Length > 1 ? reply[1] : string.Empty);
            }
            return reply;
        }
    }
}
