namespace ExamSystem.UI
{
    partial class ChoosePaper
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChoosePaper));
            this.groupBoxSjXzKssj = new System.Windows.Forms.GroupBox();
            this.gvMyPaper = new System.Windows.Forms.DataGridView();
            this.btnChoosePaper = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnClose = new System.Windows.Forms.Button();
            this.groupBoxKSXX = new System.Windows.Forms.GroupBox();
            this.lblID = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblSchool = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.labKssfz = new System.Windows.Forms.Label();
            this.labKsxm = new System.Windows.Forms.Label();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.groupBoxSjXzKssj.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvMyPaper)).BeginInit();
            this.panel1.SuspendLayout();
            this.groupBoxKSXX.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxSjXzKssj
            // 
            this.groupBoxSjXzKssj.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxSjXzKssj.Controls.Add(this.gvMyPaper);
            resources.ApplyResources(this.groupBoxSjXzKssj, "groupBoxSjXzKssj");
            this.groupBoxSjXzKssj.Name = "groupBoxSjXzKssj";
            this.groupBoxSjXzKssj.TabStop = false;
            // 
            // gvMyPaper
            // 
            this.gvMyPaper.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(this.gvMyPaper, "gvMyPaper");
            this.gvMyPaper.Name = "gvMyPaper";
            this.gvMyPaper.ReadOnly = true;
            this.gvMyPaper.RowHeadersVisible = false;
            this.gvMyPaper.RowTemplate.Height = 23;
            this.gvMyPaper.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gvMyPaper.DoubleClick += new System.EventHandler(this.GvMyPaperDoubleClick);
            // 
            // btnChoosePaper
            // 
            resources.ApplyResources(this.btnChoosePaper, "btnChoosePaper");
            this.btnChoosePaper.BackColor = System.Drawing.Color.PaleGoldenrod;
            this.btnChoosePaper.Name = "btnChoosePaper";
            this.btnChoosePaper.UseVisualStyleBackColor = false;
            this.btnChoosePaper.Click += new System.EventHandler(this.BtnChoosePaperClick);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.lblID);
            this.panel1.Controls.Add(this.btnClose);
            this.panel1.Controls.Add(this.btnChoosePaper);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.BackColor = System.Drawing.Color.PaleGoldenrod;
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // groupBoxKSXX
            // 
            this.groupBoxKSXX.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxKSXX.Controls.Add(this.splitContainer1);
            this.groupBoxKSXX.Controls.Add(this.label3);
            this.groupBoxKSXX.Controls.Add(this.lblSchool);
            this.groupBoxKSXX.Controls.Add(this.label2);
            resources.ApplyResources(this.groupBoxKSXX, "groupBoxKSXX");
            this.groupBoxKSXX.Name = "groupBoxKSXX";
            this.groupBoxKSXX.TabStop = false;
            // 
            // lblID
            // 
            resources.ApplyResources(this.lblID, "lblID");
            this.lblID.Name = "lblID";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // lblSchool
            // 
            resources.ApplyResources(this.lblSchool, "lblSchool");
            this.lblSchool.Name = "lblSchool";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // labKssfz
            // 
            resources.ApplyResources(this.labKssfz, "labKssfz");
            this.labKssfz.Name = "labKssfz";
            // 
            // labKsxm
            // 
            resources.ApplyResources(this.labKsxm, "labKsxm");
            this.labKsxm.Name = "labKsxm";
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.panel2);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.panel3);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.labKsxm);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.labKssfz);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // ChoosePaper
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxKSXX);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.groupBoxSjXzKssj);
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChoosePaper";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ChoosePaperFormClosing);
            this.groupBoxSjXzKssj.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gvMyPaper)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBoxKSXX.ResumeLayout(false);
            this.groupBoxKSXX.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxSjXzKssj;
        private System.Windows.Forms.DataGridView gvMyPaper;
        private System.Windows.Forms.Button btnChoosePaper;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox groupBoxKSXX;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label labKssfz;
        private System.Windows.Forms.Label labKsxm;
        private System.Windows.Forms.Label lblSchool;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label lblID;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
    }
}
