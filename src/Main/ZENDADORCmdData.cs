using CalroLor;
using System;
using System.Linq;
using System.Text;

/*--------------------------------------------------------------------------
  ZENDADORCmdData crates ZENDADOR command messages
  Data classes take checked msg and convert it to accessible data

  Uses utility ZENDADORCmdHeadings for new data structure

  Entire class rewritten 10.17 for a more manageble format
  From Q1 UM
..........................................................................*/
namespace Main {
/// <summary>
/// Base for parsed command replies. Each subclass keeps its headings in one static field, so all
/// instances of a subclass share one column layout. A headings message received by any instance
/// changes that layout for every other instance. Values are per instance and indexed by column.
/// </summary>
internal abstract class ZENDADORCmdData {

  /// <summary>
  /// Stays -1 until the first NewMsg.
  /// </summary>
  private int commandID = -1;

  private int busAddress;
  private bool isHDGS;

  /// <summary>
  /// Null until NewMsg copies a data message with a non-zero size; a headings message never fills
  /// it.
  /// </summary>
  private string[] values;
  /// <summary>
  /// Reused by every toString call, which clears it first.
  /// </summary>
  private StringBuilder stringBuffer = new StringBuilder();

  public abstract int Size();
  public abstract int GetStartIndex();
  public abstract ZENDADORCmdHeadings GetHeadings();
  public abstract ZENDADORCmdHeadings GetDefaultHeadings();
  public abstract int GetFrameDelay();    // Delay for interframe delay in ZENDADORCmdInterpreter
  protected abstract void BuildHeadings(ZENDADORCmdMsg msg, int index);

   
  //
  //!\brief Constructor: Empty
  //! 
  public ZENDADORCmdData()
  {
  }


  //
  //!\brief Constructor: Initialised
  //!
  //!\param msg: a msg
  //! 
  public ZENDADORCmdData(ZENDADORCmdMsg msg)
  {
    // NewMsg calls abstract members while the base constructor runs, before any subclass
    // constructor body. The shown subclasses only read static fields there.
    NewMsg(msg);
  }


  //--- PUBLIC METHODS  -----------------------------------
  //
  //!\brief Get: A specific item
  //!
  //!\param item: The element index
  //!
  //!\return string
  //! 
  public string Get(int item)
  {
    // Never returns null: an unset array, an index outside it and a null entry all give "".
    if (values != null && item >= 0 && item < values.Length)
    {
      string value = values[item];
      if (value != null)
        return value;
    }

    return "";
  }


  //
  //!\brief IsKeyword in a given column
  //!
  //!\param index: Column index
  //!\param keyword: Keyword
  //!
  //!\return bool
  //!
  public bool IsKeyword(int index, string keyword)
  {
    if (index >= 0)
    {
      // With no headings the units are "-", so the plain comparison is used.
      string units = GetColumnUnits(index);
      string value = Get(index).Trim();

      // Only a column whose units are exactly "csv" is split. The whole value is trimmed but each
      // piece is not, so in "A, B" the keyword "B" does not match " B".
      if (units.Equals("csv"))
      {
        string[] elements = value.Split(',');
        foreach (string element in elements)
        {
          // Ordinal and case-insensitive, so "b" matches "B".
          if (String.Equals(element, keyword, StringComparison.OrdinalIgnoreCase))
          {
            return true;
          }
        }
      }
      else
      {
        return (String.Equals(value, keyword, StringComparison.OrdinalIgnoreCase));
      }
    }

    return false;
  }


  //
  //!\brief IsKeyword in a given named column
  //!
  //!\param columnName: Nmae of column
  //!\param keyword: Keyword
  //!
  //!\return bool
  //!
  public bool IsKeyword(string columnName, string keyword)
  {
    // An unknown name gives index -1, which returns false.
    return
      IsKeyword(GetIndex(columnName), keyword);
  }

  
  //
  //!\brief Get: A named item
  //!
  //!\param name: The element name
  //!
  //!\return string
  //! 
  public string Get(string name)
  {
    // An unknown name or missing headings gives "".
    int index = GetIndex(name);
    if (index >= 0)
    {
      return Get(index);
    }

    return "";
  }


  //
  //!\brief Set: A specific item
  //!
  //!\param item: The element index
  //!
  //!\param: string value for storage
  //!
  //!\return none
  //! 
  public void Set(int item, string value)
  {
    // Bounded by the current heading count, not by the length of values. Writes outside 0 to
    // Size()-1 are dropped without notice.
    if (item >= 0 && item < Size())
    {
      values[item] = value;
    }
  }

  
  //
  //!\brief New command data block
  //!
  //!\param msg: a new command message
  //!
  //!\return
  //! 
  public void NewMsg(ZENDADORCmdMsg msg)
  {
    // ID, address and headings flag are updated for every message, including headings messages
    // that leave values unchanged.
    commandID = msg.GetZENDADORCommandID();
    busAddress = msg.GetBusAddress();
    isHDGS = msg.IsHDGS();

    // Check for new Headings and override the current settings if so
    int newDataIndex = msg.GetHDGSIndex();
    // A headings message rebuilds the shared headings from that index and returns. Values keep
    // whatever the previous data message left.
    if (newDataIndex != -1)
    {
      BuildHeadings(msg, newDataIndex);
      return;
    }

    // Get the start of the data in the command message
    int size = Size();
    int start = GetStartIndex();

    // Instantiate the output array
    if (size == 0)
    {
      // With zero columns the previous values array is kept.
      return;
    }

    // A fresh array for each message, sized from the headings in force at that moment.
    values = new string[Size()];

    // Move message to 
    for (int i = 0; i < size; i++)
    {
      // The start index is one-based: with start 2 and three columns, arguments 1, 2 and 3 fill
      // columns 0, 1 and 2.
      values[i] = msg.GetArg(start - 1 + i);
    }
  }


