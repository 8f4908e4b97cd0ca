/*
 * Checks whether the Rack table's [varmin_id] values in varmin.accdb hold VArMin row IDs or VArMin
 * unit numbers. When they hold unit numbers, it rewrites the [varmin_id] column of a fixed list of
 * tables in varmin.accdb and vartrend.accdb from unit numbers to IDs. zDatabase sets the shared
 * connection strings and calls zCheckStatus, which loads the VArMin and Rack columns into static
 * arrays. Only when that check reports unit numbers does zRunV_Table run for each table, mapping
 * values through varmin_id, which reads those same arrays. All state is static and shared between
 * calls.
 */
using System;
using System.Data;
using System.Data.OleDb;

namespace VAr_Min_Companion_Software
{
    class dbCheck
    {
        /// <summary>
        /// Database paths and ACE OLEDB connection strings, built by zDatabase from its startPath;
        /// the other methods read conn_vm, so zDatabase has to run first.
        /// </summary>
        private static string dbVArMin = "";
        private static string dbTrend = "";
        private static string conn_vm = "";
        private static string conn_vt = "";

        /// <summary>
        /// Each count marks how many leading entries of its array are valid: vmCount for
        /// vmID/vmUnit, unitCount for unitID, badCount for badID.
        /// </summary>
        private static int vmCount = 0;
        private static int unitCount = 0;
        private static int badCount = 0;
        // Set when a table fails after it was read; zDatabase then returns -1 until the tables
        // are renumbered again.
        private static bool tableFailed = false;
        /// <summary>
        /// Fixed arrays of 1000 entries; a table with more rows, or more than 1000 distinct unknown
        /// unit numbers, makes the indexing throw. vmID and vmUnit are parallel, ordered by VArMin
        /// [ID].
        /// </summary>
        private static int[] vmID = new int[1000];
        private static int[] vmUnit = new int[1000];
        private static int[] unitID = new int[1000];
        private static int[] badID = new int[1000];

        /// <summary>
        /// Returns 1 when every Rack reference already matches a VArMin ID (nothing changed), 0
        /// when all match unit numbers and the tables were renumbered, -1 when neither holds
        /// (nothing changed) or when a table failed part-way.
        /// </summary>
        public static int zDatabase(string startPath)
        {
            dbVArMin = startPath + "\\varmin.accdb";
            dbTrend = startPath + "\\vartrend.accdb";
            conn_vm = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + dbVArMin;
            conn_vt = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + dbTrend;
            // The VArMin arrays filled during this check are the ones varmin_id reads, so the
            // check must come before any table is renumbered.
            int tst = zCheckStatus();
            if (tst == 0)
            {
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
                zRunV_Table("Dates", conn_vt);
                zRunV_Table("Trend", conn_vt);
            }
            return tableFailed ? -1 : tst;
        }
        public static int zCheckStatus()
        {
            // With no Rack rows neither loop runs, missing stays false and the result is 1.
            bool missing = false;
            zGetVArMins();
            zGetUnits();
            // First pass: every Rack value must equal some VArMin [ID]; the first one that does
            // not stops the search.
            for (int j = 0; j < unitCount; j++)
            {
                missing = true;
                int k = 0;
                for (int i = 0; i < vmCount; i++)
                {
                    k = i;
                    if (unitID[j] == vmID[i])
                    {
                        missing = false;
                        break;
                    }
                }
                if (missing) { break; }
            }
            if (!missing) return 1;
            else
            {
                // Second pass: every Rack value must equal some VArMin [unit_id]. Example: VArMin
                // rows (ID 1, unit 5) and (ID 2, unit 7) with Rack values 5 and 7 fail the first
                // pass at 5, pass here, and give 0.
                for (int j = 0; j < unitCount; j++)
                {
                    missing = true;
                    for (int i = 0; i < vmCount; i++)
                    {
                        if (unitID[j] == vmUnit[i])
                        {
                            missing = false;
                            break;
                        }
                    }
                    if (missing) { break; }
                }
                if (missing) return -1;
                else return 0;
            }
        }

        public static void zGetVArMins()
        {
            OleDbConnection dbVA_min = new OleDbConnection(conn_vm);
            dbVA_min.Open();
            DataSet dsVA_min = new System.Data.DataSet();
            // Ordering by [ID] keeps vmID ascending and vmUnit aligned with it, so varmin_id
            // returns the lowest ID when two rows share a unit number.
            OleDbDataAdapter adp = new OleDbDataAdapter("select [ID],[unit_id] from [VArMin] order by [ID]", dbVA_min);
            adp.Fill(dsVA_min, "VArMin");
            vmCount = dsVA_min.Tables["VArMin"].Rows.Count;
            for (int i = 0; i < vmCount; i++)
            {
                vmID[i] = Convert.ToInt32(dsVA_min.Tables["VArMin"].Rows[i].ItemArray[0]);
                vmUnit[i] = Convert.ToInt32(dsVA_min.Tables["VArMin"].Rows[i].ItemArray[1]);
            }
            dsVA_min.Dispose();
            adp.Dispose();
            dbVA_min.Close();
            dbVA_min.Dispose();
        }

