/*
 * Keeps the most recent 1024 received lines in a ring of reusable TermLine objects, feeds incoming
 * characters or byte blocks into it, and paints the newest lines onto a WinForms panel. Two
 * background threads share this state: one turns repaint requests into throttled invalidations,
 * and the other waits for completed lines and passes their text to each registered
 * IF_ZENDADORTermLine handler. bufferIndex marks the line being written, and lineBufferIndex
 * trails it as lines are handed out. Quit sets the shared stop flag and pulses both monitors so
 * each thread can leave its wait.
 */
using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using System.Text;
using System.ComponentModel.Design;

namespace Main
{
	class TermPanel : IF_ZENDADORTermFeed, IF_ZENDADORTermLine, IF_NotifyComChange
	{
		internal enum PanelStates { DISCONNECTED, CONNECTED_NOFOCUS, CONNECTED };
		public PanelStates currentState = PanelStates.DISCONNECTED;
		
		const int BUFFERLINES_POWER = 10;
		/// <summary>
		/// Ring indexes wrap with &amp; (BUFFERLINES - 1), which works only because BUFFERLINES is
		/// a power of two.
		/// </summary>
		const int BUFFERLINES = (1<<BUFFERLINES_POWER);
		static readonly object _lockObject = new object();

		bool ColourInvert;

		int nrows;
		int ncols;
		static Color color_focus_NotConnected = Color.FromArgb(255, 64, 64);
		static Color color_focus_ConnectedOut = Color.FromArgb(240, 180, 150);
		static Color color_focus_Connected = Color.FromArgb(170, 255, 170);
		int bufferIndex;
		/// <summary>
		/// Number of lines in use, counting the one still being written; Clear sets it to 1 and
		/// each newline adds one until it reaches BUFFERLINES.
		/// </summary>
		int bufferSize;
		/// <summary>
		/// Next line LineBuildThread has to report; it chases bufferIndex and equals it once every
		/// completed line has been handed out.
		/// </summary>
		int lineBufferIndex;
		long lineCounter;
		/// <summary>
		/// Set by Repaint and cleared when the panel paints, so calls arriving before that paint
		/// don't pulse the repaint thread again.
		/// </summary>
		bool repaintRequested;
		int repaintDelay_ms = 100;
		Font termFont;
		TableLayoutPanel tableLayoutPanel;
		Panel termPanelDisplay;
		Button connectButton;
		TermLine[] termLines = new TermLine[BUFFERLINES];
		Brush textBrush;
		Brush backgroundBrush;
		bool quitFlag;

		ZENDADORProductInfo ZENDADORProductInfo = new ZENDADORProductInfo();
		List<IF_ZENDADORTermLine> lineList = new List<IF_ZENDADORTermLine>();

		public TermPanel(TableLayoutPanel tableLayoutPanel, Panel termPanelDisplay, Button connectButton)
		{
			this.tableLayoutPanel = tableLayoutPanel;
			this.termPanelDisplay = termPanelDisplay;
			this.connectButton = connectButton;

			ColourInvert = false;
			SetFontSize(Preferences.GetTermFontSize(), false);
			Clear(false);
			repaintRequested = false;
			Thread thread = new Thread(RepaintThread);
			thread.Start();

			Thread thread2 = new Thread(LineBuildThread);
			thread2.Start();

			// Registering itself means every completed line also reaches ZENDADORProductInfo
			// through NewLine.
			AddTermLineHandler(this);
		}
		
		public void Quit()
		{
			quitFlag = true;
			lock(_lockObject)
			{
				try
				{
					Monitor.PulseAll(_lockObject);
				}
				catch (Exception)
				{
				}
			}
			lock (lineList)
			{
				try
				{
					Monitor.PulseAll(lineList);
				}
				catch (Exception)
				{
				}

			}
		}

		public void AddTermLineHandler(IF_ZENDADORTermLine newLineFeedItem)
		{
			lock (lineList)
			{
				lineList.Add(newLineFeedItem);
			}
		}

