using System;
using System.Threading;
using System.IO.Ports;
using System.IO;
using System.Collections.Generic;

namespace Main
{
	internal interface IF_TxBufferInfo
	{
		void NewBufInfo(TermTx termTx);
	}

	/// <summary>
	/// A single worker thread takes blocks from txList in FIFO order and writes them to the port.
	/// All producers add under the txList lock and pulse it.
	/// </summary>
	internal class TermTx
	{
		// Block sizes determine the expected packet size.
		// Oscope 20 Oct 2016 shows 0.5 mS time setting for inter character gaps.
		// This is out of whack, considering we are running at 115.2 nowdays.
		// Even gap is an error!!!
		// In terms of fraction of second, 0.0005 x 115.2 / 9 = 6.4 chars.
		// thats more or less one char.
		private const int BLOCKSIZE = 256;

		private bool quitFlag;
		// An extensible list that the Rx Queue uses,
		private List<TermTxBlock> txList;

		// We implement a simple numeric pipeline
		// The pipeline count is however in the block
		// structure, so multiple blocks work.
		// The Rx task only updates this number.
		private long totalSent;

		// we update this all the time as we write blocks
		private long totalPut;

		// This is a callback interface on new notable tx info
		private IF_TxBufferInfo txBufferInfo;

		// Comport Tx direction
		private ComPort comPort;
		
		/*
		 * Constructor
		 */
		public TermTx(ComPort comPort)
		{
			this.comPort = comPort;

			quitFlag = false;
			totalSent = 0;
			totalPut = 0;

			txList = new List<TermTxBlock>();
			txBufferInfo = null;

			// OK now start the Tx Runner
			Thread rt = new Thread(Run);
			rt.Start();
		}

		public void Quit()
		{
			quitFlag = true;

			// Cause the run to wake ap before finishing
			lock(txList)
			{
				try
				{
					Monitor.PulseAll(txList);
				}
				catch(Exception)
				{
				}
			}
		}

		public void Cancel()
		{
			try
			{
				lock(txList)
				{
					txList.Clear();
					// just in case we saw fit to loads, and we need to clear memory.
					GC.Collect(GC.GetGeneration(txList), GCCollectionMode.Forced);
					// Makes GetTotalToGo() read 0 once the queue is emptied.
					totalPut = totalSent; // prevent Send thinking we are busy doing stuff
				}
			}
			catch(Exception) // means no elements in the list
			{
			}
			if(txBufferInfo != null)
			{
				txBufferInfo.NewBufInfo(this);
			}
		}

		/// <summary>
		/// Drops leading raw data, counting it as sent so the totals stay balanced, and puts a
		/// flush command in front of the first command block. If the queue holds only raw data, it
		/// ends empty and no flush command is queued.
		/// </summary>
		public void CancelUpgrade()
		{
			TermTxBlock flushFlashBlock = new TermTxBlock(new ASLCmdMsg("#BLI,0,S", false, 0, 0).ToString());

			lock(txList)
			{
				while(txList.Count != 0)
				{
					// Look at the array contents without deleting them.
					TermTxBlock block = txList[0];
					if(block.GetBlockType() == TermTxBlock.BLOCKTYPE.RAW)
					{
						txList.RemoveAt(0);
						totalSent += block.Length();
					}
					else
					{
						// Found a command block (to do user actions) or the write block
						// command in upgrading firmware.
						// So insert our command block, and wake up the list writer
						txList.Insert(0, flushFlashBlock);
						totalPut += flushFlashBlock.Length();
						Monitor.PulseAll(txList);
						return;
					}
				}
			}
		}

		public long GetTotalSent()
		{
			return totalSent;
		}

		public long GetTotalPut()
		{
			return totalPut;
		}

		/// <summary>
		/// Bytes queued but not yet taken by the worker. A block counts as sent when it is
		/// dequeued, before it is written. Command blocks have length 0 and never change the
		/// totals.
		/// </summary>
		public long GetTotalToGo()
		{
			return totalPut - totalSent;
		}

