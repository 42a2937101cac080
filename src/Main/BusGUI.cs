/*
 * Drives the multi-unit bus display: BusGUI receives parsed bus command messages, keeps one
 * BusGUI_Tab per command type and rebuilds tabs and the title banner later, when ui_Update runs.
 * NewASLCmdMsg builds the command-specific ASLCmdData; plain data goes straight to the matching
 * tab, while headings are queued and a deferred update is requested through InvokeLater. ui_Update
 * then applies a pending product change and drains the queue, creating tabs on their first
 * headings and clearing all but the first two tabs when a null entry arrives. The tab fields, the
 * tab list and the isCleared and productChanged flags are the state these paths share.
 * CheckSendMsg is a static helper that normalises and checks a typed bus command.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Main
{
	class BusGUI : DownGUI, IF_UIUpdate
	{
		/// <summary>
		/// Upper bound for bus addresses; BusGUI_ControlButton only acts on addresses 1 to this
		/// value.
		/// </summary>
		public const int MAX_BUS_UNITS = 10;

		/// <summary>
		/// One field per command type; null means no tab exists yet, so NewASLCmdMsg drops that
		/// command's data until its headings create the tab. Only the version and error tabs
		/// survive ui_clear.
		/// </summary>
		private BusGUI_Tab busGUITab_version;
		private BusGUI_Tab busGUITab_err;
		private BusGUI_Tab busGUITab_tst;
		private BusGUI_Tab busGUITab_res;
		private BusGUI_Tab busGUITab_mea;
		private BusGUI_Tab busGUITab_glm;
		private BusGUI_Tab busGUITab_dir;
		private BusGUI_Tab busGUITab_adc;
		private BusGUI_Tab busGUITab_dio;
		private BusGUI_Tab busGUITab_thp;
		private BusGUI_Tab busGUITab_com;
		private BusGUI_Tab busGUITab_rtc;
		private BusGUI_Tab busGUITab_rev;
		private BusGUI_Tab busGUITab_mod;

		/// <summary>
		/// Set by ProductChange and consumed by ui_Update, which redraws the banner and emergency
		/// stop button; it starts true so the first ui_Update draws them.
		/// </summary>
		public  bool productChanged = true;
		/// <summary>
		/// Tabs in creation order; SetTabIndex and GetTabFromIndex index into it, and RemoveAllTabs
		/// relies on the version and error tabs being entries 0 and 1.
		/// </summary>
		private List<BusGUI_Tab> list = new List<BusGUI_Tab>();

		/// <summary>
		/// Each value is passed as maxEntries to AddTab for the tab of the same command type.
		/// </summary>
		private const int BUSGUITAB_MAXENTRIES_VER = 10;
		private const int BUSGUITAB_MAXENTRIES_ERR = 12;
		private const int BUSGUITAB_MAXENTRIES_TST = 8;
		private const int BUSGUITAB_MAXENTRIES_RES = 18;
		private const int BUSGUITAB_MAXENTRIES_MEA = 18;
		private const int BUSGUITAB_MAXENTRIES_GLM = 16;
		private const int BUSGUITAB_MAXENTRIES_DIR = 8;
		private const int BUSGUITAB_MAXENTRIES_ADC = 12;
		private const int BUSGUITAB_MAXENTRIES_DIO = 12;
		private const int BUSGUITAB_MAXENTRIES_THP = 10;
		private const int BUSGUITAB_MAXENTRIES_COM = 6;
		private const int BUSGUITAB_MAXENTRIES_RTC = 5;
		private const int BUSGUITAB_MAXENTRIES_REV = 7;
		private const int BUSGUITAB_MAXENTRIES_MOD = 3;

		private GUITitleBanner ui_guiTitleBanner;

		/// <summary>
		/// Headings waiting for ui_Update; a ConcurrentQueue, so entries can be added and taken out
		/// on different threads. A null entry requests ui_clear.
		/// </summary>
		ConcurrentQueue<ASLCmdData> aslCmdData_headings = new ConcurrentQueue<ASLCmdData>();
		/// <summary>
		/// Becomes false once any headings have reached a tab; ui_clear only removes tabs and
		/// resets headings while this is false.
		/// </summary>
		bool isCleared = true;
		/// <summary>
		/// Mirrors whether the emergency stop button is shown; ui_ProductChange compares against it
		/// so the layout is only touched on a change.
		/// </summary>
		bool isEmergencyStopButton = true;

		public BusGUI()
		{
			ui_guiTitleBanner = new GUITitleBanner(AntiTerm.MainForm, AntiTerm.MainForm.label_bus_title);

			// The version and error tabs are created first with default headings, so they stay
			// entries 0 and 1 of the list.
			string tabName = MultiUnitControl.GetTabName(MultiUnitControl.HeadingTypes.VER);
			busGUITab_version = AddTab(tabName, BUSGUITAB_MAXENTRIES_VER, BusGUI_Tab.CTRLMODE.NORMAL);
			ASLCmdHeadings defaultHeadings = new ASLCmdData_VER().GetDefaultHeadings();
			busGUITab_version.SetNewHeadings(defaultHeadings);

			tabName = MultiUnitControl.GetTabName(MultiUnitControl.HeadingTypes.ERR);
			busGUITab_err = AddTab(tabName, BUSGUITAB_MAXENTRIES_ERR, BusGUI_Tab.CTRLMODE.NORMAL);
			defaultHeadings = new ASLCmdData_ERR().GetDefaultHeadings();
			busGUITab_err.SetNewHeadings(defaultHeadings);

			// The emergency stop button starts hidden, with the message label spanning the two
			// remaining columns; the field is set to match so ui_ProductChange shows the button
			// only when a product needs it.
			AntiTerm.MainForm.tableLayoutPanel_bus_cmd.SuspendLayout();
			AntiTerm.MainForm.tableLayoutPanel_bus_cmd.SetColumnSpan(AntiTerm.MainForm.label_bus_message, 2);
			AntiTerm.MainForm.button_bus_estop.Hide();
			AntiTerm.MainForm.tableLayoutPanel_bus_cmd.ResumeLayout();
			isEmergencyStopButton = false;
		}

		//-------------------------------------------------------------------------------------------
		public override DOWNGUITYPE GetDownGUIType()
		{
			return DownGUI.DOWNGUITYPE.MULTIUNIT;
		}

		public override bool IsdownGUIType(DOWNGUITYPE upGUIType)
		{
			return upGUIType == DownGUI.DOWNGUITYPE.MULTIUNIT;
		}

		//------------------------------------------------------------------------------------------
		public override void NewUnitInfo(UnitInfo unitInfo)
		{
			// NADA
		}

		//-------------------------------------------------------------------------------------------
		public int NewASLCmdMsg(ASLCmdMsg aslCmdMsg)
		{
			// Returned when the command ID matches no case, since aslCmdData then stays null.
			int framedelay = 200;
			ASLCmdData aslCmdData = null;

			// Every case follows one pattern: build the command-specific data, route headings
			// through the deferred queue, and send other data directly to its tab if that tab
			// exists, otherwise drop it.
			switch (aslCmdMsg.GetASLCommandID())
			{
			case ASLCommand.CMD_VER:
				aslCmdData = new ASLCmdData_VER(aslCmdMsg);
				if (aslCmdData.IsHeadings())
				{
					NewASLCmdHeadings(aslCmdData);
				}
				else if (busGUITab_version != null)
				{
					busGUITab_version.NewASLCmdData(aslCmdData);
				}
				break;

			case ASLCommand.CMD_ERR:
				aslCmdData = new ASLCmdData_ERR(aslCmdMsg);
				if (aslCmdData.IsHeadings())
				{
					NewASLCmdHeadings(aslCmdData);
				}
				else if (busGUITab_err != null)
				{
					busGUITab_err.NewASLCmdData(aslCmdData);
				}
				break;

			case ASLCommand.CMD_TST:
				aslCmdData = new ASLCmdData_TST(aslCmdMsg);
				if (aslCmdData.IsHeadings())
				{
					NewASLCmdHeadings(aslCmdData);
				}
				else if (busGUITab_tst != null)
				{
					busGUITab_tst.NewASLCmdData(aslCmdData);
				}
				break;

			case ASLCommand.CMD_RES:
				aslCmdData = new ASLCmdData_RES(aslCmdMsg);
				if (aslCmdData.IsHeadings())
				{
					NewASLCmdHeadings(aslCmdData);
				}
				else if (busGUITab_res != null)
				{
					busGUITab_res.NewASLCmdData(aslCmdData);
				}
				break;

			case ASLCommand.CMD_MEA:
				aslCmdData = new ASLCmdData_MEA(aslCmdMsg);
				if (aslCmdData.IsHeadings())
				{
					NewASLCmdHeadings(aslCmdData);
				}
				else if (busGUITab_mea != null)
				{
					busGUITab_mea.NewASLCmdData(aslCmdData);
				}
				break;

			case ASLCommand.CMD_GLM:
				aslCmdData = new ASLCmdData_GLM(aslCmdMsg);
				if (aslCmdData.IsHeadings())
				{
					NewASLCmdHeadings(aslCmdData);
				}
				else if (busGUITab_glm != null)
				{
					busGUITab_glm.NewASLCmdData(aslCmdData);
				}
				break;

			case ASLCommand.CMD_DIR:
				aslCmdData = new ASLCmdData_DIR(aslCmdMsg);
				if (aslCmdData.IsHeadings())
				{
					NewASLCmdHeadings(aslCmdData);
				}
				else if (busGUITab_dir != null)
				{
					busGUITab_dir.NewASLCmdData(aslCmdData);
				}
				break;

			case ASLCommand.CMD_ADC:
				aslCmdData = new ASLCmdData_ADC(aslCmdMsg);
				if (aslCmdData.IsHeadings())
				{
					NewASLCmdHeadings(aslCmdData);
				}
				else if (busGUITab_adc != null)
				{
					busGUITab_adc.NewASLCmdData(aslCmdData);
				}
				break;

			case ASLCommand.CMD_DIO:
				aslCmdData = new ASLCmdData_DIO(aslCmdMsg);
				if (aslCmdData.IsHeadings())
				{
					NewASLCmdHeadings(aslCmdData);
				}
				else if (busGUITab_dio != null)
				{
					busGUITab_dio.NewASLCmdData(aslCmdData);
				}
				break;

			case ASLCommand.CMD_THP:
				aslCmdData = new ASLCmdData_THP(aslCmdMsg);
				if (aslCmdData.IsHeadings())
				{
					NewASLCmdHeadings(aslCmdData);
				}
				else if (busGUITab_thp != null)
				{
					busGUITab_thp.NewASLCmdData(aslCmdData);
				}
				break;

			case ASLCommand.CMD_COM:
				aslCmdData = new ASLCmdData_COM(aslCmdMsg);
				if (aslCmdData.IsHeadings())
				{
					NewASLCmdHeadings(aslCmdData);
				}
				else if (busGUITab_com != null)
				{
					busGUITab_com.NewASLCmdData(aslCmdData);
				}
				break;

			case ASLCommand.CMD_RTC:
				aslCmdData = new ASLCmdData_RTC(aslCmdMsg);
				if (aslCmdData.IsHeadings())
				{
					NewASLCmdHeadings(aslCmdData);
				}
				else if (busGUITab_rtc != null)
				{
					busGUITab_rtc.NewASLCmdData(aslCmdData);
				}
				break;

			case ASLCommand.CMD_REV:
				aslCmdData = new ASLCmdData_REV(aslCmdMsg);
				if (aslCmdData.IsHeadings())
				{
					NewASLCmdHeadings(aslCmdData);
				}
				else if (busGUITab_rev != null)
				{
					busGUITab_rev.NewASLCmdData(aslCmdData);
				}
				break;

			case ASLCommand.CMD_MOD:
				aslCmdData = new ASLCmdData_MOD(aslCmdMsg);
				if (aslCmdData.IsHeadings())
				{
					NewASLCmdHeadings(aslCmdData);
				}
				else if (busGUITab_mod != null)
				{
					busGUITab_mod.NewASLCmdData(aslCmdData);
				}
				break;
			}

			// Any recognised command supplies its own delay from the parsed data instead of the
			// 200 default.
			if (aslCmdData != null)
			{
				framedelay = aslCmdData.GetFrameDelay();
			}
			return framedelay;
		}

		public void NewASLCmdHeadings(ASLCmdData aslCmdData)
		{
			// Headings change the tab layout, so they are not applied here; the entry is queued
			// and InvokeLater is handed this object with the main form so that ui_Update can apply
			// it later.
			aslCmdData_headings.Enqueue(aslCmdData);
			new InvokeLater(AntiTerm.MainForm, this);
		}

		//-------------------------------------------------------------------------------------------
		public void ProductChange(ASLProductInfo currentProduct)
		{
			// Only records the product and raises productChanged; the banner and button change on
			// the next ui_Update.
			ASLProductInfo.SetCurrentConnectedProduct(currentProduct, true);
			productChanged = true;
		}

		//-------------------------------------------------------------------------------------------
		public void SetTabIndex(int index)
		{
			// Throws ArgumentOutOfRangeException for an index outside the list.
			BusGUI_Tab tab = list[index];
			AntiTerm.DownloadControl.GetMultiUnitControl().SetActive(tab);
		}

		public BusGUI_Tab GetTabFromIndex(int index)
		{
			return list[index];
		}

		//-------------------------------------------------------------------------------------------
		public BusGUI_Tab AddTab(string tabName, int maxEntries, BusGUI_Tab.CTRLMODE ctrlMode)
		{
			// Same as the four-argument overload with BUTTONMODE.NONE.
			return AddTab(tabName, maxEntries, ctrlMode, BusGUI_Tab.BUTTONMODE.NONE);
		}

		public BusGUI_Tab AddTab(string tabName, int maxEntries, BusGUI_Tab.CTRLMODE ctrlMode, BusGUI_Tab.BUTTONMODE buttonMode)
		{
			// The tab receives this BusGUI as its owner and is appended, so its list index is its
			// creation order.
			BusGUI_Tab busGUI_Tab = new BusGUI_Tab(this, tabName, maxEntries, ctrlMode, buttonMode);
			list.Add(busGUI_Tab);
			return busGUI_Tab;
		}

		public void RemoveTab(string tabName)
		{
			// Removes only the first tab whose name matches, and an unknown name does nothing;
			// returning straight after list.Remove is required because continuing a foreach over a
			// modified List throws InvalidOperationException.
			foreach (BusGUI_Tab busGUI_tab in list)
			{
				if (tabName.Equals(busGUI_tab.GetTabName()))
				{
					list.Remove(busGUI_tab);
					AntiTerm.MainForm.tabControl_bus.SuspendLayout();
					AntiTerm.MainForm.tabControl_bus.Controls.Remove(busGUI_tab);
					// ResumeLayout(false) skips an immediate layout pass.
					AntiTerm.MainForm.tabControl_bus.ResumeLayout(false);
					return;
				}
			}
		}

		public void RemoveAllTabs()
		{
			// Entries 0 and 1, the version and error tabs, are kept; each pass removes entry 2 by
			// name, so with five tabs the loop runs three times.
			while (list.Count > 2)
			{
				BusGUI_Tab busGUI_tab = list[2];
				RemoveTab(busGUI_tab.GetTabName());
			}
		}

		public void SetIsCleared(bool state)
		{
			isCleared = state;
		}

		//-------------------------------------------------------------------------------------------
		public bool IsMultiUnit()
		{
			return ASLProductInfo.GetCurrentConnectedProduct().IsMultiUnit();
		}

		public bool[] GetDetectedUnits()
		{
			return AntiTerm.DownloadControl.GetMultiUnitControl().GetDetectedUnits();
		}

		//-------------------------------------------------------------------------------------------
		public void ui_setStatusMessage(string text)
		{
			// A null message becomes empty and a leading space is always added, so "Done" is shown
			// as " Done"; the label is only written when its text actually changes.
			if (text == null)
			{
				text = "";
			}
			text = " " + text;
			if (!AntiTerm.MainForm.label_bus_message.Text.Equals(text))
			{
				AntiTerm.MainForm.label_bus_message.Text = text;
			}
		}

		//-------------------------------------------------------------------------------------------
		public void ui_Update()
		{
			// Handles a product change first, then drains every queued headings entry in arrival
			// order.
			if (productChanged)
			{
				ui_ProductChange();
			}

			while (aslCmdData_headings.TryDequeue(out ASLCmdData aslCmdData))
			{
				if (aslCmdData == null)
				{
					ui_clear();
				}
				else
				{
					ui_Update_ASLCmdData(aslCmdData);
				}
			}
		}

		public void ui_ProductChange()
		{
			// Cleared before the work, so a ProductChange made while this runs is not lost.
			productChanged = false;

			// Local copy of the field that is changed below and then compared with the field to
			// decide whether the layout needs updating; nonzero product IDs other than 17 and 22
			// keep the current button state.
			bool isEmergencyStopButton = this.isEmergencyStopButton;
			ASLProductInfo connectedProduct = ASLProductInfo.GetCurrentConnectedProduct();
			// A product ID of 0 counts as no product: the banner then tells apart a missing serial
			// connection from no unit answering, and the button is hidden.
			if (connectedProduct.GetASLConfig().GetProductID() != 0)
			{
				string productIDString = connectedProduct.GetASLConfig().GetProductIDString();
				if (connectedProduct.IsRunningBootloader())
				{
					productIDString += " (Running Bootloader)";
					ui_guiTitleBanner.ui_Set(GUITitleBanner.Mode.BOOTLOADER);
				}
				else
				{
					ui_guiTitleBanner.ui_Set(GUITitleBanner.Mode.CONNECTED);
				}
				ui_guiTitleBanner.ui_SetText(productIDString);

				int productID = connectedProduct.GetASLConfig().GetProductID();
				if (productID == 17 || productID == 22)
				{
					isEmergencyStopButton = true;
				}
			}
			else
			{
				if (!AntiTerm.DownloadControl.IsConnected())
				{
					ui_guiTitleBanner.ui_Set(GUITitleBanner.Mode.WARNING);
					ui_guiTitleBanner.ui_SetText("No active serial port connection");
				}
				else
				{
					ui_guiTitleBanner.ui_Set(GUITitleBanner.Mode.DISCONNECTED);
					ui_guiTitleBanner.ui_SetText("No Units Responding to Multi-unit Bus Commands");
				}
				isEmergencyStopButton = false;
			}
			// With the button shown the message label spans three columns, otherwise two, so the
			// label takes over the button's cell when it is hidden.
			if (this.isEmergencyStopButton != isEmergencyStopButton)
			{
				AntiTerm.MainForm.tableLayoutPanel_bus_cmd.SuspendLayout();
				if (isEmergencyStopButton)
				{
					AntiTerm.MainForm.tableLayoutPanel_bus_cmd.SetColumnSpan(AntiTerm.MainForm.label_bus_message, 3);
					AntiTerm.MainForm.button_bus_estop.Show();
				}
				else
				{
					AntiTerm.MainForm.tableLayoutPanel_bus_cmd.SetColumnSpan(AntiTerm.MainForm.label_bus_message, 2);
					AntiTerm.MainForm.button_bus_estop.Hide();
				}
				AntiTerm.MainForm.tableLayoutPanel_bus_cmd.ResumeLayout();
				this.isEmergencyStopButton = isEmergencyStopButton;
			}
		}

		//-------------------------------------------------------------------------------------------
		private void ui_clear()
		{
			// Tabs and the version headings are only reset after headings have built something,
			// but the fields below are nulled every time so the next headings of each type create
			// a fresh tab; the error tab keeps its current headings.
			if (!isCleared)
			{
				RemoveAllTabs();

				ASLCmdHeadings defaultHeadings = new ASLCmdData_VER().GetDefaultHeadings();
				busGUITab_version.SetNewHeadings(defaultHeadings);
				AntiTerm.MainForm.tabControl_bus.SelectedIndex = 0;
			}

			busGUITab_tst = null;
			busGUITab_res = null;
			busGUITab_mea = null;
			busGUITab_glm = null;
			busGUITab_dir = null;
			busGUITab_adc = null;
			busGUITab_dio = null;
			busGUITab_thp = null;
			busGUITab_com = null;
			busGUITab_rtc = null;
			busGUITab_rev = null;
			busGUITab_mod = null;

			isCleared = true;
		}

		private void ui_Update_ASLCmdData(ASLCmdData aslCmdData)
		{
			string tabName;
			BusGUI_Tab.CTRLMODE ctrlMode;
			int productId;
			BusGUI_Tab.BUTTONMODE buttonMode;

			// A headings message creates its tab on first arrival with that type's size and
			// control mode, then replaces the tab's headings and marks the display as not cleared.
			switch (aslCmdData.GetASLCommandID())
			{
			case ASLCommand.CMD_VER:
				if (busGUITab_version == null)
				{
					tabName = MultiUnitControl.GetTabName(MultiUnitControl.HeadingTypes.VER);
					busGUITab_version = AddTab(tabName, BUSGUITAB_MAXENTRIES_VER, BusGUI_Tab.CTRLMODE.NORMAL);
				}
				busGUITab_version.SetNewHeadings(aslCmdData.GetHeadings());
				isCleared = false;
				break;

			case ASLCommand.CMD_ERR:
				ctrlMode = BusGUI_Tab.CTRLMODE.NORMAL;
				// Product ID 22 switches the error tab to TESTTAB; SetCtrlMode below applies this
				// even when the tab already exists.
				if (ASLProductInfo.GetCurrentConnectedProduct().GetASLConfig().GetProductID() == 22)
				{
					ctrlMode = BusGUI_Tab.CTRLMODE.TESTTAB;
				}
				if (busGUITab_err == null)
				{
					tabName = MultiUnitControl.GetTabName(MultiUnitControl.HeadingTypes.ERR);
					busGUITab_err = AddTab(tabName, BUSGUITAB_MAXENTRIES_ERR, ctrlMode);
				}
				busGUITab_err.SetNewHeadings(aslCmdData.GetHeadings());
				busGUITab_err.SetCtrlMode(ctrlMode);
				isCleared = false;
				break;

			case ASLCommand.CMD_TST:
				if (busGUITab_tst == null)
				{
					tabName = MultiUnitControl.GetTabName(MultiUnitControl.HeadingTypes.TST);
					busGUITab_tst = AddTab(tabName, BUSGUITAB_MAXENTRIES_TST, BusGUI_Tab.CTRLMODE.PRODUCTIONTEST);
				}
				busGUITab_tst.SetNewHeadings(aslCmdData.GetHeadings());
				isCleared = false;
				break;

			case ASLCommand.CMD_RES:
				if (busGUITab_res == null)
				{
					tabName = MultiUnitControl.GetTabName(MultiUnitControl.HeadingTypes.RES);
					busGUITab_res = AddTab(tabName, BUSGUITAB_MAXENTRIES_RES, BusGUI_Tab.CTRLMODE.NORMAL);
				}
				busGUITab_res.SetNewHeadings(aslCmdData.GetHeadings());
				isCleared = false;
				break;

			case ASLCommand.CMD_MEA:
				if (busGUITab_mea == null)
				{
					tabName = MultiUnitControl.GetTabName(MultiUnitControl.HeadingTypes.MEA);
					busGUITab_mea = AddTab(tabName, BUSGUITAB_MAXENTRIES_MEA, BusGUI_Tab.CTRLMODE.NORMAL);
				}
				busGUITab_mea.SetNewHeadings(aslCmdData.GetHeadings());
				isCleared = false;
				break;

			case ASLCommand.CMD_GLM:
				if (busGUITab_glm == null)
				{
					tabName = MultiUnitControl.GetTabName(MultiUnitControl.HeadingTypes.GLM);
					busGUITab_glm = AddTab(tabName, BUSGUITAB_MAXENTRIES_GLM, BusGUI_Tab.CTRLMODE.MAX);
				}
				busGUITab_glm.SetNewHeadings(aslCmdData.GetHeadings());
				isCleared = false;
				break;

			case ASLCommand.CMD_DIR:
				ctrlMode = BusGUI_Tab.CTRLMODE.NORMAL;
				productId = ASLProductInfo.GetCurrentConnectedProduct().GetASLConfig().GetProductID();
				// Product IDs 23 and 27 select MEDIA, but the mode is only passed to AddTab, so an
				// existing DIR tab keeps the mode it was created with.
				if (productId == 23 || productId == 27)
				{
					ctrlMode = BusGUI_Tab.CTRLMODE.MEDIA;
				}
				if (busGUITab_dir == null)
				{
					tabName = MultiUnitControl.GetTabName(MultiUnitControl.HeadingTypes.DIR);
					busGUITab_dir = AddTab(tabName, BUSGUITAB_MAXENTRIES_DIR, ctrlMode);
				}
				busGUITab_dir.SetNewHeadings(aslCmdData.GetHeadings());
				isCleared = false;
				break;

			case ASLCommand.CMD_ADC:
				if (busGUITab_adc == null)
				{
					tabName = MultiUnitControl.GetTabName(MultiUnitControl.HeadingTypes.ADC);
					busGUITab_adc = AddTab(tabName, BUSGUITAB_MAXENTRIES_ADC, BusGUI_Tab.CTRLMODE.NORMAL);
				}
				busGUITab_adc.SetNewHeadings(aslCmdData.GetHeadings());
				isCleared = false;
				break;

			case ASLCommand.CMD_DIO:
				if (busGUITab_dio == null)
				{
					tabName = MultiUnitControl.GetTabName(MultiUnitControl.HeadingTypes.DIO);
					busGUITab_dio = AddTab(tabName, BUSGUITAB_MAXENTRIES_DIO, BusGUI_Tab.CTRLMODE.NORMAL);
				}
				busGUITab_dio.SetNewHeadings(aslCmdData.GetHeadings());
				isCleared = false;
				break;

			case ASLCommand.CMD_THP:
				if (busGUITab_thp == null)
				{
					tabName = MultiUnitControl.GetTabName(MultiUnitControl.HeadingTypes.THP);
					busGUITab_thp = AddTab(tabName, BUSGUITAB_MAXENTRIES_THP, BusGUI_Tab.CTRLMODE.NORMAL);
				}
				busGUITab_thp.SetNewHeadings(aslCmdData.GetHeadings());
				isCleared = false;
				break;

			case ASLCommand.CMD_COM:
				if (busGUITab_com == null)
				{
					tabName = MultiUnitControl.GetTabName(MultiUnitControl.HeadingTypes.COM);
					busGUITab_com = AddTab(tabName, BUSGUITAB_MAXENTRIES_COM, BusGUI_Tab.CTRLMODE.RECORD);
				}
				busGUITab_com.SetNewHeadings(aslCmdData.GetHeadings());
				isCleared = false;
				break;

			case ASLCommand.CMD_RTC:
				if (busGUITab_rtc == null)
				{
					tabName = MultiUnitControl.GetTabName(MultiUnitControl.HeadingTypes.RTC);
					busGUITab_rtc = AddTab(tabName, BUSGUITAB_MAXENTRIES_RTC, BusGUI_Tab.CTRLMODE.RTC);
				}
				busGUITab_rtc.SetNewHeadings(aslCmdData.GetHeadings());
				isCleared = false;
				break;

			case ASLCommand.CMD_REV:
				if (busGUITab_rev == null)
				{
					tabName = MultiUnitControl.GetTabName(MultiUnitControl.HeadingTypes.REV);
					busGUITab_rev = AddTab(tabName, BUSGUITAB_MAXENTRIES_REV, BusGUI_Tab.CTRLMODE.NORMAL);
				}
				busGUITab_rev.SetNewHeadings(aslCmdData.GetHeadings());
				isCleared = false;
				break;

			case ASLCommand.CMD_MOD:
				ctrlMode = BusGUI_Tab.CTRLMODE.NORMAL;
				// The MOD tab uses ELSALIX_MODE for multi-unit products and always gets
				// MENU_CONNECT buttons; the control mode is reapplied on every headings message,
				// while the button mode is only set at creation.
				if (IsMultiUnit())
				{
					ctrlMode = BusGUI_Tab.CTRLMODE.ELSALIX_MODE;
				}
				buttonMode = BusGUI_Tab.BUTTONMODE.MENU_CONNECT;
				if (busGUITab_mod == null)
				{
					tabName = MultiUnitControl.GetTabName(MultiUnitControl.HeadingTypes.MOD);
					busGUITab_mod = AddTab(tabName, BUSGUITAB_MAXENTRIES_MOD, ctrlMode, buttonMode);
				}
				busGUITab_mod.SetNewHeadings(aslCmdData.GetHeadings());
				busGUITab_mod.SetCtrlMode(ctrlMode);
				isCleared = false;
				break;
			}
		}

		//-------------------------------------------------------------------------------------------
		public static string CheckSendMsg(ref string aslcmd)
		{
			// Normalises aslcmd in place and returns null when it passes, or the message of the
			// first failing check. Example: " ver,3 " becomes "#ver,3", then "#VER,3"; the comma
			// sits at index 4, address 3 is in range, and null is returned. aslcmd must not be
			// null, since Trim is called on it.
			aslcmd = aslcmd.Trim();
			if (aslcmd.Length > 0 && aslcmd[0] != '#')
			{
				aslcmd = "#" + aslcmd;
			}
			// The shortest accepted form is '#', three characters, a comma and one address digit,
			// six characters in all; an empty string also stops here.
			if (aslcmd.Length < 6)
			{
				return "ASL Command should be CMD,busAddress as a minimum.";
			}
			// make sure the first 3-characters are upper case.
			aslcmd = aslcmd.Substring(0, 5).ToUpper() + aslcmd.Substring(5);
			// IndexOf finds the first comma, so a name of other than three characters, or no
			// comma, fails here.
			if (aslcmd.IndexOf(',') != 4)
			{
				return "ASL Command must start with three characters.";
			}
			string[] split = aslcmd.Split(new char[] { ',' }, StringSplitOptions.None);
			int nParams = split.Length;
			// split always has at least two entries here because a comma was found at index 4.
			string busAddress = split[1];
			if (busAddress.Length == 0)
			{
				return "No bus adress specified.";
			}
			for (int digit = 0; digit < busAddress.Length; digit++)
			{
				if (busAddress[digit] < '0' || busAddress[digit] > '9')
				{
					return "Bus address must be a positive number.";
				}
			}
			// The digit loop already rules out signs, so Parse can only fail by overflow, for
			// example with eleven digits, which the catch reports.
			try
			{
				int aslAddress = Int32.Parse(busAddress);
				if (aslAddress < 0 || aslAddress > 255)
				{
					return "Bus address must be in the range 0 to 255.";
				}
			}
			catch (Exception)
			{
				return "Bus address must be a number.";
			}
			// The third field is compared trimmed and upper-cased, so "#VER,3, hdgs" is refused.
			if (nParams > 2 && split[2].Trim().ToUpper().Equals("HDGS"))
			{
				return "Commands sent from this multi-unit display command line cannot contain the 'HDGS' keyword.";
			}
			return null;
		}
	}
}