  //
  //!\brief Clear: All values
  //!
  //!\return
  //! 
  public void Clear()
  {
    // Writes "" into those columns 0 to Size()-1 that values already holds.
    for (int i = 0; values != null && i < values.Length && i < Size(); i++)
    {
      values[i] = "";
    }
  }


  //
  //!\brief Dump ZENDADORCmdData to a String
  //!
  //!\return String
  //! 
  public string toString()
  {
    // Joins the columns with commas in column order, without quoting; a null entry adds nothing,
    // so "A", null, "C" gives "A,,C". The lowercase name means Object.ToString is not overridden.
    stringBuffer.Clear();

    if (Size() != 0)
    {
      stringBuffer.Append(Get(0));
      for (int i = 1; i < Size(); i++)
      {
        stringBuffer.Append(',');
        stringBuffer.Append(Get(i));
      }
    }

    return stringBuffer.ToString();
  }

  
  //
  //!\brief Get the ZENDADOR Command ID
  //!
  //!\return ID
  //
  public int GetZENDADORCommandID()
  {
    return commandID;
  }


  //
  //!\brief Get the Bus Address of the ZENDADOR device raising the message
  //!       This is automatically set at message receipt based upon prompt received
  //!
  //!\return Address: -1 for unknown, else > 0 address
  //!
  public int GetBusAddress()
  {
    return busAddress;
  }


  //
  //!\brief Do the data have RESPONSE HEADINGS
  //!
  //!\return true: yes
  //
  public bool IsHeadings()
  {
    return isHDGS;
  }


  //
  //!\brief Get New Headings ID value
  //!
  //!\return ID value
  //
  public int NewHeadingsID()
  {
    ZENDADORCmdHeadings headings = GetHeadings();
    if (headings != null)
    {
      // 0 when the subclass supplies no headings.
      return headings.NewHeadingsID();
    }

    return 0;
  }
  

  //
  //!\brief Get the column name at a GIVEN INDEX AS RECEIVED
  //!
  //!\param item: Element index
  //!
  //!\return Column name
  //
  public string GetColumnName(int item)
  {
    ZENDADORCmdHeadings headings = GetHeadings();
    if (headings != null)
    {
      return headings.GetName(item);
    }

    // Name and units both fall back to "-" when there are no headings.
    return "-";
  }


  //
  //!\brief Get the column units at a GIVEN INDEX AS RECEIVED
  //!
  //!\param item: Element index
  //!
  //!\return Column units
  //
  public string GetColumnUnits(int item)
  {
    ZENDADORCmdHeadings headings = GetHeadings();
    if (headings != null)
    {
      return headings.GetUnits(item);
    }

    return "-";
  }


  //
  //!\brief GetUnitsNameFromcode: Get units from the code
  //!
  //!\param code: Coded voltage/current prefix
  //!
  //!\return Full units name
  //
  public static string GetUnitsNameFromCode(string code)
  {
    // Exact, case-sensitive match, so any other code, including "ma", returns "". A null code
    // throws on the Equals call.
    if (code.Equals("V"))
      return "Volts";
    else if (code.Equals("mV"))
      return "Millivolts";
    else if (code.Equals("uV"))
      return "Microvolts";
    else if (code.Equals("A"))
      return "Amps";
    else if (code.Equals("mA"))
      return "Milliamps";
    else if (code.Equals("uA"))
      return "Microamps";
    else if (code.Equals("S"))
      return "Seconds";
    else if (code.Equals("mS"))
      return "Millieconds";

    return "";
  }
  

  //--- PRIVATE METHODS  -----------------------------------
  //
  //!\brief GetIndex: Get Index of a given element
  //!
  //!\param name: Element name
  //!
  //!\return int: Element index
  //
  private int GetIndex(string name)
  {
    ZENDADORCmdHeadings headings = GetHeadings();
    if (headings != null)
    {
      return headings.GetIndex(name);
    }
    else
    {
      // -1 marks "no such column" for every caller in this class.
      return -1;
    }
  }
}


//=============================================================
//ADC
//=============================================================
internal class ZENDADORCmdData_ADC : ZENDADORCmdData {

  //
  //!\brief Constructor: Empty
  //! 
  public ZENDADORCmdData_ADC() : base() { }