		public void AddTxBufferInfo(IF_TxBufferInfo txBufferInfo)
		{
			this.txBufferInfo = txBufferInfo;
		}


		// Add a char to the list for writing,
		// the list must not be empty -- simplify code
		// generate an event on empty list to wake up runner thread.
		public void NewChar(char ch)
		{
			// A char becomes one byte; only the low 8 bits are kept.
			TermTxBlock block = new TermTxBlock(ch);
			try
			{
				lock(txList)
				{
					txList.Add(block);
					totalPut += 1;
					Monitor.PulseAll(txList);
				}
			}
			catch(Exception)
			{
			}
		}

		public void WriteBytes(byte[] byteArray)
		{
			if(byteArray.Length == 0)
			{
				return;
			}

			// The array is queued by reference, so the caller must not change it after this call.
			TermTxBlock block = new TermTxBlock(byteArray);
			lock(txList)
			{
				try
				{
					txList.Add(block);
					totalPut += block.Length();
					Monitor.PulseAll(txList);
				}
				catch(Exception) // means no elements in the list
				{
				}
			}
		}

		public void WriteString(string str)
		{
			int len = str.Length;
			if(len == 0)
			{
				return;
			}
			// -------------- OK Now process the packet to send for real --------------
			if(len > BLOCKSIZE)
			{
				// The packet was larger than we will send immediately
				int index = 0;
				// The string is split into BLOCKSIZE chunks: 600 chars give 256, 256 and 88. On
				// this path each char keeps only its low 8 bits, while the shorter path below
				// encodes with UTF-8.
				do
				{
					int chunkSize = len;
					if(chunkSize > BLOCKSIZE)
					{
						chunkSize = BLOCKSIZE;
					}

					// itemString is all Unicode 16 BE chars at this point
					// so we need to convert them back to ISO Bytes somehow...
					// --------- Manual Conversion ------------
					byte[] data = new byte[chunkSize];
					for(int i=0; i<chunkSize; ++i)
					{
						data[i] = (byte)str[index+i];
					}
					WriteBytes(data);

					index += chunkSize;
					len -= chunkSize;
				} while(len != 0);
			}
			else
			{
				// Here we are able to process a write block (or 'user action') in one
				// go.  WriteBytes just queues it.
				try
				{
					if(str.Length != 0)
					{
						TermTxBlock block = new TermTxBlock(System.Text.Encoding.UTF8.GetBytes(str));
						lock(txList)
						{
							txList.Add(block);
							totalPut += block.Length();
							Monitor.PulseAll(txList);
						}
					}
				}
				catch(Exception)
				{
				}
			}
		}

		public void WriteASLCMD(ASLCmdMsg msg)
		{
			string str = msg.ToString();
			WriteString(str); // and process long sends as appropriate.
		}

		// This is used when you send files
		// - to deal with the user dragging multiple files onto the terminal window.
		// The GUI dragEvent supports multiple files, hence this function.
		// Writes one file after another down to WriteFile().
		public void WriteFiles(string[] files)
		{
			if(quitFlag)
			{
				return;
			}

			foreach (string file in files)
			{
				WriteFile(file);
			}
		}
	
