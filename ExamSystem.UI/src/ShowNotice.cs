/*
 * Shows a titled, read-only block of rule text from SystemConstant above a single accept button.
 * The constructor builds the controls from resources, then fills in the window title, heading,
 * text and button caption. Pressing the button stores OK in DialogResult and closes the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ExamSystem.Helper.Constant;

namespace ExamSystem.UI
{
    /// <summary>
    /// Exam rules dialog. Only the accept button sets OK, so closing the window any other way makes
    /// Program exit.
    /// </summary>
    public class ShowNotice : Form
    {
        private Panel pnlNotice;
        private Label lblTitle;
        private Panel panel1;
        private Button btnOK;
        private TextBox textBox1;
        private IContainer components = null;

        public ShowNotice()
        {
            // Creates the controls that the text assignments below depend on.
            InitializeComponent();
            try
            {
                Icon = new System.Drawing.Icon(AppDomain.CurrentDomain.BaseDirectory + "Logo.ico");
            }
            catch { }
            this.Text = SystemConstant.KaoShiXieYi;
            lblTitle.Text = SystemConstant.KaoShiXieYi;
            // Shown in a read-only text box, so the rules can be scrolled but not edited.
            textBox1.Text = SystemConstant.XieYiNeiRong;
            btnOK.Text = SystemConstant.YueDuBingTongYiShangShuGuiZe;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Set before Close so a modal caller reads OK and not Cancel.
            DialogResult = DialogResult.OK;
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// ApplyResources supplies sizes and positions from the form's resource file. PerformLayout
        /// after ResumeLayout(false) applies the pending layout of the notice panel and the form
        /// right away.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(ShowNotice));
            pnlNotice = new Panel();
            textBox1 = new TextBox();
            lblTitle = new Label();
            panel1 = new Panel();
            btnOK = new Button();
            pnlNotice.SuspendLayout();
            panel1.SuspendLayout();
            this.SuspendLayout();
            resources.ApplyResources(pnlNotice, "pnlNotice");
            pnlNotice.BackColor = Color.Transparent;
            pnlNotice.Controls.Add(textBox1);
            pnlNotice.Controls.Add(lblTitle);
            pnlNotice.Name = "pnlNotice";
            resources.ApplyResources(textBox1, "textBox1");
            textBox1.Name = "textBox1";
            textBox1.ReadOnly = true;
            resources.ApplyResources(lblTitle, "lblTitle");
            lblTitle.Name = "lblTitle";
            panel1.BackColor = Color.Transparent;
            panel1.Controls.Add(btnOK);
            resources.ApplyResources(panel1, "panel1");
            panel1.Name = "panel1";
            btnOK.BackColor = Color.PaleGoldenrod;
            resources.ApplyResources(btnOK, "btnOK");
            btnOK.Name = "btnOK";
            btnOK.UseVisualStyleBackColor = false;
            btnOK.Click += btnOK_Click;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(panel1);
            this.Controls.Add(pnlNotice);
            this.ForeColor = Color.FromArgb(96, 96, 96);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ShowNotice";
            pnlNotice.ResumeLayout(false);
            pnlNotice.PerformLayout();
            panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
