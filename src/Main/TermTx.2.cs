/*
 * Queues byte blocks for transmission and sends them from a background thread, one block per
 * ComPort.WriteBytes call, in the order they were queued. Writers append to txList under its lock
 * and pulse it; run takes the head block, counts it as sent, writes it outside the lock, then
 * reports through the optional IF_TxBufferInfo. totalPut and totalSent are running byte counts,
 * and their difference is what is still waiting.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace Main
{
	class TermTx
	{
		const int BLOCKSIZE = 256;
		bool quitFlag;
		List<byte[]> txList;
		/// <summary>
		/// Counted when a block leaves the queue, before the port write itself.
		/// </summary>
		long totalSent;
		long totalPut;
		IF_TxBufferInfo txBufferInfo;
		ComPort comPort;

		public TermTx(ComPort comPort) 
		{
			this.comPort = comPort;
			quitFlag = false;
			totalSent = 0;
			totalPut = 0;
			txList = new List<byte[]>();
			txBufferInfo = null;
			Thread thread = new Thread(run);
			thread.Start();
		}

		public void quit()
		{
			quitFlag = true;
			lock (txList)
			{
				try
				{
					Monitor.PulseAll(txList);
				}
				catch (Exception)
				{
				}
			}
		}

		public long getTotalSent()
		{
			return totalSent;
		}

		public long getTotalPut()
		{
			return totalPut;
		}

		public long getTotalToGo()
		{
			return totalPut - totalSent;
		}

		public void cancel()
		{
			try
			{
				lock (txList)
				{
					txList.Clear();
					// Emptying the queue and setting totalPut to totalSent brings getTotalToGo to
					// zero; a block run has already taken is still written.
					totalPut = totalSent;
				}
			}
			catch (Exception)
			{
			}
			if (txBufferInfo != null)
			{
				txBufferInfo.NewBufInfo(this);
			}
		}

		public void addTxBufferInfo(IF_TxBufferInfo txBufferInfo)
		{
			this.txBufferInfo = txBufferInfo;
		}


		public void newChar(char ch)
		{
			byte[] byteArray = new byte[1];
			// Only the low 8 bits of the character are queued.
			byteArray[0] = (byte)ch;
			try
			{
				lock (txList)
				{
					txList.Add(byteArray);
					totalPut++;
					Monitor.PulseAll(txList);
				}
			}
			catch (Exception)
			{
			}
		}

		public void writeBytes(byte[] byteArray)
		{
			if (byteArray.Length == 0)
			{
				return;
			}
			lock (txList)
			{
				try
				{
					txList.Add(byteArray);
					totalPut += byteArray.Length;
					Monitor.PulseAll(txList);
				}
				catch (Exception)
				{
				}
			}
		}

		public void writeString(string str)
		{
			int len;
			len = str.Length;
			if (len == 0)
			{
				return;
			}
			// Long strings go out in BLOCKSIZE pieces with each char cast to one byte, while
			// shorter ones are UTF-8 encoded; 600 characters become blocks of 256, 256 and 88.
			if (len > BLOCKSIZE)
			{
				int i = 0;
				int chunkSize;
				do
				{
					chunkSize = len;
					if (chunkSize > BLOCKSIZE)
					{
						chunkSize = BLOCKSIZE;
					}
					byte[] byteArray = new byte[chunkSize];
					for (int j = 0; j < chunkSize; j++)
					{
						byteArray[j] = (byte)str[i + j];
					}
					writeBytes(byteArray);
					i += chunkSize;
					len -= chunkSize;
				}
				while (len != 0);
				return;
			}
			try
			{
				byte[] byteArray = Encoding.UTF8.GetBytes(str);
				lock (txList)
				{
					txList.Add(byteArray);
					totalPut += byteArray.Length;
					Monitor.PulseAll(txList);
				}
            } catch (Exception)
			{
			}
		}

		public void writeFiles(string[] files)
		{
			string fileName;
			if (quitFlag)
			{
				return;
			}
			foreach(string file in files)
			{
				fileName = file;
				writeFile(fileName);
			}
		}
		public void writeFile(string fileName)
		{
			if (quitFlag)
			{
				return;
			}
			if (fileName == null)
			{
				return;
			}
			// Nothing is queued while the port is disconnected, and StatusMessage is left as it
			// was.
			if (!AntiTerm.ComPort.IsConnected())
			{
				return;
			}
			FileStream fileInputStream = null;
			StatusMessage.set(null);
			try
			{
				fileInputStream = new FileStream(fileName, FileMode.Open);
				int n = 0;
				do
				{
					byte[] byteArray = new byte[BLOCKSIZE];
					n = fileInputStream.Read(byteArray, 0, BLOCKSIZE);
					if (n == -1)							// on EOF just exit
					{
						break;
					}
					if (n > 0)
					{
						if (n == BLOCKSIZE)
						{
							writeBytes(byteArray);
						}
						else
						{
							// writeBytes queues the whole array, so a short read is copied into an
							// array of exactly n bytes; the loop ends when Read returns 0.
							byte[] smallBlock = new byte[n];
							Array.Copy(byteArray, 0, smallBlock, 0, n);
							writeBytes(smallBlock);
						}
					}
				} while (n > 0);
			}
			catch (IOException)
			{
				// A file that can't be opened also lands here, since FileNotFoundException is an
				// IOException.
				StatusMessage.set("File Read error:  " + fileName);
			}
			finally
			{
				if (fileInputStream != null)
				{
					try
					{
						fileInputStream.Close();
					}
					catch (IOException)
					{
					}
				}
			}
		}

        private void run()
		{
			byte[] byteArray = null;
			quitFlag = false;
			while (!quitFlag)
			{
				lock (txList)
				{
					if (txList.Count == 0)
					{
						try
						{
							Monitor.Wait(txList);
						}
						catch (Exception)
						{
						}
					}
				}
				if (quitFlag)
				{
					break;
				}
				// The list is checked again under a fresh lock because quit and spare pulses wake
				// the thread without adding a block.
				lock (txList)
				{
					if (txList.Count != 0)
					{
						byteArray = txList[0];
						txList.RemoveAt(0);
						if (byteArray != null)
						{
							totalSent += byteArray.Length;
						}
					}
				}
				if (byteArray != null)
				{
					// Writing outside the lock keeps writers from blocking while the port is busy.
					comPort.WriteBytes(byteArray, byteArray.Length);
					if (txBufferInfo != null)
					{
						txBufferInfo.NewBufInfo(this);
					}
					byteArray = null;
				}
			}
		}
	}
}
