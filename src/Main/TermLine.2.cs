/*
 * Stores one terminal line as a byte buffer that grows on demand, with a write cursor that
 * setIndex can move back so later bytes overwrite earlier ones. TermPanel fills it and reads it
 * back as raw bytes or printable text.
 */
using System;
using System.Text;

namespace Main
{
	class TermLine
	{
		public const Int32 LINEWIDTHMAX = 32768; 
		/// <summary>
		/// High-water mark of written bytes, so overwriting after setIndex never shortens the line.
		/// </summary>
		int used;
		int size;
		int curPos;
		int sizeIncrement;
		byte[] lineData;
		TermPanel termPanel;

		public TermLine(int len, TermPanel termPanel)
		{
			this.termPanel = termPanel;
			clear();
			lineData = new byte[len];
			this.size = len;
			this.used = 0;
			this.curPos = 0;
			sizeIncrement = 512;
		}

		public void addByte(byte b)
		{
			if (curPos == size)
			{
				if (size == LINEWIDTHMAX)
				{
					return;
				}
				int oldSize = size;
				byte[] newData = lineData;
				// The step doubles each time: from 128 bytes the size goes 640, 1664, 3712, and so
				// on, clamped to LINEWIDTHMAX; once there, further bytes are dropped.
				size += sizeIncrement;
				sizeIncrement += sizeIncrement;
				if (size > LINEWIDTHMAX)
				{
					size = LINEWIDTHMAX;
				}
				lineData = new byte[size];
				for (int i = 0; i < oldSize; i++)
				{
					lineData[i] = newData[i];
				}
			}
			lineData[curPos++] = b;
			if (curPos > used)
			{
				used = curPos;
			}
		}

		public void addTab()
		{
			int tabSize = Preferences.GetTermTabSize();
			// Rounds up to the next multiple of tabSize, always moving at least one column: with
			// tabSize 8, cursor 5 goes to 8 and cursor 8 to 16.
			int nextTab = ((curPos + tabSize) / tabSize) * tabSize;
			while (curPos < nextTab && curPos < LINEWIDTHMAX)
			{
				addByte((byte)(' '));
			}
		}

		public int getUsed()
		{
			return used;
		}

		public byte[] getData()
		{
			byte[] returnData;
			returnData = new byte[used];
			if (used != 0)
			{
				System.Array.Copy(lineData, returnData, used);
			}
			return returnData;
		}

		public string getText()
		{
			if (used == 0)
			{
				return "";
			}
			StringBuilder sb = new StringBuilder(used);
			for (int i = 0; i < used; i++)
			{
				char c;
				// Control bytes become spaces and bytes 127 and above become '.', so the text has
				// exactly used characters.
				c = (char)(lineData[i] & 0xff);
				if (c < ' ') c = ' ';
				else if (c >= 127) c = '.';
				sb.Append(c);
			}
			return (sb.ToString());
		}

		public void setIndex(int index)
		{
			curPos = index;
		}

		public void clear()
		{
			curPos = 0;
			used = 0;
		}

	}
}
