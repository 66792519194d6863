namespace WindowsFormsApplication1
{
    partial class AlarmListForm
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlarmListForm));
            this.trayButton = new System.Windows.Forms.PictureBox();
            this.baseItemList = new System.Windows.Forms.ImageList(this.components);
            this.buttonsItemList = new System.Windows.Forms.ImageList(this.components);
            this.itemDescriptionBox = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.trayButton)).BeginInit();
            this.SuspendLayout();
            // 
            // trayButton
            // 
            this.trayButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.trayButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.trayButton.Image = ((System.Drawing.Image)(resources.GetObject("trayButton.Image")));
            this.trayButton.Location = new System.Drawing.Point(0, 0);
            this.trayButton.Name = "trayButton";
            this.trayButton.Size = new System.Drawing.Size(250, 20);
            this.trayButton.TabIndex = 0;
            this.trayButton.TabStop = false;
            this.trayButton.Click += new System.EventHandler(this.trayButton_Click);
            this.trayButton.MouseLeave += new System.EventHandler(this.trayButton_MouseLeave);
            this.trayButton.MouseMove += new System.Windows.Forms.MouseEventHandler(this.trayButton_MouseMove);
            // 
            // baseItemList
            // 
            this.baseItemList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("baseItemList.ImageStream")));
            this.baseItemList.TransparentColor = System.Drawing.Color.Transparent;
            this.baseItemList.Images.SetKeyName(0, "al_item_base_off.png");
            this.baseItemList.Images.SetKeyName(1, "al_item_base_on.png");
            // 
            // buttonsItemList
            // 
            this.buttonsItemList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("buttonsItemList.ImageStream")));
            this.buttonsItemList.TransparentColor = System.Drawing.Color.Transparent;
            this.buttonsItemList.Images.SetKeyName(0, "al_item_everyday_off.png");
            this.buttonsItemList.Images.SetKeyName(1, "al_item_everyday_on.png");
            this.buttonsItemList.Images.SetKeyName(2, "al_item_active_off.png");
            this.buttonsItemList.Images.SetKeyName(3, "al_item_active_on.png");
            // 
            // itemDescriptionBox
            // 
            this.itemDescriptionBox.BackColor = System.Drawing.Color.DarkSlateBlue;
            this.itemDescriptionBox.Cursor = System.Windows.Forms.Cursors.Default;
            this.itemDescriptionBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.itemDescriptionBox.ForeColor = System.Drawing.Color.White;
            this.itemDescriptionBox.Location = new System.Drawing.Point(0, 20);
            this.itemDescriptionBox.Multiline = true;
            this.itemDescriptionBox.Name = "itemDescriptionBox";
            this.itemDescriptionBox.ReadOnly = true;
            this.itemDescriptionBox.Size = new System.Drawing.Size(250, 80);
            this.itemDescriptionBox.TabIndex = 1;
            this.itemDescriptionBox.TabStop = false;
            this.itemDescriptionBox.Enter += new System.EventHandler(this.itemDescriptionBox_Enter);
            // 
            // AlarmListForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(250, 400);
            this.Controls.Add(this.itemDescriptionBox);
            this.Controls.Add(this.trayButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "AlarmListForm";
            this.ShowInTaskbar = false;
            this.Text = "AlarmListForm";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.AlarmListForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.trayButton)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox trayButton;
        private System.ComponentModel.IContainer components = null;
        public System.Windows.Forms.ImageList baseItemList;
        public System.Windows.Forms.ImageList buttonsItemList;
        public System.Windows.Forms.TextBox itemDescriptionBox;
    }
}
