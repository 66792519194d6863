/*
 * Shows a borderless, always-on-top info panel whose text depends on the status and language
 * reported by the MainForm passed to the constructor. The constructor fills a table of message
 * strings, builds the controls, then rescales the form and places it against the primary screen's
 * working area. The Load handler later fills in the version, the status message and the footer. A
 * picture strip at the top acts as the close control and swaps images from the main form's tray
 * image list on hover.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WindowsFormsApplication1
{
	public partial class AboutForm : Form
	{
		private const int SID_ACT = 0;
		/// <summary>
		/// Slot offsets within one language block of strLab; the Load handler adds 10 times the
		/// language value to pick the block.
		/// </summary>
		const int SID_EVAL1 = 1; const int SID_EVAL2 = 2; const int SID_EVAL3 = 3; const int SID_EXP = 4;
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.PictureBox closeButton;
        private MainForm mainForm;
        /// <summary>
        /// Holds two parallel blocks of five messages at slots 0-4 and 10-14; the other slots stay
        /// null.
        /// </summary>
        String[] strLab = new string[20];
		private System.Windows.Forms.Label productLabel;
		private System.Windows.Forms.Label companyLabel;
		private System.Windows.Forms.Label infoLabel;
		private System.Windows.Forms.LinkLabel mailLabel;

		public AboutForm(MainForm p_mainForm)
		{
            strLab[0] = "Это полная версия ElvoVo (Pro), в которой доступны все функции. Мы рады, что ElvoVo понравилась Вам! Вопросы и замечания по работе программы Вы можете присылать по адресу, указанному ниже.";
            strLab[1] = "Это оценочная версия ElvoVo, в которой в течение месяца доступны многие функции полной версии. Получить полную версию вы можете, выбрав в меню программы (щелчок правой кнопкой мыши на значке в трее) пункт \"Pro версия\"\r\n";
            strLab[2] = "Внимание! Срок действия оценочной версии подходит к концу! Теперь, когда Вы попробовали ElvoVo в действии, Вы можете перейти на бесплатную версию, или же оставить полную, выбрав в меню программы (щелчок правой кнопкой мыши на значке в трее) пункт \"Pro версия\"\r\n";
            strLab[3] = "Осталось дней: ";
            strLab[4] = "Это стандартная версия ElvoVo, в которой доступны основные функции программы. Получить полную версию вы можете, выбрав в меню программы (щелчок правой кнопкой мыши на значке в трее) пункт \"Pro версия\"";

            strLab[10] = "You have a registered copy (Pro version) of ElvoVo, where all functions are available. We're glad that you like ElvoVo! If you have some troubles with ElvoVo, you can send us email: just click on the link below.";
            strLab[11] = "You have an evaluation copy of ElvoVo, where many functions of Pro version are available within a month. You can get Pro version at any time: just right click on the ElvoVo tray icon and choose \"Pro version\" in the context menu\r\n";
            strLab[12] = "Attention! The evaluation period will soon expire! Now, when you tried ElvoVo, you can decide what to do next: use the Standard version with less functions or get the Pro version with all functions. You can get Pro version any time later: just right click on the ElvoVo tray icon and choose \"Pro version\" in the context menu\r\n";
            strLab[13] = "Days left: ";
            strLab[14] = "You have a Standard version of ElvoVo with main features. You can get Pro version at any time: just right click on the ElvoVo tray icon and choose \"Pro version\" in the context menu";
            
			// mainForm is assigned first because AdjustFormSize reads its width, and
			// AdjustFormSize must follow InitializeComponent, which creates the controls it
			// resizes.
			mainForm = p_mainForm;
			InitializeComponent();
			AdjustFormSize();
		}

		private void AboutForm_Load(object sender, EventArgs e)
		{
			closeButton.Image = mainForm.trayImageList.Images[0];
            // The version text comes from the file version resource of a fixed executable name in
            // the startup folder, not from the running assembly.
            System.Diagnostics.FileVersionInfo info = System.Diagnostics.FileVersionInfo.GetVersionInfo(System.Windows.Forms.Application.StartupPath + "\\" + "ElvoVo.exe");
            productLabel.Text = "ElvoVo ver. " + info.FileVersion;

            // Status 2 picks the slot-0 message, status 1 the evaluation message plus the days
            // left, and 0 or any other value the slot-4 message. Example: language 1, status 1 and
            // 5 days left gives strLab[11] + strLab[13] + " 5".
            switch (mainForm.GetStatMes())
            {
                case 0: infoLabel.Text = strLab[SID_EXP + 10 * MainForm.GetLanguage()];
                    break;
                // More than 3 days left keeps the plain evaluation text; 3 or fewer switches to
                // the slot-2 warning text.
                case 1: if (mainForm.GetDaysLeft() > 3)
                    {
                        infoLabel.Text = strLab[SID_EVAL1 + 10 * MainForm.GetLanguage()] + strLab[SID_EVAL3 + 10 * MainForm.GetLanguage()] + " " + mainForm.GetDaysLeft();
                    }
                    else
                    {
                        infoLabel.Text = strLab[SID_EVAL2 + 10 * MainForm.GetLanguage()] + strLab[SID_EVAL3 + 10 * MainForm.GetLanguage()] + " " + mainForm.GetDaysLeft();
                    }
                    break;
                case 2: infoLabel.Text = strLab[SID_ACT + 10 * MainForm.GetLanguage()];
                    break;
                default: infoLabel.Text = strLab[SID_EXP + 10 * MainForm.GetLanguage()];
                    break;

            }
            
			companyLabel.Text = "Garlelia Studio 2014 ©";
		}

		/// <summary>
		/// Multiplies the bounds of the form and of each control, and the label font sizes, by 96
		/// divided by the screen DPI, then docks the form to the bottom-right of the primary
		/// working area. Example: at 120 DPI the ratio is 0.8, so a 250-pixel-wide form becomes 200
		/// pixels wide and an 8.25-point font becomes 6.6 points.
		/// </summary>
		private void AdjustFormSize()
		{
			float xdpi = 96, ydpi = 96;
			float xratio = 1, yratio = 1;
			Graphics canvas = this.CreateGraphics();
			xdpi = canvas.DpiX;
			ydpi = canvas.DpiY;
			xratio = 96 / xdpi;
			yratio = 96 / ydpi;
			int frw = (int)(xratio * this.Width);
			int frh = (int)(yratio * this.Height);
            // When the first form in Application.OpenForms is visible, the panel is shifted left
            // by the main form's width so the two sit side by side; otherwise it touches the right
            // edge of the working area.
            if (Application.OpenForms[0].Visible)
                this.SetBounds(System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width - (frw + mainForm.Width), System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height - frh, frw, frh);
            else
                this.SetBounds(System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width - frw, System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height - frh, frw, frh);
			// Располагаем компоненты внутри формы
			closeButton.SetBounds((int)(closeButton.Location.X * xratio), (int)(closeButton.Location.Y * yratio),
				(int)(closeButton.Width * xratio), (int)(closeButton.Height * yratio));
			productLabel.SetBounds((int)(productLabel.Location.X * xratio), (int)(productLabel.Location.Y * yratio),
				(int)(productLabel.Width * xratio), (int)(productLabel.Height * yratio));
			infoLabel.SetBounds((int)(infoLabel.Location.X * xratio), (int)(infoLabel.Location.Y * yratio), 
				(int)(infoLabel.Width * xratio), (int)(infoLabel.Height * yratio));
			mailLabel.SetBounds((int)(mailLabel.Location.X * xratio), (int)(mailLabel.Location.Y * yratio), 
				(int)(mailLabel.Width * xratio), (int)(mailLabel.Height * yratio));
			companyLabel.SetBounds((int)(companyLabel.Location.X * xratio), (int)(companyLabel.Location.Y * yratio), 
				(int)(companyLabel.Width * xratio), (int)(companyLabel.Height * yratio));
			// Font sizes are scaled by the horizontal ratio alone.
			productLabel.Font = new Font(productLabel.Font.FontFamily, productLabel.Font.Size * xratio, productLabel.Font.Style);
			infoLabel.Font = new Font(infoLabel.Font.FontFamily, infoLabel.Font.Size * xratio, infoLabel.Font.Style);
			mailLabel.Font = new Font(mailLabel.Font.FontFamily, mailLabel.Font.Size * xratio, mailLabel.Font.Style);
			companyLabel.Font = new Font(companyLabel.Font.FontFamily, companyLabel.Font.Size * xratio, companyLabel.Font.Style);
			canvas.Dispose();
		}

        /// <summary>
        /// Hovering shows image 1 of the main form's tray image list, and leaving restores image 0,
        /// the one set on Load.
        /// </summary>
        private void closeButton_MouseMove(object sender, MouseEventArgs e)
        {
            closeButton.Image = mainForm.trayImageList.Images[1];
        }

        private void closeButton_MouseLeave(object sender, EventArgs e)
        {
            closeButton.Image = mainForm.trayImageList.Images[0];
        }

        private void closeButton_MouseClick(object sender, MouseEventArgs e)
        {
            this.Close();
            this.Dispose();
        }

        private void mailLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Passes a mailto URI to Process.Start so the system's mail handler opens a new
            // message.
            System.Diagnostics.Process.Start("mailto:support@ralvenex.ru");
        }
	}
}
