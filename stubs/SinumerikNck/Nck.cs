// Stand-in for the SINUMERIK controller, which is a device: it serves a folder as Sinumerik/FileSystem, on 127.0.0.1 only,
// to stubs/Opc.Ua. It is no OPC UA server: a request and its reply are one line each, their fields separated by tabs.
// Usage: SinumerikNck.exe <folder> [port], port 4840 when none is given.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SinumerikNck
{
    public static class Nck
    {
        private const string Namespace = "ns=2;s=";
        private const string Root = "Sinumerik/FileSystem";

        private static void Main(string[] args)
        {
            TcpListener listener = Listen(args[0], args.Length > 1 ? int.Parse(args[1]) : 4840);
            Console.WriteLine("Serving " + args[0] + " as " + Root + " on " + listener.LocalEndpoint);
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>
        /// Listens on the port (0: a free one) and serves each connection, until it closes, on a thread of its own.
        /// </summary>
        public static TcpListener Listen(string folder, int port)
        {
            foreach (string directory in new[] { "Part Program", "Sub Program", "Work Pieces" })
            {
                Directory.CreateDirectory(Path.Combine(folder, directory));
            }
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    new Thread(() => Serve(folder, client)) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
            return listener;
        }

        private static void Serve(string folder, TcpClient client)
        {
            using (client)
            {
                StreamReader reader = new StreamReader(client.GetStream(), new UTF8Encoding(false));
                StreamWriter writer = new StreamWriter(client.GetStream(), new UTF8Encoding(false));
                writer.AutoFlush = true;
                try
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        string reply;
                        try
                        {
                            reply = Answer(folder, line.Split('\t'));
                        }
                        catch (Exception e)
                        {
                            reply = "BadInternalError\t" + e.Message;
                        }
                        writer.WriteLine(reply);
                    }
                }
                catch (IOException)
                {
                    // The client went away.
                }
            }
        }

        /// <summary>
        /// Browse, node: "Good" and the node's children. Call, object, method, arguments: the status of the call.
        /// </summary>
        private static string Answer(string folder, string[] request)
        {
            string node = request[1].StartsWith(Namespace) ? request[1].Substring(Namespace.Length) : null;
            string path = PathOf(folder, node);
            if (path == null)
            {
                return "BadNodeIdUnknown\tNo node " + request[1];
            }
            bool isDirectory = Directory.Exists(path);
            if (request[0] == "Browse")
            {
                IEnumerable<string> children = isDirectory ? Directory.GetFileSystemEntries(path).Select(Path.GetFileName).OrderBy(name => name, StringComparer.Ordinal) : Enumerable.Empty<string>();
                return string.Join("\t", new[] { "Good" }.Concat(children.Select(name => node + "/" + name)));
            }
            string method = request[2].StartsWith(request[1] + ".") ? request[2].Substring(request[1].Length + 1) : null;
            string[] arguments = request.Skip(3).ToArray();
            switch (method)
            {
                case "CreateDirectory" when isDirectory:
                case "CreateFile" when isDirectory:
                    if (arguments.Length < (method == "CreateFile" ? 2 : 1))
                    {
                        return "BadArgumentsMissing\t" + method + " needs a name";
                    }
                    string name = arguments[0];
                    if (name.Trim().Length == 0 || name == "." || name == ".." || name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
                    {
                        return "BadBrowseNameInvalid\tInvalid name '" + name + "'";
                    }
                    string target = Path.Combine(path, name);
                    if (Directory.Exists(target) || File.Exists(target))
                    {
                        return "BadBrowseNameDuplicated\t" + name + " is already in " + node;
                    }
                    if (method == "CreateFile")
                    {
                        File.WriteAllText(target, string.Empty);
                    }
                    else
                    {
                        Directory.CreateDirectory(target);
                    }
                    return "Good";
                case "Delete" when node != Root:
                    if (isDirectory)
                    {
                        Directory.Delete(path, true);
                    }
                    else
                    {
                        File.Delete(path);
                    }
                    return "Good";
                default:
                    return "BadMethodInvalid\tNo method " + request[2];
            }
        }

        /// <summary>
        /// The path of a node below Sinumerik/FileSystem, or null where there is no such node.
        /// </summary>
        private static string PathOf(string folder, string node)
        {
            if (node == Root)
            {
                return folder;
            }
            if (node == null || !node.StartsWith(Root + "/"))
            {
                return null;
            }
            string relative = node.Substring(Root.Length + 1);
            if (relative.Split('/').Any(part => part == string.Empty || part == "." || part == ".."))
            {
                return null;
            }
            string path = Path.Combine(folder, relative);
            return Directory.Exists(path) || File.Exists(path) ? path : null;
        }
    }
}
