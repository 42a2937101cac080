using System;
using System.Threading;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Text;

namespace Main
{
	/*
	  This is now just the Main Terminal display, and Terminal tab.
	 */
	internal class TermPanel : IF_ZENDADORTermFeed, IF_ZENDADORTermLine, IF_NotifyComChange
	{
		public enum PanelStates  { DISCONNECTED, CONNECTED_NOFOCUS, CONNECTED };
		/// <summary>
		/// Defaults to DISCONNECTED, the first member, so ShowTermFocus leaves the frame colour
		/// alone until it sees a different state.
		/// </summary>
		public PanelStates currentState;

		// Static for now...
		static Color color_focus_NotConnected = Color.FromArgb(255, 64, 64);  // red
		static Color color_focus_ConnectedOut = Color.FromArgb(240, 180, 150); // amber
		static Color color_focus_Connected    = Color.FromArgb(170, 255, 170); // light green

		// Lock used to wake up the repaint thread
		private static readonly object _lockObject = new object();

		// Only allow this number of lines of StringBuilder
		private const int BUFFERLINES_POWER = 10; // 2^10 = 1024
		/// <summary>
		/// Must stay a power of two and equal 2^BUFFERLINES_POWER, because every ring index wraps
		/// with "&amp; (BUFFERLINES - 1)". For example, (0 - 1) &amp; 1023 = 1023.
		/// </summary>
		private const int BUFFERLINES = 1024; // 2^10 = 1024

		private bool ColourInvert;  // basically not used.

		// Max Number of rows on the screen instantaneously -- passed from ui_paintComponent
		private int nrows;
		// Max number of characters per line -- passed from ui_paintComponent
		private int ncols;

		// Ring buffer, filled by comport Rx process only
		TermLine[] termLines = new TermLine[BUFFERLINES];

		// Rx pointer in ring buffer -- lockObject
		private int bufferIndex;

		// Number of TermLines in the buffer
		private int bufferSize;

		// Line processing pointer in ring buffer -- shadows bufferIndex when
		// lineList (callback pointer list) is empty.
		private int lineBufferIndex;

		// Line counter in ring buffer
		private long lineCounter;

		// Is a repaint request pending
		private bool repaintRequested;

		// Display font
		private Font termFont;

		// Controls handed over by the form
		private TableLayoutPanel tableLayoutPanel;
		private Panel termPanelDisplay;
		private Button connectButton;

		// Stops the worker threads
		private bool quitFlag;

		// For the line by line send process,
		// and the logfile writing process.
		private ASLProductInfo ASLProductInfo = new ASLProductInfo(); // create a dummy at the start
		private List<IF_ZENDADORTermLine> lineList = new List<IF_ZENDADORTermLine>();

		/// <summary>
		/// Starts the repaint and line-delivery threads, which run until Quit() sets quitFlag. The
		/// panel registers itself as a line handler, so every finished line also reaches
		/// ASLProductInfo.
		/// </summary>
		public TermPanel(TableLayoutPanel tableLayoutPanel, Panel termPanelDisplay, Button connectButton)
		{
			this.tableLayoutPanel = tableLayoutPanel;
			this.termPanelDisplay = termPanelDisplay;
			this.connectButton    = connectButton;

			ColourInvert = false; // Default...
			SetFontSize(Preferences.GetTermFontSize(), false); // Does not update pic

			Clear(false); // do not update pic

			repaintRequested = false;

			Thread rt = new Thread(this.RepaintThread);
			rt.Start();

			Thread lt = new Thread(this.LineBuildThread);
			lt.Start();

			// Add ourself to the callback list
			AddTermLineHandler(this);
		}

		/// <summary>
		/// Both monitors are pulsed because the line thread waits with no timeout and would never
		/// see quitFlag otherwise. The repaint thread would only notice after its 800 ms timeout.
		/// PulseAll must be called while holding the lock, hence the lock blocks.
		/// </summary>
		public void Quit()
		{
			quitFlag = true;
			lock(_lockObject)
			{
				try
				{
					Monitor.PulseAll(_lockObject);
				}
				catch(Exception)
				{
				}
			}
			lock (lineList)
			{
				try
				{
					Monitor.PulseAll(lineList);
				}
				catch(Exception)
				{
				}
			}
		}

