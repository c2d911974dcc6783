/*
 * Fills the drop-down lists of a chart form from a SQL Server Compact database, checks what the
 * user types into those lists, and draws the chosen data series as a ZedGraph line graph. Each
 * list loader uses the form's shared connection con, transaction tran and reader dr in the same
 * order: open, begin, read one column into one combo box, close the reader, commit, close. On any
 * exception it calls CloseAfterError and shows a message box. Because those three fields are
 * shared, the loaders must run one at a time, each after the previous one has closed con. The
 * axis-title lists are filtered by the text of a method-name box, so that box needs its value
 * before they are loaded.
 */
using System;
using System.ComponentModel;
using System.Data.SqlServerCe;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZedGraph;
using System.Text.RegularExpressions;

namespace OptRezAnalyse
{
    public partial class Form8 : Form
    {
        /// <summary>
        /// Cleans up after a failed database read. A failed Open leaves dr unset or an earlier
        /// closed reader, and tran unset or an earlier committed transaction, so a failed
        /// rollback is ignored and the connection still closes.
        /// </summary>
        private void CloseAfterError()
        {
            // dr is still null if no query has reached ExecuteReader since the form was created,
            // so the null check keeps cleanup from throwing there.
            if (dr != null)
            {
                dr.Close();
            }
            // The reader is closed before the rollback and the connection is closed last, so each
            // object is released before the one it runs on.
            try
            {
                tran.Rollback();
            }
            catch
            {
            }
            con.Close();
        }

