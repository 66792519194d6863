namespace WindowsFormsApplication1
{
    partial class OptionsForm
    {
        /// <summary>
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором форм Windows

        /// <summary>
        /// Обязательный метод для поддержки конструктора - не изменяйте
        /// содержимое данного метода при помощи редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionsForm));
            this.langLabel = new System.Windows.Forms.Label();
            this.languageCheck = new System.Windows.Forms.ComboBox();
            this.shortcutLabel = new System.Windows.Forms.Label();
            this.shortcutCatcher = new System.Windows.Forms.TextBox();
            this.optCloseButton = new System.Windows.Forms.PictureBox();
            this.shiftModBox = new System.Windows.Forms.CheckBox();
            this.autorunBox = new System.Windows.Forms.CheckBox();
            this.alarmSoundOnly = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.optCloseButton)).BeginInit();
            this.SuspendLayout();
            // 
            // langLabel
            // 
            this.langLabel.AutoSize = true;
            this.langLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.langLabel.ForeColor = System.Drawing.Color.White;
            this.langLabel.Location = new System.Drawing.Point(12, 35);
            this.langLabel.Name = "langLabel";
            this.langLabel.Size = new System.Drawing.Size(103, 13);
            this.langLabel.TabIndex = 0;
            this.langLabel.Text = "Язык (language)";
            // 
            // languageCheck
            // 
            this.languageCheck.BackColor = System.Drawing.Color.White;
            this.languageCheck.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.languageCheck.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.languageCheck.FormattingEnabled = true;
            this.languageCheck.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.languageCheck.Items.AddRange(new object[] {
            "Русский",
            "English"});
            this.languageCheck.Location = new System.Drawing.Point(121, 32);
            this.languageCheck.Name = "languageCheck";
            this.languageCheck.Size = new System.Drawing.Size(121, 21);
            this.languageCheck.TabIndex = 1;
            this.languageCheck.SelectedIndexChanged += new System.EventHandler(this.languageCheck_SelectedIndexChanged);
            this.languageCheck.MouseLeave += new System.EventHandler(this.languageCheck_MouseLeave);
            this.languageCheck.MouseMove += new System.Windows.Forms.MouseEventHandler(this.languageCheck_MouseMove);
            // 
            // shortcutLabel
            // 
            this.shortcutLabel.AutoSize = true;
            this.shortcutLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.shortcutLabel.ForeColor = System.Drawing.Color.White;
            this.shortcutLabel.Location = new System.Drawing.Point(12, 99);
            this.shortcutLabel.Name = "shortcutLabel";
            this.shortcutLabel.Size = new System.Drawing.Size(167, 13);
            this.shortcutLabel.TabIndex = 0;
            this.shortcutLabel.Text = "Клавиши быстрого вызова";
            // 
            // shortcutCatcher
            // 
            this.shortcutCatcher.BackColor = System.Drawing.Color.White;
            this.shortcutCatcher.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.shortcutCatcher.Location = new System.Drawing.Point(126, 117);
            this.shortcutCatcher.Name = "shortcutCatcher";
            this.shortcutCatcher.ReadOnly = true;
            this.shortcutCatcher.Size = new System.Drawing.Size(112, 20);
            this.shortcutCatcher.TabIndex = 2;
            this.shortcutCatcher.KeyDown += new System.Windows.Forms.KeyEventHandler(this.shortcutCatcher_KeyDown);
            this.shortcutCatcher.MouseLeave += new System.EventHandler(this.shortcutCatcher_MouseLeave);
            this.shortcutCatcher.MouseMove += new System.Windows.Forms.MouseEventHandler(this.shortcutCatcher_MouseMove);
            // 
            // optCloseButton
            // 
            this.optCloseButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.optCloseButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.optCloseButton.Image = ((System.Drawing.Image)(resources.GetObject("optCloseButton.Image")));
            this.optCloseButton.Location = new System.Drawing.Point(0, 0);
            this.optCloseButton.Name = "optCloseButton";
            this.optCloseButton.Size = new System.Drawing.Size(250, 20);
            this.optCloseButton.TabIndex = 3;
            this.optCloseButton.TabStop = false;
            this.optCloseButton.Click += new System.EventHandler(this.optCloseButton_Click);
            this.optCloseButton.MouseLeave += new System.EventHandler(this.optCloseButton_MouseLeave);
            this.optCloseButton.MouseMove += new System.Windows.Forms.MouseEventHandler(this.optCloseButton_MouseMove);
            // 
            // shiftModBox
            // 
            this.shiftModBox.AutoSize = true;
            this.shiftModBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.shiftModBox.ForeColor = System.Drawing.Color.White;
            this.shiftModBox.Location = new System.Drawing.Point(14, 121);
            this.shiftModBox.Name = "shiftModBox";
            this.shiftModBox.Size = new System.Drawing.Size(52, 17);
            this.shiftModBox.TabIndex = 5;
            this.shiftModBox.Text = "Shift";
            this.shiftModBox.UseVisualStyleBackColor = true;
            this.shiftModBox.CheckedChanged += new System.EventHandler(this.shiftModBox_CheckedChanged);
            // 
            // autorunBox
            // 
            this.autorunBox.AutoSize = true;
            this.autorunBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.autorunBox.ForeColor = System.Drawing.Color.White;
            this.autorunBox.Location = new System.Drawing.Point(15, 70);
            this.autorunBox.Name = "autorunBox";
            this.autorunBox.Size = new System.Drawing.Size(212, 17);
            this.autorunBox.TabIndex = 5;
            this.autorunBox.Text = "Запускать при старте Windows";
            this.autorunBox.UseVisualStyleBackColor = true;
            this.autorunBox.CheckedChanged += new System.EventHandler(this.autorunBox_CheckedChanged);
            // 
            // alarmSoundOnly
            // 
            this.alarmSoundOnly.AutoSize = true;
            this.alarmSoundOnly.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.alarmSoundOnly.ForeColor = System.Drawing.Color.White;
            this.alarmSoundOnly.Location = new System.Drawing.Point(15, 154);
            this.alarmSoundOnly.Name = "alarmSoundOnly";
            this.alarmSoundOnly.Size = new System.Drawing.Size(119, 17);
            this.alarmSoundOnly.TabIndex = 5;
            this.alarmSoundOnly.Text = "Игровой режим";
            this.alarmSoundOnly.UseVisualStyleBackColor = true;
            this.alarmSoundOnly.CheckedChanged += new System.EventHandler(this.alarmSoundOnly_CheckedChanged);
            this.alarmSoundOnly.MouseLeave += new System.EventHandler(this.alarmSoundOnly_MouseLeave);
            this.alarmSoundOnly.MouseMove += new System.Windows.Forms.MouseEventHandler(this.alarmSoundOnly_MouseMove);
            // 
            // OptionsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Black;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(250, 200);
            this.Controls.Add(this.autorunBox);
            this.Controls.Add(this.alarmSoundOnly);
            this.Controls.Add(this.shiftModBox);
            this.Controls.Add(this.optCloseButton);
            this.Controls.Add(this.shortcutCatcher);
            this.Controls.Add(this.languageCheck);
            this.Controls.Add(this.shortcutLabel);
            this.Controls.Add(this.langLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "OptionsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "OptionsForm";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.OptionsForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.optCloseButton)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label langLabel;
        private System.Windows.Forms.ComboBox languageCheck;
        private System.Windows.Forms.Label shortcutLabel;
        private System.Windows.Forms.TextBox shortcutCatcher;
        private System.Windows.Forms.PictureBox optCloseButton;
        private System.Windows.Forms.CheckBox shiftModBox;
        private System.Windows.Forms.CheckBox autorunBox;
        private System.Windows.Forms.CheckBox alarmSoundOnly;
        private System.ComponentModel.IContainer components = null;
    }
}