		private int repaintDelay_ms = 100;

		/// <summary>
		/// While a repaint is pending, the panel is invalidated every repaintDelay_ms until the
		/// paint handler clears repaintRequested. Otherwise the thread sleeps on _lockObject.
		/// </summary>
		private void RepaintThread()
		{
			while(!quitFlag)
			{
				if(repaintRequested)
				{
					GUISupport.safeInvalidate(termPanelDisplay);
					try
					{
						Thread.Sleep(repaintDelay_ms);
					}
					catch(Exception) //(InterruptedException e)
					{
					}
				}
				else
				{
					try
					{
						lock(_lockObject)
						{
							// The timeout means quitFlag is checked at least every 800 ms, even
							// when no pulse arrives.
							Monitor.Wait(_lockObject, 800);  // wait till woken up
						}
					}
					catch(Exception) //(InterruptedException e)
					{ // do nothing for thread issues
					}
				}
			}
		}

		///////////////////////////////////
		// Section for Callbacks/Interfaces
		///////////////////////////////////

		// This is for the NotifyComChange interface
		public void NotifyComUpdate()
		{
			// That's enough to show updated connect status
			ShowTermFocus();

			// That's enough to show updated connect status
			if(AntiTerm.ComPort.IsConnected())
			{
				GUISupport.safeSetButtonText(connectButton, "Disconnect");
			}
			else
			{
				GUISupport.safeSetButtonText(connectButton, "Connect");
			}
		}

		public void AddTermLineHandler(IF_ZENDADORTermLine newLineFeedItem)
		{
			lock(lineList)
			{
				lineList.Add(newLineFeedItem);
			}
		}

		public void RemoveTermLineHandler(IF_ZENDADORTermLine newLineFeedItem)
		{
			lock(lineList)
			{
				try
				{
					lineList.Remove(newLineFeedItem);
				}
				catch(Exception) // Means element not in list
				{
				}
			}
		}

		public void NewLine(string line)
		{
			ASLProductInfo.NewLine(line);
		}

		public void ShowTermFocus()
		{
			PanelStates newState = PanelStates.DISCONNECTED;

			if(!AntiTerm.ComPort.IsConnected())
			{
				newState = PanelStates.DISCONNECTED;
			}
			else if(AntiTerm.MainForm.IsTermInFocus())
			{
				newState = PanelStates.CONNECTED;
			}
			else
			{
				newState = PanelStates.CONNECTED_NOFOCUS;
			}

			// Only a state change touches the colour, so repeated calls cost nothing on the UI.
			if(newState != currentState)
			{
				Color newColor = color_focus_NotConnected;
				switch(newState)
				{
					case PanelStates.DISCONNECTED: 
						newColor = color_focus_NotConnected;
						break;
					case PanelStates.CONNECTED_NOFOCUS: 
						newColor = color_focus_ConnectedOut;
						break;
					case PanelStates.CONNECTED: 
						newColor = color_focus_Connected;
						break;
				}

				currentState = newState;

				// Change color to reflect new state, first
				// see whether we are running from a different thread
				try
				{
					// Once the handle exists, the colour is set through BeginInvoke so the change
					// runs on the UI thread, whichever thread called. Before that there is nothing
					// to post to, so the property is set directly.
					if(tableLayoutPanel.IsHandleCreated)
					{
						tableLayoutPanel.BeginInvoke((Action)(() =>
						{
							tableLayoutPanel.BackColor = newColor;
						}));
					}
					else
					{
						tableLayoutPanel.BackColor = newColor;
					}
				}
				catch(Exception e)
				{
					Console.WriteLine("TermPanel:ShowTermFocus: " + e);
				}
			}
		}

		////////////////////////////////////////
		// get storage details
		///////////////////////////////////////

		public long GetLineCounter()
		{
			return lineCounter;
		}

		public int GetBufferSize()
		{
			return bufferSize;
		}