		public void RemoveTermLineHandler(IF_ZENDADORTermLine newLineFeedItem)
		{
			lock (lineList)
			{
				try
				{
					lineList.Remove(newLineFeedItem);
				}
				catch (Exception)
				{
				}
			}
		}

		// IF_NotifyComChange
		public void NotifyComUpdate()
		{
			ShowTermFocus();
			if (AntiTerm.ComPort.IsConnected())
			{
				GUISupport.safeSetButtonText(connectButton, "Disconnect");
			}
			else
			{
				GUISupport.safeSetButtonText(connectButton, "Connect");
			}
		}

		public void NewLine(string line)
		{
			ZENDADORProductInfo.NewLine(line);
		}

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
			int sum = 0;
			// Starts at the oldest line: with bufferIndex 3 and a full ring, (3 - 1023) & 1023
			// gives 4, the slot just after the current one.
			int index = ((bufferIndex - (bufferSize - 1)) & (BUFFERLINES - 1));
			for (int i = 0; i < bufferSize; i++)
			{
				sum += termLines[index].getUsed();
				index = (index + 1) & (BUFFERLINES - 1);
			}
			if (bufferSize > 0)
			{
				// Counts one character for each break between consecutive lines, so a single empty
				// line gives 0.
				sum += (bufferSize - 1); 
			}
			return sum;
		}

		public void Clear(bool update)
		{
			bufferIndex = 0;
			lineBufferIndex = 0;
			bufferSize = 1;
			lineCounter = 0;
			for (int i = 0; i < BUFFERLINES; i++)
			{
				termLines[i] = new TermLine(128, this);
			}
			if (update)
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
			termFont = new Font("Courier New", (float)DisplayScale.Scale(newFontSize), FontStyle.Regular);
			if (update)
			{
				Repaint(200);
			}
		}

		public void FontSizePlus(bool update)
		{
			double newSize;
			// The new size is stored in Preferences first and read back from there, so the font
			// follows whatever value Preferences keeps.
			newSize = Preferences.GetTermFontSize() + 1f;
			Preferences.SetTermFontSize(newSize, false);
			SetFontSize(Preferences.GetTermFontSize(), false);
			if (update)
			{
				Repaint(200);
			}
		}

		public void FontSizeMinus(bool update)
		{
			double newSize;
			newSize = Preferences.GetTermFontSize() - 1f;
			Preferences.SetTermFontSize(newSize, false);
			SetFontSize(Preferences.GetTermFontSize(), false);
			if (update)
			{
				Repaint(200);
			}
		}

		public void NewChar(char ch)
		{
			TermLine termLine = termLines[bufferIndex];
			if (ch < 32)
			{
				if (ch == '\r')
				{
					// In CR_CRLF mode a carriage return starts a new line; otherwise it sends the
					// cursor to column 0 so following text overwrites the line.
					if (Preferences.GetTermDisplayCR() == TermSettings.TermDisplayCR.CR_CRLF)
					{
						ch = '\n';
					}
					else
					{
						termLine.setIndex(0);
						return;
					}
				}

				if (ch == '\t')
				{
					termLine.addTab();
					return;
				}

				if (ch == '\n')
				{
					// Once the ring is full the count stays at BUFFERLINES and advancing
					// bufferIndex reuses the oldest line.
					if (bufferSize != BUFFERLINES)
					{
						bufferSize++;
					}
					bufferIndex = (bufferIndex + 1) & (BUFFERLINES - 1);
					// The reused slot is cleared, not reallocated, so its buffer keeps the size it
					// had grown to.
					termLines[bufferIndex].clear();
					lineCounter++;
					Repaint(100);
					// Wakes LineBuildThread so the line just finished is passed to the handlers.
					lock (lineList)
					{
						try
						{
							Monitor.PulseAll(lineList);
						}
						catch (Exception)
						{
						}
					}
					return;
				}
			}
			termLine.addByte((byte)ch);
			Repaint(100);
		}

