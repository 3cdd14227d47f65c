using System.Windows.Forms;
using Opc.Ua;
using SinumerikOpcUaAPI;

namespace UAClientHelperAPI.Forms
{
    /// <summary>
    /// Tree of the NC file system below Sinumerik/FileSystem; picking a node raises onSelectProgram with its NodeId.
    /// </summary>
    public class BrowseNcProgramControl : UserControl
    {
        public delegate void EventSelectProgramHandler(NodeId selectNcProgram);
        public event EventSelectProgramHandler onSelectProgram;
        private Server m_Server;
        private TreeView treeNcProgram;

        public BrowseNcProgramControl(Server server)
        {
            m_Server = server;
            SuspendLayout();
            treeNcProgram = new TreeView();
            treeNcProgram.Name = "treeNcProgram";
            treeNcProgram.Dock = DockStyle.Fill;
            treeNcProgram.BeforeExpand += new TreeViewCancelEventHandler(treeNcProgram_BeforeExpand);
            treeNcProgram.AfterSelect += new TreeViewEventHandler(treeNcProgram_AfterSelect);
            Controls.Add(treeNcProgram);
            // Scaled with the font like the form's own controls, so that it keeps above the form's label6.
            AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            Size = new System.Drawing.Size(320, 310);
            ResumeLayout(false);
            AddChildren(treeNcProgram.Nodes, new NodeId("Sinumerik/FileSystem", 2));
        }

        private void AddChildren(TreeNodeCollection nodes, NodeId parent)
        {
            nodes.Clear();
            foreach (NodeId child in m_Server.BrowseNode(parent))
            {
                string identifier = child.Identifier.ToString();
                TreeNode node = nodes.Add(identifier.Substring(identifier.LastIndexOf('/') + 1));
                node.Tag = child;
                // A placeholder, so that the node can be expanded; expanding it browses its children.
                node.Nodes.Add(string.Empty);
            }
        }

        private void treeNcProgram_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            AddChildren(e.Node.Nodes, (NodeId)e.Node.Tag);
        }

        private void treeNcProgram_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (onSelectProgram != null)
            {
                onSelectProgram((NodeId)e.Node.Tag);
            }
        }
    }
}