		public int GetContentSize()
		{
			// Count the length of all the lines in the
			// buffer and reduce this by the number of lines in the buffer
			// to give the actually needed buffer size
			//
			int charCount = 0;
			// The oldest line sits bufferSize-1 slots behind the current one. With bufferIndex 5
			// and bufferSize 1024, (5 - 1023) & 1023 = 6, the slot just after the current line.
			int index = (bufferIndex - (bufferSize-1)) & (BUFFERLINES - 1);
			for(int i=0; i<bufferSize; ++i)
			{
				charCount += termLines[index].getUsed();
				index = (index+1) & (BUFFERLINES - 1);
			}
			// One separator is added per gap between lines: lines of 10, 0 and 4 chars give 14 + 2
			// = 16.
			if(bufferSize > 0)
			{
				charCount += (bufferSize - 1);
			}

			return charCount;
		}

		//////////////////////////////////////
		// Manage the contents
		//////////////////////////////////////
		public void Clear(bool update)
		{
			// bufferSize starts at 1, not 0, because the line being filled always counts, even
			// when empty. Every slot gets a fresh 128-byte TermLine, so grown line storage is
			// dropped.
			bufferIndex = 0;
			lineBufferIndex = 0;
			bufferSize  = 1;
			lineCounter = 0;
			for(int i=0; i<BUFFERLINES; ++i)
			{
				termLines[i] = new TermLine(128, this);
			}

			if(update)
			{
				Repaint(200);
			}
		}

		public void SetFontSize(double newFontSize, bool update)
		{
			if (newFontSize < TermSettings.TERM_MIN_FONT_SIZE)
			{
				newFontSize = TermSettings.TERM_MIN_FONT_SIZE;
			}
			if (newFontSize > TermSettings.TERM_MAX_FONT_SIZE)
			{
				newFontSize = TermSettings.TERM_MAX_FONT_SIZE;
			}

			// The size is clamped to the same 3..50 range TermSettings uses, then scaled for the
			// display.
			float size = (float)DisplayScale.Scale(newFontSize);
			this.termFont = new Font("Courier New", size, FontStyle.Regular);
			if(update)
			{
				Repaint(200);
			}
		}

		public void FontSizePlus(bool update)
		{
			Preferences.SetTermFontSize(Preferences.GetTermFontSize() + 1, false);
			SetFontSize(Preferences.GetTermFontSize(), false);  // Pushes the term font until shutdown
			if(update)
			{
				Repaint(200);
			}
		}

		public void FontSizeMinus(bool update)
		{
			Preferences.SetTermFontSize(Preferences.GetTermFontSize() - 1, false);
			SetFontSize(Preferences.GetTermFontSize(), false);  // Pushes the term font until shutdown
			if(update)
			{
				Repaint(200);
			}
		}

		///////////////////////////////////////////
		// This section add a char/line to the list.
		// Most important is the fact that we can
		// wake up the LimbList thread.

		public void NewChar(char ch)
		{
			TermLine currentLine = termLines[bufferIndex];
			// Only CR, LF and TAB below 32 are interpreted. Other control chars are stored and
			// later shown as spaces by getText.
			if(ch < 32)
			{
				if(ch == '\r')
				{			
					// In CR_CRLF mode a CR becomes a line feed. Otherwise it moves the write
					// position to column 0 so following chars overwrite the line: "abcdef\rXY"
					// shows "XYcdef".
					if(Preferences.GetTermDisplayCR() == TermSettings.TermDisplayCR.CR_CRLF)
					{
						// handle the CR_LF display option here
						// repeated CR's are just treated as normal
						ch = '\n';
					}
					else
					{
						// The original CR position is immediately
						// chaned by the new char, i.e overwritten.
						currentLine.setIndex(0);
						return;
					}
				}
				if(ch == '\n')
				{
					// bufferSize stops growing at BUFFERLINES. From then on each new line reuses
					// the oldest slot, which clear() empties.
					if(bufferSize != BUFFERLINES)
					{
						++bufferSize;
					}
					bufferIndex = (bufferIndex + 1) & (BUFFERLINES - 1);
					termLines[bufferIndex].clear();  // also resets index
					++lineCounter;
					Repaint(100);

					// Wake up the lineList thread
					lock (lineList)
					{
						try
						{
							Monitor.PulseAll(lineList);
						}
						catch(Exception)
						{
						}
					}
					return; // Normal OK exit
				}
				if(ch == '\t')
				{
					currentLine.addTab(); // OK for tab, no exit
					return;
				}
			}
			// Fall to here for normal chars
			currentLine.addByte((byte)ch);
			Repaint(100);
		}