		const byte enterByte = (byte)'\n';
		public void Add(byte[] data, int len)
		{
			byte b;
            TermLine termLine = termLines[bufferIndex];
            for (var i = 0; i < len; i++)
			{
				b = data[i];
				if (b < ' ')
				{
					// Unlike NewChar, Add always treats CR as a return to column 0, whatever the
					// display setting.
					if (b == '\r')
					{
						termLine.setIndex(0);
						continue;
					}

					if (b == '\t')
					{
						termLine.addTab();
						continue;
					}

					if (b == enterByte)
					{
						if (bufferSize != BUFFERLINES)
						{
							bufferSize++;
						}
						bufferIndex = (bufferIndex + 1) & (BUFFERLINES - 1);
						// The cached line must be refreshed after each newline, or later bytes
						// would land in the finished line.
						termLine = termLines[bufferIndex];
						termLine.clear();
						lineCounter++;
						lock (lineList)
						{
							try
							{
								Monitor.PulseAll(lineList);
							}
							catch (Exception)
							{
							}
						}
						continue;
					}
				}
				termLine.addByte(b);
			}
			Repaint(100);
		}

		public void Repaint(int delay_ms)
		{
			// The delay is stored even when a request is already pending, so the repaint thread's
			// next sleep uses the latest value.
			repaintDelay_ms = delay_ms;
			if (!repaintRequested)
			{
				lock (_lockObject)
				{
					repaintRequested = true;
					try
					{
						Monitor.PulseAll(_lockObject);
					}
					catch (Exception)
					{
					}
				}
			}
		}

		public string ToString()
		{
			int maxWidth = 0;
			return ToString(ref maxWidth);
		}

		public string ToString(ref int maxWidth)
		{
			// Capacity covers every line's text plus up to BUFFERLINES newlines; here a newline
			// follows every line, the last included, and maxWidth returns the longest line length.
			StringBuilder sb = new StringBuilder(GetContentSize() + BUFFERLINES);
			maxWidth = 0;
			var index = ((bufferIndex - (bufferSize-1)) & (BUFFERLINES - 1));
			for (var i = 0; i < bufferSize; i++)
			{
				string str = termLines[index].getText();
				if (maxWidth < str.Length) maxWidth = str.Length;
				sb.Append(str);
				sb.Append('\n');
				index = (index+1) & (BUFFERLINES - 1);
			}
			return sb.ToString();
		}

		public void ShowTermFocus()
		{
			PanelStates newState = PanelStates.DISCONNECTED;
			if (!AntiTerm.ComPort.IsConnected())
			{
				newState = PanelStates.DISCONNECTED;
			}
			else if (AntiTerm.MainForm.IsTermInFocus())
			{
				newState = PanelStates.CONNECTED;
			}
			else
			{
				newState = PanelStates.CONNECTED_NOFOCUS;
			}
			if (newState != currentState)
			{
				Color newColour = color_focus_NotConnected;
				switch (newState)
				{
					case PanelStates.DISCONNECTED: newColour = color_focus_NotConnected; break;
					case PanelStates.CONNECTED_NOFOCUS: newColour = color_focus_ConnectedOut; break;
					case PanelStates.CONNECTED: newColour = color_focus_Connected; break;
				}
			currentState = newState;
				try
				{
					// To prevent error System.InvalidOperationException: Invalid operation on a control that has not been created
					if (tableLayoutPanel.IsHandleCreated)
					{
						// Queues the colour change onto the thread that owns the control; the
						// direct assignment is used only before the handle exists.
						tableLayoutPanel.BeginInvoke(new Action(() => {tableLayoutPanel.BackColor = newColour;}));
					}
					else
					{
						tableLayoutPanel.BackColor = newColour;
					}
				}
				catch(Exception e)
				{
					System.Console.WriteLine("TermPanel:ShowTermFocus: " + e);
				}
			}
		}


