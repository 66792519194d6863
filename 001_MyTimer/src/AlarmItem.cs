/*
 * Builds one row of an alarm list: a read-only text box, two indicator pictures and a background
 * picture, all added to the list form and all reading the shared MainForm.alarmEvents entry at the
 * row's index. The indicators and text colours follow that event's active and everyday flags.
 * Mouse hover swaps the background image and pushes a hint into MainForm in the current language.
 * Clicking the text opens an AlarmForm dialog for the same index.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WindowsFormsApplication1
{
    public class AlarmItem
    {
        const Int32 SID_DEFAULT = 0;
        const Int32 SID_DESCRIPTION = 1;
        const Int32 SID_ACTIVE_IND = 2;
        const Int32 SID_EVERYDAY_IND = 3;

        /// <summary>
        /// Hint table split by language: a language value times 10 is added to the SID constants,
        /// so slots 0–3 hold one language and 10–13 the other; all other slots stay null.
        /// </summary>
        String[] strHints = new String[20];

        /// <summary>
        /// Position of this row's event in MainForm.alarmEvents; every getter reads the event live
        /// through it rather than from a copy.
        /// </summary>
        int index;

        AlarmListForm alarmListForm;
        MainForm mainForm;
        public PictureBox itemPanel;
        public PictureBox everyDayButton;
        public PictureBox activeButton;
        public TextBox itemDescription;

        public AlarmItem(AlarmListForm p_form, MainForm p_mainForm, int p_index)
        {
            strHints[0] = "Список событий";
            strHints[1] = "Нажмите для редактирования";
            strHints[2] = "Индикатор активности события";
            strHints[3] = "Индикатор повторяемости события";

            strHints[10] = "Event list";
            strHints[11] = "Click to edit the event";
            strHints[12] = "\"Event On / Off\" indicator";
            strHints[13] = "\"Repeat everyday\" indicator";

            index = p_index;
            mainForm = p_mainForm;
            this.alarmListForm = p_form;

            itemDescription = new TextBox();
            itemDescription.Text = GetFullDescription();
            itemDescription.Cursor = System.Windows.Forms.Cursors.Hand;
            itemDescription.Name = "itemDescription" + index.ToString();
            itemDescription.Location = new System.Drawing.Point(10, 0);
            itemDescription.Size = new System.Drawing.Size(180, 10);
            itemDescription.TabStop = false;
            itemDescription.ReadOnly = true;

            everyDayButton = new PictureBox();
            everyDayButton.Cursor = System.Windows.Forms.Cursors.Hand;
            // SetEveryday and SetActive read alarmListForm's image list, and SetActive also
            // recolours itemDescription, so both must run after those fields are assigned.
            SetEveryday(MainForm.alarmEvents[index].IsEveryDay());
            everyDayButton.Name = "everyDayButton" + index.ToString();
            everyDayButton.Size = new System.Drawing.Size(25, 30);
            everyDayButton.Location = new System.Drawing.Point(200, 0);

            activeButton = new PictureBox();
            activeButton.Cursor = System.Windows.Forms.Cursors.Hand;
            SetActive(MainForm.alarmEvents[index].IsActive());
            activeButton.Name = "activeButton" + index.ToString();
            activeButton.Size = new System.Drawing.Size(25, 30);
            activeButton.Location = new System.Drawing.Point(225, 0);

            itemPanel = new PictureBox();
            itemPanel.Cursor = System.Windows.Forms.Cursors.Hand;
            // Alpha 0 makes the background colour fully transparent, leaving only the image
            // visible.
            itemPanel.BackColor = System.Drawing.Color.FromArgb(0, 255, 255, 255);
            itemPanel.Image = p_form.baseItemList.Images[0];
            itemPanel.Name = "alarmPanel" + index.ToString();
            itemPanel.Size = new System.Drawing.Size(250, 30);
            itemPanel.Location = new System.Drawing.Point(0, 0);

            itemDescription.Enter += new EventHandler(alarmItem_Enter);
            itemDescription.MouseMove += new MouseEventHandler(alarmItem_MouseMove);
            itemDescription.MouseLeave += new EventHandler(alarmItem_MouseLeave);
            itemDescription.Click += new EventHandler(alarmItem_Click);
            activeButton.MouseMove += new MouseEventHandler(activeButton_MouseMove);
            activeButton.MouseLeave += new EventHandler(activeButton_MouseLeave);
            everyDayButton.MouseMove += new MouseEventHandler(everydayButton_MouseMove);
            everyDayButton.MouseLeave += new EventHandler(everydayButton_MouseLeave);
            
            // WinForms draws controls added earlier on top, so adding itemPanel last keeps it
            // behind the text box and the two indicators.
            p_form.Controls.Add(everyDayButton);
            p_form.Controls.Add(activeButton);
            p_form.Controls.Add(itemDescription);
            p_form.Controls.Add(itemPanel);
        }

        /// <summary>
        /// ShowDialog blocks until the editor closes; the edit form gets both forms and the index
        /// to work on the same event.
        /// </summary>
        private void alarmItem_Click(Object sender, EventArgs e)
        {
            AlarmForm alarmForm = new AlarmForm(mainForm, alarmListForm, index);
            alarmForm.ShowDialog();

        }

        private void alarmItem_MouseMove(Object sender, EventArgs e)
        {
            itemPanel.Image = alarmListForm.baseItemList.Images[1];
            alarmListForm.itemDescriptionBox.Text = GetDescription();
            // With a language value of 1 and SID_DESCRIPTION 1, this reads strHints[11].
            mainForm.SetContextHelpText(strHints[SID_DESCRIPTION + 10*MainForm.GetLanguage()]);
        }

        private void alarmItem_MouseLeave(Object sender, EventArgs e)
        {
            itemPanel.Image = alarmListForm.baseItemList.Images[0];
            alarmListForm.itemDescriptionBox.Text = "";
            mainForm.SetContextHelpText(strHints[SID_DEFAULT + 10 * MainForm.GetLanguage()]);
        }
        
        private void activeButton_MouseMove(Object sender, EventArgs e)
        {
            mainForm.SetContextHelpText(strHints[SID_ACTIVE_IND + 10 * MainForm.GetLanguage()]);
        }

        private void activeButton_MouseLeave(Object sender, EventArgs e)
        {
            mainForm.SetContextHelpText(strHints[SID_DEFAULT + 10 * MainForm.GetLanguage()]);
        }
        private void everydayButton_MouseMove(Object sender, EventArgs e)
        {
            mainForm.SetContextHelpText(strHints[SID_EVERYDAY_IND + 10 * MainForm.GetLanguage()]);
        }

        private void everydayButton_MouseLeave(Object sender, EventArgs e)
        {
            mainForm.SetContextHelpText(strHints[SID_DEFAULT + 10 * MainForm.GetLanguage()]);
        }

        /// <summary>
        /// Passes focus on to activeButton rather than keeping it in the read-only text box.
        /// </summary>
        private void alarmItem_Enter(Object sender, EventArgs e)
        {
            activeButton.Focus();
        }

        /// <summary>
        /// Changes only the displayed text; the event's stored description is left as it is.
        /// </summary>
        public void SetDescription(string txt)
        {
            itemDescription.Text = txt;
        }

        /// <summary>
        /// Returns an empty string when the event has no description, so unused slots show blank.
        /// Seconds are fixed at 0, and an invalid stored date throws from the DateTime constructor.
        /// An everyday event shows only its time, for example "07:30 - Wake"; any other event gets
        /// its long date before the time. Both formats follow the current culture.
        /// </summary>
        public string GetFullDescription()
        {
            string str = "";
            DateTime dt;
            if (MainForm.alarmEvents[index].description.Length > 0)
            {
                dt = new DateTime(MainForm.alarmEvents[index].year, MainForm.alarmEvents[index].month, MainForm.alarmEvents[index].day, MainForm.alarmEvents[index].hour, MainForm.alarmEvents[index].min, 0);
                if (MainForm.alarmEvents[index].IsEveryDay())
                    str = dt.ToShortTimeString() + " - " + MainForm.alarmEvents[index].description;
                else
                    str = dt.ToLongDateString() + " " + dt.ToShortTimeString() + " - " + MainForm.alarmEvents[index].description;
            }
                
            return str;
        }

        public string GetDescription()
        {
            return MainForm.alarmEvents[index].description;
        }

        /// <summary>
        /// Image 1 of buttonsItemList marks an everyday event, image 0 a one-time one.
        /// </summary>
        public void SetEveryday(bool on)
        {
            if (on)
                everyDayButton.Image = alarmListForm.buttonsItemList.Images[1];
            else
                everyDayButton.Image = alarmListForm.buttonsItemList.Images[0];
        }

        /// <summary>
        /// Images 3 and 2 mark on and off. The text colours change too, so the state can be seen in
        /// the text box as well.
        /// </summary>
        public void SetActive(bool on)
        {
            if (on)
            {
                activeButton.Image = alarmListForm.buttonsItemList.Images[3];
                itemDescription.BackColor = System.Drawing.Color.Green;
                itemDescription.ForeColor = System.Drawing.Color.Yellow;
            }
            else
            {
                activeButton.Image = alarmListForm.buttonsItemList.Images[2];
                itemDescription.BackColor = System.Drawing.Color.Black;
                itemDescription.ForeColor = System.Drawing.Color.Gray;
            }
        }

        /// <summary>
        /// Sets the same images and colours as SetActive(false) and SetEveryday(false) and blanks
        /// the text, but leaves the MainForm.alarmEvents entry unchanged.
        /// </summary>
        public void Clear()
        {
            activeButton.Image = alarmListForm.buttonsItemList.Images[2];
            everyDayButton.Image = alarmListForm.buttonsItemList.Images[0];
            itemDescription.Text = "";
            itemDescription.BackColor = System.Drawing.Color.Black;
            itemDescription.ForeColor = System.Drawing.Color.Gray;
        }

        /// <summary>
        /// Reports the background panel's location as the row's position.
        /// </summary>
        public System.Drawing.Point GetPosition()
        {
            return new System.Drawing.Point(itemPanel.Location.X, itemPanel.Location.Y);
        }
    }

 
}
