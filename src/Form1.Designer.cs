namespace DATA_LOCKER
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.labelMsg = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.optionRandFile = new System.Windows.Forms.CheckBox();
            this.progressBar2 = new System.Windows.Forms.ProgressBar();
            this.linkAbout1 = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.InitialImage = null;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(294, 286);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseMove);
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            this.pictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseDown);
            this.pictureBox1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseUp);
            // 
            // labelMsg
            // 
            this.labelMsg.Cursor = System.Windows.Forms.Cursors.Default;
            this.labelMsg.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMsg.Location = new System.Drawing.Point(12, 228);
            this.labelMsg.Name = "labelMsg";
            this.labelMsg.Size = new System.Drawing.Size(270, 17);
            this.labelMsg.TabIndex = 1;
            this.labelMsg.Text = "Drag-drop files to lock it.";
            this.labelMsg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelMsg.MouseMove += new System.Windows.Forms.MouseEventHandler(this.labelMsg_MouseMove);
            this.labelMsg.MouseDown += new System.Windows.Forms.MouseEventHandler(this.labelMsg_MouseDown);
            this.labelMsg.MouseUp += new System.Windows.Forms.MouseEventHandler(this.labelMsg_MouseUp);
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(12, 248);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(270, 11);
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBar1.TabIndex = 2;
            this.progressBar1.Value = 10;
            this.progressBar1.Visible = false;
            // 
            // optionRandFile
            // 
            this.optionRandFile.AutoSize = true;
            this.optionRandFile.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.optionRandFile.Location = new System.Drawing.Point(5, 3);
            this.optionRandFile.Name = "optionRandFile";
            this.optionRandFile.Size = new System.Drawing.Size(108, 17);
            this.optionRandFile.TabIndex = 3;
            this.optionRandFile.Text = "Encrypt Filename";
            this.optionRandFile.UseVisualStyleBackColor = true;
            this.optionRandFile.CheckedChanged += new System.EventHandler(this.optionRandFile_CheckedChanged);
            // 
            // progressBar2
            // 
            this.progressBar2.Location = new System.Drawing.Point(12, 265);
            this.progressBar2.Name = "progressBar2";
            this.progressBar2.Size = new System.Drawing.Size(270, 11);
            this.progressBar2.Step = 1;
            this.progressBar2.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBar2.TabIndex = 4;
            this.progressBar2.Value = 10;
            this.progressBar2.Visible = false;
            // 
            // linkAbout1
            // 
            this.linkAbout1.AutoSize = true;
            this.linkAbout1.Location = new System.Drawing.Point(236, 3);
            this.linkAbout1.Name = "linkAbout1";
            this.linkAbout1.Size = new System.Drawing.Size(46, 14);
            this.linkAbout1.TabIndex = 5;
            this.linkAbout1.TabStop = true;
            this.linkAbout1.Text = "About";
            this.linkAbout1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkAbout1_LinkClicked);
            // 
            // Form1
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Azure;
            this.ClientSize = new System.Drawing.Size(294, 286);
            this.Controls.Add(this.linkAbout1);
            this.Controls.Add(this.progressBar2);
            this.Controls.Add(this.optionRandFile);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.labelMsg);
            this.Controls.Add(this.pictureBox1);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form1";
            this.Text = "App";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.Form1_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.Form1_DragEnter);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label labelMsg;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.CheckBox optionRandFile;
        private System.Windows.Forms.ProgressBar progressBar2;
        private System.Windows.Forms.LinkLabel linkAbout1;
    }
}
