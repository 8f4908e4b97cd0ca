/*
 * Reads and writes two Access databases through the ACE OLE DB provider. One holds unit records
 * and per-unit settings tables; the other holds trend dates and trend samples. dbInit must run
 * first, because it builds both connection strings and every query method depends on them. Each
 * query method opens its own connection and runs SQL assembled by string concatenation. It then
 * copies the results into ref arguments supplied by the caller or into shared static arrays
 * (varmin, global.events, communicate.trend) before closing the connection. The generic
 * dbAddRecord and dbUpdateRecord take their column/value pairs from the static updata array, which
 * the caller fills beforehand.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using log4net;
using C1.C1Excel;
using VAr_Min_Companion_Software;

namespace VAr_Min_Companion_Software
{
    /// <summary>
    /// All members are static, so the connection strings, the varmin cache and the updata buffer
    /// are shared by every caller in the process and are never reset between calls.
    /// </summary>
    class dBase
    {
        /// <summary>
        /// log4net logger named after this class. It is written to only by the trend methods: an
        /// error from dbGetTrendRecords and info lines from dbAddTrendRecord.
        /// </summary>
        private readonly static ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// One VArMin table row, laid out in the same order as the nine columns (positions 0 to 8)
        /// that dbGetVArMins copies by position from a "select *".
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
        };
        /// <summary>
        /// Fixed cache of 200 units, filled from index 0 by dbGetVArMins. A table with more rows
        /// makes the copy loop index past the end; the exception is caught there and the method
        /// returns false.
        /// </summary>
        public static VArMin[] varmin = new VArMin[200];

        /// <summary>
        /// One column assignment for dbAddRecord or dbUpdateRecord. field is wrapped in brackets as
        /// a column name. data is pasted into the SQL as it stands when quote is false. When quote
        /// is true, data is escaped by dbEscape and wrapped in single quotes.
        /// </summary>
        public struct upData
        {
            public string field;
            public string data;
            public bool quote;
        }
        /// <summary>
        /// Shared 50-slot buffer. A caller fills entries 0 to fieldCount-1 and then calls
        /// dbAddRecord or dbUpdateRecord. Entries at or beyond fieldCount keep whatever earlier
        /// calls left there and are ignored.
        /// </summary>
        public static upData[] updata = new upData[50];

        // database list
        public static string connVArMin;
        /// <summary>
        /// Both strings stay null until dbInit runs. Trend-date and trend-record methods use
        /// connVArTrend, and the existence checks use it when their trend flag is true; everything
        /// else uses connVArMin.
        /// </summary>
        public static string connVArTrend;
        /// <summary>
        /// Set by dbGetVArMins to the number of rows the query returned. Only varmin[0] to
        /// varmin[varminCount-1] belong to that load.
        /// </summary>
        public static int varminCount;

        // double single quotes for Access text literals
        private static string dbEscape(string text)
        {
            // Doubling each single quote keeps a text value inside its SQL literal: it's becomes
            // it''s. A null becomes an empty literal. Only values that end up between quotes pass
            // through here; table and column names and unquoted numbers do not.
            return (text == null) ? "" : text.Replace("'", "''");
        }

        /// <summary>
        /// Connection strings point at varmin.accdb and vartrend.accdb inside startPath. The string
        /// is concatenated directly, so startPath should not end with a backslash, or the path gets
        /// a doubled separator.
        /// </summary>
        public static Boolean dbInit(string startPath)
        {
            // build connection strings
            connVArMin = "Provider=Microsoft.ACE.OLEDB.12.0;" +
                "Data Source=" + startPath + "\\varmin.accdb";
            connVArTrend = "Provider=Microsoft.ACE.OLEDB.12.0;" +
                "Data Source=" + startPath + "\\vartrend.accdb";


            // The strings are assigned before this check and stay assigned whatever it returns.
            // The check result only decides the return value: true for zero or more, false for a
            // negative result.
            if (dbCheck.zDatabase(startPath) >= 0)
            {
                return true;
            }
            else
            {
                return false;
            }

         }

        /// <summary>
        /// Returns ver_num from the first row the Version table yields, or 0 when the table is
        /// empty. dbAddVersion creates that row and dbUpdateVersion changes it.
        /// </summary>
        public static int dbGetDatabaseVersion ()
        {
            int version = 0;

            // This method follows the pattern used throughout the class: new connection, DataSet
            // fill, copy, dispose. There is no try/finally, so an exception from Open or Fill
            // reaches the caller and skips the Close and Dispose calls below.
            OleDbConnection dataCon = new OleDbConnection (connVArMin);
            dataCon.Open();
            DataSet ds = new DataSet();
            OleDbDataAdapter da = new OleDbDataAdapter("select [ver_num] from [Version]", dataCon);
            da.Fill(ds, "Version");
            // With no order by clause and more than one Version row, whichever row the provider
            // returns first supplies the version.
            if (ds.Tables["Version"].Rows.Count > 0)
            {
                // extract version
                version = Convert.ToInt32(ds.Tables["Version"].Rows[0].ItemArray[0]);
            }
            ds.Dispose();
            da.Dispose();
            dataCon.Close();
            dataCon.Dispose();
            // done
            return version;
        }

        /// <summary>
        /// Translates a unit_id into the VArMin row's ID (column 0), returning -1 when no row has
        /// that unit_id. dbDeleteRecord uses this same ID column for the VArMin table, and
        /// dbGetScadaInfo matches against it.
        /// </summary>
        public static int dbGetVArMinID (int unit_id)
        {
            int varmin_id = -1;
            // VArMin
            OleDbConnection dataCon = new OleDbConnection(connVArMin);
            dataCon.Open();
            DataSet ds = new DataSet();
            // unit_id is an int, so its text is only digits and an optional minus sign, and no
            // quoting is needed.
            OleDbDataAdapter da = new OleDbDataAdapter("select [ID], [unit_id] from [VArMin] where [unit_id] = " + Convert.ToString(unit_id), dataCon);
            da.Fill(ds, "VArMin");
            if (ds.Tables["VArMin"].Rows.Count > 0)
            {
                // extract varmin id
                varmin_id = Convert.ToInt32(ds.Tables["VArMin"].Rows[0].ItemArray[0]);
            }
            ds.Dispose();
            da.Dispose();
            dataCon.Close();
            dataCon.Dispose();
            // done
            return varmin_id;
        }

        /// <summary>
        /// True as soon as any VArMin row carries the given unit_id. The whole row is fetched just
        /// to count matches.
        /// </summary>
        public static Boolean dbVArMinExits(int unit_id)
        {
            Boolean resultValue = false;
            OleDbConnection dataCon = new OleDbConnection(connVArMin);
            dataCon.Open();
            DataSet ds = new DataSet();
            OleDbDataAdapter da = new OleDbDataAdapter("select * from [VArMin] where [unit_id] = " + unit_id.ToString(), dataCon);
            da.Fill(ds, "VArMin");
            if (ds.Tables["VArMin"].Rows.Count > 0) resultValue = true;
            ds.Dispose();
            da.Dispose();
            dataCon.Close();
            dataCon.Dispose();
            return resultValue;
        }

        /// <summary>
        /// Returns column 1 of the first VArMin row whose unit_id matches. When no row matches, it
        /// returns the fixed fallback string below instead of null or an empty string, so callers
        /// cannot tell a missing unit from a real serial with that value.
        /// </summary>
        public static string dbGetVArMinSerial(int unit_id)
        {
            string resultValue = "VSN7777";
            OleDbConnection dataCon = new OleDbConnection(connVArMin);
            dataCon.Open();
            DataSet ds = new DataSet();
            OleDbDataAdapter da = new OleDbDataAdapter("select * from [VArMin] where [unit_id] = " + unit_id.ToString(), dataCon);
            da.Fill(ds, "VArMin");
            if (ds.Tables["VArMin"].Rows.Count > 0)
            {
                // Column 1 is the serial in the VArMin layout, matching the index dbGetVArMins
                // uses for VArMin.serial.
                resultValue = Convert.ToString(ds.Tables["VArMin"].Rows[0].ItemArray[1]);
            }
            ds.Dispose();
            da.Dispose();
            dataCon.Close();
            dataCon.Dispose();
            return resultValue;
        }

        /// <summary>
        /// Returns the version column of the first matching VArMin row, or 0.0 when no row matches.
        /// The select lists version first, so it is item 0 here rather than item 3 as in a "select
        /// *".
        /// </summary>
        public static double dbGetVArMinVersion(int unit_id)
        {
            double resultValue = 0.0;
            OleDbConnection dataCon = new OleDbConnection(connVArMin);
            dataCon.Open();
            DataSet ds = new DataSet();
            OleDbDataAdapter da = new OleDbDataAdapter("select [version], [unit_id] from [VArMin] where [unit_id] = " + Convert.ToString(unit_id), dataCon);
            da.Fill(ds, "VArMin");
            if (ds.Tables["VArMin"].Rows.Count > 0)
            {
                resultValue = Convert.ToDouble(ds.Tables["VArMin"].Rows[0].ItemArray[0]);
            }
            ds.Dispose();
            da.Dispose();
            dataCon.Close();
            dataCon.Dispose();
            return resultValue;
        }
        /// <summary>
        /// Reports whether the named table has at least one row for varmin_id. tbl goes into
        /// brackets unescaped, so it must be a real table name containing a varmin_id column, or
        /// Fill throws.
        /// </summary>
        public static bool dbRecordExists (string tbl, int varmin_id)
        {
            bool bResult = false;
            // VArMin
            OleDbConnection dataCon = new OleDbConnection (connVArMin);
            dataCon.Open();
            DataSet ds = new DataSet();
            // The DataTable is named after tbl, so the Rows lookup below uses that same name.
            OleDbDataAdapter da = new OleDbDataAdapter ("select * from [" + tbl + "] where [varmin_id] = " + varmin_id.ToString (), dataCon);
            da.Fill(ds, tbl);
            if (ds.Tables[tbl].Rows.Count > 0)
            {
                bResult = true;
            }
            ds.Dispose();
            da.Dispose();
            dataCon.Close();
            dataCon.Dispose ();
            // done
            return bResult;
        }

        /// <summary>
        /// An Algorithm step is identified by the triple (varmin_id, closed, step). This reports
        /// whether any row has all three values.
        /// </summary>
        public static bool dbStepExists (int varmin_id, bool closed, int step)
        {
            bool bResult = false;
            // VArMin
            OleDbConnection dataCon = new OleDbConnection (connVArMin);
            dataCon.Open ();
            DataSet ds = new DataSet ();
            // Convert.ToString on a bool gives True or False, which Access SQL reads as boolean
            // literals, so closed can be compared without quotes.
            OleDbDataAdapter da = new OleDbDataAdapter ("select * from [Algorithm] where [varmin_id] = " + varmin_id.ToString () + " and [closed] = " + Convert.ToString (closed) + " and [step] = " + step.ToString (), dataCon);
            da.Fill (ds, "Algorithm");
            if (ds.Tables["Algorithm"].Rows.Count > 0)
            {
                bResult = true;
            }
            ds.Dispose ();
            da.Dispose ();
            dataCon.Close ();
            dataCon.Dispose ();
            // done
            return bResult;
        }

        /// <summary>
        /// Returns the number of holiday rows for the unit and fills id with their ID values.
        /// </summary>
        public static int dbHolidayCount (int varmin_id, ref int[] id)
        {
            // VArMin
            OleDbConnection dataCon = new OleDbConnection (connVArMin);
            // The id array must have room for every matching row; more rows than id.Length throws
            // IndexOutOfRangeException. Entries beyond the returned count are left unchanged.
            dataCon.Open ();
            DataSet ds = new DataSet ();
            OleDbDataAdapter da = new OleDbDataAdapter ("select * from [Holiday] where [varmin_id] = " + varmin_id.ToString (), dataCon);
            da.Fill (ds, "Holiday");
            // Column 0 is copied as each holiday's ID. dbUpdateHoliday and dbDeleteHoliday
            // identify a holiday by that value.
            int recordCount = ds.Tables["Holiday"].Rows.Count;
            for (int i = 0; i < recordCount; i++)
                id[i] = Convert.ToInt32 (ds.Tables["Holiday"].Rows[i].ItemArray[0]);
            ds.Dispose ();
            da.Dispose ();
            dataCon.Close ();
            dataCon.Dispose ();
            // done
            return recordCount;
        }

        /// <summary>
        /// Reloads the static varmin cache and varminCount from the whole VArMin table, sorted by a
        /// column chosen by order. It returns false when any row fails to convert.
        /// </summary>
        public static bool dbGetVArMins(int order)
        {
            string orderField;
            // process order
            switch (order)
            {
                case 0: orderField = "serial"; break;
                case 1: orderField = "unit_id"; break;
                case 2: orderField = "location"; break;
                // Values 0, 1 and 2 pick serial, unit_id and location. Any other value, negative
                // ones included, sorts by service_date; for example, order 7 sorts by date.
                default: orderField = "service_date"; break;
            }
            // VArMin
            OleDbConnection dataCon = new OleDbConnection(connVArMin);
            dataCon.Open();
            DataSet ds = new DataSet();
            OleDbDataAdapter da = new OleDbDataAdapter("select * from [VArMin] order by [" + orderField + "]", dataCon);
            da.Fill(ds, "VArMin");
            // varminCount is set before copying begins. If a row fails part-way, the count still
            // reflects all rows, while only the earlier entries hold fresh data. Entries beyond
            // the count keep values from earlier loads.
            varminCount = ds.Tables["VArMin"].Rows.Count;
            try
            {
                // Columns are read by position, so the VArMin table must keep its column order 0
                // to 8. A null in an int, double or date column makes Convert throw, which lands
                // in the catch below.
                for (int i = 0; i < varminCount; i++)
                {
                    // extract varmin id
                    varmin[i].id = Convert.ToInt32 (ds.Tables["VArMin"].Rows[i].ItemArray[0]);
                    // extract serial
                    varmin[i].serial = Convert.ToString (ds.Tables["VArMin"].Rows[i].ItemArray[1]);
                    // extract unit id
                    varmin[i].unit_id = Convert.ToInt32 (ds.Tables["VArMin"].Rows[i].ItemArray[2]);
                    // extract version
                    varmin[i].version = Convert.ToDouble (ds.Tables["VArMin"].Rows[i].ItemArray[3]);
                    // extract revcode
                    varmin[i].rev_code = Convert.ToString (ds.Tables["VArMin"].Rows[i].ItemArray[4]);
                    // extract location
                    varmin[i].location = Convert.ToString (ds.Tables["VArMin"].Rows[i].ItemArray[5]);
                    // extract date
                    varmin[i].service_date = Convert.ToDateTime (ds.Tables["VArMin"].Rows[i].ItemArray[6]);
                    // extract modbus
                    varmin[i].modbus = Convert.ToInt32 (ds.Tables["VArMin"].Rows[i].ItemArray[7]);
                    // extract dnp
                    varmin[i].dnp = Convert.ToInt32 (ds.Tables["VArMin"].Rows[i].ItemArray[8]);
                }
                // These disposals run only after every row converted; the catch path returns false
                // without reaching them.
                ds.Dispose();
                da.Dispose();
                dataCon.Close();
                dataCon.Dispose();
                // inform of success
                return true;
            }
            catch
            {
                // inform of failure
                return false;
            }
        }
        /// <summary>
        /// Copies the Modbus and DNP addresses (VArMin columns 7 and 8) into dxScada and leaves its
        /// other fields untouched. It returns false, with dxScada unchanged, when no row matches.
        /// </summary>
        public static bool dbGetScadaInfo (int unit_id, ref global.hScada dxScada)
        {
            // get the id
            bool result = false;
            // VArMin
            OleDbConnection dataCon = new OleDbConnection (connVArMin);
            dataCon.Open ();
            DataSet ds = new DataSet ();
            // The argument is matched against the ID column, not unit_id, despite the parameter
            // name. The value to pass is the one dbGetVArMinID returns.
            OleDbDataAdapter da = new OleDbDataAdapter ("select * from [VArMin] where [id] = " + unit_id.ToString (), dataCon);
            da.Fill (ds, "VArMin");
            // Only these two address fields come from VArMin; dbGetScada fills the remaining SCADA
            // fields from the SCADA table.
            if (ds.Tables["VArMin"].Rows.Count > 0 )
            {
                dxScada.modbusAddr = Convert.ToInt32 (ds.Tables["VArMin"].Rows[0].ItemArray[7]);
                dxScada.dnpAddr = Convert.ToInt32 (ds.Tables["VArMin"].Rows[0].ItemArray[8]);
                result = true;
            }
            ds.Dispose ();
            da.Dispose ();
            dataCon.Close ();
            dataCon.Dispose ();
            // done
            return result;
        }

        /// <summary>
        /// Looks up a unit by unit_id and returns its Modbus address, DNP address and location
        /// through the ref arguments. They are written only when a row is found, so on a false
        /// return they keep the caller's values.
        /// </summary>
        public static Boolean dbGetVArMinInfo(int unit_id, ref int modbus, ref int dnp, ref string location)
        {
            bool result = false;
            // VArMin
            OleDbConnection dataCon = new OleDbConnection(connVArMin);
            dataCon.Open();
            DataSet ds = new DataSet();
            OleDbDataAdapter da = new OleDbDataAdapter("select * from [VArMin] where [unit_id] = " + unit_id.ToString(), dataCon);
            da.Fill(ds, "VArMin");
            // Columns 7, 8 and 5 are the same positions dbGetVArMins uses for modbus, dnp and
            // location.
            if (ds.Tables["VArMin"].Rows.Count > 0)
            {
                // extract value
                modbus = Convert.ToInt32(ds.Tables["VArMin"].Rows[0].ItemArray[7]);
                dnp = Convert.ToInt32(ds.Tables["VArMin"].Rows[0].ItemArray[8]);
                location = Convert.ToString(ds.Tables["VArMin"].Rows[0].ItemArray[5]);
                result = true;
            }
            ds.Dispose();
            da.Dispose();
            dataCon.Close();
            dataCon.Dispose();
            // done
            return result;
        }

        /// <summary>
        /// Copies the first Electrical row for varmin_id into dxElectrical, reading columns 2 to 15
        /// by position. It returns true even when no row exists, in which case dxElectrical is left
        /// exactly as passed in.
        /// </summary>
        public static Boolean dbGetElectrical(int varmin_id, ref global.hElectrical dxElectrical)
        {
            OleDbConnection dataCon = new OleDbConnection (connVArMin);
            dataCon.Open ();
            DataSet ds = new DataSet ();
            OleDbDataAdapter da = new OleDbDataAdapter ("select * from [Electrical] where [varmin_id] = " + varmin_id.ToString (), dataCon);
            da.Fill (ds, "Electrical");
            // Columns 0 and 1 are skipped, so field positions here start at 2. Adding or
            // reordering table columns shifts every mapping below.
            if (ds.Tables["Electrical"].Rows.Count > 0)
            {
                dxElectrical.primary      = Convert.ToInt32(ds.Tables["Electrical"].Rows[0].ItemArray[2]);
                dxElectrical.secondary    = Convert.ToInt32(ds.Tables["Electrical"].Rows[0].ItemArray[3]);
                dxElectrical.frequency    = Convert.ToInt32(ds.Tables["Electrical"].Rows[0].ItemArray[4]);
                dxElectrical.sensor       = Convert.ToBoolean(ds.Tables["Electrical"].Rows[0].ItemArray[5]);
                dxElectrical.ctRatio      = Convert.ToDouble(ds.Tables["Electrical"].Rows[0].ItemArray[6]);
                dxElectrical.lpcs         = Convert.ToInt32(ds.Tables["Electrical"].Rows[0].ItemArray[7]);
                dxElectrical.lpcsMaxCur   = Convert.ToInt32(ds.Tables["Electrical"].Rows[0].ItemArray[8]);
                dxElectrical.lpcsAmps_Volt = Convert.ToInt32(ds.Tables["Electrical"].Rows[0].ItemArray[9]);
                // nosensor is not stored; it is derived from column 9. A value of 0 sets nosensor
                // to true, and any other value, such as 5, sets it to false.
                if (dxElectrical.lpcsAmps_Volt == 0)
                {
                    dxElectrical.nosensor = true;
                }
                else
                {
                    dxElectrical.nosensor = false;
                }
                dxElectrical.phaseShift   = Convert.ToInt32(ds.Tables["Electrical"].Rows[0].ItemArray[10]);
                dxElectrical.harmonicComp = Convert.ToBoolean(ds.Tables["Electrical"].Rows[0].ItemArray[11]);
                dxElectrical.powerFlow    = Convert.ToInt32(ds.Tables["Electrical"].Rows[0].ItemArray[12]);
                dxElectrical.phase_phase  = Convert.ToBoolean (ds.Tables["Electrical"].Rows[0].ItemArray[13]);
                dxElectrical.learn        = Convert.ToBoolean(ds.Tables["Electrical"].Rows[0].ItemArray[14]);
                // Column 15 is read separately. A table with only 15 columns throws
                // IndexOutOfRangeException, and a null value throws InvalidCastException. Both are
                // swallowed, leaving thd_thresh at the caller's value while the earlier fields
                // stay set.
                try
                {
                    dxElectrical.thd_thresh   = Convert.ToDouble (ds.Tables["Electrical"].Rows[0].ItemArray[15]);
                }
                catch
                {

                }
            }
            ds.Dispose ();
            da.Dispose ();
            dataCon.Close ();
            dataCon.Dispose ();
            // done
            return true;
        }

        // get timing
        public static Boolean dbGetTiming(int varmin_id, ref global.hTiming dxTiming)
        {
            /* get data
             */
            OleDbConnection dataCon = new OleDbConnection (connVArMin);
            // Copies the first Timing row for varmin_id into dxTiming. It always returns true;
            // when there is no row, dxTiming is left as passed in.
            dataCon.Open ();
            DataSet ds = new DataSet ();
            OleDbDataAdapter da = new OleDbDataAdapter ("select * from [Timing] where [varmin_id] = " + varmin_id.ToString (), dataCon);
            da.Fill (ds, "Timing");
            // Columns 2 to 14 map by position onto the timing fields. A null in any of them throws
            // out of the method, because only column 15 is guarded.
            if (ds.Tables["Timing"].Rows.Count > 0)
            {
                dxTiming.dlyClose     = Convert.ToInt32(ds.Tables["Timing"].Rows[0].ItemArray[2]);
                dxTiming.dlyCloseMult = Convert.ToInt32(ds.Tables["Timing"].Rows[0].ItemArray[3]);
                dxTiming.dlyOpen      = Convert.ToInt32(ds.Tables["Timing"].Rows[0].ItemArray[4]);
                dxTiming.dlyOpenMult  = Convert.ToInt32(ds.Tables["Timing"].Rows[0].ItemArray[5]);
                dxTiming.dlyTripVolt  = Convert.ToDouble(ds.Tables["Timing"].Rows[0].ItemArray[6]);
                dxTiming.dlyTripFreq = Convert.ToDouble(ds.Tables["Timing"].Rows[0].ItemArray[7]);
                dxTiming.swOperate    = Convert.ToInt32(ds.Tables["Timing"].Rows[0].ItemArray[8]);
                dxTiming.disChargeInhib = Convert.ToBoolean(ds.Tables["Timing"].Rows[0].ItemArray[9]);
                dxTiming.antiOscInhib = Convert.ToBoolean(ds.Tables["Timing"].Rows[0].ItemArray[10]);
                dxTiming.antiOscTime  = Convert.ToInt32(ds.Tables["Timing"].Rows[0].ItemArray[11]);
                dxTiming.antiOscMax   = Convert.ToInt32(ds.Tables["Timing"].Rows[0].ItemArray[12]);
                dxTiming.returnToAuto = Convert.ToBoolean(ds.Tables["Timing"].Rows[0].ItemArray[13]);
                dxTiming.tempLag      = Convert.ToInt32(ds.Tables["Timing"].Rows[0].ItemArray[14]);
                // fallBack in column 15 is optional: a missing column or a null value leaves the
                // caller's fallBack unchanged instead of failing the whole read.
                try
                {
                    dxTiming.fallBack     = Convert.ToInt32(ds.Tables["Timing"].Rows[0].ItemArray[15]);
                }
                catch
                {

                }
            }
            ds.Dispose ();
            da.Dispose ();
            dataCon.Close ();
            dataCon.Dispose ();
            // done
            return true;
        }

        // get wizard
        public static Boolean dbGetWizard(int varmin_id, ref global.hWizard dxWizard)
        {
            // get data
            OleDbConnection dataCon = new OleDbConnection (connVArMin);
            // Copies the first Wizard row for varmin_id into dxWizard, columns 2 to 14 by
            // position. It always returns true, and a missing row leaves dxWizard untouched.
            dataCon.Open ();
            DataSet ds = new DataSet ();
            OleDbDataAdapter da = new OleDbDataAdapter ("select * from [Wizard] where [varmin_id] = " + varmin_id.ToString (), dataCon);
            da.Fill (ds, "Wizard");
            // Columns 8 and 9 are read as doubles and the flags in columns 4 and 5 as booleans;
            // everything else is read as an int.
            if (ds.Tables["Wizard"].Rows.Count > 0)
            {
                dxWizard.controlOn = Convert.ToInt32(ds.Tables["Wizard"].Rows[0].ItemArray[2]);
                dxWizard.controlWith = Convert.ToInt32(ds.Tables["Wizard"].Rows[0].ItemArray[3]);
                dxWizard.lpcsPosition = Convert.ToBoolean(ds.Tables["Wizard"].Rows[0].ItemArray[4]);
                dxWizard.relayingVoltage = Convert.ToBoolean(ds.Tables["Wizard"].Rows[0].ItemArray[5]);
                dxWizard.capVal      = Convert.ToInt32(ds.Tables["Wizard"].Rows[0].ItemArray[6]);
                dxWizard.kvarClose   = Convert.ToInt32(ds.Tables["Wizard"].Rows[0].ItemArray[7]);
                dxWizard.vOvride     = Convert.ToDouble(ds.Tables["Wizard"].Rows[0].ItemArray[8]);
                dxWizard.vUndride    = Convert.ToDouble(ds.Tables["Wizard"].Rows[0].ItemArray[9]);
                dxWizard.timeLow     = Convert.ToInt32(ds.Tables["Wizard"].Rows[0].ItemArray[10]);
                dxWizard.timeHigh    = Convert.ToInt32(ds.Tables["Wizard"].Rows[0].ItemArray[11]);
                dxWizard.tempLow     = Convert.ToInt32(ds.Tables["Wizard"].Rows[0].ItemArray[12]);
                dxWizard.tempHigh    = Convert.ToInt32(ds.Tables["Wizard"].Rows[0].ItemArray[13]);
                // relayingFrequency in column 14 is optional in the same way as thd_thresh and
                // fallBack: an absent column or a null value keeps the caller's value.
                try
                {
                    dxWizard.relayingFrequency = Convert.ToBoolean(ds.Tables["Wizard"].Rows[0].ItemArray[14]);
                }
                catch
                {

                }
            }
            ds.Dispose ();
            da.Dispose ();
            dataCon.Close ();
            dataCon.Dispose ();
            // done
            return true;
        }

        /// <summary>
        /// Copies the first Rack row for varmin_id (columns 2 to 7) into dxRack. It returns true
        /// whether or not a row exists. No column is optional, so a null anywhere throws to the
        /// caller.
        /// </summary>
        public static bool dbGetRack (int varmin_id, ref global.hRack dxRack)
        {
            /* get data
             */
            OleDbConnection dataCon = new OleDbConnection (connVArMin);
            dataCon.Open ();
            DataSet ds = new DataSet ();
            OleDbDataAdapter da = new OleDbDataAdapter ("select * from [Rack] where [varmin_id] = " + varmin_id.ToString (), dataCon);
            da.Fill (ds, "Rack");
            // A missing Rack row leaves dxRack exactly as the caller supplied it; no defaults are
            // applied here, unlike dbGetScada.
            if (ds.Tables["Rack"].Rows.Count > 0)
            {
                dxRack.switchSense    = Convert.ToInt32(ds.Tables["Rack"].Rows[0].ItemArray[2]);
                dxRack.neutSense      = Convert.ToInt32(ds.Tables["Rack"].Rows[0].ItemArray[3]);
                dxRack.neutRatio      = Convert.ToInt32(ds.Tables["Rack"].Rows[0].ItemArray[4]);
                dxRack.neutThresh     = Convert.ToInt32(ds.Tables["Rack"].Rows[0].ItemArray[5]);
                dxRack.dcTrip = Convert.ToBoolean(ds.Tables["Rack"].Rows[0].ItemArray[6]);
                dxRack.fuseLockoutInh = Convert.ToBoolean(ds.Tables["Rack"].Rows[0].ItemArray[7]);
            }
            ds.Dispose ();
            da.Dispose ();
            dataCon.Close ();
            dataCon.Dispose ();
            // done
            return true;
        }

        /// <summary>
        /// Loads communication settings from the first SCADA row for varmin_id, or writes a full
        /// set of defaults when there is none. It always returns true.
        /// </summary>
        public static Boolean dbGetScada (int varmin_id, ref global.hScada dxScada)
        {
            int resultValue = 0;
            OleDbConnection dataCon = new OleDbConnection (connVArMin);
            dataCon.Open ();
            DataSet ds = new DataSet ();
            OleDbDataAdapter da = new OleDbDataAdapter ("select * from [SCADA] where [varmin_id] = " + varmin_id.ToString (), dataCon);
            // Fill is guarded, so a missing SCADA table or any other query error is treated like
            // "no row" and falls through to the defaults. The table lookup follows Fill inside the
            // guard because the table may not exist after a failure.
            try
            {
                // may throw exception
                da.Fill (ds, "SCADA");
                resultValue = ds.Tables["SCADA"].Rows.Count;
            }
            catch
            {

            }
            // The found branch never touches modbusAddr or dnpAddr, but the default branch sets
            // both to 1. If dbGetScadaInfo has already filled the addresses and there is no SCADA
            // row, calling this afterwards overwrites them.
            if (resultValue > 0)
            {
                /* modbus in the VArMin record
                 * dnp in the VArMin record
                 */
                dxScada.modbusBaud = Convert.ToInt32 (ds.Tables["SCADA"].Rows[0].ItemArray[3]);
                dxScada.dnpBaud = Convert.ToInt32 (ds.Tables["SCADA"].Rows[0].ItemArray[5]);
                dxScada.dnpClock = Convert.ToBoolean (ds.Tables["SCADA"].Rows[0].ItemArray[6]);
                dxScada.urbeActive = Convert.ToBoolean (ds.Tables["SCADA"].Rows[0].ItemArray[7]);
                dxScada.urbeAddr = Convert.ToInt32 (ds.Tables["SCADA"].Rows[0].ItemArray[8]);
                dxScada.urbeNotify = Convert.ToInt32 (ds.Tables["SCADA"].Rows[0].ItemArray[9]);
                dxScada.urbeRetry = Convert.ToInt32 (ds.Tables["SCADA"].Rows[0].ItemArray[10]);
                dxScada.urbeMinEv = Convert.ToInt32 (ds.Tables["SCADA"].Rows[0].ItemArray[11]);
                dxScada.rbeBIclass = Convert.ToInt32 (ds.Tables["SCADA"].Rows[0].ItemArray[12]);
                dxScada.rbeAIclass = Convert.ToInt32 (ds.Tables["SCADA"].Rows[0].ItemArray[13]);
            }
            else
            {
                /* set scada setup to defaults
                 */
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
            ds.Dispose ();
            da.Dispose ();
            dataCon.Close ();
            dataCon.Dispose ();
            // done
            return true;
        }

        /// <summary>
        /// Fills the first 27 entries of dxDeadband, which must hold at least 27 elements, from the
        /// Deadband row or from defaults. It always returns true.
        /// </summary>
        public static Boolean dbGetDeadbands (int varmin_id, ref double[] dxDeadband)
        {
            int resultValue = 0;
            OleDbConnection dataCon = new OleDbConnection (connVArMin);
            dataCon.Open ();
            DataSet ds = new DataSet ();
            OleDbDataAdapter da = new OleDbDataAdapter ("select * from [Deadband] where [varmin_id] = " + varmin_id.ToString (), dataCon);
            // As in dbGetScada, a failed Fill counts as no row, so a database without this table
            // still gets the defaults.
            try
            {
                // may throw exception
                da.Fill (ds, "Deadband");
                resultValue = ds.Tables["Deadband"].Rows.Count;
            }
            catch
            {

            }
            // Only the first matching row is used; additional Deadband rows for the same unit are
            // ignored.
            if (resultValue > 0)
            {
                // Each array index i comes from column i+2: dxDeadband[0] from column 2, and
                // dxDeadband[26] from column 28.
                for (int i = 0; i < 27; i++)
                {
                    dxDeadband[i] = Convert.ToDouble (ds.Tables["Deadband"].Rows[0].ItemArray[i + 2]);
                }
            }
            else
            {
                /* set systems defaults
                 */
                // IA to CT Correction
                dxDeadband[0] = 1.0;
                // Every entry except index 0 defaults to zero. Index 0 defaults to 1.0 instead, so
                // the correction factor it holds starts at no change.
                for (int i = 1; i < 27; i++)
                {
                    dxDeadband[i] = 0;
                }
            }
            ds.Dispose ();
            da.Dispose ();
            dataCon.Close ();
            dataCon.Dispose ();
            // done
            return true;
        }

        /// <summary>
        /// Builds the 27-entry analog map in dxAnalog from the AI_Map row, or uses the identity map
        /// when there is none. It always returns true.
        /// </summary>
        public static Boolean dbGetAnalogs (int varmin_id, ref int[] dxAnalog)
        {
            int resultValue = 0;
            OleDbConnection dataCon = new OleDbConnection (connVArMin);
            dataCon.Open ();
            DataSet ds = new DataSet ();
            OleDbDataAdapter da = new OleDbDataAdapter ("select * from [AI_Map] where [varmin_id] = " + varmin_id.ToString (), dataCon);
            try
            {
                // may throw exception
                da.Fill (ds, "AI_Map");
                resultValue = ds.Tables["AI_Map"].Rows.Count;
            }
            catch
            {

            }
            // The stored row lists, for each index i (column i+2), a target position. The array is
            // filled inversely, so dxAnalog answers "which i lands at this position".
            if (resultValue > 0)
            {
                /* map retrieved from database
                 */
                for (int i = 0; i < 27; i++)
                {
                    // Every slot starts at -1 so that positions no column points to stay marked as
                    // unassigned after the inversion.
                    dxAnalog[i] = -1;
                }
                int pos;
                for (int i = 0; i < 27; i++)
                {
                    // Worked case: if column 2 holds 5 and column 3 holds 0, then dxAnalog[5] = 0
                    // and dxAnalog[0] = 1.
                    pos = Convert.ToInt32 (ds.Tables["AI_Map"].Rows[0].ItemArray[i + 2]);
                    // Positions outside 0 to 26 are skipped. If two columns name the same
                    // position, the later column's i overwrites the earlier one.
                    if ((pos >= 0) && (pos < 27))
                    {
                        dxAnalog[pos] = i;
                    }
                }
            }
            else
            {
                /* set systems defaults
                 */
                // default 1:1 mapping
                for (int i = 0; i < 27; i++)
                {
                    // Identity default: dxAnalog[i] = i for all 27 slots, matching what a stored
                    // row listing 0 to 26 in order would produce.
                    dxAnalog[i] = i;
                }
            }
            ds.Dispose ();
            da.Dispose ();
            dataCon.Close ();
            dataCon.Dispose ();
            // done
            return true;
        }

        /// <summary>
        /// Same scheme as dbGetAnalogs, but for 12 binary slots from BI_Map. dxBinary must hold at
        /// least 12 elements, and the method always returns true.
        /// </summary>
        public static Boolean dbGetBinaries (int varmin_id, ref int[] dxBinary)
        {
            int resultValue = 0;
            OleDbConnection dataCon = new OleDbConnection (connVArMin);
            dataCon.Open ();
            DataSet ds = new DataSet ();
            OleDbDataAdapter da = new OleDbDataAdapter ("select * from [BI_Map] where [varmin_id] = " + varmin_id.ToString (), dataCon);
            try
            {
                // may throw exception
                da.Fill (ds, "BI_Map");
                resultValue = ds.Tables["BI_Map"].Rows.Count;
            }
            catch
            {

            }
            // With a stored row, slots start at -1 and are filled by inversion. Column i+2 holding
            // pos sets dxBinary[pos] = i; for example, column 4 holding 11 gives dxBinary[11] = 2.
            if (resultValue > 0)
            {
                for (int i = 0; i < 12; i++)
                {
                    dxBinary[i] = -1;
                }
                int pos;
                for (int i = 0; i < 12; i++)
                {
                    pos = Convert.ToInt32 (ds.Tables["BI_Map"].Rows[0].ItemArray[i + 2]);
                    // Only positions 0 to 11 are accepted. Out-of-range values are dropped, and a
                    // duplicated position keeps the last i written.
                    if ((pos >= 0) && (pos < 12))
                    {
                        dxBinary[pos] = i;
                    }
                }
            }
            else
            {
                // complete 1:1 setup
                for (int i = 0; i < 12; i++)
                {
                    // Default identity map, used when there is no BI_Map row or the table cannot
                    // be read.
                    dxBinary[i] = i;
                }
            }
            ds.Dispose ();
            da.Dispose ();
            dataCon.Close ();
            dataCon.Dispose ();
            // done
            return true;
        }
        // get algorithms for secondary locations
        public static Boolean dbGetAlgorithm (int varmin_id, ref int[,,] dxStep)
        {
            // Rebuilds the whole step table dxStep[2,10,6] from every Algorithm row for varmin_id.
            // Unlike the mapping readers, a failed Fill is not caught and throws to the caller.
            OleDbConnection dataCon = new OleDbConnection (connVArMin);
            dataCon.Open ();
            DataSet ds = new DataSet ();
            OleDbDataAdapter da = new OleDbDataAdapter ("select * from [Algorithm] where [varmin_id] = " + varmin_id.ToString (), dataCon);
            da.Fill (ds, "Algorithm");
            // Clearing all 120 cells first means a step absent from the table reads back as all
            // zeros, including slot 5, which marks a step as loaded.
            for (int i = 0; i < 2; i++)
            {
                for (int j = 0; j < 10; j++)
                {
                    for (int k = 0; k < 6; k++)
                    {
                        dxStep[i, j, k] = 0;
                    }
                }
            }
            int closeOpen, setpoint;
            double val;
            // Every row is applied, not just the first. If two rows share the same plane and step,
            // the later row returned overwrites the earlier one in the same cell.
            for (int i = 0; i < ds.Tables["Algorithm"].Rows.Count; i++)
            {
                closeOpen = 0;
                // Column 2 chooses the first index: true goes to plane 1 and false to plane 0.
                if (Convert.ToBoolean (ds.Tables["Algorithm"].Rows[i].ItemArray[2]))
                {
                    closeOpen = 1;
                }
                // Column 3 is the second index and must be 0 to 9. Any other value throws
                // IndexOutOfRangeException and aborts the load with later rows unapplied.
                setpoint = Convert.ToInt32 (ds.Tables["Algorithm"].Rows[i].ItemArray[3]);
                val = 1;
                // The multiplier for column 6 depends on column 4: a value of 4 scales by 100, 0
                // or 9 scales by 10, and anything else by 1. For example, column 4 = 0 and column
                // 6 = 12.3 store 123, while column 4 = 4 and 0.95 store 95.
                switch (Convert.ToInt32 (ds.Tables["Algorithm"].Rows[i].ItemArray[4]))
                {
                    case 4:
                        val = 100;
                        break;
                    case 0:
                    case 9:
                        val = 10;
                        break;
                }
                dxStep[closeOpen, setpoint, 0] = Convert.ToInt32 (ds.Tables["Algorithm"].Rows[i].ItemArray[4]);
                dxStep[closeOpen, setpoint, 1] = Convert.ToInt32 (ds.Tables["Algorithm"].Rows[i].ItemArray[5]);
                // Convert.ToInt32 on a double rounds to the nearest integer, with halves going to
                // the even neighbor, so a scaled 12.5 is stored as 12.
                dxStep[closeOpen, setpoint, 2] = Convert.ToInt32 ((Convert.ToDouble (ds.Tables["Algorithm"].Rows[i].ItemArray[6]) * val));
                dxStep[closeOpen, setpoint, 3] = Convert.ToInt32 (ds.Tables["Algorithm"].Rows[i].ItemArray[7]);
                dxStep[closeOpen, setpoint, 4] = Convert.ToInt32 (ds.Tables["Algorithm"].Rows[i].ItemArray[8]);
                // Slot 5 is set to 1 only for steps that came from a row; it is how a reader can
                // tell a loaded step from an empty one.
                dxStep[closeOpen, setpoint, 5] = 1;
            }
            ds.Dispose ();
            da.Dispose ();
            dataCon.Close ();
            dataCon.Dispose ();
            // done
            return true;
        }

        /// <summary>
        /// Copies the holiday rows for varmin_id into dxHoliday (columns 2 to 5) and clears the
        /// remaining slots up to index 49. It always returns true.
        /// </summary>
        public static Boolean dbGetHolidays (int varmin_id, ref global.hHoliday[] dxHoliday)
        {
            // VArMin
            OleDbConnection dataCon = new OleDbConnection (connVArMin);
            dataCon.Open ();
            DataSet ds = new DataSet ();
            OleDbDataAdapter da = new OleDbDataAdapter ("select * from [Holiday] where [varmin_id] = " + varmin_id.ToString (), dataCon);
            da.Fill (ds, "Holiday");
            // dxHoliday needs at least 50 entries, and at least as many as there are rows;
            // otherwise one of these loops indexes past its end.
            for (int i = 0; i < ds.Tables["Holiday"].Rows.Count; i++)
            {
                dxHoliday[i].year = Convert.ToInt32(ds.Tables["Holiday"].Rows[i].ItemArray[2]);
                dxHoliday[i].month = Convert.ToInt32(ds.Tables["Holiday"].Rows[i].ItemArray[3]);
                dxHoliday[i].day = Convert.ToInt32(ds.Tables["Holiday"].Rows[i].ItemArray[4]);
                dxHoliday[i].dow = Convert.ToInt32(ds.Tables["Holiday"].Rows[i].ItemArray[5]);
            }
            // The cleared tail has year, month, day and dow all set to 0, so a reader can stop at
            // the first all-zero entry.
            for (int i = ds.Tables["Holiday"].Rows.Count; i < 50; i++)
            {
                dxHoliday[i].year = 0;
                dxHoliday[i].month = 0;
                dxHoliday[i].day = 0;
                dxHoliday[i].dow = 0;
            }
            ds.Dispose ();
            da.Dispose ();
            dataCon.Close ();
            dataCon.Dispose ();
            // done
            return true;
        }
        // get events
        public static int dbGetEvents(int varmin_id)
        {

            // VArMin
            OleDbConnection dataCon = new OleDbConnection(connVArMin);
            // Copies the unit's events into the shared global.events array and returns how many it
            // copied. That array must be at least as long as the result set.
            dataCon.Open();
            DataSet ds = new DataSet();
            // build query
            OleDbDataAdapter da = new OleDbDataAdapter ("select * from [Event] where [varmin_id] = " + varmin_id.ToString () +  " order by [op_date] DESC, [op_time] DESC", dataCon);
            // Rows arrive sorted descending by op_date and then op_time, so index 0 holds the
            // entry that sorts highest under that ordering.
            da.Fill(ds, "Event");
            int record = 0;
            // record doubles as the return value: after the loop it equals the row count, or 0
            // when there are no events.
            for (record = 0; record < ds.Tables["Event"].Rows.Count ; record++)
            {
                global.events[record].date = Convert.ToString (ds.Tables["Event"].Rows[record].ItemArray[2]);
                global.events[record].time = Convert.ToString (ds.Tables["Event"].Rows[record].ItemArray[3]);
                global.events[record].opEvent = Convert.ToString (ds.Tables["Event"].Rows[record].ItemArray[4]);
            }
            ds.Dispose ();
            da.Dispose ();
            dataCon.Close ();
            dataCon.Dispose ();
            // report back
            return record;
        }

        // check for event exists
        public static bool dbEventExists(int varmin_id, string date, string time, string op)
        {
            // see whats there
            string query = "select * from [Event] where [varmin_id] = " + varmin_id.ToString() + " and [op_date] = '" + dbEscape(date) + "' and [op_time] = '" + dbEscape(time) + "' and [op_event] = '" + dbEscape(op) + "'";
            // True only when one row matches all four values exactly. The three text values are
            // escaped the same way dbAddEvent escapes them, so an event written there can be found
            // here with the same arguments.
            bool result = false;
            OleDbConnection dataCon = new OleDbConnection(connVArMin);
            dataCon.Open();
            DataSet ds = new DataSet();
            OleDbDataAdapter da = new OleDbDataAdapter(query, dataCon);
            da.Fill(ds, "Event");
            if (ds.Tables["Event"].Rows.Count > 0)
            {
                result = true;
            }
            // done
            ds.Dispose();
            da.Dispose();
            dataCon.Close();
            dataCon.Dispose();
            return result;
        }

        /// <summary>
        /// Inserts a new Version row without looking for an existing one. Calling this when a row
        /// already exists leaves dbGetDatabaseVersion reading whichever row comes first.
        /// </summary>
        public static bool dbAddVersion (int ver)
        {
            string query = "insert into [Version] ([ver_num]) values (" + ver.ToString () + ")";
            OleDbConnection dataCon = new OleDbConnection (connVArMin);
            dataCon.Open ();
            DataSet ds = new DataSet ();
            OleDbDataAdapter da = new OleDbDataAdapter ("select * from [Version]", dataCon);
            // The adapter's select command is never executed; only this insert runs on the open
            // connection. The DataSet above is not filled.
            da.InsertCommand = new OleDbCommand (query, dataCon);
            da.InsertCommand.ExecuteNonQuery ();
            // done
            da.Dispose ();
            dataCon.Close ();
            dataCon.Dispose ();
            // indicate done
            return true;
        }

        /// <summary>
        /// Appends one event row, with date, time and op stored as escaped text literals. It does
        /// not check dbEventExists, so repeating the same arguments adds a duplicate row.
        /// </summary>
        public static bool dbAddEvent (int varmin_id, string date, string time, string op)
        {
            // insert statement
            string query = "insert into [Event] ([varmin_id],[op_date],[op_time],[op_event]) values (";
            // varmin_id is inserted as a bare number. The other three values are each quoted and
            // escaped.
            query += varmin_id.ToString () + ",";
            query += "'" + dbEscape(date) + "',";
            query += "'" + dbEscape(time) + "',";
            query += "'" + dbEscape(op) + "')";
            // insert now
            OleDbConnection dataCon = new OleDbConnection (connVArMin);
            dataCon.Open ();
            DataSet ds = new DataSet ();
            OleDbDataAdapter da = new OleDbDataAdapter ("select * from [Event] where [varmin_id] = " + varmin_id.ToString (), dataCon);
            da.InsertCommand = new OleDbCommand (query, dataCon);
            da.InsertCommand.ExecuteNonQuery ();
            // done
            da.Dispose ();
            dataCon.Close ();
            dataCon.Dispose ();
            // indicate done
            return true;
        }

        /// <summary>
        /// Inserts a new VArMin row from the given values and always returns true. A failed insert
        /// throws rather than returning false. The new row's ID is not returned; dbGetVArMinID can
        /// look it up by unit_id afterwards.
        /// </summary>
        public static Boolean dbAddVArMin(string serial, int unit_id, double version, string rev_code, string location, DateTime service_date, int modbus, int dnp)
        {
            // insert statement
            string query = "insert into [VArMin] ([serial],[unit_id],[version],[rev_code],[location],[service_date],[modbus],[dnp]) values (";
            query += "'" + dbEscape(serial) + "',";
            query += Convert.ToString(unit_id) + ",";
            query += Convert.ToString(version) + ",";
            query += "'" + dbEscape(rev_code) + "',";
            query += "'" + dbEscape(location) + "',";
            // The service date is written as month, day and two-digit year separated by dashes,
            // inside quotes, and the time of day is dropped.
            query += "'" + service_date.ToString("MM-dd-yy") + "',";
            query += Convert.ToString(modbus) + ",";
            query += Convert.ToString(dnp) + ")";
            // insert now
            OleDbConnection dataCon = new OleDbConnection(connVArMin);
            dataCon.Open();
            // Only InsertCommand is executed; the adapter's select text is never run.
            OleDbDataAdapter da = new OleDbDataAdapter("select * from [VArMin] order by [ID]", dataCon);
            da.InsertCommand = new OleDbCommand(query, dataCon);
            da.InsertCommand.ExecuteNonQuery();
            // done
            da.Dispose();
            dataCon.Close();
            dataCon.Dispose();
            // indicate done
            return true;
        }

        /// <summary>
        /// Generic insert. The new row always gets varmin_id first, followed by the columns listed
        /// in updata[0] to updata[fieldCount-1]. With fieldCount 0, only varmin_id is inserted.
        /// </summary>
        public static bool dbAddRecord (string tbl, int fieldCount, int varmin_id)
        {
            // insert statement
            string query = "insert into [" + tbl + "] ([varmin_id]";
            // Worked case: tbl "Rack", fieldCount 2, updata[0] = {fieldA, "True", quote false} and
            // updata[1] = {fieldB, "x", quote true} produce: insert into [Rack]
            // ([varmin_id],[fieldA],[fieldB]) values (7,True,'x').
            for (int i = 0; i < fieldCount; i++)
            {
                query += ",[" + updata[i].field + "]";
            }
            query += ") values (" + varmin_id.ToString ();
            // Values are appended in the same index order as the column list, so each updata
            // entry's field and data stay paired.
            for (int i = 0; i < fieldCount; i++)
            {
                query += ",";
                // Quoted entries pass through dbEscape. Unquoted entries are pasted verbatim and
                // must already be valid SQL literals; an empty unquoted value leaves a bare comma
                // and the insert fails.
                if (updata[i].quote)
                {
                    query += "'" + dbEscape(updata[i].data) + "'";
                }
                else
                {
                    query += updata[i].data;
                }
            }
            query += ")";
            // insert now
            OleDbConnection dataCon = new OleDbConnection (connVArMin);
            dataCon.Open ();
            OleDbDataAdapter da = new OleDbDataAdapter ("select * from [" + tbl + "] where [varmin_id] = " + varmin_id.ToString (), dataCon);
            da.InsertCommand = new OleDbCommand (query, dataCon);
            da.InsertCommand.ExecuteNonQuery ();
            // done
            da.Dispose ();
            dataCon.Close ();
            dataCon.Dispose ();
            // indicate done
            return true;
        }

        /// <summary>
        /// Inserts one Algorithm step. It does not consult dbStepExists, so repeating a (varmin_id,
        /// closed, step) triple adds another row unless a table constraint rejects it.
        /// dbGetAlgorithm then keeps whichever of those rows it reads last.
        /// </summary>
        public static Boolean dbAddStep(int varmin_id, bool closed, int step, int parameter, int condition, double parm_value, int if_true, int if_false)
        {
            // insert statement
            string query = "insert into [Algorithm] ([varmin_id],[closed],[step],[parameter],[condition],[parm_value],[if_true],[if_false]) values (";
            query += varmin_id.ToString () + ",";
            // The booleans become True or False literals, the same form dbStepExists, dbUpdateStep
            // and dbDeleteStep use to match closed.
            query += Convert.ToString (closed) + ",";
            query += step.ToString () + ",";
            query += parameter.ToString () + ",";
            query += condition.ToString () + ",";
            query += Convert.ToString (parm_value) + ",";
            query += if_true.ToString () + ",";
            query += if_false.ToString () + ")";
            // insert now
            OleDbConnection dataCon = new OleDbConnection (connVArMin);
            dataCon.Open ();
            // Only the insert runs; this filtered select is never executed.
            OleDbDataAdapter da = new OleDbDataAdapter ("select * from [Algorithm] where [varmin_id] = " + varmin_id.ToString () + " and [closed] = " + Convert.ToString (closed) + " and [step] = " + step.ToString (), dataCon);
            da.InsertCommand = new OleDbCommand (query, dataCon);
            da.InsertCommand.ExecuteNonQuery ();
            // done
            da.Dispose ();
            dataCon.Close ();
            dataCon.Dispose ();
            // indicate done
            return true;
        }

        /// <summary>
        /// Inserts a holiday row for varmin_id. The new row's ID is not returned; dbHolidayCount
        /// lists the IDs afterwards.
        /// </summary>
        public static Boolean dbAddHoliday(int varmin_id, int year, int month, int day, int dow)
        {
            // insert statement
            string query = "insert into [Holiday] ([varmin_id],[hYear],[hMonth],[hDay],[dow]) values (";
            query += varmin_id.ToString() + ",";
            query += year.ToString() + ",";
            query += month.ToString() + ",";
            query += day.ToString() + ",";
            query += dow.ToString() + ")";
            // insert now
            OleDbConnection dataCon = new OleDbConnection(connVArMin);
            dataCon.Open();
            OleDbDataAdapter da = new OleDbDataAdapter("select * from [Holiday] where [varmin_id] = " + varmin_id.ToString(), dataCon);
            da.InsertCommand = new OleDbCommand(query, dataCon);
            da.InsertCommand.ExecuteNonQuery();
            // done
            da.Dispose();
            dataCon.Close();
            dataCon.Dispose();
            // indicate done
            return true;
        }

        /// <summary>
        /// Generic update. It sets the updata[0] to updata[fieldCount-1] columns on every row of
        /// tbl whose varmin_id matches. fieldCount must be at least 1, since zero leaves an empty
        /// set list and the statement fails.
        /// </summary>
        public static bool dbUpdateRecord (string tbl, int fieldCount, int varmin_id)
        {
            string query = "update [" + tbl + "] set ";
            // Pairs are joined with commas only between entries. For example, two entries give:
            // set [fieldA] = 1,[fieldB] = 'x'.
            for (int i = 0; i < fieldCount; i++)
            {
                if (i > 0)
                {
                    query += ",";
                }
                query += "[" + updata[i].field + "] = ";
                if (updata[i].quote)
                {
                    query += "'" + dbEscape(updata[i].data) + "'";
                }
                else
                {
                    query += updata[i].data;
                }
            }
            // All rows with this varmin_id are updated, and a zero-row update still returns true.
            // An absent record is not created here; dbAddRecord creates it.
            query += " where [varmin_id] = " + varmin_id.ToString ();
            // execute now
            OleDbConnection dataCon = new OleDbConnection (connVArMin);
            dataCon.Open ();
            OleDbDataAdapter da = new OleDbDataAdapter ();
            da.UpdateCommand = new OleDbCommand (query, dataCon);
            da.UpdateCommand.ExecuteNonQuery ();
            // done
            da.Dispose ();
            dataCon.Close ();
            dataCon.Dispose ();
            // report done
            return true;
        }

        /// <summary>
        /// Renames a unit by finding the first VArMin row with old_id and changing that row's
        /// unit_id to new_id. If several rows share old_id, the rest keep it. It returns true even
        /// when nothing matched.
        /// </summary>
        public static bool dbUpdateUnitID (int old_id, int new_id)
        {
            OleDbConnection dataCon = new OleDbConnection (connVArMin);
            dataCon.Open ();
            // locate varmin
            DataSet ds = new DataSet ();
            OleDbDataAdapter da = new OleDbDataAdapter ("select * from [VArMin] where [unit_id] = " + old_id.ToString (), dataCon);
            da.Fill (ds, "VArMin");
            // The row is updated by its ID rather than by unit_id, so exactly one row changes. The
            // select and the update share the same open connection.
            if (ds.Tables["VArMin"].Rows.Count > 0)
            {
                // extract varmin_id
                int varmin_id = Convert.ToInt32 (ds.Tables["VArMin"].Rows[0].ItemArray[0]);
                // build update statement
                string query = "update [VArMin] set [unit_id] = " + new_id.ToString () + " where [ID] = " + varmin_id.ToString ();
                // prepare update
                OleDbDataAdapter daU = new OleDbDataAdapter ();
                // No check is made that new_id is unused, so two rows can end up with the same
                // unit_id. Lookups by unit_id then take whichever row comes first.
                daU.UpdateCommand = new OleDbCommand (query, dataCon);
                daU.UpdateCommand.ExecuteNonQuery ();
                // finish update
                daU.Dispose ();
            }
            // finished
            ds.Dispose ();
            da.Dispose ();
            dataCon.Close ();
            dataCon.Dispose ();
            // done
            return true;
        }

        /// <summary>
        /// Rewrites ver_num on the first Version row. On an empty table it does nothing and still
        /// returns true, so a database without a Version row needs dbAddVersion instead.
        /// </summary>
        public static bool dbUpdateVersion (int ver)
        {
            OleDbConnection dataCon = new OleDbConnection (connVArMin);
            dataCon.Open ();
            // locate version record
            DataSet ds = new DataSet ();
            OleDbDataAdapter da = new OleDbDataAdapter ("select * from [Version]", dataCon);
            da.Fill (ds, "Version");
            // Column 0 of the first row is taken as the ID, and the update targets only that row.
            if (ds.Tables["Version"].Rows.Count > 0)
            {
                // extract record id
                int ID = Convert.ToInt32 (ds.Tables["Version"].Rows[0].ItemArray[0]);
                // build update statement
                string query = "update [Version] set [ver_num] = " + ver.ToString () + " where [ID] = " + ID.ToString ();
                // prepare update
                OleDbDataAdapter daU = new OleDbDataAdapter ();
                daU.UpdateCommand = new OleDbCommand (query, dataCon);
                daU.UpdateCommand.ExecuteNonQuery ();
                // finish update
                daU.Dispose ();
            }
            // finished
            ds.Dispose ();
            da.Dispose ();
            dataCon.Close ();
            dataCon.Dispose ();

            // done
            return true;
        }

        /// <summary>
        /// Overwrites every stored VArMin field except unit_id on the rows matching unit_id.
        /// Because unit_id is the match key, it cannot be changed here; dbUpdateUnitID does that.
        /// </summary>
        public static bool dbUpdateVArMin(string serial, int unit_id, double version, string rev_code, string location, DateTime service_date, int modbus, int dnp)
        {
            string query = "update [VArMin] set ";
            query += "[serial] = '" + dbEscape(serial) + "'";
            query += ",[version] = " + Convert.ToString(version);
            query += ",[rev_code] = '" + dbEscape(rev_code) + "'";
            query += ",[location] = '" + dbEscape(location) + "'";
            query += ",[service_date] = '" + service_date.ToString("MM-dd-yy") + "'";
            query += ",[modbus] = " + Convert.ToString(modbus);
            query += ",[dnp] = " + Convert.ToString(dnp);
            // A unit_id with no row updates nothing, and the method still returns true.
            query += " where [unit_id] = " + unit_id.ToString();
            // execute now
            OleDbConnection dataCon = new OleDbConnection(connVArMin);
            dataCon.Open();
            OleDbDataAdapter da = new OleDbDataAdapter();
            da.UpdateCommand = new OleDbCommand(query, dataCon);
            da.UpdateCommand.ExecuteNonQuery();
            // done
            da.Dispose();
            dataCon.Close();
            dataCon.Dispose();
            // report done
            return true;
        }

        /// <summary>
        /// Rewrites parameter, condition, parm_value, if_true and if_false on the step identified
        /// by (varmin_id, closed, step). The identifying triple itself is never changed. A missing
        /// step is not created; dbAddStep does that.
        /// </summary>
        public static Boolean dbUpdateStep(int varmin_id, bool closed, int step, int parameter, int condition, double parm_value, int if_true, int if_false)
        {
            string query = "update [Algorithm] set ";
            query += "[parameter] = " + parameter.ToString();
            query += ",[condition] = " + condition.ToString();
            // parm_value is already a double, so this text is the same as calling Convert.ToString
            // on it, as dbAddStep does.
            query += ",[parm_value] = " + Convert.ToDouble (parm_value).ToString();
            query += ",[if_true] = " + if_true.ToString();
            query += ",[if_false] = " + if_false.ToString();
            query += " where [varmin_id] = " + varmin_id.ToString() + " and [closed] = " + Convert.ToString(closed) + " and [step] = " + step.ToString();
            // execute now
            OleDbConnection dataCon = new OleDbConnection (connVArMin);
            dataCon.Open ();
            OleDbDataAdapter da = new OleDbDataAdapter ();
            da.UpdateCommand = new OleDbCommand (query, dataCon);
            da.UpdateCommand.ExecuteNonQuery ();
            // done
            da.Dispose ();
            dataCon.Close ();
            dataCon.Dispose ();
            // report done
            return true;
        }

        /// <summary>
        /// Rewrites year, month, day and dow on one holiday row, identified only by the ID that
        /// dbHolidayCount reports.
        /// </summary>
        public static Boolean dbUpdateHoliday(int varmin_id, int year, int month, int day, int dow, int id)
        {
            string query = "update [Holiday] set ";
            query += "[hYear] = " + year.ToString();
            query += ",[hMonth] = " + month.ToString();
            query += ",[hDay] = " + day.ToString();
            query += ",[dow] = " + dow.ToString();
            // Matching on ID alone means exactly one row changes, or none when the ID no longer
            // exists.
            query += " where [ID] = " + id.ToString();
            // execute now
            OleDbConnection dataCon = new OleDbConnection(connVArMin);
            dataCon.Open();
            OleDbDataAdapter da = new OleDbDataAdapter();
            da.UpdateCommand = new OleDbCommand(query, dataCon);
            da.UpdateCommand.ExecuteNonQuery();
            // done
            da.Dispose();
            dataCon.Close();
            dataCon.Dispose();
            // report done
            return true;
        }

        /// <summary>
        /// Deletes every row of tbl that belongs to a unit. Only the named table is touched, so
        /// clearing a unit's settings means calling this once per table.
        /// </summary>
        public static bool dbDeleteRecord (string tbl, int varmin_id)
        {
            string query = "delete from [" + tbl + "] where [";
            // The comparison is an exact, case-sensitive C# string match. For "VArMin" the key is
            // the ID column, while every other name, including "varmin", is matched on varmin_id.
            if (tbl != "VArMin")
            {
                query += "varmin_id] = " + varmin_id.ToString ();
            }
            else
            {
                query += "ID] = " + varmin_id.ToString ();
            }
            // execute now
            OleDbConnection dataCon = new OleDbConnection (connVArMin);
            dataCon.Open ();
            OleDbDataAdapter da = new OleDbDataAdapter ();
            da.DeleteCommand = new OleDbCommand (query, dataCon);
            da.DeleteCommand.ExecuteNonQuery ();
            // done
            da.Dispose ();
            dataCon.Close ();
            dataCon.Dispose ();
            // report done
            return true;
        }

        /// <summary>
        /// Removes the step rows matching (varmin_id, closed, step), using the same True/False form
        /// used when the step was inserted.
        /// </summary>
        public static Boolean dbDeleteStep (int varmin_id, bool closed, int step)
        {
            string query = "delete from [Algorithm] where [varmin_id] = " + varmin_id.ToString () + " and [closed] = " + Convert.ToString (closed) + " and [step] = " + step.ToString ();
            // execute now
            OleDbConnection dataCon = new OleDbConnection (connVArMin);
            dataCon.Open ();
            OleDbDataAdapter da = new OleDbDataAdapter ();
            da.DeleteCommand = new OleDbCommand (query, dataCon);
            da.DeleteCommand.ExecuteNonQuery ();
            // done
            da.Dispose ();
            dataCon.Close ();
            dataCon.Dispose ();
            // report done
            return true;
        }

        /// <summary>
        /// Removes one holiday row by ID. The IDs of the remaining holidays are unaffected.
        /// </summary>
        public static Boolean dbDeleteHoliday(int id)
        {
            string query = "delete from [Holiday] where [ID] = " + id.ToString();
            // execute now
            OleDbConnection dataCon = new OleDbConnection(connVArMin);
            dataCon.Open();
            OleDbDataAdapter da = new OleDbDataAdapter();
            da.DeleteCommand = new OleDbCommand(query, dataCon);
            da.DeleteCommand.ExecuteNonQuery();
            // done
            da.Dispose();
            dataCon.Close();
            dataCon.Dispose();
            // report done
            return true;
        }

        /// <summary>
        /// Lists the unit's trend dates from the trend database that fall between start and end,
        /// oldest first. It returns the count, and dateList must have room for every row.
        /// </summary>
        public static int dbGetTrendDates (int varmin_id, DateTime start, DateTime end, ref DateTime[] dateList)
        {
            int result = 0;
            // open trend database
            OleDbConnection dataCon = new OleDbConnection (connVArTrend);
            dataCon.Open ();
            DataSet ds = new DataSet ();
            // get selection
            OleDbDataAdapter da = new OleDbDataAdapter ("select * from [Dates] where [varmin_id] = " + varmin_id.ToString () + " and [date_time] between #" + start.ToString ("yyyy-MM-dd") + "# and #" + end.ToString ("yyyy-MM-dd") + "# order by date_time", dataCon);
            // extract data
            da.Fill (ds, "Dates");
            // Both bounds are written as date-only literals, meaning midnight of their days, and
            // BETWEEN includes both. A stored value with a time of day later than midnight on the
            // end date falls outside the range.
            result = ds.Tables["Dates"].Rows.Count;
            for (int i = 0; i < result; i++)
            {
                // Column 2 of Dates is read as the date. dbAddTrendDate writes date_time as a date
                // with no time part.
                dateList[i] = Convert.ToDateTime (ds.Tables["Dates"].Rows[i].ItemArray[2]);
            }
            ds.Dispose ();
            da.Dispose ();
            dataCon.Close ();
            dataCon.Dispose ();
            return result;
        }

        /// <summary>
        /// Same range query as the overload above, but it also returns each row's ID in dateID.
        /// Ties on date_time are broken by id, so equal dates come out in a stable order.
        /// </summary>
        public static int dbGetTrendDates (int varmin_id, DateTime start, DateTime end, ref DateTime[] dateList, ref int[] dateID)
        {
            int result = 0;
            // open trend database
            OleDbConnection dataCon = new OleDbConnection (connVArTrend);
            dataCon.Open ();
            DataSet ds = new DataSet ();
            // get selection
            OleDbDataAdapter da = new OleDbDataAdapter ("select * from [Dates] where [varmin_id] = " + varmin_id.ToString () + " and [date_time] between #" + start.ToString ("yyyy-MM-dd") + "# and #" + end.ToString ("yyyy-MM-dd") + "# order by date_time, id", dataCon);
            // extract data
            da.Fill (ds, "Dates");
            // dateList and dateID must both hold at least the returned count. The two arrays stay
            // index-aligned.
            result = ds.Tables["Dates"].Rows.Count;
            for (int i = 0; i < result; i++)
            {
                DateTime dat = Convert.ToDateTime (ds.Tables["Dates"].Rows[i].ItemArray[2]);
                // Column 0 is the date's ID, the same value dbAddTrendDate returns and the one the
                // Trend methods expect as date_id.
                int id = Convert.ToInt32(ds.Tables["Dates"].Rows[i].ItemArray[0]);
                dateList[i] = dat;
                dateID[i] = id;
            }
            ds.Dispose ();
            da.Dispose ();
            dataCon.Close ();
            dataCon.Dispose ();
            return result;
        }

        /// <summary>
        /// Adds a Dates row for the unit and date, then reads it back to return its ID. If the
        /// read-back finds nothing, it returns 0.
        /// </summary>
        public static int dbAddTrendDate (int varmin_id, DateTime date)
        {
            // insert statement
            string query = "insert into [Dates] ([varmin_id],[date_time]) values (";
            query += Convert.ToString (varmin_id) + ",";
            // The insert writes the date as quoted month-day-two-digit-year text, while the
            // read-back below matches it with a #yyyy-MM-dd# literal. Both sides drop the time of
            // day.
            query += "'" + date.ToString ("MM-dd-yy") + "')";
            OleDbConnection dataCon = new OleDbConnection (connVArTrend);
            dataCon.Open ();
            OleDbDataAdapter da = new OleDbDataAdapter ("select * from [Dates] order by [ID]", dataCon);
            da.InsertCommand = new OleDbCommand (query, dataCon);
            da.InsertCommand.ExecuteNonQuery ();
            // now get it back
            OleDbDataAdapter qda = new OleDbDataAdapter ("select * from [Dates] where [varmin_id] = " + varmin_id.ToString () + " and [date_time] = #" + date.ToString ("yyyy-MM-dd") + "#", dataCon);
            DataSet qds = new DataSet ();
            // No duplicate check is made before the insert. If the date already existed, several
            // rows match here.
            qda.Fill (qds, "Dates");
            int database = qds.Tables["Dates"].Rows.Count;
            // When rows match, the ID (column 0) of the last row returned is used; with
            // duplicates, that is the last in the provider's order. When none match, the count of
            // 0 is returned as-is.
            if (database > 0)
            {
                // extract the location
                database = Convert.ToInt32 (qds.Tables["Dates"].Rows[database - 1].ItemArray[0]);
            }
            // done
            qds.Dispose ();
            da.Dispose ();
            qda.Dispose ();
            dataCon.Close ();
            dataCon.Dispose ();
            // indicate done
            return database;
        }

        /// <summary>
        /// Returns the ID of the first Dates row for this unit and date, or 0 when none exists. It
        /// is the lookup counterpart of dbAddTrendDate.
        /// </summary>
        public static int dbGetTrendDateID(int varmin_id, DateTime date)
        {
            // open trend database
            OleDbConnection dataCon = new OleDbConnection (connVArTrend);
            dataCon.Open ();
            DataSet ds = new DataSet ();
            OleDbDataAdapter da = new OleDbDataAdapter ("select * from [Dates] where [varmin_id] = " + varmin_id.ToString () + " and [date_time] = #" + date.ToString ("yyyy-MM-dd") + "#", dataCon);
            da.Fill (ds, "Dates");
            // The row count doubles as the not-found result: 0 rows returns 0, otherwise the
            // variable is overwritten with the ID.
            int database = ds.Tables["Dates"].Rows.Count;
            if (database > 0)
            {
                // extract the location
                database = Convert.ToInt32 (ds.Tables["Dates"].Rows[0].ItemArray[0]);
            }
            da.Dispose ();
            dataCon.Close ();
            dataCon.Dispose ();
            return database;
        }

        /// <summary>
        /// Deletes every Trend row with this date_id, whatever its varmin_id. The Dates row itself
        /// is kept.
        /// </summary>
        public static Boolean dbDeleteTrendRecords(int date_id)
        {
            string query = "delete from [Trend] where [date_id] = " + date_id.ToString();
            // execute now
            OleDbConnection dataCon = new OleDbConnection(connVArTrend);
            dataCon.Open();
            OleDbDataAdapter da = new OleDbDataAdapter();
            da.DeleteCommand = new OleDbCommand(query, dataCon);
            da.DeleteCommand.ExecuteNonQuery();
            // done
            da.Dispose();
            dataCon.Close();
            dataCon.Dispose();
            // report done
            return true;
        }

        /// <summary>
        /// Loads the unit's samples for one date into communicate.trend in time_id order and
        /// derives the electrical values for each one. It returns the sample count, and
        /// communicate.trend must hold at least that many entries.
        /// </summary>
        public static int dbGetTrendRecords(int varmin_id, int date_id, double primary)
        {
            int result = 0;
            // open trend database
            OleDbConnection dataCon = new OleDbConnection(connVArTrend);
            dataCon.Open();
            DataSet ds = new DataSet();
            // Samples arrive sorted by time_id, so trend[i] is the i-th stored sample of the day,
            // matching the record index dbAddTrendRecord writes as time_id.
            OleDbDataAdapter da = new OleDbDataAdapter("select * from [Trend] where [varmin_id] = " + varmin_id.ToString() + " and [date_id] = " + date_id.ToString() + " order by time_id", dataCon);
            da.Fill(ds, "Trend");
            // extract data
            result = ds.Tables["Trend"].Rows.Count;
            for (int i = 0; i < result; i++)
            {
                // Columns 4 to 11 are read by position, and a null in any of them throws out of
                // the method.
                communicate.trend[i].kV = Convert.ToDouble(ds.Tables["Trend"].Rows[i].ItemArray[4]);
                communicate.trend[i].kW = Convert.ToDouble(ds.Tables["Trend"].Rows[i].ItemArray[5]);
                communicate.trend[i].kVAr = Convert.ToDouble(ds.Tables["Trend"].Rows[i].ItemArray[6]);
                communicate.trend[i].temp = Convert.ToInt32(ds.Tables["Trend"].Rows[i].ItemArray[7]);
                communicate.trend[i].status = Convert.ToBoolean(ds.Tables["Trend"].Rows[i].ItemArray[8]);
                communicate.trend[i].manual = Convert.ToBoolean(ds.Tables["Trend"].Rows[i].ItemArray[9]);
                communicate.trend[i].remote = Convert.ToBoolean(ds.Tables["Trend"].Rows[i].ItemArray[10]);
                communicate.trend[i].lockout = Convert.ToBoolean(ds.Tables["Trend"].Rows[i].ItemArray[11]);
                // compute voltage
                if (primary != 0.0)
                {
                    // The voltage scales kV by 120000 / primary. For example, kV 7.2 with primary
                    // 7200 gives 120.0. A primary of 0 gives 0.0 instead of dividing.
                    communicate.trend[i].voltage = communicate.trend[i].kV * 120000.0 / primary;
                }
                else
                {
                    communicate.trend[i].voltage = 0.0;
                }
                // compute kVA
                communicate.trend[i].kVA = Math.Sqrt((communicate.trend[i].kW * communicate.trend[i].kW) + (communicate.trend[i].kVAr * communicate.trend[i].kVAr));
                // kVA is the magnitude of kW and kVAr: 300 and 400 give 500. Current is then kVA /
                // kV, so 500 / 7.2 is about 69.4, and it is 0.0 when kV is 0.
                if (communicate.trend[i].kV != 0.0)
                {
                    communicate.trend[i].current = communicate.trend[i].kVA / communicate.trend[i].kV;
                }
                else
                {
                    communicate.trend[i].current = 0.0;
                }
                // The power factor defaults to 1.0 (100 percent) when kVA is 0. Otherwise it is kW
                // / kVA, so 300 / 500 gives 60. A negative kW gives a negative percentage.
                double powerFactor = 1.0;
                if (communicate.trend[i].kVA != 0.0)
                {
                    powerFactor = (communicate.trend[i].kW / communicate.trend[i].kVA);
                }
                // convert to percent
                communicate.trend[i].pf0 = powerFactor * 100.0;
                // Lead is set when kVAr and kW have opposite signs, for example kW 300 with kVAr
                // -400. A zero on either side gives false.
                if ((communicate.trend[i].kVAr * communicate.trend[i].kW) < 0.0)
                {
                    communicate.trend[i].lead = true;
                }
                else
                {
                    communicate.trend[i].lead = false;
                }
            }
            // The zero-primary error is logged once per call, after the loop, even when no samples
            // were read.
            if (primary == 0.0)
            {
                log.Error ("dbGetTrendRecords() primary set to {" + primary.ToString() + "}");
            }
            da.Dispose();
            dataCon.Close();
            dataCon.Dispose();
            return result;
        }

        /// <summary>
        /// Counts the Trend rows for this unit and date without copying them anywhere.
        /// </summary>
        public static int dbGetTrendRecordCount (int varmin_id, int date_id)
        {
            int result = 0;
            // open trend database
            OleDbConnection dataCon = new OleDbConnection (connVArTrend);
            dataCon.Open ();
            DataSet ds = new DataSet ();
            OleDbDataAdapter da = new OleDbDataAdapter ("select * from [Trend] where [varmin_id] = " + varmin_id.ToString () + " and [date_id] = " + date_id.ToString () + " order by time_id", dataCon);
            da.Fill (ds, "Trend");
            // extract data
            result = ds.Tables["Trend"].Rows.Count;
            da.Dispose ();
            dataCon.Close ();
            dataCon.Dispose ();
            return result;
        }
        /// <summary>
        /// Writes exactly 96 Trend rows for one unit and date, taken from communicate.trend[0] to
        /// communicate.trend[95], which must therefore hold at least 96 entries. Existing rows for
        /// the date are not removed, so calling this twice stores 192; dbDeleteTrendRecords clears
        /// a date first.
        /// </summary>
        public static Boolean dbAddTrendRecord(int varmin_id, int date_id)
        {
            // insert statement
            string query1 = "insert into [Trend] ([varmin_id],[date_id],[time_id],[kV],[kW],[kVAr],[temp],[closed],[manual],[remote],[lockout]) values (";
            query1 += Convert.ToString(varmin_id) + ",";
            query1 += Convert.ToString(date_id) + ",";
            log.Info("dbAddTrendRecord() insert into [Trend]");
            log.Info("[varmin_id],[date_id],[time_id],[kV],[kW],[kVAr],[temp],[closed],[manual],[remote],[lockout],Affected");
            OleDbConnection dataCon = new OleDbConnection(connVArTrend);
            dataCon.Open();
            OleDbDataAdapter da = new OleDbDataAdapter("select * from [Trend] order by [ID]", dataCon);
            // Each row gets time_id equal to its loop index 0 to 95, which is the order
            // dbGetTrendRecords later sorts by. All 96 inserts share one open connection, and a
            // failure part-way leaves the earlier rows stored.
            for (int record = 0; record < 96; record++)
            {
                /// <summary>
                /// query1 already ends with varmin_id and date_id followed by a comma, so this
                /// fragment supplies the remaining nine values and the closing parenthesis.
                /// </summary>
                string query2 = "" + Convert.ToString(record) + ",";
                /// <summary>
                /// kV keeps three decimals and kW and kVAr one each. For example, kV 7.2 is written
                /// as 7.200 and kW 123.46 as 123.5.
                /// </summary>
                query2 += communicate.trend[record].kV.ToString("0.000") + ",";
                query2 += communicate.trend[record].kW.ToString("0.0") + ",";
                query2 += communicate.trend[record].kVAr.ToString("0.0") + ",";
                query2 += Convert.ToString(communicate.trend[record].temp) + ",";
                /// <summary>
                /// The status flag is stored in the closed column, and the flags are written as
                /// True/False literals.
                /// </summary>
                query2 += Convert.ToString(communicate.trend[record].status) + ",";
                query2 += Convert.ToString(communicate.trend[record].manual) + ",";
                query2 += Convert.ToString(communicate.trend[record].remote) + ",";
                query2 += Convert.ToString(communicate.trend[record].lockout) + ")";
                // build complete insert
                string query = query1 + query2;
                da.InsertCommand = new OleDbCommand(query, dataCon);
                da.InsertCommand.ExecuteNonQuery();
            }
            da.Dispose();
            dataCon.Close();
            dataCon.Dispose();
            return true;
        }

        /// <summary>
        /// Asks the provider's schema for a table with the given name, in the trend database when
        /// trend is true and in the configuration database otherwise. It returns false only when
        /// the schema lists no such table.
        /// </summary>
        public static bool dbVArMinTableExist(bool trend, string tbl)
        {
            bool result = true;
            // check VArMin
            string[] restrictions = new string[3];
            // Schema restriction index 2 is the table name. Catalog (0) and schema (1) stay null,
            // so they do not filter.
            restrictions[2] = tbl;
            OleDbConnection dataCon;
            if (trend == true)
            {
                dataCon = new OleDbConnection(connVArTrend);
            }
            else
            {
                dataCon = new OleDbConnection(connVArMin);
            }
            dataCon.Open();
            // The Tables collection can include views and system tables, so any object listed
            // under this name counts as existing.
            DataTable userTables = dataCon.GetSchema("Tables", restrictions);
            if (userTables.Rows.Count == 0)
            {
                result = false;
            }
            userTables.Dispose();
            dataCon.Close();
            dataCon.Dispose();
            // done
            return result;
        }

        /// <summary>
        /// Checks for a column by reading the column list of a one-row select. A missing table
        /// returns false before any select is attempted.
        /// </summary>
        public static bool dbVArMinFieldExist(bool trend, string tbl, string fld)
        {
            bool result = true;
            // check VArMin
            if (dbVArMinTableExist(trend, tbl) == false)
            {
                return false;
            }
            OleDbConnection dataCon;
            if (trend == true)
            {
                dataCon = new OleDbConnection(connVArTrend);
            }
            else
            {
                dataCon = new OleDbConnection(connVArMin);
            }
            dataCon.Open();
            // tbl is bracketed but not escaped. It has already passed the schema check, so a name
            // that reaches this point is a listed table.
            OleDbDataAdapter da = new OleDbDataAdapter("select top 1 * from [" + tbl + "]", dataCon);
            DataTable dt = new DataTable();
            // If the select fails, dt has no columns, and the lookup below then reports the field
            // as missing.
            try
            {
                da.Fill(dt);
            }
            catch
            { }
            // A select on an empty table still returns its columns, so the answer does not depend
            // on whether the table has rows.
            if (dt.Columns.IndexOf(fld) == -1)
            {
                result = false;
            }
            dt.Dispose();
            dataCon.Close();
            dataCon.Dispose();
            // done
            return result;
        }
    }
}
