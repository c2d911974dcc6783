/*
 * Reads optimization runs from a local SQL Server Compact database, averages them on a common time
 * grid and hands the result to a ZedGraph chart. The constructor fills the filter combo boxes from
 * the database and styles the chart. button1_Click queries the data points that match the chosen
 * filters and splits the row stream into groups of equal var_param_number, each made of runs of
 * equal id_optimization. Each finished group is resampled onto a grid with time_step spacing;
 * per-row mean, standard deviation, standard error and confidence interval are appended to
 * avg_value, and the grid can be written to a tab-separated file. The connection con, the reader
 * dr and the transaction tran are fields shared by button1_Click and initcomboBox1, and each of
 * them opens con, commits and closes it before returning.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlServerCe;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZedGraph;
using System.IO;

namespace OptRezAnalyse
{
    public partial class Form8 : Form
    {
        /// <summary>
        /// Field initializers, including con and the X_axis and Y_axis titles, run before this
        /// body, so the combo box loaders can already use the connection. initcomboBox1 opens and
        /// closes con itself, so the loaders run one after another and never share an open
        /// connection.
        /// </summary>
        public Form8()
        {
            InitializeComponent();
            // Each loader queries the database; as initcomboBox1's catch block shows, a failure
            // ends in a message box rather than an exception out of the constructor.
            initcomboBox1();
            initcomboBox2();
            initcomboBox3();
            initcomboBox4();
            initcomboBox5();
            initcomboBox11();
            initcomboBox12();
            initcomboBox13();
            initcomboBox14();
            initcomboBox15();
            initcomboBox18();
            // The pane is cached once here and reused for every later drawing; its titles come
            // from X_axis and Y_axis, which start as "x" and "y".
            graphPane = zedGraphControl1.GraphPane;

            graphPane.Chart.Fill = new Fill(Color.White, Color.LightGoldenrodYellow, 45.0f);
            graphPane.Fill = new Fill(Color.White, Color.FromArgb(220, 220, 255), 45.0f);
            graphPane.XAxis.Title.Text = X_axis;
            graphPane.YAxis.Title.Text = Y_axis;
            graphPane.Title.Text = Y_axis + " dependence on " + X_axis;
            // On a logarithmic axis, zero and negative x values cannot be placed; the resampling
            // grid in button1_Click starts at 0.01.
            graphPane.XAxis.Type = AxisType.Log;
            // comboBox8 receives the names from GetColors in the order of that list.
            List<string> color_names=GetColors();
            for (int i = 0; i < color_names.Count; i++)
            {
                comboBox8.Items.Add(color_names[i]);
            }
        }

        /// <summary>
        /// Chart pane of zedGraphControl1, set in the constructor and used by every drawing call in
        /// this class.
        /// </summary>
        private ZedGraph.GraphPane graphPane;

        //Initialize list parameters where to store a lists of each variable value
        List<List<string>> list = new List<List<string>>();
        /// <summary>
        /// One PointPairList per run (one id_optimization) of the group being read, where index
        /// run_index is the run being filled; it is emptied after each group has been summarised.
        /// </summary>
        List<PointPairList> points = new List<PointPairList>();  //all list
        List<PointPairList> norm_points2 = new List<PointPairList>();
        List<PointPairList> norm_points = new List<PointPairList>();
        /// <summary>
        /// The error-bar lists are emptied at the start of every calculation together with points
        /// and norm_points.
        /// </summary>
        List<PointPairList> error_bar1 = new List<PointPairList>();
        List<PointPairList> error_bar2 = new List<PointPairList>();
        List<PointPairList> error_bar3 = new List<PointPairList>();
        string axes = "";
        string X_axis = "x", Y_axis = "y";

        SqlCeConnection con = new SqlCeConnection("Data Source=OptRezAnalyse.sdf;");
        /// <summary>
        /// Statistics rows for all groups of the last calculation, appended group after group;
        /// column 2 holds var_param_number, and listBox1 and the file export address it by that
        /// position.
        /// </summary>
        DataTable avg_value = new DataTable();
        /// <summary>
        /// Resampling grid for one group: column 0 is the grid x and column ii+1 is run ii's value;
        /// an empty cell is DBNull, whose ToString gives "", and marks that the run has no value at
        /// that step.
        /// </summary>
        DataTable norm_value = new DataTable();
        List<string> series = new List<string>();
        List<string> series_colors = new List<string>();
        int global_color_index = 0;
        double error_bar_step = 1;
        /// <summary>
        /// Spacing of the resampling grid: each new grid row's x is the previous row's x plus this
        /// value, so with 50 the grid reads 0.01, 50.01, 100.01 and so on.
        /// </summary>
        double time_step = 50;
        /// <summary>
        /// X and Y hold the first row of the next group while the finished group is processed; X
        /// equal to -1 marks that no row is held.
        /// </summary>
        double X = -1, Y = -1;
        double global_max = 0, local_max1 = 0, local_max2 = 0, initial_value = 0;
        /// <summary>
        /// Start time of the current calculation, used for the elapsed-seconds title.
        /// </summary>
        DateTime start = new DateTime();
        /// <summary>
        /// group_start is the index in avg_value where the rows of the group being exported begin.
        /// </summary>
        int best_value_index = 0, group_start = 0;
        /// <summary>
        /// tran and dr are replaced by each database method with its own transaction and reader and
        /// are closed again before that method returns.
        /// </summary>
        SqlCeTransaction tran;
        SqlCeDataReader dr;
        bool compare;
        bool calculate = false;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox comboBox5;
        /// <summary>
        /// Its number is not a query filter; it picks which group in listBox1 is selected once the
        /// calculation ends.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBox4;
        private System.Windows.Forms.ComboBox comboBox3;
        private System.Windows.Forms.ComboBox comboBox2;
        private ZedGraph.ZedGraphControl zedGraphControl1;
        private System.Windows.Forms.ComboBox comboBox7;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboBox6;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.Button button2;
        /// <summary>
        /// Lists the var_param_number of every group that produced statistics, in ascending order,
        /// or the no-records message.
        /// </summary>
        private System.Windows.Forms.ListBox listBox1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox comboBox8;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ListBox listBox2;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ComboBox comboBox18;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.ComboBox comboBox9;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ComboBox comboBox10;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.ComboBox comboBox11;
        private System.Windows.Forms.ComboBox comboBox12;
        private System.Windows.Forms.ComboBox comboBox13;
        private System.Windows.Forms.ComboBox comboBox14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.ComboBox comboBox15;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.GroupBox groupBox6;
        /// <summary>
        /// textBox1 and textBox2 belong to radioButton1 and radioButton2; button1_Click only checks
        /// that the chosen box is not empty.
        /// </summary>
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.ListBox listBox3;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.GroupBox groupBox7;
        /// <summary>
        /// textBox3 and textBox4 hold the starting value that is written into every run's cell of
        /// grid row 0: textBox4 when radioButton4 is checked, otherwise textBox3.
        /// </summary>
        private System.Windows.Forms.TextBox textBox3;
        private System.Windows.Forms.TextBox textBox4;
        private System.Windows.Forms.RadioButton radioButton3;
        private System.Windows.Forms.RadioButton radioButton4;
        /// <summary>
        /// Its text is only shown in the confirmation question; the grid spacing itself comes from
        /// time_step.
        /// </summary>
        private System.Windows.Forms.TextBox textBox5;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.RadioButton radioButton8;
        private System.Windows.Forms.RadioButton radioButton7;
        private System.Windows.Forms.RadioButton radioButton6;
        private System.Windows.Forms.RadioButton radioButton5;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TrackBar trackBar1;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.CheckBox checkBox2;
        private System.Windows.Forms.CheckBox checkBox3;
        /// <summary>
        /// When its FileName is not empty, it is the prefix of the per-group export files.
        /// </summary>
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;

        /// <summary>
        /// Runs the whole calculation: validates the inputs, reads the matching points, summarises
        /// each var_param_number group, lists the groups that produced statistics in listBox1,
        /// selects the one nearest comboBox4 and clicks button2. The per-calculation lists, tables
        /// and list boxes are reset first, so a repeated click starts from scratch.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // On bools & does not short-circuit but gives the same result here; it binds tighter
            // than ||, so each side reads as option checked and its box filled, and one option of
            // each pair must qualify. Only emptiness is checked, and a non-numeric textBox3 or
            // textBox4 throws only when it is parsed inside the try block.
            if ((radioButton1.Checked & textBox1.Text != "" || radioButton2.Checked & textBox2.Text != "") & (radioButton3.Checked & textBox3.Text!="" || radioButton4.Checked& textBox4.Text!=""))
            {
                Cursor.Current = Cursors.WaitCursor;
                // All seven combo boxes must hold text, including comboBox4, which is parsed at
                // the end to choose the group to select.
                if (comboBox1.Text != "" & comboBox2.Text != "" & comboBox3.Text != "" & comboBox4.Text != "" & comboBox5.Text != "" & comboBox6.Text != "" & comboBox7.Text != "")
                {
                    if (DialogResult.Yes == MessageBox.Show("Time step is set to " + textBox5.Text + ". Would you like to continue?", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        // group_start returns to 0 because avg_value is rebuilt below and its row
                        // indices start again.
                        start = DateTime.Now;
                        compare = false;
                        calculate = true;
                        group_start = 0;
                        try
                        {
                            con.Open();
                            tran = con.BeginTransaction();
                            // Rows come sorted by var_param_number and then by id_data; below, a
                            // change of id_optimization between two neighbouring rows is read as
                            // the start of a new run, and a change of var_param_number as the
                            // start of a new group.
                            SqlCeCommand com = new SqlCeCommand("select o.id_optimization, d.x_value, d.y_value, p.var_param_number from Profile p, Data d, Method m, Optimization o where p.id_profile=o.id_profile and p.id_method=m.id_method and d.id_optimization=o.id_optimization and p.met_number=@met_number and p.reac_number=@reac_number and p.param_number=@param_number and m.name=@method_name and p.x_title=@x_title and p.y_title=@y_title order by p.var_param_number, d.id_data", con, tran);
                            // int.Parse throws on non-numeric combo text, and the catch block
                            // reports it.
                            com.Parameters.AddWithValue("@met_number", int.Parse(comboBox1.Text));
                            com.Parameters.AddWithValue("@reac_number", int.Parse(comboBox2.Text));
                            com.Parameters.AddWithValue("@param_number", int.Parse(comboBox3.Text));
                            com.Parameters.AddWithValue("@method_name", comboBox5.Text);
                            com.Parameters.AddWithValue("@x_title", comboBox6.Text);
                            com.Parameters.AddWithValue("@y_title", comboBox7.Text);
                            dr = com.ExecuteReader();
                            // The column order matters: index 2 is var_param_number, which the
                            // listBox1 fill, the group_start search and the export, which leaves
                            // it out, address by position.
                            avg_value = new DataTable();
                            avg_value.Columns.Add("x_value", typeof(double));
                            avg_value.Columns.Add("average", typeof(double));
                            avg_value.Columns.Add("var_param_number", typeof(int));
                            avg_value.Columns.Add("standard_deviation", typeof(double));
                            avg_value.Columns.Add("standard_error", typeof(double));
                            avg_value.Columns.Add("95%_confidence_interval", typeof(double));

                            points.Clear();
                            norm_points.Clear();
                            error_bar1.Clear();
                            error_bar2.Clear();
                            error_bar3.Clear();
                            norm_value = new DataTable();
                            listBox1.Items.Clear();
                            listBox2.Items.Clear();
                            series_colors.Clear();
                            series.Clear();
                            int row_parity = 0;
                            // Two-slot history of the last two rows read. row_parity flips 0/1 each
                            // row, so slot [row_parity] was just overwritten and the other slot
                            // holds the previous row; the comparisons below test "same as previous
                            // row".
                            int[] tmp_id_optimization = new int[2];
                            int[] tmp_var_param_number = new int[2];
                            // new_group is true when a new group of runs starts; run_index is the
                            // index of the run currently being filled in points.
                            bool new_group = true;
                            int run_index = 0;
                            // Each row is first stored in the history and then starts a group,
                            // extends the current run, starts a new run or closes the group.
                            // Example: rows (opt 1, var 3), (1, 3), (2, 3), (5, 4) give group 3
                            // the runs opt 1 with two points and opt 2 with one point, and the opt
                            // 5 row closes group 3 and is held in X and Y.
                            while (dr.Read())
                            {
                                if (row_parity == 0)
                                {
                                    tmp_id_optimization[0] = int.Parse(dr["id_optimization"].ToString());
                                    tmp_var_param_number[0] = int.Parse(dr["var_param_number"].ToString());
                                    row_parity = 1;
                                }
                                else 
                                {
                                    tmp_id_optimization[1] = int.Parse(dr["id_optimization"].ToString());
                                    tmp_var_param_number[1] = int.Parse(dr["var_param_number"].ToString());
                                    row_parity = 0;
                                }                                
                                
                                // This is the first row after a reset, so it is not compared with
                                // the previous row.
                                if (new_group)
                                {
                                    new_group = false;
                                    points.Add(new PointPairList());
                                    // X differs from -1 only right after a group boundary; the
                                    // held point becomes run 0's first point, and the current row
                                    // joins the same run without an id_optimization check.
                                    if (X != -1)
                                    {
                                        points[run_index].Add(X, Y);
                                        X = Y = -1;
                                    }
                                    points[run_index].Add(double.Parse(dr["x_value"].ToString()), double.Parse(dr["y_value"].ToString()));
                                }
                                else
                                {
                                    // Same id_optimization as the previous row means another point
                                    // of the current run.
                                    if (tmp_id_optimization[1] == tmp_id_optimization[0])
                                    {
                                        points[run_index].Add(double.Parse(dr["x_value"].ToString()), double.Parse(dr["y_value"].ToString()));
                                    }
                                    else if(tmp_var_param_number[1]==tmp_var_param_number[0])
                                    {
                                        // Different run but same var_param_number: the run index
                                        // moves on and a fresh list starts with this row.
                                        run_index++;
                                        points.Add(new PointPairList());
                                        points[run_index].Add(double.Parse(dr["x_value"].ToString()), double.Parse(dr["y_value"].ToString()));
                                    }
                                    else
                                    {
                                        // var_param_number changed, so this row belongs to the
                                        // next group; it is held in X and Y while the group in
                                        // points is summarised and then cleared.
                                        X = double.Parse(dr["x_value"].ToString());
                                        Y = double.Parse(dr["y_value"].ToString());

                                        // The grid has x_value plus one list<ii> column per run of
                                        // the finished group, e.g. three runs give x_value, list0,
                                        // list1, list2.
                                        norm_value = new DataTable();
                                        norm_value.Columns.Add("x_value", typeof(double));
                                        for (int ii = 0; ii < points.Count; ii++)
                                        {
                                            norm_value.Columns.Add("list" + ii, typeof(double));
                                        }
                                        DataRow new_row = norm_value.NewRow();
                                        // Row 0 is fixed at x = 0.01 and gives every run the same
                                        // starting value from textBox4 or textBox3, not the run's
                                        // own first point.
                                        new_row[0] =0.01;
                                        for (int ii = 1; ii < norm_value.Columns.Count; ii++) 
                                        {
                                            if (radioButton4.Checked)
                                            {
                                                new_row[ii] = double.Parse(textBox4.Text);
                                            }
                                            else
                                            {
                                                new_row[ii] = double.Parse(textBox3.Text);
                                            }
                                        }
                                        norm_value.Rows.Add(new_row);
                                        new_row = norm_value.NewRow();
                                        // Row 1 lies one time_step later; further rows are added
                                        // only when a run fills the grid's current last row.
                                        new_row[0] = double.Parse(norm_value.Rows[norm_value.Rows.Count - 1][0].ToString()) + time_step;//plus step
                                        norm_value.Rows.Add(new_row);
                                        // Resampling: for each grid x, a run's value is the Y of
                                        // its point just before the first point with X at or past
                                        // that grid x, or that point's own Y when it is the run's
                                        // first. Example with time_step 50 and points (0,5),
                                        // (30,7), (60,9), (120,4): row 50.01 gets 7, because 60 is
                                        // the first X ≥ 50.01, and row 100.01 gets 9, because 120
                                        // is the first X ≥ 100.01.
                                        for (int ii = 0; ii < points.Count; ii++)
                                        {
                                            for (int jj = 0; jj < points[ii].Count; jj++)
                                            {
                                                // empty_row becomes the first grid row whose cell
                                                // for run ii is still empty, i.e. the next step to
                                                // fill for this run.
                                                int empty_row = 0;
                                                for (int zz = 0;zz< norm_value.Rows.Count; zz++)
                                                {
                                                    if (norm_value.Rows[zz][ii + 1].ToString() == "")
                                                    {
                                                        empty_row = zz;
                                                        break;
                                                    }
                                                }
                                                // The scan starts at point jj, so points already
                                                // passed are not revisited; each pass of the jj loop
                                                // fills at most one grid row.
                                                for (int zz = jj; zz < points[ii].Count; zz++)
                                                {
                                                    if (points[ii][zz].X >= double.Parse(norm_value.Rows[empty_row][0].ToString()))
                                                    {
                                                        if (zz != 0)
                                                        {
                                                            norm_value.Rows[empty_row][ii + 1] = points[ii][zz - 1].Y;
                                                        }
                                                        else
                                                        {
                                                            norm_value.Rows[empty_row][ii + 1] = points[ii][zz].Y;
                                                        }
                                                        // jj = zz-1 plus the loop's ++ restarts the next
                                                        // pass at point zz, because the same point can also
                                                        // be the first one past the next grid x. With points
                                                        // (0,5) and (120,4), point 120 decides both row
                                                        // 50.01 and row 100.01, and both get 5.
                                                        jj = zz-1;
                                                        // The grid grows only when this run has just filled
                                                        // its last row. Runs before the last may add a row,
                                                        // so the run that reaches furthest sets the grid
                                                        // length, while the last run stops at the existing
                                                        // length.
                                                        if (norm_value.Rows[norm_value.Rows.Count - 1][ii + 1].ToString() != "")
                                                        {
                                                            if (ii != points.Count - 1)
                                                            {
                                                                new_row = norm_value.NewRow();
                                                                new_row[0] = double.Parse(norm_value.Rows[norm_value.Rows.Count - 1][0].ToString()) + time_step;//plus step
                                                                norm_value.Rows.Add(new_row);
                                                            }
                                                            else
                                                            {
                                                                // Setting jj to Count ends the jj loop for the last
                                                                // run once it has filled the final grid row.
                                                                jj = points[ii].Count;
                                                                break;
                                                            }
                                                        }
                                                        break;
                                                    }
                                                    
                                                    // No remaining point reaches this grid x, so the run
                                                    // has run out: its lower cells stay empty and jj =
                                                    // zz ends its jj loop.
                                                    if (zz == points[ii].Count - 1)
                                                    { 
                                                        // Every column is filled from the top down without
                                                        // gaps, and a row is added only when the last row
                                                        // gets a value, so an empty_row with no value in any
                                                        // column can only be the last row, which is then
                                                        // removed.
                                                        bool row_empty = true;
                                                        for (int zzz = 0; zzz < points.Count; zzz++)
                                                        {
                                                            if (norm_value.Rows[empty_row][zzz + 1].ToString() != "")
                                                            {
                                                                row_empty = false;
                                                                break;
                                                            }
                                                        }
                                                        if (row_empty)
                                                        {
                                                            norm_value.Rows.RemoveAt(norm_value.Rows.Count - 1);
                                                        }
                                                        jj = zz;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                        // Statistics are computed per grid row over the runs that
                                        // have a value there. Because each run's values form an
                                        // unbroken block from row 0, the count never rises further
                                        // down, so stopping at the first single-value row skips
                                        // only rows with one value or fewer.
                                        for (int ii = 0; ii < norm_value.Rows.Count; ii++)
                                        {
                                            double tmp_avg = 0;
                                            double value_count = 0;
                                            double tmp_st = 0, tmp_se=0;
                                            //Calculate average
                                            for (int jj = 1; jj < norm_value.Columns.Count; jj++)
                                            {
                                                if (norm_value.Rows[ii][jj].ToString() != "")
                                                {
                                                    tmp_avg += double.Parse(norm_value.Rows[ii][jj].ToString());
                                                    value_count++;
                                                }
                                            }
                                            // Row 0 holds one value per run, so a group of a
                                            // single run stops here at once and adds no statistics
                                            // rows.
                                            if (value_count == 1)
                                            {
                                                break;
                                            }
                                            DataRow tmp_row = avg_value.NewRow();
                                            // Worked example for values 4, 6 and 8: mean 6,
                                            // squared deviations 4 + 0 + 4 = 8, standard deviation
                                            // √(8/2) = 2 with the sample divisor n−1, and standard
                                            // error 2/√3 ≈ 1.155.
                                            tmp_avg/=value_count;
                                            //Calculate standard_deviation
                                            for (int jj = 1; jj < norm_value.Columns.Count; jj++)
                                            {
                                                if (norm_value.Rows[ii][jj].ToString() != "")
                                                {
                                                    tmp_st += Math.Pow((double.Parse(norm_value.Rows[ii][jj].ToString()) - tmp_avg), 2);
                                                }
                                            }

                                            tmp_row["x_value"] = double.Parse(norm_value.Rows[ii][0].ToString());
                                            tmp_row["average"] = tmp_avg;

                                            tmp_st =Math.Sqrt( tmp_st/(value_count-1.0));
                                            tmp_row["standard_deviation"] = tmp_st;

                                            tmp_se = tmp_st / Math.Sqrt(value_count);
                                            tmp_row["standard_error"] = tmp_se;

                                            // The factor comes from TMP.table at index count−2, so
                                            // two values use entry 0; the table needs at least
                                            // (number of runs − 1) entries for a group's largest
                                            // count.
                                            tmp_row["95%_confidence_interval"] = tmp_se*TMP.table[((int)value_count) - 2];

                                            // row_parity already points past the row that triggered
                                            // this block, so the slot chosen here is the one
                                            // holding the previous row, i.e. the var_param_number
                                            // of the group just finished.
                                            if (row_parity == 0)
                                            {
                                                tmp_row["var_param_number"] = tmp_var_param_number[0];
                                            }
                                            else
                                            {
                                                tmp_row["var_param_number"] = tmp_var_param_number[1];
                                            }

                                            // Rows are appended in grid order from row 0, so this
                                            // group's k-th statistics row matches grid row k, and
                                            // the export relies on that.
                                            avg_value.Rows.Add(tmp_row);
                                        }

  // saving for levemberg 95% standard error-start
                                        if (saveFileDialog1.FileName != "")
                                        {
                                            // group_start marks where the current group's rows
                                            // begin in avg_value, which keeps rows from all
                                            // groups. It is moved to the first row of the group
                                            // just finished (the previous row's), or to the end
                                            // when that group, of a single run, has no rows.
                                            string group_number = tmp_var_param_number[row_parity].ToString();
                                            // Because the loop bound includes Count, the search
                                            // ends at the end of avg_value when no row carries
                                            // group_number.
                                            for (int zz_ = group_start; zz_ <= avg_value.Rows.Count; zz_++)
                                            {
                                                if (zz_ == avg_value.Rows.Count || group_number == avg_value.Rows[zz_][2].ToString())
                                                {
                                                    group_start = zz_;
                                                    break;
                                                }
                                            }
                                            // StreamWriter(path) overwrites an existing file; for
                                            // example, FileName "run" and group 3 give
                                            // run_adjustable_parameter_number_3.txt.
                                            StreamWriter sw = new StreamWriter(saveFileDialog1.FileName + "_adjustable_parameter_number_" + group_number + ".txt");
                                            // Header: the grid column names, then the avg_value
                                            // names after x_value without var_param_number at
                                            // index 2, tab-separated with a trailing tab.
                                            for (int zz = 0; zz < norm_value.Columns.Count; zz++)
                                            {
                                                sw.Write(norm_value.Columns[zz].ColumnName + "\t");
                                            }
                                            for (int zz = 1; zz < avg_value.Columns.Count; zz++)
                                            {
                                                if (zz == 2)
                                                {
                                                    continue;
                                                }
                                                sw.Write(avg_value.Columns[zz].ToString() + "\t");
                                            }
                                            sw.WriteLine();
                                            // One line per grid row: the grid cells, in which
                                            // empty cells print as nothing between tabs, then the
                                            // statistics row at the same offset from group_start.
                                            for (int zz = 0; zz < norm_value.Rows.Count; zz++)
                                            {
                                                for (int zz1 = 0; zz1 < norm_value.Columns.Count; zz1++)
                                                {
                                                    sw.Write(norm_value.Rows[zz][zz1].ToString() + "\t");
                                                }
                                                for (int zz1 = 1; zz1 < avg_value.Columns.Count; zz1++)
                                                {
                                                    if (zz1 == 2)
                                                    {
                                                        continue;
                                                    }
                                                    // avg_value ends with this group's rows here, so
                                                    // grid rows past the statistics stop are written
                                                    // with their grid cells only.
                                                    if (zz + group_start < avg_value.Rows.Count)
                                                    {
                                                        sw.Write(avg_value.Rows[zz + group_start][zz1].ToString() + "\t");
                                                    }
                                                }
                                                sw.WriteLine();
                                            }
                                            // The file is complete only after Close, which flushes
                                            // the writer's buffer to disk.
                                            sw.Close();
                                        }
 // saving for levemberg 95% standard error-end

                                        points.Clear();
                                        // points is cleared and norm_value is emptied of rows but
                                        // keeps its columns, so after the loop a norm_value
                                        // without rows means the group in points has not been
                                        // summarised yet.
                                        new_group = true;
                                        run_index = 0;
                                        norm_value.Clear();
                                    }
                                }
                            }
                            // A last group of a single row is still parked in X and Y.
                            if (X != -1)
                            {
                                // run_index is 0 after the reset, so this creates run 0 of a final
                                // group that has only one row.
                                points.Add(new PointPairList());
                                points[run_index].Add(X, Y);
                                X = Y = -1;
                            }
                            //check: close the last group, if a run was read
                            if (norm_value.Rows.Count == 0 && points.Count > 0)
                            {
                                // The final group is never closed by a following row, so the
                                // per-group steps are repeated here; without them the last
                                // var_param_number would get no statistics and no file. This also
                                // covers a result made of a single group, since norm_value then
                                // still has no rows.
                                norm_value = new DataTable();
                                norm_value.Columns.Add("x_value", typeof(double));
                                for (int ii = 0; ii < points.Count; ii++)
                                {
                                    norm_value.Columns.Add("list" + ii, typeof(double));
                                }
                                DataRow new_row = norm_value.NewRow();
                                // Same grid start, starting values and resampling rules as inside
                                // the read loop.
                                new_row[0] = 0.01;
                                for (int ii = 1; ii < norm_value.Columns.Count; ii++)
                                {
                                    if (radioButton4.Checked)
                                    {
                                        new_row[ii] = double.Parse(textBox4.Text);
                                    }
                                    else
                                    {
                                        new_row[ii] = double.Parse(textBox3.Text);
                                    }
                                }
                                norm_value.Rows.Add(new_row);
                                new_row = norm_value.NewRow();
                                new_row[0] = double.Parse(norm_value.Rows[norm_value.Rows.Count - 1][0].ToString()) + time_step;//plus step
                                norm_value.Rows.Add(new_row);
                                for (int ii = 0; ii < points.Count; ii++)
                                {
                                    for (int jj = 0; jj < points[ii].Count; jj++)
                                    {
                                        int empty_row = 0;
                                        for (int zz = 0; zz < norm_value.Rows.Count; zz++)
                                        {
                                            if (norm_value.Rows[zz][ii + 1].ToString() == "")
                                            {
                                                empty_row = zz;
                                                break;
                                            }
                                        }
                                        for (int zz = jj; zz < points[ii].Count; zz++)
                                        {
                                            if (points[ii][zz].X >= double.Parse(norm_value.Rows[empty_row][0].ToString()))
                                            {
                                                if (zz != 0)
                                                {
                                                    norm_value.Rows[empty_row][ii + 1] = points[ii][zz - 1].Y;
                                                }
                                                else
                                                {
                                                    norm_value.Rows[empty_row][ii + 1] = points[ii][zz].Y;
                                                }
                                                jj = zz - 1;
                                                if (norm_value.Rows[norm_value.Rows.Count - 1][ii + 1].ToString() != "")
                                                {
                                                    if (ii != points.Count - 1)
                                                    {
                                                        new_row = norm_value.NewRow();
                                                        new_row[0] = double.Parse(norm_value.Rows[norm_value.Rows.Count - 1][0].ToString()) + time_step;//plus step
                                                        norm_value.Rows.Add(new_row);
                                                    }
                                                    else
                                                    {
                                                        jj = points[ii].Count;
                                                        break;
                                                    }
                                                }
                                                break;
                                            }
                                            else if (zz == points[ii].Count - 1)
                                            {
                                                // Reached only when the branch above did not break,
                                                // so it acts like the plain if in the read loop.
                                                bool row_empty = true;
                                                for (int zzz = 0; zzz < points.Count; zzz++)
                                                {
                                                    if (norm_value.Rows[empty_row][zzz + 1].ToString() != "")
                                                    {
                                                        row_empty = false;
                                                        break;
                                                    }
                                                }
                                                if (row_empty)
                                                {
                                                    norm_value.Rows.RemoveAt(norm_value.Rows.Count - 1);
                                                }
                                                jj = zz;
                                                break;
                                            }
                                        }
                                    }
                                }
                                for (int ii = 0; ii < norm_value.Rows.Count; ii++)
                                {
                                    double tmp_avg = 0;
                                    double value_count = 0;
                                    double tmp_st = 0, tmp_se = 0;
                                    //Calculate average
                                    for (int jj = 1; jj < norm_value.Columns.Count; jj++)
                                    {
                                        if (norm_value.Rows[ii][jj].ToString() != "")
                                        {
                                            tmp_avg += double.Parse(norm_value.Rows[ii][jj].ToString());
                                            value_count++;
                                        }
                                    }
                                    // As in the loop, a final group of one run ends here without
                                    // statistics rows.
                                    if (value_count == 1)
                                    {
                                        break;
                                    }
                                    DataRow tmp_row = avg_value.NewRow();
                                    tmp_avg /= value_count;
                                    //Calculate standard_deviation
                                    for (int jj = 1; jj < norm_value.Columns.Count; jj++)
                                    {
                                        if (norm_value.Rows[ii][jj].ToString() != "")
                                        {
                                            tmp_st += Math.Pow((double.Parse(norm_value.Rows[ii][jj].ToString()) - tmp_avg), 2);
                                        }
                                    }

                                    tmp_row["x_value"] = double.Parse(norm_value.Rows[ii][0].ToString());
                                    tmp_row["average"] = tmp_avg;

                                    tmp_st = Math.Sqrt(tmp_st / (value_count - 1.0));
                                    tmp_row["standard_deviation"] = tmp_st;

                                    tmp_se = tmp_st / Math.Sqrt(value_count);
                                    tmp_row["standard_error"] = tmp_se;

                                    tmp_row["95%_confidence_interval"] = tmp_se * TMP.table[((int)value_count) - 2];

                                    // At the end row_parity points past the last row, so this slot
                                    // holds the second-to-last row; it belongs to the final group
                                    // whenever that group has more than one row, and a one-row
                                    // group yields no statistics rows.
                                    if (row_parity == 0)
                                    {
                                        tmp_row["var_param_number"] = tmp_var_param_number[0];
                                    }
                                    else
                                    {
                                        tmp_row["var_param_number"] = tmp_var_param_number[1];
                                    }

                                    avg_value.Rows.Add(tmp_row);
                                }

                                // saving for levemberg 95% standard error-start
                                if (saveFileDialog1.FileName != "")
                                {
                                    // The last group is the last row's.
                                    string group_number = tmp_var_param_number[1 - row_parity].ToString();
                                    // Same search as in the loop: group_start moves to the final
                                    // group's first statistics row, or to the end when it has
                                    // none, and the file then holds grid cells only.
                                    for (int zz_ = group_start; zz_ <= avg_value.Rows.Count; zz_++)
                                    {
                                        if (zz_ == avg_value.Rows.Count || group_number == avg_value.Rows[zz_][2].ToString())
                                        {
                                            group_start = zz_;
                                            break;
                                        }
                                    }
                                    // Groups arrive sorted and each is closed once, so every
                                    // var_param_number gets one file per calculation.
                                    StreamWriter sw = new StreamWriter(saveFileDialog1.FileName + "_adjustable_parameter_number_" + group_number + ".txt");
                                    for (int zz = 0; zz < norm_value.Columns.Count; zz++)
                                    {
                                        sw.Write(norm_value.Columns[zz].ColumnName + "\t");
                                    }
                                    for (int zz = 1; zz < avg_value.Columns.Count; zz++)
                                    {
                                        if (zz == 2)
                                        {
                                            continue;
                                        }
                                        sw.Write(avg_value.Columns[zz].ToString() + "\t");
                                    }
                                    sw.WriteLine();
                                    for (int zz = 0; zz < norm_value.Rows.Count; zz++)
                                    {
                                        for (int zz1 = 0; zz1 < norm_value.Columns.Count; zz1++)
                                        {
                                            sw.Write(norm_value.Rows[zz][zz1].ToString() + "\t");
                                        }
                                        for (int zz1 = 1; zz1 < avg_value.Columns.Count; zz1++)
                                        {
                                            if (zz1 == 2)
                                            {
                                                continue;
                                            }
                                            if (zz + group_start < avg_value.Rows.Count)
                                            {
                                                sw.Write(avg_value.Rows[zz + group_start][zz1].ToString() + "\t");
                                            }
                                        }
                                        sw.WriteLine();
                                    }
                                    sw.Close();
                                }
                                // saving for levemberg 95% standard error-end

                                points.Clear();
                                // After this reset points is empty and new_group is true, the same
                                // state the read loop leaves after a group.
                                new_group = true;
                                run_index = 0;
                                norm_value.Clear();
                            }
                            // The database is released before the list and the chart are filled,
                            // so the selection and button2's click below run while con is closed.
                            dr.Close();
                            tran.Commit();
                            con.Close();
                            // More than two statistics rows are required; with two or fewer, for
                            // example when every group had a single run, the no-records branch
                            // runs even though rows were read.
                            if (avg_value.Rows.Count > 2)
                            {
                                // Statistics rows arrive grouped and in ascending
                                // var_param_number, so comparing with the last listed item lists
                                // each group once.
                                for (int ii = 0; ii < avg_value.Rows.Count; ii++)
                                {
                                    if (ii == 0)
                                    {
                                        listBox1.Items.Add(avg_value.Rows[ii][2].ToString());
                                    }
                                    else
                                    {
                                        if (avg_value.Rows[ii][2].ToString() != listBox1.Items[listBox1.Items.Count - 1].ToString())
                                        {
                                            listBox1.Items.Add(avg_value.Rows[ii][2].ToString());
                                        }
                                    }
                                }

                                // The cursor goes back to the arrow before the selection, since
                                // button2's click runs inside this handler.
                                Cursor.Current = Cursors.Arrow;
                                // match is the item equal to the value chosen in comboBox4, smaller
                                // the last smaller item, and larger the first larger one. Without
                                // a match, the larger neighbour is selected, else the smaller one.
                                int smaller = -1, match = -1, larger = -1;
                                // Every item and comboBox4.Text are parsed with int.Parse; as the
                                // list is ascending, the scan stops at the first item that is not
                                // below the target.
                                for (int ii = 0; ii < listBox1.Items.Count; ii++)
                                {
                                    if (int.Parse(listBox1.Items[ii].ToString()) == int.Parse(comboBox4.Text))
                                    {
                                        match = ii;
                                        break;
                                    }
                                    else if (int.Parse(listBox1.Items[ii].ToString()) < int.Parse(comboBox4.Text))
                                    {
                                        smaller = ii;
                                    }
                                    else
                                    {
                                        larger = ii;
                                        break;
                                    }
                                }
                                // Example with items 2, 5 and 9: target 7 gives smaller 5 and
                                // larger 9, so 9 is selected; target 12 leaves no larger item, so
                                // 9 is selected; target 1 gives larger 2 at once, so 2 is
                                // selected.
                                if (match == -1)
                                {
                                    if (smaller != -1 & larger == -1)
                                    {
                                        listBox1.SelectedIndex = smaller;
                                    }
                                    if (larger != -1)
                                    {
                                        listBox1.SelectedIndex = larger;
                                    }
                                    // PerformClick raises button2's Click event with the item just
                                    // selected in listBox1.
                                    button2.PerformClick();
                                }
                                else
                                {
                                    listBox1.SelectedIndex = match;
                                    button2.PerformClick();
                                }
                            }
                            else//No records were found
                            {
                                // The message becomes a list item, so listBox1 shows only this
                                // text; the chart is emptied and its titles go back to the
                                // defaults.
                                listBox1.Items.Add("No records were found!");
                                listBox2.Items.Clear();
                                graphPane.CurveList.Clear();
                                graphPane.Title.Text = "y dependence on x";
                                graphPane.XAxis.Title.Text = "x";
                                graphPane.YAxis.Title.Text = "y";
                                zedGraphControl1.Invalidate();
                                Cursor.Current = Cursors.Arrow;
                                // In this handler the elapsed seconds since start are put in the
                                // window title only on this path.
                                this.Text = "Maximization analyzer Total time elapsed:" + (DateTime.Now - start).TotalSeconds + "(sec)";
                            }
                        }
                        catch (Exception ex)
                        {
                            // dr is a field and may still hold a reader from an earlier call, and
                            // the transaction may not exist or may already be committed.
                            CloseAfterError();
                            // ex.ToString() includes the exception type, message and stack trace.
                            MessageBox.Show("An error occurred. Failed to calculate! Detailed information:" + ex.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
                else
                {
                    MessageBox.Show("Please check the fields!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            else
            {
                MessageBox.Show("One of the best value options and initial value options must be selected and corresponding input fields must be filled with numeric values!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Fills comboBox1 with each met_number found in Profile, sorted and stored as strings,
        /// which button1_Click later parses back to int. It opens the shared con and stores its
        /// reader and transaction in dr and tran, so it must run while no other method holds con
        /// open.
        /// </summary>
        private void initcomboBox1()
        {
            // Clearing first keeps a repeated call from duplicating entries.
            comboBox1.Items.Clear();
            try
            {
                con.Open();
                tran = con.BeginTransaction();

                // distinct lists each met_number once, and order by keeps the combo box sorted.
                SqlCeCommand com = new SqlCeCommand("select distinct met_number from Profile order by met_number", con, tran);
                dr = com.ExecuteReader();
                while (dr.Read())
                {
                    comboBox1.Items.Add(dr["met_number"].ToString());
                }
                dr.Close();
                tran.Commit();
                con.Close();
            }
            catch (Exception e)
            {
                // On failure comboBox1 keeps any entries added before the error.
                CloseAfterError();
                MessageBox.Show("An error occurred. Failed to read number of metabolites from database! Detailed information:" + e.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
