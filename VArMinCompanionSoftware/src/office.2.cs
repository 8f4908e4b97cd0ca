/*
 * Builds the two Access database files from flat token lists, brings an existing varmin database
 * up to the current schema, and writes a small Excel workbook. zCreateDBs walks each schema array
 * through zCreateAccessDataBase, but only for a file that is absent. zUpdateDB then compares the
 * stored version with DB_VERSION. When they differ, it adds missing tables through
 * zAddVArMinDatabaseTable and missing columns through zAppendDbField, and only then writes the
 * version. Every file path comes from zPath, while the checks and connections go through dBase, so
 * both must refer to the same files in the current directory. zUpdateDB expects the files to exist
 * already, because zAppendDbField returns false for an absent file.
 */
using ADOX;
using C1.C1Excel;
using System;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace VAr_Min_Companion_Software
{ 
    /// <summary>
    /// Creates and upgrades the Access databases and exports to Excel.
    /// </summary>
    class office
    {
        /// <summary>
        /// Stored in the Version table. Any other stored value makes zUpdateDB run the upgrade
        /// steps.
        /// </summary>
        const int DB_VERSION = 716;
        /// <summary>
        /// Schema as flat tokens: a table name, then field and type pairs, then "end". A final
        /// "End" closes the list. Type codes are 1 integer, 2 double, 3 boolean, 4 date, 9
        /// autoincrement primary key; any other code gives a text column.
        /// </summary>
        private static string[] varmin_db = new string [] {
            "Version", "ID", "9", "ver_num", "1", "end",
            "VArMin", "ID", "9", "serial", "0", "unit_id", "1", "version", "2", "rev_code", "0", "location", "0", "service_date", "4", "modbus", "1", "dnp", "1", "end",
            "Electrical", "ID", "9", "varmin_id", "1", "primary", "1", "secondary", "1", "frequency", "1", "ct", "3", "ct_ratio", "2", "lpcs_type", "1", "max_current", "1", "lpcs_ratio", "2", "phase_shift", "1", "harmonic_comp", "3", "power_dir", "1", "phase_phase", "3", "vcor_learn", "3", "thd_thresh", "2", "end",
            "Timing", "ID", "9", "varmin_id", "1", "close_delay", "1", "close_delay_mult", "1", "open_delay", "1", "open_delay_mult", "1", "trip_delay_volt", "2", "trip_delay_freq", "2", "switch_energ_time", "1", "discharge_inhibit", "3", "anti_osc_inhibit", "3", "anti_osc_time", "1", "anti_osc_count", "1", "return_auto", "3", "inside_temp_lag", "1", "fallback_to_auto", "1", "end",
            "Rack", "ID", "9", "varmin_id", "1", "switch_sense", "1", "fuse_sensing", "1", "ct_ratio", "1", "threshold", "1", "dc_trip", "3", "bl_fuse_inhibit", "3", "end",
            "Algorithm", "ID", "9", "varmin_id", "1", "closed", "3", "step", "1", "parameter", "1", "condition", "1", "parm_value", "2", "if_true", "1", "if_false", "1", "end",
            "Holiday", "ID", "9", "varmin_id", "1", "hYear", "1", "hMonth", "1", "hDay", "1", "dow", "1", "end",
            "Wizard", "ID", "9", "varmin_id", "1", "control_on", "1", "ctl_override", "1", "sensor_position", "3", "dc_trip", "3", "cap_bank", "1", "close_at", "1", "voltage_upper", "2", "voltage_lower", "2", "time_on", "1", "time_off", "1", "temp_on", "1", "temp_off", "1", "fq_trip", "3", "end",
            "SCADA", "ID", "9", "varmin_id", "1", "modbus_addr", "1", "modbus_baud", "1", "dnp_addr", "1", "dnp_baud", "1", "dnp_clock", "3", "urbe_active", "3", "urbe_addr", "1", "urbe_notify", "1", "urbe_retry", "1", "urbe_min_ev", "1", "rbe_bi_class", "1", "rbe_ai_class", "1", "end",
            "Deadband", "ID", "9", "varmin_id", "1", "voltage", "2", "vcor", "2", "current", "2", "kW", "2", "kVAr", "2", "kVA", "2", "pwr_factor", "2", "angle", "2", "neutral_cur", "2", "frequency", "2", "ambient_temp", "2", "indoor_temp", "2", "operations", "2", "op_dly", "2", "anti_osc", "2", "cap_dsch", "2", "firmware", "2", "va", "2", "vb", "2", "vc", "2", "ca", "2", "cb", "2", "cc", "2", "cn", "2", "pfa", "2", "pfb", "2", "pfc", "2", "end",
            "AI_Map", "ID", "9", "varmin_id", "1", "voltage", "1", "vcor", "1", "current", "1", "kW", "1", "kVAr", "1", "kVA", "1", "pwr_factor", "1", "angle", "1", "neutral_cur", "1", "frequency", "1", "ambient_temp", "1", "indoor_temp", "1", "operations", "1", "op_dly", "1", "anti_osc", "1", "cap_dsch", "1", "firmware", "1", "va", "1", "vb", "1", "vc", "1", "ca", "1", "cb", "1", "cc", "1", "cn", "1", "pfa", "1", "pfb", "1", "pfc", "1", "end",
            "BI_Map", "ID", "9", "varmin_id", "1", "sw_status", "1", "remote_mode", "1", "delta_v_learn", "1", "fuse_status", "1", "anti_osc_inhibit", "1", "manual_mode", "1", "switch_lockout", "1", "return_auto", "1", "post_trip_dschg", "1", "fuse_lockout", "1", "anti_osc_lockout", "1", "fuse_lo_inhibit", "1", "end",
            "Event", "ID", "9", "varmin_id", "1", "op_date", "0", "op_time", "0", "op_event", "0", "end",
            "End"
        };
        /// <summary>
        /// Uses the same token format as varmin_db but goes only to zCreateAccessDataBase.
        /// zAddVArMinDatabaseTable searches varmin_db alone, so a table listed here cannot be added
        /// to an existing file. Only columns can be added, through zAppendDbField with trend set to
        /// true.
        /// </summary>
        private static string[] vartrend_db = new string[] {
            "Dates", "ID", "9", "varmin_id", "1", "date_time", "4", "end",
            "Trend", "ID", "9", "varmin_id", "1", "date_id", "1", "time_id", "1", "kV", "2", "kW", "2", "kVAr", "2", "temp", "1", "closed", "3", "manual", "3", "remote", "3", "lockout", "3", "end",
            "End" 
        };

        /// <summary>
        /// Creates each database file only when it is absent. A file that already exists is left to
        /// zUpdateDB.
        /// </summary>
        public static bool zCreateDBs()
        {
            // bOK starts true and is cleared by each failure. A failure on the first file does not
            // stop the second file from being tried.
            bool bOK = true;
            string dir = zPath();

            if (!File.Exists(dir + "varmin.accdb"))
            {
                if (!zCreateAccessDataBase(dir + "varmin.accdb", ref varmin_db))
                    bOK = false;
            }
            if (!File.Exists(dir + "vartrend.accdb"))
            {
                if (!zCreateAccessDataBase(dir + "vartrend.accdb", ref vartrend_db))
                    bOK = false;
            }
            return bOK;
        }

        /// <summary>
        /// Each upgrade step skips tables and fields that already exist, so rerunning it is
        /// harmless.
        /// </summary>
        public static bool zUpdateDB()
        {
            // When the stored version already equals DB_VERSION, nothing runs and the method
            // returns true straight away.
            if (!zUptoDateDatabase())
            {
                // An older file that lacks the Version table gets it here, built from varmin_db,
                // before any version can be read or written.
                if (!dBase.dbVArMinTableExist(false, "Version"))
                    if (!zAddVArMinDatabaseTable("Version")) return false;

                // Any false result returns before the version write, so the whole upgrade is
                // attempted again on the next call.
                if (!zAddScadaTables()) return false;
                if (!zAddNewFields()) return false;

                // The version is written only after the tables and fields are added, so a failed
                // upgrade runs again at the next start.
                if (dBase.dbGetDatabaseVersion() == 0) dBase.dbAddVersion(DB_VERSION); else dBase.dbUpdateVersion(DB_VERSION);
            }

            return true;
        }

        /// <summary>
        /// Returns true only when the Version table exists, its ver_num field exists, and the
        /// stored number equals DB_VERSION. Any other value, lower or higher, counts as out of
        /// date. Example: a stored 715 gives false, so the upgrade runs.
        /// </summary>
        private static bool zUptoDateDatabase()
        {
            // The nested ifs short-circuit, so dbGetDatabaseVersion is reached only after the
            // table and the field are both known to exist.
            if (dBase.dbVArMinTableExist(false, "Version"))
                if (dBase.dbVArMinFieldExist(false, "Version", "ver_num"))
                    if (dBase.dbGetDatabaseVersion() == DB_VERSION) return true;
            return false;
        }

        /// <summary>
        /// Adds up to five tables to varmin.accdb, each only if missing, in this order. The first
        /// false result stops the rest. zAddVArMinDatabaseTable itself returns true whenever it
        /// finishes, so an ADOX failure inside it arrives here as an exception and passes on
        /// through zUpdateDB.
        /// </summary>
        private static bool zAddScadaTables()
        {
            if (!dBase.dbVArMinTableExist(false, "SCADA"))
                if (!zAddVArMinDatabaseTable("SCADA"))
                    return false;

            if (!dBase.dbVArMinTableExist(false, "Deadband"))
                if (!zAddVArMinDatabaseTable("Deadband"))
                    return false;

            if (!dBase.dbVArMinTableExist(false, "AI_Map"))
                if (!zAddVArMinDatabaseTable("AI_Map"))
                    return false;

            if (!dBase.dbVArMinTableExist(false, "BI_Map"))
                if (!zAddVArMinDatabaseTable("BI_Map"))
                    return false;

            if (!dBase.dbVArMinTableExist(false, "Event"))
                if (!zAddVArMinDatabaseTable("Event"))
                    return false;
            return true;
        }

        /// <summary>
        /// Adds columns that varmin_db now lists but an older file may lack, each with a default of
        /// 0. Each line does nothing when the column exists. Each type here matches its code in
        /// varmin_db, so a new file and an upgraded file end with the same types: for example, code
        /// 3 matches adBoolean and code 2 matches adDouble. The first failure returns false and
        /// skips the remaining fields.
        /// </summary>
        private static bool zAddNewFields()
        {
            if (!zAppendDbField(false, "Rack",        "dc_trip",          DataTypeEnum.adBoolean, 0)) return false;
            if (!zAppendDbField(false, "Rack",        "bl_fuse_inhibit",  DataTypeEnum.adBoolean, 0)) return false;
            if (!zAppendDbField(false, "Electrical",  "phase_phase",      DataTypeEnum.adBoolean, 0)) return false;
            if (!zAppendDbField(false, "AI_Map",      "op_dly",           DataTypeEnum.adInteger, 0)) return false;
            if (!zAppendDbField(false, "AI_Map",      "anti_osc",         DataTypeEnum.adInteger, 0)) return false;
            if (!zAppendDbField(false, "AI_Map",      "cap_dsch",         DataTypeEnum.adInteger, 0)) return false;
            if (!zAppendDbField(false, "AI_Map",      "firmware",         DataTypeEnum.adInteger, 0)) return false;
            if (!zAppendDbField(false, "AI_Map",      "va",               DataTypeEnum.adInteger, 0)) return false;
            if (!zAppendDbField(false, "AI_Map",      "vb",               DataTypeEnum.adInteger, 0)) return false;
            if (!zAppendDbField(false, "AI_Map",      "vc",               DataTypeEnum.adInteger, 0)) return false;
            if (!zAppendDbField(false, "AI_Map",      "ca",               DataTypeEnum.adInteger, 0)) return false;
            if (!zAppendDbField(false, "AI_Map",      "cb",               DataTypeEnum.adInteger, 0)) return false;
            if (!zAppendDbField(false, "AI_Map",      "cc",               DataTypeEnum.adInteger, 0)) return false;
            if (!zAppendDbField(false, "AI_Map",      "cn",               DataTypeEnum.adInteger, 0)) return false;
            if (!zAppendDbField(false, "AI_Map",      "pfa",              DataTypeEnum.adInteger, 0)) return false;
            if (!zAppendDbField(false, "AI_Map",      "pfb",              DataTypeEnum.adInteger, 0)) return false;
            if (!zAppendDbField(false, "AI_Map",      "pfc",              DataTypeEnum.adInteger, 0)) return false;
            if (!zAppendDbField(false, "Deadband",    "op_dly",           DataTypeEnum.adDouble, 0)) return false;
            if (!zAppendDbField(false, "Deadband",    "anti_osc",         DataTypeEnum.adDouble, 0)) return false;
            if (!zAppendDbField(false, "Deadband",    "cap_dsch",         DataTypeEnum.adDouble, 0)) return false;
            if (!zAppendDbField(false, "Deadband",    "firmware",         DataTypeEnum.adDouble, 0)) return false;
            if (!zAppendDbField(false, "Deadband",    "va",               DataTypeEnum.adDouble, 0)) return false;
            if (!zAppendDbField(false, "Deadband",    "vb",               DataTypeEnum.adDouble, 0)) return false;
            if (!zAppendDbField(false, "Deadband",    "vc",               DataTypeEnum.adDouble, 0)) return false;
            if (!zAppendDbField(false, "Deadband",    "ca",               DataTypeEnum.adDouble, 0)) return false;
            if (!zAppendDbField(false, "Deadband",    "cb",               DataTypeEnum.adDouble, 0)) return false;
            if (!zAppendDbField(false, "Deadband",    "cc",               DataTypeEnum.adDouble, 0)) return false;
            if (!zAppendDbField(false, "Deadband",    "cn",               DataTypeEnum.adDouble, 0)) return false;
            if (!zAppendDbField(false, "Deadband",    "pfa",              DataTypeEnum.adDouble, 0)) return false;
            if (!zAppendDbField(false, "Deadband",    "pfb",              DataTypeEnum.adDouble, 0)) return false;
            if (!zAppendDbField(false, "Deadband",    "pfc",              DataTypeEnum.adDouble, 0)) return false;
            if (!zAppendDbField(false, "Timing",      "fallback_to_auto", DataTypeEnum.adInteger, 0)) return false;
            // trend true sends these three Trend columns to vartrend.accdb through connVArTrend.
            // All the other lines target varmin.accdb.
            if (!zAppendDbField(true,  "Trend",       "manual",           DataTypeEnum.adBoolean, 0)) return false;
            if (!zAppendDbField(true,  "Trend",       "remote",           DataTypeEnum.adBoolean, 0)) return false;
            if (!zAppendDbField(true,  "Trend",       "lockout",          DataTypeEnum.adBoolean, 0)) return false;
            if (!zAppendDbField(false, "Electrical",  "thd_thresh",       DataTypeEnum.adDouble, 0)) return false;
            if (!zAppendDbField(false, "Wizard",      "fq_trip",          DataTypeEnum.adBoolean, 0)) return false;
            return true;
        }

        /// <summary>
        /// Adds one table to varmin.accdb from the varmin_db schema. The name must appear in
        /// varmin_db. An unknown name leaves i past the end, and the next read throws.
        /// </summary>
        private static bool zAddVArMinDatabaseTable(string tbl_name)
        { 
            // i ends up at the index of the table's header token, and everything below reads
            // forward from it.
            int i = 0;
            string dir = zPath();
            // The first token equal to tbl_name wins, and the comparison is case-sensitive. So
            // "Version" matches the table header and not the lowercase "version" field of VArMin.
            // No table name in varmin_db is reused as a field name, so the match is always the
            // header.
            for (i = 0; i < varmin_db.Length; i++)
            {
                if (varmin_db[i] == tbl_name)
                {
                    break;
                }
            }

            ADOX.Catalog cat = new ADOX.Catalog();
            ADOX.Table tbl = new ADOX.Table();
            // Always uses connVArMin, so tables are added only to varmin.accdb, even if the name
            // were a trend table.
            OleDbConnection cn = new OleDbConnection(dBase.connVArMin);

            // A failed connection is ignored here. Any later catalog call then fails on its own.
            try
            {
                cat.let_ActiveConnection(cn.ConnectionString);
            }
            catch
            {
            }

            // After this, i points at the table's first field name.
            tbl.Name = varmin_db[i++];

            ADOX.Index ix = new ADOX.Index();

            string index_field = "";
            // Reads name and type-code pairs until the "end" token that closes this table. Both
            // tokens are consumed on each pass, which keeps i on a name at the start of every
            // pass.
            while (true)
            {
                string field = varmin_db[i++];
                if (field == "end")
                {
                    break;
                }
                else
                {
                    switch (varmin_db[i++])
                    {
                        case "1":
                            tbl.Columns.Append(field, DataTypeEnum.adInteger, 0);
                            tbl.Columns[field].ParentCatalog = cat;
                            break;
                        case "2":
                            tbl.Columns.Append(field, DataTypeEnum.adDouble, 0);
                            tbl.Columns[field].ParentCatalog = cat;
                            break;
                        case "3":
                            tbl.Columns.Append(field, DataTypeEnum.adBoolean, 0);
                            tbl.Columns[field].ParentCatalog = cat;
                            break;
                        case "4":
                            tbl.Columns.Append(field, DataTypeEnum.adDate, 0);
                            tbl.Columns[field].ParentCatalog = cat;
                            break;
                        // Code 9 makes an integer autoincrement column. Each column is first tied
                        // to cat, so its provider properties, such as Autoincrement, are
                        // reachable.
                        case "9":
                            tbl.Columns.Append(field, DataTypeEnum.adInteger, 0);
                            tbl.Columns[field].ParentCatalog = cat;
                            tbl.Columns[field].Properties["Autoincrement"].Value = true;
                            // Remembers the key column for the index built after the table is
                            // appended. Every table in varmin_db starts with an ID of code 9, so
                            // this is always set for them.
                            index_field = field;
                            break;
                        default:
                            tbl.Columns.Append(field, DataTypeEnum.adVarWChar, 0);
                            tbl.Columns[field].ParentCatalog = cat;
                            break;
                    }
                }
            }

            // The primary key index is added only after the table is in the catalog.
            cat.Tables.Append(tbl);

            // The index takes the key column's name and is both unique and primary. It covers that
            // single column.
            ix.Name = index_field;
            ix.Unique = true;
            ix.PrimaryKey = true;
            ix.Columns.Append(index_field, DataTypeEnum.adInteger, 8);
            tbl.Indexes.Append(ix, null);

            // Closes the catalog's connection, if there is one, so the file is not held open after
            // the table is added.
            ADODB.Connection c = cat.ActiveConnection as ADODB.Connection;
            if (c != null) c.Close();
            return true;
        }

        /// <summary>
        /// Creates the file and every table listed in field. Returns false if the file already
        /// exists.
        /// </summary>
        private static bool zCreateAccessDataBase(string filename, ref string[] field)
        {
            // bOK stays false unless the file is created here, so an existing file gives false.
            bool bOK = false;
            int t = 0;

            // Each table ends with "end", so their count sizes the arrays.
            for (int i = 0; i < field.Length; i++)
            {
                // Only the lowercase "end" is counted, and the closing "End" is not, because
                // string comparison is case-sensitive. varmin_db counts 13 tables and vartrend_db
                // counts 2.
                if (field[i] == "end") t++;
            }
            //New File
            if (!File.Exists(filename))
            {
                ADOX.Catalog cat = new ADOX.Catalog();
                // Parallel arrays indexed by table ordinal. tbl[n], ix[n] and index_field[n] all
                // describe the nth table in the list.
                ADOX.Table[] tbl = new ADOX.Table[t];
                ADOX.Index[] ix = new ADOX.Index[t];
                string[] index_field = new string[t];

                for (int i = 0; i < t; i++)
                {
                    tbl[i] = new ADOX.Table();
                    ix[i] = new ADOX.Index();
                } 

                int p = 0;
                int ft = 0;

                // Creates the new file through the ACE OLE DB 12.0 provider. This also gives cat
                // its active connection, which is closed after the indexes are added.
                cat.Create("Provider=Microsoft.ACE.OLEDB.12.0;" + "Data Source=" + filename);
                    
                while (true)
                {
                    // The outer loop reads one table name per pass until "End". ft counts the
                    // tables read so far and never exceeds t, since each table ends with "end".
                    string name = field[p++];
                        
                    if (name == "End")
                    {
                        break;
                    }
                    else
                    {
                        // Reset to empty so that a table with no code-9 field can be recognised in
                        // the index pass.
                        index_field[ft] = "";
                        tbl[ft].Name = name;

                        while (true)
                        {
                            string fld = field[p++];
                            if (fld == "end")
                            {
                                break;
                            }
                            else
                            {
                                switch (field[p++])
                                {
                                    case "1":
                                        tbl[ft].Columns.Append(fld, DataTypeEnum.adInteger, 0);
                                        tbl[ft].Columns[fld].ParentCatalog = cat;
                                        break;
                                    case "2":
                                        tbl[ft].Columns.Append(fld, DataTypeEnum.adDouble, 0);
                                        tbl[ft].Columns[fld].ParentCatalog = cat;
                                        break;
                                    case "3":
                                        tbl[ft].Columns.Append(fld, DataTypeEnum.adBoolean, 0);
                                        tbl[ft].Columns[fld].ParentCatalog = cat;
                                        break;
                                    case "4":
                                        tbl[ft].Columns.Append(fld, DataTypeEnum.adDate, 0);
                                        tbl[ft].Columns[fld].ParentCatalog = cat;
                                        break;
                                    case "9":
                                        tbl[ft].Columns.Append(fld, DataTypeEnum.adInteger, 0);
                                        tbl[ft].Columns[fld].ParentCatalog = cat;
                                        tbl[ft].Columns[fld].Properties["Autoincrement"].Value = true;
                                        index_field[ft] = fld;
                                        break;
                                    default:
                                        tbl[ft].Columns.Append(fld, DataTypeEnum.adVarWChar, 0);
                                        tbl[ft].Columns[fld].ParentCatalog = cat;
                                        break;
                                }
                            }
                        }
                        // Each table joins the catalog as soon as its columns are complete. ft
                        // then moves on to the next slot.
                        cat.Tables.Append(tbl[ft++]);
                    }
                }

                // Indexes are added in a second pass, after every table is in the catalog.
                for (int i = 0; i < t; i++)
                {
                    // Tables without a type 9 field get no primary key.
                    if (index_field[i] != "")
                    {
                        ix[i].Name = index_field[i];
                        ix[i].Unique = true;
                        ix[i].PrimaryKey = true;
                        ix[i].Columns.Append(index_field[i], DataTypeEnum.adInteger, 8);
                        tbl[i].Indexes.Append(ix[i], null);
                    }
                }

                ADODB.Connection conn = cat.ActiveConnection as ADODB.Connection;
                if (conn != null) conn.Close();

                // An ADOX failure during creation throws out of the method instead of returning
                // false.
                bOK = true;
                cat = null;
            }
            return bOK;
        }

        /// <summary>
        /// Adds a column with a default value unless the column already exists. Returns false when
        /// the file is absent or ADOX throws.
        /// </summary>
        private static bool zAppendDbField(bool trend, string table, string field, DataTypeEnum typ, int x)        
        {
            string dir = zPath();
            // trend chooses vartrend.accdb, and the same flag chooses the connection string below,
            // so the existence check and the edit refer to the same file.
            string file = "varmin.accdb"; if (trend) file = "vartrend.accdb";
            if (File.Exists(dir + file))
            {
                // Passing trend makes the field check look in the chosen database. An existing
                // field returns true without touching the file.
                if (!dBase.dbVArMinFieldExist(trend, table, field))
                {
                    try
                    {
                        Catalog cat = new ADOX.Catalog();
                        OleDbConnection cn; if (trend) cn = new OleDbConnection(dBase.connVArTrend); else cn = new OleDbConnection(dBase.connVArMin);
                        try
                        {
                            // A connection failure is swallowed here. The Tables lookup that
                            // follows then throws, and the outer catch turns that into false.
                            cat.let_ActiveConnection(cn.ConnectionString);
                        }
                        catch { }
                        // The table must already exist. An unknown table name throws and the
                        // method returns false.
                        cat.Tables[table].Columns.Append(field, typ, 0);
                        // The default is set after the append, because the column must be in the
                        // table before its properties can be reached through the catalog.
                        cat.Tables[table].Columns[field].Properties["Default"].Value = x;
                        return true;
                    }
                    catch
                    {
                        return false;
                    }
                }
                else return true;
            }
            else return false;
        }

        /// <summary>
        /// Both database files live in the current working directory, not the executable's folder.
        /// </summary>
        private static string zPath()
        {
            // Depends on the process's current directory at the time of the call. If that
            // directory changes between calls, the database files are looked for in a different
            // place.
            string dir = Directory.GetCurrentDirectory();
            // The trailing backslash lets callers append a bare file name, as in dir +
            // "varmin.accdb".
            if (!dir.EndsWith("\\")) dir += "\\";
            return dir;
        }

        /// <summary>
        /// Builds a workbook from its default first sheet, widens one column, writes a single
        /// "Substation" label, saves it to filename, and opens it. The method returns true whenever
        /// it finishes. A failure in Save or Process.Start throws instead.
        /// </summary>
        public static bool zExcel(string filename)
        {
            C1XLBook book = new C1XLBook();
            XLSheet sheet = book.Sheets[0];
            // Column width is given in twips.
            sheet.Columns[1].Width = 20 * 20 * 3;
            sheet[3, 1].Value = "Substation";
            book.Save(filename);
            // Opens the saved workbook in the program associated with its file type.
            System.Diagnostics.Process.Start(filename);
            return true;
        }
    }

}
