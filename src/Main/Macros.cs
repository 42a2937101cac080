/*
 * Lays out twelve rows of macro text boxes and Send buttons on the main form, loading each row's
 * text from Preferences and saving it back when a box loses focus or receives inserted text. The
 * combo boxes of named codes pass an index to a DoCodes method, which hands the matching code
 * string to insertText. insertText parks the string in a static slot and queues this object, an
 * IF_UIUpdate, with InvokeLater. ui_Update later splices the parked text into the last-touched row
 * at its caret. The static currentFKey, set on Enter, Leave and Send click, decides which row
 * receives inserted text. Send buttons and doFunctionKey look up the stored MacroDef for a key and
 * call its Send.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace Main
{
internal class Macros : IF_UIUpdate
{
/// <summary>
/// Sizes the control arrays and the row loop; FunctionKeys values 1 to 12 map to array index value
/// minus one.
/// </summary>
public const int MAX_MACROS = 12;

public enum FunctionKeys
{
  F1 = 1, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12
}

/// <summary>
/// Each Names array is shown in a combo box and is parallel to its Insert array, so both must keep
/// the same length and order. For example, DateTime index 2, "UTC Date and Time", inserts
/// "&amp;UTCDateTime;".
/// </summary>
private static string[] codes_DateTime_Names =
{
 "UTC Time", "UTC Date", "UTC Date and Time",
  "Local Time", "Local Date", "Local Date and Time",
 "Set ElsaLix Time", "Set Programmer Time"
};

private static string[] codes_DateTime_Insert =
{
 "&UTCTime;", "&UTCDate;", "&UTCDateTime;",
  "&LocalTime;", "&LocalDate;", "&LocalDateTime;",
 "&esc;&esc;&esc;GTT&UTCDateTime;&crlf;&esc;&esc;",
 "&esc;&esc;&esc;SS&UTCDateTime;&crlf;&esc;&esc;"
};

private static string[] codes_Checksum_Names =
{
 "ASLCMD Checksum", "NMEA Checksum"
};

private static string[] codes_Checksum_Insert =
{
 "&aslcmd;", "&nmea;"
};

private static string[] codes_Characters_Names =
{
 "Tab", "Ampersand - &", "Escape - (Esc)", "Less than - <", "Greater than - >",
 "Quote - \"", "Null - zero"
};

private static string[] codes_Characters_Insert =
{
 "&tab;", "&amp;", "&esc;", "&lt;", "&gt;",
 "&quot;", "&null;"
};

private static string[] codes_EndOfLine_Names =
{
 "CR", "LF", "CR+LF", "ASLCMD Checksum+CRLF", "NMEA Checksum+CRLF"
};

private static string[] codes_EndOfLine_Insert =
{
 "&cr;", "&lf;", "&crlf;", "&aslcmd;&crlf;", "&nmea;&crlf;"
};

private static string[] codes_Counter_Names =
{
 "Insert Count", "Set Count to 0", "Set Count to 1", "Set Increment to 1", "Set Increment to -1",
 "Set Decimal format", "Set Hex format", "Set HEX02 format", "Set HEX04 format", "Set HEX08 format",
 "Set HEX16 format"
};

private static string[] codes_Counter_Insert =
{
 "&count;", "&count=0;", "&count=1;", "&count=INC,1;", "&count=INC,-1;",
 "&count=DEC;", "&count=HEX;", "&count=HEX02;", "&count=HEX04;", "&count=HEX08;",
 "&count=HEX16;"
};

private static string[] codes_Special_Names =
{
  "Send a file"
};

private static string[] codes_Special_Insert =
{
  "&file=;"
};

/// <summary>
/// These are static, so every Macros instance shares them and the last constructor run owns the
/// controls.
/// </summary>
static TextBox[] textBoxes = new TextBox[MAX_MACROS];

static Button[] buttons = new Button[MAX_MACROS];

TableLayoutPanel tableLayoutPanel;

/// <summary>
/// Output buffer for expandMacroEscapeSequence; the checksum helpers read back what has already
/// been expanded into it.
/// </summary>
StringBuilder stringBuffer = new StringBuilder();

/// <summary>
/// Starts at F1, so GetCurrentTextBox returns the first row's box before any row has been focused.
/// </summary>
static FunctionKeys currentFKey = FunctionKeys.F1;

public Macros()
  {
  MainForm mainForm = AntiTerm.MainForm;
  tableLayoutPanel = mainForm.tableLayoutPanel_Macros_Definitions;

  // For row f, the text box goes in column 1 and the button in column 2, both on table row f-1.
  for (int f = 1; f <= MAX_MACROS; f++)
    {
    TextBox textBox = new TextBox();
    textBoxes[f-1] = textBox;
    tableLayoutPanel.Controls.Add(textBox,1,f-1);

    Button button = new Button();
    buttons[f-1] = button;
    tableLayoutPanel.Controls.Add(button,2,f-1);

  //
  // textBox2
  //
    textBox.Anchor = AnchorStyles.Left|AnchorStyles.Right;
    textBox.Location = new System.Drawing.Point(37,4);
    textBox.Name = "textBox2";
    textBox.Text = getMacroDefinition((FunctionKeys)f).Text;
    textBox.Size = new System.Drawing.Size(558,21);
    // TabIndex values f*2 and f*2+1 make Tab move box, button, next box, and so on down the rows.
    textBox.TabIndex = f*2;
    textBox.Enter += new System.EventHandler(this.ui_TextBox_Enter);
    textBox.Leave += new System.EventHandler(this.ui_TextBox_Leave);

    AntiTerm.MainForm.toolTip_Main.SetToolTip(
      textBox, "Use &#d; to insert character by decimal value or &#xnn; by hexadecimal, e.g. &#x4E; inserts the character 'N'");

  //
  // Send button
  //
    button.Anchor = AnchorStyles.Left|AnchorStyles.Right;
    button.Location = new System.Drawing.Point(601,3);
    button.Name = "button2";
    button.Margin = new System.Windows.Forms.Padding(0,0,2,0);
    button.Size = new System.Drawing.Size(75,23);
    button.TabIndex = f*2+1;
    button.Text = "Send";
    button.UseVisualStyleBackColor = true;
    button.Click += new System.EventHandler(this.ui_SendButton_Click);

    AntiTerm.MainForm.toolTip_Main.SetToolTip(
      button, "Send now and switch to terminal");
    }

  tableLayoutPanel.ResumeLayout(false);
  }

public void doFunctionKey(FunctionKeys fKey)
  {
  MacroDef macroDef = getMacroDefinition(fKey);
  if (macroDef != null) macroDef.Send();
  }

public MacroDef getMacroDefinition(FunctionKeys fKey)
  {
  return Preferences.GetMacroDefinition(fKey);
  }

public void setMacroDefinition(FunctionKeys fKey, string str)
  {
  Preferences.SetMacroDefinition(fKey,str);
  }

/// <summary>
/// The index comes from a combo box selection; an index outside the Insert array throws
/// IndexOutOfRangeException.
/// </summary>
public void DoCodes_DateAndTime(int index)
  {
  Insert_Text(codes_DateTime_Insert[index]);
  }

public void DoCodes_Checksum(int index)
  {
  Insert_Text(codes_Checksum_Insert[index]);
  }

public void DoCodes_Characters(int index)
  {
  Insert_Text(codes_Characters_Insert[index]);
  }

public void DoCodes_EndOfLine(int index)
  {
  Insert_Text(codes_EndOfLine_Insert[index]);
  }

public void DoCodes_Counter(int index)
  {
  Insert_Text(codes_Counter_Insert[index]);
  }


public void DoCodes_Special(int index)
  {
  // Index 0, "Send a file", opens a file request instead of inserting the bare "&file=;" code.
  if (index == 0)
    FileRequests.OpenMacroFileRequest();
  else
    Insert_Text(codes_Special_Insert[index]);
  }

public void Insert_Text(string text)
  {
  insertText(text);
  }

public void Insert_FileName(string fname)
  {
  // For "log.txt" this inserts "&file=log.txt;".
  insertText("&file=" + fname + ";");
  }

public void ui_init()
  {
  AntiTerm.MainForm.comboBox_MacroCodes_DateTime.Items.AddRange(codes_DateTime_Names);
  // The default selections are UTC Date and Time here and CR+LF for end of line (index 2).
  AntiTerm.MainForm.comboBox_MacroCodes_DateTime.SelectedIndex = 2;
  AntiTerm.MainForm.comboBox_MacroCodes_Checksum.Items.AddRange(codes_Checksum_Names);
  AntiTerm.MainForm.comboBox_MacroCodes_Checksum.SelectedIndex = 0;
  AntiTerm.MainForm.comboBox_MacroCodes_Characters.Items.AddRange(codes_Characters_Names);
  AntiTerm.MainForm.comboBox_MacroCodes_Characters.SelectedIndex = 0;
  AntiTerm.MainForm.comboBox_MacroCodes_EndOfLine.Items.AddRange(codes_EndOfLine_Names);
  AntiTerm.MainForm.comboBox_MacroCodes_EndOfLine.SelectedIndex = 2;
  AntiTerm.MainForm.comboBox_MacroCodes_Counter.Items.AddRange(codes_Counter_Names);
  AntiTerm.MainForm.comboBox_MacroCodes_Counter.SelectedIndex = 0;
  AntiTerm.MainForm.comboBox_MacroCodes_Special.Items.AddRange(codes_Special_Names);
  AntiTerm.MainForm.comboBox_MacroCodes_Special.SelectedIndex = 0;
  }

public void ui_cardSelect()
  {
  // Overwrites every box with its stored definition, so any text not yet saved by Leave or
  // ui_Update is lost.
  for (int f = 1; f <= MAX_MACROS; f++)
    {
    MacroDef macroDef = getMacroDefinition((FunctionKeys)f);
    String defstr = macroDef.Text;
    textBoxes[f-1].Text = defstr;
    }
  }

public static TextBox GetCurrentTextBox()
  {
  TextBox textBox = null;

  // When Array.IndexOf missed the sender, currentFKey is 0, i is -1 and null is returned.
  int i = ((int)currentFKey)-1;
  if (i >= 0)
    textBox = textBoxes[i];
  return textBox;
  }

/// <summary>
/// Holds one pending insertion; a second insertText before ui_Update runs replaces the first.
/// </summary>
static string ui_insertText = null;

void insertText(String text)
  {
  ui_insertText = text;
  new InvokeLater(AntiTerm.MainForm,this);
  }

/// <summary>
/// Expands one sequence whose characters start at index, appending the result to stringBuffer. It
/// returns the index of the last character it consumed. "~~" yields one '~'. A lone trailing
/// character is kept as '~' plus that character. Letters are upper-cased by subtracting ' ' (0x20).
/// An unknown pair, or L or U followed by anything but D or T, consumes both characters and appends
/// nothing.
/// </summary>
int expandMacroEscapeSequence(string str, int index)
  {
  int strLen = str.Length;
  // An index at the end of the string appends nothing.
  if (index == strLen) return index;
  char c1 = str[index];
  if (c1 == '~') { stringBuffer.Append(c1); return index; }
  index++;
  if (index == strLen) { stringBuffer.Append('~'); stringBuffer.Append(c1); return index; }

  char c2 = str[index];
  if (c1 >= 'a' && c1 <= 'z') c1 -= ' ';
  if (c2 >= 'a' && c2 <= 'z') c2 -= ' ';

  if (c1 == 'L')
    {
    if (c2 == 'D') stringBuffer.Append(ASLUtils.GetLocalDateString());
    else if (c2 == 'T') stringBuffer.Append(ASLUtils.GetLocalTimeString());
    return index;
    }
  if (c1 == 'U')
    {
    if (c2 == 'D') stringBuffer.Append(ASLUtils.GetUTCDateString());
    else if (c2 == 'T') stringBuffer.Append(ASLUtils.GetUTCTimeString());
    return index;
    }
  if (c1 == '*')
    {
    switch (c2)
      {
      case 'A':
        // The checksum covers what stringBuffer holds so far, so it must follow the text it
        // protects.
        stringBuffer.Append(get_ElsaLix_checksum(stringBuffer));
        break;
      case 'N':
        stringBuffer.Append(get_NMEA_checksum(stringBuffer));
        break;
      }
    return index;
    }
  // This turns two hex digits into one character. For "4E": '4' gives 4<<4 = 0x40, and 'E' gives
  // 0x40+21-7 = 0x4E, which is 'N'. For 'A' as the first digit, (17<<4)-0x70 = 0xA0.
  if ((c1 >= '0' && c1 <= '9') || (c1 >= 'A' && c1 <= 'F'))
    {
    int val = ((c1-'0')<<4);
    if (c1 > '9') val -= 0x70;
    if ((c2 >= '0' && c2 <= '9') || (c2 >= 'A' && c2 <= 'F'))
      {
      val += (c2 - '0');
      if (c2 > '9') val -= 0x07;
      stringBuffer.Append((char)(val));
      return index;
      }
    }
  return index;
  }

/// <summary>
/// XORs every character after the last '$', or the whole buffer if there is none, keeps the low
/// byte and formats it as "*" plus two uppercase hex digits. For "$AB", 0x41^0x42 = 0x03 gives
/// "*03". Buffers shorter than 2 give "".
/// </summary>
string get_NMEA_checksum(StringBuilder sbuf)
  {
  int sLen = sbuf.Length;
  if (sLen < 2)
    return "";
  int start = sbuf.ToString().LastIndexOf('$') + 1;
  if (start < 0) start = 0;
  int chksum = 0;
  for (int i = start; i < sLen; i++)
    chksum ^= sbuf[i];

  chksum &= 0xff;
  string stmp = "*";
  if (chksum < 16) stmp = "*0";
  stmp += String.Format("{0:X}", chksum);
  return stmp;
  }

/// <summary>
/// Sums the characters after the last '#' and negates the sum, so the low byte of the sum plus the
/// checksum is zero. For "#AB", 0x41+0x42 = 0x83, and -0x83 &amp; 0xff = 0x7D gives "*7D".
/// </summary>
string get_ElsaLix_checksum(StringBuilder sbuf)
  {
  int sLen = sbuf.Length;
  if (sLen < 2)
    return "";
  int start = sbuf.ToString().LastIndexOf('#') + 1;
  if (start < 0) start = 0;
  int chksum = 0;
  for (int i = start; i < sLen; i++)
    chksum += sbuf[i];
  chksum = -chksum;

  chksum &= 0xff;
  string stmp = "*";
  if (chksum < 16) stmp = "*0";
  stmp += String.Format("{0:X}", chksum);
  return stmp;
  }

/// <summary>
/// Only records the focused row, so inserted codes target it.
/// </summary>
private void ui_TextBox_Enter(object sender, EventArgs e)
  {
  currentFKey = (FunctionKeys)(Array.IndexOf(textBoxes,(TextBox)sender)+1);
  }

private void ui_TextBox_Leave(object sender, EventArgs e)
  {
  TextBox textBox = (TextBox)sender;
  currentFKey = (FunctionKeys)(Array.IndexOf(textBoxes,textBox)+1);
  // Saves the box text on every focus loss, whether or not it changed.
  setMacroDefinition(currentFKey,textBox.Text);
  }

private void ui_SendButton_Click(object sender, EventArgs e)
  {
  currentFKey = (FunctionKeys)(Array.IndexOf(buttons,(Button)sender)+1);
  doFunctionKey(currentFKey);
  // The macro is sent before the terminal card is activated.
  AntiTerm.ActivateCard(AntiTerm.MainCards.CARD_TERMINAL);
  }

/// <summary>
/// Consumes the pending text only once by clearing the static slot. It inserts at the caret, moves
/// the caret past the insert and stores the new definition. When there is no current box, the
/// pending text stays queued.
/// </summary>
public void ui_Update()
  {
  TextBox textBox = Macros.GetCurrentTextBox();
  if (textBox == null) return;
  int selectionStart = textBox.SelectionStart;
  if (selectionStart >= 0)
    {
    string ui_insertText = Macros.ui_insertText;
    if (ui_insertText != null)
      {
      Macros.ui_insertText = null;
      string str = textBox.Text.Insert(selectionStart,ui_insertText);
      textBox.Text = str;
      selectionStart += ui_insertText.Length;
      textBox.SelectionStart = selectionStart;
      Preferences.SetMacroDefinition((FunctionKeys)(Array.IndexOf(textBoxes,textBox)+1),str);
      }
    }
  }
} // class Macros
} // namespace Main
