using System.Drawing;
using System.Windows.Forms;

namespace Trykbot
{
    partial class TrykAutoForm2
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TrykAutoForm));
            labelPushInProgress = new Label();
            buttonShow = new Button();
            labelPushStopping = new Label();
            pictureBox1 = new PictureBox();
            progressBarPush = new ProgressBar();
            buttonClose = new Button();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
            SuspendLayout();
            // 
            // labelPushInProgress
            // 
            labelPushInProgress.AutoSize = true;
            labelPushInProgress.Location = new Point(15, 12);
            labelPushInProgress.Name = "labelPushInProgress";
            labelPushInProgress.Size = new Size(167, 15);
            labelPushInProgress.TabIndex = 9;
            labelPushInProgress.Text = "Trykker, undlad at rokke ved BOT...";
            // 
            // buttonShow
            // 
            buttonShow.Location = new Point(335, 7);
            buttonShow.Name = "buttonShow";
            buttonShow.Size = new Size(67, 25);
            buttonShow.TabIndex = 12;
            buttonShow.Text = "Show";
            buttonShow.UseVisualStyleBackColor = true;
            buttonShow.Visible = false;
            buttonShow.Click += buttonShow_Click;
            // 
            // labelPushStopping
            // 
            labelPushStopping.AutoSize = true;
            labelPushStopping.Location = new Point(71, 65);
            labelPushStopping.Name = "labelPushStopping";
            labelPushStopping.Size = new Size(115, 15);
            labelPushStopping.TabIndex = 10;
            labelPushStopping.Text = "Stopper..vent lidt...";
            // 
            // pictureBox1
            // 
            pictureBox1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            pictureBox1.Image = Properties.Resources.CalvoBexHiRes;
            pictureBox1.Location = new Point(15, 171);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(108, 13);
            pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            pictureBox1.TabIndex = 11;
            pictureBox1.TabStop = false;
            pictureBox1.Click += pictureBox1_Click;
            // 
            // progressBarPush
            // 
            progressBarPush.Location = new Point(15, 35);
            progressBarPush.MarqueeAnimationSpeed = 50;
            progressBarPush.Name = "progressBarPush";
            progressBarPush.Size = new Size(530, 27);
            progressBarPush.Style = ProgressBarStyle.Marquee;
            progressBarPush.TabIndex = 8;
            progressBarPush.Visible = false;
            // 
            // buttonClose
            // 
            buttonClose.Location = new Point(335, 131);
            buttonClose.Name = "buttonClose";
            buttonClose.Size = new Size(108, 38);
            buttonClose.TabIndex = 13;
            buttonClose.Text = "Luk";
            buttonClose.UseVisualStyleBackColor = true;
            buttonClose.Click += buttonClose_Click;
            // 
            // TrykAutoForm
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            ClientSize = new Size(579, 190);
            Controls.Add(buttonClose);
            Controls.Add(buttonShow);
            Controls.Add(pictureBox1);
            Controls.Add(labelPushStopping);
            Controls.Add(labelPushInProgress);
            Controls.Add(progressBarPush);
            ForeColor = Color.Black;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "TrykAutoForm";
            ShowInTaskbar = false;
            Text = "TrykID v1.x.x fra Solrelor Soft";
            Shown += TrykAutoForm_Shown;
            FormClosing += TrykAutoForm_FormClosing;
            ((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
        private Label labelPushInProgress;
        private Button buttonShow;
        private Label labelPushStopping;
        private PictureBox pictureBox1;
        private ProgressBar progressBarPush;
        private Button buttonClose;
    }
}
