/*
 * Loads one profile's measurement runs from a SQL Server Compact database, resamples every run
 * onto a shared time grid, and plots the runs, their average and optional error bars in a ZedGraph
 * pane. CalculateProfile does the database and numeric work: it splits rows into runs by
 * id_optimization, fills norm_value with one column per run plus average, standard deviation,
 * standard error and confidence columns, and rebuilds points, points2, series, series_colors and
 * the three error_bar lists from that table. CreateLineGraph only draws from those fields, so the
 * display controls change a flag and call it again without touching the database. A new time step
 * only takes effect after another CalculateProfile, started by the Redraw button or a new profile
 * choice. Index i ties the lists together: series[i], series_colors[i], points[i], points2[i] and
 * listBox1 item i all describe the same curve, with the average last.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using ZedGraph;
using System.IO;
using Label = System.Windows.Forms.Label;

namespace OptRezAnalyse
{
    public partial class Form10 : Form
    {
        /// <summary>
        /// Builds the controls, styles the chart and sets a logarithmic X axis before any data
        /// exists, then fills the profile combo box from the database and the color combo box from
        /// the KnownColor names. No curve is drawn until a profile is chosen.
        /// </summary>
        public Form10()
        {
            InitializeComponent();
            // The pane can only be taken after InitializeComponent has created zedGraphControl1;
            // every drawing method works through this cached reference instead of asking the
            // control again.
            graphPane = zedGraphControl1.GraphPane;
            graphPane.Chart.Fill = new Fill(Color.White, Color.LightGoldenrodYellow, 45.0f);
            graphPane.Fill = new Fill(Color.White, Color.FromArgb(220, 220, 255), 45.0f);
            graphPane.XAxis.Title.Text = "x";
            graphPane.YAxis.Title.Text = "y";
            graphPane.Title.Text = "y dependence on x";
            //for x axis in exponent logarithmic scale 
            graphPane.XAxis.Type = AxisType.Log;

            // The log axis set just above agrees with checkBox2, which the designer creates
            // already checked; checkBox2_CheckedChanged switches the axis type from then on.
            initcomboBox1();

            initcomboBox2();
        }

        private GraphPane graphPane;
        /// <summary>
        /// Shared by initcomboBox1 and CalculateProfile; each of them begins, commits or rolls back
        /// the transaction within a single call, so nothing is left open between calls.
        /// </summary>
        private SqlCeTransaction tran;
        /// <summary>
        /// Also shared; each reader is closed before its method returns, including on the error
        /// paths.
        /// </summary>
        private SqlCeDataReader dr;
        /// <summary>
        /// After CalculateProfile this holds one list per run and, as the last entry, the average.
        /// During the calculation it first holds the raw database samples, is emptied, and is then
        /// refilled from the grid.
        /// </summary>
        private List<PointPairList> points = new List<PointPairList>();
        /// <summary>
        /// Stepwise copies of points, in the same order and count, built at the end of
        /// CalculateProfile and drawn instead of points while checkBox1 is checked.
        /// </summary>
        private List<PointPairList> points2 = new List<PointPairList>();
        private Label label1;
        private ComboBox comboBox1;
        private ZedGraph.ZedGraphControl zedGraphControl1;
        private ErrorProvider errorProvider1;
        private DataTable table = new DataTable();
        private Label label2;
        private ComboBox comboBox2;
        private ListBox listBox1;
        /// <summary>
        /// One connection reused by every query. Each method opens and closes it itself, so it has
        /// to end up closed on every path before the next Open runs.
        /// </summary>
        private SqlCeConnection con = new SqlCeConnection("Data Source=OptRezAnalyse.sdf;");
        /// <summary>
        /// The resampled grid: column 0 is the grid time, then one column per run, then avg_value,
        /// standard_deviation, standard_error and 95%_confidence_interval. An unset cell reads back
        /// as an empty string through ToString, which is the test for "no value" used throughout.
        /// </summary>
        private DataTable norm_value = new DataTable();
        private CheckBox checkBox2;
        private CheckBox checkBox3;
        private ListBox listBox2;
        private TextBox textBox1;
        private Label label3;
        private List<PointPairList> norm_points = new List<PointPairList>();
        private Button button1;
        /// <summary>
        /// Error bar points for the average curve: X is the grid time, Y is the average plus the
        /// standard deviation and Z is the average minus it. error_bar2 and error_bar3 hold the
        /// same layout using the standard error and the confidence column.
        /// </summary>
        private PointPairList error_bar1=new PointPairList();
        private PointPairList error_bar2 = new PointPairList();
        private PointPairList error_bar3 = new PointPairList();
        private GroupBox groupBox8;
        private Label label19;
        private TrackBar trackBar1;
        private RadioButton radioButton8;
        private RadioButton radioButton7;
        private RadioButton radioButton6;
        private RadioButton radioButton5;
        /// <summary>
        /// Legend names, indexed like points; "Average" is always added last by CalculateProfile.
        /// </summary>
        private List<string> series = new List<string>();
        /// <summary>
        /// Color names, indexed like series and resolved with Color.FromName when drawing. The last
        /// entry belongs to the average and is also used for its error bars.
        /// </summary>
        private List<string> series_colors = new List<string>();
        /// <summary>
        /// Index of the series whose color comboBox2 changes; listBox2_SelectedIndexChanged sets it
        /// from the picked name.
        /// </summary>
        private int global_color_index = 0;
        /// <summary>
        /// Grid spacing for CalculateProfile, written only by textBox1_Validating; the starting 50
        /// matches textBox1's starting text.
        /// </summary>
        private double time_step=50;
        private CheckBox checkBox1;
        /// <summary>
        /// X and Y hold the first row of the next run while CalculateProfile splits rows into runs.
        /// An X of -1 means nothing is held, so the two are reset to -1 after use.
        /// </summary>
        private double X = -1;
        private double Y = -1;
        /// <summary>
        /// Thinning factor for drawn error bars, set between 1.0 and 1.4 by trackBar1_Scroll; at
        /// 1.0 every bar at a time of 1 or more is drawn.
        /// </summary>
        private double error_bar_step = 1.0;
        /// <summary>
        /// Taken when a calculation starts and used for the elapsed time shown in the window title.
        /// </summary>
        private DateTime start = new DateTime();
        private CheckBox checkBox4;
        private SaveFileDialog saveFileDialog1;

        /// <summary>
        /// Choosing a profile starts the full calculation right away, confirmation prompt included.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            CalculateProfile();
        }

        /// <summary>
        /// Reads all profile names in alphabetical order into comboBox1 inside a transaction. On
        /// any failure it releases whatever reader and transaction exist, closes the connection and
        /// shows the exception text, leaving the combo box empty.
        /// </summary>
        private void initcomboBox1()
        {
            // Emptied first so that a repeated call cannot list a name twice.
            comboBox1.Items.Clear();
            try
            {
                con.Open();
                tran = con.BeginTransaction();
                SqlCeCommand co = new SqlCeCommand("select name from Profile order by name", con, tran);
                dr = co.ExecuteReader();
                while (dr.Read())
                {
                    comboBox1.Items.Add(dr["name"].ToString());
                }
                dr.Close();
                tran.Commit();
                con.Close();
            }
            catch (Exception ex)
            {
                // A failed Open leaves dr and tran unset.
                if (dr != null)
                {
                    dr.Close();
                }
                if (tran != null)
                {
                    tran.Rollback();
                }
                con.Close();
                MessageBox.Show("An error occurred. Failed to read profiles' names from database! Detailed information:" + ex.ToString(),
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Adds the names from GetColors in the order given, so every entry can be turned back into
        /// a Color by Color.FromName when a series is drawn.
        /// </summary>
        private void initcomboBox2()
        {
            List<string> color_names = GetColors();
            for (int i = 0; i < color_names.Count; i++)
            {
                comboBox2.Items.Add(color_names[i]);
            }
        }

        /// <summary>
        /// Refuses text that contains an apostrophe and keeps focus in the box by cancelling. The
        /// pattern matches the first run of characters other than an apostrophe, so the lengths
        /// agree only when none occurs: for ab'c the match is ab, length 2 against 4, and the text
        /// is refused. Empty text gives an empty match of length 0 and is accepted.
        /// </summary>
        private void comboBox1_Validating(object sender, CancelEventArgs e)
        {
            Match m = Regex.Match(comboBox1.Text, @"[^\']+"); //  pattern를 찾지 못했으면 m.value는 ""이 된다.
            if (m.Value.Length == comboBox1.Text.Length)
                errorProvider1.Clear();
            else
            {
                e.Cancel = true;
                errorProvider1.SetError(comboBox1, "' character is not allowed!");
            }
        }

        /// <summary>
        /// Rebuilds the whole chart from the current fields: it clears the pane, adds one curve per
        /// visible series, adds at most one error bar item for the average, then refits the axes
        /// and repaints. In all-series mode every series is drawn; otherwise only those whose names
        /// are in listBox2.
        /// </summary>
        private void CreateLineGraph()
        {
            LineItem myCurve;
            ErrorBarItem myBar;
            //point dependencies will be shown simultaniously
            graphPane.CurveList.Clear();

            if (checkBox3.Checked)
            {
                // points and points2 have the same count and order, so whichever one checkBox1
                // chooses, index i is still the same series and color.
                if (checkBox1.Checked)
                {
                    for (int i = 0; i < points2.Count; i++)
                        myCurve = graphPane.AddCurve(series[i], points2[i], Color.FromName(series_colors[i]), SymbolType.None);
                }
                else
                {
                    for (int i = 0; i < points.Count; i++)
                        myCurve = graphPane.AddCurve(series[i], points[i], Color.FromName(series_colors[i]), SymbolType.None);
                }

                //First count is 0, last count is points.Count-1, average always will be last
                if (!radioButton5.Checked)
                {
                    // radioButton5 is unchecked here, and only one radio button in the group can
                    // be checked, so exactly one of the three error_bar lists is filtered into
                    // list.
                    PointPairList list = new PointPairList();
                    if (radioButton6.Checked)
                    {
                        // A bar is kept only when its upper end Y lies above its lower end Z.
                        // Below time 1, bars from error_bar_step/100 on are kept, 0.01 at the
                        // default step. From time 1 on, a bar must lie at or beyond error_bar_step
                        // raised to the number already kept: with step 1.24 and 4 kept, 1.24^4 is
                        // about 2.36, so a bar at 2.0 is skipped and one at 2.5 is kept. With step
                        // 1.0 that bound is always 1.
                        for (int i = 0; i < error_bar1.Count; i++)
                            if ((error_bar1[i].Y - error_bar1[i].Z) > 0)
                            {
                                if (error_bar1[i].X < 1)
                                {
                                    if (error_bar1[i].X >= (error_bar_step / 100))
                                    {
                                        list.Add(error_bar1[i].X, error_bar1[i].Y, error_bar1[i].Z);
                                    }
                                }
                                else if (Math.Pow(error_bar_step, list.Count) <= error_bar1[i].X)
                                {
                                    list.Add(error_bar1[i].X, error_bar1[i].Y, error_bar1[i].Z);
                                }
                            }

                        // The bars take the average's color, the last entry of series_colors, so
                        // this line needs series_colors to hold at least one name.
                        myBar = graphPane.AddErrorBar("Average values line error bar", list, Color.FromName(series_colors[series_colors.Count - 1]));
                    }
                    else if (radioButton7.Checked)
                    {
                        // Standard error bars, thinned by the same rule as the deviation bars
                        // above.
                        for (int i = 0; i < error_bar2.Count; i++)
                            if ((error_bar2[i].Y - error_bar2[i].Z) > 0)
                            {
                                if (error_bar2[i].X < 1)
                                {
                                    if (error_bar2[i].X >= (error_bar_step / 100))
                                    {
                                        list.Add(error_bar2[i].X, error_bar2[i].Y, error_bar2[i].Z);
                                    }
                                }
                                else if (Math.Pow(error_bar_step, list.Count) <= error_bar2[i].X)
                                {
                                    list.Add(error_bar2[i].X, error_bar2[i].Y, error_bar2[i].Z);
                                }
                            }
                        myBar = graphPane.AddErrorBar("Average values line error bar", list, Color.FromName(series_colors[series_colors.Count - 1]));
                    }
                    else if (radioButton8.Checked)
                    {
                        // Confidence bars, thinned by the same rule as the deviation bars above.
                        for (int i = 0; i < error_bar3.Count; i++)
                            if ((error_bar3[i].Y - error_bar3[i].Z) > 0)
                            {
                                if (error_bar3[i].X < 1)
                                {
                                    if (error_bar3[i].X >= (error_bar_step / 100))
                                    {
                                        list.Add(error_bar3[i].X, error_bar3[i].Y, error_bar3[i].Z);
                                    }
                                }
                                else if (Math.Pow(error_bar_step, list.Count) <= error_bar3[i].X)
                                {
                                    list.Add(error_bar3[i].X, error_bar3[i].Y, error_bar3[i].Z);
                                }
                            }
                        myBar = graphPane.AddErrorBar("Average values line error bar", list, Color.FromName(series_colors[series_colors.Count - 1]));
                    }
                }
            }
            //points will be shown separately
            else
            {
                // Curves are added in series order, not in the order the names appear in listBox2;
                // each listBox2 name is mapped back to its series index through listBox1.
                for (int i = 0; i < points.Count; i++)
                {
                    for (int j = 0; j < listBox2.Items.Count; j++)
                    {
                        // IndexOf returns the first listBox1 item with that text, so a name
                        // reaches series i only if no earlier item has the same text.
                        if (listBox1.Items.IndexOf(listBox2.Items[j].ToString()) == i)
                        {
                            if (checkBox1.Checked)
                            {
                                myCurve = graphPane.AddCurve(series[i], points2[i], Color.FromName(series_colors[i]), SymbolType.None);
                            }
                            else
                            {
                                myCurve = graphPane.AddCurve(series[i], points[i], Color.FromName(series_colors[i]), SymbolType.None);
                            }

                            //First count is 0, last count is points.Count-1, average always will be last
                            if (i == (points.Count - 1) & !radioButton5.Checked)
                            {
                                // Error bars are added only when the average, the last series, is
                                // among the selected ones, using the same thinning rule as in
                                // all-series mode.
                                PointPairList list = new PointPairList();
                                if (radioButton6.Checked)
                                {
                                    for (int k = 0; k < error_bar1.Count; k++)
                                        if ((error_bar1[k].Y - error_bar1[k].Z) > 0)
                                        {
                                            if (error_bar1[k].X < 1)
                                            {
                                                if (error_bar1[k].X >= (error_bar_step / 100))
                                                {
                                                    list.Add(error_bar1[k].X, error_bar1[k].Y, error_bar1[k].Z);
                                                }
                                            }
                                            else if (Math.Pow(error_bar_step, list.Count) <= error_bar1[k].X)
                                            {
                                                list.Add(error_bar1[k].X, error_bar1[k].Y, error_bar1[k].Z);
                                            }
                                        }
                                    myBar = graphPane.AddErrorBar("Average values line error bar", list, Color.FromName(series_colors[series_colors.Count - 1]));
                                }
                                else if (radioButton7.Checked)
                                {
                                    for (int k = 0; k < error_bar2.Count; k++)
                                        if ((error_bar2[k].Y - error_bar2[k].Z) > 0)
                                        {
                                            if (error_bar2[k].X < 1)
                                            {
                                                if (error_bar2[k].X >= (error_bar_step / 100))
                                                {
                                                    list.Add(error_bar2[k].X, error_bar2[k].Y, error_bar2[k].Z);
                                                }
                                            }
                                            else if (Math.Pow(error_bar_step, list.Count) <= error_bar2[k].X)
                                            {
                                                list.Add(error_bar2[k].X, error_bar2[k].Y, error_bar2[k].Z);
                                            }
                                        }

                                    myBar = graphPane.AddErrorBar("Average values line error bar", list, Color.FromName(series_colors[series_colors.Count - 1]));
                                }
                                else if (radioButton8.Checked)
                                {
                                    for (int k = 0; k < error_bar3.Count; k++)
                                        if ((error_bar3[k].Y - error_bar3[k].Z) > 0)
                                        {
                                            if (error_bar3[k].X < 1)
                                            {
                                                if (error_bar3[k].X >= (error_bar_step / 100))
                                                {
                                                    list.Add(error_bar3[k].X, error_bar3[k].Y, error_bar3[k].Z);
                                                }
                                            }
                                            else if (Math.Pow(error_bar_step, list.Count) <= error_bar3[k].X)
                                            {
                                                list.Add(error_bar3[k].X, error_bar3[k].Y, error_bar3[k].Z);
                                            }
                                        }

                                    myBar = graphPane.AddErrorBar("Average values line error bar", list, Color.FromName(series_colors[series_colors.Count - 1]));
                                }
                            }
                            // Stops scanning listBox2 once series i has been drawn, so each series
                            // is added at most once.
                            break;
                        }
                    }
                }
            }
            // AxisChange refits the axis ranges to the curves just added; Invalidate then makes
            // the control repaint.
            zedGraphControl1.AxisChange();
            zedGraphControl1.Invalidate();
        }

        /// <summary>
        /// Returns the KnownColor names whose enum value is above 27, in the order Enum.GetNames
        /// gives them. Each name goes through Enum.Parse only to read its numeric value for that
        /// test.
        /// </summary>
        private List<string> GetColors()
        {
            List<string> names = new List<string>();
            string[] names_tmp = Enum.GetNames(typeof(KnownColor));
            foreach (string name in names_tmp)
            {
                KnownColor kc = (KnownColor)Enum.Parse(typeof(KnownColor), name);
                if ((int)kc > 27)
                    names.Add(name);
            }
            return names;
        }

        /// <summary>
        /// Switches the X axis between logarithmic and linear and redraws; the data is not
        /// recalculated. The grid starts at 0.01 rather than 0, a time that a logarithmic axis can
        /// place.
        /// </summary>
        private void checkBox2_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox2.Checked)
            {
                graphPane.XAxis.Type = AxisType.Log;
                CreateLineGraph();
            }
            else
            {
                graphPane.XAxis.Type = AxisType.Linear;
                CreateLineGraph();
            }

        }

        /// <summary>
        /// Turning "Show all series" on clears the selection in both lists and redraws every
        /// series. Unchecking does nothing here; listBox1_SelectedIndexChanged unchecks the box
        /// itself when the user picks series, and that change arrives here with Checked false and
        /// is ignored.
        /// </summary>
        private void checkBox3_CheckedChanged(object sender, EventArgs e)
        {
            // The item count guard stops a redraw before any profile is calculated, including when
            // CalculateProfile checks the box right after emptying listBox1. Clearing listBox1's
            // selection can also raise listBox1_SelectedIndexChanged, whose else branch clears
            // listBox2 and redraws as well.
            if (checkBox3.Checked && listBox1.Items.Count>0)
            {
                listBox1.SelectedIndex = -1;
                listBox2.Items.Clear();
                CreateLineGraph();
            }
        }

        /// <summary>
        /// Copies listBox1's multi-selection into listBox2, which CreateLineGraph then uses as the
        /// set of series to draw. SelectedIndex is -1 only when nothing at all is selected.
        /// </summary>
        private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listBox1.SelectedIndex != -1)
            {
                // Picking series leaves all-series mode, so only the picked series are drawn.
                checkBox3.Checked = false;
                listBox2.Items.Clear();
                for (int i = 0; i < listBox1.SelectedItems.Count; i++)
                {
                    listBox2.Items.Add(listBox1.SelectedItems[i].ToString());
                }
                CreateLineGraph();
            }
            else
            {
                // While checkBox3 is off, this redraw leaves the chart empty; while it is on, it
                // draws all series again.
                listBox2.Items.Clear();
                CreateLineGraph();
            }
        }

        /// <summary>
        /// The color applies to the series last picked in listBox2. Until a series is picked,
        /// global_color_index is 0, which is the first series. Before a profile is calculated
        /// there is no series, and the pick is ignored.
        /// </summary>
        private void comboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (global_color_index < series_colors.Count)
            {
                // Stores a color name rather than a Color; CreateLineGraph turns it into a Color
                // with Color.FromName on each redraw.
                series_colors[global_color_index] = comboBox2.SelectedItem.ToString();
                CreateLineGraph();
            }
        }

        private void listBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The picked text is turned back into an index through listBox1, so series names must
            // be unique for this to reach the right series. Clearing the list leaves no item.
            if (listBox2.SelectedItem != null)
            {
                global_color_index = listBox1.Items.IndexOf(listBox2.SelectedItem.ToString());
                // Shows the series' current color in comboBox2. If this changes the selection,
                // comboBox2_SelectedIndexChanged runs, writes the same name back and redraws.
                comboBox2.SelectedItem = series_colors[global_color_index];
            }
        }

        /// <summary>
        /// Accepts any number, stores its absolute value in time_step and writes it back to the
        /// box, so -25 becomes 25. Zero, text that double.Parse cannot read and empty text cancel
        /// validation and keep focus in the box. The new step only affects the grid at the next
        /// CalculateProfile.
        /// </summary>
        private void textBox1_Validating(object sender, CancelEventArgs e)
        {
            if (textBox1.Text != "")
            {
                try
                {
                    time_step = Math.Abs(double.Parse(textBox1.Text));
                    textBox1.Text = time_step.ToString();
                    // Zero has to be caught after the write-back, because both 0 and -0 parse and
                    // pass through Math.Abs.
                    if (double.Parse(textBox1.Text) == 0)
                    {
                        e.Cancel = true;
                        errorProvider1.SetError(textBox1, "Value must be greater than 0!");
                    }
                    else
                        errorProvider1.Clear();
                }
                catch
                {
                    e.Cancel = true;
                    errorProvider1.SetError(textBox1, "Only digits are allowed!");
                }
            }
            else
            {
                e.Cancel = true;
                errorProvider1.SetError(textBox1, "Input field can not be empty!");
            }
        }

        /// <summary>
        /// Maps the slider's 0 to 5 onto error_bar_step = 1 + 0.08 per step, 1.0 to 1.4, so 3 gives
        /// about 1.24. It then draws the same curves and error bars as CreateLineGraph with the new
        /// step, but only when norm_value has more than one row, so before a profile is calculated
        /// it only stores the step.
        /// </summary>
        private void trackBar1_Scroll(object sender, EventArgs e)
        {
            double coef = 0;
            error_bar_step = 1.0;
            for (int i = 0; i < trackBar1.Value; i++)
            {
                coef = coef + 0.08;
            }
            error_bar_step = error_bar_step + coef;
            // norm_value is an empty table until CalculateProfile fills it and keeps the last grid
            // after that, so this row count tells whether there is anything to draw.
            if (norm_value.Rows.Count > 1 )
            {
                LineItem myCurve;
                ErrorBarItem myBar;
                //point dependencies will be shown simultaniously
                graphPane.CurveList.Clear();

                if (checkBox3.Checked)
                {
                    if (checkBox1.Checked)
                    {
                        for (int i = 0; i < points2.Count; i++)
                            myCurve = graphPane.AddCurve(series[i], points2[i], Color.FromName(series_colors[i]), SymbolType.None);
                    }
                    else
                    {
                        for (int i = 0; i < points.Count; i++)
                            myCurve = graphPane.AddCurve(series[i], points[i], Color.FromName(series_colors[i]), SymbolType.None);
                    }

                    //First count is 0, last count is points.Count-1, average always will be last
                    if (radioButton6.Checked)
                    {
                        // radioButton5 is not tested in this branch, but when it is checked none
                        // of the other three is, so no bar is added, the same result as in
                        // CreateLineGraph.
                        PointPairList list = new PointPairList();
                        for (int i = 0; i < error_bar1.Count; i++)
                            if ((error_bar1[i].Y - error_bar1[i].Z) > 0)
                            {
                                if (error_bar1[i].X < 1)
                                {
                                    if (error_bar1[i].X >= (error_bar_step / 100))
                                    {
                                        list.Add(error_bar1[i].X, error_bar1[i].Y, error_bar1[i].Z);
                                    }
                                }
                                else if (Math.Pow(error_bar_step, list.Count) <= error_bar1[i].X)
                                {
                                    list.Add(error_bar1[i].X, error_bar1[i].Y, error_bar1[i].Z);
                                }
                            }

                        myBar = graphPane.AddErrorBar("Average values line error bar", list, Color.FromName(series_colors[series_colors.Count - 1]));
                    }
                    else if (radioButton7.Checked)
                    {
                        PointPairList list = new PointPairList();
                        for (int i = 0; i < error_bar2.Count; i++)
                            if ((error_bar2[i].Y - error_bar2[i].Z) > 0)
                            {
                                if (error_bar2[i].X < 1)
                                {
                                    if (error_bar2[i].X >= (error_bar_step / 100))
                                    {
                                        list.Add(error_bar2[i].X, error_bar2[i].Y, error_bar2[i].Z);
                                    }
                                }
                                else if (Math.Pow(error_bar_step, list.Count) <= error_bar2[i].X)
                                {
                                    list.Add(error_bar2[i].X, error_bar2[i].Y, error_bar2[i].Z);
                                }
                            }
                        myBar = graphPane.AddErrorBar("Average values line error bar", list, Color.FromName(series_colors[series_colors.Count - 1]));
                    }
                    else if (radioButton8.Checked)
                    {
                        PointPairList list = new PointPairList();
                        for (int i = 0; i < error_bar3.Count; i++)
                            if ((error_bar3[i].Y - error_bar3[i].Z) > 0)
                            {
                                if (error_bar3[i].X < 1)
                                {
                                    if (error_bar3[i].X >= (error_bar_step / 100))
                                    {
                                        list.Add(error_bar3[i].X, error_bar3[i].Y, error_bar3[i].Z);
                                    }
                                }
                                else if (Math.Pow(error_bar_step, list.Count) <= error_bar3[i].X)
                                {
                                    list.Add(error_bar3[i].X, error_bar3[i].Y, error_bar3[i].Z);
                                }
                            }
                        myBar = graphPane.AddErrorBar("Average values line error bar", list, Color.FromName(series_colors[series_colors.Count - 1]));
                    }
                }
                //points will be shown separately
                else
                {
                    // Selected-series mode, like CreateLineGraph's loop but without stopping after
                    // the first listBox2 match; the series names made by CalculateProfile are
                    // distinct, so each curve is still added once.
                    for (int i = 0; i < points.Count; i++)
                    {
                        for (int j = 0; j < listBox2.Items.Count; j++)
                        {
                            if (listBox1.Items.IndexOf(listBox2.Items[j].ToString()) == i)
                            {
                                if (checkBox1.Checked)
                                {
                                    myCurve = graphPane.AddCurve(series[i], points2[i], Color.FromName(series_colors[i]), SymbolType.None);
                                }
                                else
                                {
                                    myCurve = graphPane.AddCurve(series[i], points[i], Color.FromName(series_colors[i]), SymbolType.None);
                                }

                                //First count is 0, last count is points.Count-1, average always will be last
                                if (i == (points.Count - 1) & !radioButton5.Checked)
                                {
                                    if (radioButton6.Checked)
                                    {
                                        PointPairList list = new PointPairList();
                                        for (int k = 0; k < error_bar1.Count; k++)
                                            if ((error_bar1[k].Y - error_bar1[k].Z) > 0)
                                            {
                                                if (error_bar1[k].X < 1)
                                                {
                                                    if (error_bar1[k].X >= (error_bar_step / 100))
                                                    {
                                                        list.Add(error_bar1[k].X, error_bar1[k].Y, error_bar1[k].Z);
                                                    }
                                                }
                                                else if (Math.Pow(error_bar_step, list.Count) <= error_bar1[k].X)
                                                {
                                                    list.Add(error_bar1[k].X, error_bar1[k].Y, error_bar1[k].Z);
                                                }
                                            }

                                        myBar = graphPane.AddErrorBar("Average values line error bar", list, Color.FromName(series_colors[series_colors.Count - 1]));
                                    }
                                    else if (radioButton7.Checked)
                                    {
                                        PointPairList list = new PointPairList();
                                        for (int k = 0; k < error_bar2.Count; k++)
                                            if ((error_bar2[k].Y - error_bar2[k].Z) > 0)
                                            {
                                                if (error_bar2[k].X < 1)
                                                {
                                                    if (error_bar2[k].X >= (error_bar_step / 100))
                                                    {
                                                        list.Add(error_bar2[k].X, error_bar2[k].Y, error_bar2[k].Z);
                                                    }
                                                }
                                                else if (Math.Pow(error_bar_step, list.Count) <= error_bar2[k].X)
                                                {
                                                    list.Add(error_bar2[k].X, error_bar2[k].Y, error_bar2[k].Z);
                                                }
                                            }
                                        myBar = graphPane.AddErrorBar("Average values line error bar", list, Color.FromName(series_colors[series_colors.Count - 1]));
                                    }
                                    else if (radioButton8.Checked)
                                    {
                                        PointPairList list = new PointPairList();
                                        for (int k = 0; k < error_bar3.Count; k++)
                                            if ((error_bar3[k].Y - error_bar3[k].Z) > 0)
                                            {
                                                if (error_bar3[k].X < 1)
                                                {
                                                    if (error_bar3[k].X >= (error_bar_step / 100))
                                                    {
                                                        list.Add(error_bar3[k].X, error_bar3[k].Y, error_bar3[k].Z);
                                                    }
                                                }
                                                else if (Math.Pow(error_bar_step, list.Count) <= error_bar3[k].X)
                                                {
                                                    list.Add(error_bar3[k].X, error_bar3[k].Y, error_bar3[k].Z);
                                                }
                                            }
                                        myBar = graphPane.AddErrorBar("Average values line error bar", list, Color.FromName(series_colors[series_colors.Count - 1]));
                                    }
                                }
                            }
                        }
                    }
                }
                zedGraphControl1.AxisChange();
                zedGraphControl1.Invalidate();
            }
        }

        /// <summary>
        /// Runs the whole pipeline for the chosen profile after a Yes/No prompt: reads the rows,
        /// splits them into runs, resamples each run onto a grid of time_step spacing starting at
        /// 0.01, computes per-row statistics, writes the grid to a text file when a name has been
        /// set, rebuilds the series and error bar lists, and draws. Answering No clears the profile
        /// choice instead.
        /// </summary>
        private void CalculateProfile()
        {
            //if only one profile is chosen
            if (comboBox1.SelectedIndex != -1)
            {
                // The prompt shows textBox1's text, while the grid is built from time_step;
                // textBox1_Validating keeps the two equal once it has accepted a value.
                if (DialogResult.Yes == MessageBox.Show("Time step is set to " + textBox1.Text + ". Would you like to continue?", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    start = System.DateTime.Now;
                    Cursor.Current = Cursors.WaitCursor;
                    try
                    {
                        //db operations
                        con.Open();
                        tran = con.BeginTransaction();
                        // The split into runs below starts a new run whenever id_optimization
                        // differs from the previous row's, so the rows of one run have to be
                        // consecutive in this id_data order.
                        SqlCeCommand co = new SqlCeCommand("select p.x_title, p.y_title, o.id_optimization, d.x_value, d.y_value from Profile p, Data d, Optimization o where p.id_profile=o.id_profile and d.id_optimization=o.id_optimization and p.name=@name order by d.id_data", con, tran);
                        co.Parameters.AddWithValue("@name", comboBox1.Text);
                        dr = co.ExecuteReader();
                        points.Clear();
                        norm_points.Clear();
                        error_bar1.Clear();
                        error_bar2.Clear();
                        error_bar3.Clear();
                        // A fresh table, so the Rows.Count == 0 test below always holds and the
                        // grid is rebuilt on every calculation.
                        norm_value = new DataTable();
                        series_colors.Clear();
                        series.Clear();
                        listBox1.Items.Clear();
                        listBox2.Items.Clear();

                        // listBox1 was emptied just above, so if this changes the box,
                        // checkBox3_CheckedChanged returns without drawing the half-built data.
                        checkBox3.Checked = true;//show points with average on the same graph
                        int run_index = 0;
                        bool first = true;
                        int[] id_opt = new int[2];
                        // The two id_opt slots are written in turn, so after each row one slot
                        // holds the current id_optimization and the other the previous row's.
                        // Comparing them shows whether the run continues, whichever slot was
                        // written last.
                        int row_parity = 0;

                        //reads points from db
                        while (dr.Read())
                        {
                            // Every row carries the profile's axis titles; they are written again
                            // on each row, and the last row read decides the titles.
                            graphPane.XAxis.Title.Text = dr["x_title"].ToString();
                            graphPane.YAxis.Title.Text = dr["y_title"].ToString();
                            graphPane.Title.Text = dr["y_title"].ToString() + " dependence on " + dr["x_title"].ToString();

                            //points with the same id_optimization belongs to one profile, so otherwise points should be assigned to different list
                            if (row_parity == 0)
                            {
                                id_opt[0] = int.Parse(dr["id_optimization"].ToString());
                                row_parity = 1;
                            }
                            else
                            {
                                id_opt[1] = int.Parse(dr["id_optimization"].ToString());
                                row_parity = 0;
                            }

                            // first is true on the very first row and on the row after a run
                            // change. With ids 7, 7, 7, 9, 9: rows 1 to 3 go to points[0]; row 4
                            // differs, is held in X and Y and run_index becomes 1; row 5 opens
                            // points[1], which receives row 4 and then row 5.
                            if (first)
                            {
                                first = false;
                                points.Add(new PointPairList());
                                // An X of -1 means this is the very first row; otherwise the held
                                // row is put into the new list ahead of the current one.
                                if (X != -1)
                                {
                                    points[run_index].Add(X, Y);
                                    X = Y = -1;
                                }
                                points[run_index].Add(double.Parse(dr["x_value"].ToString()), double.Parse(dr["y_value"].ToString()));
                            }
                            else
                            {
                                if (id_opt[1] == id_opt[0])
                                    points[run_index].Add(double.Parse(dr["x_value"].ToString()), double.Parse(dr["y_value"].ToString()));
                                else
                                {
                                    // The row that starts the next run is held instead of stored,
                                    // because its list is only created when first is seen again on
                                    // the following row.
                                    X = double.Parse(dr["x_value"].ToString());
                                    Y = double.Parse(dr["y_value"].ToString());
                                    first = true;
                                    run_index = run_index + 1;
                                }
                            }
                        }
                        // A last run of a single row is still held in X and Y.
                        if (X != -1)
                        {
                            points.Add(new PointPairList());
                            points[run_index].Add(X, Y);
                            X = Y = -1;
                        }

                        if (norm_value.Rows.Count == 0)
                        {
                            norm_value = new DataTable();

                            //adds all columns with Y axis values 
                            norm_value.Columns.Add("x_value", typeof(Double));
                            // One Double column per run. Cells never assigned hold DBNull, whose
                            // ToString gives the empty string tested below.
                            for (int i = 0; i < points.Count; i++)//for each profile
                            {
                                norm_value.Columns.Add("list" + i.ToString(), typeof(Double));
                            }

                            //normalizes all values with respect to X axis
                            //columns on the right hand side contains Y axis values
                            DataRow new_row = norm_value.NewRow();
                            //adds beginning of data
                            new_row[0] = 0.01;
                            // Later rows add time_step to the last row's time, so a step of 50
                            // gives times 0.01, 50.01, 100.01 and so on.
                            norm_value.Rows.Add(new_row);

                            // For run i, each grid row gets the y of the last sample strictly
                            // before the row's time, or the first sample's y when even that sample
                            // is at or after it. j marks where the next scan starts, so the
                            // samples are walked once, in order.
                            for (int i = 0; i < points.Count; i++)//for each profile
                            {
                                for (int j = 0; j < points[i].Count; j++)
                                {
                                    //searches for a row where 'i'th profile Y axis value column contains empty string
                                    int empty_row = 0;
                                    // empty_row becomes the first grid row that has no value yet
                                    // for run i; if every row already has one, it stays 0.
                                    for (int k = 0; k < norm_value.Rows.Count; k++)
                                    {
                                        if (norm_value.Rows[k][i + 1].ToString() == "")
                                        {

                                            empty_row = k;
                                            break;
                                        }
                                    }

                                    //assigns corresponding profile's Y axis values to the list
                                    //searches corresponding time point with respect to the j
                                    for (int k = j; k < points[i].Count; k++)
                                    {
                                        // Example with step 50 and a run, not the last, with
                                        // samples (0.5,10), (60,8), (120,5): row 0.01 gets 10 from
                                        // sample 0; row 50.01 gets 10, the sample before 60; row
                                        // 100.01 gets 8, the sample before 120; row 150.01 has no
                                        // sample at or after it and is handled by the branch
                                        // below.
                                        if (points[i][k].X >= double.Parse(norm_value.Rows[empty_row][0].ToString()))
                                        {
                                            if (k != 0)
                                                norm_value.Rows[empty_row][i + 1] = points[i][k - 1].Y;
                                            else
                                            {
                                                norm_value.Rows[empty_row][i + 1] = points[i][k].Y;
                                            }
                                            // Setting j to k - 1 makes the outer j++ restart the
                                            // scan at sample k, which may also be the first sample
                                            // at or after the next grid row.
                                            j = k - 1;
                                            // Once run i fills the last grid row, the grid grows
                                            // by one time_step for every run but the last; the
                                            // last run only fills rows that already exist and then
                                            // stops. With a single run the grid therefore holds
                                            // only the 0.01 row.
                                            if (norm_value.Rows[norm_value.Rows.Count - 1][i + 1].ToString() != "")
                                            {
                                                if (i != (points.Count - 1))
                                                {
                                                    new_row = norm_value.NewRow();
                                                    new_row[0] = double.Parse(norm_value.Rows[norm_value.Rows.Count - 1][0].ToString()) + time_step;
                                                    norm_value.Rows.Add(new_row);
                                                }
                                                else
                                                {
                                                    // Setting j past the end ends the outer loop too, so
                                                    // the last run stops here.
                                                    j = points[i].Count;
                                                    break;
                                                }
                                            }
                                            break;
                                        }
                                        // Run i has no sample at or after this grid time. The last
                                        // grid row is dropped only if no run has a value in row
                                        // empty_row, so a time that no run reaches is removed.
                                        if (k == points[i].Count - 1)
                                        {
                                            bool row_empty = true;
                                            for (int j1 = 0; j1 < points.Count; j1++)
                                            {
                                                if (norm_value.Rows[empty_row][j1 + 1].ToString() != "")
                                                {
                                                    row_empty = false;
                                                    break;
                                                }
                                            }
                                            if (row_empty)
                                                norm_value.Rows.RemoveAt(norm_value.Rows.Count - 1);
                                            // Together with the break, setting j to k ends the
                                            // outer loop for this run, since no later sample can
                                            // reach a later grid row.
                                            j = k;
                                            break;
                                        }
                                    }
                                }
                            }
                            // The statistic columns come after the run columns and are still empty
                            // in each row while that row's run values are summed below.
                            norm_value.Columns.Add("avg_value");
                            norm_value.Columns.Add("standard_deviation");
                            norm_value.Columns.Add("standard_error");
                            norm_value.Columns.Add("95%_confidence_interval");

                            // For each row: sum and count the run values present, take their mean,
                            // then the sample standard deviation, the standard error and the
                            // confidence value. Rows are processed top down and the loop can end
                            // early.
                            for (int i = 0; i < norm_value.Rows.Count; i++)
                            {
                                double tmp_sum = 0.0;
                                int value_count = 0;
                                double avg = 0.0;
                                double squares = 0;
                                // j covers every column after x_value, the four statistic columns
                                // included, but for row i those are still empty here and so are
                                // skipped.
                                for (int j = 1; j < norm_value.Columns.Count; j++)
                                {
                                    if (norm_value.Rows[i][j].ToString() != "")
                                    {
                                        tmp_sum = tmp_sum + double.Parse(norm_value.Rows[i][j].ToString());
                                        value_count = value_count + 1;
                                    }
                                }
                                // A row holding a single value ends the statistics: this row and
                                // every later one keep empty statistic columns, and the average
                                // curve and error bars built below stop at that row.
                                if (value_count == 1)
                                    break;
                                // Example with values 10, 12 and 14: the sum is 36, the count 3,
                                // so the average is 12.
                                avg = tmp_sum / value_count;

                                for (int j = 1; j < norm_value.Columns.Count; j++)
                                {
                                    if (norm_value.Rows[i][j].ToString() != "")
                                    {
                                        squares = squares + Math.Pow(double.Parse(norm_value.Rows[i][j].ToString()) - avg, 2);
                                    }
                                }
                                norm_value.Rows[i]["avg_value"] = avg;
                                // Divides by value_count - 1: for the example the squares are 4 +
                                // 0 + 4 = 8, so the deviation is sqrt(8 / 2) = 2, and the standard
                                // error below is 2 / sqrt(3), about 1.155.
                                double stand_devi = Math.Sqrt(squares / (value_count - 1));
                                norm_value.Rows[i]["standard_deviation"] = stand_devi;

                                double stand_err = stand_devi / Math.Sqrt(value_count);
                                norm_value.Rows[i]["standard_error"] = stand_err;
                                // Multiplies the standard error by the TMP.table entry at
                                // value_count - 2, so two values use entry 0 and three use entry
                                // 1; with n runs the table needs at least n - 1 entries.
                                norm_value.Rows[i]["95%_confidence_interval"] = stand_err * TMP.table[value_count - 2];


                            }

                            //saves data in a file
                            if (saveFileDialog1.FileName != "")
                            {
                                // A non-empty FileName, set through checkBox4's dialog, writes the
                                // grid as tab-separated text to that name followed by an
                                // underscore, the profile name and .txt. The first line lists the
                                // column names, and empty cells become empty fields.
                                StreamWriter sw;
                                sw = new StreamWriter(saveFileDialog1.FileName + "_" + comboBox1.Text + ".txt");
                                for (int u = 0; u < norm_value.Columns.Count; u++)
                                {
                                    sw.Write(norm_value.Columns[u].ColumnName + "\t");
                                }
                                sw.WriteLine();
                                for (int v = 0; v < norm_value.Rows.Count; v++)
                                {
                                    for (int u = 0; u < norm_value.Columns.Count; u++)
                                    {
                                        sw.Write(norm_value.Rows[v][u].ToString() + "\t");
                                    }
                                    sw.WriteLine();
                                }
                                sw.Close();
                            }


                            // points held the raw samples; it is emptied so the loop below can
                            // refill it from the grid, column i going to points[i - 1].
                            points.Clear();
                            first = true;
                            run_index = 0;
                        }
                        dr.Close();
                        tran.Commit();
                        con.Close();

                        // For n runs the columns are: 0 time, 1 to n runs, n+1 average, n+2 to n+4
                        // statistics, so Columns.Count is n+5 and i runs from 1 to n+1. Column
                        // n+1, which is Count - 4, becomes Average and the others become Series i,
                        // so points, series, series_colors and listBox1 all get the same order.
                        for (int i = 1; i < norm_value.Columns.Count - 3; i++)
                        {
                            if (i == (norm_value.Columns.Count - 4))
                            {
                                points.Add(new PointPairList());
                                listBox1.Items.Add("Average");
                                series.Add("Average");
                                series_colors.Add("Red");
                                // Points are read from the top of the grid down to the first empty
                                // cell; values of zero or below are skipped.
                                for (int j = 0; j < norm_value.Rows.Count; j++)
                                {
                                    if (norm_value.Rows[j][i].ToString() != "")
                                    {
                                        if (double.Parse(norm_value.Rows[j][i].ToString()) > 0)
                                            points[i - 1].Add(double.Parse(norm_value.Rows[j][0].ToString()), double.Parse(norm_value.Rows[j][i].ToString()));
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }

                                // Error bar rows use the average in column i and the spreads in
                                // columns i+1, i+2 and i+3, giving Y = average + spread and Z =
                                // average - spread. Only positive spreads are kept, times below 1
                                // must be at least 0.0005, and since 0.05 raised to any count is
                                // at most 1, every time of 1 or more passes; the drawing code does
                                // the thinning.
                                for (int j = 0; j < norm_value.Rows.Count; j++)
                                {
                                    if (norm_value.Rows[j][i].ToString() != "")
                                    {
                                        //error bar 1
                                        if (double.Parse(norm_value.Rows[j][i + 1].ToString()) > 0)
                                        {
                                            if (double.Parse(norm_value.Rows[j][0].ToString()) < 1)
                                            {
                                                if (double.Parse(norm_value.Rows[j][0].ToString()) >= 0.0005)
                                                {
                                                    error_bar1.Add(double.Parse(norm_value.Rows[j][0].ToString()), double.Parse(norm_value.Rows[j][i].ToString()) + double.Parse(norm_value.Rows[j][i + 1].ToString()), double.Parse(norm_value.Rows[j][i].ToString()) - double.Parse(norm_value.Rows[j][i + 1].ToString()));
                                                }
                                            }
                                            else if (double.Parse(norm_value.Rows[j][0].ToString()) >= Math.Pow(0.05, error_bar1.Count))
                                            {
                                                error_bar1.Add(double.Parse(norm_value.Rows[j][0].ToString()), double.Parse(norm_value.Rows[j][i].ToString()) + double.Parse(norm_value.Rows[j][i + 1].ToString()), double.Parse(norm_value.Rows[j][i].ToString()) - double.Parse(norm_value.Rows[j][i + 1].ToString()));
                                            }

                                        }
                                        //error bar 2
                                        if (double.Parse(norm_value.Rows[j][i + 2].ToString()) > 0)
                                        {
                                            if (double.Parse(norm_value.Rows[j][0].ToString()) < 1)
                                            {
                                                if (double.Parse(norm_value.Rows[j][0].ToString()) >= 0.0005)
                                                {
                                                    error_bar2.Add(double.Parse(norm_value.Rows[j][0].ToString()), double.Parse(norm_value.Rows[j][i].ToString()) + double.Parse(norm_value.Rows[j][i + 2].ToString()), double.Parse(norm_value.Rows[j][i].ToString()) - double.Parse(norm_value.Rows[j][i + 2].ToString()));
                                                }
                                            }
                                            else if (double.Parse(norm_value.Rows[j][0].ToString()) >= Math.Pow(0.05, error_bar2.Count))
                                            {
                                                error_bar2.Add(double.Parse(norm_value.Rows[j][0].ToString()), double.Parse(norm_value.Rows[j][i].ToString()) + double.Parse(norm_value.Rows[j][i + 2].ToString()), double.Parse(norm_value.Rows[j][i].ToString()) - double.Parse(norm_value.Rows[j][i + 2].ToString()));
                                            }
                                        }
                                        //error bar 3
                                        if (double.Parse(norm_value.Rows[j][i + 3].ToString()) > 0)
                                        {
                                            if (double.Parse(norm_value.Rows[j][0].ToString()) < 1)
                                            {
                                                if (double.Parse(norm_value.Rows[j][0].ToString()) >= 0.0005)
                                                {
                                                    error_bar3.Add(double.Parse(norm_value.Rows[j][0].ToString()), double.Parse(norm_value.Rows[j][i].ToString()) + double.Parse(norm_value.Rows[j][i + 3].ToString()), double.Parse(norm_value.Rows[j][i].ToString()) - double.Parse(norm_value.Rows[j][i + 3].ToString()));
                                                }
                                            }
                                            else if (double.Parse(norm_value.Rows[j][0].ToString()) >= Math.Pow(0.05, error_bar3.Count))
                                            {
                                                error_bar3.Add(double.Parse(norm_value.Rows[j][0].ToString()), double.Parse(norm_value.Rows[j][i].ToString()) + double.Parse(norm_value.Rows[j][i + 3].ToString()), double.Parse(norm_value.Rows[j][i].ToString()) - double.Parse(norm_value.Rows[j][i + 3].ToString()));
                                            }
                                        }
                                    }
                                    else
                                        break;
                                }
                            }
                            else if (i < (norm_value.Columns.Count - 4))
                            {
                                // Run columns become Series 1 to Series n, drawn in black until
                                // the user picks another color.
                                points.Add(new PointPairList());
                                listBox1.Items.Add("Series " + i);
                                series.Add("Series " + i);
                                series_colors.Add("Black");
                                for (int j = 0; j < norm_value.Rows.Count; j++)
                                {
                                    if (norm_value.Rows[j][i].ToString() != "")
                                    {
                                        if (double.Parse(norm_value.Rows[j][i].ToString()) > 0)
                                            points[i - 1].Add(double.Parse(norm_value.Rows[j][0].ToString()), double.Parse(norm_value.Rows[j][i].ToString()));
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }

                            }

                        }

                        // Elapsed seconds since the confirmation was answered, covering database
                        // reading, gridding, statistics and the file write.
                        this.Text = "Profile analyzer Total time elapsed:" + (DateTime.Now - start).TotalSeconds + "(sec)";

                        //points .Y axis values with same X axis values will be connected by small lines for better interpretation (points2 list will contain that values for that reason)
                        points2.Clear();

                        // Builds the stepwise copy of every series: each point is followed by a
                        // point at the next point's X with this point's Y.
                        for (int i = 0; i < points.Count; i++)
                        {
                            points2.Add(new PointPairList());
                            for (int j = 0; j < points[i].Count; j++)
                            {
                                // Example: (1,5), (2,7), (4,3) becomes (1,5), (2,5), (2,7), (4,7),
                                // (4,3), so each value is held flat until the next X.
                                points2[points2.Count - 1].Add(points[i][j]);
                                if (j != points[i].Count - 1)
                                    points2[points2.Count - 1].Add(points[i][j + 1].X, points[i][j].Y);
                            }
                        }
                        CreateLineGraph();
                        Cursor.Current = Cursors.Arrow;
                    }
                    catch (Exception ex)
                    {
                        // Releases the reader, rolls back and closes the connection so that the
                        // next Open can run; the rollback sits in its own try so that a failing
                        // rollback does not stop the rest of the cleanup or the message.
                        dr.Close();
                        try
                        {
                            tran.Rollback();
                        }
                        catch
                        {
                        }
                        con.Close();
                        Cursor.Current = Cursors.Arrow;
                        MessageBox.Show("An error occurred. Failed to calculate! Detailed information:" + ex.ToString(),
                            "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    // Answering No clears the profile choice, so the next pick of the same profile
                    // counts as a change again.
                    comboBox1.SelectedIndex = -1;
                }
            }
            else
            {
                MessageBox.Show("Please choose profile at first!",
                            "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Redraw reads the database and rebuilds the grid again, which is the way a new time step
        /// reaches the chart.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            CalculateProfile();
        }

        /// <summary>
        /// These handlers redraw only when something is shown, either selected series or all
        /// series of a calculated profile. radioButton5 has no handler, so choosing "No error bars" takes effect at the
        /// next redraw.
        /// </summary>
        private void radioButton6_CheckedChanged(object sender, EventArgs e)
        {
            if (listBox2.Items.Count > 0 | (checkBox3.Checked == true && listBox1.Items.Count > 0))
            {
                CreateLineGraph();
            }
        }

        private void radioButton7_CheckedChanged(object sender, EventArgs e)
        {
            if (listBox2.Items.Count > 0 | (checkBox3.Checked == true && listBox1.Items.Count > 0))
            {
                CreateLineGraph();
            }
        }

        private void radioButton8_CheckedChanged(object sender, EventArgs e)
        {
            if (listBox2.Items.Count > 0 | (checkBox3.Checked == true && listBox1.Items.Count > 0))
            {
                CreateLineGraph();
            }
        }

        /// <summary>
        /// Switching between points and the stepwise points2 needs only a redraw, since both are
        /// built by every calculation.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            CreateLineGraph();
        }

        /// <summary>
        /// Checking asks for a file name; the grid is written at the next CalculateProfile, not
        /// now. Unchecking empties FileName, which turns the writing off.
        /// </summary>
        private void checkBox4_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox4.Checked)
            {
                saveFileDialog1.ShowDialog();
            }
            else
            {
                saveFileDialog1.FileName = "";
            }
        }

        
    }
}
