/*
 * Shows an NC file-system browser beside tabs for creating a directory or file, and calls
 * Sinumerik file-system methods on the server for the picked node. Picking a node in the browser
 * sets CurrentDir and enables either the move/copy tab (for a program) or the two create tabs (for
 * anything else). Each button then builds a method path from CmdPre, CurrentDir and a method
 * suffix, calls the matching Server method, and shows the result in the status label.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using UAClientHelperAPI.Forms;
using SinumerikOpcUaAPI;
using Opc.Ua;
using SinumerikOpcUaClient.Properties;

namespace SinumerikOpcUaClient
{
    /// <summary>
    /// Form for browsing the NC file system and creating or deleting directories and NC programs.
    /// </summary>
    public class ManagerNcProgramForm : Form
    {
        private Server m_Server;
        private BrowseNcProgramControl browseNcProgram;
        /// <summary>
        /// Last NodeId reported by the browser; null until the first selection.
        /// </summary>
        private NodeId m_SelectNcProgram;
        private IContainer components;
        private Button btnClose;
        private TextBox txtSelectNCProgram;
        private Label lbStatus;
        private Label label4;
        private Label label1;
        private Label label6;
        private Button btnCreateDir;
        private Button btnDelete;
        private TabControl pageControls;
        private TabPage CreateDirPage;
        private TextBox txtDirName;
        private Label label2;
        private TabPage CreateFilePage;
        private Button btnCreatNcProgram;
        private TextBox txtFileName;
        private Label label3;
        private TabPage MoveOrCopyPage;
        private Button btnMoveAndCopy;
        private string CmdPre = "Sinumerik/FileSystem/";
        /// <summary>
        /// Path below CmdPre of the current selection; empty until a node is picked, so a call made
        /// earlier would target the bare prefix.
        /// </summary>
        private string CurrentDir = string.Empty;
        /// <summary>
        /// Kept from the constructor's function argument and only written to the console by the
        /// create handlers.
        /// </summary>
        private string initCmd = string.Empty;

        public ManagerNcProgramForm(String function, Server server)
        {
            InitializeComponent();
            m_Server = server;
            initCmd = function;
            InitBrowseNCProgramControl();
            // All tab pages and the Delete button stay disabled until something is picked in the browser.
            ResetUI();
            btnDelete.Enabled = false;
        }
        /// <summary>
        /// Creates the browser only once, placed at (12, 48) to the left of the tab control, and
        /// wires its selection event.
        /// </summary>
        private void InitBrowseNCProgramControl()
        {
            if (browseNcProgram == null)
            {
                browseNcProgram = new BrowseNcProgramControl(m_Server);
                browseNcProgram.Location = new System.Drawing.Point(12, 48);
                Controls.Add(browseNcProgram);
                browseNcProgram.onSelectProgram += new BrowseNcProgramControl.EventSelectProgramHandler(browseNcProgram_onSelectProgram);
            }
        }
        private void browseNcProgram_onSelectProgram(NodeId selectNcProgram)
        {
            m_SelectNcProgram = selectNcProgram;
            txtSelectNCProgram.Text = m_SelectNcProgram.Identifier.ToString();
            string filename = txtSelectNCProgram.Text;
            ResetUI();
            // Each missing extension gives IndexOf -1, so a directory sums to -2 and fails the
            // test. "Sinumerik/FileSystem/Part Program/KKKK.MPF" has ".MPF" at 38, so the sum is
            // 37 and the node counts as a program.
            if (filename.IndexOf(".MPF") + filename.IndexOf(".SPF") > 0)
            {
                MoveOrCopyPage.Enabled = true;
            }
            else
            {
                CreateDirPage.Enabled = true;
                CreateFilePage.Enabled = true;
            }
            String[] tPath = txtSelectNCProgram.Text.Split('/');
            // The picked node's path below "Sinumerik/FileSystem/" becomes the target of later method
            // calls. For example, "Sinumerik/FileSystem/Part Program/KKKK.MPF" gives
            // "Part Program/KKKK.MPF".
            CurrentDir = string.Join("/", tPath, 2, tPath.Length - 2);
            btnDelete.Enabled = true;
        }
        private void btnClose_Click(System.Object sender, System.EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// Reaches only buttons placed directly on the form. Buttons inside the tab pages are
        /// children of those pages and are left as they are.
        /// </summary>
        private void SwitchUI()
        {
            foreach (Control c in Controls) {
                if (c is Button) {
                    c.Enabled = false;
                }
            }
        }
        /// <summary>
        /// Disables the three tab pages but leaves the Delete button alone.
        /// </summary>
        private void ResetUI()
        {
            CreateDirPage.Enabled = false;
            CreateFilePage.Enabled = false;
            MoveOrCopyPage.Enabled = false;
        }

        private void btnCreateDir_Click(object sender, EventArgs e)
        {
            // The method path is the prefix, the current directory and the method name. For
            // example, "Sinumerik/FileSystem/" + "Part Program" + ".CreateDirectory".
            string cmd=CmdPre+CurrentDir+".CreateDirectory";
            System.Console.WriteLine(cmd);
            System.Console.WriteLine(initCmd);
            uint[] data=ConvertStrToUInt32(txtDirName.Text);
            Server.MethodCallResult re= m_Server.MethodCallCreateNewDir(cmd, txtDirName.Text);
            // The status label gets the text of the results field of the returned
            // MethodCallResult.
            lbStatus.Text = re.results.ToString();
        }

        /// <summary>
        /// Encodes with Encoding.Default and widens each byte to one uint. For example, "AB" gives
        /// {65, 66}, and an empty string gives an empty array.
        /// </summary>
        private uint[] ConvertStrToUInt32(string s)
        {
           byte[] array=System.Text.Encoding.Default.GetBytes(s);
           uint[] values=new uint[array.Length];
           for (int i=0;i<array.Length;i++)
           {
               values[i] =Convert.ToUInt32(array[i]);
           }
           return values;
        }

        private void btnCreatNcProgram_Click(object sender, EventArgs e)
        {
            string cmd = CmdPre + CurrentDir + ".CreateFile";
            System.Console.WriteLine(cmd);
            System.Console.WriteLine(initCmd);
            string fileName= txtFileName.Text;
            // The name is sent exactly as typed, with no extension check. The field is prefilled
            // with "KKKK.MPF".
            Server.MethodCallResult re=m_Server.MethodCallCreateNewFile(cmd, fileName, false);
            lbStatus.Text = re.results.ToString();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // The delete is sent for CurrentDir, the path of the last selection.
            string cmd = CmdPre + CurrentDir + ".Delete";
            Server.MethodCallResult re = m_Server.MethodCallDeleteFile(cmd);
            lbStatus.Text = re.results.ToString();
        }

        /// <summary>
        /// Frees the designer container's components before the base form cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the fixed controls and wires Click handlers for Close, Delete and the two create
        /// buttons. The browser control is not built here; the constructor adds it after this runs.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnClose = new System.Windows.Forms.Button();
            this.txtSelectNCProgram = new System.Windows.Forms.TextBox();
            this.lbStatus = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.btnCreateDir = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.pageControls = new System.Windows.Forms.TabControl();
            this.CreateDirPage = new System.Windows.Forms.TabPage();
            this.txtDirName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.CreateFilePage = new System.Windows.Forms.TabPage();
            this.btnCreatNcProgram = new System.Windows.Forms.Button();
            this.txtFileName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.MoveOrCopyPage = new System.Windows.Forms.TabPage();
            this.btnMoveAndCopy = new System.Windows.Forms.Button();
            this.pageControls.SuspendLayout();
            this.CreateDirPage.SuspendLayout();
            this.CreateFilePage.SuspendLayout();
            this.MoveOrCopyPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(549, 444);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(141, 32);
            this.btnClose.TabIndex = 12;
            this.btnClose.Text = "Exit";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // txtSelectNCProgram
            // 
            this.txtSelectNCProgram.Location = new System.Drawing.Point(15, 404);
            this.txtSelectNCProgram.Name = "txtSelectNCProgram";
            this.txtSelectNCProgram.Size = new System.Drawing.Size(519, 22);
            this.txtSelectNCProgram.TabIndex = 11;
            // 
            // lbStatus
            // 
            this.lbStatus.AutoSize = true;
            this.lbStatus.Location = new System.Drawing.Point(96, 444);
            this.lbStatus.Name = "lbStatus";
            this.lbStatus.Size = new System.Drawing.Size(32, 17);
            this.lbStatus.TabIndex = 5;
            this.lbStatus.Text = "???";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 444);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(78, 17);
            this.label4.TabIndex = 6;
            this.label4.Text = "返回状态：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(97, 17);
            this.label1.TabIndex = 10;
            this.label1.Text = "NC程序浏览：";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 371);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(139, 17);
            this.label6.TabIndex = 7;
            this.label6.Text = "选择目录或NC程序：";
            // 
            // btnCreateDir
            // 
            this.btnCreateDir.Location = new System.Drawing.Point(33, 261);
            this.btnCreateDir.Name = "btnCreateDir";
            this.btnCreateDir.Size = new System.Drawing.Size(275, 29);
            this.btnCreateDir.TabIndex = 13;
            this.btnCreateDir.Text = "建立新目录";
            this.btnCreateDir.UseVisualStyleBackColor = true;
            this.btnCreateDir.Click += new System.EventHandler(this.btnCreateDir_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(549, 401);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(141, 29);
            this.btnDelete.TabIndex = 13;
            this.btnDelete.Text = "删除";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // pageControls
            // 
            this.pageControls.Controls.Add(this.CreateDirPage);
            this.pageControls.Controls.Add(this.CreateFilePage);
            this.pageControls.Controls.Add(this.MoveOrCopyPage);
            this.pageControls.Location = new System.Drawing.Point(345, 19);
            this.pageControls.Name = "pageControls";
            this.pageControls.SelectedIndex = 0;
            this.pageControls.Size = new System.Drawing.Size(345, 333);
            this.pageControls.TabIndex = 14;
            // 
            // CreateDirPage
            // 
            this.CreateDirPage.Controls.Add(this.txtDirName);
            this.CreateDirPage.Controls.Add(this.label2);
            this.CreateDirPage.Controls.Add(this.btnCreateDir);
            this.CreateDirPage.Location = new System.Drawing.Point(4, 25);
            this.CreateDirPage.Name = "CreateDirPage";
            this.CreateDirPage.Padding = new System.Windows.Forms.Padding(3);
            this.CreateDirPage.Size = new System.Drawing.Size(337, 304);
            this.CreateDirPage.TabIndex = 0;
            this.CreateDirPage.Text = "建立新目录";
            this.CreateDirPage.UseVisualStyleBackColor = true;
            // 
            // txtDirName
            // 
            this.txtDirName.Location = new System.Drawing.Point(33, 72);
            this.txtDirName.Name = "txtDirName";
            this.txtDirName.Size = new System.Drawing.Size(275, 22);
            this.txtDirName.TabIndex = 15;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(30, 40);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(78, 17);
            this.label2.TabIndex = 14;
            this.label2.Text = "目录名称：";
            // 
            // CreateFilePage
            // 
            this.CreateFilePage.Controls.Add(this.btnCreatNcProgram);
            this.CreateFilePage.Controls.Add(this.txtFileName);
            this.CreateFilePage.Controls.Add(this.label3);
            this.CreateFilePage.Location = new System.Drawing.Point(4, 25);
            this.CreateFilePage.Name = "CreateFilePage";
            this.CreateFilePage.Padding = new System.Windows.Forms.Padding(3);
            this.CreateFilePage.Size = new System.Drawing.Size(337, 304);
            this.CreateFilePage.TabIndex = 1;
            this.CreateFilePage.Text = "建立新文件";
            this.CreateFilePage.UseVisualStyleBackColor = true;
            // 
            // btnCreatNcProgram
            // 
            this.btnCreatNcProgram.Location = new System.Drawing.Point(30, 263);
            this.btnCreatNcProgram.Name = "btnCreatNcProgram";
            this.btnCreatNcProgram.Size = new System.Drawing.Size(275, 31);
            this.btnCreatNcProgram.TabIndex = 18;
            this.btnCreatNcProgram.Text = "建立新文件";
            this.btnCreatNcProgram.UseVisualStyleBackColor = true;
            this.btnCreatNcProgram.Click += new System.EventHandler(this.btnCreatNcProgram_Click);
            // 
            // txtFileName
            // 
            this.txtFileName.Location = new System.Drawing.Point(30, 74);
            this.txtFileName.Name = "txtFileName";
            this.txtFileName.Size = new System.Drawing.Size(275, 22);
            this.txtFileName.TabIndex = 17;
            this.txtFileName.Text = "KKKK.MPF";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(27, 42);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(78, 17);
            this.label3.TabIndex = 16;
            this.label3.Text = "文件名称：";
            // 
            // MoveOrCopyPage
            // 
            this.MoveOrCopyPage.Controls.Add(this.btnMoveAndCopy);
            this.MoveOrCopyPage.Location = new System.Drawing.Point(4, 25);
            this.MoveOrCopyPage.Name = "MoveOrCopyPage";
            this.MoveOrCopyPage.Size = new System.Drawing.Size(337, 304);
            this.MoveOrCopyPage.TabIndex = 2;
            this.MoveOrCopyPage.Text = "移动或拷贝文件";
            this.MoveOrCopyPage.UseVisualStyleBackColor = true;
            // 
            // btnMoveAndCopy
            // 
            this.btnMoveAndCopy.Location = new System.Drawing.Point(36, 240);
            this.btnMoveAndCopy.Name = "btnMoveAndCopy";
            this.btnMoveAndCopy.Size = new System.Drawing.Size(260, 36);
            this.btnMoveAndCopy.TabIndex = 14;
            this.btnMoveAndCopy.Text = "移动或拷贝";
            this.btnMoveAndCopy.UseVisualStyleBackColor = true;
            // 
            // ManagerNcProgramForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(705, 485);
            this.Controls.Add(this.pageControls);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.txtSelectNCProgram);
            this.Controls.Add(this.lbStatus);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label1);
            this.Name = "ManagerNcProgramForm";
            this.Text = "ManagNcProgramForm";
            this.pageControls.ResumeLayout(false);
            this.CreateDirPage.ResumeLayout(false);
            this.CreateDirPage.PerformLayout();
            this.CreateFilePage.ResumeLayout(false);
            this.CreateFilePage.PerformLayout();
            this.MoveOrCopyPage.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
