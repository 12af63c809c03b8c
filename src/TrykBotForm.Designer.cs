using System.Windows.Forms;

namespace Trykbot
{
    partial class TrykBotForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TrykBotForm));
            this.buttonPress = new System.Windows.Forms.Button();
            this.buttonSearch = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.labelPairedWith = new System.Windows.Forms.Label();
            this.buttonCancelSearch = new System.Windows.Forms.Button();
            this.progressBarSearch = new System.Windows.Forms.ProgressBar();
            this.labelSearchInProgress = new System.Windows.Forms.Label();
            this.labelSearchStopping = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hjælpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.checkedListBoxFound = new TorsanoControls.LargerCheckedListBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonPress
            // 
            this.buttonPress.Location = new System.Drawing.Point(15, 242);
            this.buttonPress.Name = "buttonPress";
            this.buttonPress.Size = new System.Drawing.Size(144, 92);
            this.buttonPress.TabIndex = 0;
            this.buttonPress.Text = "Tryk";
            this.buttonPress.UseVisualStyleBackColor = true;
            this.buttonPress.Click += new System.EventHandler(this.buttonPress_Click);
            // 
            // buttonSearch
            // 
            this.buttonSearch.Location = new System.Drawing.Point(15, 46);
            this.buttonSearch.Name = "buttonSearch";
            this.buttonSearch.Size = new System.Drawing.Size(144, 92);
            this.buttonSearch.TabIndex = 2;
            this.buttonSearch.Text = "Søg";
            this.buttonSearch.UseVisualStyleBackColor = true;
            this.buttonSearch.Click += new System.EventHandler(this.buttonSearch_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(209, 51);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(76, 16);
            this.label1.TabIndex = 4;
            this.label1.Text = "Parret med:";
            // 
            // labelPairedWith
            // 
            this.labelPairedWith.AutoSize = true;
            this.labelPairedWith.Location = new System.Drawing.Point(195, 73);
            this.labelPairedWith.Name = "labelPairedWith";
            this.labelPairedWith.Size = new System.Drawing.Size(109, 16);
            this.labelPairedWith.TabIndex = 5;
            this.labelPairedWith.Text = "(Ingen SwitchBot)";
            // 
            // buttonCancelSearch
            // 
            this.buttonCancelSearch.Location = new System.Drawing.Point(15, 144);
            this.buttonCancelSearch.Name = "buttonCancelSearch";
            this.buttonCancelSearch.Size = new System.Drawing.Size(144, 92);
            this.buttonCancelSearch.TabIndex = 7;
            this.buttonCancelSearch.Text = "Afbryd søgning";
            this.buttonCancelSearch.UseVisualStyleBackColor = true;
            this.buttonCancelSearch.Click += new System.EventHandler(this.buttonCancelSearch_Click);
            // 
            // progressBarSearch
            // 
            this.progressBarSearch.Location = new System.Drawing.Point(165, 175);
            this.progressBarSearch.MarqueeAnimationSpeed = 50;
            this.progressBarSearch.Name = "progressBarSearch";
            this.progressBarSearch.Size = new System.Drawing.Size(174, 27);
            this.progressBarSearch.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBarSearch.TabIndex = 8;
            this.progressBarSearch.Visible = false;
            // 
            // labelSearchInProgress
            // 
            this.labelSearchInProgress.AutoSize = true;
            this.labelSearchInProgress.Location = new System.Drawing.Point(219, 138);
            this.labelSearchInProgress.Name = "labelSearchInProgress";
            this.labelSearchInProgress.Size = new System.Drawing.Size(53, 16);
            this.labelSearchInProgress.TabIndex = 9;
            this.labelSearchInProgress.Text = "Søger...";
            // 
            // labelSearchStopping
            // 
            this.labelSearchStopping.AutoSize = true;
            this.labelSearchStopping.Location = new System.Drawing.Point(194, 138);
            this.labelSearchStopping.Name = "labelSearchStopping";
            this.labelSearchStopping.Size = new System.Drawing.Size(115, 16);
            this.labelSearchStopping.TabIndex = 10;
            this.labelSearchStopping.Text = "Stopper..vent lidt...";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pictureBox1.Image = global::Trykbot.Properties.Resources.CalvoBexHiRes;
            this.pictureBox1.Location = new System.Drawing.Point(15, 388);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(108, 16);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 11;
            this.pictureBox1.TabStop = false;
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(459, 388);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(106, 16);
            this.label2.TabIndex = 12;
            this.label2.Text = "© 2023 Solrelor Soft";
            // 
            // menuStrip1
            // 
            this.menuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.hjælpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(590, 28);
            this.menuStrip1.TabIndex = 13;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(51, 24);
            this.fileToolStripMenuItem.Text = "Filer";
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F4 | System.Windows.Forms.Keys.Alt)));
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(224, 26);
            this.exitToolStripMenuItem.Text = "Afslut";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // hjælpToolStripMenuItem
            // 
            this.hjælpToolStripMenuItem.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.hjælpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem});
            this.hjælpToolStripMenuItem.Name = "hjælpToolStripMenuItem";
            this.hjælpToolStripMenuItem.Size = new System.Drawing.Size(63, 24);
            this.hjælpToolStripMenuItem.Text = "Hjælp";
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(161, 26);
            this.aboutToolStripMenuItem.Text = "Om TrykID";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // checkedListBoxFound
            // 
            this.checkedListBoxFound.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.checkedListBoxFound.CheckOnClick = true;
            this.checkedListBoxFound.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.checkedListBoxFound.ForeColor = System.Drawing.Color.Black;
            this.checkedListBoxFound.FormattingEnabled = true;
            this.checkedListBoxFound.Location = new System.Drawing.Point(345, 40);
            this.checkedListBoxFound.Name = "checkedListBoxFound";
            this.checkedListBoxFound.Size = new System.Drawing.Size(233, 323);
            this.checkedListBoxFound.TabIndex = 6;
            this.checkedListBoxFound.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.checkedListBoxFound_ItemCheck);
            this.checkedListBoxFound.SelectedIndexChanged += new System.EventHandler(this.checkedListBoxFound_SelectedIndexChanged);
            // 
            // TrykBotForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(590, 416);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.labelSearchStopping);
            this.Controls.Add(this.labelSearchInProgress);
            this.Controls.Add(this.progressBarSearch);
            this.Controls.Add(this.buttonCancelSearch);
            this.Controls.Add(this.checkedListBoxFound);
            this.Controls.Add(this.labelPairedWith);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonSearch);
            this.Controls.Add(this.buttonPress);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "TrykBotForm";
            this.Text = "TrykID v1.0.0 fra Solrelor Soft";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Button buttonPress;
        private Button buttonSearch;
        private Label label1;
        private Label labelPairedWith;
        private TorsanoControls.LargerCheckedListBox checkedListBoxFound;
        private Button buttonCancelSearch;
        private ProgressBar progressBarSearch;
        private Label labelSearchInProgress;
        private Label labelSearchStopping;
        private PictureBox pictureBox1;
        private Label label2;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripMenuItem hjælpToolStripMenuItem;
        private ToolStripMenuItem aboutToolStripMenuItem;
    }
}
