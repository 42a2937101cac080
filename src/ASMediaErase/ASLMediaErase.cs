/*
 * Shows a summary of the recorded data on a media card in one drive, and lets the user erase the
 * card or eject it. The constructor starts a background task running Run, which waits on the
 * form's monitor for up to 300 ms per pass and then acts on eraseFn. NOP asks for a periodic UI
 * refresh; ERASE and EJECT do the drive work and then reset to NOP. Button handlers set eraseFn
 * and pulse the monitor. The worker reports back through shared fields (messages, write-protect
 * flag, DirCount) and new InvokeLater(this, this). ui_Update rereads the directory only when
 * DirCount has moved, and it rewrites only the controls whose values changed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Main;
using GarviTec;


namespace ASMediaErase
{
    public class ASLMediaErase : Form, Main.IF_UIUpdate
    {
        /// <summary>
        /// ui_Update and ui_updateStatus compare messages with this constant by value, so its text
        /// can change freely as long as every use keeps referring to it.
        /// </summary>
        private static readonly String EJECT_MSG_SAFE = "It is now safe to remove the media card from the card reader";

        /// <summary>
        /// Compared with the difference of two ASLUtils.CurrentTimeMillis readings. The worker
        /// wakes about every 300 ms, so an idle refresh comes on the first pass after this gap,
        /// roughly 2200 to 2500 after the last ui_Update.
        /// </summary>
        private const long UPDATE_INTERVAL = 2200;

        /// <summary>
        /// Starts at -1 while DirCount starts at 0, so the first ui_Update always calls CheckDir.
        /// Afterwards, any increment of DirCount by either thread makes the next ui_Update rescan
        /// the drive.
        /// </summary>
        private int UIDirCount = -1;
        private char driveLetter;
        private String driveString;
        private int DirCount;
        private ALDirEntry alDirEntry = new ALDirEntry();
        private ALDirEntryInfo alDirEntryInfo = new ALDirEntryInfo(0,0,0);
        /// <summary>
        /// Starts opposite to isWriteProtected, so the first ui_updateWriteLock repaints the marker
        /// in the off colour, replacing the red set by the designer.
        /// </summary>
        private bool ui_isWriteProtected = true;

        /// <summary>
        /// Written by RunStop on the UI thread and read by the worker loop in Run.
        /// </summary>
        private volatile bool quitFlag = false;
        private bool isWriteProtected = false;
        private String ejectMessage = null;
        private String eraseMessage = null;

        private Main.GUITitleBanner ui_guiTitleBanner = null;
        private Color SDImage_color_valid = Color.Transparent;
        private Color SDImage_color_invalid = Color.FromArgb(220, 255, 255, 255);
        /// <summary>
        /// Matches the designer's transparent fade panel, so the overlay changes colour only once
        /// the card is first found invalid.
        /// </summary>
        private bool SDImage_valid = true;
        private Color WriteLock_color_on = Color.Red;
        private Color WriteLock_color_off = SystemColors.Control;

        private long ui_updateTimestamp = 0;

        private enum EraseFn
        {
            NOP = 0,
            ERASE,
            EJECT,
        }
        
        /// <summary>
        /// Shared between the UI thread and the worker. While it is not NOP, ui_Update skips the
        /// whole refresh, which keeps "Please wait..." visible until the operation finishes.
        /// </summary>
        private EraseFn eraseFn = EraseFn.NOP;

        private static readonly String rtfString =
         "{\\rtf1\\ansi\\ansicpg1252\\deff0\\nouicompat\\deflang2057{\\fonttbl{\\f0\\fnil\\fcharset0 "
        +"Arial;}{\\f1\\fnil\\fcharset2 Symbol;}}\r\n"
        +"{\\*\\generator Riched20 10.0.18362}\\viewkind4\\uc1 \r\n"
        +"\\pard\\nowidctlpar\\b\\fs20\\lang1023 Notes:\\b0\\par\r\n"
        +"\r\n"
        +"\\pard{\\pntext\\f1\\'B7\\tab}{\\*\\pn\\pnlvlblt\\pnf1\\pnindent0{\\pntxtb\\'B7}}"
        +"\\nowidctlpar\\fi-227\\li341\\sl240\\slmult1\\fs19 Erased data can be recovered using the "
        +"\\lang2057 '\\lang1023 Media Data Recovery\\lang2057 "
			  + "'\\lang1023  option in the ElsaLix 'General Option' menu if no further data has "
        +"been written to the media card after the erase operation.\\par\r\n"
        +"{\\pntext\\f1\\'B7\\tab}Click on \\lang2057 the 'Eject' button first \\lang1023 if you "
        +"need to remove this card from the card reader.\\lang9\\par\r\n"
        +"}";


        public ASLMediaErase(String driveString)
        {
            this.driveString = driveString;
            // Throws if driveString is empty. Only the first character is used as the drive
            // letter.
            driveLetter = driveString[0];
            if (driveLetter>='a' && driveLetter<='z')
            {
                // ASCII lower-to-upper offset, for example 'e' (101) becomes 'E' (69). Other
                // characters are left as they are.
                driveLetter = (char)((int)driveLetter-32);
            }

            InitializeComponent();

            // Must follow InitializeComponent, because the banner wraps a label that the designer
            // code creates.
            ui_guiTitleBanner = new Main.GUITitleBanner(this,label_Erase_Banner);
            richTextBox_Erase_Notes.Rtf = rtfString;

            ui_updateTimestamp = Main.ASLUtils.CurrentTimeMillis();
            // The first refresh runs on the UI thread before the worker starts, so the worker
            // never races with the initial CheckDir.
            ui_Update();

            Task task = new Task(Run);
            task.Start();
        }


        /// <summary>
        /// Closing goes through BeginInvoke, so Quit can be called from any thread. If no window
        /// handle exists yet, nothing happens.
        /// </summary>
        public void Quit()
        {
            try
            {
                if (IsHandleCreated)
                {
                    BeginInvoke(new Action(() => Close()));
                }
            }
            catch (Exception xe)
            {
                Console.WriteLine("ASLMediaErase Form Close: "+xe);
            }
        }


        private void Button_Paint(object sender, PaintEventArgs e)
        {
            GUISupport.Button_Paint(sender,e);
        }


        private void ASLMediaErase_FormClosing(object sender, FormClosingEventArgs e)
        {
            RunStop();
        }


        private void button_Close_Click(object sender, EventArgs e)
        {
            Quit();
        }


        private void button_MediaErase_Click(object sender, EventArgs e)
        {
            // ejectMessage outranks eraseMessage in ui_updateStatus, so it must be cleared for the
            // erase result to show.
            ejectMessage = null;
            isWriteProtected = false;
            ui_pleaseWait();
            SetRunFunction(EraseFn.ERASE);
        }


        private void button_Erase_Eject_Click(object sender, EventArgs e)
        {
            isWriteProtected = false;
            eraseMessage = null;
            ui_pleaseWait();
            // The worker picks up EJECT on wake-up and calls EjectDrive, which fills ejectMessage
            // for the next refresh.
            SetRunFunction(EraseFn.EJECT);
        }


        /// <summary>
        /// Clicking the card image or its letter clears all override messages and bumps DirCount,
        /// forcing a rescan.
        /// </summary>
        private void panel_Erase_ClickUpdate(object sender, EventArgs e)
        {
            isWriteProtected = false;
            eraseMessage = null;
            ejectMessage = null;
            DirCount++;
            ui_Update();
        }


        private void ASLMediaErase_Activated(object sender, EventArgs e)
        {
            if (IsHandleCreated)
            {
                DirCount++;
                ui_Update();
            }
        }
        
        
        /// <summary>
        /// Maps the result to ejectMessage: OK gives the safe-to-remove text, MEDIA_SHARING gives
        /// the sharing status, and any other error gives a generic message. The device is closed
        /// even when opening failed, and the error code is returned.
        /// </summary>
        private ASLErr.Err EjectDrive(char driveLetter)
        {
            ZENDADORWin32io deviceIO = new ZENDADORWin32io();
            ASLErr.Err err = deviceIO.OpenDrive(driveLetter);
            if (err==ASLErr.Err.OK)
            {                
                err = deviceIO.EjectDrive();
            }
            if (err==ASLErr.Err.OK)
            {
            	ejectMessage = EJECT_MSG_SAFE;
			}
            else
            if (err==ASLErr.Err.MEDIA_SHARING)
            {
            	ejectMessage = ALDirEntry.STATUS_MSG_SHARING;
			}
			else
			{
				ejectMessage = "Unable to open drive "+driveLetter+": to Eject";
			}
            
            deviceIO.Close();
            return err;
        }


        private void SetRunFunction(
         EraseFn fn)
        {
            // Set before the pulse so the woken worker reads the new value. Even without a pulse,
            // the 300 ms wait timeout would pick it up on the next pass.
            eraseFn = fn;
            lock(this)
            {
                try
                {
                    Monitor.PulseAll(this);
                }
                catch (Exception)
                {}
            }
        }


        private void Run()
        {
            while(!quitFlag)
            {
                lock(this)
                {
                    try
                    {
                        // The timeout turns the wait into a poll, so the NOP branch runs about
                        // every 300 ms even when nobody pulses.
                        Monitor.Wait(this,300);
                    }
                    catch (Exception)
                    {}
                }
                switch (eraseFn)
                {
                    case EraseFn.NOP:
                        run_fn_NOP();
                        break;
                    case EraseFn.ERASE:
                        run_fn_ERASE();
                        break;
                    case EraseFn.EJECT:
                        run_fn_EJECT();
                        break;
                }
            }
        }



        private void run_fn_NOP()
        {
            long now = ASLUtils.CurrentTimeMillis();
            // Throttles idle refreshes: ui_updateTimestamp is reset by each ui_Update, so an
            // update from button clicks or activation also delays the next one.
            if ((now-ui_updateTimestamp)>UPDATE_INTERVAL)
            {
                // Incremented before the UI is asked to update, so the refresh rescans the drive
                // and picks up a card being inserted or removed.
                DirCount++;
                new InvokeLater(this,this);
            }
        }


        private void run_fn_ERASE()
        {
            ASLErr.Err err = alDirEntry.EraseDir(driveString);
            if (err==ASLErr.Err.MEDIA_WRITEPROTECT)
            {
                isWriteProtected = true;
            }
            // Read after the erase, so the status reflects the result of EraseDir, including the
            // write-protect case.
            eraseMessage = alDirEntry.GetStatusString();
            // Must go back to NOP before the UI is asked to refresh, otherwise ui_Update would
            // skip the refresh.
            eraseFn = EraseFn.NOP;
            DirCount++;
            new InvokeLater(this,this);
        }


        private void run_fn_EJECT()
        {
            EjectDrive(driveLetter);
            eraseFn = EraseFn.NOP;
            DirCount++;
            new InvokeLater(this,this);
        }


        /// <summary>
        /// Called from FormClosing. The pulse wakes a waiting worker so the loop sees quitFlag at
        /// once and ends.
        /// </summary>
        private void RunStop()
        {
            quitFlag = true;
            lock(this)
            {
                try
                {
                    Monitor.PulseAll(this);
                }
                catch (Exception)
                {}
            }
        }



        public void ui_Update()
        {
            if (eraseFn==EraseFn.NOP)
            {            
                ui_updateTimestamp = ASLUtils.CurrentTimeMillis();
                // Rescans only when a rescan was requested. Otherwise it reuses the last CheckDir
                // result.
                if (UIDirCount!=DirCount)
                {
                    alDirEntry.CheckDir(driveString);
                    UIDirCount = DirCount;
                }
                String statusStr = alDirEntry.GetStatusString();
                bool fileValid = alDirEntry.GetDirInfo(alDirEntryInfo);
                if (fileValid)
                {
                    // A readable card means one is present again, so the stale "safe to remove"
                    // note is dropped.
                    if (ejectMessage!=null&&ejectMessage.Equals(EJECT_MSG_SAFE))
                    {
                        ejectMessage = null;
					}
                }
                else
                {
                    // With no valid card, the write-protect marker and the last erase result are
                    // cleared, because they refer to a card that is gone.
                    isWriteProtected = false;
                    eraseMessage = null;
                }
                ui_updateButtons(fileValid);
                ui_updateBanner(fileValid);            
                ui_MainUpdateDirInfo(fileValid);
                ui_updateSDImage(fileValid);
                ui_updateWriteLock();
                ui_updateStatus(statusStr);
            }
        }
        
        
        private void ui_pleaseWait()
        {
            // Sets the status directly on the UI thread so feedback shows before the worker
            // starts. The next ui_Update overwrites it.
            label_Erase_Status.ForeColor = Color.Red;
            label_Erase_Status.Text = "Please wait...";
        }

        
        private void ui_updateButtons(bool fileValid)
        {
            // The Eject button's state stands for both buttons, since they are always set
            // together.
            if (fileValid!=button_Erase_Eject.Enabled)
            {            
                button_Erase_Eject.Enabled = fileValid;
                button_Erase_Erase.Enabled = fileValid;
            }
        }


        private void ui_updateBanner(bool fileValid)
        {
            if (fileValid)
            {
                ui_guiTitleBanner.ui_Set(GUITitleBanner.Mode.CONNECTED);
            }
            else
            {
                ui_guiTitleBanner.ui_Set(GUITitleBanner.Mode.DISCONNECTED);
            }            
        }


        private void ui_MainUpdateDirInfo(bool fileValid)
        {       
            String mediaTypeStr = alDirEntry.GetMediaFormatAsString();

            // N0 adds digit grouping with no decimals, for example 12345 shows as "12,345" in
            // cultures that group with commas. An invalid card shows "-" in every field.
            ui_UpdateLabelText(label_Erase_UnitInfo_RecordedCh1,
             fileValid?alDirEntryInfo.UsedCh1.ToString("N0"):"-");
            ui_UpdateLabelText(label_Erase_UnitInfo_RecordedCh2,
             fileValid?alDirEntryInfo.UsedCh2.ToString("N0"):"-");
            ui_UpdateLabelText(label_Erase_UnitInfo_NSessions,
             fileValid?alDirEntryInfo.NSessions.ToString():"-");
            ui_UpdateLabelText(label_Erase_UnitInfo_OpenTS,
             fileValid?alDirEntry.OpenTimeStamp.ToStringDisplay():"-");
            ui_UpdateLabelText(label_Erase_UnitInfo_CloseTS,
             fileValid?alDirEntry.CloseTimeStamp.ToStringDisplay():"-");
            ui_UpdateLabelText(label_Erase_UnitInfo_MediaInfo,
             fileValid?alDirEntry.GetFlagsAsString(mediaTypeStr):"-");

            alDirEntry.GetMediaFormat();
        }
        
 
        private void ui_UpdateLabelText(
         Label label,
         String text)
        {
            // Assigns only on change, which avoids needless relayout and repaint during the
            // periodic refresh.
            if (label.Text==null || !label.Text.Equals(text))
            {
                label.Text = text;
            }
        }
        
        
        private void ui_updateSDImage(bool fileValid)
        {
            String driveChar = this.driveLetter+":";
            ui_UpdateLabelText(label_Erase_DriveLetter,driveChar);

            // Reacts only on changes of validity. An invalid card gets a mostly opaque white
            // overlay (alpha 220) and a light grey letter, fading the card image.
            if (fileValid!=SDImage_valid)
            {
                SDImage_valid = fileValid;
                Color newColor = SDImage_color_valid;
                Color newLabelForeColor = Color.Black;
                if (!SDImage_valid)
                {                   
                    newColor = SDImage_color_invalid;
                    newLabelForeColor = Color.LightGray;
                }
                panel_Erase_DriveLetterFade.BackColor = newColor;
                label_Erase_DriveLetter.ForeColor = newLabelForeColor;
            }
        }
        
        
        private void ui_updateWriteLock()
        {
            if (isWriteProtected!=ui_isWriteProtected)
            {
                Color color = WriteLock_color_off;
                if (isWriteProtected)
                {                   
                    color = WriteLock_color_on;
                }
                label_Erase_WriteLock.ForeColor = color;
                ui_isWriteProtected = isWriteProtected;
            }
        }


        private void ui_updateStatus(
         String msg)
        {
            // Priority is eject message, then erase message, then the directory status. An empty
            // result shows "-".
            if (ejectMessage!=null)
            {
                msg = ejectMessage;
            }
            else
            if (eraseMessage!=null)
            {
                msg = eraseMessage;
			}
            if (msg.Length==0)
            {
                msg = "-";
            }
            Label label = label_Erase_Status;
            if (label.Text==null || !label.Text.Equals(msg))
            {
                label.Text = msg;
                // Success messages are dark green, write protection is red, and everything else is
                // black. The colour is set only when the text changes.
                if (msg.Equals(EJECT_MSG_SAFE))
                {
                    label.ForeColor = Color.DarkGreen;
                }
                else
                if (msg.Equals(ALDirEntry.STATUS_MSG_ERASED))
                {
                    label.ForeColor = Color.DarkGreen;
                }
                else
                if (msg.Equals(ALDirEntry.STATUS_MSG_WRITEPROTECTED))
                {
                    label.ForeColor = Color.Red;
                }
                else
                {
                    label.ForeColor = Color.Black;
                }
            } 
        }


		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
				}
			base.Dispose(disposing);
		}


		/// <summary>
		/// Builds the layout: five rows holding the banner, the card and info block, the notes, the
		/// status and the action buttons. It also hooks the click, paint, activation and closing
		/// events to the handlers above.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ASLMediaErase));
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel_Erase_Action = new System.Windows.Forms.TableLayoutPanel();
			this.button_Erase_Eject = new Main.RoundedButton();
			this.button_Erase_Close = new Main.RoundedButton();
			this.button_Erase_Erase = new Main.RoundedButton();
			this.label_Erase_Banner = new System.Windows.Forms.Label();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.label_Erase_Status = new System.Windows.Forms.Label();
			this.label_Erase_Status_Title = new System.Windows.Forms.Label();
			this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel10 = new System.Windows.Forms.TableLayoutPanel();
			this.label_Erase_UnitInfo_1 = new System.Windows.Forms.Label();
			this.label_Erase_UnitInfo_RecordedCh1 = new System.Windows.Forms.Label();
			this.label_Erase_UnitInfo_2 = new System.Windows.Forms.Label();
			this.label_Erase_UnitInfo_RecordedCh2 = new System.Windows.Forms.Label();
			this.label_Erase_UnitInfo_3 = new System.Windows.Forms.Label();
			this.label_Erase_UnitInfo_NSessions = new System.Windows.Forms.Label();
			this.label_Erase_UnitInfo_4 = new System.Windows.Forms.Label();
			this.label_Erase_UnitInfo_OpenTS = new System.Windows.Forms.Label();
			this.label_Erase_UnitInfo_5 = new System.Windows.Forms.Label();
			this.label_Erase_UnitInfo_CloseTS = new System.Windows.Forms.Label();
			this.label_Erase_UnitInfo_6 = new System.Windows.Forms.Label();
			this.label_Erase_UnitInfo_MediaInfo = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel_Erase_DriveLetterFade = new System.Windows.Forms.Panel();
			this.label_Erase_DriveLetter = new System.Windows.Forms.Label();
			this.label_Erase_WriteLock = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.richTextBox_Erase_Notes = new System.Windows.Forms.RichTextBox();
			this.tableLayoutPanel1.SuspendLayout();
			this.tableLayoutPanel_Erase_Action.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			this.tableLayoutPanel4.SuspendLayout();
			this.tableLayoutPanel10.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel_Erase_DriveLetterFade.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 1;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel_Erase_Action, 0, 4);
			this.tableLayoutPanel1.Controls.Add(this.label_Erase_Banner, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 3);
			this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel4, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.panel2, 0, 2);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(9, 3, 9, 3);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 5;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.Size = new System.Drawing.Size(569, 399);
			this.tableLayoutPanel1.TabIndex = 1;
			// 
			// tableLayoutPanel_Erase_Action
			// 
			this.tableLayoutPanel_Erase_Action.ColumnCount = 3;
			this.tableLayoutPanel_Erase_Action.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel_Erase_Action.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel_Erase_Action.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel_Erase_Action.Controls.Add(this.button_Erase_Eject, 0, 0);
			this.tableLayoutPanel_Erase_Action.Controls.Add(this.button_Erase_Close, 2, 0);
			this.tableLayoutPanel_Erase_Action.Controls.Add(this.button_Erase_Erase, 1, 0);
			this.tableLayoutPanel_Erase_Action.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.tableLayoutPanel_Erase_Action.Location = new System.Drawing.Point(6, 358);
			this.tableLayoutPanel_Erase_Action.Margin = new System.Windows.Forms.Padding(6, 3, 6, 3);
			this.tableLayoutPanel_Erase_Action.Name = "tableLayoutPanel_Erase_Action";
			this.tableLayoutPanel_Erase_Action.RowCount = 1;
			this.tableLayoutPanel_Erase_Action.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel_Erase_Action.Size = new System.Drawing.Size(557, 38);
			this.tableLayoutPanel_Erase_Action.TabIndex = 4;
			// 
			// button_Erase_Eject
			// 
			this.button_Erase_Eject.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
			this.button_Erase_Eject.AutoSize = true;
			this.button_Erase_Eject.Location = new System.Drawing.Point(1, 3);
			this.button_Erase_Eject.Margin = new System.Windows.Forms.Padding(1, 1, 1, 2);
			this.button_Erase_Eject.Name = "button_Erase_Eject";
			this.button_Erase_Eject.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
			this.button_Erase_Eject.Size = new System.Drawing.Size(100, 30);
			this.button_Erase_Eject.TabIndex = 2;
			this.button_Erase_Eject.Text = "Eject";
			this.button_Erase_Eject.UseVisualStyleBackColor = true;
			this.button_Erase_Eject.Click += new System.EventHandler(this.button_Erase_Eject_Click);
			this.button_Erase_Eject.Paint += new System.Windows.Forms.PaintEventHandler(this.Button_Paint);
			// 
			// button_Erase_Close
			// 
			this.button_Erase_Close.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right)));
			this.button_Erase_Close.AutoSize = true;
			this.button_Erase_Close.Location = new System.Drawing.Point(456, 3);
			this.button_Erase_Close.Margin = new System.Windows.Forms.Padding(1, 1, 1, 2);
			this.button_Erase_Close.Name = "button_Erase_Close";
			this.button_Erase_Close.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
			this.button_Erase_Close.Size = new System.Drawing.Size(100, 30);
			this.button_Erase_Close.TabIndex = 1;
			this.button_Erase_Close.Text = "Close";
			this.button_Erase_Close.UseVisualStyleBackColor = true;
			this.button_Erase_Close.Click += new System.EventHandler(this.button_Close_Click);
			this.button_Erase_Close.Paint += new System.Windows.Forms.PaintEventHandler(this.Button_Paint);
			// 
			// button_Erase_Erase
			// 
			this.button_Erase_Erase.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
			this.button_Erase_Erase.AutoSize = true;
			this.button_Erase_Erase.Location = new System.Drawing.Point(182, 3);
			this.button_Erase_Erase.Margin = new System.Windows.Forms.Padding(0, 0, 1, 1);
			this.button_Erase_Erase.Name = "button_Erase_Erase";
			this.button_Erase_Erase.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
			this.button_Erase_Erase.Size = new System.Drawing.Size(192, 30);
			this.button_Erase_Erase.TabIndex = 3;
			this.button_Erase_Erase.Text = "Erase Media";
			this.button_Erase_Erase.UseVisualStyleBackColor = true;
			this.button_Erase_Erase.Click += new System.EventHandler(this.button_MediaErase_Click);
			this.button_Erase_Erase.Paint += new System.Windows.Forms.PaintEventHandler(this.Button_Paint);
			// 
			// label_Erase_Banner
			// 
			this.label_Erase_Banner.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right))));
			this.label_Erase_Banner.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
			this.label_Erase_Banner.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label_Erase_Banner.Font = new System.Drawing.Font("Arial", 13F);
			this.label_Erase_Banner.Location = new System.Drawing.Point(10, 10);
			this.label_Erase_Banner.Margin = new System.Windows.Forms.Padding(10, 10, 10, 3);
			this.label_Erase_Banner.Name = "label_Erase_Banner";
			this.label_Erase_Banner.Size = new System.Drawing.Size(549, 25);
			this.label_Erase_Banner.TabIndex = 1;
			this.label_Erase_Banner.Text = "Erase All Recorded Data From Inserted ElsaLix Media Card";
			this.label_Erase_Banner.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// tableLayoutPanel2
			// 
			this.tableLayoutPanel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right))));
			this.tableLayoutPanel2.AutoSize = true;
			this.tableLayoutPanel2.ColumnCount = 2;
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel2.Controls.Add(this.label_Erase_Status, 1, 0);
			this.tableLayoutPanel2.Controls.Add(this.label_Erase_Status_Title, 0, 0);
			this.tableLayoutPanel2.Location = new System.Drawing.Point(10, 324);
			this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(10, 6, 10, 6);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			this.tableLayoutPanel2.RowCount = 1;
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel2.Size = new System.Drawing.Size(549, 25);
			this.tableLayoutPanel2.TabIndex = 6;
			// 
			// label_Erase_Status
			// 
			this.label_Erase_Status.AutoSize = true;
			this.label_Erase_Status.BackColor = System.Drawing.Color.White;
			this.label_Erase_Status.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label_Erase_Status.Location = new System.Drawing.Point(51, 1);
			this.label_Erase_Status.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
			this.label_Erase_Status.Name = "label_Erase_Status";
			this.label_Erase_Status.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.label_Erase_Status.Size = new System.Drawing.Size(498, 23);
			this.label_Erase_Status.TabIndex = 0;
			this.label_Erase_Status.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label_Erase_Status_Title
			// 
			this.label_Erase_Status_Title.AutoSize = true;
			this.label_Erase_Status_Title.BackColor = System.Drawing.Color.LightSkyBlue;
			this.label_Erase_Status_Title.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label_Erase_Status_Title.Location = new System.Drawing.Point(0, 1);
			this.label_Erase_Status_Title.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
			this.label_Erase_Status_Title.Name = "label_Erase_Status_Title";
			this.label_Erase_Status_Title.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.label_Erase_Status_Title.Size = new System.Drawing.Size(51, 23);
			this.label_Erase_Status_Title.TabIndex = 0;
			this.label_Erase_Status_Title.Text = "Status:";
			this.label_Erase_Status_Title.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tableLayoutPanel4
			// 
			this.tableLayoutPanel4.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.tableLayoutPanel4.ColumnCount = 3;
			this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel4.Controls.Add(this.tableLayoutPanel10, 2, 0);
			this.tableLayoutPanel4.Controls.Add(this.panel1, 1, 0);
			this.tableLayoutPanel4.Controls.Add(this.label_Erase_WriteLock, 0, 0);
			this.tableLayoutPanel4.Location = new System.Drawing.Point(13, 43);
			this.tableLayoutPanel4.Name = "tableLayoutPanel4";
			this.tableLayoutPanel4.RowCount = 1;
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel4.Size = new System.Drawing.Size(542, 164);
			this.tableLayoutPanel4.TabIndex = 0;
			// 
			// tableLayoutPanel10
			// 
			this.tableLayoutPanel10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.tableLayoutPanel10.AutoSize = true;
			this.tableLayoutPanel10.ColumnCount = 2;
			this.tableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 137F));
			this.tableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel10.Controls.Add(this.label_Erase_UnitInfo_1, 0, 0);
			this.tableLayoutPanel10.Controls.Add(this.label_Erase_UnitInfo_RecordedCh1, 1, 0);
			this.tableLayoutPanel10.Controls.Add(this.label_Erase_UnitInfo_2, 0, 1);
			this.tableLayoutPanel10.Controls.Add(this.label_Erase_UnitInfo_RecordedCh2, 1, 1);
			this.tableLayoutPanel10.Controls.Add(this.label_Erase_UnitInfo_3, 0, 2);
			this.tableLayoutPanel10.Controls.Add(this.label_Erase_UnitInfo_NSessions, 1, 2);
			this.tableLayoutPanel10.Controls.Add(this.label_Erase_UnitInfo_4, 0, 3);
			this.tableLayoutPanel10.Controls.Add(this.label_Erase_UnitInfo_OpenTS, 1, 3);
			this.tableLayoutPanel10.Controls.Add(this.label_Erase_UnitInfo_5, 0, 4);
			this.tableLayoutPanel10.Controls.Add(this.label_Erase_UnitInfo_CloseTS, 1, 4);
			this.tableLayoutPanel10.Controls.Add(this.label_Erase_UnitInfo_6, 0, 5);
			this.tableLayoutPanel10.Controls.Add(this.label_Erase_UnitInfo_MediaInfo, 1, 5);
			this.tableLayoutPanel10.Location = new System.Drawing.Point(157, 7);
			this.tableLayoutPanel10.Margin = new System.Windows.Forms.Padding(9, 3, 9, 3);
			this.tableLayoutPanel10.Name = "tableLayoutPanel10";
			this.tableLayoutPanel10.RowCount = 6;
			this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel10.Size = new System.Drawing.Size(376, 150);
			this.tableLayoutPanel10.TabIndex = 0;
			// 
			// label_Erase_UnitInfo_1
			// 
			this.label_Erase_UnitInfo_1.AutoSize = true;
			this.label_Erase_UnitInfo_1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.label_Erase_UnitInfo_1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label_Erase_UnitInfo_1.Location = new System.Drawing.Point(0, 1);
			this.label_Erase_UnitInfo_1.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
			this.label_Erase_UnitInfo_1.Name = "label_Erase_UnitInfo_1";
			this.label_Erase_UnitInfo_1.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.label_Erase_UnitInfo_1.Size = new System.Drawing.Size(137, 23);
			this.label_Erase_UnitInfo_1.TabIndex = 0;
			this.label_Erase_UnitInfo_1.Text = "Recorded (Channel 1)";
			this.label_Erase_UnitInfo_1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label_Erase_UnitInfo_RecordedCh1
			// 
			this.label_Erase_UnitInfo_RecordedCh1.AutoSize = true;
			this.label_Erase_UnitInfo_RecordedCh1.BackColor = System.Drawing.Color.White;
			this.label_Erase_UnitInfo_RecordedCh1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label_Erase_UnitInfo_RecordedCh1.Location = new System.Drawing.Point(137, 1);
			this.label_Erase_UnitInfo_RecordedCh1.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
			this.label_Erase_UnitInfo_RecordedCh1.Name = "label_Erase_UnitInfo_RecordedCh1";
			this.label_Erase_UnitInfo_RecordedCh1.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.label_Erase_UnitInfo_RecordedCh1.Size = new System.Drawing.Size(239, 23);
			this.label_Erase_UnitInfo_RecordedCh1.TabIndex = 0;
			this.label_Erase_UnitInfo_RecordedCh1.Text = "-";
			this.label_Erase_UnitInfo_RecordedCh1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label_Erase_UnitInfo_2
			// 
			this.label_Erase_UnitInfo_2.AutoSize = true;
			this.label_Erase_UnitInfo_2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.label_Erase_UnitInfo_2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label_Erase_UnitInfo_2.Location = new System.Drawing.Point(0, 26);
			this.label_Erase_UnitInfo_2.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
			this.label_Erase_UnitInfo_2.Name = "label_Erase_UnitInfo_2";
			this.label_Erase_UnitInfo_2.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.label_Erase_UnitInfo_2.Size = new System.Drawing.Size(137, 23);
			this.label_Erase_UnitInfo_2.TabIndex = 0;
			this.label_Erase_UnitInfo_2.Text = "Recorded (Channel 2)";
			this.label_Erase_UnitInfo_2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label_Erase_UnitInfo_RecordedCh2
			// 
			this.label_Erase_UnitInfo_RecordedCh2.AutoSize = true;
			this.label_Erase_UnitInfo_RecordedCh2.BackColor = System.Drawing.Color.White;
			this.label_Erase_UnitInfo_RecordedCh2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label_Erase_UnitInfo_RecordedCh2.Location = new System.Drawing.Point(137, 26);
			this.label_Erase_UnitInfo_RecordedCh2.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
			this.label_Erase_UnitInfo_RecordedCh2.Name = "label_Erase_UnitInfo_RecordedCh2";
			this.label_Erase_UnitInfo_RecordedCh2.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.label_Erase_UnitInfo_RecordedCh2.Size = new System.Drawing.Size(239, 23);
			this.label_Erase_UnitInfo_RecordedCh2.TabIndex = 0;
			this.label_Erase_UnitInfo_RecordedCh2.Text = "-";
			this.label_Erase_UnitInfo_RecordedCh2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label_Erase_UnitInfo_3
			// 
			this.label_Erase_UnitInfo_3.AutoSize = true;
			this.label_Erase_UnitInfo_3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.label_Erase_UnitInfo_3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label_Erase_UnitInfo_3.Location = new System.Drawing.Point(0, 51);
			this.label_Erase_UnitInfo_3.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
			this.label_Erase_UnitInfo_3.Name = "label_Erase_UnitInfo_3";
			this.label_Erase_UnitInfo_3.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.label_Erase_UnitInfo_3.Size = new System.Drawing.Size(137, 23);
			this.label_Erase_UnitInfo_3.TabIndex = 0;
			this.label_Erase_UnitInfo_3.Text = "Number of Sessions";
			this.label_Erase_UnitInfo_3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label_Erase_UnitInfo_NSessions
			// 
			this.label_Erase_UnitInfo_NSessions.AutoSize = true;
			this.label_Erase_UnitInfo_NSessions.BackColor = System.Drawing.Color.White;
			this.label_Erase_UnitInfo_NSessions.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label_Erase_UnitInfo_NSessions.Location = new System.Drawing.Point(137, 51);
			this.label_Erase_UnitInfo_NSessions.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
			this.label_Erase_UnitInfo_NSessions.Name = "label_Erase_UnitInfo_NSessions";
			this.label_Erase_UnitInfo_NSessions.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.label_Erase_UnitInfo_NSessions.Size = new System.Drawing.Size(239, 23);
			this.label_Erase_UnitInfo_NSessions.TabIndex = 0;
			this.label_Erase_UnitInfo_NSessions.Text = "-";
			this.label_Erase_UnitInfo_NSessions.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label_Erase_UnitInfo_4
			// 
			this.label_Erase_UnitInfo_4.AutoSize = true;
			this.label_Erase_UnitInfo_4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.label_Erase_UnitInfo_4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label_Erase_UnitInfo_4.Location = new System.Drawing.Point(0, 76);
			this.label_Erase_UnitInfo_4.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
			this.label_Erase_UnitInfo_4.Name = "label_Erase_UnitInfo_4";
			this.label_Erase_UnitInfo_4.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.label_Erase_UnitInfo_4.Size = new System.Drawing.Size(137, 23);
			this.label_Erase_UnitInfo_4.TabIndex = 0;
			this.label_Erase_UnitInfo_4.Text = "Open Time Stamp";
			this.label_Erase_UnitInfo_4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label_Erase_UnitInfo_OpenTS
			// 
			this.label_Erase_UnitInfo_OpenTS.AutoSize = true;
			this.label_Erase_UnitInfo_OpenTS.BackColor = System.Drawing.Color.White;
			this.label_Erase_UnitInfo_OpenTS.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label_Erase_UnitInfo_OpenTS.Location = new System.Drawing.Point(137, 76);
			this.label_Erase_UnitInfo_OpenTS.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
			this.label_Erase_UnitInfo_OpenTS.Name = "label_Erase_UnitInfo_OpenTS";
			this.label_Erase_UnitInfo_OpenTS.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.label_Erase_UnitInfo_OpenTS.Size = new System.Drawing.Size(239, 23);
			this.label_Erase_UnitInfo_OpenTS.TabIndex = 0;
			this.label_Erase_UnitInfo_OpenTS.Text = "-";
			this.label_Erase_UnitInfo_OpenTS.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label_Erase_UnitInfo_5
			// 
			this.label_Erase_UnitInfo_5.AutoSize = true;
			this.label_Erase_UnitInfo_5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.label_Erase_UnitInfo_5.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label_Erase_UnitInfo_5.Location = new System.Drawing.Point(0, 101);
			this.label_Erase_UnitInfo_5.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
			this.label_Erase_UnitInfo_5.Name = "label_Erase_UnitInfo_5";
			this.label_Erase_UnitInfo_5.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.label_Erase_UnitInfo_5.Size = new System.Drawing.Size(137, 23);
			this.label_Erase_UnitInfo_5.TabIndex = 0;
			this.label_Erase_UnitInfo_5.Text = "Close Time Stamp";
			this.label_Erase_UnitInfo_5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label_Erase_UnitInfo_CloseTS
			// 
			this.label_Erase_UnitInfo_CloseTS.AutoSize = true;
			this.label_Erase_UnitInfo_CloseTS.BackColor = System.Drawing.Color.White;
			this.label_Erase_UnitInfo_CloseTS.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label_Erase_UnitInfo_CloseTS.Location = new System.Drawing.Point(137, 101);
			this.label_Erase_UnitInfo_CloseTS.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
			this.label_Erase_UnitInfo_CloseTS.Name = "label_Erase_UnitInfo_CloseTS";
			this.label_Erase_UnitInfo_CloseTS.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.label_Erase_UnitInfo_CloseTS.Size = new System.Drawing.Size(239, 23);
			this.label_Erase_UnitInfo_CloseTS.TabIndex = 0;
			this.label_Erase_UnitInfo_CloseTS.Text = "-";
			this.label_Erase_UnitInfo_CloseTS.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label_Erase_UnitInfo_6
			// 
			this.label_Erase_UnitInfo_6.AutoSize = true;
			this.label_Erase_UnitInfo_6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.label_Erase_UnitInfo_6.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label_Erase_UnitInfo_6.Location = new System.Drawing.Point(0, 126);
			this.label_Erase_UnitInfo_6.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
			this.label_Erase_UnitInfo_6.Name = "label_Erase_UnitInfo_6";
			this.label_Erase_UnitInfo_6.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.label_Erase_UnitInfo_6.Size = new System.Drawing.Size(137, 23);
			this.label_Erase_UnitInfo_6.TabIndex = 0;
			this.label_Erase_UnitInfo_6.Text = "Media Type";
			this.label_Erase_UnitInfo_6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label_Erase_UnitInfo_MediaInfo
			// 
			this.label_Erase_UnitInfo_MediaInfo.AutoSize = true;
			this.label_Erase_UnitInfo_MediaInfo.BackColor = System.Drawing.Color.White;
			this.label_Erase_UnitInfo_MediaInfo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label_Erase_UnitInfo_MediaInfo.Location = new System.Drawing.Point(137, 126);
			this.label_Erase_UnitInfo_MediaInfo.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
			this.label_Erase_UnitInfo_MediaInfo.Name = "label_Erase_UnitInfo_MediaInfo";
			this.label_Erase_UnitInfo_MediaInfo.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.label_Erase_UnitInfo_MediaInfo.Size = new System.Drawing.Size(239, 23);
			this.label_Erase_UnitInfo_MediaInfo.TabIndex = 0;
			this.label_Erase_UnitInfo_MediaInfo.Text = "-";
			this.label_Erase_UnitInfo_MediaInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panel1
			// 
			this.panel1.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.panel1.BackColor = System.Drawing.Color.White;
			this.panel1.BackgroundImage = Main.Properties.Resources.ElsaLix_SD_card;
			this.panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.panel1.Controls.Add(this.panel_Erase_DriveLetterFade);
			this.panel1.Location = new System.Drawing.Point(23, 7);
			this.panel1.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(125, 150);
			this.panel1.TabIndex = 0;
			// 
			// panel_Erase_DriveLetterFade
			// 
			this.panel_Erase_DriveLetterFade.BackColor = System.Drawing.Color.Transparent;
			this.panel_Erase_DriveLetterFade.Controls.Add(this.label_Erase_DriveLetter);
			this.panel_Erase_DriveLetterFade.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel_Erase_DriveLetterFade.Location = new System.Drawing.Point(0, 0);
			this.panel_Erase_DriveLetterFade.Name = "panel_Erase_DriveLetterFade";
			this.panel_Erase_DriveLetterFade.Size = new System.Drawing.Size(125, 150);
			this.panel_Erase_DriveLetterFade.TabIndex = 0;
			this.panel_Erase_DriveLetterFade.Click += new System.EventHandler(this.panel_Erase_ClickUpdate);
			// 
			// label_Erase_DriveLetter
			// 
			this.label_Erase_DriveLetter.BackColor = System.Drawing.Color.Transparent;
			this.label_Erase_DriveLetter.Font = new System.Drawing.Font("Verdana", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label_Erase_DriveLetter.Location = new System.Drawing.Point(16, 83);
			this.label_Erase_DriveLetter.Name = "label_Erase_DriveLetter";
			this.label_Erase_DriveLetter.Size = new System.Drawing.Size(62, 52);
			this.label_Erase_DriveLetter.TabIndex = 0;
			this.label_Erase_DriveLetter.Text = "Z:";
			this.label_Erase_DriveLetter.Click += new System.EventHandler(this.panel_Erase_ClickUpdate);
			// 
			// label_Erase_WriteLock
			// 
			this.label_Erase_WriteLock.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label_Erase_WriteLock.Font = new System.Drawing.Font("Arial", 16F);
			this.label_Erase_WriteLock.ForeColor = System.Drawing.Color.Red;
			this.label_Erase_WriteLock.Location = new System.Drawing.Point(0, 0);
			this.label_Erase_WriteLock.Margin = new System.Windows.Forms.Padding(0);
			this.label_Erase_WriteLock.Name = "label_Erase_WriteLock";
			this.label_Erase_WriteLock.Padding = new System.Windows.Forms.Padding(0, 40, 0, 0);
			this.label_Erase_WriteLock.Size = new System.Drawing.Size(20, 164);
			this.label_Erase_WriteLock.TabIndex = 0;
			this.label_Erase_WriteLock.Text = "▶";
			// 
			// panel2
			// 
			this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right))));
			this.panel2.BackColor = System.Drawing.Color.White;
			this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel2.Controls.Add(this.richTextBox_Erase_Notes);
			this.panel2.Location = new System.Drawing.Point(10, 215);
			this.panel2.Margin = new System.Windows.Forms.Padding(10, 3, 10, 3);
			this.panel2.Name = "panel2";
			this.panel2.Padding = new System.Windows.Forms.Padding(9, 5, 9, 5);
			this.panel2.Size = new System.Drawing.Size(549, 100);
			this.panel2.TabIndex = 0;
			// 
			// richTextBox_Erase_Notes
			// 
			this.richTextBox_Erase_Notes.BackColor = System.Drawing.Color.White;
			this.richTextBox_Erase_Notes.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.richTextBox_Erase_Notes.Cursor = System.Windows.Forms.Cursors.Default;
			this.richTextBox_Erase_Notes.DetectUrls = false;
			this.richTextBox_Erase_Notes.Dock = System.Windows.Forms.DockStyle.Fill;
			this.richTextBox_Erase_Notes.Location = new System.Drawing.Point(9, 5);
			this.richTextBox_Erase_Notes.Margin = new System.Windows.Forms.Padding(9, 3, 9, 3);
			this.richTextBox_Erase_Notes.Name = "richTextBox_Erase_Notes";
			this.richTextBox_Erase_Notes.ReadOnly = true;
			this.richTextBox_Erase_Notes.ShortcutsEnabled = false;
			this.richTextBox_Erase_Notes.Size = new System.Drawing.Size(529, 88);
			this.richTextBox_Erase_Notes.TabIndex = 0;
			this.richTextBox_Erase_Notes.TabStop = false;
			this.richTextBox_Erase_Notes.Text = "";
			// 
			// ASLMediaErase
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(569, 399);
			this.Controls.Add(this.tableLayoutPanel1);
			this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimizeBox = false;
			this.Name = "ASLMediaErase";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "ElsaLix Secure Digital Media Card Erase";
			this.Activated += new System.EventHandler(this.ASLMediaErase_Activated);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ASLMediaErase_FormClosing);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.tableLayoutPanel_Erase_Action.ResumeLayout(false);
			this.tableLayoutPanel_Erase_Action.PerformLayout();
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel2.PerformLayout();
			this.tableLayoutPanel4.ResumeLayout(false);
			this.tableLayoutPanel4.PerformLayout();
			this.tableLayoutPanel10.ResumeLayout(false);
			this.tableLayoutPanel10.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel_Erase_DriveLetterFade.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		
		private System.ComponentModel.IContainer components;
		private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel_Erase_Action;
        public RoundedButton button_Erase_Close;
        public RoundedButton button_Erase_Erase;
        public Label label_Erase_Banner;
        private TableLayoutPanel tableLayoutPanel2;
        private TableLayoutPanel tableLayoutPanel4;
        private Panel panel1;
        private TableLayoutPanel tableLayoutPanel10;
        private Label label_Erase_UnitInfo_1;
        public Label label_Erase_UnitInfo_RecordedCh1;
        private Label label_Erase_UnitInfo_2;
        public Label label_Erase_UnitInfo_RecordedCh2;
        private Label label_Erase_UnitInfo_3;
        public Label label_Erase_UnitInfo_NSessions;
        private Label label_Erase_UnitInfo_4;
        public Label label_Erase_UnitInfo_OpenTS;
        private Label label_Erase_UnitInfo_5;
        public Label label_Erase_UnitInfo_CloseTS;
        private Label label_Erase_UnitInfo_6;
        public Label label_Erase_UnitInfo_MediaInfo;
        public Label label_Erase_Status;
        private Label label_Erase_Status_Title;
        private Panel panel2;
        /// <summary>
        /// Its designer text "Z:" is replaced by the real drive letter in the first
        /// ui_updateSDImage.
        /// </summary>
        private Label label_Erase_DriveLetter;
        public Panel panel_Erase_DriveLetterFade;
        public Label label_Erase_WriteLock;
        public RoundedButton button_Erase_Eject;
        public RichTextBox richTextBox_Erase_Notes;
    }
}
