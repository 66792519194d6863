/*
 * Shows a borderless, topmost window that counts down and then shuts down or restarts Windows,
 * depending on the alarm entry at the given index in MainForm.alarmEvents. The constructor fills
 * the two-language string table, picks the warning text and starts a sound. On Load, the form sets
 * the button image and rescales its layout for DPI. A one-second timer updates the remaining
 * seconds until the count reaches zero, then starts the shutdown command. The stop button,
 * Shutdown and Reset each disable the timer, ring off the alarm, stop the sound, close the form
 * and clear active.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace WindowsFormsApplication1
{
    public class ShutdownForm : Form
    {

        /// <summary>
        /// Indices into strLabels, offset by 10 * MainForm.GetLanguage(); for example, SID_TIMER
        /// with language 1 reads strLabels[12].
        /// </summary>
        private const int SID_SHUTDOWN = 0;
        private const int SID_RESET = 1;
        private const int SID_TIMER = 2;
        private const int SID_SECONDS = 3;

        private System.Windows.Forms.Label shutdownLabel;
        private System.Windows.Forms.Label timerLabel;
        private System.Windows.Forms.ImageList stopButtonList;
        private System.Windows.Forms.PictureBox stopButton;
        private System.Windows.Forms.Timer shutdownTimer;
        private System.Media.SoundPlayer soundPlayer;

    private IContainer components = null;
    /// <summary>
    /// Slots 0-3 hold Russian text and slots 10-13 hold English text; every other slot stays null.
    /// </summary>
    private string[] strLabels = new string[20];
    /// <summary>
    /// Set true in the constructor and set false after the form is closed by any of the three exit
    /// paths.
    /// </summary>
    public bool active = false;
    private MainForm mainForm = null;
    /// <summary>
    /// Position of this form's alarm in MainForm.alarmEvents; SetLanguage, the tick handler and
    /// every exit path read that entry.
    /// </summary>
    private int index = 0;
    /// <summary>
    /// Remaining seconds; the constructor sets it to 60 and each tick lowers it by one.
    /// </summary>
    private int timer = 0;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShutdownForm));
            this.shutdownLabel = new System.Windows.Forms.Label();
            this.timerLabel = new System.Windows.Forms.Label();
            this.stopButtonList = new System.Windows.Forms.ImageList(this.components);
            this.stopButton = new System.Windows.Forms.PictureBox();
            this.shutdownTimer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.stopButton)).BeginInit();
            this.SuspendLayout();
            // 
            // shutdownLabel
            // 
            this.shutdownLabel.BackColor = System.Drawing.Color.Transparent;
            this.shutdownLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.shutdownLabel.ForeColor = System.Drawing.Color.GreenYellow;
            this.shutdownLabel.Location = new System.Drawing.Point(12, 15);
            this.shutdownLabel.Name = "shutdownLabel";
            this.shutdownLabel.Size = new System.Drawing.Size(226, 56);
            this.shutdownLabel.TabIndex = 0;
            this.shutdownLabel.Text = "Внимание! Сейчас ElvoVo завершит работу Windows. Сохраните все несохранённые дан" +
    "ные, пожалуйста";
            this.shutdownLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // timerLabel
            // 
            this.timerLabel.BackColor = System.Drawing.Color.Transparent;
            this.timerLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.timerLabel.Location = new System.Drawing.Point(12, 71);
            this.timerLabel.Name = "timerLabel";
            this.timerLabel.Size = new System.Drawing.Size(226, 37);
            this.timerLabel.TabIndex = 0;
            this.timerLabel.Text = "Выключение через";
            this.timerLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // stopButtonList
            // 
            this.stopButtonList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("stopButtonList.ImageStream")));
            this.stopButtonList.TransparentColor = System.Drawing.Color.Transparent;
            this.stopButtonList.Images.SetKeyName(0, "but_shtdwn_norm_ru.png");
            this.stopButtonList.Images.SetKeyName(1, "but_shtdwn_highlight_ru.png");
            this.stopButtonList.Images.SetKeyName(2, "but_shtdwn_pressed_ru.png");
            this.stopButtonList.Images.SetKeyName(3, "but_shtdwn_norm_en.png");
            this.stopButtonList.Images.SetKeyName(4, "but_shtdwn_highlight_en.png");
            this.stopButtonList.Images.SetKeyName(5, "but_shtdwn_pressed_en.png");
            // 
            // stopButton
            // 
            this.stopButton.Location = new System.Drawing.Point(0, 114);
            this.stopButton.Name = "stopButton";
            this.stopButton.Size = new System.Drawing.Size(250, 30);
            this.stopButton.TabIndex = 1;
            this.stopButton.TabStop = false;
            this.stopButton.Click += new System.EventHandler(this.stopButton_Click);
            this.stopButton.MouseLeave += new System.EventHandler(this.stopButton_MouseLeave);
            this.stopButton.MouseMove += new System.Windows.Forms.MouseEventHandler(this.stopButton_MouseMove);
            // 
            // shutdownTimer
            // 
            this.shutdownTimer.Enabled = true;
            this.shutdownTimer.Interval = 1000;
            this.shutdownTimer.Tick += new System.EventHandler(this.shutdownTimer_Tick);
            // 
            // ShutdownForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Black;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(250, 150);
            this.Controls.Add(this.stopButton);
            this.Controls.Add(this.timerLabel);
            this.Controls.Add(this.shutdownLabel);
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ShutdownForm";
            this.ShowInTaskbar = false;
            this.Text = "Выключение компьютера";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.ShutdownForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.stopButton)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        public ShutdownForm(MainForm p_mainForm, int p_index)
        {
            strLabels[0] = "Внимание! Сейчас ElvoVo выключит этот компьютер. Сохраните все важные данные, пожалуйста";
            strLabels[1] = "Внимание! Сейчас ElvoVo перезагрузит этот компьютер. Сохраните все важные данные, пожалуйста";
            strLabels[2] = "Осталось времени";
            strLabels[3] = " сек";

            strLabels[10] = "Warning! Now ElvoVo will shut down your computer. Save any unsaved documents, please";
            strLabels[11] = "Warning! Now ElvoVo will restart your computer. Save any unsaved documents, please";
            strLabels[12] = "Remain time";
            strLabels[13] = " sec";

            // This call is required by the Windows Form Designer.
            InitializeComponent();
            // Add any initialization after the InitializeComponent() call.
            timer = 60;

            mainForm = p_mainForm;
            // index must be assigned before SetLanguage, because SetLanguage reads
            // MainForm.alarmEvents[index].
            index = p_index;

            // инициализация языкозависимых строк
            active = true;
            SetLanguage();
            // The player is kept in a field so each exit path can stop the sound and drop it.
            soundPlayer = new System.Media.SoundPlayer(global::WindowsFormsApplication1.Properties.Resources.shutdown);
            soundPlayer.Play();
        }


        void SetLanguage()
        {
            // If the event is neither shutdown nor reset, shutdownLabel keeps its designer text.
            if(MainForm.alarmEvents[index].IsShutdown())
                shutdownLabel.Text = strLabels[SID_SHUTDOWN + 10 * MainForm.GetLanguage()];
            else if  (MainForm.alarmEvents[index].IsReset())
                shutdownLabel.Text = strLabels[SID_RESET + 10 * MainForm.GetLanguage()];

            timerLabel.Text = strLabels[SID_TIMER + 10 * MainForm.GetLanguage()];
        }

        private void AdjustFormSize()
        {
            float dpiX=96f, dpiY=96f;

            float dpiScaleX = 1.0f;
            float dpiScaleY = 1.0f;

            System.Drawing.Graphics graphics = this.CreateGraphics();

            dpiX = graphics.DpiX;
            dpiY = graphics.DpiY;

            // The factor is 96 divided by the screen DPI; at 120 DPI it is 0.8, so a width of 250
            // becomes 200.
            dpiScaleX = 96.0f / dpiX;
            dpiScaleY = 96.0f / dpiY;

            int w = (int)(dpiScaleX * this.Width);
            int h = (int)(dpiScaleY * this.Height);

            // When the first open form is visible, this window sits directly above it; otherwise
            // it sits in the bottom-right corner of the primary working area.
            if (Application.OpenForms[0].Visible)
                this.SetBounds(Screen.PrimaryScreen.WorkingArea.Width - w, Screen.PrimaryScreen.WorkingArea.Height - (h + Application.OpenForms[0].Height), w, h);
            else
                this.SetBounds(Screen.PrimaryScreen.WorkingArea.Width - w, Screen.PrimaryScreen.WorkingArea.Height - h, w, h);


            shutdownLabel.SetBounds((int)(shutdownLabel.Location.X * dpiScaleX), (int)(shutdownLabel.Location.Y * dpiScaleY), (int)(shutdownLabel.Width * dpiScaleX), (int)(shutdownLabel.Height * dpiScaleY));
            timerLabel.SetBounds((int)(timerLabel.Location.X * dpiScaleX), (int)(timerLabel.Location.Y * dpiScaleY), (int)(timerLabel.Width * dpiScaleX), (int)(timerLabel.Height * dpiScaleY));
            stopButton.SetBounds((int)(stopButton.Location.X * dpiScaleX), (int)(stopButton.Location.Y * dpiScaleY), (int)(stopButton.Width * dpiScaleX), (int)(stopButton.Height * dpiScaleY));
            // Both fonts are rescaled by the horizontal factor only.
            timerLabel.Font = new Font(timerLabel.Font.FontFamily, timerLabel.Font.Size * dpiScaleX, timerLabel.Font.Style);
            shutdownLabel.Font = new Font(shutdownLabel.Font.FontFamily, shutdownLabel.Font.Size * dpiScaleX, shutdownLabel.Font.Style);

            graphics.Dispose();
        }

        private void ShutdownForm_Load(object sender, EventArgs e)
        {
            // The image list holds three images per language (normal, highlighted, pressed), read
            // at language * 3 + state; for example, language 1 pressed is image 5.
            stopButton.Image = this.stopButtonList.Images[MainForm.GetLanguage() * 3 + 0];
            AdjustFormSize();
        }

        private void stopButton_MouseMove(object sender, MouseEventArgs e)
        {
            stopButton.Image = this.stopButtonList.Images[MainForm.GetLanguage() * 3 + 1];
        }

        private void stopButton_MouseLeave(object sender, EventArgs e)
        {
            stopButton.Image = this.stopButtonList.Images[MainForm.GetLanguage() * 3 + 0];
        }

    private void stopButton_Click(object sender, EventArgs e)
    {
        // The timer is disabled first so a tick that is still due cannot start a shutdown while
        // the form closes.
        shutdownTimer.Enabled = false;
        stopButton.Image = this.stopButtonList.Images[MainForm.GetLanguage() * 3 + 2];

        // выключить будильник
        MainForm.alarmEvents[index].RingOff();
        if (soundPlayer != null)
        {
            soundPlayer.Stop();
            soundPlayer = null;
        }

        this.Close();
        active = false;
    }


        private void shutdownTimer_Tick(object sender, EventArgs e)
        {
            // The label shows 60 down to 1. The tick after the one that shows 1 finds 0 and acts,
            // about 61 seconds after start.
            if (timer > 0)
            {
                timerLabel.Text = strLabels[SID_TIMER + 10 * MainForm.GetLanguage()] + "\r\n" + timer.ToString() + strLabels[SID_SECONDS + 10 * MainForm.GetLanguage()];

                timer--;
            }
            else
            {
                // If the event is neither kind, nothing happens, and the timer keeps landing in
                // this branch every second.
                if (MainForm.alarmEvents[index].IsShutdown())
                    Shutdown();
                else if (MainForm.alarmEvents[index].IsReset())
                    Reset();
            }
        }

        private void Shutdown()
        {
            this.shutdownTimer.Enabled = false;

            // выключить будильник
            MainForm.alarmEvents[index].RingOff();
            if (soundPlayer != null)
            {
                soundPlayer.Stop();
                soundPlayer = null;
            }

            // The arguments ask the shutdown command to power off with zero delay.
            Process.Start("shutdown", "/s /t 0");
            this.Close();
            active = false;
        }

        private void Reset()
        {
            this.shutdownTimer.Enabled = false;

            // выключить будильник
            MainForm.alarmEvents[index].RingOff();
            if (soundPlayer != null)
            {
                soundPlayer.Stop();
                soundPlayer = null;
            }

            // The same command with /r, which restarts instead of powering off.
            Process.Start("shutdown", "/r /t 0");
            this.Close();
            active = false;
        }
    }
}
