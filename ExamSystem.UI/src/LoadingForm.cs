/*
 * Shows a fixed-size, topmost, screen-centred waiting window with a loading picture and a constant
 * caption.
 */
using System.Windows.Forms;
using ExamSystem.Helper.Constant;

namespace ExamSystem.UI
{
    public partial class LoadingForm : Form
    {
        public LoadingForm()
        {
            InitializeComponent();
            Text = SystemConstant.ZaiRuDengDai;
        }
    }
}
