using System;
using System.Text;

namespace Main
{
	/*
	  This holds the byte data for a term line node (i.e. one \n
	  to another.
	 */
	internal class TermLine
	{
		/// <summary>
		/// Hard cap per line; bytes written past it are dropped.
		/// </summary>
		public const int LINEWIDTHMAX = 32768;

		////////////////////////
		// Class members

		// True length in bytes held in lineData[].
		private int used;

		// Total size of the buffer
		private int size;

		// current setable pos in line, usually just after last written char.
		private int curPos;

		// How much to increment the line store by
		private int sizeIncrement;

		// The actual store of characters
		private byte[] lineData;


		// Keep a pointer back to the panel that created the
		// widget.
		private TermPanel termPanel;

		public TermLine(int len, TermPanel termPanel)
		{
			this.termPanel = termPanel;
			clear();
 			lineData = new byte[len];

			size = len;
			used = 0;
			curPos = 0;
			sizeIncrement = 512;
		}

		public void addByte(byte b)
		{
			if(curPos == size)
			{
				if(size == TermLine.LINEWIDTHMAX)
					return;

				// Save for move
				int oldsize = size;
				byte[] tmp = lineData;
				
				// Increment our size
				size += sizeIncrement;
				// The increment doubles on each growth, so capacity goes 128, 640, 1664, 3712,
				// 7808, 16000, 32384, then is capped at 32768.
				sizeIncrement += sizeIncrement;
				if(size > TermLine.LINEWIDTHMAX)
				{
					size = TermLine.LINEWIDTHMAX;
				}

				// Create new store
				lineData = new byte[size];
				
				// padding increase in size of lineData
				for(int i=0; i<oldsize; ++i)
				{
					lineData[i] = tmp[i];
				}
			}

			// Have free space in array to use
			lineData[curPos++] = b;

			// keep this upto date with highest
			if(curPos > used)
				used = curPos;
		}

		// Add a tab to the current index in the array,
		// padding with spaces up to the next multiple
		// of the configured tab size.
		public void addTab()
		{
			int tabSize = Preferences.GetTermTabSize();

			// Advances to the next multiple of tabSize, and by a full tab when already on one.
			// With 8, position 3 goes to 8 and position 8 goes to 16.
			int nextTabPos = ((curPos + tabSize)/tabSize)*tabSize;

			while(curPos < nextTabPos && curPos < TermLine.LINEWIDTHMAX)
			{
				addByte(32);  // ' '
			}
		}


		public int getUsed()
		{
			return used;
		}

		public byte[] getData()
		{
			byte[] data = new byte[used];
			if (used != 0)
			{
				Array.Copy(lineData, data, used);
			}
			return data;
		}

		public string getText()
		{
			if (used == 0)
			{
				return "";
			}

			StringBuilder sb = new StringBuilder(used);
			for(int i=0; i<used; ++i)
			{
				// One char per byte: bytes below space display as space, and 127 and above as '.'.
				char ch = (char)(lineData[i]&0xff);
				if(ch < ' ')
				{
					ch = ' ';
				}
				else if(ch >= 127)
				{
					ch = '.';
				}
				sb.Append(ch);
			}
			return sb.ToString();
		}

		public void setIndex(int index)
		{
			curPos = index;  // No need for boundary check, it will be corrected on addByte
		}

		/// <summary>
		/// Storage is kept, not shrunk, so a reused slot keeps its grown capacity.
		/// </summary>
		public void clear()
		{
			// We clear the index
			curPos = 0;

			// We clear the size
			used = 0;
		}
	}
}
