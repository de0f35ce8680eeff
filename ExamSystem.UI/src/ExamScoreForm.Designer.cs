namespace ExamSystem.UI
{
    partial class ExamScoreForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExamScoreForm));
            this.btnExportToPDF = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.label11 = new System.Windows.Forms.Label();
            this.gvExamStatistic = new System.Windows.Forms.DataGridView();
            this.colknowLedge = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTotleCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRightCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTotleScore = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRightScore = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.labShowResult = new System.Windows.Forms.Label();
            this.txtScorePass = new System.Windows.Forms.TextBox();
            this.groupBoxKsjg = new System.Windows.Forms.GroupBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.labHgfs = new System.Windows.Forms.Label();
            this.txtScoreYours = new System.Windows.Forms.TextBox();
            this.labNddf = new System.Windows.Forms.Label();
            this.txtScoreTotal = new System.Windows.Forms.TextBox();
            this.labSjzf = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.txtSubCode = new System.Windows.Forms.TextBox();
            this.labKmdh = new System.Windows.Forms.Label();
            this.txtSubName = new System.Windows.Forms.TextBox();
            this.labKskm = new System.Windows.Forms.Label();
            this.txtPaperName = new System.Windows.Forms.TextBox();
            this.labSjmc = new System.Windows.Forms.Label();
            this.txtExamineeName = new System.Windows.Forms.TextBox();
            this.labKsks = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.gvExamStatistic)).BeginInit();
            this.groupBoxKsjg.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnExportToPDF
            // 
            resources.ApplyResources(this.btnExportToPDF, "btnExportToPDF");
            this.btnExportToPDF.Name = "btnExportToPDF";
            this.btnExportToPDF.UseVisualStyleBackColor = true;
            this.btnExportToPDF.Click += new System.EventHandler(this.BtnExportToPdfClick);
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.BtnCloseClick);
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // gvExamStatistic
            // 
            resources.ApplyResources(this.gvExamStatistic, "gvExamStatistic");
            this.gvExamStatistic.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.gvExamStatistic.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvExamStatistic.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colknowLedge,
            this.colTotleCount,
            this.colRightCount,
            this.colTotleScore,
            this.colRightScore});
            this.gvExamStatistic.Name = "gvExamStatistic";
            this.gvExamStatistic.RowTemplate.Height = 23;
            this.gvExamStatistic.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // colknowLedge
            // 
            this.colknowLedge.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colknowLedge.DataPropertyName = "KnowledgePoint";
            resources.ApplyResources(this.colknowLedge, "colknowLedge");
            this.colknowLedge.Name = "colknowLedge";
            // 
            // colTotleCount
            // 
            this.colTotleCount.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colTotleCount.DataPropertyName = "TotalNum";
            resources.ApplyResources(this.colTotleCount, "colTotleCount");
            this.colTotleCount.Name = "colTotleCount";
            // 
            // colRightCount
            // 
            this.colRightCount.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colRightCount.DataPropertyName = "CorrectNum";
            resources.ApplyResources(this.colRightCount, "colRightCount");
            this.colRightCount.Name = "colRightCount";
            // 
            // colTotleScore
            // 
            this.colTotleScore.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colTotleScore.DataPropertyName = "TotalScore";
            resources.ApplyResources(this.colTotleScore, "colTotleScore");
            this.colTotleScore.Name = "colTotleScore";
            // 
            // colRightScore
            // 
            this.colRightScore.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colRightScore.DataPropertyName = "CorrectScore";
            resources.ApplyResources(this.colRightScore, "colRightScore");
            this.colRightScore.Name = "colRightScore";
            // 
            // labShowResult
            // 
            resources.ApplyResources(this.labShowResult, "labShowResult");
            this.labShowResult.ForeColor = System.Drawing.Color.Red;
            this.labShowResult.Name = "labShowResult";
            // 
            // txtScorePass
            // 
            resources.ApplyResources(this.txtScorePass, "txtScorePass");
            this.txtScorePass.Name = "txtScorePass";
            this.txtScorePass.ReadOnly = true;
            // 
            // groupBoxKsjg
            // 
            this.groupBoxKsjg.Controls.Add(this.label9);
            this.groupBoxKsjg.Controls.Add(this.btnExportToPDF);
            this.groupBoxKsjg.Controls.Add(this.btnClose);
            this.groupBoxKsjg.Controls.Add(this.label11);
            this.groupBoxKsjg.Controls.Add(this.gvExamStatistic);
            this.groupBoxKsjg.Controls.Add(this.label10);
            this.groupBoxKsjg.Controls.Add(this.labShowResult);
            this.groupBoxKsjg.Controls.Add(this.txtScorePass);
            this.groupBoxKsjg.Controls.Add(this.labHgfs);
            this.groupBoxKsjg.Controls.Add(this.txtScoreYours);
            this.groupBoxKsjg.Controls.Add(this.labNddf);
            this.groupBoxKsjg.Controls.Add(this.txtScoreTotal);
            this.groupBoxKsjg.Controls.Add(this.labSjzf);
            this.groupBoxKsjg.Controls.Add(this.label5);
            this.groupBoxKsjg.Controls.Add(this.txtSubCode);
            this.groupBoxKsjg.Controls.Add(this.labKmdh);
            this.groupBoxKsjg.Controls.Add(this.txtSubName);
            this.groupBoxKsjg.Controls.Add(this.labKskm);
            this.groupBoxKsjg.Controls.Add(this.txtPaperName);
            this.groupBoxKsjg.Controls.Add(this.labSjmc);
            this.groupBoxKsjg.Controls.Add(this.txtExamineeName);
            this.groupBoxKsjg.Controls.Add(this.labKsks);
            resources.ApplyResources(this.groupBoxKsjg, "groupBoxKsjg");
            this.groupBoxKsjg.Name = "groupBoxKsjg";
            this.groupBoxKsjg.TabStop = false;
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.ForeColor = System.Drawing.Color.Red;
            this.label9.Name = "label9";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // labHgfs
            // 
            resources.ApplyResources(this.labHgfs, "labHgfs");
            this.labHgfs.Name = "labHgfs";
            // 
            // txtScoreYours
            // 
            this.txtScoreYours.ForeColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.txtScoreYours, "txtScoreYours");
            this.txtScoreYours.Name = "txtScoreYours";
            this.txtScoreYours.ReadOnly = true;
            // 
            // labNddf
            // 
            resources.ApplyResources(this.labNddf, "labNddf");
            this.labNddf.Name = "labNddf";
            // 
            // txtScoreTotal
            // 
            resources.ApplyResources(this.txtScoreTotal, "txtScoreTotal");
            this.txtScoreTotal.Name = "txtScoreTotal";
            this.txtScoreTotal.ReadOnly = true;
            // 
            // labSjzf
            // 
            resources.ApplyResources(this.labSjzf, "labSjzf");
            this.labSjzf.Name = "labSjzf";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // txtSubCode
            // 
            resources.ApplyResources(this.txtSubCode, "txtSubCode");
            this.txtSubCode.Name = "txtSubCode";
            this.txtSubCode.ReadOnly = true;
            // 
            // labKmdh
            // 
            resources.ApplyResources(this.labKmdh, "labKmdh");
            this.labKmdh.Name = "labKmdh";
            // 
            // txtSubName
            // 
            resources.ApplyResources(this.txtSubName, "txtSubName");
            this.txtSubName.Name = "txtSubName";
            this.txtSubName.ReadOnly = true;
            // 
            // labKskm
            // 
            resources.ApplyResources(this.labKskm, "labKskm");
            this.labKskm.Name = "labKskm";
            // 
            // txtPaperName
            // 
            resources.ApplyResources(this.txtPaperName, "txtPaperName");
            this.txtPaperName.Name = "txtPaperName";
            this.txtPaperName.ReadOnly = true;
            // 
            // labSjmc
            // 
            resources.ApplyResources(this.labSjmc, "labSjmc");
            this.labSjmc.Name = "labSjmc";
            // 
            // txtExamineeName
            // 
            resources.ApplyResources(this.txtExamineeName, "txtExamineeName");
            this.txtExamineeName.Name = "txtExamineeName";
            this.txtExamineeName.ReadOnly = true;
            // 
            // labKsks
            // 
            resources.ApplyResources(this.labKsks, "labKsks");
            this.labKsks.Name = "labKsks";
            // 
            // ExamScoreForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxKsjg);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExamScoreForm";
            ((System.ComponentModel.ISupportInitialize)(this.gvExamStatistic)).EndInit();
            this.groupBoxKsjg.ResumeLayout(false);
            this.groupBoxKsjg.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btnExportToPDF;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.DataGridView gvExamStatistic;
        private System.Windows.Forms.Label labShowResult;
        private System.Windows.Forms.TextBox txtScorePass;
        private System.Windows.Forms.GroupBox groupBoxKsjg;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label labHgfs;
        private System.Windows.Forms.TextBox txtScoreYours;
        private System.Windows.Forms.Label labNddf;
        private System.Windows.Forms.TextBox txtScoreTotal;
        private System.Windows.Forms.Label labSjzf;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtSubCode;
        private System.Windows.Forms.Label labKmdh;
        private System.Windows.Forms.TextBox txtSubName;
        private System.Windows.Forms.Label labKskm;
        private System.Windows.Forms.TextBox txtPaperName;
        private System.Windows.Forms.Label labSjmc;
        private System.Windows.Forms.TextBox txtExamineeName;
        private System.Windows.Forms.Label labKsks;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.DataGridViewTextBoxColumn colknowLedge;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTotleCount;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRightCount;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTotleScore;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRightScore;
    }
}
