/*
 * Creates and upgrades the two Access databases, varmin.accdb and vartrend.accdb, in the working
 * directory, and writes a small Excel sheet. The schema lives in two string arrays of table
 * definitions. zCreateAccessDataBase turns a whole array into a new file through ADOX, and
 * zCreateDBs calls it for each file that is missing. zUpdateDB brings an existing varmin file up
 * to DB_VERSION by adding missing tables through zAddVArMinDatabaseTable and missing columns
 * through zAppendDbField. Existence checks and the stored version are read through dBase, whose
 * connection strings also open the catalogs.
 */
using System;

using ADOX;
using System.Data.OleDb;
using ADODB;
using C1.C1Excel;
using System.Diagnostics;

namespace VAr_Min_Companion_Software
{
    class office
    {
        /// <summary>
        /// Schema version stored in Version.ver_num; zUpdateDB upgrades only when the stored value
        /// differs, so a schema change needs a new value here as well as the new columns.
        /// </summary>
        const int DB_VERSION = 716;

        /// <summary>
        /// Flat schema list: a table name, then pairs of field name and type code, with "end"
        /// closing each table and "End" closing the list. The codes are 1 integer, 2 double, 3
        /// boolean, 4 date, and 9 an autoincrement integer that becomes the primary key; anything
        /// else (0 here) makes a text column. "end" and "End" differ only by case, and the parsers
        /// compare them exactly.
        /// </summary>
        static string[] varmin_db = new string[] 
        #region varmin_db
        {
            "Version", "ID", "9", "ver_num", "1", "end",

            "VArMin", "ID", "9", "serial", "0", "unit_id", "1", "version", "2",
            "rev_code", "0", "location", "0", "service_date", "4", "modbus", "1",
            "dnp", "1", "end",

            "Electrical", "ID", "9", "varmin_id", "1", "primary", "1",
            "secondary", "1", "frequency", "1", "ct", "3", "ct_ratio", "2",
            "lpcs_type", "1", "max_current", "1", "lpcs_ratio", "2", "phase_shift", "1",
            "harmonic_comp", "3", "power_dir", "1", "phase_phase", "3", "vcor_learn", "3", "thd_thresh", "2", "end",

            "Timing", "ID", "9", "varmin_id", "1",
            "close_delay", "1", "close_delay_mult", "1", "open_delay", "1", "open_delay_mult", "1",
            "trip_delay_volt", "2", "trip_delay_freq", "2", "switch_energ_time", "1", "discharge_inhibit", "3",
            "anti_osc_inhibit", "3", "anti_osc_time", "1", "anti_osc_count", "1", "return_auto", "3", "inside_temp_lag", "1", "fallback_to_auto", "1",
            "end",

            "Rack", "ID", "9", "varmin_id", "1", "switch_sense", "1", "fuse_sensing", "1", "ct_ratio", "1", "threshold", "1", "dc_trip", "3", "bl_fuse_inhibit", "3", "end",

            "Algorithm", "ID", "9", "varmin_id", "1",
            "closed", "3", "step", "1", "parameter", "1", "condition", "1",
            "parm_value", "2", "if_true", "1", "if_false", "1",
            "end",

            "Holiday", "ID", "9", "varmin_id", "1",
            "hYear", "1", "hMonth", "1", "hDay", "1", "dow", "1",
            "end",

            "Wizard", "ID", "9", "varmin_id", "1",
            "control_on", "1", "ctl_override", "1", "sensor_position", "3", "dc_trip", "3",
            "cap_bank", "1", "close_at", "1", "voltage_upper", "2", "voltage_lower", "2", 
            "time_on", "1", "time_off", "1", "temp_on", "1", "temp_off", "1", "fq_trip", "3", "end",

            "SCADA", "ID", "9", "varmin_id", "1",
            "modbus_addr", "1", "modbus_baud", "1", "dnp_addr", "1", "dnp_baud", "1", "dnp_clock", "3",
            "urbe_active", "3", "urbe_addr", "1", "urbe_notify", "1", "urbe_retry", "1", "urbe_min_ev", "1",
            "rbe_bi_class", "1", "rbe_ai_class", "1",
            "end",

            "Deadband", "ID", "9", "varmin_id", "1",
            "voltage", "2", "vcor", "2", "current", "2", "kW", "2", "kVAr", "2", "kVA", "2", "pwr_factor", "2", "angle", "2",
            "neutral_cur", "2", "frequency", "2", "ambient_temp", "2", "indoor_temp", "2", "operations", "2",
            "op_dly", "2", "anti_osc", "2", "cap_dsch", "2", "firmware", "2", "va", "2", "vb", "2", "vc", "2",
            "ca", "2", "cb", "2", "cc", "2", "cn", "2", "pfa", "2", "pfb", "2", "pfc", "2",
            "end",

            "AI_Map", "ID", "9", "varmin_id", "1",
            "voltage", "1", "vcor", "1", "current", "1", "kW", "1", "kVAr", "1", "kVA", "1", "pwr_factor", "1", "angle", "1",
            "neutral_cur", "1", "frequency", "1", "ambient_temp", "1", "indoor_temp", "1", "operations", "1",
            "op_dly", "1", "anti_osc", "1", "cap_dsch", "1", "firmware", "1", "va", "1", "vb", "1", "vc", "1",
            "ca", "1", "cb", "1", "cc", "1", "cn", "1", "pfa", "1", "pfb", "1", "pfc", "1",
            "end",

            "BI_Map", "ID", "9", "varmin_id", "1",
            "sw_status", "1", "remote_mode", "1",
            "delta_v_learn", "1", "fuse_status", "1", "anti_osc_inhibit", "1",
            "manual_mode", "1", "switch_lockout", "1", "return_auto", "1",
            "post_trip_dschg", "1", "fuse_lockout", "1", "anti_osc_lockout", "1", "fuse_lo_inhibit", "1",
            "end",

            "Event", "ID", "9", "varmin_id", "1",
            "op_date", "0", "op_time", "0", "op_event", "0",
            "end",

            "End"
        };
        #endregion

