namespace Chess
{
    partial class MainForm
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
            this.components = new System.ComponentModel.Container();
            this.boardBox = new System.Windows.Forms.PictureBox();
            this.turnLabel = new System.Windows.Forms.Label();
            this.whiteScoreLabel = new System.Windows.Forms.Label();
            this.blackScoreLabel = new System.Windows.Forms.Label();
            this.checkLabel = new System.Windows.Forms.Label();
            this.resultLabel = new System.Windows.Forms.Label();
            this.whiteAIBox = new System.Windows.Forms.CheckBox();
            this.whiteLevelBox = new System.Windows.Forms.NumericUpDown();
            this.blackAIBox = new System.Windows.Forms.CheckBox();
            this.blackLevelBox = new System.Windows.Forms.NumericUpDown();
            this.aiTimer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.boardBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.whiteLevelBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.blackLevelBox)).BeginInit();
            this.SuspendLayout();
            // 
            // boardBox
            // 
            this.boardBox.Image = global::Chess.Properties.Resources.Board;
            this.boardBox.Location = new System.Drawing.Point(12, 12);
            this.boardBox.Name = "boardBox";
            this.boardBox.Size = new System.Drawing.Size(480, 480);
            this.boardBox.TabIndex = 0;
            this.boardBox.TabStop = false;
            this.boardBox.Paint += new System.Windows.Forms.PaintEventHandler(this.boardBox_Paint);
            this.boardBox.MouseClick += new System.Windows.Forms.MouseEventHandler(this.boardBox_MouseClick);
            // 
            // turnLabel
            // 
            this.turnLabel.AutoSize = true;
            this.turnLabel.Location = new System.Drawing.Point(510, 12);
            this.turnLabel.Name = "turnLabel";
            this.turnLabel.Size = new System.Drawing.Size(0, 13);
            this.turnLabel.TabIndex = 1;
            // 
            // whiteScoreLabel
            // 
            this.whiteScoreLabel.AutoSize = true;
            this.whiteScoreLabel.Location = new System.Drawing.Point(510, 40);
            this.whiteScoreLabel.Name = "whiteScoreLabel";
            this.whiteScoreLabel.Size = new System.Drawing.Size(0, 13);
            this.whiteScoreLabel.TabIndex = 2;
            // 
            // blackScoreLabel
            // 
            this.blackScoreLabel.AutoSize = true;
            this.blackScoreLabel.Location = new System.Drawing.Point(510, 62);
            this.blackScoreLabel.Name = "blackScoreLabel";
            this.blackScoreLabel.Size = new System.Drawing.Size(0, 13);
            this.blackScoreLabel.TabIndex = 3;
            // 
            // checkLabel
            // 
            this.checkLabel.AutoSize = true;
            this.checkLabel.Location = new System.Drawing.Point(510, 90);
            this.checkLabel.Name = "checkLabel";
            this.checkLabel.Size = new System.Drawing.Size(0, 13);
            this.checkLabel.TabIndex = 4;
            // 
            // resultLabel
            // 
            this.resultLabel.AutoSize = true;
            this.resultLabel.Location = new System.Drawing.Point(510, 118);
            this.resultLabel.Name = "resultLabel";
            this.resultLabel.Size = new System.Drawing.Size(0, 13);
            this.resultLabel.TabIndex = 5;
            // 
            // whiteAIBox
            // 
            this.whiteAIBox.AutoSize = true;
            this.whiteAIBox.Location = new System.Drawing.Point(510, 400);
            this.whiteAIBox.Name = "whiteAIBox";
            this.whiteAIBox.Size = new System.Drawing.Size(120, 17);
            this.whiteAIBox.TabIndex = 6;
            this.whiteAIBox.Text = "Computer plays White, level";
            this.whiteAIBox.UseVisualStyleBackColor = true;
            this.whiteAIBox.CheckedChanged += new System.EventHandler(this.whiteAIBox_CheckedChanged);
            // 
            // whiteLevelBox
            // 
            this.whiteLevelBox.Location = new System.Drawing.Point(700, 398);
            this.whiteLevelBox.Maximum = new decimal(new int[] { 3, 0, 0, 0 });
            this.whiteLevelBox.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.whiteLevelBox.Name = "whiteLevelBox";
            this.whiteLevelBox.ReadOnly = true;
            this.whiteLevelBox.Size = new System.Drawing.Size(40, 20);
            this.whiteLevelBox.TabIndex = 7;
            this.whiteLevelBox.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.whiteLevelBox.ValueChanged += new System.EventHandler(this.whiteLevelBox_ValueChanged);
            // 
            // blackAIBox
            // 
            this.blackAIBox.AutoSize = true;
            this.blackAIBox.Location = new System.Drawing.Point(510, 440);
            this.blackAIBox.Name = "blackAIBox";
            this.blackAIBox.Size = new System.Drawing.Size(120, 17);
            this.blackAIBox.TabIndex = 8;
            this.blackAIBox.Text = "Computer plays Black, level";
            this.blackAIBox.UseVisualStyleBackColor = true;
            this.blackAIBox.CheckedChanged += new System.EventHandler(this.blackAIBox_CheckedChanged);
            // 
            // blackLevelBox
            // 
            this.blackLevelBox.Location = new System.Drawing.Point(700, 438);
            this.blackLevelBox.Maximum = new decimal(new int[] { 3, 0, 0, 0 });
            this.blackLevelBox.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.blackLevelBox.Name = "blackLevelBox";
            this.blackLevelBox.ReadOnly = true;
            this.blackLevelBox.Size = new System.Drawing.Size(40, 20);
            this.blackLevelBox.TabIndex = 9;
            this.blackLevelBox.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.blackLevelBox.ValueChanged += new System.EventHandler(this.blackLevelBox_ValueChanged);
            // 
            // aiTimer
            // 
            this.aiTimer.Enabled = true;
            this.aiTimer.Interval = 500;
            this.aiTimer.Tick += new System.EventHandler(this.aiTimer_Tick);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(760, 504);
            this.Controls.Add(this.boardBox);
            this.Controls.Add(this.turnLabel);
            this.Controls.Add(this.whiteScoreLabel);
            this.Controls.Add(this.blackScoreLabel);
            this.Controls.Add(this.checkLabel);
            this.Controls.Add(this.resultLabel);
            this.Controls.Add(this.whiteAIBox);
            this.Controls.Add(this.whiteLevelBox);
            this.Controls.Add(this.blackAIBox);
            this.Controls.Add(this.blackLevelBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.Text = "Chess";
            ((System.ComponentModel.ISupportInitialize)(this.boardBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.whiteLevelBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.blackLevelBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox boardBox;
        private System.Windows.Forms.Label turnLabel;
        private System.Windows.Forms.Label whiteScoreLabel;
        private System.Windows.Forms.Label blackScoreLabel;
        private System.Windows.Forms.Label checkLabel;
        private System.Windows.Forms.Label resultLabel;
        private System.Windows.Forms.CheckBox whiteAIBox;
        private System.Windows.Forms.NumericUpDown whiteLevelBox;
        private System.Windows.Forms.CheckBox blackAIBox;
        private System.Windows.Forms.NumericUpDown blackLevelBox;
        private System.Windows.Forms.Timer aiTimer;
    }
}