		// This Writes a file in sensible block sizes to the Terminal Transmit handler.
		public void WriteFile(string fileName)
		{
			if (quitFlag)
			{
				return;
			}
			if(fileName == null)
			{
				return;
			}
			// When not connected, the file is skipped without any message.
			if(!AntiTerm.ComPort.IsConnected())
			{
				// Cannot write unless we are connected
				return;
			}

			FileStream inFile = null;

			// Stop any status dialogs appearing while we are connecting etc unless
			// we have an exception to report (for the dialog status).
			StatusMessage.Set(null); // empties any previous status display

			try
			{
				inFile = new FileStream(fileName, FileMode.Open, FileAccess.Read);
				int readLength;
				do
				{
					// A new array is made on each pass because the queued block keeps a reference
					// to it, not a copy.
					byte[] readData = new byte[BLOCKSIZE];
					readLength = inFile.Read(readData, 0, BLOCKSIZE);
					if(readLength == -1)
					{
						break;
					}
					if (readLength > 0)
					{
						// Form byte subset, and send it
						if (readLength == BLOCKSIZE)
						{
							WriteBytes(readData);
						}
						else
						{
							// A short final read is copied to its exact length because the whole
							// array is written.
							byte[] data = new byte[readLength];
							Array.Copy(readData, 0, data, 0, readLength);
							WriteBytes(data);
						}
					}
				} while (readLength > 0);
			}
			catch(Exception e)
			{
				StatusMessage.Set(e.Message, StatusLine.StatusMsgType.ERROR);
			}
			finally
			{
				if(inFile != null)
				{
					try
					{
						inFile.Close();
					}
					catch(Exception)
					{
					}
				}
			}
		}

		public void Write_BaudChange(int newBaud)
		{
			// Create the command
			TermTxBlock block = new TermTxBlock(TermTxBlock.BLOCKTYPE.BAUD_CHANGE, newBaud);
			// Command blocks add nothing to totalPut and run in queue order, so a baud change
			// takes effect only after all earlier data has been handed to the port.
			try
			{
				lock(txList)
				{
					txList.Add(block);
					Monitor.PulseAll(txList);
				}
			}
			catch(Exception)
			{
			}
		}

		public void Write_BaudReset()
		{
			// Create the command
			TermTxBlock block = new TermTxBlock(TermTxBlock.BLOCKTYPE.BAUD_RESET);
			try
			{
				lock(txList)
				{
					txList.Add(block);
					Monitor.PulseAll(txList);
				}
			}
			catch(Exception)
			{
			}
		}

		/// <summary>
		/// Holds the worker thread for ms milliseconds, delaying every later block.
		/// </summary>
		public void Write_Delay(int ms)
		{
			// Create the command
			TermTxBlock block = new TermTxBlock(TermTxBlock.BLOCKTYPE.DELAY, ms);
			try
			{
				lock(txList)
				{
					txList.Add(block);
					Monitor.PulseAll(txList);
				}
			}
			catch(Exception)
			{
			}
		}

		public void Write_FlushOutput()
		{
			// Create the command
			TermTxBlock block = new TermTxBlock(TermTxBlock.BLOCKTYPE.FLUSH_OUTPUT);
			try
			{
				lock(txList)
				{
					txList.Add(block);
					Monitor.PulseAll(txList);
				}
			}
			catch(Exception)
			{
			}
		}

		private void Run()
		{
			TermTxBlock block = null;

			quitFlag = false;
			while(!quitFlag)
			{
				// Get the next term Tx block.
				// We do this with minimum lock on memory objects
				// so that we have a more optimal operation speed.
				lock(txList)
				{
					// The thread waits only when the list is empty. The count is checked again
					// after waking because Quit() pulses with nothing queued.
					if(txList.Count == 0)
					{
						try
						{
							Monitor.Wait(txList);  // wait till woken up
						}
						catch(Exception)
						{ // do nothing for thread issues
						}
					}

					if(quitFlag)
					{
						break;
					}

					if(txList.Count != 0)
					{
						block = (TermTxBlock)txList[0];
						txList.RemoveAt(0);  // An index not an item
						totalSent += block.Length();
					}
				}
				
				if(block != null)
				{
					TermTxBlock.WriteBlock(comPort, block);
					// The callback runs outside the lock, so producers are not held up while the
					// listener runs.
					if(txBufferInfo != null)
					{
						txBufferInfo.NewBufInfo(this);
					}

					// Move to the next block
					block = null; 
				}
			}	
		}

	}
}
