/*
 * Settings panel for language, start-with-Windows, game mode and the shortcut key, all kept in
 * static fields of MainForm. The constructor fills the label and tip tables and scales and places
 * the form; Load then copies the static settings into the controls. Each control handler writes
 * its change straight back to MainForm, and the autorun box also writes the current user's Run
 * registry key at once; the close button calls SaveConfig before closing. Hover handlers send
 * localized tips to the main form's help text.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Security.AccessControl;

namespace WindowsFormsApplication1
{
    public partial class OptionsForm : Form
    {
        MainForm mainForm;

        /// <summary>
        /// Both tables are indexed as id + 10 * language, with Russian in 0–9 and English in 10–19;
        /// ids given no string leave their slot null.
        /// </summary>
        private String[] strLabels = new String[20];
        private String[] strTips = new String[20];

        private const int SID_DEFAULT = 0;
        private const int SID_LANG = 1;
        private const int SID_SHCUTS = 2;
        private const int SID_CLOSE = 3;
        private const int SID_AUTORUN = 4;
        private const int SID_SOUND_ONLY = 5;

        public OptionsForm(MainForm p_mainForm)
        {
            strLabels[SID_SHCUTS] = "Клавиши быстрого вызова";
            strLabels[SID_AUTORUN] = "Запускать при старте Windows";
            strLabels[SID_SOUND_ONLY] = "Игровой режим";
            strLabels[10 + SID_SHCUTS] = "Shortcuts";
            strLabels[10 + SID_AUTORUN] = "Run when Windows starts";
            strLabels[10 + SID_SOUND_ONLY] = "Game mode";
            strTips[SID_DEFAULT] = "Настройки";
            strTips[SID_LANG] = "Выбор языка интерфейса";
            strTips[SID_SHCUTS] = "Нажмите любую клавишу в поле ввода";
            strTips[SID_SOUND_ONLY] = "Фоновый режим для оповещений";
            strTips[SID_CLOSE] = "Закрыть настройки";
            strTips[10 + SID_DEFAULT] = "Options";
            strTips[10 + SID_LANG] = "Choose an interface language";
            strTips[10 + SID_SHCUTS] = "Click on the textbox and press any key";
            strTips[10 + SID_SOUND_ONLY] = "Notifications in the background";
            strTips[10 + SID_CLOSE] = "Exit the options";

            mainForm = p_mainForm;

            InitializeComponent();

            AdjustFormSize();
        }

        private void OptionsForm_Load(object sender, EventArgs e)
        {
            // Setting Checked here raises the matching CheckedChanged handler when the value
            // differs, so loading can itself write to MainForm and, for autorun, to the registry.
            autorunBox.Checked = MainForm.autorun;
            alarmSoundOnly.Checked = MainForm.alarmSoundOnly;

            int language = MainForm.GetLanguage();
            // Labels are set first from the stored language; the SelectedIndex assignment below
            // moves the drop-down list off its initial -1, which runs
            // languageCheck_SelectedIndexChanged.
            SetFormLanguage(language);
            languageCheck.SelectedIndex = language;

            String scText = "";

            // The shortcut text is built the same way in three handlers: an optional "Shift + "
            // prefix plus the key name, for example "Shift + F9".
            if (MainForm.shiftMod) scText += "Shift + ";
            scText += MainForm.scKey;

            shortcutCatcher.Text = scText;
            shiftModBox.Checked = MainForm.shiftMod;

            optCloseButton.Image = mainForm.trayImageList.Images[0];
        }

        private void AdjustFormSize()
        {
            float DpiX = 96, DpiY = 96, rateX = 1, rateY = 1;

            Graphics g = this.CreateGraphics();

            DpiX = g.DpiX;
            DpiY = g.DpiY;
            rateX = 96 / DpiX;
            rateY = 96 / DpiY;

            int width = (int)(rateX * this.Width), height = (int)(rateY * this.Height);

            // Places the form at the right edge of the primary working area, just above the first
            // form in Application.OpenForms; with a working height of 1040, that form 60 high and
            // this form 200 high, y = 780.
            this.SetBounds(System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width - width, System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height - (height + System.Windows.Forms.Application.OpenForms[0].Height), width, height);
            // Every control's location and size is multiplied by 96/DPI; at 144 DPI the factor is
            // about 0.67, so the 250×20 close bar becomes 166×13.
            optCloseButton.SetBounds((int)(optCloseButton.Location.X * rateX), (int)(optCloseButton.Location.Y * rateY), (int)(optCloseButton.Width * rateX), (int)(optCloseButton.Height * rateY));
            languageCheck.SetBounds((int)(languageCheck.Location.X * rateX), (int)(languageCheck.Location.Y * rateY), (int)(languageCheck.Width * rateX), (int)(languageCheck.Height * rateY));
            autorunBox.SetBounds((int)(autorunBox.Location.X * rateX), (int)(autorunBox.Location.Y * rateY), (int)(autorunBox.Width * rateX), (int)(autorunBox.Height * rateY));
            alarmSoundOnly.SetBounds((int)(alarmSoundOnly.Location.X * rateX), (int)(alarmSoundOnly.Location.Y * rateY), (int)(alarmSoundOnly.Width * rateX), (int)(alarmSoundOnly.Height * rateY));
            shiftModBox.SetBounds((int)(shiftModBox.Location.X * rateX), (int)(shiftModBox.Location.Y * rateY), (int)(shiftModBox.Width * rateX), (int)(shiftModBox.Height * rateY));
            shortcutCatcher.SetBounds((int)(shortcutCatcher.Location.X * rateX), (int)(shortcutCatcher.Location.Y * rateY), (int)(shortcutCatcher.Width * rateX), (int)(shortcutCatcher.Height * rateY));
            langLabel.SetBounds((int)(langLabel.Location.X * rateX), (int)(langLabel.Location.Y * rateY), (int)(langLabel.Width * rateX), (int)(langLabel.Height * rateY));
            shortcutLabel.SetBounds((int)(shortcutLabel.Location.X * rateX), (int)(shortcutLabel.Location.Y * rateY), (int)(shortcutLabel.Width * rateX), (int)(shortcutLabel.Height * rateY));

            // Only the labels and check boxes get scaled fonts; the combo box and the shortcut
            // text box keep theirs.
            langLabel.Font = new Font(langLabel.Font.FontFamily, langLabel.Font.Size * rateX, langLabel.Font.Style);
            shortcutLabel.Font = new Font(shortcutLabel.Font.FontFamily, shortcutLabel.Font.Size * rateX, shortcutLabel.Font.Style);
            autorunBox.Font = new Font(autorunBox.Font.FontFamily, autorunBox.Font.Size * rateX, autorunBox.Font.Style);
            alarmSoundOnly.Font = new Font(alarmSoundOnly.Font.FontFamily, alarmSoundOnly.Font.Size * rateX, alarmSoundOnly.Font.Style);
            shiftModBox.Font = new Font(shiftModBox.Font.FontFamily, shiftModBox.Font.Size * rateX, shiftModBox.Font.Style);

            g.Dispose();
        }
        

        private void optCloseButton_Click(object sender, EventArgs e)
        {
            // Saves the settings the handlers have already written to MainForm before the form
            // closes.
            mainForm.SaveConfig();

            this.Close();
        }

        private void languageCheck_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The global language is changed first, so later GetLanguage calls in the tip handlers
            // already use the new half of strTips.
            MainForm.ChangeLanguage(languageCheck.SelectedIndex);
            SetFormLanguage(languageCheck.SelectedIndex);
        }

        private void SetFormLanguage(int p_language)
        {
            // p_language follows the combo order, 0 for Russian and 1 for English; the English
            // autorun text is slot 14.
            shortcutLabel.Text = strLabels[SID_SHCUTS + p_language * 10];
            autorunBox.Text = strLabels[SID_AUTORUN + p_language * 10];
            alarmSoundOnly.Text = strLabels[SID_SOUND_ONLY + p_language * 10];
        }

        /// <summary>
        /// Reports whether the current user's Run key holds the ElvoVo value; on a 64-bit system it
        /// opens the 64-bit registry view explicitly.
        /// </summary>
        public static bool CheckAutorun()
        {
            Microsoft.Win32.RegistryKey rk;

            if (Environment.Is64BitOperatingSystem)
            {
                rk = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.CurrentUser, Microsoft.Win32.RegistryView.Registry64).OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run\");
                using (rk)
                    if (rk.GetValue("ElvoVo") != null)
                        return true;
                    else
                        return false;
            }
            else
            {
                rk = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run\");
                using (rk)
                    if (rk.GetValue("ElvoVo") != null)
                        return true;
                    else
                        return false;
            }
        }

        /// <summary>
        /// Adds or removes the ElvoVo value in the current user's Run key, choosing the registry
        /// view the same way as CheckAutorun.
        /// </summary>
        private void SetAutorun(bool state)
        {
            Microsoft.Win32.RegistryKey rk;
            
            if (Environment.Is64BitOperatingSystem)
            {
                rk = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.CurrentUser, Microsoft.Win32.RegistryView.Registry64).OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run\", Microsoft.Win32.RegistryKeyPermissionCheck.ReadWriteSubTree, RegistryRights.SetValue);
            }
            else
            {
                rk = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run\", true);
            }

            using (rk)
                if (state)
                {
                    // The stored value is the full path of the running executable.
                    rk.SetValue("ElvoVo", Application.ExecutablePath);
                }
                else
                {
                    // Passing false means that removing a value which is not there raises no
                    // error.
                    rk.DeleteValue("ElvoVo", false);
                }


        }

        private void shortcutCatcher_KeyDown(object sender, KeyEventArgs e)
        {
            // Any key pressed in the read-only box becomes the shortcut; KeyCode carries no
            // modifiers, so only the Shift check box adds one.
            MainForm.scKey = e.KeyCode;

            String scText = "";

            if (MainForm.shiftMod) scText += "Shift + ";
            scText += MainForm.scKey;

            shortcutCatcher.Text = scText;
        }

        /// <summary>
        /// Each MouseMove shows that control's tip and each MouseLeave restores the default
        /// "Options" tip, both in the current language.
        /// </summary>
        private void languageCheck_MouseMove(object sender, MouseEventArgs e)
        {
            mainForm.SetContextHelpText(strTips[SID_LANG + MainForm.GetLanguage() * 10]);
        }

        private void languageCheck_MouseLeave(object sender, EventArgs e)
        {
            mainForm.SetContextHelpText(strTips[SID_DEFAULT + MainForm.GetLanguage() * 10]);
        }

        private void shortcutCatcher_MouseMove(object sender, MouseEventArgs e)
        {
            mainForm.SetContextHelpText(strTips[SID_SHCUTS + MainForm.GetLanguage() * 10]);
        }

        private void shortcutCatcher_MouseLeave(object sender, EventArgs e)
        {
            mainForm.SetContextHelpText(strTips[SID_DEFAULT + MainForm.GetLanguage() * 10]);
        }

        private void optCloseButton_MouseMove(object sender, MouseEventArgs e)
        {
            // Uses the same two trayImageList images as the list form's header: index 1 while
            // hovered, 0 otherwise.
            optCloseButton.Image = mainForm.trayImageList.Images[1];
            mainForm.SetContextHelpText(strTips[SID_CLOSE + MainForm.GetLanguage() * 10]);
        }

        private void optCloseButton_MouseLeave(object sender, EventArgs e)
        {
            optCloseButton.Image = mainForm.trayImageList.Images[0];
            mainForm.SetContextHelpText(strTips[SID_DEFAULT + MainForm.GetLanguage() * 10]);
        }

        private void autorunBox_CheckedChanged(object sender, EventArgs e)
        {
            MainForm.autorun = autorunBox.Checked;
            // The registry is written as soon as the box changes, not when the form closes.
            SetAutorun(autorunBox.Checked);
        }

        private void shiftModBox_CheckedChanged(object sender, EventArgs e)
        {
            // Rebuilds the shortcut text so the Shift prefix follows the box at once.
            MainForm.shiftMod = shiftModBox.Checked;

            String scText = "";

            if (MainForm.shiftMod) scText += "Shift + ";
            scText += MainForm.scKey;

            shortcutCatcher.Text = scText;
        }

        private void alarmSoundOnly_CheckedChanged(object sender, EventArgs e)
        {
            // Only the static flag changes here; it is saved when the close button runs
            // SaveConfig.
            MainForm.alarmSoundOnly = alarmSoundOnly.Checked;
        }

        private void alarmSoundOnly_MouseMove(object sender, MouseEventArgs e)
        {
            mainForm.SetContextHelpText(strTips[SID_SOUND_ONLY + MainForm.GetLanguage() * 10]);
        }

        private void alarmSoundOnly_MouseLeave(object sender, EventArgs e)
        {
            mainForm.SetContextHelpText(strTips[SID_DEFAULT + MainForm.GetLanguage() * 10]);
        }
    }
}
