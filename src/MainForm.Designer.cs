namespace CamerasBoxOptimizer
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
            this.buttonOptimizeBoxes = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // buttonOptimizeBoxes
            // 
            this.buttonOptimizeBoxes.Location = new System.Drawing.Point(42, 19);
            this.buttonOptimizeBoxes.Name = "buttonOptimizeBoxes";
            this.buttonOptimizeBoxes.Size = new System.Drawing.Size(133, 23);
            this.buttonOptimizeBoxes.TabIndex = 13;
            this.buttonOptimizeBoxes.Text = "Optimize Boxes";
            this.buttonOptimizeBoxes.UseVisualStyleBackColor = true;
            this.buttonOptimizeBoxes.Click += new System.EventHandler(this.button_OptimizeBoxes);
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(193, 19);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(920, 711);
            this.textBox1.TabIndex = 14;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1194, 771);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.buttonOptimizeBoxes);
            this.Name = "MainForm";
            this.Text = "Cameras Box Optimizer Sample";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button buttonOptimizeBoxes;
        private System.Windows.Forms.TextBox textBox1;
    }
}
