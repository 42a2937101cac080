/*
 * Builds one NMEA sentence as text. The buffer always starts with '$', and the caller sets or
 * appends the body after it. ToString then adds '*' and two uppercase hex digits. These digits are
 * the XOR of every character after '$', up to the first '*' in the body.
 */
using System.Text;

namespace Main
{
	/// <summary>
	/// Stores an encapsulated portion of NMEA sentence
	/// </summary>
	class NMEASentence
	{
		private StringBuilder stringBuffer;

		public NMEASentence()
		{
			stringBuffer = new StringBuilder(256);
			stringBuffer.Append('$');
		}

		public NMEASentence(string text)
		{
			stringBuffer = new StringBuilder(256);
			stringBuffer.Append('$');
			stringBuffer.Append(text);
		}

		public void setText(string text) {
			// Truncating to one character keeps the leading '$' and drops only the old body.
			stringBuffer.Length = 1;
			stringBuffer.Append(text);
		}

		public void Append(string text) {
			stringBuffer.Append(text);
		}

		public string ToString() {
			return stringBuffer.ToString() + getCSUMString();
		}

		private string getCSUMString() {
			StringBuilder csumBuf = new StringBuilder(4);
			int cSum = calcNMEACheckSum();
			csumBuf.Append('*');
			// Each nibble becomes an ASCII digit; values 10-15 skip the seven characters between
			// '9' and 'A'. For example, checksum 0x4A gives 4+48=52 ('4'), and 10+48=58 becomes 65
			// ('A').
			int char1 = ((cSum >> 4) & 0x0f) + 48;
			if (char1 > 57) {		// Go to A-F for high byte
				char1 += 7;
			}
			csumBuf.Append((char) char1);
			int char2 = (cSum & 0x0f) + 48;
			if (char2 > 57) {		// And for low byte
				char2 += 7;
			}
			csumBuf.Append((char) char2);
			return csumBuf.ToString();			
		}

		private int calcNMEACheckSum() {
			int cSum = 0;
			int lim = stringBuffer.Length;
			// Starting at index 1 keeps the '$' out of the checksum.
			for (int i = 1; i < lim; i++) {
				char c = stringBuffer[i];
				if (c == '*') {
					break;
				}
				cSum ^= c;
			}
			return (cSum & 0xff);
		}
	}
}