  //
  //!\brief Constructor: Initialised
  //! 
  public ZENDADORCmdData_ADC(ZENDADORCmdMsg msg) : base(msg) { }


  //
  //!\brief Size: Number of headings
  //! 
  //!\return int: Number of column headings
  //! 
  public override int Size()
  {
    // 4 with the default headings; after a headings message, whatever count that message set.
    return
      adc_headings.Size();
  }


  //
  //!\brief GetStartIndex: Get the index to start reading from
  //! 
  //!\return int: Index into the argument list
  //! 
  public override int GetStartIndex()
  {
    // Read by NewMsg, where it is one-based.
    return
      adc_headings.GetStartIndex();
  }


  //
  //!\brief GetHeadings: Get the headings
  //!
  //!\return ZENDADORCmdHeadings: Headings
  //! 
  public override ZENDADORCmdHeadings GetHeadings()
  {
    return
      adc_headings;
  }


  //
  //!\brief GetDefaultHeadings: Set default headings
  //!
  //!\return ZENDADORCmdHeadings: Headings
  //! 
  public override ZENDADORCmdHeadings GetDefaultHeadings()
  {
    // A new object on each call, so callers cannot alter the shared adc_headings through it.
    return
      new ZENDADORCmdHeadings(defaultHeadings);
  }


  //
  //!\brief GetFrameDelay: Get delay from send
  //!
  //!\return Delay in ms
  //! 
  public override int GetFrameDelay()
  {
    // Milliseconds of interframe delay; each command type has its own value.
    return 500;
  }


  //
  //!\brief BuildHeadings: Build headings from response message
  //!
  //!\param msg: Command Message Obj
  //!\param index: Where to get the headings from - this is the base level for the command data
  //!
  //!\return void
  //
  protected override void BuildHeadings(ZENDADORCmdMsg msg, int index)
  {
    // Replaces the ADC headings for every ADC instance, not only this one.
    adc_headings.Set(msg, index);
  }


  /// <summary>
  /// Column order sets the index, so "Chan 1:mV" is column 0. The text after the colon is what
  /// GetColumnUnits reports.
  /// </summary>
  static private readonly string[] defaultHeadings =
  {
    "Chan 1:mV",
    "Chan 2:mV",
    "Chan 3:mV",
    "Chan 4:mV"
  };
  /// <summary>
  /// Built once when the class is first used and shared by all instances.
  /// </summary>
  static private ZENDADORCmdHeadings adc_headings = new ZENDADORCmdHeadings(defaultHeadings);

}


//=============================================================
//COM
//=============================================================
internal class ZENDADORCmdData_COM : ZENDADORCmdData {

  //
  //!\brief Constructor: Empty
  //! 
  public ZENDADORCmdData_COM() : base() { }


  //
  //!\brief Constructor: Initialised
  //! 
  public ZENDADORCmdData_COM(ZENDADORCmdMsg msg) : base(msg) { }


  //
  //!\brief Size: Number of headings
  //! 
  //!\return int: Number of column headings
  //! 
  public override int Size()
  {
    return
      com_headings.Size();
  }


  //
  //!\brief GetStartIndex: Get the index to start reading from
  //! 
  //!\return int: Index into the argument list
  //! 
  public override int GetStartIndex()
  {
    return
      com_headings.GetStartIndex();
  }


  //
  //!\brief GetHeadings: Get the headings
  //!
  //!\return ZENDADORCmdHeadings: Headings
  //! 
  public override ZENDADORCmdHeadings GetHeadings()
  {
    return
      com_headings;
  }


  //
  //!\brief GetDefaultHeadings: Set default headings
  //!
  //!\return ZENDADORCmdHeadings: Headings
  //! 
  public override ZENDADORCmdHeadings GetDefaultHeadings()
  {
    return
      new ZENDADORCmdHeadings(defaultHeadings);
  }
    

  //
  //!\brief GetFrameDelay: Get delay from send
  //!
  //!\return Delay in ms
  //! 
  public override int GetFrameDelay()
  {
    return 400;
  }

  
  //
  //!\brief BuildHeadings: Build headings from response message
  //!
  //!\param msg: Command Message Obj
  //!\param index: Where to get the headings from - this is the base level for the command data
  //!
  //!\return void
  //
  protected override void BuildHeadings(ZENDADORCmdMsg msg, int index)
  {
    com_headings.Set(msg, index);
  }


  /// <summary>
  /// Five columns by default: port type, then a port and mode pair for each of two channels.
  /// </summary>
  static private readonly string[] defaultHeadings =
  {
    "Port Type",
    "Ch1 Port",
    "Ch1 Mode",
    "Ch2 Port",
    "Ch2 Mode"
  };
  static private ZENDADORCmdHeadings com_headings = new ZENDADORCmdHeadings(defaultHeadings);

}


//=============================================================
//DIO
//=============================================================
internal class ZENDADORCmdData_DIO : ZENDADORCmdData {

  //
  //!\brief Constructor: Empty
  //! 
  public ZENDADORCmdData_DIO() : base() { }


