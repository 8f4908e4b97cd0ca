/*
 * Relinks rows in two Access databases that point at VArMin records by unit number, so that they
 * point at the VArMin record ID instead. zDatabase sets the database paths and connection strings.
 * zCheckStatus then loads the VArMin ID/unit_id pairs and the Rack varmin_id values into static
 * arrays and classifies the Rack values. Only when the result is 0 does zDatabase have zRunV_Table
 * rewrite each listed table, translating values through varmin_id. All state is static and shared,
 * so the other methods depend on zDatabase having set the connection strings first.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;

namespace VAr_Min_Companion_Software
{
    class dbCheck
    {
        static private string dbVArMin = "";
        static private string dbTrend = "";
        /// <summary>
        /// Set only by zDatabase, so every method that opens a connection needs zDatabase to have
        /// run first; until then these are empty.
        /// </summary>
        static private string conn_vm = "";
        static private string conn_vt = "";
        static private int vmCount = 0;
        static private int unitCount = 0;
        static private int badCount = 0;
        /// <summary>
        /// Set when a table fails after it was read; zDatabase then returns -1 until the tables
        /// are relinked again.
        /// </summary>
        static private bool tableFailed = false;
        /// <summary>
        /// vmID and vmUnit are parallel, with index i holding the ID and unit_id of the i-th VArMin
        /// row in ID order. unitID holds Rack varmin_id values, and badID holds distinct unmatched
        /// unit numbers for the current table. Only the entries below the matching count are read.
        /// </summary>
        static private int[] vmID = new int[1000];
        static private int[] vmUnit = new int[1000];
        static private int[] unitID = new int[1000];
        static private int[] badID = new int[1000];

        /// <summary>
        /// Returns the status from zCheckStatus, or -1 when a table failed part-way; tables are
        /// rewritten only when the status is 0.
        /// </summary>
        static public int zDatabase(String startPath)
        {
            dbVArMin = startPath + "\\varmin.accdb";
            dbTrend = startPath + "\\vartrend.accdb";

            conn_vm = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + dbVArMin;
            conn_vt = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + dbTrend;

            int rv = zCheckStatus();
            if (rv == 0)
            {
                // Cleared here so that a failure from an earlier relink does not make a later one
                // report -1.
                tableFailed = false;
                zRunV_Table("Electrical", conn_vm);
                zRunV_Table("Timing", conn_vm);
                zRunV_Table("Rack", conn_vm);
                zRunV_Table("Wizard", conn_vm);
                zRunV_Table("Algorithm", conn_vm);
                zRunV_Table("Holiday", conn_vm);
                zRunV_Table("Event", conn_vm);
                zRunV_Table("SCADA", conn_vm);
                zRunV_Table("Deadband", conn_vm);
                zRunV_Table("AI_Map", conn_vm);
                zRunV_Table("BI_Map", conn_vm);
                // Dates and Trend live in the trend database, but they are translated with the
                // VArMin pairs loaded from the VArMin database.
                zRunV_Table("Dates", conn_vt);
                zRunV_Table("Trend", conn_vt);
            }
            return(tableFailed ? -1 : rv);
        }

        /// <summary>
        /// Returns 1 when every Rack varmin_id already equals some VArMin ID, which includes an
        /// empty Rack table. Returns 0 when some do not, but every one equals a VArMin unit_id, and
        /// -1 otherwise. Example: VArMin rows (ID 5, unit 2) and (ID 7, unit 3) with Rack values 2
        /// and 3; 2 is not an ID, but both are unit_ids, so the result is 0.
        /// </summary>
        static public int zCheckStatus()
        {
            var bad = false;

            zGetVArMins();
            zGetUnits();
            for (int i=0;i<unitCount;i++)
            {
                bad = true;
                for (int j=0;j<vmCount;j++)
                {
                    if (unitID[i] == vmID[j])
                    {
                        bad = false;
                        break;
                    }
                }
                // The first Rack value with no match ends the scan with bad still true.
                if (bad) break;
            }
            if (!bad) return (1);

            for (int i = 0; i < unitCount; i++)
            {
                bad = true;
                for (int j = 0; j < vmCount; j++)
                {
                    if (unitID[i] == vmUnit[j])
                    {
                        bad = false;
                        break;
                    }
                }
                if (bad) break;
            }
            if (bad) return (-1);

            return (0);
        }

        /// <summary>
        /// Sets vmCount and fills vmID and vmUnit in ID order; entries past vmCount keep values
        /// from earlier loads and are never read.
        /// </summary>
        static public void zGetVArMins()
        {
            OleDbConnection cnn = new OleDbConnection(conn_vm);
            cnn.Open();
            DataSet dataset = new DataSet();

            string strSQL = "select [ID],[unit_id] from [VArMin] order by [ID]";
            OleDbDataAdapter myCommand = new OleDbDataAdapter(strSQL, cnn);

            myCommand.Fill(dataset, "VArMin");
            vmCount = dataset.Tables["VArMin"].Rows.Count;

            for (int i = 0; i < vmCount; i++)
            {
                vmID[i] = Convert.ToInt32(dataset.Tables["VArMin"].Rows[i].ItemArray[0]);
                vmUnit[i] = Convert.ToInt32(dataset.Tables["VArMin"].Rows[i].ItemArray[1]);
            }

            dataset.Dispose();
            myCommand.Dispose();
            cnn.Close();
            cnn.Dispose();
        }

        static public void zGetUnits()
        {
            OleDbConnection cnn = new OleDbConnection(conn_vm);
            cnn.Open();
            DataSet dataset = new DataSet();

            string strSQL = "select [varmin_id] from [Rack] order by [ID]";
            OleDbDataAdapter myCommand = new OleDbDataAdapter(strSQL, cnn);

            myCommand.Fill(dataset, "Rack");
            unitCount = dataset.Tables["Rack"].Rows.Count;

            for (int i = 0; i < unitCount; i++)
            {
                unitID[i] = Convert.ToInt32(dataset.Tables["Rack"].Rows[i].ItemArray[0]);
            }

            dataset.Dispose();
            myCommand.Dispose();
            cnn.Close();
            cnn.Dispose();
        }

        /// <summary>
        /// The table must have ID and varmin_id columns. If Fill throws, for example because the
        /// table is absent, nothing is changed and tableFailed is left alone. A throw after Fill
        /// sets it, and any updates that already ran stay applied.
        /// </summary>
        static public void zRunV_Table(String tbl, String dbConn)
        {
            int cnt = 0;
            bool filled = false;

            OleDbConnection cnn = new OleDbConnection(dbConn);
            cnn.Open();
            DataSet dataset = new DataSet();

            string strSQL = "select [ID],[varmin_id] from [" + tbl + "] order by [ID]";
            OleDbDataAdapter myCommand = new OleDbDataAdapter(strSQL, cnn);

            try
            {
                myCommand.Fill(dataset, tbl);
                filled = true;
                cnt = dataset.Tables[tbl].Rows.Count;
                // Reset for each table, so badID collects only the unmatched unit numbers of this
                // table.
                badCount = 0;
                for (int i = 0; i < cnt; i++)
                {
                    int id = Convert.ToInt32(dataset.Tables[tbl].Rows[i].ItemArray[0]);
                    int unit = varmin_id(Convert.ToInt32(dataset.Tables[tbl].Rows[i].ItemArray[1]));
                    if (unit > 0)
                    {
                        string updCom = "update [" + tbl + "] set [varmin_id] = " + Convert.ToString(unit) +
                            " where [ID]=" + Convert.ToString(id);
                        myCommand.UpdateCommand = new OleDbCommand(updCom, cnn);
                        myCommand.UpdateCommand.ExecuteNonQuery();
                    }
                }
                // Deletes run after all updates and remove every row that carried an unmatched
                // unit number, with one statement per row.
                for (int i = 0; i < cnt; i++)
                {
                    // Values come from the in-memory snapshot, so rows updated above are still
                    // judged by their old unit number here.
                    if (varmin_id(Convert.ToInt32(dataset.Tables[tbl].Rows[i].ItemArray[1])) > 0) continue;
                    string delCom = "delete from [" + tbl + "] where [ID] = ?";
                    myCommand.DeleteCommand = new OleDbCommand(delCom, cnn);
                    myCommand.DeleteCommand.Parameters.AddWithValue("@ID", Convert.ToInt32(dataset.Tables[tbl].Rows[i].ItemArray[0]));
                    myCommand.DeleteCommand.ExecuteNonQuery();
                }
            }
            catch
            {
                /* Table does not exist... A failure after it was read is reported by zDatabase. */
                if (filled) tableFailed = true;
            }

            dataset.Dispose();
            myCommand.Dispose();
            cnn.Close();
            cnn.Dispose();
        }

        /// <summary>
        /// Returns the ID of the first VArMin row whose unit_id equals unit_id, or 0 when none
        /// does, recording each unmatched number once in badID. Callers treat 0 or below as
        /// unmatched. With a row (ID 7, unit 3), 3 gives 7 and 9 gives 0.
        /// </summary>
        static public int varmin_id(int unit_id)
        {
            for (int j = 0; j < vmCount; j++)
            {
                if (vmUnit[j] == unit_id) return (vmID[j]);
            }
            for (int j = 0; j < badCount; j++)
            {
                if (badID[j] == unit_id) return (0);
            }
            badID[badCount++] = unit_id;
            return (0);
        }

    }
}
