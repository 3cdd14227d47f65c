using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using SinumerikNck;
using SinumerikOpcUaAPI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SinumerikOpcUaClient.Tests
{
    /// <summary>
    /// The form joined to its server as Program joins them, against the stand-in controller on a temporary folder.
    /// </summary>
    public class ManagerNcProgramFormTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly ManagerNcProgramForm form;

        public ManagerNcProgramFormTests()
        {
            // This also makes Part Program; Nck.Listen then adds Sub Program and Work Pieces, so
            // the tree starts with three top nodes.
            Directory.CreateDirectory(Path.Combine(folder, "Part Program", "SUB"));
            File.WriteAllText(Path.Combine(folder, "Part Program", "KKKK.MPF"), string.Empty);
            // Port 0 lets the system choose a free port; the started listener's LocalEndpoint
            // gives the port it got.
            int port = ((IPEndPoint)Nck.Listen(folder, 0).LocalEndpoint).Port;
            Server server = new Server();
            server.Connect("opc.tcp://localhost:" + port);
            form = new ManagerNcProgramForm("ManagerNcProgram", server);
            // Shown so the controls are visible; Button.PerformClick does nothing on a button that
            // cannot be selected.
            form.Show();
        }

        public void Dispose()
        {
            form.Close();
            Directory.Delete(folder, true);
        }

        private T Find<T>(string name) where T : Control
        {
            // Single throws where no control or several carry the name, so a renamed or duplicated
            // control fails the test at once.
            return (T)form.Controls.Find(name, true).Single();
        }

        private void Pick(params string[] path)
        {
            TreeView tree = Find<TreeView>("treeNcProgram");
            // Only the first segment is looked up among the top nodes; for each later one, Expand
            // fires BeforeExpand, which browses the server and replaces the children, e.g.
            // Pick("Part Program", "KKKK.MPF").
            TreeNode node = tree.Nodes.Cast<TreeNode>().Single(n => n.Text == path[0]);
            foreach (string name in path.Skip(1))
            {
                node.Expand();
                node = node.Nodes.Cast<TreeNode>().Single(n => n.Text == name);
            }
            // Setting SelectedNode raises AfterSelect, which hands the node's NodeId to the form
            // through onSelectProgram.
            tree.SelectedNode = node;
        }

        private string Press(string buttonName)
        {
            Button button = Find<Button>(buttonName);
            // A button on a tab that is not selected is not visible, so PerformClick would not
            // click it.
            if (button.Parent is TabPage)
            {
                Find<TabControl>("pageControls").SelectedTab = (TabPage)button.Parent;
            }
            button.PerformClick();
            return Find<Label>("lbStatus").Text;
        }

        private bool[] EnabledPages()
        {
            return new[] { "CreateDirPage", "CreateFilePage", "MoveOrCopyPage" }.Select(name => Find<TabPage>(name).Enabled).ToArray();
        }

        [Fact]
        public void TreeListsTopDirectoriesAndPickEnablesThePagesThatFit()
        {
            // Nck sorts the names ordinally, which fixes this order.
            Assert.Equal(new[] { "Part Program", "Sub Program", "Work Pieces" }, Find<TreeView>("treeNcProgram").Nodes.Cast<TreeNode>().Select(n => n.Text));

            Pick("Part Program");
            Assert.Equal("Sinumerik/FileSystem/Part Program", Find<TextBox>("txtSelectNCProgram").Text);
            Assert.Equal(new[] { true, true, false }, EnabledPages());

            Pick("Part Program", "KKKK.MPF");
            Assert.Equal(new[] { false, false, true }, EnabledPages());
        }

        [Fact]
        public void CreateDirectoryMakesItInThePickedDirectoryAndRefusesAnEmptyName()
        {
            Pick("Part Program");
            Find<TextBox>("txtDirName").Text = "NEW";
            Assert.Equal("Good", Press("btnCreateDir"));
            Assert.True(Directory.Exists(Path.Combine(folder, "Part Program", "NEW")));
            // Expanding Part Program browses it again, so this fails unless NEW now shows in the
            // tree.
            Pick("Part Program", "NEW");

            Pick("Part Program");
            Find<TextBox>("txtDirName").Text = string.Empty;
            Assert.StartsWith("Bad", Press("btnCreateDir"));
            // SUB and NEW: the empty name made no directory.
            Assert.Equal(2, Directory.GetDirectories(Path.Combine(folder, "Part Program")).Length);
        }

        [Fact]
        public void CreateProgramMakesItInThePickedSubdirectoryAndRefusesItTwice()
        {
            Pick("Part Program", "SUB");
            Assert.Equal("Good", Press("btnCreatNcProgram"));
            Assert.True(File.Exists(Path.Combine(folder, "Part Program", "SUB", "KKKK.MPF")));
            // The file already exists, so the second call comes back with a Bad status.
            Assert.StartsWith("Bad", Press("btnCreatNcProgram"));
        }

        [Fact]
        public void DeleteRemovesThePickedProgramAndKeepsItsDirectory()
        {
            Pick("Part Program", "KKKK.MPF");
            Assert.Equal("Good", Press("btnDelete"));
            Assert.False(File.Exists(Path.Combine(folder, "Part Program", "KKKK.MPF")));
            // Deleting a file leaves its sibling directory in place.
            Assert.True(Directory.Exists(Path.Combine(folder, "Part Program", "SUB")));
        }
    }
}