  //
  //!\brief Constructor: Initialised
  //! 
  public ZENDADORCmdData_DIO(ZENDADORCmdMsg msg) : base(msg) { }

  
  //
  //!\brief Size: Number of headings
  //! 
  //!\return int: Number of column headings
  //! 
  public override int Size()
  {
    return
      dio_headings.Size();
  }


  //
  //!\brief GetStartIndex: Get the index to start reading from
  //! 
  //!\return int: Index into the argument list
  //! 
  public override int GetStartIndex()
  {
    return
      dio_headings.GetStartIndex();
  }


  //
  //!\brief GetHeadings: Get the headings
  //!
  //!\return ZENDADORCmdHeadings: Headings
  //! 
  public override ZENDADORCmdHeadings GetHeadings()
  {
    return
      dio_headings;
  }


  //
  //!\brief GetDefaultHeadings: Set default headings
  //!
  //!\return ZENDADORCmdHeadings: Headings
  //! 
  public override ZENDADORCmdHeadings GetDefaultHeadings()
  {
    return
      new ZENDADORCmdHeadings(defaultHeadings);
  }


  //
  //!\brief GetFrameDelay: Get delay from send
  //!
  //!\return Delay in ms
  //! 
  public override int GetFrameDelay()
  {
    return 200;
  }


  //
  //!\brief BuildHeadings: Build headings from response message
  //!
  //!\param msg: Command Message Obj
  //!\param index: Where to get the headings from - this is the base level for the command data
  //!
  //!\return void
  //
  protected override void BuildHeadings(ZENDADORCmdMsg msg, int index)
  {
    dio_headings.Set(msg, index);
  }


  /// <summary>
  /// Eight columns, D0 at index 0 through D7 at index 7, none with units.
  /// </summary>
  static private readonly string[] defaultHeadings =
  {
    "D0",
    "D1",
    "D2",
    "D3",
    "D4",
    "D5",
    "D6",
    "D7"
  };
  static private ZENDADORCmdHeadings dio_headings = new ZENDADORCmdHeadings(defaultHeadings);

}


//=============================================================
//DIR
//=============================================================
internal class ZENDADORCmdData_DIR : ZENDADORCmdData {

  //
  //!\brief Constructor: Empty
  //! 
  public ZENDADORCmdData_DIR() : base() { }


  //
  //!\brief Constructor: Initialised
  //! 
  public ZENDADORCmdData_DIR(ZENDADORCmdMsg msg) : base(msg) { }


  //
  //!\brief Size: Number of headings
  //! 
  //!\return int: Number of column headings
  //! 
  public override int Size()
  {
    return
      dir_headings.Size();
  }


  //
  //!\brief GetStartIndex: Get the index to start reading from
  //! 
  //!\return int: Index into the argument list
  //! 
  public override int GetStartIndex()
  {
    return
      dir_headings.GetStartIndex();
  }


  //
  //!\brief GetHeadings: Get the headings
  //!
  //!\return ZENDADORCmdHeadings: Headings
  //! 
  public override ZENDADORCmdHeadings GetHeadings()
  {
    return
      dir_headings;
  }


  //
  //!\brief GetDefaultHeadings: Set default headings
  //!
  //!\return ZENDADORCmdHeadings: Headings
  //! 
  public override ZENDADORCmdHeadings GetDefaultHeadings()
  {
    return
      new ZENDADORCmdHeadings(defaultHeadings);
  }


  //
  //!\brief GetFrameDelay: Get delay from send
  //!
  //!\return Delay in ms
  //! 
  public override int GetFrameDelay()
  {
    return 400;
  }


  //
  //!\brief BuildHeadings: Build headings from response message
  //!
  //!\param msg: Command Message Obj
  //!\param index: Where to get the headings from - this is the base level for the command data
  //!
  //!\return void
  //
  protected override void BuildHeadings(ZENDADORCmdMsg msg, int index)
  {
    dir_headings.Set(msg, index);
  }

  
  /// <summary>
  /// Six columns; only "Used" carries units, "%".
  /// </summary>
  static private readonly string[] defaultHeadings =
  {
    "Capacity",
    "Method",
    "Sessions",
    "Ch1",
    "Ch2",
    "Used:%"
  };
  static private ZENDADORCmdHeadings dir_headings = new ZENDADORCmdHeadings(defaultHeadings);

}


//=============================================================
//ERR
//=============================================================
internal class ZENDADORCmdData_ERR : ZENDADORCmdData {

  //
  //!\brief Constructor: Empty
  //! 
  public ZENDADORCmdData_ERR() : base() { }


  //
  //!\brief Constructor: Initialised
  //! 
  public ZENDADORCmdData_ERR(ZENDADORCmdMsg msg) : base(msg) { }


  //
  //!\brief Size: Number of headings
  //! 
  //!\return int: Number of column headings
  //! 
  public override int Size()
  {
    return
      err_headings.Size();
  }


  //
  //!\brief GetStartIndex: Get the index to start reading from
  //! 
  //!\return int: Index into the argument list
  //! 
  public override int GetStartIndex()
  {
    return
      err_headings.GetStartIndex();
  }


