/*
 * Builds one tab page of the bus view: a grid of ten bus rows, optional per-bus connect buttons,
 * and data columns whose headings arrive at run time, with a mode-specific control bar below.
 * NewASLCmdData queues command data from any thread, and ui_Update drains it, either installing
 * new headings or writing one row of values. SetDataAreaFromHeadings creates labels lazily, then
 * reuses or hides them when headings change; in this file they are never removed. The holding
 * table centres the data grid and control bar between 50% padding rows and columns.
 */
using System;
using System.Collections.Concurrent;
using System.Windows.Forms;
using System.Drawing;

namespace Main
{
	class BusGUI_Tab : System.Windows.Forms.TabPage, IF_UIUpdate
	{
		public enum CTRLMODE { NORMAL, MAX, MIN, RECORD, PLAYBACK, MENU, MULTIUNIT, MEDIA, ELSALIX_MODE, PRODUCTIONTEST, TESTTAB, RTC};
		public enum BUTTONMODE { NONE, MENU_CONNECT};
		private BusGUI_Tab.CTRLMODE ctrlMode;
		private BusGUI_Tab.BUTTONMODE buttonMode;

		private BusGUI_DataLabel[] headingLabels;
		private BusGUI_DataLabel[,] dataLabels;
		private int maxEntries;
		private ASLCmdHeadings aslCmdHeadings;

		private TableLayoutPanel tlpData;
		private TableLayoutPanel tlp_ctrlMode;
		private TableLayoutPanel tlpHolding;

		private const int DATA_START_COLUMN = 2;

		private BusGUI busGUI;
		private string tabName;

        public BusGUI_Tab(BusGUI busGUI, string tabName, int maxEntries, CTRLMODE ctrlMode) : this(busGUI, tabName, maxEntries, ctrlMode, BUTTONMODE.NONE) { }

		/// <summary>
		/// Column 0 of the data grid holds the bus numbers, column 1 holds the connect buttons when
		/// MENU_CONNECT is used, and data starts at DATA_START_COLUMN. busLabels and buttonLabels
		/// are filled here; their field initialisers run before this body, so the arrays already
		/// exist. The tab is added to the main form's bus tab control while layout is suspended.
		/// </summary>
		public BusGUI_Tab(BusGUI busGUI, string tabName, int maxEntries, CTRLMODE ctrlMode, BUTTONMODE buttonMode)
        {
            this.busGUI = busGUI;
            this.tabName = tabName;
            this.maxEntries = maxEntries;
            this.ctrlMode = ctrlMode;
			this.buttonMode = buttonMode;

			tlpData = BuildDataTable(tabName, maxEntries);
			tlp_ctrlMode = BuildCtrlMode(ctrlMode);
			tlpHolding = BuildHoldingTable(tlpData, tlp_ctrlMode);
			this.SuspendLayout();
			this.Location = new System.Drawing.Point(4, 24);
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(623, 197);
            this.TabIndex = 1;
            this.Text = tabName;
            this.UseVisualStyleBackColor = true;
            this.Dock = DockStyle.Fill;
            this.Controls.Add(tlpHolding);
            AntiTerm.MainForm.tabControl_bus.SuspendLayout();
            AntiTerm.MainForm.tabControl_bus.Controls.Add(this);

			// Setup heading table
			tlpData.SuspendLayout();

			BusGUI_DataLabel newLabel = new BusGUI_DataLabel(BusGUI_DataLabel.LabelType.HEADING, "Bus", tabName + "_ID_HDG", null);
			tlpData.Controls.Add(newLabel, 0, 0);
			// Bus numbers 1 to 10 go in rows 1 to 10, stored at index row - 1.
			for (int row = 1; row <= 10; row++)
			{
				newLabel = new BusGUI_DataLabel(BusGUI_DataLabel.LabelType.BUS, System.Convert.ToString(row), tabName + "_Bus_" + row.ToString(), null);
				tlpData.Controls.Add(newLabel, 0, row);
				busLabels[row - 1] = newLabel;
			}
            if (buttonMode == BUTTONMODE.MENU_CONNECT)
            {
                newLabel = new BusGUI_DataLabel(BusGUI_DataLabel.LabelType.HEADING, "Bus Menu", tabName + "_ID_MENU", null);
                tlpData.Controls.Add(newLabel, 1, 0);
                for (int row = 1; row <= 10; row++)
                {
                    BusGUI_ControlButton newButton = new BusGUI_ControlButton(BusGUI_ControlButton.ButtonType.Connect, this, System.Convert.ToString(row));
                    tlpData.Controls.Add(newButton, 1, row);
                    buttonLabels[row - 1] = newButton;
                }
            }


            tlpData.ResumeLayout(false);
            AntiTerm.MainForm.tabControl_bus.ResumeLayout(false);
            this.ResumeLayout(true);
        }

