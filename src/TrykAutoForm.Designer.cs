using System.Windows.Forms;

namespace Trykbot
{
    partial class TrykAutoForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TrykAutoForm));
            labelPushing = new Label();
            checkBoxAutoClose = new CheckBox();
            progressBarPush = new ProgressBar();
            pictureBox1 = new PictureBox();
            panel1 = new Panel();
            panel2 = new Panel();
            labelTakesTime = new Label();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
            panel1.SuspendLayout();
            panel2.SuspendLayout();
            SuspendLayout();
            // 
            // labelPushing
            // 
            labelPushing.AutoSize = true;
            labelPushing.Font = new System.Drawing.Font("Microsoft Sans Serif", 19.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            labelPushing.Location = new System.Drawing.Point(87, 62);
            labelPushing.Name = "labelPushing";
            labelPushing.Size = new System.Drawing.Size(165, 38);
            labelPushing.TabIndex = 0;
            labelPushing.Text = "Trykker...";
            // 
            // checkBoxAutoClose
            // 
            checkBoxAutoClose.AutoSize = true;
            checkBoxAutoClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            checkBoxAutoClose.Location = new System.Drawing.Point(94, 210);
            checkBoxAutoClose.Name = "checkBoxAutoClose";
            checkBoxAutoClose.Size = new System.Drawing.Size(154, 20);
            checkBoxAutoClose.TabIndex = 1;
            checkBoxAutoClose.Text = "Lukker automatisk";
            checkBoxAutoClose.UseVisualStyleBackColor = true;
            checkBoxAutoClose.CheckedChanged += checkBoxAutoClose_CheckedChanged;
            // 
            // progressBarPush
            // 
            progressBarPush.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            progressBarPush.Location = new System.Drawing.Point(14, 127);
            progressBarPush.Name = "progressBarPush";
            progressBarPush.Size = new System.Drawing.Size(295, 59);
            progressBarPush.TabIndex = 2;
            // 
            // pictureBox1
            // 
            pictureBox1.Image = Properties.Resources.CalvoBexHiRes;
            pictureBox1.Location = new System.Drawing.Point(60, 3);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new System.Drawing.Size(219, 38);
            pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            pictureBox1.TabIndex = 3;
            pictureBox1.TabStop = false;
            // 
            // panel1
            // 
            panel1.BackColor = System.Drawing.Color.LightSkyBlue;
            panel1.BorderStyle = BorderStyle.Fixed3D;
            panel1.Controls.Add(panel2);
            panel1.Dock = DockStyle.Fill;
            panel1.ForeColor = System.Drawing.SystemColors.GradientActiveCaption;
            panel1.Location = new System.Drawing.Point(0, 0);
            panel1.Name = "panel1";
            panel1.Padding = new Padding(6);
            panel1.Size = new System.Drawing.Size(346, 299);
            panel1.TabIndex = 4;
            // 
            // panel2
            // 
            panel2.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            panel2.BackColor = System.Drawing.Color.White;
            panel2.Controls.Add(labelTakesTime);
            panel2.Controls.Add(progressBarPush);
            panel2.Controls.Add(labelPushing);
            panel2.Controls.Add(checkBoxAutoClose);
            panel2.Controls.Add(pictureBox1);
            panel2.ForeColor = System.Drawing.SystemColors.ControlText;
            panel2.Location = new System.Drawing.Point(9, 9);
            panel2.Margin = new Padding(0);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(324, 277);
            panel2.TabIndex = 5;
            // 
            // labelTakesTime
            // 
            labelTakesTime.AutoSize = true;
            labelTakesTime.Location = new System.Drawing.Point(91, 100);
            labelTakesTime.Name = "labelTakesTime";
            labelTakesTime.Size = new System.Drawing.Size(147, 16);
            labelTakesTime.TabIndex = 4;
            labelTakesTime.Text = "kan tage et minut ekstra";
            // 
            // TrykAutoForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = System.Drawing.Color.White;
            ClientSize = new System.Drawing.Size(346, 299);
            Controls.Add(panel1);
            FormBorderStyle = FormBorderStyle.None;
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            Name = "TrykAutoForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "TrykAutoForm";
            TopMost = true;
            ((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
            panel1.ResumeLayout(false);
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        private Label labelPushing;
        private CheckBox checkBoxAutoClose;
        private ProgressBar progressBarPush;
        private PictureBox pictureBox1;
        private Panel panel1;
        private Panel panel2;
        private Label labelTakesTime;
    }
}
