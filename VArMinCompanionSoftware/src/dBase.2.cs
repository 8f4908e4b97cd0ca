/*
 * Reads and writes two database files in the start folder: one holds unit records, per-unit
 * settings tables, control steps, holidays and events, and the other holds trend dates and trend
 * samples. dbInit must run first, because it sets the two static connection strings that the other
 * database methods read. Most methods open a fresh connection, fill a DataSet or run one command,
 * and copy values out by column position into ref structs, arrays or shared static arrays such as
 * varmin, global.events and communicate.trend. They then dispose and close. The generic insert and
 * update methods read their column list from the shared updata array, which the caller fills
 * before passing a field count.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Reflection;
using log4net;

namespace VAr_Min_Companion_Software
{
  internal class dBase
  {
    /// <summary>
    /// Connection string for varmin.accdb. It is null until dbInit runs, so dbInit has to come
    /// before any other call that opens this database.
    /// </summary>
    public static string connVArMin;
    /// <summary>
    /// Connection string for vartrend.accdb. The trend-date and trend-record methods and the trend
    /// branch of the schema checks use it.
    /// </summary>
    public static string connVArTrend;

    /// <summary>
    /// In-memory copy of one VArMin table row. dbGetVArMins fills fields in this order from column
    /// positions 0 through 8, so the struct order follows the table's column order.
    /// </summary>
    public struct VArMin
    {
      public int id;
      public string serial;
      public int unit_id;
      public double version;
      public string rev_code;
      public string location;
      public DateTime service_date;
      public int modbus;
      public int dnp;
    }

    /// <summary>
    /// One column assignment for dbAddRecord or dbUpdateRecord. When quote is true, data is bound
    /// as a positional parameter. When it is false, data is pasted into the SQL text as written, so
    /// it must already be a valid literal such as a number or True/False.
    /// </summary>
    public struct upData
    {
      public string field;
      public string data;
      public bool quote;
    }

    /// <summary>
    /// Holds up to 200 units. dbGetVArMins writes one entry per table row. If there are more rows,
    /// the index runs past the end and its catch returns false.
    /// </summary>
    public static VArMin[] varmin = new VArMin[200];
    /// <summary>
    /// Number of valid entries in varmin after the last dbGetVArMins call. Entries past this count
    /// keep whatever an earlier, larger load left there.
    /// </summary>
    public static int varminCount;

    /// <summary>
    /// Shared scratch list for the generic insert and update. A caller fills entries 0 to
    /// fieldCount-1 and then calls the method, so fieldCount can be at most 50. Concurrent callers
    /// would overwrite each other's entries.
    /// </summary>
    public static upData[] updata = new upData[50];

    /// <summary>
    /// log4net logger named after the declaring type. dbGetTrendRecords and dbAddTrendRecord write
    /// to it.
    /// </summary>
    private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

    /// <summary>
    /// Builds both connection strings from startPath and then hands off to dbCheck.zDatabase. A
    /// negative result from it becomes false, and zero or above becomes true.
    /// </summary>
    public static bool dbInit(string startPath)
    {
      // A backslash is always inserted between folder and file name. For example, startPath
      // D:\data gives Data Source=D:\data\varmin.accdb.
      connVArMin = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + startPath + "\\" + "varmin.accdb";
      connVArTrend = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + startPath + "\\" + "vartrend.accdb";

      // invoke check for update to the database
      if (dbCheck.zDatabase(startPath) < 0)
        return false;
      else
        return true;
    }

    /// <summary>
    /// Returns ver_num from the first row the Version query yields, or 0 when the table has no
    /// rows.
    /// </summary>
    public static int dbGetDatabaseVersion()
    {
      int verNum = 0;
      OleDbConnection cnMINERAL = new OleDbConnection(connVArMin);
      cnMINERAL.Open();
      DataSet varMinInfo = new DataSet();
      OleDbDataAdapter miVARMIN = new OleDbDataAdapter("select [ver_num] from [Version]", cnMINERAL);
      miVARMIN.Fill(varMinInfo, "Version");
      if (varMinInfo.Tables["Version"].Rows.Count > 0)
      {
        // Only ver_num is selected, so position 0 is that column.
        verNum = Convert.ToInt32(varMinInfo.Tables["Version"].Rows[0].ItemArray[0]);
      }
      varMinInfo.Dispose();
      miVARMIN.Dispose();
      cnMINERAL.Close();
      cnMINERAL.Dispose();
      return verNum;
    }

    /// <summary>
    /// Translates a unit_id into the row's ID key. It returns -1 when no row matches, and the first
    /// returned row's ID when several share the unit_id.
    /// </summary>
    public static int dbGetVArMinID(int unit_id)
    {
      int id = -1;
      OleDbConnection cnMINERAL = new OleDbConnection(connVArMin);
      cnMINERAL.Open();
      DataSet varMinInfo = new DataSet();
      // The select lists ID before unit_id, which is why ItemArray[0] below is the ID.
      OleDbDataAdapter miVARMIN = new OleDbDataAdapter("select [ID], [unit_id] from [VArMin] where [unit_id] = " + Convert.ToString(unit_id), cnMINERAL);
      miVARMIN.Fill(varMinInfo, "VArMin");
      if (varMinInfo.Tables["VArMin"].Rows.Count > 0)
        id = Convert.ToInt32(varMinInfo.Tables["VArMin"].Rows[0].ItemArray[0]);
      varMinInfo.Dispose();
      miVARMIN.Dispose();
      cnMINERAL.Close();
      cnMINERAL.Dispose();
      return id;
    }

    /// <summary>
    /// Returns true when at least one VArMin row has the given unit_id. It fetches whole rows only
    /// to count them.
    /// </summary>
    public static bool dbVArMinExits(int unit_id)
    {
      bool recordExits = false;
      OleDbConnection cnMINERAL = new OleDbConnection(connVArMin);
      cnMINERAL.Open();
      DataSet varMinInfo = new DataSet();
      OleDbDataAdapter miVARMIN = new OleDbDataAdapter("select * from [VArMin] where [unit_id] = " + unit_id.ToString(), cnMINERAL);
      miVARMIN.Fill(varMinInfo, "VArMin");
      if (varMinInfo.Tables["VArMin"].Rows.Count > 0) recordExits = true;
      varMinInfo.Dispose();
      miVARMIN.Dispose();
      cnMINERAL.Close();
      cnMINERAL.Dispose();
      return recordExits;
    }

    /// <summary>
    /// Returns the serial of the first VArMin row with this unit_id, or the literal initial value
    /// when none matches.
    /// </summary>
    public static string dbGetVArMinSerial(int unit_id)
    {
      bool recordExits = false;
      string serial = "VSN7777";
      OleDbConnection cnMINERAL = new OleDbConnection(connVArMin);
      cnMINERAL.Open();
      DataSet varMinInfo = new DataSet();
      OleDbDataAdapter miVARMIN = new OleDbDataAdapter("select * from [VArMin] where [unit_id] = " + unit_id.ToString(), cnMINERAL);
      miVARMIN.Fill(varMinInfo, "VArMin");
      if (varMinInfo.Tables["VArMin"].Rows.Count > 0)
        serial = Convert.ToString(varMinInfo.Tables["VArMin"].Rows[0].ItemArray[1]);
      varMinInfo.Dispose();
      miVARMIN.Dispose();
      cnMINERAL.Close();
      cnMINERAL.Dispose();
      return serial;
    }

    /// <summary>
    /// Returns the version of the first row with this unit_id, or 0.0 when none matches. Position 0
    /// is version because it is listed first in the select.
    /// </summary>
    public static double dbGetVArMinVersion(int unit_id)
    {
      double version = 0.0;
      OleDbConnection cnMINERAL = new OleDbConnection(connVArMin);
      cnMINERAL.Open();
      DataSet varMinInfo = new DataSet();
      OleDbDataAdapter miVARMIN = new OleDbDataAdapter("select [version], [unit_id] from [VArMin] where [unit_id] = " + Convert.ToString(unit_id), cnMINERAL);
      miVARMIN.Fill(varMinInfo, "VArMin");
      if (varMinInfo.Tables["VArMin"].Rows.Count > 0)
        version = Convert.ToDouble(varMinInfo.Tables["VArMin"].Rows[0].ItemArray[0]);
      varMinInfo.Dispose();
      miVARMIN.Dispose();
      cnMINERAL.Close();
      cnMINERAL.Dispose();
      return version;
    }

    /// <summary>
    /// Checks whether any row in the named table carries this varmin_id. tbl is placed inside
    /// square brackets and also used as the DataSet table name, so it must name a table that has a
    /// varmin_id column.
    /// </summary>
    public static bool dbRecordExists(string tbl, int varmin_id)
    {
      bool recordExits = false;
      OleDbConnection miLAVA = new OleDbConnection(connVArMin);
      miLAVA.Open();
      DataSet varMinInfo = new DataSet();
      OleDbDataAdapter miVARMIN = new OleDbDataAdapter("select * from [" + tbl + "] where [varmin_id] = " + varmin_id.ToString(), miLAVA);
      miVARMIN.Fill(varMinInfo, tbl);
      if (varMinInfo.Tables[tbl].Rows.Count > 0) recordExits = true;
      varMinInfo.Dispose();
      miVARMIN.Dispose();
      miLAVA.Close();
      miLAVA.Dispose();
      return recordExits;
    }

    /// <summary>
    /// Checks whether a step row exists for one unit, bank and step number. This is the same key
    /// that dbUpdateStep and dbDeleteStep match on.
    /// </summary>
    public static bool dbStepExists(int varmin_id, bool closed, int step)
    {
      bool recordExits = false;
      OleDbConnection miLAVA = new OleDbConnection(connVArMin);
      miLAVA.Open();
      DataSet recSET = new DataSet();
      // Convert.ToString(closed) puts the text True or False directly into the SQL as the boolean
      // comparison value.
      OleDbDataAdapter miVARMIN = new OleDbDataAdapter("select * from [Algorithm] where [varmin_id] = " + varmin_id.ToString() + " and [closed] = " + Convert.ToString(closed) + " and [step] = " + step.ToString(), miLAVA);
      miVARMIN.Fill(recSET, "Algorithm");
      if (recSET.Tables["Algorithm"].Rows.Count > 0)
        recordExits = true;
      recSET.Dispose();
      miVARMIN.Dispose();
      miLAVA.Close();
      miLAVA.Dispose();
      return recordExits;
    }

    /// <summary>
    /// Returns the number of Holiday rows for the unit. The count comes from the filled table's
    /// Rows.Count.
    /// </summary>
    public static int dbHolidayCount(int varmin_id, ref int[] id)
    {
      int maxCount = 0;
      OleDbConnection cnMINERAL = new OleDbConnection(connVArMin);
      cnMINERAL.Open();
      DataSet recSET = new DataSet();
      OleDbDataAdapter miMINERAL = new OleDbDataAdapter("select * from [Holiday] where [varmin_id] = " + varmin_id.ToString(), cnMINERAL);
      miMINERAL.Fill(recSET, "Holiday");
      maxCount = recSET.Tables["Holiday"].Rows.Count;
      recSET.Dispose();
      miMINERAL.Dispose();
      cnMINERAL.Close();
      cnMINERAL.Dispose();
      return maxCount;
    }

    /// <summary>
    /// Loads every VArMin row into the static varmin array and sets varminCount. order picks the
    /// sort column: 0 serial, 1 unit_id, 2 location, and any other value service_date.
    /// </summary>
    public static bool dbGetVArMins(int order)
    {
      string orderDB;

      switch (order)
      {
        case 0:
          orderDB = "serial";
          break;
        case 1:
          orderDB = "unit_id";
          break;
        case 2:
          orderDB = "location";
          break;
        default:
          orderDB = "service_date";
          break;
      }

      OleDbConnection cnMINERAL = new OleDbConnection(connVArMin);
      cnMINERAL.Open();
      DataSet varMinInfo = new DataSet();
      // orderDB can only be one of the four names from the switch, so the ORDER BY column is
      // always a fixed value.
      OleDbDataAdapter miVARMIN = new OleDbDataAdapter("select * from [VArMin] order by [" + orderDB + "]", cnMINERAL);
      miVARMIN.Fill(varMinInfo, "VArMin");
      // varminCount is set before copying. If a conversion fails partway, the count still reports
      // every row even though only some array entries were refreshed.
      varminCount = varMinInfo.Tables["VArMin"].Rows.Count;
      // The try turns conversion errors into a false return, as well as an index past 200 rows.
      // For example, a DBNull in an integer or date column makes Convert throw
      // InvalidCastException.
      try {
        for (int i = 0; i < varminCount; i++)
        {
          // Reads positions 0 through 8 as ID, serial, unit_id, version, rev_code, location,
          // service_date, modbus and dnp. Reordering the table's columns would shift every field.
          varmin[i].id = Convert.ToInt32(varMinInfo.Tables["VArMin"].Rows[i].ItemArray[0]);
          varmin[i].serial = Convert.ToString(varMinInfo.Tables["VArMin"].Rows[i].ItemArray[1]);
          varmin[i].unit_id = Convert.ToInt32(varMinInfo.Tables["VArMin"].Rows[i].ItemArray[2]);
          varmin[i].version = Convert.ToDouble(varMinInfo.Tables["VArMin"].Rows[i].ItemArray[3]);
          varmin[i].rev_code = Convert.ToString(varMinInfo.Tables["VArMin"].Rows[i].ItemArray[4]);
          varmin[i].location = Convert.ToString(varMinInfo.Tables["VArMin"].Rows[i].ItemArray[5]);
          varmin[i].service_date = Convert.ToDateTime(varMinInfo.Tables["VArMin"].Rows[i].ItemArray[6]);
          varmin[i].modbus = Convert.ToInt32(varMinInfo.Tables["VArMin"].Rows[i].ItemArray[7]);
          varmin[i].dnp = Convert.ToInt32(varMinInfo.Tables["VArMin"].Rows[i].ItemArray[8]);
        }
      
        varMinInfo.Dispose();
        miVARMIN.Dispose();
        cnMINERAL.Close();
        cnMINERAL.Dispose();
        return true;
      } catch
      {
        return false;
      }
    }

    /// <summary>
    /// Copies the Modbus and DNP addresses (positions 7 and 8) into dxScada and leaves its other
    /// fields alone. The where clause compares against [id], so the argument is the row's ID, not
    /// its unit_id.
    /// </summary>
    public static bool dbGetScadaInfo(int unit_id, ref global.hScada dxScada)
    {
      bool recordPresent = false;
      OleDbConnection cnMINERAL = new OleDbConnection(connVArMin);
      cnMINERAL.Open();
      DataSet recSET = new DataSet();
      OleDbDataAdapter miMINERAL = new OleDbDataAdapter("select * from [VArMin] where [id] = " + unit_id.ToString(), cnMINERAL);
      miMINERAL.Fill(recSET, "VArMin");
      if (recSET.Tables["VArMin"].Rows.Count > 0)
      {
        dxScada.modbusAddr = Convert.ToInt32(recSET.Tables["VArMin"].Rows[0].ItemArray[7]);
        dxScada.dnpAddr = Convert.ToInt32(recSET.Tables["VArMin"].Rows[0].ItemArray[8]);
        recordPresent = true;
      }
      recSET.Dispose();
      miMINERAL.Dispose();
      cnMINERAL.Close();
      cnMINERAL.Dispose();
      return recordPresent;
    }

    /// <summary>
    /// Fills modbus, dnp and location from the first VArMin row with this unit_id. When no row
    /// matches, the ref arguments keep their incoming values and the result is false.
    /// </summary>
    public static bool dbGetVArMinInfo(int unit_id, ref int modbus, ref int dnp, ref string location)
    {
      bool recordPresent = false;
      OleDbConnection cnMINERAL = new OleDbConnection(connVArMin);
      cnMINERAL.Open();
      DataSet recSET = new DataSet();
      OleDbDataAdapter miMINERAL = new OleDbDataAdapter("select * from [VArMin] where [unit_id] = " + unit_id.ToString(), cnMINERAL);
      miMINERAL.Fill(recSET, "VArMin");
      if (recSET.Tables["VArMin"].Rows.Count > 0)
      {
        modbus = Convert.ToInt32(recSET.Tables["VArMin"].Rows[0].ItemArray[7]);
        dnp = Convert.ToInt32(recSET.Tables["VArMin"].Rows[0].ItemArray[8]);
        location = Convert.ToString(recSET.Tables["VArMin"].Rows[0].ItemArray[5]);
        recordPresent = true;
      }
      recSET.Dispose();
      miMINERAL.Dispose();
      cnMINERAL.Close();
      cnMINERAL.Dispose();
      return recordPresent;
    }

    /// <summary>
    /// Copies one Electrical row, from position 2 onward, into dxElectrical. It returns true
    /// whether or not a row was found. With no row, the struct keeps the caller's values.
    /// </summary>
    public static bool dbGetElectrical(int varmin_id, ref global.hElectrical dxElectrical)
    {
      OleDbConnection cnMINERAL = new OleDbConnection(connVArMin);
      cnMINERAL.Open();
      DataSet recSET = new DataSet();
      OleDbDataAdapter miMINERAL = new OleDbDataAdapter("select * from [Electrical] where [varmin_id] = " + varmin_id.ToString(), cnMINERAL);
      miMINERAL.Fill(recSET, "Electrical");
      if (recSET.Tables["Electrical"].Rows.Count > 0)
      {
        dxElectrical.primary = Convert.ToInt32(recSET.Tables["Electrical"].Rows[0].ItemArray[2]);
        dxElectrical.secondary = Convert.ToInt32(recSET.Tables["Electrical"].Rows[0].ItemArray[3]);
        dxElectrical.frequency = Convert.ToInt32(recSET.Tables["Electrical"].Rows[0].ItemArray[4]);
        dxElectrical.sensor = Convert.ToBoolean(recSET.Tables["Electrical"].Rows[0].ItemArray[5]);
        dxElectrical.ctRatio = Convert.ToDouble(recSET.Tables["Electrical"].Rows[0].ItemArray[6]);
        dxElectrical.lpcs = Convert.ToInt32(recSET.Tables["Electrical"].Rows[0].ItemArray[7]);
        dxElectrical.lpcsMaxCur = Convert.ToInt32(recSET.Tables["Electrical"].Rows[0].ItemArray[8]);
        dxElectrical.lpcsAmps_Volt = Convert.ToInt32(recSET.Tables["Electrical"].Rows[0].ItemArray[9]);
        // nosensor is not stored in the table. It is derived here and set true exactly when the
        // value at position 9 is zero.
        if (dxElectrical.lpcsAmps_Volt == 0)
          dxElectrical.nosensor = true;
        else
          dxElectrical.nosensor = false;
        dxElectrical.phaseShift = Convert.ToInt32(recSET.Tables["Electrical"].Rows[0].ItemArray[10]);
        dxElectrical.harmonicComp = Convert.ToBoolean(recSET.Tables["Electrical"].Rows[0].ItemArray[11]);
        dxElectrical.powerFlow = Convert.ToInt32(recSET.Tables["Electrical"].Rows[0].ItemArray[12]);
        dxElectrical.phase_phase = Convert.ToBoolean(recSET.Tables["Electrical"].Rows[0].ItemArray[13]);
        dxElectrical.learn = Convert.ToBoolean(recSET.Tables["Electrical"].Rows[0].ItemArray[14]);
        try {
          // If the table has only 15 columns, position 15 throws IndexOutOfRangeException. A
          // DBNull there throws InvalidCastException. Either way the catch keeps the caller's
          // thd_thresh.
          dxElectrical.thd_thresh = Convert.ToDouble(recSET.Tables["Electrical"].Rows[0].ItemArray[15]);
        } catch {} // leave at default
      }
      recSET.Dispose();
      miMINERAL.Dispose();
      cnMINERAL.Close();
      cnMINERAL.Dispose();
      return true;
    }

    /// <summary>
    /// Copies one Timing row, positions 2 to 14 plus an optional 15, into dxTiming. It returns true
    /// even when no row exists, in which case dxTiming is left unchanged.
    /// </summary>
    public static bool dbGetTiming(int varmin_id, ref global.hTiming dxTiming)
    {
      OleDbConnection cnMINERAL = new OleDbConnection(connVArMin);
      cnMINERAL.Open();
      DataSet recSET = new DataSet();
      OleDbDataAdapter miMINERAL = new OleDbDataAdapter("select * from [Timing] where [varmin_id] = " + varmin_id.ToString(), cnMINERAL);
      miMINERAL.Fill(recSET, "Timing");
      if (recSET.Tables["Timing"].Rows.Count > 0)
      {
        dxTiming.dlyClose = Convert.ToInt32(recSET.Tables["Timing"].Rows[0].ItemArray[2]);
        dxTiming.dlyCloseMult = Convert.ToInt32(recSET.Tables["Timing"].Rows[0].ItemArray[3]);
        dxTiming.dlyOpen = Convert.ToInt32(recSET.Tables["Timing"].Rows[0].ItemArray[4]);
        dxTiming.dlyOpenMult = Convert.ToInt32(recSET.Tables["Timing"].Rows[0].ItemArray[5]);
        dxTiming.dlyTripVolt = Convert.ToDouble(recSET.Tables["Timing"].Rows[0].ItemArray[6]);
        dxTiming.dlyTripFreq = Convert.ToDouble(recSET.Tables["Timing"].Rows[0].ItemArray[7]);
        dxTiming.swOperate = Convert.ToInt32(recSET.Tables["Timing"].Rows[0].ItemArray[8]);
        dxTiming.disChargeInhib = Convert.ToBoolean(recSET.Tables["Timing"].Rows[0].ItemArray[9]);
        dxTiming.antiOscInhib = Convert.ToBoolean(recSET.Tables["Timing"].Rows[0].ItemArray[10]);
        dxTiming.antiOscTime = Convert.ToInt32(recSET.Tables["Timing"].Rows[0].ItemArray[11]);
        dxTiming.antiOscMax = Convert.ToInt32(recSET.Tables["Timing"].Rows[0].ItemArray[12]);
        dxTiming.returnToAuto = Convert.ToBoolean(recSET.Tables["Timing"].Rows[0].ItemArray[13]);
        dxTiming.tempLag = Convert.ToInt32(recSET.Tables["Timing"].Rows[0].ItemArray[14]);
        try {
          // fallBack sits at position 15. On a 15-column table the index throws and the empty
          // catch below keeps the incoming value.
          dxTiming.fallBack = Convert.ToInt32(recSET.Tables["Timing"].Rows[0].ItemArray[15]);
        } catch {
        } // if it doesn't exist leave it at the default setting
      }
      recSET.Dispose();
      miMINERAL.Dispose();
      cnMINERAL.Close();
      cnMINERAL.Dispose();
      return true;
    }

    /// <summary>
    /// Copies one Wizard row into dxWizard. Positions 2 to 13 are required, and relayingFrequency
    /// at 14 is optional. It returns true even with no row.
    /// </summary>
    public static bool dbGetWizard(int varmin_id, ref global.hWizard dxWizard)
    {
      OleDbConnection cnMINERAL = new OleDbConnection(connVArMin);
      cnMINERAL.Open();
      DataSet recSET = new DataSet();
      OleDbDataAdapter miMINERAL = new OleDbDataAdapter("select * from [Wizard] where [varmin_id] = " + varmin_id.ToString(), cnMINERAL);
      miMINERAL.Fill(recSET, "Wizard");
      if (recSET.Tables["Wizard"].Rows.Count > 0)
      {
        dxWizard.controlOn = Convert.ToInt32(recSET.Tables["Wizard"].Rows[0].ItemArray[2]);
        dxWizard.controlWith = Convert.ToInt32(recSET.Tables["Wizard"].Rows[0].ItemArray[3]);
        dxWizard.lpcsPosition = Convert.ToBoolean(recSET.Tables["Wizard"].Rows[0].ItemArray[4]);
        dxWizard.relayingVoltage = Convert.ToBoolean(recSET.Tables["Wizard"].Rows[0].ItemArray[5]);
        dxWizard.capVal = Convert.ToInt32(recSET.Tables["Wizard"].Rows[0].ItemArray[6]);
        dxWizard.kvarClose = Convert.ToInt32(recSET.Tables["Wizard"].Rows[0].ItemArray[7]);
        dxWizard.vOvride = Convert.ToDouble(recSET.Tables["Wizard"].Rows[0].ItemArray[8]);
        dxWizard.vUndride = Convert.ToDouble(recSET.Tables["Wizard"].Rows[0].ItemArray[9]);
        dxWizard.timeLow = Convert.ToInt32(recSET.Tables["Wizard"].Rows[0].ItemArray[10]);
        dxWizard.timeHigh = Convert.ToInt32(recSET.Tables["Wizard"].Rows[0].ItemArray[11]);
        dxWizard.tempLow = Convert.ToInt32(recSET.Tables["Wizard"].Rows[0].ItemArray[12]);
        dxWizard.tempHigh = Convert.ToInt32(recSET.Tables["Wizard"].Rows[0].ItemArray[13]);
        try {
          dxWizard.relayingFrequency = Convert.ToBoolean(recSET.Tables["Wizard"].Rows[0].ItemArray[14]);
        } catch {
        } // if it doesn't exist leave it at the default setting
      }
      recSET.Dispose();
      miMINERAL.Dispose();
      cnMINERAL.Close();
      cnMINERAL.Dispose();
      return true;
    }

    /// <summary>
    /// Copies switch and neutral sensing values plus two flags from positions 2 to 7 of the unit's
    /// Rack row. Without a row, dxRack is untouched.
    /// </summary>
    public static bool dbGetRack(int varmin_id, ref global.hRack dxRack)
    {
      OleDbConnection cnMINERAL = new OleDbConnection(connVArMin);
      cnMINERAL.Open();
      DataSet recSET = new DataSet();
      OleDbDataAdapter miMINERAL = new OleDbDataAdapter("select * from [Rack] where [varmin_id] = " + varmin_id.ToString(), cnMINERAL);
      miMINERAL.Fill(recSET, "Rack");
      if (recSET.Tables["Rack"].Rows.Count > 0)
      {
        dxRack.switchSense = Convert.ToInt32(recSET.Tables["Rack"].Rows[0].ItemArray[2]);
        dxRack.neutSense = Convert.ToInt32(recSET.Tables["Rack"].Rows[0].ItemArray[3]);
        dxRack.neutRatio = Convert.ToInt32(recSET.Tables["Rack"].Rows[0].ItemArray[4]);
        dxRack.neutThresh = Convert.ToInt32(recSET.Tables["Rack"].Rows[0].ItemArray[5]);
        dxRack.dcTrip = Convert.ToBoolean(recSET.Tables["Rack"].Rows[0].ItemArray[6]);
        dxRack.fuseLockoutInh = Convert.ToBoolean(recSET.Tables["Rack"].Rows[0].ItemArray[7]);
      }
      recSET.Dispose();
      miMINERAL.Dispose();
      cnMINERAL.Close();
      cnMINERAL.Dispose();
      return true;
    }

    /// <summary>
    /// Loads serial-link settings from the unit's SCADA row, or resets dxScada to built-in values
    /// when there is no row or the query fails.
    /// </summary>
    public static bool dbGetScada(int varmin_id, ref global.hScada dxScada)
    {
      int maxCount = 0;
      OleDbConnection cnMINERAL = new OleDbConnection(connVArMin);
      cnMINERAL.Open();
      DataSet recSET = new DataSet();
      OleDbDataAdapter miMINERAL = new OleDbDataAdapter("select * from [SCADA] where [varmin_id] = " + varmin_id.ToString(), cnMINERAL);
      // Fill sits in a try so that a missing SCADA table or a failed query leaves maxCount at 0
      // and falls through to the default branch.
      try {
        miMINERAL.Fill(recSET, "SCADA");
        maxCount = recSET.Tables["SCADA"].Rows.Count;
      } catch  {
      }
      if (maxCount > 0)
      {
        // Positions 3 and 5 to 13 are read; positions 2 and 4 are not. The address fields
        // modbusAddr and dnpAddr are not set in this branch, so they keep whatever dbGetScadaInfo
        // or the caller put there.
        dxScada.modbusBaud = Convert.ToInt32(recSET.Tables["SCADA"].Rows[0].ItemArray[3]);
        dxScada.dnpBaud = Convert.ToInt32(recSET.Tables["SCADA"].Rows[0].ItemArray[5]);
        dxScada.dnpClock = Convert.ToBoolean(recSET.Tables["SCADA"].Rows[0].ItemArray[6]);
        dxScada.urbeActive = Convert.ToBoolean(recSET.Tables["SCADA"].Rows[0].ItemArray[7]);
        dxScada.urbeAddr = Convert.ToInt32(recSET.Tables["SCADA"].Rows[0].ItemArray[8]);
        dxScada.urbeNotify = Convert.ToInt32(recSET.Tables["SCADA"].Rows[0].ItemArray[9]);
        dxScada.urbeRetry = Convert.ToInt32(recSET.Tables["SCADA"].Rows[0].ItemArray[10]);
        dxScada.urbeMinEv = Convert.ToInt32(recSET.Tables["SCADA"].Rows[0].ItemArray[11]);
        dxScada.rbeBIclass = Convert.ToInt32(recSET.Tables["SCADA"].Rows[0].ItemArray[12]);
        dxScada.rbeAIclass = Convert.ToInt32(recSET.Tables["SCADA"].Rows[0].ItemArray[13]);
      }
      else
      {
        // This branch sets the addresses as well. If dbGetScadaInfo ran earlier and there is no
        // SCADA row, its modbusAddr and dnpAddr are overwritten with 1.
        dxScada.modbusAddr = 1;
        dxScada.modbusBaud = 3;
        dxScada.dnpAddr = 1;
        dxScada.dnpBaud = 3;
        dxScada.dnpClock = false;
        dxScada.urbeActive = false;
        dxScada.urbeAddr = 1024;
        dxScada.urbeNotify = 15;
        dxScada.urbeRetry = 0;
        dxScada.urbeMinEv = 10;
        dxScada.rbeBIclass = 1;
        dxScada.rbeAIclass = 2;
      }
      recSET.Dispose();
      miMINERAL.Dispose();
      cnMINERAL.Close();
      cnMINERAL.Dispose();
      return true;
    }

    /// <summary>
    /// Fills the first 27 entries of dxDeadband from the unit's Deadband row, or with 1.0 followed
    /// by 26 zeros when there is no row or the query fails. The array must hold at least 27 values.
    /// </summary>
    public static bool dbGetDeadbands(int varmin_id, ref double[] dxDeadband)
    {
      int maxCount = 0;
      OleDbConnection cnMINERAL = new OleDbConnection(connVArMin);
      cnMINERAL.Open();
      DataSet recSET = new DataSet();
      OleDbDataAdapter miMINERAL = new OleDbDataAdapter("select * from [Deadband] where [varmin_id] = " + varmin_id.ToString(), cnMINERAL);
      try {
        miMINERAL.Fill(recSET, "Deadband");
        maxCount = recSET.Tables["Deadband"].Rows.Count;
      } catch  {
      }
      if (maxCount > 0)
      {
        // Table positions 2 to 28 map in order onto indices 0 to 26. For example, the value at
        // position 2 lands in dxDeadband[0].
        for (int insert = 0; insert < 27; insert++)
          dxDeadband[insert] = Convert.ToDouble(recSET.Tables["Deadband"].Rows[0].ItemArray[insert + 2]);
      }
      else
      {
        dxDeadband[0] = 1.0;
        for (int insert = 1; insert < 27; insert++)
          dxDeadband[insert] = 0;
      }
      recSET.Dispose();
      miMINERAL.Dispose();
      cnMINERAL.Close();
      cnMINERAL.Dispose();
      return true;
    }

    /// <summary>
    /// Builds a lookup from point number to mapping slot for the 27 analog points. Without a usable
    /// AI_Map row the lookup is the identity, so dxAnalog[n] = n.
    /// </summary>
    public static bool dbGetAnalogs(int varmin_id, ref int[] dxAnalog)
    {
      int maxCount = 0, pnt = 0;
      OleDbConnection cnMINERAL = new OleDbConnection(connVArMin);
      cnMINERAL.Open();
      DataSet recSET = new DataSet();
      OleDbDataAdapter miMINERAL = new OleDbDataAdapter("select * from [AI_Map] where [varmin_id] = " + varmin_id.ToString(), cnMINERAL);
      try {
        miMINERAL.Fill(recSET, "AI_Map");
        maxCount = recSET.Tables["AI_Map"].Rows.Count;
      } catch  {
      }
      if (maxCount > 0)
      {
        // Every entry starts at -1 so that point numbers no column names stay marked as unmapped
        // after the inversion below.
        for (int insert = 0; insert < 27; insert++)
          dxAnalog[insert] = -1;
        for (int insert = 0; insert < 27; insert++)
        {
          // Column insert+2 holds the point assigned to slot insert, and the loop stores the
          // inverse. For example, if position 2 (slot 0) holds 5, dxAnalog[5] becomes 0. Values
          // outside 0–26 are skipped, and when two slots name the same point the later slot wins.
          pnt = Convert.ToInt32(recSET.Tables["AI_Map"].Rows[0].ItemArray[insert + 2]);
          if (pnt >= 0 && pnt < 27)
            dxAnalog[pnt] = insert;
        }
      }
      else
      {
        for (int insert = 0; insert < 27; insert++)
          dxAnalog[insert] = insert;
      }
      recSET.Dispose();
      miMINERAL.Dispose();
      cnMINERAL.Close();
      cnMINERAL.Dispose();
      return true;
    }

    /// <summary>
    /// Same inverted mapping as dbGetAnalogs, but for 12 binary points read from positions 2 to 13
    /// of BI_Map. Missing data gives the identity map 0 to 11.
    /// </summary>
    public static bool dbGetBinaries(int varmin_id, ref int[] dxBinary)
    {
      int maxCount = 0, pnt = 0;
      OleDbConnection cnMINERAL = new OleDbConnection(connVArMin);
      cnMINERAL.Open();
      DataSet recSET = new DataSet();
      OleDbDataAdapter miMINERAL = new OleDbDataAdapter("select * from [BI_Map] where [varmin_id] = " + varmin_id.ToString(), cnMINERAL);
      try {
        miMINERAL.Fill(recSET, "BI_Map");
        maxCount = recSET.Tables["BI_Map"].Rows.Count;
      } catch  {
      }
      if (maxCount > 0)
      {
        for (int insert = 0; insert < 12; insert++)
          dxBinary[insert] = -1;
        for (int insert = 0; insert < 12; insert++)
        {
          // For example, if position 4 (slot 2) holds 7, then dxBinary[7] = 2. Point numbers
          // outside 0–11 are ignored and leave that entry at -1.
          pnt = Convert.ToInt32(recSET.Tables["BI_Map"].Rows[0].ItemArray[insert + 2]);
          if (pnt >= 0 && pnt < 12)
            dxBinary[pnt] = insert;
        }
      }
      else
      {
        for (int insert = 0; insert < 12; insert++)
          dxBinary[insert] = insert;
        
      }
      recSET.Dispose();
      miMINERAL.Dispose();
      cnMINERAL.Close();
      cnMINERAL.Dispose();
      return true;
    }

    /// <summary>
    /// Rebuilds the step table dxStep[bank, step, field] from every Algorithm row of the unit. It
    /// needs dxStep sized at least [2,10,6]. Bank 0 holds rows with closed false and bank 1 those
    /// with closed true.
    /// </summary>
    public static bool dbGetAlgorithm(int varmin_id, ref int[,,] dxStep)
    {
      OleDbConnection cnMINERAL = new OleDbConnection(connVArMin);
      cnMINERAL.Open();
      DataSet recSET = new DataSet();
      OleDbDataAdapter miMINERAL = new OleDbDataAdapter("select * from [Algorithm] where [varmin_id] = " + varmin_id.ToString(), cnMINERAL);
      miMINERAL.Fill(recSET, "Algorithm");
      // First zero out the steps
      for (int i = 0; i <= 1; i++)
      {
        for (int j = 0; j <= 9; j++)
        {
          for (int k = 0; k <= 5; k++)
            dxStep[i, j, k] = 0;
        }
      }
      // After the reset, steps absent from the table keep all six fields at zero. Field 5 is set
      // to 1 only for loaded rows, so it separates real steps from empty ones.
      int ptr = 0;
      while (ptr < recSET.Tables["Algorithm"].Rows.Count)
      {
        int bank = 0;
        if (Convert.ToBoolean(recSET.Tables["Algorithm"].Rows[ptr].ItemArray[2]))
          bank = 1;
        // The step number is used directly as an index. A stored step outside 0 to 9 throws
        // IndexOutOfRangeException and stops the load. A duplicate bank/step pair keeps the row
        // read last.
        int step = Convert.ToInt32(recSET.Tables["Algorithm"].Rows[ptr].ItemArray[3]);
        double multiplier = 1.0;
        // Chooses how much the decimal threshold is scaled before it is stored as an integer.
        // Parameters 0 and 9 are multiplied by 10, parameter 4 by 100, and any other parameter is
        // left as is.
        switch (Convert.ToInt32(recSET.Tables["Algorithm"].Rows[ptr].ItemArray[4]))
        {
          case 0: // Voltage
          case 9:
            multiplier = 10.0;
            break;
          case 4: // Power Factor
            multiplier = 100.0;
            break;
        }
        dxStep[bank, step, 0] = Convert.ToInt32(recSET.Tables["Algorithm"].Rows[ptr].ItemArray[4]);
        dxStep[bank, step, 1] = Convert.ToInt32(recSET.Tables["Algorithm"].Rows[ptr].ItemArray[5]);
        // Convert.ToInt32 on a double rounds to the nearest integer, with halves going to the even
        // neighbour. For example, parameter 0 with 122.35 gives 1223.5, stored as 1224, and
        // parameter 4 with 0.95 gives 95.
        dxStep[bank, step, 2] = Convert.ToInt32(Convert.ToDouble(recSET.Tables["Algorithm"].Rows[ptr].ItemArray[6]) * multiplier);
        dxStep[bank, step, 3] = Convert.ToInt32(recSET.Tables["Algorithm"].Rows[ptr].ItemArray[7]);
        dxStep[bank, step, 4] = Convert.ToInt32(recSET.Tables["Algorithm"].Rows[ptr].ItemArray[8]);
        // Field layout per step: 0 parameter, 1 condition, 2 scaled threshold, 3 if_true, 4
        // if_false, 5 loaded flag.
        dxStep[bank, step, 5] = 1;
        ptr++;
      }
      recSET.Dispose();
      miMINERAL.Dispose();
      cnMINERAL.Close();
      cnMINERAL.Dispose();
      return true;
    }

    /// <summary>
    /// Copies the unit's Holiday rows into the front of dxHoliday and zeroes the rest up to index
    /// 49. The array must have at least 50 entries and the unit at most 50 holidays, or the
    /// indexing throws.
    /// </summary>
    public static bool dbGetHolidays(int varmin_id, ref global.hHoliday[] dxHoliday)
    {
      OleDbConnection cnMINERAL = new OleDbConnection(connVArMin);
      cnMINERAL.Open();
      DataSet recSET = new DataSet();
      OleDbDataAdapter miMINERAL = new OleDbDataAdapter("select * from [Holiday] where [varmin_id] = " + varmin_id.ToString(), cnMINERAL);
      miMINERAL.Fill(recSET, "Holiday");
      for (int insert = 0; insert < recSET.Tables["Holiday"].Rows.Count; insert++)
      {
        // Positions 2 to 5 are read as year, month, day and day-of-week, the same order
        // dbAddHoliday inserts hYear, hMonth, hDay and dow.
        dxHoliday[insert].year = Convert.ToInt32(recSET.Tables["Holiday"].Rows[insert].ItemArray[2]);
        dxHoliday[insert].month = Convert.ToInt32(recSET.Tables["Holiday"].Rows[insert].ItemArray[3]);
        dxHoliday[insert].day = Convert.ToInt32(recSET.Tables["Holiday"].Rows[insert].ItemArray[4]);
        dxHoliday[insert].dow = Convert.ToInt32(recSET.Tables["Holiday"].Rows[insert].ItemArray[5]);
      }
      // Clearing the tail means that entries left over from a unit with more holidays do not
      // survive into this load. An all-zero entry marks an unused slot.
      for (int insert = recSET.Tables["Holiday"].Rows.Count; insert < 50; insert++)
      {
        dxHoliday[insert].year = 0;
        dxHoliday[insert].month = 0;
        dxHoliday[insert].day = 0;
        dxHoliday[insert].dow = 0;
      }
      recSET.Dispose();
      miMINERAL.Dispose();
      cnMINERAL.Close();
      cnMINERAL.Dispose();
      return true;
    }

    /// <summary>
    /// Copies the unit's events into global.events, newest first (op_date, then op_time, both
    /// descending), and returns how many were copied.
    /// </summary>
    public static int dbGetEvents(int varmin_id)
    {
      int maxCount = 0;
      OleDbConnection cnMINERAL = new OleDbConnection(connVArMin);
      cnMINERAL.Open();
      DataSet recSET = new DataSet();
      OleDbDataAdapter miMINERAL = new OleDbDataAdapter("select * from [Event] where [varmin_id] = " + varmin_id.ToString()
        + " order by [op_date] DESC, [op_time] DESC", cnMINERAL);
      miMINERAL.Fill(recSET, "Event");
      maxCount = 0;
      // maxCount counts loop passes, so it ends equal to the row count. global.events must have
      // room for every row.
      for (int insert = 0; insert < recSET.Tables["Event"].Rows.Count; insert++)
      {
        global.events[insert].date = Convert.ToString(recSET.Tables["Event"].Rows[insert].ItemArray[2]);
        global.events[insert].time = Convert.ToString(recSET.Tables["Event"].Rows[insert].ItemArray[3]);
        global.events[insert].opEvent = Convert.ToString(recSET.Tables["Event"].Rows[insert].ItemArray[4]);
        maxCount++;
      }
      recSET.Dispose();
      miMINERAL.Dispose();
      cnMINERAL.Close();
      cnMINERAL.Dispose();
      return maxCount;
    }

    /// <summary>
    /// Returns true when the unit already has an event with exactly this date, time and text.
    /// </summary>
    public static bool dbEventExists(int varmin_id, string date, string time, string op)
    {
      bool eventExists = false;
      string strSQL = "select * from [Event] where [varmin_id] = " + varmin_id.ToString() + " and [op_date] = ? and [op_time] = ? and [op_event] = ?";
      OleDbConnection cnMINERAL = new OleDbConnection(connVArMin);
      cnMINERAL.Open();
      DataSet recSET = new DataSet();
      OleDbDataAdapter miMINERAL = new OleDbDataAdapter(strSQL, cnMINERAL);
      // OLE DB binds ? placeholders by the order parameters are added, not by name. The three
      // AddWithValue calls must therefore stay in date, time, event order. A null argument is sent
      // as an empty string.
      miMINERAL.SelectCommand.Parameters.AddWithValue("@op_date", date ?? "");
      miMINERAL.SelectCommand.Parameters.AddWithValue("@op_time", time ?? "");
      miMINERAL.SelectCommand.Parameters.AddWithValue("@op_event", op ?? "");
      miMINERAL.Fill(recSET, "Event");
      if (recSET.Tables["Event"].Rows.Count > 0)
        eventExists = true;
      recSET.Dispose();
      miMINERAL.Dispose();
      cnMINERAL.Close();
      cnMINERAL.Dispose();
      return eventExists;
    }

    /// <summary>
    /// Inserts a new Version row with ver_num. It does not replace an existing one; dbUpdateVersion
    /// changes the existing row.
    /// </summary>
    public static bool dbAddVersion(int ver)
    {
      string strSQL = "insert into [Version] ([ver_num]) values (" + ver.ToString() + ")";
      OleDbConnection cnMINERAL = new OleDbConnection(connVArMin);
      cnMINERAL.Open();
      DataSet recSET = new DataSet();
      OleDbDataAdapter miMINERAL = new OleDbDataAdapter("select * from [Version]", cnMINERAL);
      miMINERAL.InsertCommand = new OleDbCommand(strSQL, cnMINERAL);
      // The insert runs straight through the command on the open connection. The adapter's select
      // text is never executed.
      miMINERAL.InsertCommand.ExecuteNonQuery();
      miMINERAL.Dispose();
      cnMINERAL.Close();
      cnMINERAL.Dispose();
      return true;
    }

    /// <summary>
    /// Adds one Event row for the unit. Date, time and text are bound positionally in the same
    /// order as the three ? marks, and nulls become empty strings.
    /// </summary>
    public static bool dbAddEvent(int varmin_id, string date, string time, string op)
    {
      string strSQL = "insert into [Event] ([varmin_id],[op_date],[op_time],[op_event]) values (";
      strSQL += varmin_id.ToString() + ",";
      strSQL += "?,";
      strSQL += "?,";
      strSQL += "?)";
      OleDbConnection cnMINERAL = new OleDbConnection(connVArMin);
      cnMINERAL.Open();
      DataSet recSET = new DataSet();
      OleDbDataAdapter miMINERAL = new OleDbDataAdapter("select * from [Event] where [varmin_id] = " + varmin_id.ToString(), cnMINERAL);
      miMINERAL.InsertCommand = new OleDbCommand(strSQL, cnMINERAL);
      miMINERAL.InsertCommand.Parameters.AddWithValue("@op_date", date ?? "");
      miMINERAL.InsertCommand.Parameters.AddWithValue("@op_time", time ?? "");
      miMINERAL.InsertCommand.Parameters.AddWithValue("@op_event", op ?? "");
      miMINERAL.InsertCommand.ExecuteNonQuery();
      miMINERAL.Dispose();
      cnMINERAL.Close();
      cnMINERAL.Dispose();
      return true;
    }

    /// <summary>
    /// Inserts one VArMin row. The three text fields go in as parameters, while unit_id, version,
    /// service_date, modbus and dnp are written into the SQL text.
    /// </summary>
    public static bool dbAddVArMin(string serial, int unit_id, double version, string rev_code,
     string location, DateTime service_date, int modbus, int dnp)
    {
      string strSQL = "insert into [VArMin] ([serial],[unit_id],[version],[rev_code],[location],[service_date],[modbus],[dnp]) values (";
      strSQL += "?,";
      strSQL += Convert.ToString(unit_id) + ",";
      // Convert.ToString(version) is formatted with the current culture.
      strSQL += Convert.ToString(version) + ",";
      strSQL += "?,";
      strSQL += "?,";
      // The date is written as a quoted two-digit-year string in month-day-year order. This is the
      // same format dbUpdateVArMin and dbAddTrendDate use.
      strSQL += "'" + service_date.ToString("MM-dd-yy") + "',";
      strSQL += Convert.ToString(modbus) + ",";
      strSQL += Convert.ToString(dnp) + ")";
      OleDbConnection cnMINERAL = new OleDbConnection(connVArMin);
      cnMINERAL.Open();
      OleDbDataAdapter miMINERAL = new OleDbDataAdapter("select * from [VArMin] order by [ID]", cnMINERAL);
      miMINERAL.InsertCommand = new OleDbCommand(strSQL, cnMINERAL);
      miMINERAL.InsertCommand.Parameters.AddWithValue("@serial", serial ?? "");
      miMINERAL.InsertCommand.Parameters.AddWithValue("@rev_code", rev_code ?? "");
      miMINERAL.InsertCommand.Parameters.AddWithValue("@location", location ?? "");
      miMINERAL.InsertCommand.ExecuteNonQuery();
      miMINERAL.Dispose();
      cnMINERAL.Close();
      cnMINERAL.Dispose();
      return true;
    }

    /// <summary>
    /// Inserts one row into tbl from varmin_id plus the first fieldCount entries of updata. Every
    /// column is qualified with square brackets.
    /// </summary>
    public static bool dbAddRecord(string tbl, int fieldCount, int varmin_id)
    {
      string strSQL = "insert into [" + tbl + "] ([varmin_id]";
      // The column list always starts with varmin_id and then follows updata order. For example,
      // tbl Rack with entries a (data 1, quote false) and b (data x, quote true) for unit 12
      // gives: insert into [Rack] ([varmin_id],[a],[b]) values (12,1,?).
      for (int count = 0; count < fieldCount; count++)
        strSQL = strSQL + ",[" + updata[count].field + "]";
      strSQL = strSQL + ") values (" + Convert.ToString(varmin_id);
      for (int count = 0; count < fieldCount; count++)
      {
        strSQL = strSQL + ",";
        if (updata[count].quote)
          strSQL = strSQL + "?";
        else
          strSQL = strSQL + updata[count].data;
      }
      strSQL = strSQL + ")";
      OleDbConnection cnMINERAL = new OleDbConnection(connVArMin);
      cnMINERAL.Open();
      OleDbDataAdapter miMINERAL = new OleDbDataAdapter("select * from [" + tbl + "] where [varmin_id] = " + varmin_id.ToString(), cnMINERAL);
      miMINERAL.InsertCommand = new OleDbCommand(strSQL, cnMINERAL);
      // Parameters are added only for quoted entries and in updata order, which matches the
      // left-to-right order of the ? marks. The @p names are not used for binding.
      for (int count = 0; count < fieldCount; count++)
      {
        if (updata[count].quote)
          miMINERAL.InsertCommand.Parameters.AddWithValue("@p" + count.ToString(), updata[count].data ?? "");
      }
      miMINERAL.InsertCommand.ExecuteNonQuery();
      miMINERAL.Dispose();
      cnMINERAL.Close();
      cnMINERAL.Dispose();
      return true;
    }

    /// <summary>
    /// Inserts one Algorithm row. parm_value is stored unscaled; dbGetAlgorithm applies the ×10 or
    /// ×100 factor when reading.
    /// </summary>
    public static bool dbAddStep(int varmin_id, bool closed, int step, int parameter,
     int condition, double parm_value, int if_true, int if_false)
    {
      string strSQL = "insert into [Algorithm] ([varmin_id],[closed],[step],[parameter],[condition],[parm_value],[if_true],[if_false]) values (";
      // Every value, including the closed flag as True or False, is written into the SQL text. No
      // parameters are used.
      strSQL = strSQL + Convert.ToString(varmin_id) + ","
        + Convert.ToString(closed) + ","
        + Convert.ToString(step) + ","
        + Convert.ToString(parameter) + ","
        + Convert.ToString(condition) + ","
        + Convert.ToString(parm_value) + ","
        + Convert.ToString(if_true) + ","
        + Convert.ToString(if_false) + ")";
      OleDbConnection miLAVA = new OleDbConnection(connVArMin);
      miLAVA.Open();
      OleDbDataAdapter miVARMIN = new OleDbDataAdapter("select * from [Algorithm] where [varmin_id] = " + varmin_id.ToString()
        + " and [closed] = " + Convert.ToString(closed) + " and [step] = " + Convert.ToString(step), miLAVA);
      miVARMIN.InsertCommand = new OleDbCommand(strSQL, miLAVA);
      miVARMIN.InsertCommand.ExecuteNonQuery();
      miVARMIN.Dispose();
      miLAVA.Close();
      miLAVA.Dispose();
      return true;
    }

    /// <summary>
    /// Inserts a Holiday row into columns hYear, hMonth, hDay and dow. dbGetHolidays reads them
    /// back from positions 2 to 5.
    /// </summary>
    public static bool dbAddHoliday(int varmin_id, int year, int month, int day, int dow)
    {
      string strSQL = "insert into [Holiday] ([varmin_id],[hYear],[hMonth],[hDay],[dow]) values (";
      strSQL = strSQL + Convert.ToString(varmin_id) + ","
        + Convert.ToString(year) + ","
        + Convert.ToString(month) + ","
        + Convert.ToString(day) + ","
        + Convert.ToString(dow) + ")";
      OleDbConnection miLAVA = new OleDbConnection(connVArMin);
      miLAVA.Open();
      OleDbDataAdapter miVARMIN = new OleDbDataAdapter("select * from [Holiday] where [varmin_id] = " + varmin_id.ToString(), miLAVA);
      miVARMIN.InsertCommand = new OleDbCommand(strSQL, miLAVA);
      miVARMIN.InsertCommand.ExecuteNonQuery();
      miVARMIN.Dispose();
      miLAVA.Close();
      miLAVA.Dispose();
      return true;
    }

    /// <summary>
    /// Updates every row of tbl whose varmin_id matches, using the first fieldCount updata entries.
    /// With fieldCount 0 the SET list is empty, so the statement fails when it runs.
    /// </summary>
    public static bool dbUpdateRecord(string tbl, int fieldCount, int varmin_id)
    {
      string strSQL = "update [" + tbl + "] set ";
      OleDbConnection miLAVA;
      OleDbDataAdapter miVARMIN;

      for (int count = 0; count < fieldCount; count++)
      {
        // A comma goes before every entry except the first. For example, entries a (data 5) and b
        // (quoted) give: update [T] set [a] = 5,[b] = ?.
        if (count > 0) strSQL += ",";
        strSQL = strSQL + "[" + updata[count].field + "] = ";
        if (updata[count].quote)
          strSQL = strSQL + "?";
        else
          strSQL = strSQL + updata[count].data;
      }
      strSQL = strSQL + " where [varmin_id] = " + varmin_id.ToString();
      miLAVA = new OleDbConnection(connVArMin);
      miLAVA.Open();
      miVARMIN = new OleDbDataAdapter();
      miVARMIN.UpdateCommand = new OleDbCommand(strSQL, miLAVA);
      // Only quoted entries get parameters, added in the same order their ? marks appear in the
      // SET list.
      for (int count = 0; count < fieldCount; count++)
      {
        if (updata[count].quote)
          miVARMIN.UpdateCommand.Parameters.AddWithValue("@p" + count.ToString(), updata[count].data ?? "");
      }
      miVARMIN.UpdateCommand.ExecuteNonQuery();
      miVARMIN.Dispose();
      miLAVA.Close();
      miLAVA.Dispose();
      return true;
    }

    /// <summary>
    /// Moves a unit from old_id to new_id. It finds the first row with the old unit_id and updates
    /// that row by its ID. It returns true even when no row had the old id and nothing changed.
    /// </summary>
    public static bool dbUpdateUnitID(int old_id, int new_id)
    {
      OleDbConnection cnMINERAL = new OleDbConnection(connVArMin);
      cnMINERAL.Open();
      DataSet varMinInfo = new DataSet();
      OleDbDataAdapter miVARMIN = new OleDbDataAdapter("select * from [VArMin] where [unit_id] = " + old_id.ToString(), cnMINERAL);
      miVARMIN.Fill(varMinInfo, "VArMin");
      if (varMinInfo.Tables["VArMin"].Rows.Count > 0)
      {
        int id = Convert.ToInt32(varMinInfo.Tables["VArMin"].Rows[0].ItemArray[0]);
        // The update targets the ID from position 0, so only one row changes even if several share
        // old_id.
        string strSQL = "update [VArMin] set [unit_id] = " + new_id.ToString() + " where [ID] = " + id.ToString();
        OleDbDataAdapter miMINE = new OleDbDataAdapter();
        miMINE.UpdateCommand = new OleDbCommand(strSQL, cnMINERAL);
        miMINE.UpdateCommand.ExecuteNonQuery();
        miMINE.Dispose();
      }
      varMinInfo.Dispose();
      miVARMIN.Dispose();
      cnMINERAL.Close();
      cnMINERAL.Dispose();
      return true;
    }

    /// <summary>
    /// Overwrites ver_num on the first Version row. With an empty table nothing is written and true
    /// is still returned, so a first version has to go in through dbAddVersion.
    /// </summary>
    public static bool dbUpdateVersion(int ver)
    {
      OleDbConnection cnMINERAL = new OleDbConnection(connVArMin);
      cnMINERAL.Open();
      DataSet varMinInfo = new DataSet();
      OleDbDataAdapter miVARMIN = new OleDbDataAdapter("select * from [Version]", cnMINERAL);
      miVARMIN.Fill(varMinInfo, "Version");
      if (varMinInfo.Tables["Version"].Rows.Count > 0)
      {
        // Uses select *, so position 0 is taken as the row's ID key for the update below.
        int id = Convert.ToInt32(varMinInfo.Tables["Version"].Rows[0].ItemArray[0]);
        string strSQL = "update [Version] set [ver_num] = " + ver.ToString() + " where [ID] = " + id.ToString();
        OleDbDataAdapter miMINE = new OleDbDataAdapter();
        miMINE.UpdateCommand = new OleDbCommand(strSQL, cnMINERAL);
        miMINE.UpdateCommand.ExecuteNonQuery();
        miMINE.Dispose();
      }
      varMinInfo.Dispose();
      miVARMIN.Dispose();
      cnMINERAL.Close();
      cnMINERAL.Dispose();
      return true;
    }

    /// <summary>
    /// Rewrites every field of the VArMin row(s) matching unit_id except unit_id itself, which only
    /// dbUpdateUnitID changes.
    /// </summary>
    public static bool dbUpdateVArMin(string serial, int unit_id, double version,
      string rev_code, string location, DateTime service_date, int modbus, int dnp)
    {
      string strSQL;
      OleDbConnection miLAVA;
      OleDbDataAdapter miVARMIN;
      strSQL = "update [VArMin] set ";
      strSQL = strSQL + "[serial] = ?";
      strSQL = strSQL + ",[version] = " + Convert.ToString(version);
      strSQL = strSQL + ",[rev_code] = ?";
      strSQL = strSQL + ",[location] = ?";
      strSQL = strSQL + ",[service_date] = '" + service_date.ToString("MM-dd-yy") + "'";
      strSQL = strSQL + ",[modbus] = " + Convert.ToString(modbus);
      strSQL = strSQL + ",[dnp] = " + Convert.ToString(dnp);
      strSQL = strSQL + " where [unit_id] = " + Convert.ToString(unit_id);
      miLAVA = new OleDbConnection(connVArMin);
      miLAVA.Open();
      miVARMIN = new OleDbDataAdapter();
      miVARMIN.UpdateCommand = new OleDbCommand(strSQL, miLAVA);
      // Parameters are added as serial, rev_code, location, matching the order of the three ?
      // marks in the SET list.
      miVARMIN.UpdateCommand.Parameters.AddWithValue("@serial", serial ?? "");
      miVARMIN.UpdateCommand.Parameters.AddWithValue("@rev_code", rev_code ?? "");
      miVARMIN.UpdateCommand.Parameters.AddWithValue("@location", location ?? "");
      miVARMIN.UpdateCommand.ExecuteNonQuery();
      miVARMIN.Dispose();
      miLAVA.Close();
      miLAVA.Dispose();
      return true;
    }

    /// <summary>
    /// Changes parameter, condition, value and both branch targets of the step identified by unit,
    /// bank and step number. As with dbAddStep, the value is stored unscaled.
    /// </summary>
    public static bool dbUpdateStep(int varmin_id, bool closed, int step, int parameter,
     int condition, double parm_value, int if_true, int if_false)
    {
      string strSQL;
      OleDbConnection miLAVA;
      OleDbDataAdapter miVARMIN;
      strSQL = "update [Algorithm] set ";
      strSQL = strSQL + "[parameter] = " + Convert.ToString(parameter);
      strSQL = strSQL + ",[condition] = " + Convert.ToString(condition);
      strSQL = strSQL + ",[parm_value] = " + Convert.ToDouble(parm_value).ToString();
      strSQL = strSQL + ",[if_true] = " + Convert.ToString(if_true);
      strSQL = strSQL + ",[if_false] = " + Convert.ToString(if_false);
      strSQL = strSQL + " where [varmin_id] = " + varmin_id.ToString() + " and [closed] = " + Convert.ToString(closed)
        + " and [step] = " + step.ToString();
      miLAVA = new OleDbConnection(connVArMin);
      miLAVA.Open();
      miVARMIN = new OleDbDataAdapter();
      miVARMIN.UpdateCommand = new OleDbCommand(strSQL, miLAVA);
      miVARMIN.UpdateCommand.ExecuteNonQuery();
      miVARMIN.Dispose();
      miLAVA.Close();
      miLAVA.Dispose();
      return true;
    }

    /// <summary>
    /// Rewrites the date fields of one Holiday row chosen by its ID key. The where clause uses only
    /// id.
    /// </summary>
    public static bool dbUpdateHoliday(int varmin_id, int year, int month, int day, int dow, int id)
    {
      string strSQL;
      OleDbConnection miLAVA;
      OleDbDataAdapter miVARMIN;
      strSQL = "update [Holiday] set ";
      strSQL = strSQL + "[hYear] = " + Convert.ToString(year);
      strSQL = strSQL + ",[hMonth] = " + Convert.ToString(month);
      strSQL = strSQL + ",[hDay] = " + Convert.ToString(day);
      strSQL = strSQL + ",[dow] = " + Convert.ToString(dow);
      strSQL = strSQL + " where [ID] = " + id.ToString();
      miLAVA = new OleDbConnection(connVArMin);
      miLAVA.Open();
      miVARMIN = new OleDbDataAdapter();
      miVARMIN.UpdateCommand = new OleDbCommand(strSQL, miLAVA);
      miVARMIN.UpdateCommand.ExecuteNonQuery();
      miVARMIN.Dispose();
      miLAVA.Close();
      miLAVA.Dispose();
      return true;
    }

    /// <summary>
    /// Deletes rows for a unit from tbl. The VArMin table is matched on its ID column and every
    /// other table on varmin_id, so for VArMin the argument must be the record ID.
    /// </summary>
    public static bool dbDeleteRecord(string tbl, int varmin_id)
    {
      string strSQL = "delete from [" + tbl + "] where [";
      if (tbl != "VArMin")
        strSQL = strSQL + "varmin_id] = " + varmin_id.ToString();
      else
        strSQL = strSQL + "ID] = " + varmin_id.ToString();
      OleDbConnection miLAVA = new OleDbConnection(connVArMin);
      miLAVA.Open();
      OleDbDataAdapter miVARMIN = new OleDbDataAdapter();
      miVARMIN.DeleteCommand = new OleDbCommand(strSQL, miLAVA);
      miVARMIN.DeleteCommand.ExecuteNonQuery();
      miVARMIN.Dispose();
      miLAVA.Close();
      miLAVA.Dispose();
      return true;
    }

    /// <summary>
    /// Deletes the single step keyed by unit, bank (closed flag as True/False text) and step
    /// number.
    /// </summary>
    public static bool dbDeleteStep(int varmin_id, bool closed, int step)
    {
      string strSQL;
      OleDbConnection miLAVA;
      OleDbDataAdapter miVARMIN;
      strSQL = "delete from [Algorithm] where [varmin_id] = " + varmin_id.ToString() + " and [closed] = "
        + Convert.ToString(closed) + " and [step] = " + Convert.ToString(step);
      miLAVA = new OleDbConnection(connVArMin);
      miLAVA.Open();
      miVARMIN = new OleDbDataAdapter();
      miVARMIN.DeleteCommand = new OleDbCommand(strSQL, miLAVA);
      miVARMIN.DeleteCommand.ExecuteNonQuery();
      miVARMIN.Dispose();
      miLAVA.Close();
      miLAVA.Dispose();
      return true;
    }

    /// <summary>
    /// Deletes one Holiday row by its ID key.
    /// </summary>
    public static bool dbDeleteHoliday(int id)
    {
      string strSQL;
      OleDbConnection miLAVA;
      OleDbDataAdapter miVARMIN;
      strSQL = "delete from [Holiday] where [ID] = " + id.ToString();
      miLAVA = new OleDbConnection(connVArMin);
      miLAVA.Open();
      miVARMIN = new OleDbDataAdapter();
      miVARMIN.DeleteCommand = new OleDbCommand(strSQL, miLAVA);
      miVARMIN.DeleteCommand.ExecuteNonQuery();
      miVARMIN.Dispose();
      miLAVA.Close();
      miLAVA.Dispose();
      return true;
    }

    /// <summary>
    /// Fills dateList with the unit's trend dates from start to end, in date order, and returns the
    /// count. dateList must have room for every row.
    /// </summary>
    public static int dbGetTrendDates(int varmin_id, DateTime start, DateTime end, ref DateTime[] dateList)
    {
      OleDbConnection miLAVA = new OleDbConnection(connVArTrend);
      miLAVA.Open();
      DataSet recSET = new DataSet();
      // BETWEEN includes both bounds. The # literals carry no time, so the range ends at midnight
      // of the end day. Position 2 is read below as the stored date.
      string strSQL = "select * from [Dates] where [varmin_id] = " + varmin_id.ToString()
          + " and [date_time] between #" + start.ToString("yyyy-MM-dd") + "# and #" + end.ToString("yyyy-MM-dd") + "# order by date_time";
      OleDbDataAdapter miMINERAL = new OleDbDataAdapter(strSQL, miLAVA);
      miMINERAL.Fill(recSET, "Dates");
      int maxCount = recSET.Tables["Dates"].Rows.Count;
      for (int insert = 0; insert < maxCount; insert++)
      {
        dateList[insert] = Convert.ToDateTime(recSET.Tables["Dates"].Rows[insert].ItemArray[2]);
      }
      recSET.Dispose();
      miMINERAL.Dispose();
      miLAVA.Close();
      miLAVA.Dispose();
      return maxCount;
    }

    /// <summary>
    /// Same as the overload above, but also returns each row's ID from position 0 in dateID at the
    /// same index. Sorting by id as well gives a stable order when two rows share a date.
    /// </summary>
    public static int dbGetTrendDates(int varmin_id, DateTime start, DateTime end, ref DateTime[] dateList, ref int[] dateID)
    {
      OleDbConnection miLAVA = new OleDbConnection(connVArTrend);
      miLAVA.Open();
      DataSet recSET = new DataSet();
      string strSQL = "select * from [Dates] where [varmin_id] = " + varmin_id.ToString()
          + " and [date_time] between #" + start.ToString("yyyy-MM-dd") + "# and #" + end.ToString("yyyy-MM-dd") + "# order by date_time, id";
      
      OleDbDataAdapter miMINERAL = new OleDbDataAdapter(strSQL, miLAVA);
      miMINERAL.Fill(recSET, "Dates");
      int maxCount = recSET.Tables["Dates"].Rows.Count;
      for (int insert = 0; insert < maxCount; insert++)
      {
        DateTime thisDate = Convert.ToDateTime(recSET.Tables["Dates"].Rows[insert].ItemArray[2]);
        int thisID = Convert.ToInt32(recSET.Tables["Dates"].Rows[insert].ItemArray[0]);
        dateList[insert] = thisDate;
        dateID[insert] = thisID;
      }
      recSET.Dispose();
      miMINERAL.Dispose();
      miLAVA.Close();
      miLAVA.Dispose();
      return maxCount;
    }

    /// <summary>
    /// Inserts a trend date for the unit and returns the ID of a row then found for that unit and
    /// date, or 0 if the read-back finds nothing.
    /// </summary>
    public static int dbAddTrendDate(int varmin_id, DateTime date)
    {
      string strSQL = "insert into [Dates] ([varmin_id],[date_time]) values (";
      strSQL = strSQL + Convert.ToString(varmin_id) + ",";
      strSQL = strSQL + "'" + date.ToString("MM-dd-yy") + "')";
      OleDbConnection miLAVA = new OleDbConnection(connVArTrend);
      miLAVA.Open();
      OleDbDataAdapter miVARMIN = new OleDbDataAdapter("select * from [Dates] order by [ID]", miLAVA);
      miVARMIN.InsertCommand = new OleDbCommand(strSQL, miLAVA);
      miVARMIN.InsertCommand.ExecuteNonQuery();
      // The insert writes the date as a month-day-year string and the read-back matches it as a
      // #yyyy-MM-dd# literal. The query has no ORDER BY, so with duplicates the ID taken is from
      // whichever row comes last in the result.
      string xSQL = "select * from [Dates] where [varmin_id] = " + varmin_id.ToString() + " and [date_time] = #" + date.ToString("yyyy-MM-dd") + "#";
      OleDbDataAdapter miLIST = new OleDbDataAdapter(xSQL, miLAVA);
      DataSet recSET = new DataSet();
      miLIST.Fill(recSET, "Dates");
      int insert = recSET.Tables["Dates"].Rows.Count;
      if (insert > 0)
        insert = Convert.ToInt32(recSET.Tables["Dates"].Rows[insert - 1].ItemArray[0]);
      recSET.Dispose();
      miVARMIN.Dispose();
      miLIST.Dispose();
      miLAVA.Close();
      miLAVA.Dispose();
      return insert;
    }

    /// <summary>
    /// Returns the ID of the first trend date row for this unit and day, or 0 when there is none.
    /// insert first holds the row count and is then replaced by the ID.
    /// </summary>
    public static int dbGetTrendDateID(int varmin_id, DateTime date)
    {
      OleDbConnection miLAVA = new OleDbConnection(connVArTrend);
      miLAVA.Open();
      DataSet recSET = new DataSet();
      string strSQL = "select * from [Dates] where [varmin_id] = " + varmin_id.ToString()
          + " and [date_time] = #" + date.ToString("yyyy-MM-dd") + "#";
      OleDbDataAdapter miMINERAL = new OleDbDataAdapter(strSQL, miLAVA);
      miMINERAL.Fill(recSET, "Dates");
      int insert = recSET.Tables["Dates"].Rows.Count;
      if (insert > 0)
        insert = Convert.ToInt32(recSET.Tables["Dates"].Rows[0].ItemArray[0]);
      recSET.Dispose();
      miMINERAL.Dispose();
      miLAVA.Close();
      miLAVA.Dispose();
      return insert;
    }

    /// <summary>
    /// Removes every Trend sample with this date_id, whatever its varmin_id.
    /// </summary>
    public static bool dbDeleteTrendRecords(int date_id)
    {
      string strSQL = "delete from [Trend] where [date_id] = " + date_id.ToString();
      OleDbConnection cnMINERAL = new OleDbConnection(connVArTrend);
      cnMINERAL.Open();
      OleDbDataAdapter miMINERAL = new OleDbDataAdapter();
      miMINERAL.DeleteCommand = new OleDbCommand(strSQL, cnMINERAL);
      miMINERAL.DeleteCommand.ExecuteNonQuery();
      miMINERAL.Dispose();
      cnMINERAL.Close();
      cnMINERAL.Dispose();
      return true;
    }

    /// <summary>
    /// Loads one day of samples into communicate.trend in time_id order and derives voltage, kVA,
    /// current, power factor and lead from them. It returns the number of samples.
    /// </summary>
    public static int dbGetTrendRecords(int varmin_id, int date_id, double primary)
    {
      OleDbConnection cnMINERAL = new OleDbConnection(connVArTrend);
      cnMINERAL.Open();
      DataSet recSET = new DataSet();
      string strSQL = "select * from [Trend] where [varmin_id] = " + varmin_id.ToString()
          + " and [date_id] = " + date_id.ToString() + " order by time_id";
      OleDbDataAdapter miMINERAL = new OleDbDataAdapter(strSQL, cnMINERAL);
      miMINERAL.Fill(recSET, "Trend");
      int maxCount = recSET.Tables["Trend"].Rows.Count;
      for (int insert = 0; insert < maxCount; insert++)
      {
        // Positions 4 to 11 are kV, kW, kVAr, temp, status, manual, remote and lockout. This
        // matches the insert order in dbAddTrendRecord after varmin_id, date_id and time_id.
        communicate.trend[insert].kV = Convert.ToDouble(recSET.Tables["Trend"].Rows[insert].ItemArray[4]);
        communicate.trend[insert].kW = Convert.ToDouble(recSET.Tables["Trend"].Rows[insert].ItemArray[5]);
        communicate.trend[insert].kVAr = Convert.ToDouble(recSET.Tables["Trend"].Rows[insert].ItemArray[6]);
        communicate.trend[insert].temp = Convert.ToInt32(recSET.Tables["Trend"].Rows[insert].ItemArray[7]);
        communicate.trend[insert].status = Convert.ToBoolean(recSET.Tables["Trend"].Rows[insert].ItemArray[8]);
        communicate.trend[insert].manual = Convert.ToBoolean(recSET.Tables["Trend"].Rows[insert].ItemArray[9]);
        communicate.trend[insert].remote = Convert.ToBoolean(recSET.Tables["Trend"].Rows[insert].ItemArray[10]);
        communicate.trend[insert].lockout = Convert.ToBoolean(recSET.Tables["Trend"].Rows[insert].ItemArray[11]);
        if (primary != 0) { 
          // Scales kV by 120000 over primary. For example, kV 7.2 with primary 7200 gives 7.2 ×
          // 120000 / 7200 = 120.
          communicate.trend[insert].voltage = communicate.trend[insert].kV * 120000.0 / primary;
        } else
        {
          communicate.trend[insert].voltage = 0;
        }
        // Apparent power from its two parts. For example, kW 300 and kVAr 400 give sqrt(90000 +
        // 160000) = 500.
        communicate.trend[insert].kVA = Math.Sqrt((communicate.trend[insert].kW * communicate.trend[insert].kW) + (communicate.trend[insert].kVAr * communicate.trend[insert].kVAr));
        // current = kVA / kV, so 500 kVA at 7.2 kV gives about 69.44. A zero kV yields 0 instead
        // of dividing.
        if (communicate.trend[insert].kV != 0)
          communicate.trend[insert].current = communicate.trend[insert].kVA / communicate.trend[insert].kV;
        else
          communicate.trend[insert].current = 0;
        Double newPF = 1;
        // Power factor starts at 1 so that an idle sample with zero kVA reads as 100. For example,
        // 300 over 500 gives 60.
        if (communicate.trend[insert].kVA != 0) newPF = communicate.trend[insert].kW / communicate.trend[insert].kVA;
        communicate.trend[insert].pf0 = newPF * 100;
        // lead is true exactly when kW and kVAr have opposite signs. Their product is negative
        // only then, and a zero in either leaves lead false.
        if (communicate.trend[insert].kVAr * communicate.trend[insert].kW < 0)
          communicate.trend[insert].lead = true;
        else
          communicate.trend[insert].lead = false;
      }
      // A zero primary is logged once after the loop, not per sample. Every voltage for the day
      // has already been set to 0.
      if (primary == 0)
      {
        log.Error("dbGetTrendRecords() primary set to {" + primary.ToString() + "}");
      }
      recSET.Dispose();
      miMINERAL.Dispose();
      cnMINERAL.Close();
      cnMINERAL.Dispose();
      return maxCount;
    }

    // This method will return 0 (if no record count) which allows us to do a fast exit of the process
    public static int dbGetTrendRecordCount(int varmin_id, int date_id)
    {
      // Runs the same Trend query as dbGetTrendRecords but only counts rows. It copies nothing
      // into communicate.trend.
      OleDbConnection cnMINERAL = new OleDbConnection(connVArTrend);
      cnMINERAL.Open();
      DataSet recSET = new DataSet();
      string strSQL = "select * from [Trend] where [varmin_id] = " + varmin_id.ToString()
          + " and [date_id] = " + date_id.ToString() + " order by time_id";
      OleDbDataAdapter miMINERAL = new OleDbDataAdapter(strSQL, cnMINERAL);
      miMINERAL.Fill(recSET, "Trend");
      int maxCount = recSET.Tables["Trend"].Rows.Count;
      recSET.Dispose();
      miMINERAL.Dispose();
      cnMINERAL.Close();
      cnMINERAL.Dispose();
      return maxCount;

    }


    /// <summary>
    /// Writes 96 Trend rows for the unit and date, time_id 0 to 95, from the first 96 entries of
    /// communicate.trend. Each row gets its own insert, and each outcome is logged. It returns true
    /// regardless of how many inserts affected a row.
    /// </summary>
    public static bool dbAddTrendRecord(int varmin_id, int date_id)
    {
      // The closed column receives the status field, and kV, kW and kVAr are written as text with
      // 3, 1 and 1 decimals.
      string strSQL = "insert into [Trend] ([varmin_id],[date_id],[time_id],[kV],[kW],[kVAr],[temp],[closed],[manual],[remote],[lockout]) values (";
      strSQL = strSQL + Convert.ToString(varmin_id) + ",";
      strSQL = strSQL + Convert.ToString(date_id) + ",";
      
      log.Info("dbAddTrendRecord() insert into [Trend]");
      log.Info("[varmin_id],[date_id],[time_id],[kV],[kW],[kVAr],[temp],[closed],[manual],[remote],[lockout],Affected");

      OleDbConnection miLAVA = new OleDbConnection(connVArTrend);
      miLAVA.Open();
      OleDbDataAdapter miVARMIN = new OleDbDataAdapter("select * from [Trend] order by [ID]", miLAVA);
      // Each pass starts from the shared prefix, which already holds varmin_id and date_id, then
      // appends time_id and the sample values.
      for (int insert = 0; insert < 96; insert++)
      {
        string sSQL = strSQL;
        sSQL = sSQL + Convert.ToString(insert) + ",";
        sSQL = sSQL + communicate.trend[insert].kV.ToString("0.000") + ",";
        sSQL = sSQL + communicate.trend[insert].kW.ToString("0.0") + ",";
        sSQL = sSQL + communicate.trend[insert].kVAr.ToString("0.0") + ",";
        sSQL = sSQL + Convert.ToString(communicate.trend[insert].temp) + ",";
        sSQL = sSQL + Convert.ToString(communicate.trend[insert].status) + ",";
        sSQL = sSQL + Convert.ToString(communicate.trend[insert].manual) + ",";
        sSQL = sSQL + Convert.ToString(communicate.trend[insert].remote) + ",";
        sSQL = sSQL + Convert.ToString(communicate.trend[insert].lockout) + ")";
        // For the log line, the ids are put in front of the full statement and then the insert
        // prefix is removed. For example, with prefix P = insert ... values (12,34, the string
        // 12,34,P0,7.200,...,False) becomes 12,34,0,7.200,...,False once the trailing parenthesis
        // is trimmed.
        string columns = Convert.ToString(varmin_id) + "," + Convert.ToString(date_id) + "," + sSQL;
        columns = columns.Replace(strSQL, "").TrimEnd(new char[] { ')' });
        miVARMIN.InsertCommand = new OleDbCommand(sSQL, miLAVA);
        int records_affected = miVARMIN.InsertCommand.ExecuteNonQuery();
        // The logged flag is True when the insert reported at least one affected row. The header
        // line logged before the loop names the columns in the same order.
        log.Info(columns + "," + (records_affected > 0 ? "True" : "False"));
      }
      miVARMIN.Dispose();
      miLAVA.Close();
      miLAVA.Dispose();
      return true;
    }

    /// <summary>
    /// Returns whether a table named tbl exists in the trend or the main database, using the
    /// provider's table schema instead of a query.
    /// </summary>
    public static bool dbVArMinTableExist(bool trend, string tbl)
    {
      bool exist = true;
      string[] restrictions = new string[3];
      // Index 2 of the Tables restriction array is the table name. Catalog and schema stay null,
      // which leaves them unrestricted.
      restrictions[2] = tbl;

      OleDbConnection miLAVA;
      if (trend)
        miLAVA = new OleDbConnection(connVArTrend);
      else
        miLAVA = new OleDbConnection(connVArMin);
      miLAVA.Open();
      DataTable schemaTable = miLAVA.GetSchema("Tables", restrictions);
      if (schemaTable.Rows.Count == 0)
        exist = false;
      schemaTable.Dispose();
      miLAVA.Close();
      miLAVA.Dispose();
      return exist;
    }

    /// <summary>
    /// Returns whether column fld exists in table tbl of the chosen database. The table check runs
    /// first, so a missing table answers false without querying it.
    /// </summary>
    public static bool dbVArMinFieldExist(bool trend, string tbl, string fld)
    {
      bool exist = true;
      OleDbConnection miLAVA;
      OleDbDataAdapter miVARMIN;
      DataTable schemaTable;
      int i;

      if (!dbVArMinTableExist(trend, tbl)) return false;
      if (trend)
        miLAVA = new OleDbConnection(connVArTrend);
      else
        miLAVA = new OleDbConnection(connVArMin);
      miLAVA.Open();
      // Fill sets up the column schema from the result, so the column list is known even when the
      // table has no rows.
      miVARMIN = new OleDbDataAdapter("select top 1 * from [" + tbl + "]", miLAVA);
      schemaTable = new System.Data.DataTable();
      // A failed Fill is swallowed, which leaves schemaTable without columns, so the lookup below
      // reports false.
      try
      {
        miVARMIN.Fill(schemaTable);
      }
      catch
      {
      }
      i = schemaTable.Columns.IndexOf(fld);
      if (i == -1)
        exist = false;
      schemaTable.Dispose();
      miLAVA.Close();
      miLAVA.Dispose();
      return exist;
    }
  }
}