		/// <summary>
		/// Bulk form of NewChar for len bytes of data. Here CR always returns to column 0 whatever
		/// the display-CR setting, and one repaint is requested for the whole batch rather than per
		/// char.
		/// </summary>
		public void Add(byte[] data, int len)
		{
			TermLine currentLine = termLines[bufferIndex];
			for(int i=0; i<len; ++i)
			{
				byte ch = data[i];
				if(ch < ' ')
				{
					if(ch == (byte)'\r')
					{			
						// The original CR position is immediately
						// chaned by the new char, i.e overwritten.
						currentLine.setIndex(0);
						continue;
					}
					if(ch == '\t')
					{
						currentLine.addTab();
						continue;
					}
					if(ch == '\n')
					{
						if(bufferSize != BUFFERLINES)
						{
							++bufferSize;
						}
						bufferIndex = (bufferIndex + 1) & (BUFFERLINES - 1);
						// currentLine must follow the move, or later bytes in this batch would
						// land on the finished line.
						currentLine = termLines[bufferIndex];
						currentLine.clear();  // also resets index
						++lineCounter;

						// Wake up the lineList thread
						lock (lineList)
						{
							try
							{
								Monitor.PulseAll(lineList);
							}
							catch(Exception)
							{
							}
						}
						continue;
					}
				}
				currentLine.addByte(ch);
			}
			Repaint(100);
		}




		/////////////////////////////////
		// Repaint -- this section determines
		// whether to actually do a repaint,
		// or just leave the timer to shedule it.
		// Then if repaintRequested == true, it does not do
		// any pulse.  Instead the currently scheduled repaint,
		// on exit of sleep -- will check for another repaint,
		// and do it then.
		public void Repaint(int delay_ms)
		{
			// The delay is stored even when a repaint is already pending; that repaint picks it up
			// on its next sleep. Only the first call pulses, so a burst of chars causes no extra
			// wake-ups.
			repaintDelay_ms = delay_ms;
			if(!repaintRequested)
			{
				lock(_lockObject)
				{
					repaintRequested = true;
					try
					{
						Monitor.PulseAll(_lockObject);
					}
					catch(Exception)
					{					
					}
				}
			}
		}

		/////////////////////////
		// Internal painting aids
		/////////////////////////

		public string ToString()
		{
			int maxWidth = 0;
			return ToString(ref maxWidth);
		}

		public string ToString(ref int maxWidth)
		{
			// Capacity of content plus BUFFERLINES covers the '\n' appended after every line,
			// including the last.
			StringBuilder sb = new StringBuilder(GetContentSize() + BUFFERLINES);

			maxWidth = 0;
			int index = (bufferIndex - (bufferSize-1)) & (BUFFERLINES - 1);
			for(int i=0; i<bufferSize; ++i)
			{
				string line = termLines[index].getText();
				if(maxWidth < line.Length)
				{
					maxWidth = line.Length;
				}
				sb.Append(line);
				sb.Append('\n');
				index = (index+1) & (BUFFERLINES - 1);
			}

			return sb.ToString();
		}

