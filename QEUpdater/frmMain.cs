/*
 * Checks a remote server for a newer build of a desktop application and installs the changed
 * files. When the form first activates, ApplyUpdates reads the current version and server URL from
 * a local manifest and fetches the server manifest through Web_Request. It then collects the files
 * whose installed copies are missing or older into four parallel arrays and sums their sizes. If
 * the server version is newer and any file qualifies, Download runs on a worker thread: it stages
 * every file under a per-version folder in the roaming application data directory, moves or
 * replaces each into its destination, rewrites the local manifest and starts the main executable.
 * Otherwise the main executable is started at once and the updater exits.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Net;
using System.IO;
using System.Xml;
using System.Security.Principal;
using System.Diagnostics;

namespace QEUpdater
{
    public partial class frmMain : Form
    {
        #region Variables
        /// <summary>
        /// Replaced in frmMain_Load by the assembly version, and in ApplyUpdates by the local
        /// manifest's version when that file exists.
        /// </summary>
        private string cur_version = "1.0.0.10";
        private string cur_remote_url = "http://www.app-updates.example/Desktop/Updates/";
        /// <summary>
        /// Parallel arrays: index i in each of these four describes the same queued file;
        /// ApplyUpdates grows all four together by one slot per accepted manifest entry.
        /// </summary>
        private string[] files_list = new string[] { };
        private string[] files_dest = new string[] { };
        private string[] files_date = new string[] { };
        private string[] files_size = new string[] { };
        /// <summary>
        /// Written only into the new local manifest after a successful install; the downloads
        /// themselves use cur_remote_url.
        /// </summary>
        private string new_remote_url = "";
        private string new_version = "";
        /// <summary>
        /// Once ApplyUpdates has run, this ends with a separator after a fixed subfolder name, so
        /// "version " plus the new version can be appended directly to form the staging folder.
        /// </summary>
        private string app_folder = "";
        private string cur_folder = "";
        private bool db_allow = false;
        /// <summary>
        /// Sum of the manifest's declared sizes for the queued files; the divisor of the progress
        /// percentage.
        /// </summary>
        private long Total_Size=0;
        private long Bytes_Down=0;
        /// <summary>
        /// Set on the first activation so later focus changes don't start a second update.
        /// </summary>
        private bool Screen_Activated = false;
        #endregion

        #region Form
        public frmMain()
        {
            InitializeComponent();
            // Activated fires on every focus gain, so updating from here starts only after the
            // form is visible; Screen_Activated makes it run once.
            this.Activated += new EventHandler(frmMain_Activated);
        }

        private void frmMain_Load(object sender, EventArgs e)
        {
            // The assembly version serves as the current version when no local manifest is found.
            cur_version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            cur_remote_url = "http://www.app-updates.example/Desktop/Updates/";
            app_folder = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            cur_folder = System.Environment.CurrentDirectory + "\\";
            // Administrator rights are checked up front because the install phase writes into the
            // working directory and the system fonts folder.
            WindowsPrincipal principal = new WindowsPrincipal(WindowsIdentity.GetCurrent());
            bool hasAdministrativeRight = principal.IsInRole(WindowsBuiltInRole.Administrator);
            if (!hasAdministrativeRight)
            {
                MessageBox.Show("System is unable to update application!\nPlease launch SelveDex Desktop Application.","SelveDex",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
                this.Close();
            }
        }

        void frmMain_Activated(object sender, EventArgs e)
        {
            if (!Screen_Activated)
            {

                Screen_Activated = true;
                // Runs on the UI thread, so the form does not respond while the server manifest is
                // fetched; only Download moves to a worker thread.
                ApplyUpdates();
            }
        }
        
        #endregion

        #region Procedure

        /// <summary>
        /// Fetches the server manifest in 8 KB blocks and appends each block decoded as ASCII. Any
        /// SystemException returns "", which ApplyUpdates takes to mean the server could not be
        /// reached.
        /// </summary>
        private string Web_Request()
        {
            System.Text.StringBuilder serverManifest = new System.Text.StringBuilder();
            try
            {
                byte[] buffer = new byte[8192];
                System.Net.HttpWebRequest webRequest = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(cur_remote_url + "ServerApplicationManifest.xml");
                System.Net.HttpWebResponse webResponse = (System.Net.HttpWebResponse)webRequest.GetResponse();
                System.IO.Stream responseStream = webResponse.GetResponseStream();

                string webContent = null;
                int download_Size = 0;
                do
                {
                    download_Size = responseStream.Read(buffer, 0, buffer.Length);
                    if (download_Size == 0)
                        break;
                    else
                    {
                        // Each block is decoded separately; ASCII turns every byte above 127 into
                        // '?', so the manifest is expected to be plain ASCII.
                        webContent = System.Text.Encoding.ASCII.GetString(buffer, 0, download_Size);
                        serverManifest.Append(webContent);
                    }
                } while (download_Size > 0);
                webResponse.Close();

                return serverManifest.ToString();
            }
            catch (System.SystemException ex)
            {
                return "";
            }
        }
        /// <summary>
        /// Accepts a non-empty name that is not "." or ".." and contains no invalid file-name
        /// characters, which on Windows include both path separators. For example, "data.db" passes
        /// while "a\b" and ".." fail.
        /// </summary>
        private static bool IsPlainName(string name)
        {
            return name.Length > 0 && name != "." && name != ".." && name.IndexOfAny(Path.GetInvalidFileNameChars()) < 0;
        }

        /// <summary>
        /// Destinations containing OS_Fonts or lacking "Root_" map to fixed folders and pass
        /// unchecked. Otherwise "Root_" is removed and each underscore-separated segment must be a
        /// plain name; empty segments are skipped. For example, "Root_data_img" passes, while
        /// "Root_.._x" fails on "..".
        /// </summary>
        private static bool IsPlainDestination(string dest)
        {
            if (dest.IndexOf("OS_Fonts") >= 0 || dest.IndexOf("Root_") < 0)
                return true;
            foreach (string part in dest.Replace("Root_", "").Split('_'))
            {
                if (part.Length > 0 && !IsPlainName(part))
                    return false;
            }
            return true;
        }

        private void ApplyUpdates()
        {
            try
            {
                // The relative name resolves against the working directory, the same folder
                // cur_folder points to.
                System.IO.FileInfo local_manifest_fileInfo = new System.IO.FileInfo("ApplicationManifest.xml");
                if (local_manifest_fileInfo.Exists)
                {
                    System.IO.StreamReader manifestReader = new System.IO.StreamReader(cur_folder + "\\ApplicationManifest.xml");
                    string sLocal_Manifest = "", Local_Manifest = "";
                    while ((sLocal_Manifest = manifestReader.ReadLine()) != null)
                    {
                        Local_Manifest += sLocal_Manifest;
                    }
                    manifestReader.Close();
                    // Removing the root tags, the declaration, line breaks and double spaces
                    // leaves one string of contain elements, which the lines below locate by fixed
                    // text.
                    Local_Manifest = Local_Manifest.Replace("<SelveDexDesktop>", "");
                    Local_Manifest = Local_Manifest.Replace("</SelveDexDesktop>", "");
                    Local_Manifest = Local_Manifest.Replace("<?xml version=\"1.0\"?>", "");
                    Local_Manifest = Local_Manifest.Replace("\r", "");
                    Local_Manifest = Local_Manifest.Replace("\n", "");
                    Local_Manifest = Local_Manifest.Replace("  ", "");
                    // 30 is the length of the text before the version value: 8 for "<contain", 1
                    // space, 14 for name="version", 1 space and 6 for info=". The length argument
                    // subtracts the same 30 from the index of the first closing quote, so it
                    // equals the value's length only when this element starts the string at index
                    // 0. The element is then cut off after its " />".
                    cur_version = Local_Manifest.Substring(Local_Manifest.IndexOf("<contain name=\"version\" info=\"") + 30, Local_Manifest.IndexOf("\" />") - 30); Local_Manifest = Local_Manifest.Substring(Local_Manifest.IndexOf(" />") + 3);
                    // 26 is the length of the text before the url value (8 + 1 + 10 + 1 + 6), read
                    // the same way as the version.
                    cur_remote_url = Local_Manifest.Substring(Local_Manifest.IndexOf("<contain name=\"url\" info=\"") + 26, Local_Manifest.IndexOf("\" />") - 26); Local_Manifest = Local_Manifest.Substring(Local_Manifest.IndexOf("< />") + 3);
                }

                app_folder = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                cur_folder = System.Environment.CurrentDirectory + "\\";
                System.IO.DirectoryInfo QEFolder = new System.IO.DirectoryInfo(app_folder + "\\SelveDex");
                if (!QEFolder.Exists)
                    QEFolder.Create();
                // Appended after the Exists check, so the folder test uses the path without a
                // trailing separator.
                app_folder += "\\SelveDex\\";

                string webcontent = Web_Request();
                // An empty result starts the installed executable unchanged and ends the updater.
                if (webcontent == "")
                {
                    // The update server could not be reached: start the installed program.
                    System.Diagnostics.Process.Start(cur_folder + "\\SelveDexDesktop.exe");
                    Application.Exit();
                    return;
                }

                webcontent = webcontent.Replace("<SelveDexDesktop>", "");
                webcontent = webcontent.Replace("</SelveDexDesktop>", "");
                webcontent = webcontent.Replace("<?xml version=\"1.0\"?>", "");
                webcontent = webcontent.Replace("\r", "");
                webcontent = webcontent.Replace("\n", "");
                webcontent = webcontent.Replace("  ", "");

                // The server manifest must list version, then url, then db, each starting the
                // remaining string when it is read, because every value length is computed against
                // index 0 and every element is removed after reading.
                new_version = webcontent.Substring(webcontent.IndexOf("<contain name=\"version\" info=\"") + 30, webcontent.IndexOf("\" />") - 30); webcontent = webcontent.Substring(webcontent.IndexOf(" />") + 3);
                new_remote_url = webcontent.Substring(webcontent.IndexOf("<contain name=\"url\" info=\"") + 26, webcontent.IndexOf("\" />") - 26); webcontent = webcontent.Substring(webcontent.IndexOf(" />") + 3);

                // 26 is the length of the text before the db value (8 + 1 + 9 + 1 + 7 for
                // allow="). bool.Parse accepts only "true" or "false", ignoring case; any other
                // text throws a FormatException, which the catch at the end of this method reports
                // before exiting.
                db_allow = bool.Parse(webcontent.Substring(webcontent.IndexOf("<contain name=\"db\" allow=\"") + 26, webcontent.IndexOf("\" />") - 26)); webcontent = webcontent.Substring(webcontent.IndexOf(" />") + 3);
                Total_Size = 0;
                #region Manifest files
                // Each pass reads the first remaining file element and then removes it. Each
                // attribute is located by the first match in the whole remaining string, so
                // attributes must appear in the order info, modifiedDate, size, destination, then
                // Executable.
                while (webcontent.IndexOf("<contain name=\"file\"") >= 0)
                {
                    // 27 is the length of the text before the file name (8 + 1 + 11 + 1 + 6), and
                    // as with the version, its length assumes the element starts at index 0.
                    String File_Info = webcontent.Substring(webcontent.IndexOf("<contain name=\"file\" info=\"") + 27, webcontent.IndexOf("\" modifiedDate") - 27);
                    String File_Date = webcontent.Substring(webcontent.IndexOf("modifiedDate=\"") + 14, webcontent.IndexOf("\" size") - webcontent.IndexOf("modifiedDate=\"") - 14);
                    String File_Size = webcontent.Substring(webcontent.IndexOf("size=\"") + 6, webcontent.IndexOf("\" destination") - webcontent.IndexOf("size") - 6);
                    String File_Dest = webcontent.Substring(webcontent.IndexOf("destination=\"") + 13, webcontent.IndexOf("\" Executable") - webcontent.IndexOf("destination") - 13);

                    // An entry with an unsafe name or destination is consumed without being
                    // queued, so the next pass reads the following element.
                    if (!IsPlainName(File_Info) || !IsPlainDestination(File_Dest))
                    {
                        webcontent = webcontent.Substring(webcontent.IndexOf(" />") + 3);
                        continue;
                    }

                    // The date is six hyphen-separated fields in the order day, year, month, hour,
                    // minute, second. Each step parses the text before the first hyphen and drops
                    // it together with the hyphen. short.Parse throws on a non-numeric field,
                    // which ends the update through the catch below.
                    short File_day = short.Parse(File_Date.Substring(0, File_Date.IndexOf("-")));
                    File_Date = File_Date.Substring(File_Date.IndexOf("-") + 1);
                    short File_year = short.Parse(File_Date.Substring(0, File_Date.IndexOf("-")));
                    File_Date = File_Date.Substring(File_Date.IndexOf("-") + 1);
                    short File_month = short.Parse(File_Date.Substring(0, File_Date.IndexOf("-")));
                    File_Date = File_Date.Substring(File_Date.IndexOf("-") + 1);
                    short File_Hour = short.Parse(File_Date.Substring(0, File_Date.IndexOf("-")));
                    File_Date = File_Date.Substring(File_Date.IndexOf("-") + 1);
                    short File_Min = short.Parse(File_Date.Substring(0, File_Date.IndexOf("-")));
                    File_Date = File_Date.Substring(File_Date.IndexOf("-") + 1);
                    // By here File_Date holds only the seconds field, and that is what files_date
                    // receives.
                    short File_Sec = short.Parse(File_Date);

                    String Folder_path = "";

                    // OS_Fonts anywhere in the destination selects the system fonts folder.
                    // "Root_" selects subfolders of the working directory, with underscores as
                    // separators. Anything else selects the working directory itself.
                    if (File_Dest.IndexOf("OS_Fonts") >= 0)
                    {
                        Folder_path = System.Environment.GetFolderPath(Environment.SpecialFolder.Fonts) +"\\";
                    }
                    else
                        if (File_Dest.IndexOf("Root_") >= 0)
                        {
                            String Temp_path = File_Dest.Replace("Root_", "");
                            Folder_path = System.Environment.CurrentDirectory;

                            // Creates each intermediate folder in turn. For example, "data_img"
                            // first creates ...\data, then leaves "img", which is created just
                            // below.
                            while (Temp_path.IndexOf("_") >= 0)
                            {
                                String Temp_fold = Temp_path.Substring(0, Temp_path.IndexOf("_"));
                                Temp_path = Temp_path.Substring(Temp_path.IndexOf("_") + 1);

                                Folder_path += "\\" + Temp_fold;
                                System.IO.DirectoryInfo appInfo = new System.IO.DirectoryInfo(Folder_path);
                                if (!appInfo.Exists)
                                    appInfo.Create();
                            }

                            System.IO.DirectoryInfo appInfo2 = new System.IO.DirectoryInfo(Folder_path + "\\" + Temp_path);
                            if (!appInfo2.Exists)
                                appInfo2.Create();


                            Temp_path = File_Dest.Replace("Root_", "");
                            Temp_path = Temp_path.Replace("_", "\\");

                            Folder_path = cur_folder + "\\" + Temp_path;
                        }
                        else
                        {
                            Folder_path = cur_folder;
                        }

                    // Whether an installed copy exists, and how old it is, decides whether this
                    // entry is queued.
                    System.IO.FileInfo Cur_File = new System.IO.FileInfo(Folder_path + File_Info);
                    if (Cur_File.Exists)
                    {
                        // The installed file's time is cut to midnight of its last-write day while
                        // the server time keeps its hours. So any server timestamp after the start
                        // of that day queues the file, even one earlier in the day than the actual
                        // local write.
                        DateTime Cur_Dt = new DateTime(Cur_File.LastWriteTime.Year, Cur_File.LastWriteTime.Month, Cur_File.LastWriteTime.Day, 0, 0, 0);
                        DateTime New_Dt = new DateTime(File_year, File_month, File_day, File_Hour, File_Min, File_Sec);

                        if (Cur_Dt < New_Dt)
                        {
                            Array.Resize<String>(ref files_list, files_list.Length + 1);
                            Array.Resize<String>(ref files_dest, files_dest.Length + 1);
                            Array.Resize<String>(ref files_date, files_date.Length + 1);
                            Array.Resize<String>(ref files_size, files_size.Length + 1);
                            files_list[files_list.Length - 1] = File_Info;
                            files_date[files_date.Length - 1] = File_Date;
                            files_size[files_size.Length - 1] = File_Size;
                            files_dest[files_dest.Length - 1] = File_Dest;

                            Total_Size += long.Parse(File_Size);
                        }
                    }
                    else
                    {
                        // A file with no installed copy is always queued.
                        Array.Resize<String>(ref files_list, files_list.Length + 1);
                        Array.Resize<String>(ref files_dest, files_dest.Length + 1);
                        Array.Resize<String>(ref files_date, files_date.Length + 1);
                        Array.Resize<String>(ref files_size, files_size.Length + 1);
                        files_list[files_list.Length - 1] = File_Info;
                        files_date[files_date.Length - 1] = File_Date;
                        files_size[files_size.Length - 1] = File_Size;
                        files_dest[files_dest.Length - 1] = File_Dest;

                        Total_Size += long.Parse(File_Size);
                    }
                    webcontent = webcontent.Substring(webcontent.IndexOf(" />") + 3);
                }
                #endregion

                Version curVer, newVer;
                bool isNewer;
                if (Version.TryParse(cur_version, out curVer) && Version.TryParse(new_version, out newVer))
                    isNewer = curVer < newVer;
                else
                    isNewer = int.Parse(cur_version.Replace(".", "")) < int.Parse(new_version.Replace(".", ""));

                // A newer version with nothing queued, or no newer version, skips downloading and
                // only starts the application.
                if (isNewer && files_list.Length > 0)
                {
                    thrDownload = new Thread(Download);
                    thrDownload.Start();
                }
                else
                {
                    // On Windows major versions above 6, the executable is started by its bare
                    // file name, which resolves against the working directory. Otherwise it is
                    // started by its full path under cur_folder.
                    if (System.Environment.OSVersion.Version.Major > 6)
                    {
                        ProcessStartInfo start = new ProcessStartInfo();
                        start.CreateNoWindow = true;
                        start.Verb = "";
                        start.WindowStyle = ProcessWindowStyle.Normal;
                        start.FileName = "SelveDexDesktop.exe";
                        Process.Start(start);
                    }
                    else
                        System.Diagnostics.Process.Start(cur_folder + "\\SelveDexDesktop.exe");
                    Application.Exit();
                }
            }
            catch (System.SystemException ex)
            {
                // Any parsing or file error during the check shows its message and ends the
                // updater without starting the application.
                MessageBox.Show(ex.Message);
                Application.Exit();
            }
        }

        /// <summary>
        /// Computes the percentage in long arithmetic and clamps it to 0–100; for example, 300 of
        /// 1200 bytes gives 25. When called from the download thread, it re-invokes itself on the
        /// UI thread and recomputes there.
        /// </summary>
        private void UpdateProgress()
        {
            // Calculate the download progress in percentages
            int Percent = Convert.ToInt32((Bytes_Down * 100) / Total_Size);

            // Make sure we have a valid range
            if (Percent < 0) Percent = 0;
            if (Percent > 100) Percent = 100;

            // Update the UI
            if (pbDownloads.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(UpdateProgress));
            }
            else
                pbDownloads.Value = Percent;
        }
        /// <summary>
        /// Name of the file being downloaded. Download sets it, then FileProgress reads it on the
        /// UI thread; Invoke blocks the worker until the label is set.
        /// </summary>
        String my_Strfile = "";
        private void FileProgress()
        {
            if (tbProgress.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(FileProgress));
            }
            else
                tbProgress.Text = "Downloading file " + my_Strfile;
        }
        /// <summary>
        /// Runs on thrDownload in two phases. First it downloads every queued file into the staging
        /// folder; then it moves each staged file into place, writes the new local manifest and
        /// starts the application. A WebException in the first phase stops before anything is
        /// installed.
        /// </summary>
        private void Download()
        {
            int i_down=0;
            Bytes_Down = 0;
            System.IO.DirectoryInfo NEW_APP_folder = new System.IO.DirectoryInfo(app_folder + "version " + new_version);
            if (!NEW_APP_folder.Exists)
                NEW_APP_folder.Create();
            while (i_down < files_list.Length)
            {
                try
                {
                    String fileDir="";
                    // Builds the URL subpath from the destination. For example, "Root_data_img"
                    // with "x.png" requests cur_remote_url + "version V/data/img/x.png", and a
                    // fonts entry requests ".../version V/OS_Fonts/x.png".
                    if (files_dest[i_down].IndexOf("OS_Fonts") >= 0)
                    {
                        fileDir += "/OS_Fonts";
                    }
                    else
                    if (files_dest[i_down].IndexOf("Root_") >= 0)
                    {
                        String fileDirTemp = files_dest[i_down].Replace("Root_", "");
                        fileDirTemp = fileDirTemp.Replace("_", "/");
                        fileDir = fileDir+"/" + fileDirTemp;
                    }
                    webRequest = (HttpWebRequest)WebRequest.Create(cur_remote_url+"version "+new_version+fileDir+"/" + files_list[i_down]);
                    webRequest.Credentials = CredentialCache.DefaultCredentials;
                    webResponse = (HttpWebResponse)webRequest.GetResponse();
                    // ContentLength is -1 when the server sends no length.
                    long fileSize = webResponse.ContentLength;
                    my_Strfile = files_list[i_down];
                    FileProgress();
                    // The staging path mirrors the destination layout under the version folder,
                    // creating intermediate folders the same way ApplyUpdates does for the install
                    // target.
                    String strPath = app_folder + "version " + new_version;
                    if (files_dest[i_down].IndexOf("OS_Fonts") >= 0)
                    {
                        strPath += "\\OS_Fonts";
                        new System.IO.DirectoryInfo(strPath).Create();
                    }
                    else
                        if (files_dest[i_down].IndexOf("Root_") >= 0)
                        {
                            String strPath_temp = files_dest[i_down].Replace("Root_", "");
                            while (strPath_temp.IndexOf("_") >= 0)
                            {
                                String Temp_fold = strPath_temp.Substring(0, strPath_temp.IndexOf("_"));
                                strPath_temp = strPath_temp.Substring(strPath_temp.IndexOf("_") + 1);

                                strPath += "\\" + Temp_fold;
                                System.IO.DirectoryInfo appInfo = new System.IO.DirectoryInfo(strPath);
                                if (!appInfo.Exists)
                                    appInfo.Create();
                            }

                            System.IO.DirectoryInfo appInfo2 = new System.IO.DirectoryInfo(strPath + "\\" + strPath_temp);
                            if (!appInfo2.Exists)
                                appInfo2.Create();
                            strPath_temp = files_dest[i_down].Replace("Root_", "");
                            strPath_temp = strPath_temp.Replace("_", "\\");
                            strPath = app_folder + "version " + new_version + "\\" + strPath_temp;
                        }

                    strLocal = new FileStream(strPath + "\\" + files_list[i_down], FileMode.Create, FileAccess.Write, FileShare.None);


                    int bytesSize = 0;
                    // Without a content length (chunked transfer) fileSize is -1.
                    byte[] downBuffer = new byte[fileSize < 0 ? 8192 : fileSize];

                    // Read may return fewer bytes than the buffer holds, so the loop continues
                    // until it returns 0 at the end of the stream.
                    while ((bytesSize = webResponse.GetResponseStream().Read(downBuffer, 0, downBuffer.Length)) > 0)
                    {
                        strLocal.Write(downBuffer, 0, bytesSize);
                    }
                    strLocal.Close();
                    // Adds the response's declared length rather than the bytes written, so an
                    // unknown length (-1) reduces the count.
                    Bytes_Down = Bytes_Down + fileSize;

                    UpdateProgress();
                    webResponse.Close();
                }
                catch (WebException ex)
                {
                    // Only WebException is caught here; the open file and response are closed, and
                    // the updater exits with the staged files left in place and nothing installed.
                    if (strLocal != null) strLocal.Close();
                    if (webResponse != null) webResponse.Close();
                    MessageBox.Show(ex.Message);
                    // Nothing is put in place when a file is missing.
                    Application.Exit();
                    return;
                }
                i_down++;
            }

            if (files_list.Length > 0)
            {
                // Forces the bar to 100% regardless of how the per-file lengths added up.
                Bytes_Down = Total_Size;
                UpdateProgress();
            }
            
            // Each staged file is moved into place when no target exists. Otherwise
            // FileInfo.Replace overwrites the target and keeps its previous content as an "old_"
            // backup inside the staging folder.
            try
            {
                short ii = 0;
                while (ii < files_list.Length)
                {
                    if (files_dest[ii].IndexOf("OS_Fonts") >= 0)
                    {
                        files_dest[ii] = files_dest[ii].Replace("OS_Fonts", "");
                        System.IO.FileInfo OldFile = new System.IO.FileInfo(app_folder + "version " + new_version + "\\OS_Fonts\\" + files_list[ii]);
                        System.IO.FileInfo currentFontFile = new System.IO.FileInfo(System.Environment.GetFolderPath(Environment.SpecialFolder.Fonts) +"\\" + files_list[ii]);

                        if (!currentFontFile.Exists)
                            OldFile.MoveTo(currentFontFile.FullName);
                        else
                            OldFile.Replace(currentFontFile.FullName, app_folder + "version " + new_version + "\\OS_Fonts\\old_" + files_list[ii], true);
                    }
                    else
                        if (files_dest[ii].IndexOf("Root_") >= 0)
                        {
                            String strPath_temp = files_dest[ii].Replace("Root_", "");
                            strPath_temp = strPath_temp.Replace("_", "\\");
                            // The install target is the working directory plus the destination
                            // with "Root_" removed and underscores turned into separators.
                            System.IO.FileInfo currentFile = new System.IO.FileInfo(cur_folder + strPath_temp + "\\" + files_list[ii]);
                            System.IO.FileInfo OldFile = new System.IO.FileInfo(app_folder + "version " + new_version + "\\" + strPath_temp + "\\" + files_list[ii]);

                            if (!currentFile.Exists)
                                OldFile.MoveTo(cur_folder + strPath_temp + "\\" + files_list[ii]);
                            else
                                OldFile.Replace(cur_folder + strPath_temp + "\\" + files_list[ii], app_folder + "version " + new_version + "\\" + strPath_temp + "\\old_" + files_list[ii], true);
                        }
                        else
                        {
                            System.IO.FileInfo currentFile = new System.IO.FileInfo(cur_folder + files_list[ii]);
                            System.IO.FileInfo OldFile = new System.IO.FileInfo(app_folder + "version " + new_version + "\\" + files_list[ii]);

                            if (!currentFile.Exists)
                                OldFile.MoveTo(cur_folder + files_list[ii]);
                            else
                                OldFile.Replace(cur_folder + files_list[ii], app_folder + "version " + new_version + "\\old_" + files_list[ii], true);
                        }
                    ii++;
                }
                // Writes the new version and url as contain elements, version first, in the shape
                // ApplyUpdates parses on the next run; a declaration with an empty encoding gives
                // exactly the text that parser strips.
                XmlDocument saveDoc = new XmlDocument();
                XmlDeclaration dec = saveDoc.CreateXmlDeclaration("1.0", "", null);
                XmlElement root = saveDoc.CreateElement("SelveDexDesktop");
                saveDoc.InsertBefore(dec, saveDoc.DocumentElement);
                saveDoc.AppendChild(root);
                XmlElement ele1 = saveDoc.CreateElement("contain");
                ele1.SetAttribute("name", "version");
                ele1.SetAttribute("info", new_version);
                XmlElement ele2 = saveDoc.CreateElement("contain");
                ele2.SetAttribute("name", "url");
                ele2.SetAttribute("info", new_remote_url);
                root.AppendChild(ele1);
                root.AppendChild(ele2);
                saveDoc.Save(cur_folder + "ApplicationManifest.xml");
                ProcessStartInfo start = new ProcessStartInfo();
                start.CreateNoWindow = true;
                start.Verb = "";
                start.WindowStyle = ProcessWindowStyle.Normal;
                start.FileName = "SelveDexDesktop.exe";
                Process.Start(start);
                Application.Exit();
            }
            catch (System.SystemException ex)
            {
                // Any failure while moving files or writing the manifest ends here. Files already
                // moved stay installed, and the old local manifest is kept.
                MessageBox.Show("New updates are available, please quit from the application and run as administrator!");
                Application.Exit();
            }
        }

        #endregion

        private void pictureBox1_Click(object sender, EventArgs e)
        {

        }
    }
}