        /// <summary>
        /// Same layout for the trend file, with two tables: Dates and Trend.
        /// </summary>
        static string[] vartrend_db = new string[] 
        #region vartrend_db
        {
            "Dates", "ID", "9", "varmin_id", "1", "date_time", "4", "end",

            "Trend", "ID", "9", "varmin_id", "1",
            "date_id", "1", "time_id", "1", "kV", "2", "kW", "2", "kVAr", "2", "temp", "1", "closed", "3",
            "manual", "3", "remote", "3", "lockout", "3",
            "end",
            
            "End"
        };
        #endregion


        #region ZCREATEDBS

        /// <summary>
        /// Creates each missing database file from its schema array and leaves existing files
        /// untouched. Returns false if a creation reports failure; ADOX errors propagate as
        /// exceptions.
        /// </summary>
        public static bool zCreateDBs()
        {
            bool ret = true;

            string path = zPath();

            if (!System.IO.File.Exists(path + "varmin.accdb"))
            {
                if (!zCreateAccessDataBase(path + "varmin.accdb", ref varmin_db))
                    ret = false;
            }

            if (!System.IO.File.Exists(path + "vartrend.accdb"))
            {
                if (!zCreateAccessDataBase(path + "vartrend.accdb", ref vartrend_db))
                    ret = false;
            }

            return ret;
        }

        #endregion

        #region ZUPDATEDB

        /// <summary>
        /// Runs only when the stored version differs from DB_VERSION. The Version table is created
        /// and seeded with 0 first, and DB_VERSION is written last, so a failed upgrade runs again
        /// at the next start. Missing tables are added before fields, so fields already present in
        /// a freshly created table are found and skipped.
        /// </summary>
        public static bool zUpdateDB()
        {
            if (!zUptoDateDatabase())
            {
                if (!dBase.dbVArMinTableExist(false, "Version"))
                {
                    if (zAddVArMinDatabaseTable("Version"))
                    {
                        dBase.dbAddVersion(0);
                    }
                    else
                        return false;
                }

                if (!zAddScadaTables())
                    return false;

                // A failure stops the upgrade partway; columns already added stay, and
                // zAppendDbField skips them on the next run.
                if (!zAddNewFields())
                    return false;

                dBase.dbUpdateVersion(DB_VERSION);
            }
            return true;
        }

