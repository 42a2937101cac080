/*
 * Modal dialog that reads the current setup from a BusGUI_Tab and, for each detected bus address,
 * sends one "#TST" command built from the entered serial number, the product ID, the checked
 * features and the test options. The constructor resolves productID, creates the designer
 * controls, then fills three panels: serial number rows, feature check boxes and option check
 * boxes. Only then does it show itself modally, so the constructor returns only after the dialog
 * closes. Pressing Use checks every detected address for a positive serial number before anything
 * is sent, then builds and sends the commands in ascending bus address order. Closing drops the
 * check box arrays.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using System.Media;
using System.ComponentModel;

namespace Main
{
    /// <summary>
    /// Test Target Setup dialog.
    /// 
    /// This dialog creates the #TST ASLCMD arguments needed to setup production testing.
    /// One command is sent for each detected bus address.
    /// </summary>
    class TestTargetSetup : Form
    {
        private static Font normalFont = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        private static Font boldFont = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
        private static Padding stdPadding = new Padding(0, 0, 0, 0);
        private static Padding marginPadding = new Padding(1, 1, 1, 1);
        private static Color bannerBGYellow = Color.FromArgb(255, 255, 255, 0x80);
        private static Color bannerBGGreen = Color.LightGreen;

        /// <summary>
        /// Sizes busLabels and snTextBoxes and bounds every per-bus loop, so the caller's
        /// detectedUnits array must have at least this many entries or indexing throws.
        /// </summary>
        public const int MAX_BUS_UNITS = 10;
        /// <summary>
        /// Sizes optionsCheckBoxes, and BuildOptions stores one check box per comma-separated token
        /// into it.
        /// </summary>
        public const int MAX_OPTIONS = 16;

        /// <summary>
        /// The caller's array, where index i is bus address i+1; it decides row colour, which text
        /// boxes are enabled, autofill targets, validation and which addresses get a command.
        /// </summary>
        private bool[] detectedUnits = null;
        /// <summary>
        /// Resolved once in the constructor and never below 16; used for the title, the ASLFeatures
        /// lookups and every #TST argument.
        /// </summary>
        private int productID;
        private Label[] busLabels = new Label[MAX_BUS_UNITS];
        /// <summary>
        /// Indexed by bus address minus one; AutoFill, GetBusSN, the Use and Clear handlers all
        /// reach serial numbers only through this array.
        /// </summary>
        private TextBox[] snTextBoxes = new TextBox[MAX_BUS_UNITS];
        private BusGUI_Tab busGUI_Tab;
        private ASLFeatures aslFeatures = null;
        /// <summary>
        /// Sixteen slots filled from index 0 in display order; unused slots stay null, and that
        /// order fixes the order of letters in the feature string.
        /// </summary>
        private CheckBox[] featureCheckBoxes = null;
        /// <summary>
        /// Stays null when the tab has no test options, which GetSelectedOptionsAsCSVArg checks
        /// for.
        /// </summary>
        private CheckBox[] optionsCheckBoxes = null;

        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private GroupBox groupBox1;
        private TableLayoutPanel tableLayoutPanel3;
        private RoundedButton button_targetgui_cancel;
        private RoundedButton button_targetgui_use;
        private TableLayoutPanel tableLayoutPanel2;
        private TableLayoutPanel tableLayoutPanel6_tagetgui_features;
        private Label label1;
        private Label label14;
        private CheckBox checkBox_targetgui_autofill;
        private RoundedButton button_targetgui_clear;
        private Label label2;
        private TableLayoutPanel tableLayoutPanel_targetgui_options;
        private Label label13;
        public Label label_targetgui_title;
        public TableLayoutPanel tableLayoutPanel_targetgui_sn;
        private Label label3;
        private Label label_targetgui_message;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="detectedUnits">One entry per bus address, true where a unit was detected. The constant TestTargetSetup.MAX_BUS_UNITS is the count of items used in this method.</param>
        /// <param name="busGUI_Tab">The GUI tab holding the current setup data.</param>
        public TestTargetSetup(bool[] detectedUnits, BusGUI_Tab busGUI_Tab)
        {
            // Both fields must be set before GetProductID, which reads busGUI_Tab.
            this.detectedUnits = detectedUnits;
            this.busGUI_Tab = busGUI_Tab;
            
            this.productID = GetProductID();

            // Creates the panels that the Build methods add controls to, so it must run before
            // them.
            InitializeComponent();
            // set up the defaults first
            BuildBusSn(detectedUnits);

            // Set up the aslFeatures default features list to pick & choose those we support
            aslFeatures = new ASLFeatures(productID);
            // Constructs ASLFeatures with productID, so productID must already be resolved at this
            // point.
            BuildFeatures(aslFeatures, ASLFeatures.FEATURES_MASK_ALL_NODEBUG);
            
            BuildOptions();

            label_targetgui_title.Text = "Test Target: " + ASLConfig.ProductIDToString(productID);

            // now we're all set, show the dialog
            this.ShowDialog();
        }
        

        /// <summary>
        /// Shared paint handler for the Use and Cancel buttons, passed straight to the common
        /// GUISupport routine.
        /// </summary>
        private void Button_Paint(object sender, PaintEventArgs e)
        {
            GUISupport.Button_Paint(sender, e);
        }

        /// <summary>
        /// Reads the "Target Product" column of table row 0 and falls back to 23 when that heading
        /// is missing. Any value under 16 is raised to 16, so a parsed value of 5 gives 16, while a
        /// missing heading gives 23.
        /// </summary>
        private int GetProductID()
        {
            int productID = 23;
            int index = busGUI_Tab.GetHeadingIndex("Target Product");
            if (index >= 0)
            {
                productID = ASLConfig.GetProductIDFromString(busGUI_Tab.GetTableData(0, index));
            }

            // no generic default options, so make it the default product
            if (productID < 16)
            {
                productID = 16;
            }
            return productID;
        }

        /// <summary>
        /// Build the bus serial number area.
        /// </summary>
        /// <param name="detectedUnits"></param>
        private void BuildBusSn(bool[] detectedUnits)
        {
            // Row 0 holds the header labels and rows 11 and 12 hold the autofill check box and
            // Clear button, so bus address n goes in row n: its label in column 0 and its text box
            // in column 1.
            TableLayoutPanel table = this.tableLayoutPanel_targetgui_sn;

            // Column Key Definitions
            int biasIndex = busGUI_Tab.GetHeadingIndex("Target S/N");

            for (int i = 0; i < TestTargetSetup.MAX_BUS_UNITS; i++)
            {
                Color color = Color.LightGray;

                // Detected units get a green label and an enabled text box; the others stay grey
                // and disabled.
                if (detectedUnits[i] == true)
                {
                    color = Color.LightGreen;
                }

                Label label = new Label();
                label.BackColor = color;
                label.Font = normalFont;
                label.TextAlign = ContentAlignment.MiddleCenter;
                label.AutoSize = true;
                label.Padding = stdPadding;
                label.Margin = marginPadding;
                label.Dock = DockStyle.Fill;
                label.Text = Convert.ToString(i + 1);
                
                busLabels[i] = label;
                table.Controls.Add(label, 0, i + 1);

                TextBox textBox = new TextBox();
                // The bus address is stored as text in Name so that AutoFill can parse it back
                // into a row number.
                textBox.Name = Convert.ToString(i + 1);
                textBox.Dock = DockStyle.Fill;
                textBox.AutoSize = false;
                textBox.Font = normalFont;
                textBox.Multiline = false;
                textBox.Padding = stdPadding;
                textBox.Margin = marginPadding;
                textBox.Enabled = detectedUnits[i];
                textBox.Size = new Size(30, 20);
                textBox.TabIndex = 20 + i;
                // Leaving a serial number box runs autofill from that box and clears any warning
                // message.
                textBox.Leave += (sender, e) => { AutoFill((TextBox)sender); SetMessage(null); };
                textBox.KeyDown += (sender, e) =>
                {
                    // Return does the same as leaving the box, and the key press is consumed so it
                    // goes no further.
                    if (e.KeyCode == Keys.Return)
                    {
                        AutoFill((TextBox)sender); SetMessage(null);
                        e.Handled = true; e.SuppressKeyPress = true;
                    }
                };

                if (biasIndex >= 0)
                {
                    // Prefills the box from row i of the "Target S/N" column when that heading
                    // exists.
                    textBox.Text = busGUI_Tab.GetTableData(i, biasIndex);
                }
                snTextBoxes[i] = textBox;
                table.Controls.Add(textBox, 1, i + 1);
            }

        }

        /// <summary>
        /// Build a set of check boxes for available and current features.
        /// </summary>
        /// <param name="aslFeatures"></param>
        /// <param name="mask"></param>
        private void BuildFeatures(ASLFeatures aslFeatures, int mask)
        {
            // Parses the current "Features" value from table row 0 into a bit value, then adds one
            // check box per feature name that the mask allows, checked when its bit is set in that
            // value.
            this.featureCheckBoxes = new CheckBox[16];

            string currentFeatures = "";
            int index = busGUI_Tab.GetHeadingIndex("Features");
            if (index >= 0)
            {
                currentFeatures = busGUI_Tab.GetTableData(0, index);
            }
            ASLFeatures features = new ASLFeatures(productID);
            // With no "Features" heading the string is empty, and whatever GetFeaturesFromString
            // returns for an empty string decides which boxes start checked.
            int currentFeaturesValue = features.GetFeaturesFromString(currentFeatures, 0xFFFF);

            TableLayoutPanel table = this.tableLayoutPanel6_tagetgui_features;
            Padding padding = new Padding(1, 3, 1, 2);

            // Starts at 1 because row 0 holds the "Target Features" header, so the array slot is
            // row - 1.
            int row = 1;

            // Feature 'O' is listed first
            string name = aslFeatures.GetNameFromCode('O', mask);
            if (name != null)
            {
                bool featureIsOn = (aslFeatures.GetFeatureFromCode('O', mask) & currentFeaturesValue) != 0;
                CheckBox checkBox = new CheckBox();
                checkBox.Text = "Option 'O': " + name;
                // Name holds the single feature letter, which GetSelectedFeaturesAsString later
                // concatenates.
                checkBox.Name = "O";
                checkBox.AutoSize = true;
                checkBox.Padding = stdPadding;
                checkBox.Margin = padding;
                checkBox.Checked = featureIsOn;
                checkBox.TabIndex = 50 + row;
                checkBox.CheckedChanged += new EventHandler(FeatureChanged);
                table.Controls.Add(checkBox, 0, row);
                featureCheckBoxes[row - 1] = checkBox;
                row++;
            }

            // Add the remaining features in order, 'A' through 'Z', then '!'
            char ch = 'A';
            // Walks 'A' to 'Z', skipping 'O' because it was already added, then jumps from 'Z' to
            // '!' and stops after handling '!'.
            while (true)
            {
                if (ch != 'O')
                {
                    name = aslFeatures.GetNameFromCode(ch, mask);
                    if (name != null)
                    {
                        bool featureIsOn = (aslFeatures.GetFeatureFromCode(ch, mask) & currentFeaturesValue) != 0;
                        CheckBox checkBox = new CheckBox();
                        checkBox.Text = "Option '" + ch + "': " + name;
                        checkBox.Name = Convert.ToString(ch);
                        checkBox.AutoSize = true;
                        checkBox.Padding = stdPadding;
                        checkBox.Margin = padding;
                        checkBox.Checked = featureIsOn;
                        checkBox.TabIndex = 50 + row;
                        checkBox.CheckedChanged += new EventHandler(FeatureChanged);
                        table.Controls.Add(checkBox, 0, row);
                        featureCheckBoxes[row - 1] = checkBox;
                        row++;
                    }
                }
                if (ch == '!') break;
                if (ch == 'Z') ch = '!'; else ch++;
            }
        }

        private void FeatureChanged(object sender, EventArgs ch)
        {
            SetMessage(null);
        }

        /// <summary>
        /// Build a set of check boxes for available test options.
        /// </summary>
        private void BuildOptions()
        {
            // Parses "Production Test Options" from table row 0 as a comma list of name=state
            // tokens and adds one check box per token. Only the first character after '=' counts,
            // and only 'Y' or 'y' checks the box. For example, "A=Y,B=n,C" gives A checked, B
            // unchecked and C unchecked. A token that starts with '=' keeps the whole token as its
            // name. An empty value adds nothing and leaves optionsCheckBoxes null.
            string options = "";
            int index = busGUI_Tab.GetHeadingIndex("Production Test Options");
            if (index >= 0)
            {
                options = busGUI_Tab.GetTableData(0, index);
            }
            if (options.Length > 0)
            {
                TableLayoutPanel table = this.tableLayoutPanel_targetgui_options;
                this.optionsCheckBoxes = new CheckBox[MAX_OPTIONS];
                Padding padding = new Padding(1, 3, 1, 2);
                int row = 1;
                string[] optionTokens = options.Split(',');
                foreach (string option in optionTokens)
                {
                    string name = option;
                    bool enabled = false;

                    int equalPos = option.IndexOf('=');
                    if (equalPos > 0)
                    {
                        name = option.Substring(0, equalPos);
                        if (option.Length > equalPos + 1)
                        {
                            char state = option[equalPos + 1];
                            enabled = state == 'Y' || state == 'y';
                        }
                    }

                    CheckBox checkBox = new CheckBox();
                    checkBox.Text = "Check " + name;
                    // The option name is kept in Name so that GetSelectedOptionsAsCSVArg can write
                    // it back as name=Y or name=N.
                    checkBox.Name = name;
                    checkBox.Checked = enabled;
                    checkBox.AutoSize = true;
                    checkBox.Padding = stdPadding;
                    checkBox.Margin = marginPadding;
                    checkBox.TabIndex = 100 + row;
                    checkBox.CheckedChanged += (sender, e) => { SetMessage(null); };

                    table.Controls.Add(checkBox, 0, row);

                    optionsCheckBoxes[row - 1] = checkBox;

                    row++;
                }
            }
        }


        
        /// <summary>
        /// Null clears the message; edits and check box changes call it with null so that an old
        /// validation warning disappears.
        /// </summary>
        private void SetMessage(string text)
        {
            if (text == null)
            {
                text = "";
            }
            label_targetgui_message.Text = text;
        }

        private bool IsAutoFill()
        {
            return checkBox_targetgui_autofill.Checked;
        }

        /// <summary>
        /// Does nothing unless "Autofill Numbers" is checked. It parses the bus address from the
        /// box's Name and the serial number from its text, then steps through later addresses,
        /// adding one to the serial number at every step, including undetected addresses. Each
        /// empty box of a detected unit is filled, and the walk stops at the first detected box
        /// that already holds text. Example with units 1, 2 and 4 detected and 100 entered at bus
        /// 1: bus 2 gets 101, bus 3 is skipped while the count moves to 102, and bus 4 gets 103.
        /// </summary>
        private void AutoFill(TextBox textBox)
        {
            if (checkBox_targetgui_autofill.Checked == false)
            {
                return;
            }
            try
            {
                int row = int.Parse(textBox.Name);
                int sn = int.Parse(textBox.Text);
                // Zero, a negative value, or text that does not parse (which throws and is caught
                // below) leaves every other box untouched.
                if (sn > 0)
                {
                    while (row < TestTargetSetup.MAX_BUS_UNITS)
                    {
                        sn++; row++;
                        if (detectedUnits[row - 1])
                        {
                            textBox = snTextBoxes[row - 1];
                            if (textBox.Text.Length > 0)
                            {
                                /* user already entered something, don't stomp it */
                                break;
                            }
                            textBox.Text = Convert.ToString(sn);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // just ignore the request
            }
        }

        /// <summary>
        /// Gets the value of the serial number text box as an integer.  Zero (0) is reported if invalid entry
        /// or bus address is out of valid range.
        /// </summary>
        /// <param name="busAddress">Bus Address 1-10</param>
        /// <returns>the serial number else 0</returns>
        private int GetBusSN(int busAddress)
        {
            int sn = 0;
            if (busAddress > 0)
            {
                try
                {
                    sn = int.Parse(snTextBoxes[busAddress - 1].Text);
                }
                catch (Exception e)
                {
                    // just ignore invalid entry
                }
            }
            return sn;
        }

        /// <summary>
        /// Releases the references to the feature and option check boxes; runs from FormClosing.
        /// </summary>
        private void Cleanup()
        {
            if (featureCheckBoxes != null)
            {
                for (int i = 0; i < featureCheckBoxes.Length; i++)
                {
                    featureCheckBoxes[i] = null;
                }
            }
            featureCheckBoxes = null;

            if (optionsCheckBoxes != null)
            {
                for (int i = 0; i < optionsCheckBoxes.Length; i++)
                {
                    optionsCheckBoxes[i] = null;
                }
            }
            optionsCheckBoxes = null;
        }

        /// <summary>
        /// Closes without sending any command.
        /// </summary>
        private void button_targetgui_cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Validates every detected address before sending anything, so either all detected units
        /// get a command or none do.
        /// </summary>
        private void button_targetgui_use_Click(object sender, EventArgs e)
        {
            // Make sure they've entered an ID for each requested cab
            for (var i = 0; i < snTextBoxes.Length; i++ )
            {
                // The first detected address without a positive serial number shows a message,
                // plays the exclamation sound and returns, which keeps the dialog open for
                // correction.
                if (detectedUnits[i] && GetBusSN(i + 1) <= 0)
                {
                    SetMessage("No valid serial number entered for Bus Address " + (i + 1));
                    System.Media.SystemSounds.Exclamation.Play();
                    return;
                }
            }

            // Sends one command per detected unit, in ascending bus address order.
            for (int busAddress = 1; busAddress <= TestTargetSetup.MAX_BUS_UNITS; busAddress++)
            {
                if (detectedUnits[busAddress-1])
                {
                    string args = BuildTSTArgs(busAddress);
                    SendASLCMDMsg(args);
                }
            }

            this.Close();
        }

        private void checkBox_targetgui_autofill_CheckedChanged(object sender, EventArgs e)
        {
            SetMessage(null);
        }


        /// <summary>
        /// Empties every box, including disabled ones; setting Text does not raise Leave, so no
        /// autofill runs.
        /// </summary>
        private void button_targetgui_clear_Click(object sender, EventArgs e)
        {
            for (var i = 0; i < snTextBoxes.Length; i++)
            {
                TextBox textBox = snTextBoxes[i];
                textBox.Text = "";
            }
            SetMessage(null);
        }


        private void TestTargetSetup_FormClosing(object sender, FormClosingEventArgs e)
        {
            Cleanup();
        }


        /// <summary>
        /// Concatenates the letters of checked features in display order; for example, 'O' and 'B'
        /// checked give "OB", and nothing checked gives an empty string.
        /// </summary>
        private string GetSelectedFeaturesAsString()
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < featureCheckBoxes.Length; i++)
            {
                var checkBox = featureCheckBoxes[i];
                if (checkBox != null && checkBox.Checked)
                {
                    sb.Append(checkBox.Name);
                }
            }
            
            return sb.ToString();
        }

        /// <summary>
        /// Produces a double-quoted, comma-separated list such as "A=Y,B=N". When there are no
        /// options, the result is just two quote characters.
        /// </summary>
        private string GetSelectedOptionsAsCSVArg()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append('"');
            if (optionsCheckBoxes != null)
            {
                for (int i = 0; i < optionsCheckBoxes.Length; i++)
                {
                    var checkBox = optionsCheckBoxes[i];
                    if (checkBox != null)
                    {
                        // After the opening quote the length is 1, so a comma is added only before
                        // the second and later entries.
                        if (sb.Length > 1)
                        {
                            sb.Append(',');
                        }
                        sb.Append(checkBox.Name);
                        sb.Append('=');
                        sb.Append(checkBox.Checked ? 'Y' : 'N');
                    }
                }
            }
            sb.Append('"');
            return sb.ToString();
        }

        /// <summary>
        /// Builds
        /// "#TST,&lt;bus&gt;,&lt;productID&gt;,&lt;serial&gt;,&lt;features&gt;,&lt;options&gt;";
        /// for example, bus 3, product 16, serial 1042 with features "OB" and option A checked
        /// gives #TST,3,16,1042,OB,"A=Y". An empty feature string leaves two commas side by side.
        /// </summary>
        private string BuildTSTArgs(int busAddress)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("#TST");
            sb.Append(',');
            sb.Append(busAddress);
            sb.Append(',');
            sb.Append(productID);
            sb.Append(',');
            sb.Append(GetBusSN(busAddress));
            sb.Append(',');
            sb.Append(GetSelectedFeaturesAsString());
            sb.Append(',');
            sb.Append(GetSelectedOptionsAsCSVArg());
            return sb.ToString();
        }

        /// <summary>
        /// Sets up ASLCmdMsg and sends it to AntiTerm.
        /// </summary>
        /// <param name="msg"></param>
        private void SendASLCMDMsg(string msg)
        {
            ASLCmdMsg msgObj = new ASLCmdMsg(msg, true, 0, 100L);

            // When TermTx is null the null-conditional call skips the send without raising an
            // error.
            AntiTerm.TermTx?.WriteASLCMD(msgObj);
        }

        /// <summary>
        /// Returns focus to the main window once the dialog has closed.
        /// </summary>
        private void TestTargetSetup_FormClosed(object sender, FormClosedEventArgs e)
        {
            AntiTerm.MainForm.BringToFront();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer components only during explicit disposal, then lets the base
            // Form release its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TestTargetSetup));
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.groupBox1 = new GroupBox();
            this.tableLayoutPanel3 = new TableLayoutPanel();
            this.button_targetgui_use = new RoundedButton();
            this.label3 = new Label();
            this.button_targetgui_cancel = new RoundedButton();
            this.label_targetgui_message = new Label();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.tableLayoutPanel6_tagetgui_features = new TableLayoutPanel();
            this.label1 = new Label();
            this.tableLayoutPanel_targetgui_sn = new TableLayoutPanel();
            this.label14 = new Label();
            this.checkBox_targetgui_autofill = new CheckBox();
            this.button_targetgui_clear = new RoundedButton();
            this.label2 = new Label();
            this.tableLayoutPanel_targetgui_options = new TableLayoutPanel();
            this.label13 = new Label();
            this.label_targetgui_title = new Label();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel6_tagetgui_features.SuspendLayout();
            this.tableLayoutPanel_targetgui_sn.SuspendLayout();
            this.tableLayoutPanel_targetgui_options.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = Color.LightSkyBlue;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Controls.Add(this.groupBox1, 1, 1);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(742, 501);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = SystemColors.Control;
            this.groupBox1.Controls.Add(this.tableLayoutPanel3);
            this.groupBox1.Controls.Add(this.tableLayoutPanel2);
            this.groupBox1.Controls.Add(this.label_targetgui_title);
            this.groupBox1.Dock = DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(23, 23);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(696, 455);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Target Setup";
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.AutoSize = true;
            this.tableLayoutPanel3.BackColor = Color.FromArgb(0xFF, 0xE6, 0xE6, 0xE6);
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel3.Controls.Add(this.button_targetgui_use, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.label3, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.button_targetgui_cancel, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.label_targetgui_message, 1, 0);
            this.tableLayoutPanel3.Dock = DockStyle.Bottom;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(3, 390);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 2;
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel3.Size = new System.Drawing.Size(690, 62);
            this.tableLayoutPanel3.TabIndex = 3;
            // 
            // button_targetgui_use
            // 
            this.button_targetgui_use.Anchor = AnchorStyles.Left;
            this.button_targetgui_use.Font = new System.Drawing.Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.button_targetgui_use.Location = new System.Drawing.Point(4, 29);
            this.button_targetgui_use.Margin = new Padding(4, 4, 3, 3);
            this.button_targetgui_use.Name = "button_targetgui_use";
            this.button_targetgui_use.Padding = new Padding(0, 1, 0, 0);
            this.button_targetgui_use.Size = new System.Drawing.Size(87, 30);
            this.button_targetgui_use.TabIndex = 150;
            this.button_targetgui_use.Text = "Use";
            this.button_targetgui_use.UseVisualStyleBackColor = true;
            this.button_targetgui_use.Click += new EventHandler(this.button_targetgui_use_Click);
            this.button_targetgui_use.Paint += new PaintEventHandler(this.Button_Paint);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = Color.LightGreen;
            this.label3.Dock = DockStyle.Fill;
            this.label3.Font = new System.Drawing.Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(6, 6);
            this.label3.Margin = new Padding(6, 6, 2, 0);
            this.label3.Name = "label3";
            this.label3.Padding = new Padding(2);
            this.label3.Size = new System.Drawing.Size(86, 19);
            this.label3.TabIndex = 1;
            this.label3.Text = "Message:";
            this.label3.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // button_targetgui_cancel
            // 
            this.button_targetgui_cancel.Anchor = AnchorStyles.Right;
            this.button_targetgui_cancel.Font = new System.Drawing.Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.button_targetgui_cancel.Location = new System.Drawing.Point(597, 29);
            this.button_targetgui_cancel.Margin = new Padding(1, 4, 6, 3);
            this.button_targetgui_cancel.Name = "button_targetgui_cancel";
            this.button_targetgui_cancel.Padding = new Padding(0, 1, 0, 0);
            this.button_targetgui_cancel.Size = new System.Drawing.Size(87, 30);
            this.button_targetgui_cancel.TabIndex = 151;
            this.button_targetgui_cancel.Text = "Cancel";
            this.button_targetgui_cancel.UseVisualStyleBackColor = true;
            this.button_targetgui_cancel.Click += new EventHandler(this.button_targetgui_cancel_Click);
            this.button_targetgui_cancel.Paint += new PaintEventHandler(this.Button_Paint);
            // 
            // label_targetgui_message
            // 
            this.label_targetgui_message.AutoSize = true;
            this.label_targetgui_message.BackColor = Color.LightGreen;
            this.label_targetgui_message.Dock = DockStyle.Fill;
            this.label_targetgui_message.Font = new System.Drawing.Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label_targetgui_message.Location = new System.Drawing.Point(95, 6);
            this.label_targetgui_message.Margin = new Padding(1, 6, 6, 0);
            this.label_targetgui_message.Name = "label_targetgui_message";
            this.label_targetgui_message.Padding = new Padding(2);
            this.label_targetgui_message.Size = new System.Drawing.Size(589, 19);
            this.label_targetgui_message.TabIndex = 2;
            this.label_targetgui_message.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.BackColor = Color.White;
            this.tableLayoutPanel2.ColumnCount = 3;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel6_tagetgui_features, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel_targetgui_sn, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel_targetgui_options, 1, 0);
            this.tableLayoutPanel2.Dock = DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 46);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(690, 406);
            this.tableLayoutPanel2.TabIndex = 2;
            // 
            // tableLayoutPanel6_tagetgui_features
            // 
            this.tableLayoutPanel6_tagetgui_features.Anchor = AnchorStyles.Top;
            this.tableLayoutPanel6_tagetgui_features.AutoSize = true;
            this.tableLayoutPanel6_tagetgui_features.BackColor = Color.FromArgb(0xFF, 0xE6, 0xE6, 0xE6);
            this.tableLayoutPanel6_tagetgui_features.ColumnCount = 1;
            this.tableLayoutPanel6_tagetgui_features.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel6_tagetgui_features.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel6_tagetgui_features.Location = new System.Drawing.Point(308, 12);
            this.tableLayoutPanel6_tagetgui_features.Margin = new Padding(12);
            this.tableLayoutPanel6_tagetgui_features.Name = "tableLayoutPanel6_tagetgui_features";
            this.tableLayoutPanel6_tagetgui_features.Padding = new Padding(5);
            this.tableLayoutPanel6_tagetgui_features.RowCount = 17;
            this.tableLayoutPanel6_tagetgui_features.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel6_tagetgui_features.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel6_tagetgui_features.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel6_tagetgui_features.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel6_tagetgui_features.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel6_tagetgui_features.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel6_tagetgui_features.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel6_tagetgui_features.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel6_tagetgui_features.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel6_tagetgui_features.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel6_tagetgui_features.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel6_tagetgui_features.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel6_tagetgui_features.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel6_tagetgui_features.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel6_tagetgui_features.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel6_tagetgui_features.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel6_tagetgui_features.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel6_tagetgui_features.Size = new System.Drawing.Size(112, 29);
            this.tableLayoutPanel6_tagetgui_features.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.LightSkyBlue;
            this.label1.Dock = DockStyle.Fill;
            this.label1.Font = new System.Drawing.Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(6, 6);
            this.label1.Margin = new Padding(1);
            this.label1.Name = "label1";
            this.label1.Padding = new Padding(2, 1, 2, 1);
            this.label1.Size = new System.Drawing.Size(100, 17);
            this.label1.TabIndex = 28;
            this.label1.Text = "Target Features";
            this.label1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // tableLayoutPanel_targetgui_sn
            // 
            this.tableLayoutPanel_targetgui_sn.AutoSize = true;
            this.tableLayoutPanel_targetgui_sn.BackColor = Color.FromArgb(0xFF, 0xE6, 0xE6, 0xE6);
            this.tableLayoutPanel_targetgui_sn.ColumnCount = 2;
            this.tableLayoutPanel_targetgui_sn.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel_targetgui_sn.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel_targetgui_sn.Controls.Add(this.label14, 0, 0);
            this.tableLayoutPanel_targetgui_sn.Controls.Add(this.checkBox_targetgui_autofill, 0, 11);
            this.tableLayoutPanel_targetgui_sn.Controls.Add(this.button_targetgui_clear, 0, 12);
            this.tableLayoutPanel_targetgui_sn.Controls.Add(this.label2, 1, 0);
            this.tableLayoutPanel_targetgui_sn.Location = new System.Drawing.Point(12, 12);
            this.tableLayoutPanel_targetgui_sn.Margin = new Padding(12);
            this.tableLayoutPanel_targetgui_sn.Name = "tableLayoutPanel_targetgui_sn";
            this.tableLayoutPanel_targetgui_sn.Padding = new Padding(5);
            this.tableLayoutPanel_targetgui_sn.RowCount = 13;
            this.tableLayoutPanel_targetgui_sn.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel_targetgui_sn.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel_targetgui_sn.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel_targetgui_sn.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel_targetgui_sn.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel_targetgui_sn.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel_targetgui_sn.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel_targetgui_sn.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel_targetgui_sn.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel_targetgui_sn.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel_targetgui_sn.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel_targetgui_sn.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel_targetgui_sn.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel_targetgui_sn.Size = new System.Drawing.Size(133, 88);
            this.tableLayoutPanel_targetgui_sn.TabIndex = 0;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.BackColor = Color.LightSkyBlue;
            this.label14.Dock = DockStyle.Fill;
            this.label14.Font = new System.Drawing.Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new System.Drawing.Point(6, 6);
            this.label14.Margin = new Padding(1);
            this.label14.Name = "label14";
            this.label14.Padding = new Padding(2, 1, 2, 1);
            this.label14.Size = new System.Drawing.Size(33, 17);
            this.label14.TabIndex = 28;
            this.label14.Text = "Bus";
            this.label14.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // checkBox_targetgui_autofill
            // 
            this.checkBox_targetgui_autofill.AutoSize = true;
            this.checkBox_targetgui_autofill.BackColor = Color.FromArgb(0xFF, 0xEB, 0xEB, 0xEB);
            this.checkBox_targetgui_autofill.Checked = true;
            this.checkBox_targetgui_autofill.CheckState = CheckState.Checked;
            this.tableLayoutPanel_targetgui_sn.SetColumnSpan(this.checkBox_targetgui_autofill, 2);
            this.checkBox_targetgui_autofill.Font = new System.Drawing.Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.checkBox_targetgui_autofill.Location = new System.Drawing.Point(8, 30);
            this.checkBox_targetgui_autofill.Margin = new Padding(3, 6, 3, 3);
            this.checkBox_targetgui_autofill.Name = "checkBox_targetgui_autofill";
            this.checkBox_targetgui_autofill.Size = new System.Drawing.Size(117, 19);
            this.checkBox_targetgui_autofill.TabIndex = 8;
            this.checkBox_targetgui_autofill.Text = "Autofill Numbers";
            this.checkBox_targetgui_autofill.UseVisualStyleBackColor = false;
            this.checkBox_targetgui_autofill.CheckedChanged += new EventHandler(this.checkBox_targetgui_autofill_CheckedChanged);
            // 
            // button_targetgui_clear
            // 
            this.button_targetgui_clear.AutoSize = true;
            this.tableLayoutPanel_targetgui_sn.SetColumnSpan(this.button_targetgui_clear, 2);
            this.button_targetgui_clear.Dock = DockStyle.Fill;
            this.button_targetgui_clear.Font = new System.Drawing.Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.button_targetgui_clear.Location = new System.Drawing.Point(8, 55);
            this.button_targetgui_clear.Name = "button_targetgui_clear";
            this.button_targetgui_clear.Size = new System.Drawing.Size(117, 25);
            this.button_targetgui_clear.TabIndex = 9;
            this.button_targetgui_clear.Text = "Clear";
            this.button_targetgui_clear.UseVisualStyleBackColor = true;
            this.button_targetgui_clear.Click += new EventHandler(this.button_targetgui_clear_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = Color.LightSkyBlue;
            this.label2.Dock = DockStyle.Fill;
            this.label2.Font = new System.Drawing.Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(41, 6);
            this.label2.Margin = new Padding(1);
            this.label2.Name = "label2";
            this.label2.Padding = new Padding(2, 1, 2, 1);
            this.label2.Size = new System.Drawing.Size(86, 17);
            this.label2.TabIndex = 28;
            this.label2.Text = "UUT S/N";
            this.label2.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // tableLayoutPanel_targetgui_options
            // 
            this.tableLayoutPanel_targetgui_options.Anchor = AnchorStyles.Top;
            this.tableLayoutPanel_targetgui_options.AutoSize = true;
            this.tableLayoutPanel_targetgui_options.BackColor = Color.FromArgb(0xFF, 0xE6, 0xE6, 0xE6);
            this.tableLayoutPanel_targetgui_options.ColumnCount = 1;
            this.tableLayoutPanel_targetgui_options.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel_targetgui_options.Controls.Add(this.label13, 0, 0);
            this.tableLayoutPanel_targetgui_options.Location = new System.Drawing.Point(584, 12);
            this.tableLayoutPanel_targetgui_options.Margin = new Padding(12);
            this.tableLayoutPanel_targetgui_options.Name = "tableLayoutPanel_targetgui_options";
            this.tableLayoutPanel_targetgui_options.Padding = new Padding(5);
            this.tableLayoutPanel_targetgui_options.RowCount = 11;
            this.tableLayoutPanel_targetgui_options.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel_targetgui_options.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel_targetgui_options.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel_targetgui_options.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel_targetgui_options.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel_targetgui_options.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel_targetgui_options.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel_targetgui_options.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel_targetgui_options.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel_targetgui_options.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel_targetgui_options.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel_targetgui_options.Size = new System.Drawing.Size(94, 29);
            this.tableLayoutPanel_targetgui_options.TabIndex = 1;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.BackColor = Color.LightSkyBlue;
            this.label13.Dock = DockStyle.Fill;
            this.label13.Font = new System.Drawing.Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label13.Location = new System.Drawing.Point(6, 6);
            this.label13.Margin = new Padding(1);
            this.label13.Name = "label13";
            this.label13.Padding = new Padding(2, 1, 2, 1);
            this.label13.Size = new System.Drawing.Size(82, 17);
            this.label13.TabIndex = 28;
            this.label13.Text = "Test Options";
            this.label13.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label_targetgui_title
            // 
            this.label_targetgui_title.BackColor = Color.LightGreen;
            this.label_targetgui_title.BorderStyle = BorderStyle.FixedSingle;
            this.label_targetgui_title.Dock = DockStyle.Top;
            this.label_targetgui_title.Font = new System.Drawing.Font("Arial", 13F);
            this.label_targetgui_title.Location = new System.Drawing.Point(3, 17);
            this.label_targetgui_title.Margin = new Padding(3);
            this.label_targetgui_title.Name = "label_targetgui_title";
            this.label_targetgui_title.Size = new System.Drawing.Size(690, 29);
            this.label_targetgui_title.TabIndex = 1;
            this.label_targetgui_title.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // TestTargetSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(742, 501);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Font = new System.Drawing.Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "TestTargetSetup";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Production Test Target Setup";
            this.FormClosing += new FormClosingEventHandler(this.TestTargetSetup_FormClosing);
            this.FormClosed += new FormClosedEventHandler(this.TestTargetSetup_FormClosed);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableLayoutPanel6_tagetgui_features.ResumeLayout(false);
            this.tableLayoutPanel6_tagetgui_features.PerformLayout();
            this.tableLayoutPanel_targetgui_sn.ResumeLayout(false);
            this.tableLayoutPanel_targetgui_sn.PerformLayout();
            this.tableLayoutPanel_targetgui_options.ResumeLayout(false);
            this.tableLayoutPanel_targetgui_options.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

    }
}
