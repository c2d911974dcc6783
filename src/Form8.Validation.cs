/*
 * Validates the numeric entry fields of Form8 and reacts to axis, track bar and mode changes by
 * updating the ZedGraph pane or recomputing. The Validating handlers normalise a field to its
 * absolute value, compare it with the paired reference field picked by the radio buttons, and
 * either select the matching radio button or cancel the focus change and show an error through
 * errorProvider1. The axis, track bar and mode handlers write the shared fields X_axis, Y_axis and
 * error_bar_step, then refresh the graph, click button2 or call Redraw, depending on the calculate
 * and compare flags and on whether listBox2 has items.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using ZedGraph;
using System.Drawing.Drawing2D;

namespace OptRezAnalyse
{
    public partial class Form8 : Form
    {
        #region Validation region: validation, selectedindex changed, variables change

        /// <summary>
        /// Whether a best value option and an initial value option are chosen and their fields
        /// hold numbers.
        /// </summary>
        private bool ReferencesAreNumbers()
        {
            double value;
            // Because && binds tighter than ||, each group needs the checked option's own box to
            // parse; with radioButton1 checked and textBox1 holding "abc", the first group fails
            // even if textBox2 holds a number.
            return (radioButton1.Checked && double.TryParse(textBox1.Text, out value) || radioButton2.Checked && double.TryParse(textBox2.Text, out value))
                && (radioButton3.Checked && double.TryParse(textBox3.Text, out value) || radioButton4.Checked && double.TryParse(textBox4.Text, out value));
        }

        //Initial value and last best value
        private void textBox2_Validating(object sender, CancelEventArgs e)
        {
            // An empty field is accepted and clears the error.
            if (textBox2.Text != "")
            {
                //Ensuring only digits will be entered
                try
                {
                    // The absolute value is written back, so "-5" becomes "5" before any
                    // comparison; a parse failure here or in the comparisons below ends in the
                    // catch.
                    textBox2.Text = Math.Abs(double.Parse(textBox2.Text)).ToString();

                    // Which box textBox2 is compared with depends on whether radioButton3 or
                    // radioButton4 is checked; if neither check applies, the value is accepted.
                    if (radioButton3.Checked == true && textBox3.Text != "" && textBox2.Text != "")
                    {
                        //Minimization calculations and comparisons
                        if (double.Parse(textBox3.Text) < double.Parse(textBox2.Text))
                        {
                            // Clear removes every error on this provider, not only the one on
                            // textBox2.
                            errorProvider1.Clear();
                            radioButton2.Checked = true;
                        }
                        else
                        {
                            // Cancelling keeps focus in textBox2 until the entry passes; for
                            // example, textBox3 at 5 against textBox2 at 5 is rejected because the
                            // test is strict.
                            e.Cancel = true;
                            errorProvider1.SetError(textBox2, "Initial value must be lower than best value!");
                        }
                    }
                    else if (radioButton4.Checked == true && textBox4.Text != "" && textBox2.Text != "")
                    {
                        //Maximization calculations and comparisons
                        if (double.Parse(textBox4.Text) < double.Parse(textBox2.Text))
                        {
                            errorProvider1.Clear();
                            radioButton2.Checked = true;
                        }
                        else
                        {
                            e.Cancel = true;
                            errorProvider1.SetError(textBox2, "Initial value must be lower than best value!");
                        }
                    }
                    else
                    {
                        errorProvider1.Clear();
                        radioButton2.Checked = true;
                    }
                }
                catch
                {
                    e.Cancel = true;
                    errorProvider1.SetError(textBox2, "Only digits are allowed!");
                }
            }
            else
            {
                errorProvider1.Clear();
            }
        }

        //X axis
        private void comboBox10_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The title is built the same way here and in the comboBox9 handler, so X "Time" with
            // Y "Cost" gives "Cost dependence on Time".
            X_axis = comboBox10.Text;
            graphPane.XAxis.Title.Text = X_axis;
            graphPane.Title.Text = Y_axis + " dependence on " + X_axis;
            zedGraphControl1.Refresh();
        }

        //Y axis
        private void comboBox9_SelectedIndexChanged(object sender, EventArgs e)
        {
            Y_axis = comboBox9.Text;
            graphPane.YAxis.Title.Text = Y_axis;
            graphPane.Title.Text = Y_axis + " dependence on " + X_axis;
            zedGraphControl1.Refresh();
        }

        //Maximal
        private void textBox3_Validating(object sender, CancelEventArgs e)
        {
            if (textBox3.Text != "")
            {
                //Ensuring only digits will be entered
                try
                {
                    // As with textBox2, the value is made positive first, then compared with
                    // textBox1 or textBox2, depending on whether radioButton1 or radioButton2 is
                    // checked.
                    textBox3.Text = Math.Abs(double.Parse(textBox3.Text)).ToString();

                    // The value is accepted only when textBox3's number is strictly below the
                    // selected reference; for example, 3 against 5 passes and radioButton3 becomes
                    // checked.
                    if (radioButton1.Checked == true && textBox1.Text != "" && textBox3.Text != "")
                    {
                        //Minimization calculations and comparisons
                        if (double.Parse(textBox3.Text) < double.Parse(textBox1.Text))
                        {
                            errorProvider1.Clear();
                            radioButton3.Checked = true;
                        }
                        else
                        {
                            e.Cancel = true;
                            errorProvider1.SetError(textBox3, "Initial value must be lower than best value!");
                        }
                    }
                    else if (radioButton2.Checked == true && textBox2.Text != "" && textBox3.Text != "")
                    {
                        //Maximization calculations and comparisons
                        if (double.Parse(textBox3.Text) < double.Parse(textBox2.Text))
                        {
                            errorProvider1.Clear();
                            radioButton3.Checked = true;
                        }
                        else
                        {
                            e.Cancel = true;
                            errorProvider1.SetError(textBox3, "Initial value must be lower than best value!");
                        }
                    }
                    else
                    {
                        errorProvider1.Clear();
                        radioButton3.Checked = true;
                    }
                }
                catch
                {
                    e.Cancel = true;
                    errorProvider1.SetError(textBox3, "Only digits are allowed!");
                }
            }
            else
            {
                errorProvider1.Clear();
            }
        }

        private void textBox5_Validating(object sender, CancelEventArgs e)
        {
            if (textBox5.Text != "")
            {
                //Ensuring only digits will be entered
                try
                {
                    // time_step is assigned before the zero check, so an entry of "0" still sets
                    // time_step to 0 even though validation is cancelled.
                    time_step = Math.Abs(double.Parse(textBox5.Text));
                    textBox5.Text = time_step.ToString();
                    if (double.Parse(textBox5.Text) == 0)
                    {
                        e.Cancel = true;
                        errorProvider1.SetError(textBox5, "Value must be greater than 0!");
                    }
                    else
                    {
                        errorProvider1.Clear();
                    }
                }
                catch
                {
                    e.Cancel = true;
                    errorProvider1.SetError(textBox5, "Only digits are allowed!");
                }
            }
            else
            {
                // Unlike textBox2 and textBox3, an empty field is rejected here.
                e.Cancel = true;
                errorProvider1.SetError(textBox5, "Input field can not be empty!");
            }
        }

        private void trackBar1_Scroll(object sender, EventArgs e)
        {
            double temp = 0;
            error_bar_step = 1;

            // Each track position adds 0.08, so error_bar_step is 1 + 0.08 × Value; Value 5 gives
            // about 1.4, since the repeated floating-point additions are not exact.
            for (int i = 0; i < trackBar1.Value; i++)
            {
                temp = temp + 0.08;
            }
            error_bar_step = error_bar_step + temp;
            // If calculate is set but listBox2 is empty, nothing is redrawn, because the compare
            // branch is reached only when calculate is false.
            if (calculate)
            {
                if (listBox2.Items.Count > 0)
                {
                    button2.PerformClick();
                }
            }
            else if (compare)
            {
                Redraw();
            }
        }

        //If changed mode in comparisons
        private void radioButton5_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires both when radioButton5 becomes checked and when it becomes
            // unchecked; unlike the track bar handler, this one clicks button2 whenever listBox2
            // has items, whatever the value of calculate.
            if (listBox2.Items.Count > 0)
            {
                button2.PerformClick();
            }
            else if (compare)
            {
                Redraw();
            }
        }
        #endregion

    }
}