        /// <summary>
        /// True only when the Version table, its ver_num field and the stored number all match; any
        /// missing piece counts as out of date.
        /// </summary>
        static bool zUptoDateDatabase()
        {
            if (dBase.dbVArMinTableExist(false, "Version"))
            {
                if (dBase.dbVArMinFieldExist(false, "Version", "ver_num"))
                {
                    if (dBase.dbGetDatabaseVersion() == DB_VERSION)
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Adds the SCADA, Deadband, AI_Map, BI_Map and Event tables in that order when absent,
        /// stopping at the first failure. Tables created here take their full current column list
        /// from varmin_db.
        /// </summary>
        static bool zAddScadaTables()
        {
            if (!dBase.dbVArMinTableExist(false, "SCADA"))
            {
                if (!zAddVArMinDatabaseTable("SCADA"))
                    return false;
            }
            if (!dBase.dbVArMinTableExist(false, "Deadband"))
            {
                if (!zAddVArMinDatabaseTable("Deadband"))
                    return false;
            }
            if (!dBase.dbVArMinTableExist(false, "AI_Map"))
            {
                if (!zAddVArMinDatabaseTable("AI_Map"))
                    return false;
            }
            if (!dBase.dbVArMinTableExist(false, "BI_Map"))
            {
                if (!zAddVArMinDatabaseTable("BI_Map"))
                    return false;
            }
            if (!dBase.dbVArMinTableExist(false, "Event"))
            {
                if (!zAddVArMinDatabaseTable("Event"))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Appends columns added in later schema versions, each with default 0, stopping at the
        /// first failure. Every column here also appears with the matching type code in varmin_db
        /// or vartrend_db, so for a freshly created file each call finds the column and returns
        /// true without change.
        /// </summary>
        static bool zAddNewFields()
        {
            if (!zAppendDbField(false, "Rack", "dc_trip", DataTypeEnum.adBoolean, 0))
                return false;

            if (!zAppendDbField(false, "Rack", "bl_fuse_inhibit", DataTypeEnum.adBoolean, 0))
                return false;

            if (!zAppendDbField(false, "Electrical", "phase_phase", DataTypeEnum.adBoolean, 0))
                return false;

            if (!zAppendDbField(false, "AI_Map", "op_dly", DataTypeEnum.adInteger, 0))
                return false;
            if (!zAppendDbField(false, "AI_Map", "anti_osc", DataTypeEnum.adInteger, 0))
                return false;
            if (!zAppendDbField(false, "AI_Map", "cap_dsch", DataTypeEnum.adInteger, 0))
                return false;
            if (!zAppendDbField(false, "AI_Map", "firmware", DataTypeEnum.adInteger, 0))
                return false;
            if (!zAppendDbField(false, "AI_Map", "va", DataTypeEnum.adInteger, 0))
                return false;
            if (!zAppendDbField(false, "AI_Map", "vb", DataTypeEnum.adInteger, 0))
                return false;
            if (!zAppendDbField(false, "AI_Map", "vc", DataTypeEnum.adInteger, 0))
                return false;
            if (!zAppendDbField(false, "AI_Map", "ca", DataTypeEnum.adInteger, 0))
                return false;
            if (!zAppendDbField(false, "AI_Map", "cb", DataTypeEnum.adInteger, 0))
                return false;
            if (!zAppendDbField(false, "AI_Map", "cc", DataTypeEnum.adInteger, 0))
                return false;
            if (!zAppendDbField(false, "AI_Map", "cn", DataTypeEnum.adInteger, 0))
                return false;
            if (!zAppendDbField(false, "AI_Map", "pfa", DataTypeEnum.adInteger, 0))
                return false;
            if (!zAppendDbField(false, "AI_Map", "pfb", DataTypeEnum.adInteger, 0))
                return false;
            if (!zAppendDbField(false, "AI_Map", "pfc", DataTypeEnum.adInteger, 0))
                return false;

            if (!zAppendDbField(false, "Deadband", "op_dly", DataTypeEnum.adDouble, 0))
                return false;
            if (!zAppendDbField(false, "Deadband", "anti_osc", DataTypeEnum.adDouble, 0))
                return false;
            if (!zAppendDbField(false, "Deadband", "cap_dsch", DataTypeEnum.adDouble, 0))
                return false;
            if (!zAppendDbField(false, "Deadband", "firmware", DataTypeEnum.adDouble, 0))
                return false;
            if (!zAppendDbField(false, "Deadband", "va", DataTypeEnum.adDouble, 0))
                return false;
            if (!zAppendDbField(false, "Deadband", "vb", DataTypeEnum.adDouble, 0))
                return false;
            if (!zAppendDbField(false, "Deadband", "vc", DataTypeEnum.adDouble, 0))
                return false;
            if (!zAppendDbField(false, "Deadband", "ca", DataTypeEnum.adDouble, 0))
                return false;
            if (!zAppendDbField(false, "Deadband", "cb", DataTypeEnum.adDouble, 0))
                return false;
            if (!zAppendDbField(false, "Deadband", "cc", DataTypeEnum.adDouble, 0))
                return false;
            if (!zAppendDbField(false, "Deadband", "cn", DataTypeEnum.adDouble, 0))
                return false;
            if (!zAppendDbField(false, "Deadband", "pfa", DataTypeEnum.adDouble, 0))
                return false;
            if (!zAppendDbField(false, "Deadband", "pfb", DataTypeEnum.adDouble, 0))
                return false;
            if (!zAppendDbField(false, "Deadband", "pfc", DataTypeEnum.adDouble, 0))
                return false;

            if (!zAppendDbField(false, "Timing", "fallback_to_auto", DataTypeEnum.adInteger, 0))
                return false;

            // true selects vartrend.accdb, which holds the Trend table.
            if (!zAppendDbField(true, "Trend", "manual", DataTypeEnum.adBoolean, 0))
                return false;
            if (!zAppendDbField(true, "Trend", "remote", DataTypeEnum.adBoolean, 0))
                return false;
            if (!zAppendDbField(true, "Trend", "lockout", DataTypeEnum.adBoolean, 0))
                return false;

            if (!zAppendDbField(false, "Electrical", "thd_thresh", DataTypeEnum.adDouble, 0))
                return false;

            if (!zAppendDbField(false, "Wizard", "fq_trip", DataTypeEnum.adBoolean, 0))
                return false;

            return true;
        }

        #endregion

        #region ZADDDATABASETABLE

        /// <summary>
        /// Builds one table from its definition in varmin_db and appends it to the varmin catalog,
        /// with a primary-key index on its autoincrement column. Returns true whenever it finishes;
        /// ADOX errors propagate as exceptions.
        /// </summary>
        static bool zAddVArMinDatabaseTable(string tbl_name)
        {
            string path = zPath();

            int i;
            // Stops at the first entry exactly equal to tbl_name, case-sensitive. A name not in
            // the array leaves i at the array length, and the read of the table name below then
            // throws.
            for (i = 0; i < varmin_db.Length; i++)
            {
                if (varmin_db[i] == tbl_name)
                    break;
            }

            ADOX.Catalog cat = new ADOX.CatalogClass();

            ADOX.Table table = new ADOX.TableClass();

            OleDbConnection conn = new OleDbConnection(dBase.connVArMin);

            try
            {
                // The catalog attaches to varmin through dBase.connVArMin; any exception from this
                // call is caught and ignored.
                cat.let_ActiveConnection(conn.ConnectionString);
            }
            catch { }

            table.Name = varmin_db[i++];

            ADOX.Index ndx = new ADOX.IndexClass();

            string primKeyIndex = "";

            while (true)
            {
                string field_name = varmin_db[i++];

                if (field_name == "end")
                    break;

                // Reads the type code that follows each field name; the codes are described at
                // varmin_db.
                switch (varmin_db[i++])
                {
                    case "1":
                        table.Columns.Append(field_name, ADOX.DataTypeEnum.adInteger, 0);
                        // ParentCatalog is set so the provider-specific column properties, such as
                        // Autoincrement, can be read and set before the table is in the catalog.
                        table.Columns[field_name].ParentCatalog = cat;
                        break;
                    case "2":
                        table.Columns.Append(field_name, ADOX.DataTypeEnum.adDouble, 0);
                        table.Columns[field_name].ParentCatalog = cat;
                        break;
                    case "3":
                        table.Columns.Append(field_name, ADOX.DataTypeEnum.adBoolean, 0);
                        table.Columns[field_name].ParentCatalog = cat;
                        break;
                    case "4":
                        table.Columns.Append(field_name, ADOX.DataTypeEnum.adDate, 0);
                        table.Columns[field_name].ParentCatalog = cat;
                        break;
                    case "9":
                        table.Columns.Append(field_name, ADOX.DataTypeEnum.adInteger, 0);
                        table.Columns[field_name].ParentCatalog = cat;
                        table.Columns[field_name].Properties["Autoincrement"].Value = true;
                        // The autoincrement column's name is kept for the primary-key index built
                        // after the loop.
                        primKeyIndex = field_name;
                        break;
                    default:
                        table.Columns.Append(field_name, ADOX.DataTypeEnum.adVarWChar, 0);
                        table.Columns[field_name].ParentCatalog = cat;
                        break;
                }
            }
            // The primary-key index is built and added only after the table is in the catalog.
            cat.Tables.Append(table);

            ndx.Name = primKeyIndex;
            ndx.Unique = true;
            ndx.PrimaryKey = true;
            ndx.Columns.Append(primKeyIndex, ADOX.DataTypeEnum.adInteger, 8);

            table.Indexes.Append(ndx, null);

            // Closes the connection the catalog opened.
            ADODB.Connection adoConn = cat.ActiveConnection as ADODB.Connection;
            if (adoConn != null)
                adoConn.Close();

            return true;
        }

        /// <summary>
        /// Creates a new Access file containing every table in the schema array, then adds a unique
        /// primary-key index on each table's autoincrement column. Returns true only when it
        /// created the file; an existing file gives false with nothing done.
        /// </summary>
        static bool zCreateAccessDataBase(string filename, ref string[] field)
        {
            bool ret = false;

            int numTbls = 0;
            // Counts tables by their lowercase "end" markers, so the final "End" is not counted:
            // varmin_db gives 13 and vartrend_db gives 2.
            for(int i = 0; i < field.Length;i++)
            {
                if (field[i] == "end")
                    numTbls++;
            }

            if (!System.IO.File.Exists(filename))
            {
                ADOX.Catalog cat = new ADOX.CatalogClass();
                ADOX.Table[] table = new ADOX.Table[numTbls];

                for (int i = 0; i < numTbls; i++)
                {
                    table[i] = new ADOX.TableClass();
                }

                ADOX.Index[] ndx = new ADOX.Index[numTbls];

                for (int i = 0; i < numTbls; i++)
                {
                    ndx[i] = new ADOX.IndexClass();
                }

                string[] primKeyIndex = new string[numTbls];

                int iNdx = 0;
                int iTable = 0;

                // Catalog.Create makes the file with the ACE 12.0 OLE DB provider and opens a
                // connection to it.
                cat.Create("Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + filename);

                while (true)
                {
                    // Each pass reads one table: its name, then field/type pairs until "end",
                    // leaving iNdx at the next table name or at "End".
                    string table_name = field[iNdx++];

                    if (table_name == "End")
                        break;

                    // Starts empty so a table without an autoincrement field is skipped when
                    // indexes are added.
                    primKeyIndex[iTable] = "";

                    table[iTable].Name = table_name;

                    while (true)
                    {
                        string field_name = field[iNdx++];

                        if (field_name == "end")
                            break;

                        switch (field[iNdx++])
                        {
                            case "1":
                                table[iTable].Columns.Append(field_name, ADOX.DataTypeEnum.adInteger, 0);
                                table[iTable].Columns[field_name].ParentCatalog = cat;
                                break;
                            case "2":
                                table[iTable].Columns.Append(field_name, ADOX.DataTypeEnum.adDouble, 0);
                                table[iTable].Columns[field_name].ParentCatalog = cat;
                                break;
                            case "3":
                                table[iTable].Columns.Append(field_name, ADOX.DataTypeEnum.adBoolean, 0);
                                table[iTable].Columns[field_name].ParentCatalog = cat;
                                break;
                            case "4":
                                table[iTable].Columns.Append(field_name, ADOX.DataTypeEnum.adDate, 0);
                                table[iTable].Columns[field_name].ParentCatalog = cat;
                                break;
                            case "9":
                                table[iTable].Columns.Append(field_name, ADOX.DataTypeEnum.adInteger, 0);
                                table[iTable].Columns[field_name].ParentCatalog = cat;
                                table[iTable].Columns[field_name].Properties["Autoincrement"].Value = true;
                                primKeyIndex[iTable] = field_name;
                                break;
                            default:
                                table[iTable].Columns.Append(field_name, ADOX.DataTypeEnum.adVarWChar, 0);
                                table[iTable].Columns[field_name].ParentCatalog = cat;
                                break;
                        }
                    }
                    cat.Tables.Append(table[iTable++]);
                }

                // Indexes are added only after all tables are in the catalog; tables whose entry
                // stayed empty get none.
                for (int i = 0; i < numTbls; i++)
                {
                    if (primKeyIndex[i] != "")
                    {
                        ndx[i].Name = primKeyIndex[i];
                        ndx[i].Unique = true;
                        ndx[i].PrimaryKey = true;
                        ndx[i].Columns.Append(primKeyIndex[i], ADOX.DataTypeEnum.adInteger, 8);

                        table[i].Indexes.Append(ndx[i], null);
                    }
                }

                ADODB.Connection adoConn = cat.ActiveConnection as ADODB.Connection;

                if (adoConn != null)
                    adoConn.Close();

                ret = true;
                cat = null;
            }
            return ret;
        }

        #endregion

        #region ZAPPENDDBFIELD
        
        /// <summary>
        /// Adds one column with default value d to a table of varmin.accdb, or of vartrend.accdb
        /// when trend is true. Returns false when the file is missing from the working directory or
        /// ADOX throws, and true when the column was added or already existed.
        /// </summary>
        static bool zAppendDbField(bool trend, string table, string field, ADOX.DataTypeEnum typ, int d)
        {
            string path = zPath();

            string f_name = "varmin.accdb";
            if (trend)
                f_name = "vartrend.accdb";

            // The existence check uses zPath, while the connection itself comes from dBase's
            // connection strings.
            if (System.IO.File.Exists(path + f_name))
            {
                if (!dBase.dbVArMinFieldExist(trend, table, field))
                {
                    try
                    {
                        var cat = new ADOX.CatalogClass();
                        OleDbConnection conn;

                        if (trend)
                            conn = new OleDbConnection(dBase.connVArTrend);
                        else
                            conn = new OleDbConnection(dBase.connVArMin);

                        try
                        {
                            cat.let_ActiveConnection(conn.ConnectionString);
                        }
                        catch { }

                        cat.Tables[table].Columns.Append(field, typ, 0);
                        // The Default property is set through the column's properties once it is
                        // appended to the catalog's table.
                        cat.Tables[table].Columns[field].Properties["Default"].Value = d;

                        return true;
                    }
                    catch
                    {
                        return false;
                    }
                }
                else
                    return true;
            }
            else
                return false;
        }
        #endregion

        #region ZPATH

        /// <summary>
        /// Returns the current working directory with a trailing backslash, so the database files
        /// are looked up relative to where the process was started, not to the executable's folder.
        /// </summary>
        static string zPath()
        {
            string path = System.IO.Directory.GetCurrentDirectory();

            if (!path.EndsWith("\\"))
                path += "\\";

            return path;
        }
        #endregion

        #region ZEXCEL

        /// <summary>
        /// Writes a one-sheet workbook with a single "Substation" label and a widened column, saves
        /// it to filename and opens it with Process.Start. Always returns true; save or start
        /// errors propagate as exceptions.
        /// </summary>
        public static bool zExcel(string filename)
        {
            C1XLBook xlb = new C1XLBook();
            XLSheet xls = xlb.Sheets[0];

            xls.Columns[1].Width = 1200;
            xls[3, 1].Value = "Substation";

            xlb.Save(filename);
            Process.Start(filename);
            return true;
        }
        #endregion

    } // class office

}
