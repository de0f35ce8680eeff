namespace ExamSystem.UI
{
    partial class Calc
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
            this.txtDisplay = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // txtDisplay
            // 
            this.txtDisplay.Location = new System.Drawing.Point(12, 12);
            this.txtDisplay.Name = "txtDisplay";
            this.txtDisplay.ReadOnly = true;
            this.txtDisplay.Size = new System.Drawing.Size(232, 21);
            this.txtDisplay.TabIndex = 0;
            this.txtDisplay.Text = "0";
            this.txtDisplay.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // 按键：四列一行，最后一行是整行宽的 C
            // 
            string keys = "789/456*123-0.=+C";
            for (int i = 0; i < keys.Length; i++)
            {
                var button = new System.Windows.Forms.Button();
                button.Location = new System.Drawing.Point(12 + i % 4 * 60, 52 + i / 4 * 48);
                button.Name = "btnKey" + i;
                button.Size = new System.Drawing.Size(i == 16 ? 232 : 52, 40);
                button.TabIndex = i + 1;
                button.Text = keys[i].ToString();
                button.UseVisualStyleBackColor = true;
                button.Click += new System.EventHandler(this.btnKey_Click);
                this.Controls.Add(button);
            }
            // 
            // Calc
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(256, 296);
            this.Controls.Add(this.txtDisplay);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Calc";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "计算器";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox txtDisplay;
    }
}