  //
  //!\brief GetHeadings: Get the headings
  //!
  //!\return ZENDADORCmdHeadings: Headings
  //! 
  public override ZENDADORCmdHeadings GetHeadings()
  {
    return
      err_headings;
  }


  //
  //!\brief GetDefaultHeadings: Set default headings
  //!
  //!\return ZENDADORCmdHeadings: Headings
  //! 
  public override ZENDADORCmdHeadings GetDefaultHeadings()
  {
    return
      new ZENDADORCmdHeadings(defaultHeadings);
  }


  //
  //!\brief GetFrameDelay: Get delay from send
  //!
  //!\return Delay in ms
  //! 
  public override int GetFrameDelay()
  {
    return 400;
  }

  
  //
  //!\brief BuildHeadings: Build headings from response message
  //!
  //!\param msg: Command Message Obj
  //!\param index: Where to get the headings from - this is the base level for the command data
  //!
  //!\return void
  //
  protected override void BuildHeadings(ZENDADORCmdMsg msg, int index)
  {
    err_headings.Set(msg, index);
  }


  /// <summary>
  /// Three columns with no units.
  /// </summary>
  static private readonly string[] defaultHeadings =
  {
    "Error Code",
    "Command",
    "Error Message"
  };
  static private ZENDADORCmdHeadings err_headings = new ZENDADORCmdHeadings(defaultHeadings);

}


//=============================================================
//GLM
//=============================================================
internal class ZENDADORCmdData_GLM : ZENDADORCmdData {

  //
  //!\brief Constructor: Empty
  //! 
  public ZENDADORCmdData_GLM() : base() { }


  //
  //!\brief Constructor: Initialised
  //! 
  public ZENDADORCmdData_GLM(ZENDADORCmdMsg msg) : base(msg) { }


  //
  //!\brief Size: Number of headings
  //! 
  //!\return int: Number of column headings
  //! 
  public override int Size()
  {
    return
      glm_headings.Size();
  }


  //
  //!\brief GetStartIndex: Get the index to start reading from
  //! 
  //!\return int: Index into the argument list
  //! 
  public override int GetStartIndex()
  {
    return
      glm_headings.GetStartIndex();
  }


  //
  //!\brief GetHeadings: Get the headings
  //!
  //!\return ZENDADORCmdHeadings: Headings
  //! 
  public override ZENDADORCmdHeadings GetHeadings()
  {
    return
      glm_headings;
  }


  //
  //!\brief GetDefaultHeadings: Set default headings
  //!
  //!\return ZENDADORCmdHeadings: Headings
  //! 
  public override ZENDADORCmdHeadings GetDefaultHeadings()
  {
    return
      new ZENDADORCmdHeadings(defaultHeadings);
  }


  //
  //!\brief GetFrameDelay: Get delay from send
  //!
  //!\return Delay in ms
  //! 
  public override int GetFrameDelay()
  {
    return 300;
  }


  //
  //!\brief BuildHeadings: Build headings from response message
  //!
  //!\param msg: Command Message Obj
  //!\param index: Where to get the headings from - this is the base level for the command data
  //!
  //!\return void
  //
  protected override void BuildHeadings(ZENDADORCmdMsg msg, int index)
  {
    glm_headings.Set(msg, index);
  }

    
  /// <summary>
  /// Nine columns. MEA repeats them after three leading columns, so GLM index n is MEA index n+3.
  /// </summary>
  static private readonly string[] defaultHeadings =
  {
    "3V3:mV",
    "iMenu:mA",
    "RTSL:mV",
    "RTSH:mV",
    "ADCRAW",
    "ADCCal:mV",
    "timCal",
    "rtcCal",
    "ADCRAWP"
  };
  static private ZENDADORCmdHeadings glm_headings = new ZENDADORCmdHeadings(defaultHeadings);

}


//=============================================================
//MEA - bops the GLM
//=============================================================
internal class ZENDADORCmdData_MEA : ZENDADORCmdData {

  //
  //!\brief Constructor: Empty
  //! 
  public ZENDADORCmdData_MEA() : base() { }


  //
  //!\brief Constructor: Initialised
  //! 
  public ZENDADORCmdData_MEA(ZENDADORCmdMsg msg) : base(msg) { }


  //
  //!\brief Size: Number of headings
  //! 
  //!\return int: Number of column headings
  //! 
  public override int Size()
  {
    return
      mea_headings.Size();
  }


  //
  //!\brief GetStartIndex: Get the index to start reading from
  //! 
  //!\return int: Index into the argument list
  //! 
  public override int GetStartIndex()
  {
    return
      mea_headings.GetStartIndex();
  }


  //
  //!\brief GetHeadings: Get the headings
  //!
  //!\return ZENDADORCmdHeadings: Headings
  //! 
  public override ZENDADORCmdHeadings GetHeadings()
  {
    return
      mea_headings;
  }


  //
  //!\brief GetDefaultHeadings: Set default headings
  //!
  //!\return ZENDADORCmdHeadings: Headings
  //! 
  public override ZENDADORCmdHeadings GetDefaultHeadings()
  {
    return
      new ZENDADORCmdHeadings(defaultHeadings);
  }

  
  //
  //!\brief GetFrameDelay: Get delay from send
  //!
  //!\return Delay in ms
  //! 
  public override int GetFrameDelay()
  {
    return 500;
  }


