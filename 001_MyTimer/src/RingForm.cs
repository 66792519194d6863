/*
 * Shows the borderless pop-up for a ringing alarm in the bottom-right corner of the primary
 * screen. It plays the alarm sound from the moment it is constructed and blinks its off button and
 * the main form's tray icon every half second. The description comes from MainForm.alarmEvents by
 * the index it was given. Clicking the button calls AlarmOff, which stops the sound, disarms that
 * event through RingOff, restores the normal tray icon and closes the form, letting AlarmEvent's
 * ShowDialog return.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Media;
using WindowsFormsApplication1.Properties;


namespace WindowsFormsApplication1
{
    public class RingForm : Form
    {
        private IContainer components = null;

        /// <summary>
        /// Only indices 0 (normal) and 1 (alarm) are filled, and the blink timer uses no others.
        /// </summary>
        private Icon[] trayIcons = new Icon[5];

        private PictureBox ringButton;
        private TextBox descriptionBox;
        private ToolTip ringTip;
        private ImageList offImageList;
        private Timer offButtonTimer;

        public bool active = false;

        /// <summary>
        /// Index of the image shown on the next timer tick, alternating 0 and 1.
        /// </summary>
        private int buttonImage = 0;

        private MainForm mainForm;
        private int eventIndex = 0;
        private SoundPlayer soundPlayer;

        public RingForm( MainForm p_mainForm, int p_eventIndex )
        {
            InitializeComponent();
            trayIcons[0] = WindowsFormsApplication1.Properties.Resources.icon_norm;
            trayIcons[1] = WindowsFormsApplication1.Properties.Resources.icon_alarm;
            // Runs before mainForm is set, so positioning relies on Application.OpenForms[0].
            AdjustFormSize();
            mainForm = p_mainForm;
            eventIndex = p_eventIndex;
            active = true;

            soundPlayer = new SoundPlayer( WindowsFormsApplication1.Properties.Resources.alarm );
            // Play starts the sound asynchronously, so the constructor returns while it plays.
            soundPlayer.Play();
        }

        protected override void Dispose( bool disposing )
        {
            if ( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Lets the form appear without taking focus from the window in use.
        /// </summary>
        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( RingForm ) );
            this.ringButton = new System.Windows.Forms.PictureBox();
            this.descriptionBox = new System.Windows.Forms.TextBox();
            this.ringTip = new System.Windows.Forms.ToolTip( this.components );
            this.offImageList = new System.Windows.Forms.ImageList( this.components );
            this.offButtonTimer = new System.Windows.Forms.Timer( this.components );
            ((System.ComponentModel.ISupportInitialize)(this.ringButton)).BeginInit();
            this.SuspendLayout();
            // 
            // ringButton
            // 
            this.ringButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ringButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ringButton.Image = ((System.Drawing.Image)(resources.GetObject( "ringButton.Image" )));
            this.ringButton.InitialImage = null;
            this.ringButton.Location = new System.Drawing.Point( 0, 4 );
            this.ringButton.Name = "ringButton";
            this.ringButton.Size = new System.Drawing.Size( 250, 30 );
            this.ringButton.TabIndex = 0;
            this.ringButton.TabStop = false;
            this.ringButton.Click += new System.EventHandler( this.ringButton_Click );
            // 
            // descriptionBox
            // 
            this.descriptionBox.BackColor = System.Drawing.Color.FromArgb( ((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))) );
            this.descriptionBox.Cursor = System.Windows.Forms.Cursors.Default;
            this.descriptionBox.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(204)) );
            this.descriptionBox.ForeColor = System.Drawing.Color.White;
            this.descriptionBox.Location = new System.Drawing.Point( 5, 35 );
            this.descriptionBox.Multiline = true;
            this.descriptionBox.Name = "descriptionBox";
            this.descriptionBox.ReadOnly = true;
            this.descriptionBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.descriptionBox.Size = new System.Drawing.Size( 240, 60 );
            this.descriptionBox.TabIndex = 1;
            this.descriptionBox.TabStop = false;
            this.descriptionBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.descriptionBox.Enter += new System.EventHandler( this.descriptionBox_Enter );
            // 
            // ringTip
            // 
            this.ringTip.ToolTipTitle = "Нажмите чтобы выключить";
            // 
            // offImageList
            // 
            this.offImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject( "offImageList.ImageStream" )));
            this.offImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.offImageList.Images.SetKeyName( 0, "ring_off.png" );
            this.offImageList.Images.SetKeyName( 1, "ring_off_highlight.png" );
            // 
            // offButtonTimer
            // 
            this.offButtonTimer.Enabled = true;
            this.offButtonTimer.Interval = 500;
            this.offButtonTimer.Tick += new System.EventHandler( this.offButtonTimer_Tick );
            // 
            // RingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 96F, 96F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Black;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject( "$this.BackgroundImage" )));
            this.ClientSize = new System.Drawing.Size( 250, 100 );
            this.Controls.Add( this.descriptionBox );
            this.Controls.Add( this.ringButton );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "RingForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "RingForm";
            this.Load += new System.EventHandler( this.RingForm_Load );
            ((System.ComponentModel.ISupportInitialize)(this.ringButton)).EndInit();
            this.ResumeLayout( false );
            this.PerformLayout();
        }

        private void ringButton_Click(object sender, EventArgs e)
        {
            AlarmOff();
        }

        private void RingForm_Load( object sender, EventArgs e )
        {
            // eventIndex must be a valid index into MainForm.alarmEvents, or loading the form
            // throws.
            this.descriptionBox.Text = MainForm.alarmEvents[eventIndex].description;
            this.descriptionBox.Select( 0, 0 );
            this.descriptionBox.ForeColor = Color.Green;
            this.ringButton.Image = offImageList.Images[0];
        }

        /// <summary>
        /// Scales the form and its two controls by 96 divided by the screen DPI and places the form
        /// at the bottom-right of the primary working area. At 120 DPI the multiplier is 0.8, so a
        /// 250-pixel width becomes 200.
        /// </summary>
        private void AdjustFormSize()
        {
        
            float X_DPI = 96;
            float Y_DPI = 96;

            float dpiX, dpiY;     // To be updated with user dpi during run-time.

            float multiplierW = 1;  // Neutralize.
            float multiplierH = 1;  // Multiplier, if any.

            dpiX = X_DPI;
            dpiY = Y_DPI;

            using ( Graphics GDI = this.CreateGraphics() )
            {

                dpiX = GDI.DpiX;
                dpiY = GDI.DpiY;

                multiplierW = 96F / dpiX;
                multiplierH = 96F / dpiY;

            }

            int newWidth = (int)( multiplierW * this.Width );
            int newHeight = (int)( multiplierH * this.Height );

            // If the first open form is visible, the pop-up is raised by that form's height so it
            // sits above it.
            if ( Application.OpenForms[0].Visible )
                this.SetBounds( Screen.PrimaryScreen.WorkingArea.Width - newWidth,
                    Screen.PrimaryScreen.WorkingArea.Height - ( newHeight + Application.OpenForms[0].Height ),
                    newWidth,
                    newHeight );
            else
                this.SetBounds( Screen.PrimaryScreen.WorkingArea.Width - newWidth,
                    Screen.PrimaryScreen.WorkingArea.Height - newHeight,
                    newWidth,
                    newHeight );

            ringButton.SetBounds( (int)( ringButton.Location.X * multiplierW ), (int)( ringButton.Location.Y * multiplierH ),
                                   (int)( ringButton.Width * multiplierW ), (int)( ringButton.Height * multiplierH ) );
            descriptionBox.SetBounds( (int)( descriptionBox.Location.X * multiplierW ), (int)( descriptionBox.Location.Y * multiplierH ),
                                       (int)( descriptionBox.Width * multiplierW ), (int)( descriptionBox.Height * multiplierH ) );
        }

        /// <summary>
        /// Fires every 500 ms, so the button image and tray icon swap twice per second.
        /// </summary>
        private void offButtonTimer_Tick( object sender, EventArgs e )
        {
            ringButton.Image = offImageList.Images[buttonImage];
            mainForm.trayIcon.Icon = trayIcons[buttonImage];

            buttonImage++;
            if ( buttonImage > 1 ) buttonImage = 0;
        }

        private void descriptionBox_Enter( object sender, EventArgs e )
        {
            // Keeps the read-only description from holding focus or a caret.
            ringButton.Focus();
        }

        /// <summary>
        /// Stops only the sound; the event stays armed and the form stays open.
        /// </summary>
        public void SoundOff()
        {
            if ( soundPlayer != null )
            {
                soundPlayer.Stop();
                soundPlayer = null;
            }
        }

        public void AlarmOff()
        {
            if ( soundPlayer != null )
            {
                soundPlayer.Stop();
                soundPlayer = null;
            }
            // Clears ringOn, and for a one-off event also active, so CheckDate stops matching it.
            MainForm.alarmEvents[eventIndex].RingOff();

            // Restores the normal icon, since the blink timer may have left the alarm icon
            // showing.
            mainForm.trayIcon.Icon = trayIcons[0];

            this.Close();
            Dispose();

            active = false;
        }
    }

}