		public string GetTabName()
		{
			return tabName;
		}

        /// <summary>
        /// Indexed by bus address minus one; buttonLabels entries stay null unless MENU_CONNECT was
        /// chosen.
        /// </summary>
        private BusGUI_DataLabel[] busLabels = new BusGUI_DataLabel[10];
        private BusGUI_ControlButton[] buttonLabels = new BusGUI_ControlButton[10];

		private bool[] busActive = new bool[10];
		/// <summary>
		/// NewASLCmdData fills this queue, possibly off the UI thread, and ui_Update empties it.
		/// The concurrent queue lets both sides run without a lock.
		/// </summary>
		private ConcurrentQueue<ASLCmdData> aslCmdData_list = new ConcurrentQueue<ASLCmdData>();

		public void NewASLCmdData(ASLCmdData aslCmdData)
		{
			aslCmdData_list.Enqueue(aslCmdData);
			new InvokeLater(AntiTerm.MainForm, this);
		}

		/// <summary>
		/// Id of the heading set currently shown. Starting at 1000 means the first item installs
		/// its headings unless its id is also 1000.
		/// </summary>
		private int newHeadingsID = 1000;

		public void ui_Update()
		{
			// A pending product change is handled before any queued data.
			if (busGUI.productChanged)
			{
				busGUI.ui_ProductChange();
			}

			while (aslCmdData_list.TryDequeue(out ASLCmdData item))
			{
				// An item with a new headings id only rebuilds the columns; its values are not
				// written, so shown values come from later items with the same id.
				if (item.NewHeadingsID() != newHeadingsID)
				{
					newHeadingsID = item.NewHeadingsID();
					SetNewHeadings(item.GetHeadings());
					busGUI.SetIsCleared(false);
				}
				else
				{
					// Bus address 1 to 10 maps to rows 0 to 9, and any other address is dropped.
					// All maxEntries columns are written, including hidden labels left from a
					// larger heading set, and null entries are skipped.
					int row = item.GetBusAddress()-1;
					if (row >= 0 && row < 10)
					{
						tlpData.SuspendLayout();
						for (int col = 0; col < maxEntries; col++)
						{
							var str = item.Get(col);
							var label = dataLabels[row, col];
							if( label != null)
							{
								label.SetText(str);
							}
						}
						busLabels[row].SetBusActive(true);
                        if (buttonLabels[row] != null)
                        {
                            buttonLabels[row].SetBusActive(true);
                        }
						busGUI.SetIsCleared(false);
						tlpData.ResumeLayout(true);
					}
				}
			}
		}
		public void SetNewHeadings(ASLCmdHeadings aslCmdHeadings)
		{
			this.aslCmdHeadings = aslCmdHeadings;
			SetDataAreaFromHeadings(aslCmdHeadings);
		}

		/// <summary>
		/// Needs headings to have arrived first; before that, aslCmdHeadings is null.
		/// </summary>
		public int GetHeadingIndex(String name)
		{
			return aslCmdHeadings.GetIndex(name);
		}

		/// <summary>
		/// Returns the label's current text, or an empty string for an out-of-range row or a column
		/// with no label yet.
		/// </summary>
		public string GetTableData(int row, int col)
		{
			string value = "";
			if( row >= 0 && row < 10)
			{
				var label = dataLabels[row, col];
				if (label != null)
				{
					value = label.Text;
				}
			}
			return value;
		}

		/// <summary>
		/// Replaces the control bar in cell (1, 2) of the holding table with one for the new mode.
		/// Modes with no control bar, such as NORMAL, leave that cell empty. Unlike SetControlMode,
		/// this rebuilds the panel.
		/// </summary>
		public void SetCtrlMode(CTRLMODE ctrlMode)
		{
			if( this.ctrlMode == ctrlMode)
			{
				return;
			}
			tlpHolding.SuspendLayout();
			if (tlp_ctrlMode != null)
			{
				tlpHolding.Controls.Remove(tlp_ctrlMode);
			}
			tlp_ctrlMode = BuildCtrlMode(ctrlMode);
			if(tlp_ctrlMode != null)
			{
				tlpHolding.Controls.Add(tlp_ctrlMode, 1, 2);
			}
			tlpHolding.ResumeLayout(true);
			this.ctrlMode = ctrlMode;
		}