  //
  //!\brief BuildHeadings: Build headings from response message
  //!
  //!\param msg: Command Message Obj
  //!\param index: Where to get the headings from - this is the base level for the command data
  //!
  //!\return void
  //
  protected override void BuildHeadings(ZENDADORCmdMsg msg, int index)
  {
    mea_headings.Set(msg, index);
  }


  /// <summary>
  /// Twelve columns: PID, SN and VER, then the nine GLM columns, so "ADCRAW" is index 4 in GLM and
  /// 7 here.
  /// </summary>
  static private readonly string[] defaultHeadings =
  {
    "PID",
    "SN",
    "VER",
    "3V3:mV",
    "iMenu:mA",
    "RTSL:mV",
    "RTSH:mV",
    "ADCRAW",
    "ADCCal:mV",
    "timCal",
    "rtcCal",
    "ADCRAWP"
  };
  /// <summary>
  /// A separate object from glm_headings, so a headings message for one leaves the other unchanged.
  /// </summary>
  static private ZENDADORCmdHeadings mea_headings = new ZENDADORCmdHeadings(defaultHeadings);

}


//=============================================================
//MOD
//=============================================================
internal class ZENDADORCmdData_MOD : ZENDADORCmdData {

  //
  //!\brief Constructor: Empty
  //! 
  public ZENDADORCmdData_MOD() : base() { }


  //
  //!\brief Constructor: Initialised
  //! 
  public ZENDADORCmdData_MOD(ZENDADORCmdMsg msg) : base(msg) { }


  //
  //!\brief Size: Number of headings
  //! 
  //!\return int: Number of column headings
  //! 
  public override int Size()
  {
    return
      mod_headings.Size();
  }


  //
  //!\brief GetStartIndex: Get the index to start reading from
  //! 
  //!\return int: Index into the argument list
  //! 
  public override int GetStartIndex()
  {
    return
      mod_headings.GetStartIndex();
  }


  //
  //!\brief GetHeadings: Get the headings
  //!
  //!\return ZENDADORCmdHeadings: Headings
  //! 
  public override ZENDADORCmdHeadings GetHeadings()
  {
    return
      mod_headings;
  }


  //
  //!\brief GetDefaultHeadings: Set default headings
  //!
  //!\return ZENDADORCmdHeadings: Headings
  //! 
  public override ZENDADORCmdHeadings GetDefaultHeadings()
  {
    return
      new ZENDADORCmdHeadings(defaultHeadings);
  }


  //
  //!\brief GetFrameDelay: Get delay from send
  //!
  //!\return Delay in ms
  //! 
  public override int GetFrameDelay()
  {
    return 400;
  }


  //
  //!\brief BuildHeadings: Build headings from response message
  //!
  //!\param msg: Command Message Obj
  //!\param index: Where to get the headings from - this is the base level for the command data
  //!
  //!\return void
  //
  protected override void BuildHeadings(ZENDADORCmdMsg msg, int index)
  {
    mod_headings.Set(msg, index);
  }


  /// <summary>
  /// A single column, so Size() is 1 until a headings message changes it.
  /// </summary>
  static private readonly string[] defaultHeadings =
  {
    "Operating Mode"
  };
  static private ZENDADORCmdHeadings mod_headings = new ZENDADORCmdHeadings(defaultHeadings);

}


//=============================================================
//RTC
//=============================================================
internal class ZENDADORCmdData_RTC : ZENDADORCmdData {

  //
  //!\brief Constructor: Empty
  //! 
  public ZENDADORCmdData_RTC() : base() { }


  //
  //!\brief Constructor: Initialised
  //! 
  public ZENDADORCmdData_RTC(ZENDADORCmdMsg msg) : base(msg) { }


  //
  //!\brief Size: Number of headings
  //! 
  //!\return int: Number of column headings
  //! 
  public override int Size()
  {
    return
      rtc_headings.Size();
  }


  //
  //!\brief GetStartIndex: Get the index to start reading from
  //! 
  //!\return int: Index into the argument list
  //! 
  public override int GetStartIndex()
  {
    return
      rtc_headings.GetStartIndex();
  }


  //
  //!\brief GetHeadings: Get the headings
  //!
  //!\return ZENDADORCmdHeadings: Headings
  //! 
  public override ZENDADORCmdHeadings GetHeadings()
  {
    return
      rtc_headings;
  }


  //
  //!\brief GetDefaultHeadings: Set default headings
  //!
  //!\return ZENDADORCmdHeadings: Headings
  //! 
  public override ZENDADORCmdHeadings GetDefaultHeadings()
  {
    return
      new ZENDADORCmdHeadings(defaultHeadings);
  }


  //
  //!\brief GetFrameDelay: Get delay from send
  //!
  //!\return Delay in ms
  //! 
  public override int GetFrameDelay()
  {
    return 200;
  }


