/*
 * Designer half of the snapshot window. It builds a File/Edit menu, a read-only, non-wrapping rich
 * text box inside a padded panel, and a bottom row with two zoom buttons, an edit checkbox and a
 * status label. Each control is wired to its handler in the other part of this partial class.
 */
namespace Main
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    public partial class SnapShot : Form
    {
        private IContainer components;
        private MenuStrip menuStrip_SnapShot;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem saveSnapshotAsToolStripMenuItem;
        private ToolStripMenuItem saveSelectedTextAsToolStripMenuItem;
        private ToolStripMenuItem editToolStripMenuItem;
        private ToolStripMenuItem copyAllToolStripMenuItem;
        private ToolStripMenuItem copySelectedToolStripMenuItem;
        private RichTextBox snapShotRichText;
        private TableLayoutPanel tableLayoutPanel_Controls;
        private Button button_ZoomMinus;
        private Button button_ZoomPlus;
        private Panel panel1;
        private Label label_Status;
        private ToolTip toolTip_SnapShot;
        private CheckBox checkBox_SnapShot_Edit;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem exitToolStripMenuItem;

        /// <summary>
        /// The components container holds only the tooltip, so disposing it releases that; child
        /// controls are disposed by the base Form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SnapShot));
            this.menuStrip_SnapShot = new MenuStrip();
            this.fileToolStripMenuItem = new ToolStripMenuItem();
            this.saveSnapshotAsToolStripMenuItem = new ToolStripMenuItem();
            this.saveSelectedTextAsToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.exitToolStripMenuItem = new ToolStripMenuItem();
            this.editToolStripMenuItem = new ToolStripMenuItem();
            this.copyAllToolStripMenuItem = new ToolStripMenuItem();
            this.copySelectedToolStripMenuItem = new ToolStripMenuItem();
            this.snapShotRichText = new RichTextBox();
            this.tableLayoutPanel_Controls = new TableLayoutPanel();
            this.label_Status = new Label();
            this.button_ZoomMinus = new Button();
            this.button_ZoomPlus = new Button();
            this.checkBox_SnapShot_Edit = new CheckBox();
            this.panel1 = new Panel();
            this.toolTip_SnapShot = new ToolTip(this.components);
            this.menuStrip_SnapShot.SuspendLayout();
            this.tableLayoutPanel_Controls.SuspendLayout();
            this.panel1.SuspendLayout();
            base.SuspendLayout();
            this.menuStrip_SnapShot.Items.AddRange(new ToolStripItem[] { this.fileToolStripMenuItem, this.editToolStripMenuItem });
            this.menuStrip_SnapShot.Location = new Point(0, 0);
            this.menuStrip_SnapShot.Name = "menuStrip_SnapShot";
            this.menuStrip_SnapShot.Size = new Size(0x272, 0x18);
            this.menuStrip_SnapShot.TabIndex = 0;
            this.menuStrip_SnapShot.Text = "menuStrip1";
            this.menuStrip_SnapShot.ItemClicked += new ToolStripItemClickedEventHandler(this.menuStrip1_ItemClicked);
            this.fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.saveSnapshotAsToolStripMenuItem, this.saveSelectedTextAsToolStripMenuItem, this.toolStripSeparator1, this.exitToolStripMenuItem });
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new Size(0x25, 20);
            this.fileToolStripMenuItem.Text = "File";
            this.saveSnapshotAsToolStripMenuItem.Image = Main.Properties.Resources.menuitem_TextFile;
            this.saveSnapshotAsToolStripMenuItem.Name = "saveSnapshotAsToolStripMenuItem";
            this.saveSnapshotAsToolStripMenuItem.Size = new Size(0xc2, 0x16);
            this.saveSnapshotAsToolStripMenuItem.Text = "Save Snapshot As...";
            this.saveSnapshotAsToolStripMenuItem.Click += new EventHandler(this.saveSnapshotAsToolStripMenuItem_Click);
            this.saveSelectedTextAsToolStripMenuItem.Image = Main.Properties.Resources.menuitem_TextFileSelected;
            this.saveSelectedTextAsToolStripMenuItem.Name = "saveSelectedTextAsToolStripMenuItem";
            this.saveSelectedTextAsToolStripMenuItem.Size = new Size(0xc2, 0x16);
            this.saveSelectedTextAsToolStripMenuItem.Text = "Save Selected Text As...";
            this.saveSelectedTextAsToolStripMenuItem.Click += new EventHandler(this.saveSelectedTextAsToolStripMenuItem_Click);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(0xbf, 6);
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new Size(0xc2, 0x16);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new EventHandler(this.exitToolStripMenuItem_Click);
            this.editToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.copyAllToolStripMenuItem, this.copySelectedToolStripMenuItem });
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new Size(0x27, 20);
            this.editToolStripMenuItem.Text = "Edit";
            this.copyAllToolStripMenuItem.Image = Main.Properties.Resources.menuitem_Copy;
            this.copyAllToolStripMenuItem.Name = "copyAllToolStripMenuItem";
            this.copyAllToolStripMenuItem.Size = new Size(0x95, 0x16);
            this.copyAllToolStripMenuItem.Text = "Copy All";
            this.copyAllToolStripMenuItem.Click += new EventHandler(this.copyAllToolStripMenuItem_Click);
            this.copySelectedToolStripMenuItem.Image = Main.Properties.Resources.menuitem_CopySelected;
            this.copySelectedToolStripMenuItem.Name = "copySelectedToolStripMenuItem";
            this.copySelectedToolStripMenuItem.Size = new Size(0x95, 0x16);
            this.copySelectedToolStripMenuItem.Text = "Copy Selected";
            this.copySelectedToolStripMenuItem.Click += new EventHandler(this.copySelectedToolStripMenuItem_Click);
            this.snapShotRichText.BackColor = Color.White;
            this.snapShotRichText.DetectUrls = false;
            this.snapShotRichText.Dock = DockStyle.Fill;
            this.snapShotRichText.Location = new Point(4, 4);
            this.snapShotRichText.MaxLength = 0x1312d00;
            this.snapShotRichText.Name = "snapShotRichText";
            this.snapShotRichText.ReadOnly = true;
            this.snapShotRichText.Size = new Size(0x26a, 0x196);
            this.snapShotRichText.TabIndex = 1;
            this.snapShotRichText.Text = "";
            this.snapShotRichText.WordWrap = false;
            this.snapShotRichText.Enter += new EventHandler(this.snapShotRichText_Enter);
            this.tableLayoutPanel_Controls.AutoSize = true;
            this.tableLayoutPanel_Controls.BackColor = Color.FromArgb(0xe0, 0xe0, 0xe0);
            this.tableLayoutPanel_Controls.ColumnCount = 4;
            this.tableLayoutPanel_Controls.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel_Controls.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel_Controls.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 40f));
            this.tableLayoutPanel_Controls.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 60f));
            this.tableLayoutPanel_Controls.Controls.Add(this.label_Status, 3, 0);
            this.tableLayoutPanel_Controls.Controls.Add(this.button_ZoomMinus, 1, 0);
            this.tableLayoutPanel_Controls.Controls.Add(this.button_ZoomPlus, 0, 0);
            this.tableLayoutPanel_Controls.Controls.Add(this.checkBox_SnapShot_Edit, 2, 0);
            this.tableLayoutPanel_Controls.Dock = DockStyle.Bottom;
            this.tableLayoutPanel_Controls.Location = new Point(0, 0x1b6);
            this.tableLayoutPanel_Controls.Name = "tableLayoutPanel_Controls";
            this.tableLayoutPanel_Controls.RowCount = 1;
            this.tableLayoutPanel_Controls.RowStyles.Add(new RowStyle(SizeType.Absolute, 30f));
            this.tableLayoutPanel_Controls.Size = new Size(0x272, 30);
            this.tableLayoutPanel_Controls.TabIndex = 2;
            this.label_Status.AutoSize = true;
            this.label_Status.BorderStyle = BorderStyle.FixedSingle;
            this.label_Status.Dock = DockStyle.Fill;
            this.label_Status.Location = new Point(0x14b, 4);
            this.label_Status.Margin = new Padding(4);
            this.label_Status.Name = "label_Status";
            this.label_Status.Size = new Size(0x123, 0x16);
            this.label_Status.TabIndex = 3;
            this.label_Status.Text = "Status: ";
            this.label_Status.TextAlign = ContentAlignment.MiddleLeft;
            this.button_ZoomMinus.Location = new Point(0x41, 1);
            this.button_ZoomMinus.Margin = new Padding(1, 1, 3, 0);
            this.button_ZoomMinus.Name = "button_ZoomMinus";
            this.button_ZoomMinus.Size = new Size(60, 0x1a);
            this.button_ZoomMinus.TabIndex = 1;
            this.button_ZoomMinus.Text = "Zoom -";
            this.toolTip_SnapShot.SetToolTip(this.button_ZoomMinus, "Decrease Text Font Size");
            this.button_ZoomMinus.UseVisualStyleBackColor = true;
            this.button_ZoomMinus.Click += new EventHandler(this.button_ZoomMinus_Click);
            this.button_ZoomMinus.Paint += new PaintEventHandler(this.Button_Paint);
            this.button_ZoomPlus.Location = new Point(3, 1);
            this.button_ZoomPlus.Margin = new Padding(3, 1, 1, 0);
            this.button_ZoomPlus.Name = "button_ZoomPlus";
            this.button_ZoomPlus.Size = new Size(60, 0x1a);
            this.button_ZoomPlus.TabIndex = 0;
            this.button_ZoomPlus.Text = "Zoom +";
            this.toolTip_SnapShot.SetToolTip(this.button_ZoomPlus, "Increase Text Font Size");
            this.button_ZoomPlus.UseVisualStyleBackColor = true;
            this.button_ZoomPlus.Click += new EventHandler(this.button_ZoomPlus_Click);
            this.button_ZoomPlus.Paint += new PaintEventHandler(this.Button_Paint);
            this.checkBox_SnapShot_Edit.Anchor = AnchorStyles.Left;
            this.checkBox_SnapShot_Edit.AutoSize = true;
            this.checkBox_SnapShot_Edit.Location = new Point(0x86, 6);
            this.checkBox_SnapShot_Edit.Margin = new Padding(6, 3, 3, 3);
            this.checkBox_SnapShot_Edit.Name = "checkBox_SnapShot_Edit";
            this.checkBox_SnapShot_Edit.Size = new Size(0x5e, 0x11);
            this.checkBox_SnapShot_Edit.TabIndex = 4;
            this.checkBox_SnapShot_Edit.Text = "Enable Editing";
            this.checkBox_SnapShot_Edit.UseVisualStyleBackColor = true;
            this.checkBox_SnapShot_Edit.CheckedChanged += new EventHandler(this.checkBox_SnapShot_Edit_CheckedChanged);
            this.panel1.BackColor = Color.SkyBlue;
            this.panel1.Controls.Add(this.snapShotRichText);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(0, 0x18);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new Padding(4);
            this.panel1.Size = new Size(0x272, 0x19e);
            this.panel1.TabIndex = 3;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x272, 0x1d4);
            base.Controls.Add(this.panel1);
            base.Controls.Add(this.tableLayoutPanel_Controls);
            base.Controls.Add(this.menuStrip_SnapShot);
            base.Icon = (Icon)resources.GetObject("$this.Icon");
            base.MainMenuStrip = this.menuStrip_SnapShot;
            base.Name = "SnapShot";
            this.Text = "AntiTermPro Terminal Snapshot";
            base.Load += new EventHandler(this.SnapShotForm_Load);
            this.menuStrip_SnapShot.ResumeLayout(false);
            this.menuStrip_SnapShot.PerformLayout();
            this.tableLayoutPanel_Controls.ResumeLayout(false);
            this.tableLayoutPanel_Controls.PerformLayout();
            this.panel1.ResumeLayout(false);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private void menuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
        }
    }
}