		private TableLayoutPanel BuildCtrlMode(CTRLMODE ctrlMode)
		{
			TableLayoutPanel tlp = null;
			switch (ctrlMode)
			{
				// MAX and MIN share one panel type, as do RECORD, PLAYBACK, MENU and MULTIUNIT;
				// each panel is given this tab.
				case CTRLMODE.MAX:
				case CTRLMODE.MIN:
					tlp = new BusGUI_Controls_LimitMaxMin(this);
					break;

				case CTRLMODE.RECORD:
				case CTRLMODE.PLAYBACK:
				case CTRLMODE.MENU:
				case CTRLMODE.MULTIUNIT:
					tlp = new BusGUI_Controls_ComRPMM(this);
					break;

				case CTRLMODE.MEDIA:
					tlp = new BusGUI_Controls_Media(this);
					break;
				case CTRLMODE.ELSALIX_MODE:
					tlp = new BusGUI_Controls_ElsaLixMode(this);
					break;
				case CTRLMODE.PRODUCTIONTEST:
					tlp = new BusGUI_Controls_ProductionTest(this);
					break;
				case CTRLMODE.TESTTAB:
					tlp = new BusGUI_Controls_TestTab(this);
					break;
				case CTRLMODE.RTC:
					tlp = new BusGUI_Controls_RTCTab(this);
					break;
			}

			return tlp;
		}

		/// <summary>
		/// A 3 by 4 grid whose outer columns and first and last rows take 50% each, which centres
		/// the auto-sized middle cells: data at (1, 1), control bar at (1, 2).
		/// </summary>
		private TableLayoutPanel BuildHoldingTable(TableLayoutPanel tlpData, TableLayoutPanel tlp_controlBar)
		{
			TableLayoutPanel tlpHolding = new TableLayoutPanel();
			this.SuspendLayout();
			tlpHolding.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
			tlpHolding.ColumnCount = 3;
			tlpHolding.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			tlpHolding.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			tlpHolding.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			tlpHolding.Controls.Add(tlpData, 1, 1);

			if (tlp_controlBar != null)
			{
				tlpHolding.Controls.Add(tlp_controlBar, 1, 2);
			}
			tlpHolding.Dock = System.Windows.Forms.DockStyle.Fill;
			tlpHolding.Location = new System.Drawing.Point(3, 3);
			tlpHolding.Name = "tableLayoutPanel_bus_version";
			tlpHolding.RowCount = 4;
			tlpHolding.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			tlpHolding.RowStyles.Add(new System.Windows.Forms.RowStyle());
			tlpHolding.RowStyles.Add(new System.Windows.Forms.RowStyle());
			tlpHolding.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			tlpHolding.TabIndex = 0;
			this.ResumeLayout(false);
			return tlpHolding;
		}

		private TableLayoutPanel BuildDataTable(string tabName, int maxEntries)
		{
			TableLayoutPanel tlpData = new TableLayoutPanel();
			headingLabels = new BusGUI_DataLabel[maxEntries];
			dataLabels = new BusGUI_DataLabel[10, maxEntries];

			tlpData.AutoSize = true;
			tlpData.ColumnCount = DATA_START_COLUMN + maxEntries;
			for (int i = 0; i > maxEntries; i++)
			{
				tlpData.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
				tlpData.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
			}

			tlpData.Location = new System.Drawing.Point(308, 39);
			tlpData.Name = "tableLayoutPanel_bus_" + tabName;
			// Row 0 holds the headings and auto-sizes; rows 1 to 10 are the ten buses at 20 pixels
			// each.
			tlpData.RowCount = 11;
			tlpData.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			tlpData.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
			tlpData.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
			tlpData.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
			tlpData.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
			tlpData.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
			tlpData.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
			tlpData.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
			tlpData.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
			tlpData.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
			tlpData.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
			tlpData.Size = new System.Drawing.Size(0, 200);
			tlpData.TabIndex = 0;
			return tlpData;
		}

