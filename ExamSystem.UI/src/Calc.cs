using System;
using System.Globalization;
using System.Windows.Forms;
using ExamSystem.Helper.Constant;

namespace ExamSystem.UI
{
    /// <summary>
    /// 四则运算计算器。运算符或 = 先算出前面的结果，所以 1+2+3= 得 6。
    /// </summary>
    public partial class Calc : Form
    {
        /// <summary>
        /// Running total. operation is the pending operator, null after C or =. newNumber means the
        /// next digit starts a fresh entry.
        /// </summary>
        private double result;
        private string operation;
        private bool newNumber = true;

        public Calc()
        {
            InitializeComponent();
            Text = SystemConstant.JiSuanQi;
            Shown += (sender, e) => Activate();
        }

        private void btnKey_Click(object sender, EventArgs e)
        {
            string key = ((Button)sender).Text;
            if (key == "C")
            {
                result = 0;
                operation = null;
                newNumber = true;
                txtDisplay.Text = "0";
            }
            else if (key == "." || char.IsDigit(key[0]))
            {
                if (newNumber)
                {
                    txtDisplay.Text = "0";
                    newNumber = false;
                }
                if (key != ".")
                {
                    // A lone 0 is replaced rather than extended, so 0 then 5 gives 5, not 05.
                    txtDisplay.Text = txtDisplay.Text == "0" ? key : txtDisplay.Text + key;
                }
                else if (!txtDisplay.Text.Contains("."))
                {
                    txtDisplay.Text += key;
                }
            }
            else
            {
                // A second operator in a row only replaces the pending one.
                if (!newNumber)
                {
                    // Parsing and formatting both use the invariant culture, so the "." key works
                    // whatever the system's decimal separator.
                    double value = double.Parse(txtDisplay.Text, CultureInfo.InvariantCulture);
                    switch (operation)
                    {
                        case "+": result += value; break;
                        case "-": result -= value; break;
                        case "*": result *= value; break;
                        // Division by zero gives Infinity or NaN for double rather than throwing.
                        case "/": result /= value; break;
                        // With no pending operator, the entry simply becomes the total.
                        default: result = value; break;
                    }
                    txtDisplay.Text = result.ToString(CultureInfo.InvariantCulture);
                    newNumber = true;
                }
                // After =, an operator continues from the total. A digit typed first starts over
                // instead, because the default case replaces the total.
                operation = key == "=" ? null : key;
            }
        }
    }
}
