/*
 * Collects static utilities for a Windows Forms app. They cover registry and runtime lookups for
 * describing the system, network reachability probes, log file location and size taken from the
 * log4net configuration, and message boxes whose button texts are set through MessageBoxManager.
 * They also run a startup-style update check. That check walks version numbers upward from 7.15.08
 * with HEAD requests through URLExists, then shows one dialog offering the newest build found.
 * Every caller that relabels buttons sets the MessageBoxManager texts, registers it, shows the box
 * and unregisters it on each exit path.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Versioning;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;
using log4net;
using log4net.Appender;
using Microsoft.Win32;

namespace VAr_Min_Companion_Software
{
    static class Helper
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public static string HKLM_GetString(string path, string key)
        {
            // A missing key path or any exception, such as a value that is not a string failing
            // the cast, yields an empty string, so callers compare against "" instead of catching.
            try
            {
                var r = Registry.LocalMachine.OpenSubKey(path);
                if (r == null) return "";
                return (string)r.GetValue(key);
            }
            catch
            {
                return "";
            }
        }

        public static string OSFriendlyName()
        {
            string ProductName = Helper.HKLM_GetString(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion", "ProductName");
            string CSDVersion = Helper.HKLM_GetString(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion", "CSDVersion");
            // Adds a "Microsoft " prefix only when the product name lacks it, and appends the
            // service pack text only when present. For example, ProductName "Windows 7
            // Professional" with CSDVersion "Service Pack 1" gives "Microsoft Windows 7
            // Professional Service Pack 1".
            if (ProductName != "")
            {
                return (ProductName.StartsWith("Microsoft") ? "" : "Microsoft ")
                            + ProductName
                            + (CSDVersion != "" ? " " + CSDVersion : "");
            }
            return "";
        }

        public static string ProcessorArchitecure()
        {
            return "?";
        }

        public static string NetFrameworkUsing()
        {
            // Mono leaves TargetFrameworkName unset; the assembly's own TargetFramework attribute names the same.
            FrameworkName fw = new FrameworkName(AppDomain.CurrentDomain.SetupInformation.TargetFrameworkName
                ?? typeof(Helper).Assembly.GetCustomAttribute<TargetFrameworkAttribute>().FrameworkName);
            // Only the version part of the framework name is returned; for example,
            // ".NETFramework,Version=v4.7.2" gives "4.7.2".
            return fw.Version.ToString();
        }

        public static string getLocalIP()
        {
            string localIP;
            try
            {
                // Connecting a UDP socket sends no packet. It only makes the OS pick the outbound
                // interface for a route to a public address, so LocalEndPoint reports the address
                // used for internet traffic. With no such route the call throws, and the loopback
                // address is returned instead.
                using (Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, 0))
                {
                    socket.Connect("8.8.8.8", 65530);
                    IPEndPoint endPoint = socket.LocalEndPoint as IPEndPoint;
                    localIP = endPoint.Address.ToString();
                }
            }
            catch
            {
                localIP = "127.0.0.1";
            }

            return localIP;
        }
        /// <summary>
        /// Sends a HEAD request with a 1.2 s timeout and reports true only when a response comes
        /// back. Timeouts, unreachable hosts and HTTP error statuses surface as WebException and
        /// give false, while other exceptions, such as a malformed URL in Create, reach the caller.
        /// The response is closed in finally so the connection is released.
        /// </summary>
        public static bool URLExists(string url)
        {
            bool result = false;
            var webRequest = WebRequest.Create(url);
            webRequest.Timeout = 1200; // miliseconds
            webRequest.Method = "HEAD";
            HttpWebResponse response = null;
            try
            {
                response = (HttpWebResponse)webRequest.GetResponse();
                result = true;
            }
            catch (WebException)
            {
            }
            finally
            {
                if (response != null)
                {
                    response.Close();
                }
            }

            return result;
        }

        public static string GetLogFileNameAndPath(string name)
        {
            var fileAppender = LogManager.GetRepository()
                    .GetAppenders().OfType<FileAppender>()
                    .FirstOrDefault(fa => fa.Name == name);
            // Returns the configured file of the first log4net FileAppender with that name, or an
            // empty string when no appender matches.
            return fileAppender == null ? String.Empty : fileAppender.File;
        }

        public static string GetLogFilePath(string name)
        {
            var fileAppender = LogManager.GetRepository()
                    .GetAppenders().OfType<FileAppender>()
                    .FirstOrDefault(fa => fa.Name == name);
            // Same lookup, returning only the directory part of the file path.
            return fileAppender == null ? String.Empty : Path.GetDirectoryName(fileAppender.File);
        }

        public static string GetLogFileSize()
        {
            string size = "UNKNOWN";
            try
            {
                // An unmatched appender gives an empty path, which makes FileInfo throw; that
                // failure, like any missing file, leaves the result as "UNKNOWN".
                double bytes = new FileInfo(GetLogFileNameAndPath("RollingFileAppender")).Length;
                // Converts to megabytes with at most two decimals; for example, 1,572,864 bytes
                // gives "1.5".
                size = (bytes / 1024 / 1024).ToString("0.##");

            }
            catch
            {

            }
            return size;
        }

        public static bool UserIsAdmin()
        {
            bool isElevated;
            // Checks the token of the running process against the built-in Administrators role, so
            // under UAC an administrator account that is not elevated yields false.
            using (WindowsIdentity identity = WindowsIdentity.GetCurrent())
            {
                WindowsPrincipal principal = new WindowsPrincipal(identity);
                isElevated = principal.IsInRole(WindowsBuiltInRole.Administrator);
            }
            return isElevated; 
        }

        public static void MMessageBox(String message_to_user, String title_of_messagebox)
        {
            // The box runs on its own thread so the caller is not blocked. The method returns at
            // once, and which button the user pressed is never reported back.
            Thread t = new Thread(() => MyMessageBox(message_to_user, title_of_messagebox));
            t.Start();
        }

        private static void MyMessageBox(object text, object caption)
        {
            MessageBox.Show((string)text, (string)caption);
        }

        public static void findBaudrateForUSBVArMin()
        {

        }

        public static bool isNetworkingDevicePresent(IPAddress ip)
        {
            // These overloads default the timeout to 1000 ms and all delegate to the single ICMP
            // probe below.
            return isNetworkingDevicePresentICMP(ip.ToString(), 1000);
        }

        public static bool isNetworkingDevicePresent(IPAddress ip, int timeout_ms)
        {
            return isNetworkingDevicePresentICMP(ip.ToString(), timeout_ms);
        }

        public static bool isNetworkingDevicePresent(string ip)
        {
            return isNetworkingDevicePresentICMP(ip, 1000);
        }

        public static bool isNetworkingDevicePresent(string ip, int timeout_ms)
        {
            return isNetworkingDevicePresentICMP(ip, timeout_ms);
        }

        private static bool isNetworkingDevicePresentICMP(string ip, int timeout_ms)
        {
            // Timeouts below one second are raised to it; for example, 200 becomes 1000. Any reply
            // status other than Success gives false, while exceptions thrown by Send reach the
            // caller.
            if (timeout_ms < 1000) timeout_ms = 1000;
            Ping ping = new Ping();
            PingReply reply = ping.Send(ip, timeout_ms);
            if (reply.Status == IPStatus.Success) { return true; }
            else { return false; }
        }

        public static uint findBaudrateOfAttachedUSBVArMin()
        {
            return 0;
        }

        public static bool messageBoxSpecial(string title, string message, string button1_text, string button2_text)
        {
            // The first button maps to OK and the second to Cancel, so true means the user picked
            // button1_text; unregistering happens on both return paths.
            MessageBoxManager.OK = button1_text;
            MessageBoxManager.Cancel = button2_text;
            MessageBoxManager.Register();
            if (MessageBox.Show(message, title, MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.OK)
            {
                MessageBoxManager.Unregister();
                return true;
            }
            else
            {
                MessageBoxManager.Unregister();
                return false;
            }
        }
        public static string getMonitorInfo()
        {
            string infostr = "";
            // Produces text such as "Screen
            // Info:{Count:2,DISPLAY1:{1920x1080},DISPLAY2:{1280x1024}}", with the dots and
            // backslashes stripped from each device name.
            infostr += "Screen Info:{Count:" + Screen.AllScreens.Count().ToString();
            foreach (Screen scr in Screen.AllScreens)
            {
                string screen_name = scr.DeviceName.Replace(".", "").Replace("\\","");
                infostr += "," + screen_name + ":{" + scr.Bounds.Width.ToString() + "x" +
         scr.Bounds.Height.ToString() + "}";
            }
            infostr += "}";
            return infostr;
        }

        public static void tellUserAboutUpdatedSoftware()
        {
            // When the site root does not answer, nothing below runs and no dialog appears. The
            // global mode flag read next adds the beta search and the beta-aware dialogs.
            bool inetIsConnected = URLExists(@"http://www.zalteno.example");
            bool als_audit_build = global.zalteno_mode;

            uint new_major;
            uint new_minor;
            uint new_build;
            char letter;

            uint found_major = 0;
            uint found_minor = 0;
            uint found_build = 0;

            uint new_beta_major = 0;
            uint new_beta_minor = 0;
            uint new_beta_build = 0;
            char new_beta_letter = ' ';

            string new_download_link = "";
            bool new_download_link_exists = false;

            bool download_link_exists = false;
            string download_link = "";

            string new_download_link_beta = "";
            bool new_download_link_beta_exists = false;

            bool new_beta_download_link_exists = false;
            string new_beta_download_link = "";

            if (inetIsConnected)
            {
                // check if the new download names exists
                new_major = 7;
                // The search starts at 7.15.08, the version every comparison and message below
                // treats as current. If that first probe succeeds, it seeds found_*.
                new_minor = 15;
                new_build = 8;
                letter = '`';
                int misses = 0;

                // At most 35 probes are made. A hit records the version and moves to the next
                // build, a first miss jumps to build 0 of the next minor, a second consecutive
                // miss jumps to minor 1 of the next major, and a third ends the search. For
                // example, hit 7.15.08, miss 7.15.09, hit 7.16.00, miss 7.16.01, miss 7.17.00,
                // then miss 8.01.00 ends the search with 7.16.00 found.
                for (int attempt = 0; attempt < 35; attempt++)
                {
                    // Rolls over past build 20 and minor 30, so after a hit on 7.15.20 the next
                    // probe is 7.16.00, and after 7.30.20 it is 8.01.00.
                    if (new_build > 20)
                    {
                        new_minor++;
                        new_build = 0;
                    }
                    if (new_minor > 30)
                    {
                        new_major++;
                        new_minor = 1;
                    }

                    // Minor and build are zero-padded to two digits, so build 0 appears as "00" in
                    // the file name.
                    new_download_link = "http://www.zalteno.example/downloads/VAr-Min/Software/VAr-Min_Companion_Software_v" + new_major.ToString()
                                                                                + "." + new_minor.ToString("D2")
                                                                                + "." + new_build.ToString("D2")
                                                                                + ".exe";
                    new_download_link_exists = URLExists(new_download_link);
                    if (new_download_link_exists)
                    {
                        download_link_exists = new_download_link_exists;
                        download_link = new_download_link;
                        found_major = new_major;
                        found_minor = new_minor;
                        found_build = new_build;
                        // A hit clears the miss count, so the jump-and-stop rule counts only
                        // consecutive misses.
                        misses = 0;
                        if (new_major != 7 || new_minor != 15 || new_build != 8)
                        {
                            log.Info("New software version download link found : " + new_download_link);
                        }
                    }
                    else
                    {
                        if (misses < 2)
                        {
                            if (misses == 0) { new_minor++; } else { new_major++; new_minor = 1; }
                            new_build = 0;
                            misses++;
                            // continue skips the build increment at the end of the loop, so the
                            // jumped-to build 0 is probed as it is.
                            continue;
                        }
                        // Reaching this point means a third consecutive miss. Beta names are
                        // probed only on this path, so a search that uses all 35 probes never
                        // looks for betas.
                        if (download_link_exists == true)
                        {
                            if (als_audit_build)
                            {
                                if (found_major != 7 || found_minor != 15 || found_build != 8)
                                {
                                    letter = '`';
                                }
                                // Starts one character before 'a' and increments before each
                                // probe, so letter suffixes a through h are tried on the newest
                                // found version, such as 7.16.00a. The search stops at the first
                                // missing letter, leaving the last hit as the newest beta.
                                char beta_letter = letter;
                                while (beta_letter <= 'g')
                                {
                                    beta_letter++;
                                    new_download_link_beta = @"http://www.zalteno.example/downloads/VAr-Min/Software/VAr-Min_Companion_Software_v" + found_major.ToString() + "."
                                   + found_minor.ToString("D2") + "." + found_build.ToString("D2") + beta_letter.ToString() + ".exe";
                                    new_download_link_beta_exists = URLExists(new_download_link_beta);
                                    if (new_download_link_beta_exists == true)
                                    {
                                        new_beta_download_link_exists = new_download_link_beta_exists;
                                        new_beta_download_link = new_download_link_beta;
                                        new_beta_major = found_major;
                                        new_beta_minor = found_minor;
                                        new_beta_build = found_build;
                                        new_beta_letter = beta_letter;
                                        log.Info("New beta software version download link found : " + new_download_link_beta);
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                            }
                            break;
                        }
                        else
                        {
                            break;
                        }
                    }

                    new_build = new_build + 1;
                }
                // In beta mode the dialog depends on whether a beta exists and whether the newest
                // main build differs from 7.15.08. Each branch that shows a dialog returns, so
                // only one dialog appears.
                if (als_audit_build)
                {
                    if ((download_link_exists == true) && (new_beta_download_link_exists))
                    {
                        // No newer main build exists, so only the beta is offered, with OK
                        // relabelled to download it.
                        if ((found_major == 7) && (found_minor == 15) && (found_build == 8))
                        {
                            log.Info("Told user about new software version being available.");
                            MessageBoxManager.OK = "DL Beta";
                            MessageBoxManager.Cancel = "Dismiss";
                            MessageBoxManager.Register();
                            string m = "Current version:\t\t" + (7).ToString() + "." + (15).ToString("D2") + "." + (8).ToString("D2")
                                                                + "\r\nNewest beta version:\t" + new_beta_major.ToString() + "." + new_beta_minor.ToString("D2") + "." + new_beta_build.ToString("D2") + new_beta_letter.ToString()
                                                                + "\r\nDownload at:\t" + new_beta_download_link + "\r\n\r\n";
                            if (MessageBox.Show(m, "New software version available", MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.OK)
                            {
                                System.Diagnostics.Process.Start(new_beta_download_link);
                            }
                            MessageBoxManager.Unregister();
                            return;
                        }
                        else
                        {
                            log.Info("Told user about new software version being available.");
                            MessageBoxManager.Yes = "DL Main";
                            MessageBoxManager.No = "DL Beta";
                            MessageBoxManager.Cancel = "Dismiss";
                            MessageBoxManager.Register();
                            string m =
                                "Current version:\t\t" + (7).ToString() + "." + (15).ToString("D2") + "." + (8).ToString("D2")
                                + "\r\nNewest main version:\t" + found_major.ToString() + "." + found_minor.ToString("D2") + "." + found_build.ToString("D2")
                                + "\r\nNewest beta version:\t\t" + new_beta_major.ToString() + "." + new_beta_minor.ToString("D2") + "." + new_beta_build.ToString("D2") + new_beta_letter.ToString()
                                + "\r\nDownload main at:\t" + download_link + "\r\nDownload beta at:\t" + new_beta_download_link + "\r\n\r\n";
                            // Yes is labelled for the main build and No for the beta; Cancel only
                            // dismisses.
                            DialogResult result = MessageBox.Show(m, "New software version available", MessageBoxButtons.YesNoCancel);
                            if (result == System.Windows.Forms.DialogResult.Yes)
                            {
                                System.Diagnostics.Process.Start(download_link);
                            }
                            if (result == System.Windows.Forms.DialogResult.No)
                            {
                                System.Diagnostics.Process.Start(new_beta_download_link);
                            }
                            if (result == System.Windows.Forms.DialogResult.Cancel)
                            {
                            }
                            MessageBoxManager.Unregister();
                            return;
                        }
                    }
                    // This is a main-only update in beta mode. If the found version equals
                    // 7.15.08, control falls through to the general check below, which also stays
                    // silent for that version.
                    if ((download_link_exists == true) && (new_beta_download_link_exists == false))
                    {
                        if ((found_major != 7) || (found_minor != 15) || (found_build != 8))
                        {
                            log.Info("Told user about new software version being available.");
                            MessageBoxManager.OK = "Download";
                            MessageBoxManager.Cancel = "Dismiss";
                            MessageBoxManager.Register();
                            string m = "Current version:\t" + (7).ToString() + "." + (15).ToString("D2") + "." + (8).ToString("D2")
                                                                + "\r\nNewest version:\t" + found_major.ToString() + "." + found_minor.ToString("D2") + "." + found_build.ToString("D2")
                                                                + "\r\nDownload at:\t" + download_link + "\r\n\r\n";
                            if (MessageBox.Show(m, "New software version available", MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.OK)
                            {
                                System.Diagnostics.Process.Start(download_link);
                            }
                            MessageBoxManager.Unregister();
                            return;
                        }
                    }
                }
                // This general path is also reached in beta mode when no dialog was shown. A
                // dialog appears only when the newest found build differs from 7.15.08.
                if ((download_link_exists == true) && (download_link != ""))
                {
                    if ((7 != found_major) || (15 != found_minor) || (8 != found_build))
                    {
                        log.Info("Told user about new software version being available.");
                        MessageBoxManager.OK = "Download";
                        MessageBoxManager.Cancel = "Dismiss";
                        MessageBoxManager.Register();
                        string m = "Current version:\t" + (7).ToString() + "." + (15).ToString("D2") + "." + (8).ToString("D2")
                                                            + "\r\nNewest version:\t" + found_major.ToString() + "." + found_minor.ToString("D2") + "." + found_build.ToString("D2")
                                                            + "\r\nDownload at:\t" + download_link + "\r\n\r\n";
                        if (MessageBox.Show(m, "New software version available", MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.OK)
                        {
                            System.Diagnostics.Process.Start(download_link);
                        }
                        MessageBoxManager.Unregister();
                        return;
                    }
                }
            }
        }

        //Sizes and adjusts width and height of a c1 flexgrid to match the column and row amount
        public static void C1FlexGrid_fix(C1.Win.C1FlexGrid.C1FlexGrid grid, System.Drawing.Font font)
        {
            grid.Font = font;
            grid.AutoSizeCols();
            grid.AutoSizeRows();
            grid.ExtendLastCol = true;
            // Width is kept and height counts every row at Rows.DefaultSize plus 4 px; for
            // example, 10 rows at 20 px give 204 px.
            grid.Size = new System.Drawing.Size(grid.Width, grid.Rows.Count * grid.Rows.DefaultSize + 4);
        }

        //Applies the form's font to a c1 true db grid
        public static void C1TrueDbGrid_fix(C1.Win.C1TrueDBGrid.C1TrueDBGrid grid, System.Drawing.Font font)
        {
            grid.Font = font;
        }
    }
}
