/*
 * Runs a full-screen walkthrough whose background is one numbered image at a time, from
 * Guides/1.png to Guides/15.png. The previous and next buttons move the index and reload the
 * image, and Skip closes the form with an OK result.
 */
using System;
using System.Windows.Forms;

namespace ExamSystem.UI
{
    public partial class Guide : Form
    {

        /// <summary>
        /// This is the one-based page number of the image currently shown.
        /// </summary>
        private int index = 1;
        private const int maxIndex = 15;

        public Guide()
        {
            InitializeComponent();
        }

       private void SetImage()
        {
            btnLast.Enabled = true;
            btnNext.Enabled = true;
            // Clamps the index to 1..maxIndex and disables the button that would leave that range.
            if (index < 1)
            {
                index = 1;
            }
            if (index > maxIndex)
            {
                index = maxIndex;
            }
            if (index == 1)
            {
                btnLast.Enabled = false;
            }
            if (index == maxIndex)
            {
                btnNext.Enabled = false;
            }
            // For example, index 3 gives the path BaseDirectory + "Guides\3.png" on Windows.
            string path = System.AppDomain.CurrentDomain.BaseDirectory
                       + string.Format(@"Guides{0}{1}.png", System.IO.Path.DirectorySeparatorChar, index);
            System.Drawing.Image img = System.Drawing.Image.FromFile(path);
            // Disposes the old image before replacing it, which releases the file lock that
            // Image.FromFile holds.
            this.BackgroundImage?.Dispose();
            this.BackgroundImage = img;
        }

        private void Guide_Load(object sender, EventArgs e)
        {
            SetImage();
        }

        private void btnLast_Click(object sender, EventArgs e)
        {
            index--;
            SetImage();
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            index++;
            SetImage();
        }

        private void btnSkip_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            this.Close();
        }


    }
}
