namespace ExamSystem.UI
{
    partial class ExamAnswState
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExamAnswState));
            this.btnCommit = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBoxDqdtqk = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.labWzd = new System.Windows.Forms.Label();
            this.labYssm = new System.Windows.Forms.Label();
            this.labYzd = new System.Windows.Forms.Label();
            this.labYbj = new System.Windows.Forms.Label();
            this.LayoutTitle = new System.Windows.Forms.FlowLayoutPanel();
            this.btnGoTopic = new System.Windows.Forms.Button();
            this.groupBoxDqdtqk.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCommit
            // 
            resources.ApplyResources(this.btnCommit, "btnCommit");
            this.btnCommit.Name = "btnCommit";
            this.btnCommit.UseVisualStyleBackColor = true;
            this.btnCommit.Click += new System.EventHandler(this.BtnCommitClick);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.BtnCancelClick);
            // 
            // groupBoxDqdtqk
            // 
            this.groupBoxDqdtqk.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxDqdtqk.Controls.Add(this.label7);
            this.groupBoxDqdtqk.Controls.Add(this.label6);
            this.groupBoxDqdtqk.Controls.Add(this.label5);
            this.groupBoxDqdtqk.Controls.Add(this.labWzd);
            this.groupBoxDqdtqk.Controls.Add(this.labYssm);
            this.groupBoxDqdtqk.Controls.Add(this.labYzd);
            this.groupBoxDqdtqk.Controls.Add(this.labYbj);
            this.groupBoxDqdtqk.Controls.Add(this.LayoutTitle);
            resources.ApplyResources(this.groupBoxDqdtqk, "groupBoxDqdtqk");
            this.groupBoxDqdtqk.Name = "groupBoxDqdtqk";
            this.groupBoxDqdtqk.TabStop = false;
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.BackColor = System.Drawing.Color.Black;
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Name = "label7";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.BackColor = System.Drawing.Color.Green;
            this.label6.ForeColor = System.Drawing.Color.Green;
            this.label6.Name = "label6";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.BackColor = System.Drawing.Color.Red;
            this.label5.ForeColor = System.Drawing.Color.Red;
            this.label5.Name = "label5";
            // 
            // labWzd
            // 
            resources.ApplyResources(this.labWzd, "labWzd");
            this.labWzd.Name = "labWzd";
            // 
            // labYssm
            // 
            resources.ApplyResources(this.labYssm, "labYssm");
            this.labYssm.ForeColor = System.Drawing.Color.Black;
            this.labYssm.Name = "labYssm";
            // 
            // labYzd
            // 
            resources.ApplyResources(this.labYzd, "labYzd");
            this.labYzd.ForeColor = System.Drawing.Color.Green;
            this.labYzd.Name = "labYzd";
            // 
            // labYbj
            // 
            resources.ApplyResources(this.labYbj, "labYbj");
            this.labYbj.ForeColor = System.Drawing.Color.Red;
            this.labYbj.Name = "labYbj";
            // 
            // LayoutTitle
            // 
            resources.ApplyResources(this.LayoutTitle, "LayoutTitle");
            this.LayoutTitle.Name = "LayoutTitle";
            // 
            // btnGoTopic
            // 
            resources.ApplyResources(this.btnGoTopic, "btnGoTopic");
            this.btnGoTopic.Name = "btnGoTopic";
            this.btnGoTopic.UseVisualStyleBackColor = true;
            this.btnGoTopic.Click += new System.EventHandler(this.BtnGoTopicClick);
            // 
            // ExamAnswState
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnGoTopic);
            this.Controls.Add(this.groupBoxDqdtqk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnCommit);
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExamAnswState";
            this.groupBoxDqdtqk.ResumeLayout(false);
            this.groupBoxDqdtqk.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnCommit;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.GroupBox groupBoxDqdtqk;
        private System.Windows.Forms.FlowLayoutPanel LayoutTitle;
        private System.Windows.Forms.Button btnGoTopic;
        private System.Windows.Forms.Label labYbj;
        private System.Windows.Forms.Label labWzd;
        private System.Windows.Forms.Label labYzd;
        private System.Windows.Forms.Label labYssm;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
    }
}
