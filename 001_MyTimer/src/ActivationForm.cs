/*
 * Shows a borderless, always-on-top activation window where the user types a key and sends it to
 * the activation manager. The constructor fills Russian and English text tables, builds the
 * controls, then rescales them for the screen DPI. Load and every hover or click handler pick text
 * by adding 10 times MainForm.GetLanguage() to a string index. The picture-box buttons swap images
 * on hover and press, and each control also pushes a help tip to the main form. The activation
 * result code is turned into a coloured message in warningLabel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace WindowsFormsApplication1
{
	public class ActivationForm : Form
	{
		/// <summary>
		/// Indices into strLabels for the four static texts; the language offset is added at each
		/// use.
		/// </summary>
		const int SID_CAPTION = 0;
		const int SID_NOTE = 1;
		const int SID_LINK = 2;
		const int SID_WARN = 3;
		
		/// <summary>
		/// Indices into strLabels for the outcome messages, one for each result code handled in
		/// activateButton_Click.
		/// </summary>
		const int SID_KEY_INCORRECT = 4;
		const int SID_KEY_CON_FAIL = 5;
		const int SID_KEY_USED = 6;
		const int SID_KEY_CORRECT = 7;
		
		/// <summary>
		/// Indices into strTips, the help texts that the handlers pass to
		/// mainForm.SetContextHelpText as the pointer moves.
		/// </summary>
		const int SID_DEFAULT = 0;		
		const int SID_CLOSE = 1;
		const int SID_RESET = 2;
		const int SID_ACTIV = 3;
		const int SID_LINK_TIP = 4;

		/// <summary>
		/// Its images come from mainForm.trayImageList, not from buttonsList.
		/// </summary>
		private PictureBox closeButton;		
		private TextBox keyEdit; // Указатель на поле ввода ключа активации
		private PictureBox resetButton;
		private PictureBox activateButton;
		private Label captionLabel;
		private Label noteLabel;
		private LinkLabel linkLabel;
		private Label warningLabel;
		/// <summary>
		/// Holds six images: slots 0 to 2 serve resetButton and slots 3 to 5 serve activateButton,
		/// used as the normal, hover and pressed states by the handlers below.
		/// </summary>
		private ImageList buttonsList;
		
		/// <summary>
		/// Owner passed to the constructor; it supplies the close-button images, the context help
		/// line and the activation manager.
		/// </summary>
		private MainForm mainForm;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ActivationForm));
			this.closeButton = new System.Windows.Forms.PictureBox();
			this.keyEdit = new System.Windows.Forms.TextBox();
			this.resetButton = new System.Windows.Forms.PictureBox();
			this.activateButton = new System.Windows.Forms.PictureBox();
			this.captionLabel = new System.Windows.Forms.Label();
			this.noteLabel = new System.Windows.Forms.Label();
			this.linkLabel = new System.Windows.Forms.LinkLabel();
			this.warningLabel = new System.Windows.Forms.Label();
			this.buttonsList = new System.Windows.Forms.ImageList(this.components);
			((System.ComponentModel.ISupportInitialize)(this.closeButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.resetButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.activateButton)).BeginInit();
			this.SuspendLayout();
			// 
			// closeButton
			// 
			this.closeButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.closeButton.Location = new System.Drawing.Point(0, 0);
			this.closeButton.Name = "closeButton";
			this.closeButton.Size = new System.Drawing.Size(250, 16);
			this.closeButton.TabIndex = 0;
			this.closeButton.TabStop = false;
			this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
			this.closeButton.MouseLeave += new System.EventHandler(this.closeButton_MouseLeave);
			this.closeButton.MouseMove += new System.Windows.Forms.MouseEventHandler(this.closeButton_MouseMove);
			// 
			// keyEdit
			// 
			this.keyEdit.Location = new System.Drawing.Point(16, 51);
			this.keyEdit.Name = "keyEdit";
			this.keyEdit.Size = new System.Drawing.Size(218, 20);
			this.keyEdit.TabIndex = 1;
			// 
			// resetButton
			//
			this.resetButton.Location = new System.Drawing.Point(16, 160);
			this.resetButton.Name = "resetButton";
			this.resetButton.Size = new System.Drawing.Size(100, 25);
			this.resetButton.TabIndex = 2;
			this.resetButton.TabStop = false;
			this.resetButton.Click += new System.EventHandler(this.resetButton_Click);
			this.resetButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.resetButton_MouseDown);
			this.resetButton.MouseLeave += new System.EventHandler(this.resetButton_MouseLeave);
			this.resetButton.MouseMove += new System.Windows.Forms.MouseEventHandler(this.resetButton_MouseMove);
			// 
			// activateButton
			// 
			this.activateButton.Location = new System.Drawing.Point(134, 160);
			this.activateButton.Name = "activateButton";
			this.activateButton.Size = new System.Drawing.Size(100, 25);
			this.activateButton.TabIndex = 2;
			this.activateButton.TabStop = false;
			this.activateButton.Click += new System.EventHandler(this.activateButton_Click);
			this.activateButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.activateButton_MouseDown);
			this.activateButton.MouseLeave += new System.EventHandler(this.activateButton_MouseLeave);
			this.activateButton.MouseMove += new System.Windows.Forms.MouseEventHandler(this.activateButton_MouseMove);
			// 
			// captionLabel
			// 
			this.captionLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.captionLabel.ForeColor = System.Drawing.Color.White;
			this.captionLabel.Location = new System.Drawing.Point(16, 27);
			this.captionLabel.Name = "captionLabel";
			this.captionLabel.Size = new System.Drawing.Size(218, 13);
			this.captionLabel.TabIndex = 3;
			this.captionLabel.Text = "Код активации";
			this.captionLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// noteLabel
			// 
			this.noteLabel.ForeColor = System.Drawing.Color.White;
			this.noteLabel.Location = new System.Drawing.Point(18, 82);
			this.noteLabel.Name = "noteLabel";
			this.noteLabel.Size = new System.Drawing.Size(128, 23);
			this.noteLabel.TabIndex = 4;
			this.noteLabel.Text = "Получить код можно на ";
			// 
			// linkLabel
			//
			this.linkLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.linkLabel.LinkColor = System.Drawing.Color.Green;
			this.linkLabel.Location = new System.Drawing.Point(148, 82);
			this.linkLabel.Name = "linkLabel";
			this.linkLabel.Size = new System.Drawing.Size(90, 16);
			this.linkLabel.TabIndex = 5;
			this.linkLabel.TabStop = true;
			this.linkLabel.Text = "нашем сайте";
			this.linkLabel.Click += new System.EventHandler(this.linkLabel_Click);
			this.linkLabel.MouseLeave += new System.EventHandler(this.linkLabel_MouseLeave);
			this.linkLabel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.linkLabel_MouseMove);
			// 
			// warningLabel
			// 
			this.warningLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.warningLabel.ForeColor = System.Drawing.Color.Red;
			this.warningLabel.Location = new System.Drawing.Point(18, 98);
			this.warningLabel.Name = "warningLabel";
			this.warningLabel.Size = new System.Drawing.Size(216, 59);
            this.warningLabel.TabIndex = 4;
			this.warningLabel.Text = "Внимание! Сохраните этот код для активации продукта в случае переустановки системы! ";
			this.warningLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// buttonsList
			// 
			this.buttonsList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("buttonsList.ImageStream")));
			this.buttonsList.TransparentColor = System.Drawing.Color.Transparent;
			this.buttonsList.Images.SetKeyName(0, "act_buttons_rn.png");
			this.buttonsList.Images.SetKeyName(1, "act_buttons_rh.png");
			this.buttonsList.Images.SetKeyName(2, "act_buttons_rd.png");
			this.buttonsList.Images.SetKeyName(3, "act_buttons_an.png");
			this.buttonsList.Images.SetKeyName(4, "act_buttons_ah.png");
			this.buttonsList.Images.SetKeyName(5, "act_buttons_ad.png");						
			// 
			// ActivationForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.Black;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = new System.Drawing.Size(250, 200);
			this.Controls.Add(this.linkLabel);
			this.Controls.Add(this.warningLabel);
			this.Controls.Add(this.noteLabel);
			this.Controls.Add(this.captionLabel);
			this.Controls.Add(this.activateButton);
			this.Controls.Add(this.resetButton);
			this.Controls.Add(this.keyEdit);
			this.Controls.Add(this.closeButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "ActivationForm";
			this.ShowInTaskbar = false;
			this.Text = "ActivationForm";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.ActivationForm_Load);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ActivationForm_MouseMove);
			((System.ComponentModel.ISupportInitialize)(this.closeButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.resetButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.activateButton)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Both tables hold Russian text at slots 0 to 7 and English at slots 10 to 17, so SID + 10
		/// * language fits only language values 0 and 1; e.g. SID_KEY_USED with language 1 reads
		/// slot 16. Slots 8, 9 and 18, 19 stay null.
		/// </summary>
		private string[] strLabels = new string[20];
		private string[] strTips = new string[20];

		public ActivationForm(MainForm p_mainForm)
		{
			strLabels[0] = "Код активации";
			strLabels[1] = "Получить код можно на ";
			strLabels[2] = "нашем сайте";
			strLabels[3] = "Внимание! Сохраните этот код для активации продукта в случае переустановки системы!";
			strLabels[4] = "Ключ активации неверный";
			strLabels[5] = "Ошибка соединения с сервером активации. Попробуйте позже, пожалуйста";
			strLabels[6] = "Вы активировали программу этим ключом менее трёх дней назад, попробуйте позже, пожалуйста";
			strLabels[7] = "Активация произведена успешно! Перезапустите программу, пожалуйста.";
			
			strLabels[10] = "Activation key";
			strLabels[11] = "You can get the key from ";
			strLabels[12] = "our site";
			strLabels[13] = "Warning! Save your key after the activation. You will need it after Windows reinstallation.";
			strLabels[14] = "Activation key is incorrect";
			strLabels[15] = "Connection with activation server failed. Try later, please.";
			strLabels[16] = "You have activated ElvoVo less than three days ago. Try later, please.";
			strLabels[17] = "Activation was successful! Restart ElvoVo, please.";

			strTips[0] = "Окно активации";
			strTips[1] = "Закрыть";
			strTips[2] = "Очистить поле ввода";
			strTips[3] = "Активировать";
			strTips[4] = "Перейти на сайт Garlelia Studio";
			
			strTips[10] = "Activation window";
			strTips[11] = "Close the window";
			strTips[12] = "Reset the input field";
			strTips[13] = "Activate";
			strTips[14] = "Visit clockstudio.example for more info";

			mainForm = p_mainForm;
			// The strings are filled first; AdjustFormSize must come after InitializeComponent
			// because it rescales the controls that call creates.
			InitializeComponent();
			AdjustFormSize();
		}

		/// <summary>
		/// Replaces the designer's Russian texts with the ones for the current language, and sets
		/// the normal image on each button.
		/// </summary>
		private void ActivationForm_Load(object sender, EventArgs e)
		{
			// Загружаем кнопки из формы
			closeButton.Image  = mainForm.trayImageList.Images[0];
			resetButton.Image = buttonsList.Images[0];
			activateButton.Image = buttonsList.Images[3];
			captionLabel.Text = strLabels[SID_CAPTION + 10 * MainForm.GetLanguage()];
			
			noteLabel.Text = strLabels[SID_NOTE + 10 * MainForm.GetLanguage()];
			linkLabel.Text = strLabels[SID_LINK + 10 * MainForm.GetLanguage()];
			warningLabel.Text = strLabels[SID_WARN + 10  * MainForm.GetLanguage()];
		}
		
		/// <summary>
		/// Multiplies the form size, every control's bounds and each label font by 96 divided by
		/// the DPI of the form's graphics. At 120 DPI the factor is 0.8, so a width of 250 becomes
		/// 200 and resetButton's (16,160) becomes (12,128); the int casts truncate fractions.
		/// </summary>
		private void AdjustFormSize()
		{
            float dpiX = 96.0f, dpiY = 96.0f, kx = 1.0f, ky = 1.0f;
            Graphics newGraphics;
            newGraphics = this.CreateGraphics();
            dpiX = newGraphics.DpiX;
            dpiY = newGraphics.DpiY;

            kx = 96.0f / dpiX;
            ky = 96.0f / dpiY;
            
            int nFormWidth = (int)(kx * this.Width);
            int nFormHeight = (int)(ky * this.Height);

            // Отодвигаем форму левее если главная открыта
            if (Application.OpenForms[0].Visible)
            	this.SetBounds(Screen.PrimaryScreen.WorkingArea.Width - (nFormWidth + mainForm.Width), Screen.PrimaryScreen.WorkingArea.Height - mainForm.Height, nFormWidth, nFormHeight);
            else
            	this.SetBounds(Screen.PrimaryScreen.WorkingArea.Width - (nFormWidth), Screen.PrimaryScreen.WorkingArea.Height - nFormHeight, nFormWidth, nFormHeight);    
			// Подгоняем размер формы
            closeButton.SetBounds((int)(closeButton.Location.X * kx), (int)(closeButton.Location.Y * ky), (int)(closeButton.Width * kx), (int)(closeButton.Height  * ky));
            resetButton.SetBounds((int)(resetButton.Location.X * kx), (int)(resetButton.Location.Y * ky), (int)(resetButton.Width * kx), (int)(resetButton.Height  * ky));
            activateButton.SetBounds((int)(activateButton.Location.X * kx), (int)(activateButton.Location.Y * ky), (int)(activateButton.Width * kx), (int)(activateButton.Height  * ky));
			keyEdit.SetBounds((int)(keyEdit.Location.X * kx), (int)(keyEdit.Location.Y * ky), (int)(keyEdit.Width * kx), (int)(keyEdit.Height  * ky));			
            captionLabel.SetBounds((int)(captionLabel.Location.X * kx), (int)(captionLabel.Location.Y * ky), (int)(captionLabel.Width * kx), (int)(captionLabel.Height  * ky));
            noteLabel.SetBounds((int)(noteLabel.Location.X * kx), (int)(noteLabel.Location.Y * ky), (int)(noteLabel.Width * kx), (int)(noteLabel.Height  * ky));
            linkLabel.SetBounds((int)(linkLabel.Location.X * kx), (int)(linkLabel.Location.Y * ky), (int)(linkLabel.Width * kx), (int)(linkLabel.Height  * ky));
            warningLabel.SetBounds((int)(warningLabel.Location.X * kx), (int)(warningLabel.Location.Y * ky), (int)(warningLabel.Width * kx), (int)(warningLabel.Height  * ky));

			// Внутренняя информация формы
            captionLabel.Font = new System.Drawing.Font(captionLabel.Font.FontFamily, captionLabel.Font.Size * kx, captionLabel.Font.Style);
			noteLabel.Font = new System.Drawing.Font(noteLabel.Font.FontFamily, noteLabel.Font.Size * kx, noteLabel.Font.Style);
			linkLabel.Font = new System.Drawing.Font(linkLabel.Font.FontFamily, linkLabel.Font.Size * kx, linkLabel.Font.Style);
			warningLabel.Font = new System.Drawing.Font(warningLabel.Font.FontFamily, warningLabel.Font.Size * kx, warningLabel.Font.Style);
			
            newGraphics.Dispose();
		}
		
		/// <summary>
		/// A pointer over the bare form shows the general window tip; each control handler below
		/// sets its own tip and restores this one on MouseLeave.
		/// </summary>
		private void ActivationForm_MouseMove(object sender, MouseEventArgs e)
		{
			mainForm.SetContextHelpText(strTips[SID_DEFAULT + 10 * MainForm.GetLanguage()]);
		}
		
		private void closeButton_MouseMove(object sender, MouseEventArgs e)
		{
			// The hover image is slot 1 of the main form's tray list; slot 0 is the normal image
			// that MouseLeave restores.
			closeButton.Image  = mainForm.trayImageList.Images[1];
			mainForm.SetContextHelpText(strTips[SID_CLOSE + 10 * MainForm.GetLanguage()]);
		}
		
		private void closeButton_MouseLeave(object sender, EventArgs e)
		{
			closeButton.Image = mainForm.trayImageList.Images[0];
			mainForm.SetContextHelpText(strTips[SID_DEFAULT + 10 * MainForm.GetLanguage()]);
		}
		
		private void closeButton_Click(object sender, EventArgs e)
		{
			// The instance is disposed after closing, so it can't be shown again and a new
			// ActivationForm is needed.
			this.Close();
			this.Dispose();
		}
		
		private void resetButton_MouseMove(object sender, MouseEventArgs e)
		{
			resetButton.Image = buttonsList.Images[1];
			mainForm.SetContextHelpText(strTips[SID_RESET + 10 * MainForm.GetLanguage()]);
		}
		
		private void resetButton_MouseLeave(object sender, EventArgs e)
		{
			resetButton.Image = buttonsList.Images[0];
			mainForm.SetContextHelpText(strTips[SID_DEFAULT + 10 * MainForm.GetLanguage()]);
		}
		
		/// <summary>
		/// There is no MouseUp handler, so the pressed image stays until the next MouseMove sets
		/// the hover image.
		/// </summary>
		private void resetButton_MouseDown(object sender, MouseEventArgs e)
		{
			resetButton.Image = buttonsList.Images[2];
		}
		
		private void resetButton_Click(object sender, EventArgs e)
		{
			// Only the key text is cleared; warningLabel keeps any earlier result message.
			this.keyEdit.Text = "";
		}
		
		private void activateButton_MouseMove(object sender, MouseEventArgs e)
		{
			activateButton.Image = buttonsList.Images[4];
			mainForm.SetContextHelpText(strTips[SID_ACTIV + 10 * MainForm.GetLanguage()]);
		}
		
		private void activateButton_MouseLeave(object sender, EventArgs e)
		{
			activateButton.Image = buttonsList.Images[3];
			mainForm.SetContextHelpText(strTips[SID_DEFAULT + 10 * MainForm.GetLanguage()]);
		}
		
		private void activateButton_MouseDown(object sender, MouseEventArgs e)
		{
			activateButton.Image = buttonsList.Images[5];
		}
		
		/// <summary>
		/// Maps the code from the activation manager's A: 0 is a wrong key (red), 1 a connection
		/// failure (orange), 2 a key used recently (orange) and 10 success (green). Any other value
		/// shows the starting warning again. The call runs the web request on the UI thread, so the
		/// form waits for it.
		/// </summary>
		private void activateButton_Click(object sender, EventArgs e)
		{
			switch (mainForm.GetActivationManager().A(this.keyEdit.Text))
			{
				case 0:
				{
					this.warningLabel.ForeColor = Color.Red;
					this.warningLabel.Text = strLabels[SID_KEY_INCORRECT + 10 * MainForm.GetLanguage()];
				} break;

				case 1:
				{
					this.warningLabel.ForeColor = Color.Orange;
					this.warningLabel.Text = strLabels[SID_KEY_CON_FAIL + 10 * MainForm.GetLanguage()];
				} break;
					
				case 2:
				{
					this.warningLabel.ForeColor = Color.Orange;
					this.warningLabel.Text = strLabels[SID_KEY_USED + 10 * MainForm.GetLanguage()];
				} break;

				case 10:
				{
					this.warningLabel.ForeColor = Color.Green;
					this.warningLabel.Text = strLabels[SID_KEY_CORRECT + 10 * MainForm.GetLanguage()];
				} break;
				
				default:
				{
					this.warningLabel.ForeColor = Color.Red;
					this.warningLabel.Text = strLabels[SID_WARN + 10 * MainForm.GetLanguage()];
				} break;
			}
		}
		
		private void linkLabel_MouseLeave(object sender, EventArgs e)
		{
			mainForm.SetContextHelpText(strTips[SID_DEFAULT + 10 * MainForm.GetLanguage()]);
		}
		
		private void linkLabel_MouseMove(object sender, MouseEventArgs e)
		{
			mainForm.SetContextHelpText(strTips[SID_LINK_TIP + 10 * MainForm.GetLanguage()]);
		}
		
		private void linkLabel_Click(object sender, EventArgs e)
		{
			// Language 1 selects the English page and any other value the Russian one;
			// Process.Start opens the address with the system's default handler.
			string lang = "";
			if (MainForm.GetLanguage() == 1)
			{
				lang = "en";
			}
			else
			{
				lang ="ru";
			}
        	  System.Diagnostics.Process.Start("http://clockstudio.example/products.php?lang=" + lang + "&product=elvovo#Donate");
		}
	}
}