		/*
		  ui_paintComponent is called from an event queue, and runs in
		  that thread.  It is switched off or on with repaintRequested
		 */
		public void ui_paintComponent(object sender, PaintEventArgs e)
		{
			// Act on the repaint request as soon as possible
			repaintRequested = false;

			Graphics g = e.Graphics;

			if(termPanelDisplay == null)
			{
				return;
			}

			e.Graphics.PageUnit = GraphicsUnit.Pixel;

			textBrush = Brushes.Black;
			backgroundBrush = Brushes.White;
			if(this.ColourInvert)
			{
				textBrush = Brushes.White;
				backgroundBrush = Brushes.Black;
			}

			Rectangle rect = termPanelDisplay.ClientRectangle;
			int width = rect.Width - 2;   // for 1 pix border
			int height = rect.Height;

			g.FillRectangle(backgroundBrush, rect);

			// The width of 30 'W's divided by 30 gives the per-char width of the fixed-width font
			// with less rounding than measuring one char.
			SizeF stringSize = g.MeasureString("WWWWWWWWWWWWWWWWWWWWWWWWWWWWWW", termFont);
			double charHeight = stringSize.Height;
			double charWidth = stringSize.Width / 30.0;  // Possible rounding error?
			// Considering rect may not be a perfect char multiple, estimate 1 extra col
			// over visible boundary...
			ncols = (int)((((double)width )/ charWidth)) + 2;
			// Other direction, just knock off bits possibly at end, #rows only used
			// for bottom anchoring.
			nrows = (int)((((double)height)/ charHeight));

			// Only the newest nrows lines are drawn, so once the buffer fills the window the
			// current line sits on the bottom row. Height 300 with charHeight 15 gives 20 rows,
			// and truncation drops a partial last row.
			int localrows = nrows;
			if(localrows > bufferSize)
			{
				localrows = bufferSize;
			}

			int index = (bufferIndex - (localrows-1)) & (BUFFERLINES - 1);
			PointF point = new PointF(2,0);   // left justify

			for(int row=0; row<localrows; ++row)
			{
				TermLine thisLine = termLines[index];
				string lineText = thisLine.getText();
				int nchars = lineText.Length;
				// Text beyond ncols is cut before drawing. The getUsed check below skips only
				// empty lines.
				if(nchars > ncols)
				{
					nchars = ncols;
					lineText = lineText.Substring(0, nchars);
				}

				// Just continue if this leaves us with nothing to do.
				int lineNChar = thisLine.getUsed();
				if(lineNChar > ncols)
					lineNChar = ncols;
				
				// Only carry on if we have chars to write
				if(lineNChar > 0)
				{
					point.X  = 2;
					point.Y  = (float)(row * charHeight);
					e.Graphics.DrawString(lineText, termFont, textBrush, point); 
				}

				++index;
				index = index & (BUFFERLINES - 1);
			}

			// If status line is showing limbs, then the status line
			// might need to show different evidence of printer status
			
			if(AntiTerm.StatusLine != null)
				AntiTerm.StatusLine.ui_updateLines();

		}


		/////////////////////////////////
		// Text drawing aids (changeable)
		/////////////////////////////////
		 private Brush textBrush;
		 private Brush backgroundBrush;
		 
		/////////////////////////////
		// Line feed to metering process.
		// Triggered by new line triggered pulseAll() in addChar()
		private void LineBuildThread()
		{
			// Wait to be notified that there is something to do.

			while(!quitFlag)
			{
				// Each finished line is delivered once, in order, to every handler. The loop stops
				// at bufferIndex, the line still being filled, so a line is passed on only after
				// its '\n'.
				while(lineBufferIndex != bufferIndex) // Wait till buffers are synchronised
				{
					TermLine thisLine = termLines[lineBufferIndex];
					// if there are no line consumers, we may be an idle screen for a while
					// realise this evidences a non-synchronised Buffer fillings, which is
					// correct.
					if(lineList.Count > 0)
					{
						string lineText = thisLine.getText();
						lock(lineList)
						{
							foreach (IF_ZENDADORTermLine line in lineList)
							{
								line.NewLine(lineText);
							}
						}
					}
					lineBufferIndex = (lineBufferIndex + 1) & (BUFFERLINES - 1);
				}

				try
				{
					lock(lineList)
					{
						if(!quitFlag && lineBufferIndex == bufferIndex)
						{
							Monitor.Wait(lineList);  // wait till woken up
						}
					}
				}
				catch(Exception) //(InterruptedException e)
				{ // do nothing for thread issues
				}
			}
		}
	}



}
