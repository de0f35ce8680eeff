/*
 * Builds a two-button prompt: the message label sits in a fill panel and the buttons in a bottom
 * panel. The constructor copies the message and the Cancel-enabled flag from static SystemConfig
 * members once. Each button stores its result in DialogResult before closing, so ShowDialog hands
 * that value back to the caller. Closing from the title bar instead yields Cancel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ExamSystem.Controler;
using ExamSystem.Helper.Constant;

namespace ExamSystem.UI
{
    /// <summary>
    /// Returns Yes or No rather than OK or Cancel. Its text and whether Cancel is enabled are read
    /// once from SystemConfig in the constructor, so set them before creating the form.
    /// </summary>
    public class ShowMessageForm : Form
    {
        private Label labMsg;
        private Button btnOK;
        private Button btnCancel;
        private Panel panBot;
        private Panel panFill;
        private IContainer components = null;

        public ShowMessageForm()
        {
            // Runs first so the labels and buttons exist before the constructor assigns their
            // text.
            InitializeComponent();
            try
            {
                Icon = new System.Drawing.Icon(AppDomain.CurrentDomain.BaseDirectory + "Logo.ico");
            }
            catch
            {
            }
            btnOK.Text = SystemConstant.QueDing;
            btnCancel.Text = SystemConstant.QuXiao;
            // Kept on top only in debug mode.
            if (SystemConfig.ObjectSystemConfigEntity.IsDebug)
            {
                TopMost = true;
            }
            labMsg.Text = SystemConfig.MsgShow;
            // Disabling Cancel leaves the title-bar close button active, so the caller can still
            // receive Cancel.
            btnCancel.Enabled = SystemConfig.MsgIsShowBtn;
        }

        private void BtnOkClick(object sender, EventArgs e)
        {
            // DialogResult is set before Close so that ShowDialog returns Yes and not Cancel.
            DialogResult = DialogResult.Yes;
            Close();
        }

        private void BtnCancelClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.No;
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

        /// <summary>
        /// Sizes, positions and docking come from the form's resource file through ApplyResources.
        /// Layout stays suspended on both panels and on the form until every control has been
        /// added.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(ShowMessageForm));
            labMsg = new Label();
            btnOK = new Button();
            btnCancel = new Button();
            panBot = new Panel();
            panFill = new Panel();
            panBot.SuspendLayout();
            panFill.SuspendLayout();
            SuspendLayout();
            resources.ApplyResources(labMsg, "labMsg");
            labMsg.Name = "labMsg";
            resources.ApplyResources(btnOK, "btnOK");
            btnOK.Name = "btnOK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += BtnOkClick;
            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.Name = "btnCancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += BtnCancelClick;
            panBot.BackColor = Color.Transparent;
            panBot.Controls.Add(btnCancel);
            panBot.Controls.Add(btnOK);
            resources.ApplyResources(panBot, "panBot");
            panBot.Name = "panBot";
            panFill.BackColor = Color.Transparent;
            panFill.Controls.Add(labMsg);
            resources.ApplyResources(panFill, "panFill");
            panFill.Name = "panFill";
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(panFill);
            Controls.Add(panBot);
            ForeColor = Color.FromArgb(96, 96, 96);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ShowMessageForm";
            panBot.ResumeLayout(false);
            panFill.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
