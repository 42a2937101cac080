/*
 * A tab page that shows one grid of live bus data: a row for each bus address 1 to 10, an optional
 * connect-button column, and one column per data field whose headings arrive at run time. The
 * constructor builds the data grid and centres it in a holding table above an optional control bar
 * chosen by CTRLMODE. It then adds the page to the main form's tab control. Records reach the tab
 * through NewASLCmdData, which queues them under a lock; ui_Update later drains that queue,
 * rebuilding the columns when a record carries a different headings ID and otherwise writing the
 * record's values into its bus row.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using static Main.BusGUI_Controls_ElsaLixMode;
using static Main.BusGUI_Controls_ComRPMM;
using static Main.BusGUI_Controls_Media;
using static Main.BusGUI_Controls_ProductionTest;

namespace Main {
	internal class BusGUI_Tab : TabPage, IF_UIUpdate {

		public enum BUTTONMODE {
			NONE,
			MENU_CONNECT,
		}

		public enum CTRLMODE {
			NORMAL,
			MAX,
			MIN,
			RECORD,
			PLAYBACK,
			MENU,
			MULTIBUS,
			MEDIA,
			ELSALIX_MODE,
			PRODUCTIONTEST,
			TESTTAB,
			RTC,


		}

		/// <summary>
		/// Mode of the control bar currently shown; SetCtrlMode compares against it to skip a
		/// rebuild.
		/// </summary>
		private CTRLMODE ctrlMode;
		private BUTTONMODE buttonMode;

		BusGUI_DataLabel[] headingLabels;
		/// <summary>
		/// Index 0..9 holds the label for bus 1..10 in grid column 0.
		/// </summary>
		BusGUI_DataLabel[] busLabels = new BusGUI_DataLabel[10];
		/// <summary>
		/// Indexed [bus index 0..9, field index]; cells are created only when headings first name
		/// that field, so entries can be null.
		/// </summary>
		BusGUI_DataLabel[,] dataLabels;
		/// <summary>
		/// Filled only in MENU_CONNECT mode; otherwise every entry stays null.
		/// </summary>
		BusGUI_ControlButton[] buttonLabels = new BusGUI_ControlButton[10];
		bool[] busActive = new bool[10];
		int maxEntries;
		ASLCmdHeadings aslCmdHeadings;
		/// <summary>
		/// Queue shared between NewASLCmdData and ui_Update; every access takes a lock on the list
		/// itself.
		/// </summary>
		List<ASLCmdData> aslCmdData_list = new List<ASLCmdData>();
		/// <summary>
		/// Starts at 1000 so the first record whose headings ID differs from it sets up the
		/// columns.
		/// </summary>
		int newHeadingsID = 1000;


		TableLayoutPanel tlpData;
		TableLayoutPanel tlp_ctrlMode;
		TableLayoutPanel tlpHolding;
		BusGUI busGUI;
		string tabName;

		/// <summary>
		/// Columns 0 and 1 hold the bus number and the optional connect buttons, so field N sits in
		/// column 2+N.
		/// </summary>
		const int DATA_START_COLUMN = 2;


		public BusGUI_Tab(BusGUI busGUI, string tabName, int maxEntries, CTRLMODE ctrlMode)
			: this(busGUI, tabName, maxEntries, ctrlMode, BUTTONMODE.NONE) {


		}


		/// <summary>
		/// The grid and the control bar must exist before BuildHoldingTable places them;
		/// BuildDataTable also sizes the label arrays that SetDataAreaFromHeadings and ui_Update
		/// use later.
		/// </summary>
		public BusGUI_Tab(BusGUI busGUI, string tabName, int maxEntries, CTRLMODE ctrlMode, BUTTONMODE buttonMode) {
			this.busGUI = busGUI;
			this.tabName = tabName;
			this.maxEntries = maxEntries;
			this.ctrlMode = ctrlMode;
			this.buttonMode = buttonMode;

			tlpData = BuildDataTable(tabName, maxEntries);
			tlp_ctrlMode = BuildCtrlMode(ctrlMode);

			tlpHolding = BuildHoldingTable(tlpData, tlp_ctrlMode);


			SuspendLayout();
			this.Location = new System.Drawing.Point(4, 24);
			this.Padding = new System.Windows.Forms.Padding(3);
			this.Size = new System.Drawing.Size(623, 197);
			this.TabIndex = 1;
			this.Text = tabName;
			this.UseVisualStyleBackColor = true;
			this.Dock = DockStyle.Fill;

			// build holding tables with ctrlmode 

			Controls.Add(tlpHolding);


			// Layout of the tab control, this page and the grid is suspended while cells are
			// added, then resumed in reverse order at the end.
			AntiTerm.MainForm.tabControl_bus.SuspendLayout();
			AntiTerm.MainForm.tabControl_bus.Controls.Add(this);

			tlpData.SuspendLayout();

			// build heading cell for Bus column and name column
			BusGUI_DataLabel label = new BusGUI_DataLabel(BusGUI_DataLabel.LabelType.HEADING, "Bus", tabName + "_ID_HDG", null);
			tlpData.Controls.Add(label, 0, 0);

			// build heading title for the bus column
			for(int busNum = 1; busNum <= 10; busNum++) {
				label = new BusGUI_DataLabel(BusGUI_DataLabel.LabelType.BUS, Convert.ToString(busNum), tabName + "_Bus_" + busNum, null);
				tlpData.Controls.Add(label, 0, busNum);
				busLabels[busNum - 1] = label;
			}

			// build column headings for name
			if(buttonMode == BUTTONMODE.MENU_CONNECT) {
				label = new BusGUI_DataLabel(BusGUI_DataLabel.LabelType.HEADING, "Bus Menu", tabName + "_ID_MENU", null);
				tlpData.Controls.Add(label, 1, 0);
				for(int busNum = 1; busNum <= 10; busNum++) {
					BusGUI_ControlButton button = new BusGUI_ControlButton(BusGUI_ControlButton.ButtonType.Connect, this, Convert.ToString(busNum));
					tlpData.Controls.Add(button, 1, busNum);
					buttonLabels[busNum - 1] = button;
				}
			}

			tlpData.ResumeLayout(false);
			AntiTerm.MainForm.tabControl_bus.ResumeLayout(false);
			ResumeLayout(true);


		}



		/// <summary>
		/// Called by main to insert new ASL Command Data
		/// </summary>
		/// <param name="aslCmdData"></param>
		public void NewASLCmdData(ASLCmdData aslCmdData) {
			// This lock pairs with the one in ui_Update, so adding to and draining the queue never
			// interleave.
			lock(aslCmdData_list) {
				aslCmdData_list.Add(aslCmdData);
			}
			// Hands the main form and this tab, an IF_UIUpdate, to InvokeLater; queued records are
			// drawn when ui_Update runs.
			new InvokeLater(AntiTerm.MainForm, this);
		}

		/// <summary>
		/// Gets the name of the tab.
		/// </summary>
		/// <returns></returns>
		public string GetTabName() {
			return tabName;
		}

		/// <summary>
		/// Set a new set of headings
		/// </summary>
		/// <param name="aslCmdHeadings"></param>
		public void SetNewHeadings(ASLCmdHeadings aslCmdHeadings) {
			this.aslCmdHeadings = aslCmdHeadings;
			// set up the headings for the data columns -- take from aslCmdData
			SetDataAreaFromHeadings(aslCmdHeadings);
		}

		public int GetHeadingIndex(string name) {
			return aslCmdHeadings.GetIndex(name);
		}

		/// <summary>
		/// Rows outside 0..9 and cells not yet created both return an empty string; the column
		/// index is used as given.
		/// </summary>
		public string GetTableData(int row, int col) {
			string data = "";
			if((row >= 0) && (row < 10)) {
				var tableEntry = dataLabels[row, col];
				if(tableEntry != null)
					data = tableEntry.Text;
			}

			return data;
		}



		/// <summary>
		/// The new control bar goes into holding cell (1, 2), the same control-bar cell
		/// BuildHoldingTable uses; modes with no control bar, such as NORMAL, leave that cell
		/// empty.
		/// </summary>
		public void SetCtrlMode(CTRLMODE ctrlMode) {
			if(this.ctrlMode == ctrlMode) {
				return;
			}
			tlpHolding.SuspendLayout();
			if(tlp_ctrlMode != null) {
				tlpHolding.Controls.Remove(tlp_ctrlMode);
			}
			tlp_ctrlMode = BuildCtrlMode(ctrlMode);
			if(tlp_ctrlMode != null) {
				tlpHolding.Controls.Add(tlp_ctrlMode, 1, 2);
			}
			tlpHolding.ResumeLayout(true);
			this.ctrlMode = ctrlMode;
		}




		public TableLayoutPanel GetTableLayoutPanel() {
			return tlpData;
		}

		public CTRLMODE GetCtrlMode() {
			return ctrlMode;
		}

		/// <summary>
		/// Changes only the stored mode and does not rebuild the control bar; a later SetCtrlMode
		/// with the same mode then returns without building it.
		/// </summary>
		public void SetControlMode(CTRLMODE newMode) {
			ctrlMode = newMode;
		}

		public string ToString() {
			return GetTabName();
		}

		/// <summary>
		/// Gets the bus GUI.
		/// </summary>
		/// <returns></returns>
		public BusGUI GetBusGUI() {
			return busGUI;
		}




		/// <summary>
		/// UI Interface
		/// Update the GUI from the aslCmdData_list
		/// </summary>
		public void ui_Update() {
			// A pending product change is handled before any queued records are drawn.
			if(busGUI.productChanged) {
				busGUI.ui_ProductChange();
			}

			// Each pass removes the oldest record under the lock and processes it outside the
			// lock, so labels are updated without holding it; the loop ends when the queue is
			// empty.
			while(true) {
				ASLCmdData aslCmdData;
				lock(aslCmdData_list) {
					if(aslCmdData_list.Count == 0) {
						break;
					}
					aslCmdData = aslCmdData_list[0];
					aslCmdData_list.RemoveAt(0);
				}
				// A record with a changed headings ID only rebuilds the columns; its own values
				// are not written to the grid.
				if(aslCmdData.NewHeadingsID() != this.newHeadingsID) {
					this.newHeadingsID = aslCmdData.NewHeadingsID();
					// New headings (because new firmware) -- change the display and redraw the headings/columns
					ASLCmdHeadings aslCmdHeadings = aslCmdData.GetHeadings();
					SetNewHeadings(aslCmdHeadings);
					busGUI.SetIsCleared(false);
				} else {
					// Normal processing, process data under the headings
					int busNum = aslCmdData.GetBusAddress() - 1;
					if((busNum >= 0) && (busNum < 10)) {
						tlpData.SuspendLayout();

						// Turn on the background for new data entries
						for(int entryNum = 0; entryNum < maxEntries; entryNum++) {
							string value = aslCmdData.Get(entryNum);
							BusGUI_DataLabel label = dataLabels[busNum, entryNum];
							if(label != null) {
								label.SetText(value);
							}
						}
						// Marks the bus label, and the connect button when there is one, as active
						// until the next ClearBusColumn.
						busLabels[busNum].SetBusActive(true);

						buttonLabels[busNum]?.SetBusActive(true);

						busGUI.SetIsCleared(false);

						tlpData.ResumeLayout(true);
					}
				}
			}
		}

		/// <summary>
		/// Returns null for NORMAL and for any mode without a case, meaning no control bar; MAX and
		/// MIN share one control type, as do RECORD, PLAYBACK, MENU and MULTIBUS.
		/// </summary>
		private TableLayoutPanel BuildCtrlMode(CTRLMODE ctrlMode) {
			TableLayoutPanel tlpCtrlMode = null;
			switch(ctrlMode) {
			case CTRLMODE.MAX:
			case CTRLMODE.MIN:
				tlpCtrlMode = new BusGUI_Controls_LimitMaxMin(this);
				break;
			case CTRLMODE.MEDIA:
				tlpCtrlMode = new BusGUI_Controls_Media(this);
				break;
			case CTRLMODE.RECORD:
			case CTRLMODE.PLAYBACK:
			case CTRLMODE.MENU:
			case CTRLMODE.MULTIBUS:
				tlpCtrlMode = new BusGUI_Controls_ComRPMM(this);
				break;
			case CTRLMODE.ELSALIX_MODE:
				tlpCtrlMode = new BusGUI_Controls_ElsaLixMode(this);
				break;
			case CTRLMODE.PRODUCTIONTEST:
				tlpCtrlMode = new BusGUI_Controls_ProductionTest(this);
				break;
			case CTRLMODE.TESTTAB:
				tlpCtrlMode = new BusGUI_Controls_TestTab(this);
				break;
			case CTRLMODE.RTC:
				tlpCtrlMode = new BusGUI_Controls_RTCTab(this);
				break;
			}
			return tlpCtrlMode;
		}







		/// <summary>
		/// The two 50% outer columns and the 50% first and last rows squeeze the auto-sized middle
		/// cells, centring the grid in row 1 with the control bar directly below it in row 2.
		/// </summary>
		private TableLayoutPanel BuildHoldingTable(TableLayoutPanel tlpData, TableLayoutPanel tlp_controlBar) {
            const int BUS_COLUMN = 1;
            const int MIDDLE_ROW = 1;
			const int CONTROL_BAR_ROW = 2;
            TableLayoutPanel tlpHolding = new TableLayoutPanel();
			this.SuspendLayout();
			// 
			// tableLayoutPanel_bus_version
			// 
			tlpHolding.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			tlpHolding.ColumnCount = 3;
			tlpHolding.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			tlpHolding.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			tlpHolding.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			tlpHolding.Controls.Add(tlpData, BUS_COLUMN, MIDDLE_ROW);
			if(tlp_controlBar != null) {
				tlpHolding.Controls.Add(tlp_controlBar, BUS_COLUMN, CONTROL_BAR_ROW);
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



		/// <summary>
		/// Build the Data table
		/// </summary>
		/// <param name="maxEntries"></param>
		/// <returns></returns>
		private TableLayoutPanel BuildDataTable(string tabName, int maxEntries) {
			const int CHANNEL_WIDTH = 20;   // allow vertical labels


			TableLayoutPanel tlpData = new TableLayoutPanel();

			// Sized once from maxEntries; headings given later index into these arrays by field
			// number.
			headingLabels = new BusGUI_DataLabel[maxEntries];
			dataLabels = new BusGUI_DataLabel[10, maxEntries];

			tlpData.AutoSize = true;
			// Two leading columns for the bus number and buttons, plus one per field.
			tlpData.ColumnCount = 2 + maxEntries;
			for(int entryNum=0; entryNum > maxEntries; entryNum++) {
				tlpData.ColumnStyles.Add(new ColumnStyle());
				tlpData.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, CHANNEL_WIDTH));
			}
			tlpData.Location = new System.Drawing.Point(308, 39);
			tlpData.Name = "tableLayoutPanel_bus_" + tabName;
			// One heading row at natural height and ten 20-pixel bus rows.
			tlpData.RowCount = 11;
			tlpData.RowStyles.Add(new RowStyle());
			tlpData.RowStyles.Add(new RowStyle(SizeType.Absolute, CHANNEL_WIDTH));
			tlpData.RowStyles.Add(new RowStyle(SizeType.Absolute, CHANNEL_WIDTH));
			tlpData.RowStyles.Add(new RowStyle(SizeType.Absolute, CHANNEL_WIDTH));
			tlpData.RowStyles.Add(new RowStyle(SizeType.Absolute, CHANNEL_WIDTH));
			tlpData.RowStyles.Add(new RowStyle(SizeType.Absolute, CHANNEL_WIDTH));
			tlpData.RowStyles.Add(new RowStyle(SizeType.Absolute, CHANNEL_WIDTH));
			tlpData.RowStyles.Add(new RowStyle(SizeType.Absolute, CHANNEL_WIDTH));
			tlpData.RowStyles.Add(new RowStyle(SizeType.Absolute, CHANNEL_WIDTH));
			tlpData.RowStyles.Add(new RowStyle(SizeType.Absolute, CHANNEL_WIDTH));
			tlpData.RowStyles.Add(new RowStyle(SizeType.Absolute, CHANNEL_WIDTH));
			tlpData.Size = new System.Drawing.Size(0, 200);
			tlpData.TabIndex = 0;

			return tlpData;
		}


		/// <summary>
		/// Set the data area of the screen
		/// </summary>
		private void SetDataAreaFromHeadings(ASLCmdHeadings aslCmdHeadings) {
			// Labels from earlier headings are reused and relabelled, and new ones are created
			// only for fields not seen before; columns past the new field count are hidden rather
			// than removed.
			tlpData.SuspendLayout();
			int aslFieldCount = aslCmdHeadings.Size();
			for(int valNum = 0; valNum < aslFieldCount; valNum++) {
				string tabName = GetTabName();
				BusGUI_DataLabel.LabelType labelType = BusGUI_DataLabel.LabelType.DATA;
				// The ERR label type applies only when a cell is first created; a reused cell
				// keeps its earlier type.
				if(aslCmdHeadings.GetName(valNum).Equals("Error Code")) {
					labelType = BusGUI_DataLabel.LabelType.ERR;
				}
				string name = aslCmdHeadings.GetName(valNum);
				string units = aslCmdHeadings.GetUnits(valNum);
				name = GetHeadingName(name);
				
				// heading
				BusGUI_DataLabel label = headingLabels[valNum];
				if(label != null) {
					label.SetText(name);
					label.Show();
				} else {
					label = new BusGUI_DataLabel(BusGUI_DataLabel.LabelType.HEADING, name, tabName + "_Bus_heading_" + valNum, null);
					headingLabels[valNum] = label;
					tlpData.Controls.Add(label, (DATA_START_COLUMN+valNum), 0);
				}
				// data cells
				for(int busNum = 0; busNum < 10; busNum++) {
					label = dataLabels[busNum, valNum];
					if(label != null) {
						// Reused cells get the new units, black text and an empty value, so old
						// readings do not show under new headings.
						label.SetUnits(units);
						label.ForeColor = Color.Black;
						label.SetText("");
						label.Show();
					} else {
						label = new BusGUI_DataLabel(labelType, "", tabName + "_Bus_data_" + busNum + "_" + valNum, units);
						dataLabels[busNum, valNum] = label;
						tlpData.Controls.Add(label, (DATA_START_COLUMN+valNum), (1 + busNum));
					}
				}
			}

			// Hide the extra data labels
			for(int valNum = aslFieldCount; valNum < headingLabels.Length; valNum++) {
				BusGUI_DataLabel label = headingLabels[valNum];
				if(label != null) {
					label.Hide();
				}
				for(int busNum = 0; busNum < 10; busNum++) {
					label = dataLabels[busNum, valNum];
					if(label != null) {
						label.Hide();
					}
				}
			}
			// Resets every bus row to inactive, so no bus shows as active until a record arrives
			// under the new headings.
			ClearBusColumn();
			tlpData.ResumeLayout(false);
		}



		/// <summary>
		/// Pads a few known headings with spaces to widen their columns; other names pass through.
		/// The first character picks the branch, so the name must not be empty.
		/// </summary>
		private string GetHeadingName(string name) {
			switch(name[0]) {
			case 'C':
				if(name.Equals("Ch1")) {
					name = "         Ch1         ";
				} else if(name.Equals("Ch2")) {
					name = "         Ch2         ";
				}
				break;
			case 'D':
				if(name.Equals("Date and Time")) {
					name = "         Date and Time         ";
				}
				break;
			}
			return name;
		}




		private void ClearBusColumn() {
			for(int busNum = 0; busNum < 10; busNum++) {
				busLabels[busNum].SetBusActive(false);
				busLabels[busNum].SetBGColor(BusGUI_DataLabel.BGColor.BusInactive);
			}
		}

	}

}