		public void ui_paintComponent(object sender, PaintEventArgs e)
		{
			// Clearing the flag here lets the next Repaint call wake the repaint thread again.
			repaintRequested = false;
			Graphics graphics = e.Graphics;
			if (termPanelDisplay == null)
			{
				return;
			}
			e.Graphics.PageUnit = GraphicsUnit.Pixel;

			{
				// Clear
				textBrush = Brushes.Black;
				backgroundBrush = Brushes.White;
				if (ColourInvert)
				{
					textBrush = Brushes.White;
					backgroundBrush = Brushes.Black;
				}
				Rectangle rect = termPanelDisplay.ClientRectangle;
				var width = rect.Width-2;
				var height = rect.Height;
				graphics.FillRectangle(backgroundBrush, rect);

				// Measure sizes
				SizeF size = graphics.MeasureString("WWWWWWWWWWWWWWWWWWWWWWWWWWWWWW", termFont);
				double charHeight = size.Height;
				// The sample is 30 characters wide, so this is one character's width; at 8 px
				// each, a 600 px client (598 after the margin) gives 598 / 8 + 2 = 76 columns.
				double charWidth = size.Width/2/15;
				ncols = (int)((double)width / charWidth) + 2;
				nrows = (int)((double)height / charHeight);

				int rows = nrows;
				if (rows > bufferSize)
				{
					rows = bufferSize;
				}
				// Starts at the oldest of the last rows lines so the newest line is drawn in the
				// last row; when fewer lines exist than fit, drawing starts at the oldest one.
				var index = ((bufferIndex - (rows-1)) & (BUFFERLINES - 1));
				PointF point = new PointF(2, 0);
                for(var j = 0; j < rows; j++)
				{
					TermLine termLine = termLines[index];
					string str = termLine.getText();
					if (str.Length > ncols)
					{
						str = str.Substring(0, ncols);
					}
					// len only decides whether the line is drawn; an empty line is skipped and
					// leaves its row blank.
					int len = termLine.getUsed();
					if (len > ncols)
					{
						len = ncols;
					}
					if (len > 0)
					{
						point.X = 2;
						point.Y = (float)(j * charHeight);
						e.Graphics.DrawString(str, termFont, textBrush, point);
					}
					index = (index + 1) & (BUFFERLINES - 1);
				}
				if (AntiTerm.StatusLine != null)
				{
					AntiTerm.StatusLine.ui_updateLines();
				}
			}
		}

        private void RepaintThread()
		{
			while (!quitFlag)
			{
				if (repaintRequested)
				{
					GUISupport.safeInvalidate(termPanelDisplay);
					// Sleeping after each invalidation caps repaints at about one per
					// repaintDelay_ms, however often Repaint is called.
					Thread.Sleep(repaintDelay_ms);
				}
				else
				{
					try
					{
						lock (_lockObject)
						{
							// The 800 ms timeout lets the loop recheck quitFlag and
							// repaintRequested even without a pulse.
							Monitor.Wait(_lockObject, 800);
						}
					}
					catch (Exception)
					{
					}
				}
			}
		}

        private void LineBuildThread()
		{
			while (!quitFlag)
			{
				// A line is reported only after a newline has moved bufferIndex past it, so the
				// line being written is never passed on.
				while (lineBufferIndex != bufferIndex)
				{
					var termLine = termLines[lineBufferIndex];
					if (lineList.Count != 0)
					{
						string str = termLine.getText();			// The null/length==0 cases are checked in callee
						IF_ZENDADORTermLine[] handlers;
						lock (lineList)
						{
							// Handlers run from a snapshot and outside the lock, so a handler can
							// add or remove handlers without blocking.
							handlers = lineList.ToArray();
						}
						foreach(IF_ZENDADORTermLine handler in handlers)
						{
							handler.NewLine(str);
						}
					}
					lineBufferIndex = (lineBufferIndex + 1) & (BUFFERLINES - 1);
				}
				try
				{
					lock (lineList)
					{
						// The condition is checked again under the same lock that writers pulse
						// under, so a line completed after the inner loop ended is not missed
						// before waiting.
						if (!quitFlag && lineBufferIndex == bufferIndex)
						{
							Monitor.Wait(lineList);
						}
					}
				}
				catch (Exception)
				{
				}
			}
		}
	}
}
