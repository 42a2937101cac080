namespace Main
{
    partial class SnapShot
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SnapShot));
            this.menuStrip_SnapShot = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveSnapshotAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveSelectedTextAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copySelectedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.snapShotRichText = new System.Windows.Forms.RichTextBox();
            this.tableLayoutPanel_Controls = new System.Windows.Forms.TableLayoutPanel();
            this.label_Status = new System.Windows.Forms.Label();
            this.button_ZoomMinus = new System.Windows.Forms.Button();
            this.button_ZoomPlus = new System.Windows.Forms.Button();
            this.checkBox_SnapShot_Edit = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.toolTip_SnapShot = new System.Windows.Forms.ToolTip(this.components);
            this.menuStrip_SnapShot.SuspendLayout();
            this.tableLayoutPanel_Controls.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip_SnapShot
            // 
            this.menuStrip_SnapShot.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.editToolStripMenuItem});
            this.menuStrip_SnapShot.Location = new System.Drawing.Point(0, 0);
            this.menuStrip_SnapShot.Name = "menuStrip_SnapShot";
            this.menuStrip_SnapShot.Size = new System.Drawing.Size(626, 24);
            this.menuStrip_SnapShot.TabIndex = 0;
            this.menuStrip_SnapShot.Text = "menuStrip1";
            this.menuStrip_SnapShot.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.menuStrip1_ItemClicked);
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveSnapshotAsToolStripMenuItem,
            this.saveSelectedTextAsToolStripMenuItem,
            this.toolStripSeparator1,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // saveSnapshotAsToolStripMenuItem
            // 
            this.saveSnapshotAsToolStripMenuItem.Image = global::Main.Properties.Resources.menuitem_TextFile;
            this.saveSnapshotAsToolStripMenuItem.Name = "saveSnapshotAsToolStripMenuItem";
            this.saveSnapshotAsToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
            this.saveSnapshotAsToolStripMenuItem.Text = "Save Snapshot As...";
            this.saveSnapshotAsToolStripMenuItem.Click += new System.EventHandler(this.saveSnapshotAsToolStripMenuItem_Click);
            // 
            // saveSelectedTextAsToolStripMenuItem
            // 
            this.saveSelectedTextAsToolStripMenuItem.Image = global::Main.Properties.Resources.menuitem_TextFileSelected;
            this.saveSelectedTextAsToolStripMenuItem.Name = "saveSelectedTextAsToolStripMenuItem";
            this.saveSelectedTextAsToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
            this.saveSelectedTextAsToolStripMenuItem.Text = "Save Selected Text As...";
            this.saveSelectedTextAsToolStripMenuItem.Click += new System.EventHandler(this.saveSelectedTextAsToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(191, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyAllToolStripMenuItem,
            this.copySelectedToolStripMenuItem});
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(39, 20);
            this.editToolStripMenuItem.Text = "Edit";
            // 
            // copyAllToolStripMenuItem
            // 
            this.copyAllToolStripMenuItem.Image = global::Main.Properties.Resources.menuitem_Copy;
            this.copyAllToolStripMenuItem.Name = "copyAllToolStripMenuItem";
            this.copyAllToolStripMenuItem.Size = new System.Drawing.Size(149, 22);
            this.copyAllToolStripMenuItem.Text = "Copy All";
            this.copyAllToolStripMenuItem.Click += new System.EventHandler(this.copyAllToolStripMenuItem_Click);
            // 
            // copySelectedToolStripMenuItem
            // 
            this.copySelectedToolStripMenuItem.Image = global::Main.Properties.Resources.menuitem_CopySelected;
            this.copySelectedToolStripMenuItem.Name = "copySelectedToolStripMenuItem";
            this.copySelectedToolStripMenuItem.Size = new System.Drawing.Size(149, 22);
            this.copySelectedToolStripMenuItem.Text = "Copy Selected";
            this.copySelectedToolStripMenuItem.Click += new System.EventHandler(this.copySelectedToolStripMenuItem_Click);
            // 
            // snapShotRichText
            // 
            this.snapShotRichText.BackColor = System.Drawing.Color.White;
            this.snapShotRichText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.snapShotRichText.Location = new System.Drawing.Point(4, 4);
            this.snapShotRichText.MaxLength = 20000000;
            this.snapShotRichText.Name = "snapShotRichText";
            this.snapShotRichText.ReadOnly = true;
            this.snapShotRichText.Size = new System.Drawing.Size(618, 406);
            this.snapShotRichText.TabIndex = 1;
            this.snapShotRichText.Text = "";
            this.snapShotRichText.WordWrap = false;
            this.snapShotRichText.Enter += new System.EventHandler(this.snapShotRichText_Enter);
            // 
            // tableLayoutPanel_Controls
            // 
            this.tableLayoutPanel_Controls.AutoSize = true;
            this.tableLayoutPanel_Controls.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.tableLayoutPanel_Controls.ColumnCount = 4;
            this.tableLayoutPanel_Controls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel_Controls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel_Controls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tableLayoutPanel_Controls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.tableLayoutPanel_Controls.Controls.Add(this.label_Status, 3, 0);
            this.tableLayoutPanel_Controls.Controls.Add(this.button_ZoomMinus, 1, 0);
            this.tableLayoutPanel_Controls.Controls.Add(this.button_ZoomPlus, 0, 0);
            this.tableLayoutPanel_Controls.Controls.Add(this.checkBox_SnapShot_Edit, 2, 0);
            this.tableLayoutPanel_Controls.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel_Controls.Location = new System.Drawing.Point(0, 438);
            this.tableLayoutPanel_Controls.Name = "tableLayoutPanel_Controls";
            this.tableLayoutPanel_Controls.RowCount = 1;
            this.tableLayoutPanel_Controls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel_Controls.Size = new System.Drawing.Size(626, 30);
            this.tableLayoutPanel_Controls.TabIndex = 2;
            // 
            // label_Status
            // 
            this.label_Status.AutoSize = true;
            this.label_Status.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_Status.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_Status.Location = new System.Drawing.Point(333, 4);
            this.label_Status.Margin = new System.Windows.Forms.Padding(4);
            this.label_Status.Name = "label_Status";
            this.label_Status.Size = new System.Drawing.Size(289, 22);
            this.label_Status.TabIndex = 3;
            this.label_Status.Text = "Status: ";
            this.label_Status.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // button_ZoomMinus
            // 
            this.button_ZoomMinus.Location = new System.Drawing.Point(69, 3);
            this.button_ZoomMinus.Name = "button_ZoomMinus";
            this.button_ZoomMinus.Size = new System.Drawing.Size(60, 23);
            this.button_ZoomMinus.TabIndex = 1;
            this.button_ZoomMinus.Text = "Zoom -";
            this.toolTip_SnapShot.SetToolTip(this.button_ZoomMinus, "Decrease Text Font Size");
            this.button_ZoomMinus.UseVisualStyleBackColor = true;
            this.button_ZoomMinus.Click += new System.EventHandler(this.button_ZoomMinus_Click);
            // 
            // button_ZoomPlus
            // 
            this.button_ZoomPlus.Location = new System.Drawing.Point(3, 3);
            this.button_ZoomPlus.Name = "button_ZoomPlus";
            this.button_ZoomPlus.Size = new System.Drawing.Size(60, 23);
            this.button_ZoomPlus.TabIndex = 0;
            this.button_ZoomPlus.Text = "Zoom +";
            this.toolTip_SnapShot.SetToolTip(this.button_ZoomPlus, "Increase Text Font Size");
            this.button_ZoomPlus.UseVisualStyleBackColor = true;
            this.button_ZoomPlus.Click += new System.EventHandler(this.button_ZoomPlus_Click);
            // 
            // checkBox_SnapShot_Edit
            // 
            this.checkBox_SnapShot_Edit.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.checkBox_SnapShot_Edit.AutoSize = true;
            this.checkBox_SnapShot_Edit.Location = new System.Drawing.Point(135, 6);
            this.checkBox_SnapShot_Edit.Name = "checkBox_SnapShot_Edit";
            this.checkBox_SnapShot_Edit.Size = new System.Drawing.Size(94, 17);
            this.checkBox_SnapShot_Edit.TabIndex = 4;
            this.checkBox_SnapShot_Edit.Text = "Enable Editing";
            this.checkBox_SnapShot_Edit.UseVisualStyleBackColor = true;
            this.checkBox_SnapShot_Edit.CheckedChanged += new System.EventHandler(this.checkBox_SnapShot_Edit_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.SkyBlue;
            this.panel1.Controls.Add(this.snapShotRichText);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 24);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(4);
            this.panel1.Size = new System.Drawing.Size(626, 414);
            this.panel1.TabIndex = 3;
            // 
            // SnapShot
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(626, 468);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.tableLayoutPanel_Controls);
            this.Controls.Add(this.menuStrip_SnapShot);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip_SnapShot;
            this.Name = "SnapShot";
            this.Text = "AntiTermPro Terminal SnapShot";
            this.Load += new System.EventHandler(this.SnapShotForm_Load);
            this.menuStrip_SnapShot.ResumeLayout(false);
            this.menuStrip_SnapShot.PerformLayout();
            this.tableLayoutPanel_Controls.ResumeLayout(false);
            this.tableLayoutPanel_Controls.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.MenuStrip menuStrip_SnapShot;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveSnapshotAsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveSelectedTextAsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copySelectedToolStripMenuItem;
        private System.Windows.Forms.RichTextBox snapShotRichText;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_Controls;
        private System.Windows.Forms.Button button_ZoomMinus;
        private System.Windows.Forms.Button button_ZoomPlus;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label_Status;
        private System.Windows.Forms.ToolTip toolTip_SnapShot;
        private System.Windows.Forms.CheckBox checkBox_SnapShot_Edit;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
    }
}