        /// <summary>
        /// Loads every distinct reac_number from Profile into comboBox2, sorted ascending, with no
        /// repeats.
        /// </summary>
        private void initcomboBox2()
        {
            // The list is cleared before the try, so it is left empty rather than holding old
            // entries when the read fails.
            comboBox2.Items.Clear();
            try
            {
                // Open is the first step inside the try, so a connection that cannot open goes
                // straight to the error path and no transaction is left behind.
                con.Open();
                tran = con.BeginTransaction();

                // The command must be bound to tran, because it runs while that transaction is
                // open on con.
                SqlCeCommand myCommand = new SqlCeCommand("select distinct reac_number from Profile order by reac_number", con, tran);
                dr = myCommand.ExecuteReader();

                while (dr.Read())
                {
                    // Each value goes in as text. A database null becomes DBNull, whose ToString
                    // is an empty string, so it shows up as a blank entry.
                    comboBox2.Items.Add(dr["reac_number"].ToString());
                }

                // The reader is closed before the commit, so the transaction and then the
                // connection end with no reader still open on them.
                dr.Close();

                tran.Commit();
                con.Close();
            }
            catch (Exception e)
            {
                CloseAfterError();
                MessageBox.Show("An error occurred. Failed to read number of reactions from database! Detailed information:" + e.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Loads the distinct param_number values from Profile into comboBox3, sorted ascending.
        /// The open, read, commit, close steps and the error handling are the same as in
        /// initcomboBox2.
        /// </summary>
        private void initcomboBox3()
        {
            comboBox3.Items.Clear();
            try
            {
                con.Open();
                tran = con.BeginTransaction();

                // distinct keeps one entry per value even when many profiles share a param_number.
                SqlCeCommand myCommand = new SqlCeCommand("select distinct param_number from Profile order by param_number", con, tran);
                dr = myCommand.ExecuteReader();

                while (dr.Read())
                {
                    comboBox3.Items.Add(dr["param_number"].ToString());
                }

                dr.Close();

                tran.Commit();
                con.Close();
            }
            catch (Exception e)
            {
                CloseAfterError();
                MessageBox.Show("An error occurred. Failed to read number of parameters from database! Detailed information:" + e.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Fills comboBox4 with the distinct var_param_number values from Profile, sorted
        /// ascending. The steps and the error handling are the same as in the other loaders.
        /// </summary>
        private void initcomboBox4()
        {
            comboBox4.Items.Clear();
            try
            {
                con.Open();
                tran = con.BeginTransaction();

                SqlCeCommand myCommand = new SqlCeCommand("select distinct var_param_number from Profile order by var_param_number", con, tran);
                dr = myCommand.ExecuteReader();

                while (dr.Read())
                {
                    comboBox4.Items.Add(dr["var_param_number"].ToString());
                }

                dr.Close();

                tran.Commit();
                con.Close();
            }
            catch (Exception e)
            {
                CloseAfterError();
                MessageBox.Show("An error occurred. Failed to read number of variable parameters from database! Detailed information:" + e.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Fills comboBox5 with the name of every row in Method, sorted by name. The axis-title
        /// loaders initcomboBox6 and initcomboBox7 use this box's text as their filter.
        /// </summary>
        private void initcomboBox5()
        {
            comboBox5.Items.Clear();
            try
            {
                con.Open();
                tran = con.BeginTransaction();

                // There is no distinct here, so two Method rows with the same name give two
                // identical entries.
                SqlCeCommand myCommand = new SqlCeCommand("select name from Method order by name", con, tran);
                dr = myCommand.ExecuteReader();

                while (dr.Read())
                {
                    comboBox5.Items.Add(dr["name"].ToString());
                }

                dr.Close();

                tran.Commit();
                con.Close();
            }
            catch (Exception e)
            {
                CloseAfterError();
                MessageBox.Show("An error occurred. Failed to read methods from database! Detailed information:" + e.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Fills comboBox6 with the distinct x_title values of the profiles that belong to the
        /// method named in comboBox5.
        /// </summary>
        private void initcomboBox6()
        {
            comboBox6.Items.Clear();
            try
            {
                con.Open();
                tran = con.BeginTransaction();

                // The join keeps only Profile rows whose id_method matches a Method row with that
                // name. If no method has that name, the list stays empty.
                SqlCeCommand myCommand = new SqlCeCommand("select distinct p.x_title from Profile p, Method m where p.id_method=m.id_method and m.name=@name order by x_title", con, tran);
                // The name is passed as a parameter and not pasted into the SQL text, so a name
                // with quotes is matched literally. The text is read when this method runs, so the
                // method should be chosen first.
                myCommand.Parameters.AddWithValue("@name", comboBox5.Text);
                dr = myCommand.ExecuteReader();

                while (dr.Read())
                {
                    comboBox6.Items.Add(dr["x_title"].ToString());
                }

                dr.Close();

                tran.Commit();
                con.Close();
            }
            catch (Exception e)
            {
                CloseAfterError();
                MessageBox.Show("An error occurred. Failed to read X axis titles from database! Detailed information:" + e.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Fills comboBox7 with the distinct y_title values for the method named in comboBox5,
        /// using the same join and parameter as initcomboBox6.
        /// </summary>
        private void initcomboBox7()
        {
            comboBox7.Items.Clear();
            try
            {
                con.Open();
                tran = con.BeginTransaction();

                SqlCeCommand myCommand = new SqlCeCommand("select distinct p.y_title from Profile p, Method m where p.id_method=m.id_method and m.name=@name order by y_title", con, tran);
                myCommand.Parameters.AddWithValue("@name", comboBox5.Text);
                dr = myCommand.ExecuteReader();

                while (dr.Read())
                {
                    comboBox7.Items.Add(dr["y_title"].ToString());
                }

                dr.Close();

                tran.Commit();
                con.Close();
            }
            catch (Exception e)
            {
                CloseAfterError();
                MessageBox.Show("An error occurred. Failed to read Y axis titles from database! Detailed information:" + e.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Fills comboBox15 with the distinct met_number values from Profile, sorted ascending. The
        /// connection and transaction steps are the same as in the other loaders.
        /// </summary>
        private void initcomboBox15()
        {
            comboBox15.Items.Clear();
            try
            {
                con.Open();
                tran = con.BeginTransaction();

                SqlCeCommand myCommand = new SqlCeCommand("select distinct met_number from Profile order by met_number", con, tran);
                dr = myCommand.ExecuteReader();

                while (dr.Read())
                {
                    comboBox15.Items.Add(dr["met_number"].ToString());
                }

                dr.Close();

                tran.Commit();
                con.Close();
            }
            catch (Exception e)
            {
                CloseAfterError();
                MessageBox.Show("An error occurred. Failed to read number of metabolites from database! Detailed information:" + e.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Runs the same reac_number query as initcomboBox2 but fills comboBox14, so the two boxes
        /// can be chosen independently.
        /// </summary>
        private void initcomboBox14()
        {
            comboBox14.Items.Clear();
            try
            {
                con.Open();
                tran = con.BeginTransaction();

                SqlCeCommand myCommand = new SqlCeCommand("select distinct reac_number from Profile order by reac_number", con, tran);
                dr = myCommand.ExecuteReader();

                while (dr.Read())
                {
                    comboBox14.Items.Add(dr["reac_number"].ToString());
                }

                dr.Close();

                tran.Commit();
                con.Close();
            }
            catch (Exception e)
            {
                CloseAfterError();
                MessageBox.Show("An error occurred. Failed to read number of reactions from database! Detailed information:" + e.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Runs the same param_number query as initcomboBox3 into comboBox13.
        /// </summary>
        private void initcomboBox13()
        {
            comboBox13.Items.Clear();
            try
            {
                con.Open();
                tran = con.BeginTransaction();

                SqlCeCommand myCommand = new SqlCeCommand("select distinct param_number from Profile order by param_number", con, tran);
                dr = myCommand.ExecuteReader();

                while (dr.Read())
                {
                    comboBox13.Items.Add(dr["param_number"].ToString());
                }

                dr.Close();

                tran.Commit();
                con.Close();
            }
            catch (Exception e)
            {
                CloseAfterError();
                MessageBox.Show("An error occurred. Failed to read number of parameters from database! Detailed information:" + e.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Runs the same var_param_number query as initcomboBox4 into comboBox12.
        /// </summary>
        private void initcomboBox12()
        {
            comboBox12.Items.Clear();
            try
            {
                con.Open();
                tran = con.BeginTransaction();

                SqlCeCommand myCommand = new SqlCeCommand("select distinct var_param_number from Profile order by var_param_number", con, tran);
                dr = myCommand.ExecuteReader();

                while (dr.Read())
                {
                    comboBox12.Items.Add(dr["var_param_number"].ToString());
                }

                dr.Close();

                tran.Commit();
                con.Close();
            }
            catch (Exception e)
            {
                CloseAfterError();
                MessageBox.Show("An error occurred. Failed to read number of variable parameters from database! Detailed information:" + e.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Runs the same Method name query as initcomboBox5 into comboBox11. Its text is the first
        /// choice of filter for comboBox10 and comboBox9.
        /// </summary>
        private void initcomboBox11()
        {
            comboBox11.Items.Clear();
            try
            {
                con.Open();
                tran = con.BeginTransaction();

                SqlCeCommand myCommand = new SqlCeCommand("select name from Method order by name", con, tran);
                dr = myCommand.ExecuteReader();

                while (dr.Read())
                {
                    comboBox11.Items.Add(dr["name"].ToString());
                }

                dr.Close();

                tran.Commit();
                con.Close();
            }
            catch (Exception e)
            {
                CloseAfterError();
                MessageBox.Show("An error occurred. Failed to read methods from database! Detailed information:" + e.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Fills comboBox10 with the distinct x_title values for one method. The method name comes
        /// from comboBox11 when that box has text, and otherwise from comboBox18.
        /// </summary>
        private void initcomboBox10()
        {
            comboBox10.Items.Clear();
            try
            {
                con.Open();
                tran = con.BeginTransaction();

                SqlCeCommand myCommand;
                // Only the source of @name differs between the two branches. Example: comboBox11
                // is empty and comboBox18 holds a method name, so the titles of that method are
                // listed.
                if (comboBox11.Text != "")
                {
                    myCommand = new SqlCeCommand("select distinct p.x_title from Profile p, Method m where p.id_method=m.id_method and m.name=@name order by x_title", con, tran);
                    myCommand.Parameters.AddWithValue("@name", comboBox11.Text);
                }
                else
                {
                    myCommand = new SqlCeCommand("select distinct p.x_title from Profile p, Method m where p.id_method=m.id_method and m.name=@name order by x_title", con, tran);
                    myCommand.Parameters.AddWithValue("@name", comboBox18.Text);
                }
                dr = myCommand.ExecuteReader();

                while (dr.Read())
                {
                    comboBox10.Items.Add(dr["x_title"].ToString());
                }

                dr.Close();

                tran.Commit();
                con.Close();
            }
            catch (Exception e)
            {
                CloseAfterError();
                MessageBox.Show("An error occurred. Failed to read X axis titles from database! Detailed information:" + e.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Fills comboBox9 with the distinct y_title values for one method, choosing the name in
        /// the same order as initcomboBox10: comboBox11 first, then comboBox18.
        /// </summary>
        private void initcomboBox9()
        {
            comboBox9.Items.Clear();
            try
            {
                con.Open();
                tran = con.BeginTransaction();

                SqlCeCommand myCommand;
                // Whitespace counts as text here, so a comboBox11 holding only spaces is still
                // used as the name, and the query will then match no method unless one has that
                // exact name.
                if (comboBox11.Text != "")
                {
                    myCommand = new SqlCeCommand("select distinct p.y_title from Profile p, Method m where p.id_method=m.id_method and m.name=@name order by y_title", con, tran);
                    myCommand.Parameters.AddWithValue("@name", comboBox11.Text);
                }
                else
                {
                    myCommand = new SqlCeCommand("select distinct p.y_title from Profile p, Method m where p.id_method=m.id_method and m.name=@name order by y_title", con, tran);
                    myCommand.Parameters.AddWithValue("@name", comboBox18.Text);
                }
                dr = myCommand.ExecuteReader();

                while (dr.Read())
                {
                    comboBox9.Items.Add(dr["y_title"].ToString());
                }

                dr.Close();

                tran.Commit();
                con.Close();
            }
            catch (Exception e)
            {
                CloseAfterError();
                MessageBox.Show("An error occurred. Failed to read Y axis titles from database! Detailed information:" + e.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Loads the Method names a third time, into comboBox18. This box is the fallback name
        /// source for initcomboBox10 and initcomboBox9.
        /// </summary>
        private void initcomboBox18()
        {
            comboBox18.Items.Clear();
            try
            {
                con.Open();
                tran = con.BeginTransaction();

                SqlCeCommand myCommand = new SqlCeCommand("select name from Method order by name", con, tran);
                dr = myCommand.ExecuteReader();

                while (dr.Read())
                {
                    comboBox18.Items.Add(dr["name"].ToString());
                }

                dr.Close();

                tran.Commit();
                con.Close();
            }
            catch (Exception e)
            {
                CloseAfterError();
                MessageBox.Show("An error occurred. Failed to read methods from database! Detailed information:" + e.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Accepts comboBox1 only if its whole text is digits. Setting e.Cancel keeps the focus in
        /// the box until the text passes.
        /// </summary>
        private void comboBox1_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Regex.Match returns only the first run of digits. In .NET, \d also matches Unicode
            // digits from other scripts, not only 0 to 9.
            Match match = Regex.Match(comboBox1.Text, @"\d+");

            // The first match equals the whole text only when every character is a digit. "12a"
            // gives the match "12", length 2 against 3, so it is rejected; "a12" is rejected the
            // same way. Empty text gives an empty match of length 0, so an empty box passes.
            if (match.Value.Length == comboBox1.Text.Length)
            {
                // ErrorProvider.Clear removes the error marks from every control bound to
                // errorProvider1, not only from this box.
                this.errorProvider1.Clear();
            }
            else
            {
                e.Cancel = true;
                this.errorProvider1.SetError(this.comboBox1, "Only digits are allowed!");
            }
        }

        /// <summary>
        /// Same digits-only check as comboBox1_Validating, applied to comboBox2.
        /// </summary>
        private void comboBox2_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Match match = Regex.Match(comboBox2.Text, @"\d+");

            if (match.Value.Length == comboBox2.Text.Length)
            {
                this.errorProvider1.Clear();
            }
            else
            {
                e.Cancel = true;
                this.errorProvider1.SetError(this.comboBox2, "Only digits are allowed!");
            }
        }

        /// <summary>
        /// Same digits-only check, applied to comboBox3. Empty text passes because the failed match
        /// has length 0.
        /// </summary>
        private void comboBox3_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Match match = Regex.Match(comboBox3.Text, @"\d+");

            if (match.Value.Length == comboBox3.Text.Length)
            {
                this.errorProvider1.Clear();
            }
            else
            {
                e.Cancel = true;
                this.errorProvider1.SetError(this.comboBox3, "Only digits are allowed!");
            }
        }

        /// <summary>
        /// Same digits-only check, applied to comboBox4.
        /// </summary>
        private void comboBox4_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Match match = Regex.Match(comboBox4.Text, @"\d+");

            if (match.Value.Length == comboBox4.Text.Length)
            {
                this.errorProvider1.Clear();
            }
            else
            {
                e.Cancel = true;
                this.errorProvider1.SetError(this.comboBox4, "Only digits are allowed!");
            }
        }

        /// <summary>
        /// Accepts comboBox5 only if its text has no apostrophe.
        /// </summary>
        private void comboBox5_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The backslash inside the class only escapes the apostrophe, so the class means "any
            // character except '". The pattern finds the first run of such characters.
            Regex rgx = new Regex(@"[^\']+");
            Match match = rgx.Match(comboBox5.Text);

            // The first run covers the whole text only when no apostrophe is present. "O'Hara"
            // gives "O", length 1 against 6, and "'abc" gives "abc", length 3 against 4, so both
            // fail. Empty text passes.
            if (match.Value.Length == comboBox5.Text.Length)
            {
                this.errorProvider1.Clear();
            }
            else
            {
                // Cancelling holds the focus in comboBox5, so a rejected name cannot reach the
                // loaders that read this box's text.
                e.Cancel = true;
                this.errorProvider1.SetError(this.comboBox5, "' character is not allowed!");
            }
        }

        /// <summary>
        /// Same apostrophe check as comboBox5_Validating, applied to the X title box comboBox6.
        /// </summary>
        private void comboBox6_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Regex rgx = new Regex(@"[^\']+");
            Match match = rgx.Match(comboBox6.Text);

            if (match.Value.Length == comboBox6.Text.Length)
            {
                this.errorProvider1.Clear();
            }
            else
            {
                e.Cancel = true;
                this.errorProvider1.SetError(this.comboBox6, "' character is not allowed!");
            }
        }

        /// <summary>
        /// Same apostrophe check, applied to the Y title box comboBox7.
        /// </summary>
        private void comboBox7_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Regex rgx = new Regex(@"[^\']+");
            Match match = rgx.Match(comboBox7.Text);

            if (match.Value.Length == comboBox7.Text.Length)
            {
                this.errorProvider1.Clear();
            }
            else
            {
                e.Cancel = true;
                this.errorProvider1.SetError(this.comboBox7, "' character is not allowed!");
            }
        }

        /// <summary>
        /// Same digits-only check, applied to comboBox15.
        /// </summary>
        private void comboBox15_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Match match = Regex.Match(comboBox15.Text, @"\d+");

            if (match.Value.Length == comboBox15.Text.Length)
            {
                this.errorProvider1.Clear();
            }
            else
            {
                e.Cancel = true;
                this.errorProvider1.SetError(this.comboBox15, "Only digits are allowed!");
            }
        }

        /// <summary>
        /// Same digits-only check, applied to comboBox14.
        /// </summary>
        private void comboBox14_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Match match = Regex.Match(comboBox14.Text, @"\d+");

            if (match.Value.Length == comboBox14.Text.Length)
            {
                this.errorProvider1.Clear();
            }
            else
            {
                e.Cancel = true;
                this.errorProvider1.SetError(this.comboBox14, "Only digits are allowed!");
            }
        }

        /// <summary>
        /// Same digits-only check, applied to comboBox13.
        /// </summary>
        private void comboBox13_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Match match = Regex.Match(comboBox13.Text, @"\d+");

            if (match.Value.Length == comboBox13.Text.Length)
            {
                this.errorProvider1.Clear();
            }
            else
            {
                e.Cancel = true;
                this.errorProvider1.SetError(this.comboBox13, "Only digits are allowed!");
            }
        }

        /// <summary>
        /// Same digits-only check, applied to comboBox12.
        /// </summary>
        private void comboBox12_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Match match = Regex.Match(comboBox12.Text, @"\d+");

            if (match.Value.Length == comboBox12.Text.Length)
            {
                this.errorProvider1.Clear();
            }
            else
            {
                e.Cancel = true;
                this.errorProvider1.SetError(this.comboBox12, "Only digits are allowed!");
            }
        }

        /// <summary>
        /// Same apostrophe check, applied to comboBox11, whose text is the first choice of filter
        /// for comboBox10 and comboBox9.
        /// </summary>
        private void comboBox11_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Regex rgx = new Regex(@"[^\']+");
            Match match = rgx.Match(comboBox11.Text);

            if (match.Value.Length == comboBox11.Text.Length)
            {
                this.errorProvider1.Clear();
            }
            else
            {
                e.Cancel = true;
                this.errorProvider1.SetError(this.comboBox11, "' character is not allowed!");
            }
        }

        /// <summary>
        /// Same apostrophe check, applied to comboBox10.
        /// </summary>
        private void comboBox10_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Regex rgx = new Regex(@"[^\']+");
            Match match = rgx.Match(comboBox10.Text);

            if (match.Value.Length == comboBox10.Text.Length)
            {
                this.errorProvider1.Clear();
            }
            else
            {
                e.Cancel = true;
                this.errorProvider1.SetError(this.comboBox10, "' character is not allowed!");
            }
        }

        /// <summary>
        /// Same apostrophe check, applied to comboBox9.
        /// </summary>
        private void comboBox9_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Regex rgx = new Regex(@"[^\']+");
            Match match = rgx.Match(comboBox9.Text);

            if (match.Value.Length == comboBox9.Text.Length)
            {
                this.errorProvider1.Clear();
            }
            else
            {
                e.Cancel = true;
                this.errorProvider1.SetError(this.comboBox9, "' character is not allowed!");
            }
        }

        /// <summary>
        /// Same apostrophe check, applied to comboBox18, the fallback method name box.
        /// </summary>
        private void comboBox18_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Regex rgx = new Regex(@"[^\']+");
            Match match = rgx.Match(comboBox18.Text);

            if (match.Value.Length == comboBox18.Text.Length)
            {
                this.errorProvider1.Clear();
            }
            else
            {
                e.Cancel = true;
                this.errorProvider1.SetError(this.comboBox18, "' character is not allowed!");
            }
        }

        /// <summary>
        /// Rebuilds the chart. Each index i of norm_points gives one curve, named by series[i] and
        /// coloured by series_colors[i], with optional error bars. A black line at y = 100 is then
        /// drawn across the full width. series, series_colors, norm_points2 and the chosen
        /// error_bar list are read at the same index i, so each must have at least as many entries
        /// as norm_points.
        /// </summary>
        private void CreateLineGraph()
        {

            // The old curves and error bars are removed first, so each call draws only the current
            // series.
            graphPane.CurveList.Clear();

            double maxX = 0;

            // The loop bound is norm_points.Count, so every other list indexed by i depends on
            // norm_points for its length.
            for (int i = 0; i < norm_points.Count; i++)
            {
                // The point at x = 0.01, y = 0 is put at the front of norm_points[i], so that
                // curve starts there. The point goes only into norm_points, not into norm_points2.
                norm_points[i].Insert(0, new PointPair(0.01, 0));

                LineItem line;

                // When checkBox2 is checked, the curve is drawn from norm_points2[i] instead. The
                // width of the chart still comes from norm_points further down.
                if (checkBox2.Checked == true)
                {
                    line = graphPane.AddCurve(series[i], norm_points2[i], Color.FromName(series_colors[i]), SymbolType.None);
                }
                else
                {
                    line = graphPane.AddCurve(series[i], norm_points[i], Color.FromName(series_colors[i]), SymbolType.None);
                }

                ErrorBarItem linebar;
                // radioButton6, 7 and 8 choose error_bar1, error_bar2 or error_bar3. If none is
                // checked, the curve gets no error bars. The bars have an empty label and use the
                // curve's colour.
                if (radioButton6.Checked == true)
                {
                    linebar = graphPane.AddErrorBar("", error_bar1[i], Color.FromName(series_colors[i]));
                }
                else if (radioButton7.Checked == true)
                {
                    linebar = graphPane.AddErrorBar("", error_bar2[i], Color.FromName(series_colors[i]));
                }
                else if (radioButton8.Checked == true)
                {
                    linebar = graphPane.AddErrorBar("", error_bar3[i], Color.FromName(series_colors[i]));
                }

                // The last point of each list is taken as its largest X, and the largest of these
                // across all series is kept. Example: series ending at 50 and at 120 give maxX =
                // 120. Because of the inserted point each list has at least one entry, so Count -
                // 1 is never negative. If every last X is 0 or less, maxX stays 0.
                if (maxX < norm_points[i][norm_points[i].Count - 1].X)
                {
                    maxX = norm_points[i][norm_points[i].Count - 1].X;
                }
            }

            // The reference line has two points, (0.01, 100) and (maxX, 100), so it runs flat at y
            // = 100 from the same x where the curves start to the end of the longest series.
            PointPairList list = new PointPairList();
            list.Add(0.01, 100);
            list.Add(maxX, 100);
            // The reference line has an empty label and no symbols, and it is added after every
            // series curve.
            LineItem curve = graphPane.AddCurve("", list, Color.FromName("Black"), SymbolType.None);

            // Calculate the Axis Scale Ranges
            zedGraphControl1.AxisChange();

            // Invalidate marks the control for repainting, so the new curves appear on the next
            // paint.
            zedGraphControl1.Invalidate();
        }

        /// <summary>
        /// Sets the X axis title from the chosen item and rebuilds the chart title from both axis
        /// names. Y_axis keeps its earlier value until comboBox7 changes.
        /// </summary>
        private void comboBox6_SelectedIndexChanged(object sender, EventArgs e)
        {
            X_axis = comboBox6.SelectedItem.ToString();
            graphPane.XAxis.Title.Text = X_axis;
            // Example: X_axis "Time" and Y_axis "Yield" give the title "Yield dependence on Time".
            graphPane.Title.Text = Y_axis + " dependence on " + X_axis;
            // axes is set to an empty string each time either axis title changes.
            axes = "";
            zedGraphControl1.Refresh();
        }

        /// <summary>
        /// Sets the Y axis title and rebuilds the chart title the same way as
        /// comboBox6_SelectedIndexChanged, then redraws the control at once with Refresh.
        /// </summary>
        private void comboBox7_SelectedIndexChanged(object sender, EventArgs e)
        {
            Y_axis = comboBox7.SelectedItem.ToString();
            graphPane.YAxis.Title.Text = Y_axis;
            graphPane.Title.Text = Y_axis + " dependence on " + X_axis;
            axes = "";
            zedGraphControl1.Refresh();
        }
    }
}
