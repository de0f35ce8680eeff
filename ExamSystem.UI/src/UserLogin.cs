using System;
using System.Windows.Forms;
using ExamSystem.Data;
using ExamSystem.Helper.Constant;

namespace ExamSystem.UI
{
    /// <summary>
    /// 考生登录：输入身份证号，校验通过后以 OK 关闭
    /// </summary>
    public partial class UserLogin : Form
    {
        public UserLogin()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Trimming makes whitespace-only input count as empty.
            string number = txtIdCard.Text.Trim();
            if (string.IsNullOrEmpty(number))
            {
                MessageBox.Show(SystemConstant.NeiRongBuNengWeiKong);
                return;
            }
            try
            {
                // InitDate runs before CheckLogin for the same number. An exception from either
                // call is shown to the user and keeps the form open.
                DataConversion.InitDate(number);
                if (!DataConversion.CheckLogin(number))
                {
                    MessageBox.Show(SystemConstant.ShengFenZhengHaoYanZhengWeiTongGuo);
                    return;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }
            // OK is set only after the check passes.
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