  //
  //!\brief BuildHeadings: Build headings from response message
  //!
  //!\param msg: Command Message Obj
  //!\param index: Where to get the headings from - this is the base level for the command data
  //!
  //!\return void
  //
  protected override void BuildHeadings(ZENDADORCmdMsg msg, int index)
  {
    rtc_headings.Set(msg, index);
  }


  /// <summary>
  /// Only column 1 carries units, the "datetime" tag.
  /// </summary>
  static private readonly string[] defaultHeadings =
  {
    "Format",
    "Date and Time:datetime",
    "Valid"
  };
  static private ZENDADORCmdHeadings rtc_headings = new ZENDADORCmdHeadings(defaultHeadings);

}


//=============================================================
//TST
//=============================================================
internal class ZENDADORCmdData_TST : ZENDADORCmdData {

  //
  //!\brief Constructor: Empty
  //! 
  public ZENDADORCmdData_TST() : base() { }


  //
  //!\brief Constructor: Initialised
  //! 
  public ZENDADORCmdData_TST(ZENDADORCmdMsg msg) : base(msg) { }

  
  //
  //!\brief Size: Number of headings
  //! 
  //!\return int: Number of column headings
  //! 
  public override int Size()
  {
    return
      tst_headings.Size();
  }


  //
  //!\brief GetStartIndex: Get the index to start reading from
  //! 
  //!\return int: Index into the argument list
  //! 
  public override int GetStartIndex()
  {
    return
      tst_headings.GetStartIndex();
  }


  //
  //!\brief GetHeadings: Get the headings
  //!
  //!\return ZENDADORCmdHeadings: Headings
  //! 
  public override ZENDADORCmdHeadings GetHeadings()
  {
    return
      tst_headings;
  }


  //
  //!\brief GetDefaultHeadings: Set default headings
  //!
  //!\return ZENDADORCmdHeadings: Headings
  //! 
  public override ZENDADORCmdHeadings GetDefaultHeadings()
  {
    return
      new ZENDADORCmdHeadings(defaultHeadings);
  }


  //
  //!\brief GetFrameDelay: Get delay from send
  //!
  //!\return Delay in ms
  //! 
  public override int GetFrameDelay()
  {
    return 300;
  }

  //
  //!\brief BuildHeadings: Build headings from response message
  //!
  //!\param msg: Command Message Obj
  //!\param index: Where to get the headings from - this is the base level for the command data
  //!
  //!\return void
  //
  protected override void BuildHeadings(ZENDADORCmdMsg msg, int index)
  {
    tst_headings.Set(msg, index);
  }


  /// <summary>
  /// "Options" is the csv column, so IsKeyword("Options", ...) matches any single comma-separated
  /// option.
  /// </summary>
  static private readonly string[] defaultHeadings =
  {
    "Product",
    "S/N",
    "Features",
    "Options:csv",
    "Test State"
  };
  static private ZENDADORCmdHeadings tst_headings = new ZENDADORCmdHeadings(defaultHeadings);

}


//=============================================================
//RES
//=============================================================
internal class ZENDADORCmdData_RES : ZENDADORCmdData {

  //
  //!\brief Constructor: Empty
  //! 
  public ZENDADORCmdData_RES() : base() { }


  //
  //!\brief Constructor: Initialised
  //! 
  public ZENDADORCmdData_RES(ZENDADORCmdMsg msg) : base(msg) { }


  //
  //!\brief Size: Number of headings
  //! 
  //!\return int: Number of column headings
  //! 
  public override int Size()
  {
    return
      res_headings.Size();
  }


  //
  //!\brief GetStartIndex: Get the index to start reading from
  //! 
  //!\return int: Index into the argument list
  //! 
  public override int GetStartIndex()
  {
    return
      res_headings.GetStartIndex();
  }


  //
  //!\brief GetHeadings: Get the headings
  //!
  //!\return ZENDADORCmdHeadings: Headings
  //! 
  public override ZENDADORCmdHeadings GetHeadings()
  {
    return
      res_headings;
  }


  //
  //!\brief GetDefaultHeadings: Set default headings
  //!
  //!\return ZENDADORCmdHeadings: Headings
  //! 
  public override ZENDADORCmdHeadings GetDefaultHeadings()
  {
    return
      new ZENDADORCmdHeadings(defaultHeadings);
  }


  //
  //!\brief GetFrameDelay: Get delay from send
  //!
  //!\return Delay in ms
  //! 
  public override int GetFrameDelay()
  {
    return 500;
  }

  
  //
  //!\brief BuildHeadings: Build headings from response message
  //!
  //!\param msg: Command Message Obj
  //!\param index: Where to get the headings from - this is the base level for the command data
  //!
  //!\return void
  //
  protected override void BuildHeadings(ZENDADORCmdMsg msg, int index)
  {
    res_headings.Set(msg, index);
  }


