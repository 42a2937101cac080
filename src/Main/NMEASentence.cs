/*
 * Builds a sentence in a buffer that always starts with '$'. ToString appends '*' and two
 * uppercase hex digits. These are the XOR of the characters after the '$', stopping at any '*'
 * already in the buffer.
 */
using System;
using System.Text;

namespace Main
{
class NMEASentence
  {
  StringBuilder stringBuffer;

  public NMEASentence()
    {
    stringBuffer = new StringBuilder(256);
    stringBuffer.Append('$');
    }

  public NMEASentence(String text)
    {
    stringBuffer = new StringBuilder(256);
    stringBuffer.Append('$');
    stringBuffer.Append(text);
    }


  public void setText(String text)
    {
    // Truncating to length 1 keeps the leading '$' and drops the rest.
    stringBuffer.Length = 1;
    stringBuffer.Append(text);
    }

  public void Append(String text)
    {
    stringBuffer.Append(text);
    }

  public override String ToString()
    {
    return stringBuffer.ToString()+getCSUMString();
    }

  private String getCSUMString()
    {
    StringBuilder sbuf = new StringBuilder(4);
    int csum = calcNMEACheckSum();
    sbuf.Append('*');
    int c = ((csum>>4)&0x0f) + '0';
    // After a nibble of 10, '0'+10 is ':', so adding 7 lands on 'A'.
    if (c > '9') c += (('A'-'0')-10);
    sbuf.Append((char)(c));
    c = (csum&0x0f) + '0';
    if (c > '9') c += (('A'-'0')-10);
    sbuf.Append((char)(c));
    return sbuf.ToString();
    }

  private int calcNMEACheckSum()
    {
    int csum = 0;
    // The pre-increment starts at index 1, skipping the '$'.
    for (int i=0, len=stringBuffer.Length; ++i < len; )
      {
      char c = stringBuffer[i];
      if (c == '*')
        break;
      csum ^= c;
      }
    return (csum & 0xff);
    }
  }
}
