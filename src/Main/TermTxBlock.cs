using System;
using System.Threading;

namespace Main
{
	internal class TermTxBlock
	// maintains a block of data to check for concurrency,
	// and to also maintains a block type.
	// Action types are the native IO block data to argument mapping,
	// and its types are, from other actions (i.e. other platform versions)
	// NORMAL_WRITECHAR -- ch
	// NORMAL_WRITEBLOCK -- data
	// CHANGE_BAUD -- baud

	// WRITEBLOCK_CR_LF -- data <== Which version to use Windows v Mac v UNIX
	// line terminations.
	//
	// Cannot strictly use a line type as ch >= 32 unless user specified
	// ModeX in which case send the char often, except \n does a \cr as 10 is
	// special in the C code.  Oooh, its not actually all that easy though...
	// Actually it is, as we only have to take action on a CR do we really.
	//
	// As discovered on the 20 Oct 2016.  The tty has a state machine
	// that executes code in the background after a delay sent from
	// the printer issuer.
	//
	// So best to alter the block structure so we also have a special
	// non-write block type that issues a delay.
	{
		// Block types of TX operations, also it
		// doubles as an int delay or baud data holder
		public enum BLOCKTYPE
		{
			/// <summary>
			/// RAW carries data bytes. The other types are commands run by the worker, and
			/// BAUD_CHANGE and DELAY hold an int parameter in byteArray.
			/// </summary>
			RAW, BAUD_CHANGE, BAUD_RESET, DELAY, FLUSH_OUTPUT
		};
		private BLOCKTYPE blockType;

		private byte[] byteArray;

		// Create a raw block from a single char
		public TermTxBlock(char ch)
		{
			blockType = BLOCKTYPE.RAW;
			byteArray = new byte[1];
			byteArray[0] = (byte)ch;
		}

		// Just to create a raw message
		public TermTxBlock(byte[] byteArray)
		{
			blockType = BLOCKTYPE.RAW;
			// An empty array is stored as null; Length() then reports 0.
			if(byteArray.Length == 0)
			{
				this.byteArray = null;
			}
			else
			{
				this.byteArray = byteArray;
			}
		}

		// Create a raw message from a string
		public TermTxBlock(string str)
		{
			byte[] byteArray = System.Text.Encoding.UTF8.GetBytes(str);
			blockType = BLOCKTYPE.RAW;
			if(byteArray.Length == 0)
			{
				this.byteArray = null;
			}
			else
			{
				this.byteArray = byteArray;
			}
		}

		// Create a command block
		public TermTxBlock(BLOCKTYPE blockType)
		{
			this.blockType = blockType;
			this.byteArray = null;
		}
		
		// Create a command block with param
		public TermTxBlock(BLOCKTYPE blockType, int param)
		{
			this.blockType = blockType;
			// The parameter is stored little-endian in 4 bytes: 115200 (0x0001C200) becomes 00 C2
			// 01 00.
			byteArray = new byte[4];
			SetParam_int(0, param);
		}

		// Porperty GetBlockType
		public BLOCKTYPE GetBlockType()
		{
			return blockType;
		}
			
		// Gets the length of a message block
		// Function overloaded for Transmit and Receive lengths
		public int Length()
		{
			// Only RAW data counts. Command blocks have length 0, so they never move totalPut or
			// totalSent.
			switch(blockType)
			{
				case BLOCKTYPE.RAW:
					if(byteArray == null)
					{
						return 0;
					}
					return byteArray.Length;

				default:
					return 0;
			}
		}

		/// <summary>
		/// Runs on the TermTx worker thread; a block finishes, including any delay, before the next
		/// one starts.
		/// </summary>
		public static void WriteBlock(ComPort comPort, TermTxBlock block)
		{

			switch(block.blockType)
			{
				case BLOCKTYPE.RAW:
				{
					int byteArrayLength = block.Length();
					if(byteArrayLength != 0)
					{
						comPort.comport_WriteBytes(block.byteArray, byteArrayLength);
					}
					break;
				}
				case BLOCKTYPE.BAUD_CHANGE:
					Action_ChangeBaud(comPort, block);
					break;

				case BLOCKTYPE.BAUD_RESET:
					Action_ResetBaud(comPort, block);
					break;

				case BLOCKTYPE.DELAY:
					Action_Delay(comPort, block);
					break;

				case BLOCKTYPE.FLUSH_OUTPUT:
				{
					Action_FlushOutput(comPort, block);
					break;
				}
			}
		}

		
		private static void Action_ChangeBaud(ComPort comPort, TermTxBlock block)
		{
			int newBaud = block.GetParam_int(0);

			comPort.changeBaudRate(newBaud);
			AntiTerm.StatusLine.updateStatusLineComponents();
		}

		private static void Action_ResetBaud(ComPort comPort, TermTxBlock block)
		{
			int oldBaud = Preferences.GetTermSettings().GetBaudRate();

			// Restores the baud rate saved in the terminal settings.
			comPort.changeBaudRate(oldBaud);
			AntiTerm.StatusLine.updateStatusLineComponents();
		}

		/// <summary>
		/// Sleeps in slices of at most 100 ms, so 250 ms runs as 100, 100 and 50. The delay stops
		/// early when the port's com mode changes.
		/// </summary>
		private static void Action_Delay(ComPort comPort, TermTxBlock block)
		{
			// Save the current mode for an early escape if it changes.
			int oldComMode = comPort.GetComMode();

			// Delay while checking every 100ms whether we need to escape
			// On 9600 the packet timeout is 85.2 ms for 1024 byte
			// blocks.
			int delay = block.GetParam_int(0); 
			while(delay != 0)
			{
				int sleepDelay = delay;
				if(sleepDelay > 100)
				{
					sleepDelay = 100;
				}
				try
				{
					Thread.Sleep(sleepDelay);  // Some form of wait
				}
				catch(Exception)
				{
				}
				delay -= sleepDelay;
				if(comPort.GetComMode() != oldComMode)
					break; // quitLoop on change of mode...
			}
		}

		private static void Action_FlushOutput(ComPort comPort, TermTxBlock block)
		{
			comPort.comport_ASLMTx2flushOutput();
			try
			{
				// Holds the worker 50 ms after the flush before the next block.
				Thread.Sleep(50);  // Some form of wait
			}
			catch(Exception)
			{
			}
		}


		private int GetParam_int(int index)
		{
			// Reverses SetParam_int. The top byte needs no mask because shifting by 24 leaves only
			// its bits, so negative values round-trip.
			return (byteArray[index++]&0xff) |
				((byteArray[index++] << 8)&0xff00) |
				((byteArray[index++] << 16)&0xff0000) |
				((byteArray[index++] << 24));
		}

		private void SetParam_int(int index, int param)
		{
			byteArray[index++] =  (byte)param;
			byteArray[index++] =  (byte)(param >> 8);
			byteArray[index++] =  (byte)(param >> 16);
			byteArray[index]   =  (byte)(param >> 24);
		}

	}
}