		public BusGUI GetBusGUI()
		{
			return busGUI;
		}

		/// <summary>
		/// Shows min(heading count, maxEntries) columns. With maxEntries 8, a set of 10 headings
		/// fills columns 0 to 7 and drops the rest; a later set of 5 relabels columns 0 to 4 and
		/// hides 5 to 7. Existing labels are reused, and only missing ones are created.
		/// </summary>
		private void SetDataAreaFromHeadings(ASLCmdHeadings aslCmdHeadings)
		{
			tlpData.SuspendLayout();
			int numHeadigns = aslCmdHeadings.Size();
			if (numHeadigns > headingLabels.Length)
			{
				numHeadigns = headingLabels.Length;
			}
			for (int i = 0; i < numHeadigns; i++)
			{
				var tabName = GetTabName();
				BusGUI_DataLabel.LabelType labelType = BusGUI_DataLabel.LabelType.DATA;
				// A column named "Error Code" gets the ERR label type only when its labels are
				// first created; reused labels keep the type they were made with.
				if (aslCmdHeadings.GetName(i).Equals("Error Code"))
				{
					labelType = BusGUI_DataLabel.LabelType.ERR;
				}

				var headingName = aslCmdHeadings.GetName(i);
				var headingUnits = aslCmdHeadings.GetUnits(i);
				headingName = GetHeadingName(headingName);

				BusGUI_DataLabel label = headingLabels[i];
				if (label != null)
				{
					// modfiy existing label
					label.SetText(headingName);
					label.Show();
				}
				else
				{
					// create a new label
					label = new BusGUI_DataLabel(BusGUI_DataLabel.LabelType.HEADING, headingName, tabName + "_Bus_heading_" + i, null);
					headingLabels[i] = label;
					tlpData.Controls.Add(label, DATA_START_COLUMN + i, 0);
				}

				for(int j = 0; j < 10; j++)
				{
					label = dataLabels[j, i];
					if (label != null)
					{
						// modfiy existing label
						label.SetUnits(headingUnits);
						label.ForeColor = Color.Black;
						label.SetText("");
						label.Show();
					}
					else
					{
						// create a new label
						label = new BusGUI_DataLabel(labelType, "", tabName + "_Bus_data_" + j + "_" + i, headingUnits);
						dataLabels[j, i] = label;
						tlpData.Controls.Add(label, DATA_START_COLUMN + i, 1 + j);
					}
				}

			}

			for (int i = numHeadigns; i < headingLabels.Length; i++)
			{
				BusGUI_DataLabel label = headingLabels[i];
				if (label != null)
				{
					label.Hide();
				}
				for (int j = 0; j < 10; j++)
				{
					label = dataLabels[j, i];
					if (label != null)
					{
						label.Hide();
					}
				}
			}

			// Marks every bus inactive because the new columns hold no data yet; ui_Update marks a
			// bus active again when its row arrives.
			ClearBusColumn();
			tlpData.ResumeLayout(false);
		}

		/// <summary>
		/// Pads a few known headings with spaces, which widens their auto-sized columns; name must
		/// not be empty.
		/// </summary>
		private string GetHeadingName(string name)
		{
			var c = name[0];
			switch (c)
			{
				case 'C':
					if (name.Equals("Ch1"))
					{
						name = "         Ch1         ";
					}
					else if (name.Equals("Ch2"))
					{
						name = "         Ch2         ";
					}
					break;
				case 'D':
					if (name.Equals("Date and Time"))
					{
						name = "         Date and Time         ";
					}
					break;
				default:
					break;
			}
			return name;
		}

		public CTRLMODE GetCtrlMode()
		{
			return ctrlMode;
		}

		public TableLayoutPanel GetTableLayoutPanel()
		{
			return tlpData;
		}

		private void ClearBusColumn()
		{
			for (int i = 0; i < 10; i++)
			{
				busLabels[i].SetBusActive(false);
				busLabels[i].SetBGColor(BusGUI_DataLabel.BGColor.BusInactive);
			}
		}

		/// <summary>
		/// Only records the mode; unlike SetCtrlMode, it leaves the control bar as it is.
		/// </summary>
		public void SetControlMode(CTRLMODE newMode)
		{
			ctrlMode = newMode;
		}

		public override string ToString()
		{
			return GetTabName();
		}
	}
}
