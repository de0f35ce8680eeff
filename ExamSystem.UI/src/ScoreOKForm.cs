/*
 * Builds a fixed-border, topmost dialog with one red label and one button. The constructor lays
 * out the controls from resources, then sets the title, label and button text from SystemConstant.
 * The button only closes the form, and SetLabe can overwrite the label at any time after
 * construction.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ExamSystem.Helper.Constant;

namespace ExamSystem.UI
{
    /// <summary>
    /// Topmost completion dialog. It shows the exam-finished text until SetLabe replaces it.
    /// </summary>
    public class ScoreOKForm : Form
    {
        private Button btnClose;
        private Label label1;
        private IContainer components = null;

        public ScoreOKForm()
        {
            // Must run before the text assignments below, because it creates the label and button
            // they write to.
            InitializeComponent();
            try
            {
                // The icon file is optional; if it is missing or unreadable, the default icon
                // stays.
                Icon = new System.Drawing.Icon(AppDomain.CurrentDomain.BaseDirectory + "Logo.ico");
            }
            catch
            {
            }
            Text = SystemConstant.ChenJiShangChan;
            label1.Text = SystemConstant.WanChengKaoShiTiShi;
            btnClose.Text = SystemConstant.QueDing;
            TopMost = true;
        }

        /// <summary>
        /// The label has AutoEllipsis set, so a message longer than the label's bounds is cut off
        /// with an ellipsis.
        /// </summary>
        public void SetLabe(string msg)
        {
            label1.Text = msg;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // No DialogResult is set, so a modal caller gets Cancel.
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(ScoreOKForm));
            btnClose = new Button();
            label1 = new Label();
            SuspendLayout();
            resources.ApplyResources(btnClose, "btnClose");
            btnClose.Name = "btnClose";
            btnClose.UseVisualStyleBackColor = true;
            btnClose.Click += btnClose_Click;
            label1.AutoEllipsis = true;
            label1.BackColor = Color.Transparent;
            label1.ForeColor = Color.Red;
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(label1);
            Controls.Add(btnClose);
            ForeColor = Color.FromArgb(96, 96, 96);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ScoreOKForm";
            ResumeLayout(false);
        }
    }
}