  /// <summary>
  /// Eleven columns with no units.
  /// </summary>
  static private readonly string[] defaultHeadings =
  {
    "Pass",
    "Pwr",
    "Prg",
    "Menu",
    "iMenu",
    "RTC",
    "RTSCTS",
    "DIN",
    "ADC",
    "PDown",
    "BatBackup"
  };
  static private ZENDADORCmdHeadings res_headings = new ZENDADORCmdHeadings(defaultHeadings);

}


//=============================================================
//REV
//=============================================================
internal class ZENDADORCmdData_REV : ZENDADORCmdData {

  //
  //!\brief Constructor: Empty
  //! 
  public ZENDADORCmdData_REV() : base() { }


  //
  //!\brief Constructor: Initialised
  //! 
  public ZENDADORCmdData_REV(ZENDADORCmdMsg msg) : base(msg) { }


  //
  //!\brief Size: Number of headings
  //! 
  //!\return int: Number of column headings
  //! 
  public override int Size()
  {
    return
      rev_headings.Size();
  }


  //
  //!\brief GetStartIndex: Get the index to start reading from
  //! 
  //!\return int: Index into the argument list
  //! 
  public override int GetStartIndex()
  {
    return
      rev_headings.GetStartIndex();
  }


  //
  //!\brief GetHeadings: Get the headings
  //!
  //!\return ZENDADORCmdHeadings: Headings
  //! 
  public override ZENDADORCmdHeadings GetHeadings()
  {
    return
      rev_headings;
  }


  //
  //!\brief GetDefaultHeadings: Set default headings
  //!
  //!\return ZENDADORCmdHeadings: Headings
  //! 
  public override ZENDADORCmdHeadings GetDefaultHeadings()
  {
    return
      new ZENDADORCmdHeadings(defaultHeadings);
  }


  //
  //!\brief GetFrameDelay: Get delay from send
  //!
  //!\return Delay in ms
  //! 
  public override int GetFrameDelay()
  {
    return 500;
  }


  //
  //!\brief BuildHeadings: Build headings from response message
  //!
  //!\param msg: Command Message Obj
  //!\param index: Where to get the headings from - this is the base level for the command data
  //!
  //!\return void
  //
  protected override void BuildHeadings(ZENDADORCmdMsg msg, int index)
  {
    rev_headings.Set(msg, index);
  }

  
  /// <summary>
  /// Same four names as ADC, but held in rev_headings, so each type keeps its own layout.
  /// </summary>
  static private readonly string[] defaultHeadings =
  {
    "Chan 1:mV",
    "Chan 2:mV",
    "Chan 3:mV",
    "Chan 4:mV"
  };
  static private ZENDADORCmdHeadings rev_headings = new ZENDADORCmdHeadings(defaultHeadings);

}


//=============================================================
//VER
//=============================================================
internal class ZENDADORCmdData_VER : ZENDADORCmdData {

  //
  //!\brief Constructor: Empty
  //! 
  public ZENDADORCmdData_VER() : base() { }


  //
  //!\brief Constructor: Initialised
  //! 
  public ZENDADORCmdData_VER(ZENDADORCmdMsg msg) : base(msg) { }


  //
  //!\brief Size: Number of headings
  //! 
  //!\return int: Number of column headings
  //! 
  public override int Size()
  {
    return
      ver_headings.Size();
  }


  //
  //!\brief GetStartIndex: Get the index to start reading from
  //! 
  //!\return int: Index into the argument list
  //! 
  public override int GetStartIndex()
  {
    return
      ver_headings.GetStartIndex();
  }


  //
  //!\brief GetHeadings: Get the headings
  //!
  //!\return ZENDADORCmdHeadings: Headings
  //! 
  public override ZENDADORCmdHeadings GetHeadings()
  {
    return
      ver_headings;
  }


  //
  //!\brief GetDefaultHeadings: Set default headings
  //!
  //!\return ZENDADORCmdHeadings: Headings
  //! 
  public override ZENDADORCmdHeadings GetDefaultHeadings()
  {
    return
      new ZENDADORCmdHeadings(defaultHeadings);
  }

  
  //
  //!\brief GetFrameDelay: Get delay from send
  //!
  //!\return Delay in ms
  //! 
  public override int GetFrameDelay()
  {
    return 300;
  }


  //
  //!\brief BuildHeadings: Build headings from response message
  //!
  //!\param msg: Command Message Obj
  //!\param index: Where to get the headings from - this is the base level for the command data
  //!
  //!\return void
  //
  protected override void BuildHeadings(ZENDADORCmdMsg msg, int index)
  {
    ver_headings.Set(msg, index);
  }


  //
  //!\brief GetProductId: Get the product ID from the product type entry
  //!
  //!\return Int: The product ID
  //
  public int GetProductID()
  {
    // Reads column 0 by position, not by name, so it depends on the product staying first after
    // any headings message.
    return
      ZENDADORConfig.GetProductIDFromString(Get(0));
  }


  /// <summary>
  /// "Flags" is the csv column for IsKeyword.
  /// </summary>
  static private readonly string[] defaultHeadings =
  {
    "Product",
    "Version",
    "Build Date",
    "S/N",
    "Flags:csv",
    "Build Num"
  };
  static private ZENDADORCmdHeadings ver_headings = new ZENDADORCmdHeadings(defaultHeadings);

}

}