        public static void zGetUnits()
        {
            OleDbConnection dbVA_min = new OleDbConnection(conn_vm);
            dbVA_min.Open();
            DataSet dsVA_min = new DataSet();
            OleDbDataAdapter adp = new OleDbDataAdapter("select [varmin_id] from [Rack] order by [ID]", dbVA_min);
            adp.Fill(dsVA_min, "Rack");
            unitCount = dsVA_min.Tables["Rack"].Rows.Count;
            for (int i = 0; i < unitCount; i++)
            {
                unitID[i] = Convert.ToInt32(dsVA_min.Tables["Rack"].Rows[i].ItemArray[0]);
            }
            dsVA_min.Dispose();
            adp.Dispose();
            dbVA_min.Close();
            dbVA_min.Dispose();
        }

        public static void zRunV_Table(string tbl, string dbConn)
        {
            int rows = 0;
            bool filled = false;
            OleDbConnection dbVA_min = new OleDbConnection(dbConn);
            // Open sits outside the try, so a connection failure propagates out of zRunV_Table and
            // zDatabase instead of being recorded in tableFailed.
            dbVA_min.Open();
            DataSet dsVA_min = new DataSet();
            // Tables missing [ID] or [varmin_id] make Fill throw; the catch then skips that table.
            // A failure after Fill is reported by zDatabase.
            OleDbDataAdapter adp = new OleDbDataAdapter("select [ID],[varmin_id] from [" + tbl + "] order by [ID]", dbVA_min);
            try
            {
                adp.Fill(dsVA_min, tbl);
                filled = true;
                rows = dsVA_min.Tables[tbl].Rows.Count;
                // Reset per table, so badID lists only the unknown unit numbers met in this table.
                badCount = 0;
                for (int i = 0; i < rows; i++)
                {
                    int identif = Convert.ToInt32(dsVA_min.Tables[tbl].Rows[i].ItemArray[0]);
                    int vmnum = Convert.ToInt32(dsVA_min.Tables[tbl].Rows[i].ItemArray[1]);
                    // Continuing the example, a value of 7 becomes 2; a value of 9 matches no
                    // unit, is added to badID and is left for the delete loop.
                    int ivmn = varmin_id(vmnum);
                    if (ivmn > 0)
                    {
                        OleDbCommand cmd = new OleDbCommand("update [" + tbl + "] set [varmin_id] = " + Convert.ToString(ivmn) + " where [ID]=" + Convert.ToString(identif), dbVA_min);
                        adp.UpdateCommand = cmd;
                        adp.UpdateCommand.ExecuteNonQuery();
                    }
                }
                // Deletes run after all updates and match rows by [ID], using the values read
                // before renumbering.
                for (int i = 0; i < badCount; i++)
                {
                    for (int r = 0; r < rows; r++)
                    {
                        if (Convert.ToInt32(dsVA_min.Tables[tbl].Rows[r].ItemArray[1]) != badID[i]) continue;
                        OleDbCommand cmd = new OleDbCommand("delete from [" + tbl + "] where [ID] = ?", dbVA_min);
                        cmd.Parameters.AddWithValue("@ID", Convert.ToInt32(dsVA_min.Tables[tbl].Rows[r].ItemArray[0]));
                        adp.DeleteCommand = cmd;
                        adp.DeleteCommand.ExecuteNonQuery();
                    }
                }
            }
            catch
            {
                // A failure inside Fill leaves filled false, so the table is skipped without
                // marking failure. No transaction is used, so updates already executed before a
                // later failure stay in the database.
                if (filled) tableFailed = true;
            }
            dsVA_min.Dispose();
            adp.Dispose();
            dbVA_min.Close();
            dbVA_min.Dispose();
        }

        /// <summary>
        /// Returns the VArMin [ID] whose [unit_id] equals unit_id. Otherwise it records unit_id in
        /// badID and returns 0, which zRunV_Table treats as a row to delete rather than update.
        /// </summary>
        public static int varmin_id(int unit_id)
        {
            for (int i = 0; i < vmCount; i++)
            {
                if (vmUnit[i] == unit_id) return vmID[i];
            }
            // The scan keeps each unknown number in badID only once per table.
            for (int i = 0; i < badCount; i++)
            {
                if (badID[i] == unit_id) return 0;
            }
            badID[badCount++] = unit_id;
            return 0;
        }
    }
}
