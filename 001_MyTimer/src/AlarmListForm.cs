/*
 * Borderless, topmost panel listing MAX_ITEMS alarm rows under a header button and a read-only
 * description box. The constructor fills the two-language hint table, builds the designer
 * controls, creates one AlarmItem per row, then calls AdjustFormSize, which rescales by DPI and
 * docks the form next to the main form. Hovering the header swaps its image from the main form's
 * trayImageList and sends a localized hint to the main form; clicking the header closes the list.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WindowsFormsApplication1
{
    public partial class AlarmListForm : Form
    {
        MainForm mainForm;
        /// <summary>
        /// Hint strings are indexed as id + 10 * language, with Russian in slots 0–9 and English in
        /// 10–19, so the English SID_TRAY_BUTTON hint is slot 11.
        /// </summary>
        private String[] strHints = new String[20];
        private const int MAX_ITEMS = 10;
        private const int ITEM_HEIGHT = 30;
        private const int SID_DEFAULT = 0;
        private const int SID_TRAY_BUTTON = 1;

        public AlarmItem[] alarmItems = new AlarmItem[MAX_ITEMS];

        public AlarmListForm(MainForm p_mainForm)
        {
            strHints[SID_DEFAULT] = "Список событий";
            strHints[SID_TRAY_BUTTON] = "Закрыть список событий";
            strHints[10 + SID_DEFAULT] = "Event list";
            strHints[10 + SID_TRAY_BUTTON] = "Close the event list";

            mainForm = p_mainForm;

            InitializeComponent();

            // Rows are created after InitializeComponent and before AdjustFormSize, because
            // AdjustFormSize reads each row's controls to lay them out.
            for (int i = 0; i < MAX_ITEMS; i++)
            {
                alarmItems[i] = new AlarmItem(this, mainForm, i);
            }

            AdjustFormSize();
        }

        private void AlarmListForm_Load(object sender, EventArgs e)
        {

        }

        private void AdjustFormSize()
        {
            float DpiX = 96, DpiY = 96, rateX = 1, rateY = 1;
            
            Graphics g = this.CreateGraphics();

            DpiX = g.DpiX;
            DpiY = g.DpiY;
            // Factor that maps current pixels to 96-DPI pixels; at 120 DPI it is 0.8, so a width
            // of 300 becomes 240.
            rateX = 96/DpiX;
            rateY = 96/DpiY;

            int width = (int)(rateX * this.Width), height = (int)(rateY * this.Height);

            // Docks to the bottom right of the primary working area: left of the main form
            // normally, or stacked above it when smallResolution is set. For example, working
            // width 1920, list width 250 and main width 300 give x = 1370.
            if (mainForm.smallResolution == false)
                this.SetBounds(System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width - (width + mainForm.Width), System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height - height, width, height);
            else
                this.SetBounds(System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width - width, System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height - (height + mainForm.Height), width, height);

            itemDescriptionBox.SetBounds(0 , (int)(itemDescriptionBox.Location.Y * rateY), (int)(itemDescriptionBox.Width * rateX), (int)(itemDescriptionBox.Height * rateY));
            itemDescriptionBox.Font = new Font(itemDescriptionBox.Font.FontFamily, itemDescriptionBox.Font.Size * rateX, itemDescriptionBox.Font.Style);
            trayButton.SetBounds((int)(trayButton.Location.X * rateX), (int)(trayButton.Location.Y * rateY), (int)(trayButton.Width * rateX), (int)(trayButton.Height * rateY));
            
            // Rows start below the header and the description box; with the designer heights of 20
            // and 80, that is y = 100.
            int offset = trayButton.Height + itemDescriptionBox.Height;
            // Scaling is reset to 1 here, so the rows keep their own sizes and are only stacked.
            rateX = 1;
            rateY = 1;

            for (int i = 0; i < MAX_ITEMS; i++)
            {
                // Row i sits at offset + i * panel height; with 30-pixel panels, row 3 starts at
                // 190.
                alarmItems[i].itemPanel.SetBounds(0, (int)(offset + alarmItems[i].itemPanel.Height * rateY * i), (int)(alarmItems[i].itemPanel.Width * rateX), (int)(alarmItems[i].itemPanel.Height * rateY));
                // The buttons take the panel's Y, which has already been moved on the line above,
                // so this order must be kept.
                alarmItems[i].everyDayButton.SetBounds((int)(alarmItems[i].everyDayButton.Location.X * rateX), alarmItems[i].itemPanel.Location.Y, (int)(alarmItems[i].everyDayButton.Width * rateX), (int)(alarmItems[i].everyDayButton.Height * rateY));
                alarmItems[i].activeButton.SetBounds((int)(alarmItems[i].activeButton.Location.X * rateX), alarmItems[i].itemPanel.Location.Y, (int)(alarmItems[i].activeButton.Width * rateX), (int)(alarmItems[i].activeButton.Height * rateY));
                // Centers the description vertically in the row: panel Y + half the panel height −
                // half its own height.
                alarmItems[i].itemDescription.SetBounds((int)(alarmItems[i].itemDescription.Location.X * rateX), alarmItems[i].itemPanel.Location.Y + alarmItems[i].itemPanel.Height/2 - alarmItems[i].itemDescription.Height/2, (int)(alarmItems[i].itemDescription.Width * rateX), (int)(alarmItems[i].itemDescription.Height * rateY));
                alarmItems[i].itemDescription.Font = new Font(alarmItems[i].itemDescription.Font.FontFamily, alarmItems[i].itemDescription.Font.Size * rateX, alarmItems[i].itemDescription.Font.Style);
            }

            g.Dispose();
        }

        private void trayButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void trayButton_MouseMove(object sender, MouseEventArgs e)
        {
            trayButton.Image = mainForm.trayImageList.Images[1];
            // Language 0 or 1 selects the Russian or the English half of strHints.
            mainForm.SetContextHelpText(strHints[SID_TRAY_BUTTON + 10 * MainForm.GetLanguage()]);
        }

        private void trayButton_MouseLeave(object sender, EventArgs e)
        {
            trayButton.Image = mainForm.trayImageList.Images[0];
            mainForm.SetContextHelpText(strHints[SID_DEFAULT + 10 * MainForm.GetLanguage()]);
        }

        private void itemDescriptionBox_Enter(object sender, EventArgs e)
        {
            // Moves focus to the header, so the read-only description box gives it up as soon as
            // it gets it.
            trayButton.Focus();
        }
    } //-- AlarmListForm

    /// <summary>
    /// Event data type whose single index property has no access modifier and is therefore private.
    /// </summary>
    public class AlarmItem_EventArgs : EventArgs
    {
        int index { get; set; }
    }
} //-- namespace
