/*
 * Runs a one-shot update of the files next to ElvoVo.exe from a form the user never sees, with
 * only a tray icon showing. On load it checks that a log file can be written in the startup
 * folder, reads the installed version, and fetches a recommendations text file giving the newest
 * version and a list of file URLs. If that version is newer, the files are downloaded into an
 * updates subfolder. Running ElvoVo processes are asked to close and are killed if they don't,
 * then the downloads are copied over the installed files, the subfolder is deleted and ElvoVo is
 * started again. Progress collects in a hidden text box, and its whole text is written to
 * updates_log.txt whenever the run stops. Outcomes the user must see appear as tray balloons, and
 * closing or clicking a balloon closes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Net;
using System.Threading;


namespace ElvoVoUpdater
{
    public partial class MainForm : Form
    {

        /// <summary>
        /// Each language owns a block of 10 slots in messages, so a message is found at id +
        /// language * STR_PER_LANG.
        /// </summary>
        private const int STR_PER_LANG = 10;
        /// <summary>
        /// Offsets inside one language block; ERR_TITLE is used only for the balloon title, the
        /// others for its body.
        /// </summary>
        private const int ERR_TITLE = 0, ERR_ELVOVOEXE = 1, ERR_WRITE = 2, SID_SUCCESS = 3;
        /// <summary>
        /// Window handle value that makes a posted message go to every top-level window.
        /// </summary>
        private const int HWND_BROADCAST = 0xFFFF;
        /// <summary>
        /// URLs read from the recommendations file, one per line, in file order.
        /// </summary>
        private string[] filesToDownload;
        /// <summary>
        /// Sized for two language blocks: Russian in 0–9, English in 10–19; only slots 0–3 of each
        /// block are filled, the rest stay null.
        /// </summary>
        private string[] messages;
        [DllImport("user32")]
        private static extern bool PostMessage(IntPtr hwnd, int msg, IntPtr wparam, IntPtr lparam);        
        [DllImport("user32")]
        private static extern bool SendNotifyMessage(IntPtr hwnd, int msg, IntPtr wparam, IntPtr lparam);
        [DllImport("user32")]
        private static extern int RegisterWindowMessage(string message);
        /// <summary>
        /// RegisterWindowMessage returns the same id to every process that registers the same
        /// string, so this id can be matched by other programs that register it.
        /// </summary>
        private readonly int WM_CLOSE_MESSAGE = RegisterWindowMessage("CloseTheElvoVo");
        /// <summary>
        /// Path shown in the last balloon, copied to the clipboard if the balloon is clicked.
        /// </summary>
        private string clipboardData = "";
        
        public MainForm()
        {
            // Must be filled before any ShowMessageAndExit call, which indexes this array
            // directly.
            messages = new string[20];
            //Russian
            messages[0] = "Сообщение от программы обновления ElvoVo";
            // Body text for ERR_ELVOVOEXE; ShowMessageAndExit appends a folder path to it.
            messages[1] = "ElvoVo.exe отсутствует в папке программы обновления. Переместите ElvoVoUpdater.exe в папку установки ElvoVo или переустановите ElvoVo. Папка обновления (щёлкните мышкой по сообщению, чтобы скопировать путь в буфер обмена): ";
            messages[2] = "Запись в папку, где находится программа обновления ElvoVoUpdater.exe, невозможна. Проверьте права доступа к этой папке, пожалуйста (щёлкните мышкой по сообщению, чтобы скопировать путь в буфер обмена): ";            
            messages[3] = "Последние обновления успешно установлены!"; 
            //English
            messages[STR_PER_LANG] = "ElvoVo updater message";
            messages[1 + STR_PER_LANG] = "ElvoVo.exe doesn't exist in the updater directory. Please, replace ElvoVoUpdater.exe to the ElvoVo installation folder or reinstall ElvoVo. Updater directory (click left mouse button to copy the path to the clipboard): ";
            messages[2 + STR_PER_LANG] = "Can't write data to the updater directory. Please, check access rights for this directory (click left mouse button to copy the path to the clipboard): ";            
            messages[3 + STR_PER_LANG] = "Last updates were successfully installed!"; 
            //END messages
            
            InitializeComponent();
        }

        /// <summary>
        /// Runs the whole update synchronously on the UI thread; every failure branch logs and
        /// returns, so later steps run only after all earlier ones succeeded.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {            
            // Runs before any text is added, while the form is still invisible.
            AdjustFormSize();
            informationBox.AppendText("Updating process. \r\n" + "Date / time: " + DateTime.Now + "\r\n");            
            informationBox.AppendText("Initialize update... \r\n");                        
                       
            // Without a writable log there is no balloon either; the form just closes.
            if (CheckWriteAccess() == false)
            {
                //без доступа к обновлению дальнейшие действия бессмысленны
                Close();
            }
            else
            {                                          
                informationBox.AppendText("Get ElvoVo current version... \r\n");
                FileVersionInfo elvoVoCurrentInfo = null;
                int elvoVoCurrentVersion = 0;
                if (System.IO.File.Exists(Application.StartupPath + "\\ElvoVo.exe") == true)
                {
                    elvoVoCurrentInfo = FileVersionInfo.GetVersionInfo(Application.StartupPath + "\\ElvoVo.exe");
                    // Packs the version as major * 100 + minor, e.g. file version 2.5 becomes 205;
                    // build and revision parts are ignored, and a minor part of 100 or more would
                    // overlap the next major.
                    elvoVoCurrentVersion = elvoVoCurrentInfo.FileMajorPart * 100 + elvoVoCurrentInfo.FileMinorPart;                    
                }
                else
                {
                    // Sets up the balloon; the form itself closes later, when the balloon is
                    // closed or clicked.
                    ShowMessageAndExit(ERR_ELVOVOEXE, Application.StartupPath, ToolTipIcon.Error);                    
                    informationBox.AppendText("ElvoVo.exe doesn't exist in the updater folder, move updater to the ElvoVo folder or reinstall ElvoVo. \r\n");
                    AddToLog(informationBox.Text);
                    return;
                }

                informationBox.AppendText("ElvoVo current version: "+elvoVoCurrentVersion+" \r\n");
                                
                // The same client is reused below for every file download.
                WebClient wc = new WebClient();
                Stream streamLatestRecomendations = null;
                try
                {
                    streamLatestRecomendations = wc.OpenRead(Properties.Settings.Default.RecommendationsUrl);                    
                }
                catch (WebException wEx)
                {
                    informationBox.AppendText("Failed to open recommendation file: " + wEx.Message + "\r\n");
                    AddToLog(informationBox.Text);
                    Close();
                    return;
                }

                int latestRecVersion = 0;
                int filesCount=0;
                StreamReader str = new StreamReader(streamLatestRecomendations); 
                try
                {
                    // A missing line makes ReadLine return null, so int.Parse throws and the catch
                    // below ends the run.
                    latestRecVersion = int.Parse(str.ReadLine());
                    filesCount = int.Parse(str.ReadLine());
                    // A negative count makes this array constructor throw, which also lands in the
                    // catch.
                    filesToDownload = new string[filesCount];
                    for (int i = 0; i < filesCount; ++i)
                    {
                        filesToDownload[i] = str.ReadLine();
                    }                    
                }
                catch (Exception ex)
                {
                    informationBox.AppendText("Can't read the recommendation file: " + ex.Message + "\r\n");
                    AddToLog(informationBox.Text);
                    Close();
                    return;
                }
                finally
                {
                    // Runs on success and on failure alike, so the network stream is closed before
                    // any early return.
                    if(str!=null)
                        str.Close();
                    if (streamLatestRecomendations != null)
                        streamLatestRecomendations.Close();
                }
                                           
                // Example: recommended 206 against installed 205 continues; 205 against 205 stops
                // here.
                if (latestRecVersion <= elvoVoCurrentVersion)
                {
                    informationBox.AppendText("The latest version of ElvoVo is already installed: \r\n");                    
                    AddToLog(informationBox.Text);                    
                    Close();
                    return;
                }
                else if(filesCount != 0)
                {

                    informationBox.AppendText("Latest version: " + latestRecVersion + "\r\n");
                    informationBox.AppendText("Number of files to download: " + filesCount + "\r\n");
                    informationBox.AppendText("Files: \r\n");
                    for (int i = 0; i < filesCount; ++i)
                    {
                        informationBox.AppendText("- " + filesToDownload[i] + "\r\n");
                    }
                }
                else
                {
                    informationBox.AppendText("There are no files to download, propably there are issues in therecommendations file");
                    AddToLog(informationBox.Text);
                    Close();
                    return;
                }


                //создаём папку updates в папке расположения программы обновления, если её нет
                if (Directory.Exists(Application.StartupPath + "\\updates") == false)
                {
                    informationBox.AppendText("Creating \"updates\" directory \r\n");
                    try
                    {
                        Directory.CreateDirectory(Application.StartupPath + "\\updates");
                    }
                    catch (Exception ex)
                    {
                        informationBox.AppendText("Can't create the directory: " + ex.Message + "\r\n");
                        ShowMessageAndExit(ERR_WRITE, Application.StartupPath, ToolTipIcon.Error);
                        return;
                    }
                    informationBox.AppendText("Directory was created successfully!\r\n");
                }

                //загрузка файлов в папку /updates
                string filePath = "";
                informationBox.AppendText("Downloading the files... \r\n");
                if (filesCount != 0)
                {
                    for (int i = 0; i < filesCount; ++i)
                    {
                        // Empty or null lines in the URL list are skipped without counting as
                        // errors.
                        if (filesToDownload[i] != null && filesToDownload[i] != "")
                        {
                            // Only the last path segment of the URL is kept, so two URLs ending in
                            // the same file name write to one local file and the later download
                            // wins.
                            filePath = Application.StartupPath + "\\updates\\" + System.IO.Path.GetFileName(filesToDownload[i]);
                            try
                            {
                                informationBox.AppendText("Copy from\r\n" + filesToDownload[i] + "\r\nto\r\n " + filePath + " ...\r\n");
                                wc.DownloadFile(filesToDownload[i], filePath);
                                informationBox.AppendText("Successfull! \r\n");
                            }
                            catch (Exception ex)
                            {
                                // An access error keeps the partial updates folder and reports it
                                // by balloon; any other error deletes the folder, logs and closes
                                // at once.
                                if (ex is UnauthorizedAccessException)
                                {
                                    ShowMessageAndExit(ERR_WRITE, Application.StartupPath + "\\updates", ToolTipIcon.Error);
                                }
                                else
                                {
                                    informationBox.AppendText("Unable to copy the file: " + ex.Message + ", aborting... \r\n");
                                    AddToLog(informationBox.Text);
                                    CleanUp(Application.StartupPath + "\\updates");
                                    Close();
                                }
                                return;
                            }
                        }
                    }                    
                }
                
                informationBox.AppendText("Closing the ElvoVo process... \r\n");
                bool messageSent = true;
                // Every process named ElvoVo is handled, whichever folder it runs from.
                Process [] processes = Process.GetProcessesByName("ElvoVo");
                for (int i = 0; i < processes.Length; ++i )
                {
                    //посылаем всем ElvoVo-процессам сообщение, чтобы они закрылись
                    if (processes[i] != null)
                    {
                        // The broadcast is sent once per process found, each time to all windows;
                        // the two argument values are passed through unchanged and the return
                        // value is not checked afterwards.
                        messageSent = SendNotifyMessage((IntPtr)HWND_BROADCAST, WM_CLOSE_MESSAGE, new IntPtr(43947), new IntPtr(47802));
                        // Gives the process 5 seconds to exit by itself before it is killed; with
                        // n processes this loop can take up to 10 * n seconds.
                        Thread.Sleep(5000);
                        if (!processes[i].HasExited)
                        {
                            processes[i].Kill();
                            Thread.Sleep(5000); 
                        }
                    }                    
                }

                //если ElvoVo по-прежнему работает, обновлять нельзя
                if (Process.GetProcessesByName("ElvoVo").Length > 0)
                {
                    informationBox.AppendText("Can't close ElvoVo process, installation wasn't complete \r\n");
                    AddToLog(informationBox.Text);
                    CleanUp(Application.StartupPath + "\\updates");
                    Close();
                    return;
                }

                informationBox.AppendText("All ElvoVo processes was closed... \r\n");
                                
                informationBox.AppendText("Updates installing... \r\n");
                //копируем из папки updates файлы, перезаписывая их (заменяя обновлениями)
                string [] updatesFiles = Directory.GetFiles(Application.StartupPath + "\\updates");
                for (int i = 0; i < updatesFiles.Length; ++i)
                {
                    try 
                    {
                        informationBox.AppendText("Copying file \r\n" + updatesFiles[i] + "... \r\n");
                        // Overwrites the installed file of the same name; files that are not in
                        // updates are left as they are.
                        System.IO.File.Copy(updatesFiles[i], Application.StartupPath + "\\" + System.IO.Path.GetFileName(updatesFiles[i]), true);
                        informationBox.AppendText("Successfull! \r\n");
                    }
                    catch(Exception ex)
                    {                        
                        // On an access error the updates folder is kept and ElvoVo is restarted,
                        // with some files possibly already replaced.
                        if (ex is UnauthorizedAccessException) //не удалось скопировать файл из-за прав доступа 
                        {
                            ShowMessageAndExit(ERR_WRITE, Application.StartupPath, ToolTipIcon.Error);
                            informationBox.AppendText("Launching ElvoVo... \r\n");
                            if (System.IO.File.Exists(Application.StartupPath + "\\ElvoVo.exe") == true)
                            {
                                // ElvoVo is started with the single argument "true" here and in
                                // both other launch points.
                                Process.Start(Application.StartupPath + "\\ElvoVo.exe", "true");
                            }
                        }
                        else
                        {
                            informationBox.AppendText("Some troubles with installation: " + ex.Message + "\r\n");
                            informationBox.AppendText("Launching ElvoVo... \r\n");
                            if (System.IO.File.Exists(Application.StartupPath + "\\ElvoVo.exe") == true)
                            {
                                Process.Start(Application.StartupPath + "\\ElvoVo.exe", "true");
                            }
                            AddToLog(informationBox.Text);
                            CleanUp(Application.StartupPath + "\\updates");
                            Close();
                        }                        
                        return;
                    }
                }
                informationBox.AppendText("Updates were installed... \r\n");
                // The downloads are deleted before launching, so a failed launch below does not
                // leave them behind.
                CleanUp(Application.StartupPath + "\\updates");                
                informationBox.AppendText("Launching ElvoVo... \r\n");
                //запускаем ElvoVo
                if (File.Exists(Application.StartupPath + "\\ElvoVo.exe") == true)
                {
                    Process.Start(Application.StartupPath + "\\ElvoVo.exe", "true");
                }
                else
                {
                    informationBox.AppendText("ElvoVo.exe doesn't exist in the updater folder, move updater to the ElvoVo folder or reinstall ElvoVo. \r\n");
                    AddToLog(informationBox.Text);
                    ShowMessageAndExit(ERR_ELVOVOEXE, Application.StartupPath, ToolTipIcon.Error);
                    return;
                }

                informationBox.AppendText("\r\n-----------------------------------------------------------\r\n\r\n");                
                AddToLog(informationBox.Text);
                // An empty extra string means a click on the success balloon puts an empty string
                // on the clipboard.
                ShowMessageAndExit(SID_SUCCESS, "", ToolTipIcon.Info);
            }
        }
        /// <summary>
        /// Undoes DPI scaling and pins the form to the bottom-right corner of the primary screen's
        /// working area. Example: at 144 DPI the scale is 96/144, so a form 366 pixels wide becomes
        /// 244 and its left edge is working-area width minus 244.
        /// </summary>
        private void AdjustFormSize()
        {            
            Graphics graphics = this.CreateGraphics();
            float scaleX = 96f / graphics.DpiX;
            float scaleY = 96f / graphics.DpiY;

            int newWidth = (int)(Width*scaleX);
            int newHeight = (int)(Height*scaleY);

            this.SetBounds(Screen.PrimaryScreen.WorkingArea.Width - newWidth, Screen.PrimaryScreen.WorkingArea.Height - newHeight, newWidth, newHeight);
            informationBox.SetBounds((int)(informationBox.Location.X * scaleX), (int)(informationBox.Location.Y * scaleY), (int)(informationBox.Width * scaleX), (int)(informationBox.Height * scaleY));
            // Rebuilds the font with the same family, size and style after the text box is
            // resized.
            informationBox.Font = new Font(informationBox.Font.FontFamily, informationBox.Font.Size, informationBox.Font.Style);

            graphics.Dispose();
        }
        /// <summary>
        /// Scrolls the text box to the caret when it gains focus, so the newest line is in view.
        /// </summary>
        private void informationBox_Enter(object sender, EventArgs e)
        {
            informationBox.ScrollToCaret();
        }

        /// <summary>
        /// Recursive delete; it throws if the folder does not exist or a file in it is locked.
        /// </summary>
        private void CleanUp(string dir)
        {
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Tests write access by writing the log itself; true only when AddToLog reports 1.
        /// </summary>
        private bool CheckWriteAccess()
        {
            informationBox.AppendText("Check access rights... OK \r\n");
            int writeAccessStatus = AddToLog(informationBox.Text);
            if (writeAccessStatus == 1)
            {
                return true;
            }
            else
            {
                return false;
            }            
        }

        /// <summary>
        /// File.Create replaces any existing log, so each call writes the full progress text so far
        /// and the log ends up holding the last snapshot. Returns 1 on success and 0 if the file
        /// could not be created or written.
        /// </summary>
        private int AddToLog(string txt)
        {
            FileStream fs = null;
            StreamWriter writer = null;
            string path = Application.StartupPath + "\\updates_log.txt";

            try
            {
                fs = File.Create(path);
                writer = new StreamWriter(fs);
                writer.Write(txt);
            }
            catch (Exception)
            {
                //нет доступа к лог-файлу - запись не будет произведена
                return 0;
            }
            finally
            {
                if (writer != null)
                    writer.Close();
                if (fs != null)
                    fs.Close();
            }

            return 1;
        }

        /// <summary>
        /// Only shows the balloon; the form closes in the balloon's Closed or Clicked handler, so
        /// code after a call keeps running. Example: ERR_WRITE under a non-Russian culture reads
        /// messages[2 + 1 * 10] = messages[12] with title messages[10].
        /// </summary>
        private void ShowMessageAndExit(int messageId, string additionInfo, ToolTipIcon tipIcon)
        {
            int language = 0;
            // Only the exact culture name ru-RU selects Russian; every other culture gets English.
            if (Thread.CurrentThread.CurrentCulture.ToString() == "ru-RU")
                language = 0;
            else
                language = 1;

            clipboardData = additionInfo;
            updaterIcon.BalloonTipTitle = messages[ERR_TITLE + language * STR_PER_LANG];
            updaterIcon.BalloonTipText = messages[messageId+language*STR_PER_LANG] +additionInfo;
            updaterIcon.BalloonTipIcon = tipIcon;
            // The timeout is 30000 ms; how long the balloon actually stays is up to Windows.
            updaterIcon.ShowBalloonTip(30000);                        
        }

        private void updaterIcon_BalloonTipClosed(object sender, EventArgs e)
        {
            Close();
        }

        private void updaterIcon_BalloonTipClicked(object sender, EventArgs e)
        {
            Clipboard.SetDataObject(clipboardData, true);
            Close();
        }

        /// <summary>
        /// Hides the form on every paint, so after its first paint it stays off screen and only the
        /// tray icon is visible.
        /// </summary>
        private void MainForm_Paint(object sender, PaintEventArgs e)
        {
            this.Hide();
        }


    }    
}
