/*
 * Turns the avg_value table into normalised percentage curves and error-bar point lists for the
 * numbers chosen in listBox1, then draws them with CreateLineGraph. button2_Click does the work.
 * It checks the reference fields, walks the table block by block for each selected number, and
 * fills norm_points, the three error_bar lists and the step-shaped norm_points2. It also refills
 * listBox2 with one entry per series. series_colors lives across rebuilds and is indexed in step
 * with listBox2, so a colour picked through listBox2 and comboBox8 is stored there and applied by
 * replaying button2's click. The checkbox handler only switches the X axis between linear and
 * logarithmic and repaints, and the two text-change handlers refill dependent combo boxes.
 */
namespace OptRezAnalyse
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using ZedGraph;

    public partial class Form8 : Form
    {
        /// <summary>
        /// Rebuilds every selected series from avg_value. Its columns are used as 0 = X, 1 =
        /// measured value, 2 = integer series number, and 3 to 5 = the three error magnitudes. Each
        /// series is one contiguous block of rows.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            // Every series below parses the chosen references.
            if (!ReferencesAreNumbers())
            {
                // This warning is shown when ReferencesAreNumbers reports a problem. Its text asks
                // for one top-value option, one initial-value option and numeric fields, which are
                // the radioButton1/radioButton3 choices and textBox1 to textBox4 read below.
                MessageBox.Show("One of the best value options and initial value options must be selected and corresponding input fields must be filled with numeric values!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Returning here, before any Clear call, leaves norm_points, the bar lists, series
                // and listBox2 exactly as the last successful rebuild left them, so the chart and
                // the colour list stay in step.
                return;
            }
            // finish carries over between selected items. Each later search starts just after the
            // previous block ended, so the selected numbers must appear in the same order as their
            // blocks in the table.
            int start = -1, finish = -1;
            // All per-series lists are cleared together so that index i stays the same in series,
            // norm_points and the three error bar lists.
            norm_points.Clear();
            // Because the bar lists start empty, error_bar1.Count - 1 further down always points
            // at the list created for the series being built.
            error_bar1.Clear();
            error_bar2.Clear();
            error_bar3.Clear();
            // series and listBox2 are refilled with identical strings in the same order, so a
            // listBox2 index can also be used as an index into series and series_colors.
            series.Clear();
            // Clearing listBox2 drops its selection, but global_color_index is not reset, so it
            // keeps the position that was picked last.
            listBox2.Items.Clear();
            // j and k are declared outside the loops because each series search continues from
            // where the previous block finished.
            int i,j,k;
            // With nothing selected, control falls to the warning at the end. The lists have
            // already been cleared by then, CreateLineGraph is not called, and with listBox2 now
            // empty the log-axis checkbox only reacts in compare mode.
            if (listBox1.SelectedItems.Count > 0)
            {
                // Items are handled in the order of listBox1.SelectedItems, which follows
                // listBox1's own item order rather than the order of clicking. i is also the index
                // used for norm_points and the bar lists.
                for (i = 0; i < listBox1.SelectedItems.Count; i++)
                {
                    // first is the per-item flag. It stays true while the matching block is still
                    // being looked for and turns false once that block has become points, which
                    // makes the j loop leave through its else branch.
                    bool first=true;
                    // The name is added before any row is searched, so series, listBox2 and
                    // series_colors gain an entry even for a number that has no rows in avg_value.
                    series.Add("Series: "+listBox1.SelectedItems[i].ToString()+ " variable parameters");
                    // series_colors is not cleared, so colours chosen earlier survive a rebuild.
                    // Only new positions get the Black default.
                    if (series_colors.Count < series.Count)
                    {
                        // Colours are kept as names, the same string form that comboBox8's change
                        // handler writes back, so the default and the user's choices share one
                        // format.
                        series_colors.Add("Black");
                    }
                    // The text is the same as the series entry, so the list used to pick colours
                    // shows the series names in plotting order.
                    listBox2.Items.Add("Series: " + listBox1.SelectedItems[i].ToString()+ " variable parameters");
                    // first is always true here, so the else branch that breaks out of the loop is
                    // never taken.
                    if (first)
                    {
                        // finish is -1 only until some item's block has been processed in this
                        // click, and after that every search only moves forward. If the first item
                        // matches nothing, finish stays -1 and the next item searches again from
                        // row 0.
                        if (finish != -1)
                        {
                            // The search resumes one row after the previous block's end. An item
                            // with no matching row after that point adds no point lists, but its
                            // name is still in series and listBox2.
                            for (j = finish + 1; j < avg_value.Rows.Count; j++)
                            {
                                // Each j iteration first checks that this item's block is still
                                // unhandled. Rows before the block are passed over with no other
                                // effect.
                                if (first)
                                {
                                    // int.Parse throws a FormatException if column 2 or the list
                                    // item is not an integer string.
                                    if (int.Parse(avg_value.Rows[j][2].ToString()) == int.Parse(listBox1.SelectedItems[i].ToString()))
                                    {
                                        // start is the inclusive first row of this item's block.
                                        // The q loops below begin here.
                                        start = j;
                                        // This scans forward for the first row with a different
                                        // series number. That row is the exclusive end of the
                                        // block.
                                        for (k = j; k < avg_value.Rows.Count; k++)
                                        {
                                            // k begins at j, whose row matches, so the first k
                                            // that can differ is j + 1 and every block holds at
                                            // least one row. For example, series numbers 3,3,3,5
                                            // with item 3 found at row 0 give start 0 and finish
                                            // 3.
                                            if (int.Parse(avg_value.Rows[k][2].ToString()) != int.Parse(listBox1.SelectedItems[i].ToString()))
                                            {
                                                // finish is the exclusive end of the block. It stays
                                                // set after the loops and becomes the starting point
                                                // of the next item's search.
                                                finish = k;
                                                first = false;
                                                // A new list is appended for this series here. The
                                                // later Add calls use index i, which is the new
                                                // list's position only when every earlier selected
                                                // item also produced a block; otherwise
                                                // norm_points[i] is out of range and throws.
                                                norm_points.Add(new PointPairList());
                                                error_bar1.Add(new PointPairList());
                                                error_bar2.Add(new PointPairList());
                                                error_bar3.Add(new PointPairList());
                                                // Normalisation span: the chosen upper reference
                                                // (textBox1 or textBox2) minus the chosen baseline
                                                // (textBox3 or textBox4). For example, top 200 and
                                                // baseline 50 give total 150. If both are equal,
                                                // total is 0 and every Y becomes infinite or NaN.
                                                double total = 0; 
                                                // radioButton1 selects textBox1 as the upper
                                                // reference, and otherwise textBox2 is used.
                                                // double.Parse reads these fields with the current
                                                // culture's number format.
                                                if (radioButton1.Checked)
                                                {
                                                    // radioButton3 selects textBox3 as the baseline,
                                                    // otherwise textBox4. Y below makes the same
                                                    // radioButton3 test, so the span and the subtraction
                                                    // always use one baseline.
                                                    if (radioButton3.Checked)
                                                    {
                                                        // Top comes from textBox1 and baseline from
                                                        // textBox3. For example, 10 and 2 give total 8, so a
                                                        // measured value of 6 later maps to (6 - 2) * 100 /
                                                        // 8 = 50.
                                                        total = double.Parse(textBox1.Text) - double.Parse(textBox3.Text);
                                                    }
                                                    else
                                                    {
                                                        // Top comes from textBox1 and baseline from
                                                        // textBox4. A baseline above the top makes total
                                                        // negative, which flips the sign of every Y and
                                                        // every bar.
                                                        total = double.Parse(textBox1.Text) - double.Parse(textBox4.Text);
                                                    }
                                                }
                                                else
                                                {
                                                    if (radioButton3.Checked)
                                                    {
                                                        // The second top option, textBox2, is paired here
                                                        // with baseline textBox3. The fields are parsed
                                                        // again for each block, using the text present at
                                                        // click time.
                                                        total = double.Parse(textBox2.Text) - double.Parse(textBox3.Text);
                                                    }
                                                    else
                                                    {
                                                        // This is textBox2 minus textBox4. For example, 1.5
                                                        // and 0.5 give total 1, so each Y is the value minus
                                                        // 0.5, times 100.
                                                        total = double.Parse(textBox2.Text) - double.Parse(textBox4.Text);
                                                    }
                                                }
                                                // q covers only this block, from start up to but not
                                                // including finish. Rows after finish are left for
                                                // the next item.
                                                for (int q = start; q < finish; q++)
                                                {
                                                    double Y = 0;
                                                    if (radioButton3.Checked)
                                                    {
                                                        // Percentage of the span above the baseline. For
                                                        // example, value 125 with baseline 50 and total 150
                                                        // gives 50.
                                                        Y = (double.Parse(avg_value.Rows[q][1].ToString()) - double.Parse(textBox3.Text)) * 100 / total;
                                                    }
                                                    else
                                                    {
                                                        // This is the same percentage with textBox4 as the
                                                        // baseline. For example, value 80, baseline 20 and
                                                        // total 120 give (80 - 20) * 100 / 120 = 50.
                                                        Y = (double.Parse(avg_value.Rows[q][1].ToString()) - double.Parse(textBox4.Text)) * 100 / total;
                                                    }
                                                    // From the first value at or above the top
                                                    // reference, the curve is held at 100 and the rest
                                                    // of the block is skipped. A NaN Y fails this test
                                                    // and also lands in the clamped branch.
                                                    if (Y < 99.9999)
                                                    {
                                                        // X is taken unchanged from column 0 and only Y is
                                                        // normalised, so the X axis keeps the table's units.
                                                        norm_points[i].Add(double.Parse(avg_value.Rows[q][0].ToString()), Y);
                                                        // Error bars are thinned to rows at geometrically
                                                        // growing indices. With error_bar_step 2, the bars
                                                        // go on the first rows with q >= 1, 2, 4, 8 and so
                                                        // on, because the exponent is the number of bars
                                                        // already in error_bar1. q is the absolute row index
                                                        // in avg_value, not the position inside the block.
                                                        // Only error_bar1 drives the spacing, so a zero
                                                        // column-3 error keeps the exponent unchanged for
                                                        // the next row.
                                                        if (q >= Math.Pow(error_bar_step , error_bar1[error_bar1.Count-1].Count ))
                                                        {
                                                            // Each error is scaled by the same 100 / total as Y,
                                                            // so the bar is symmetric around the plotted
                                                            // percentage.
                                                            double error_bar = double.Parse(avg_value.Rows[q][3].ToString()) * 100 / total;
                                                            // A zero error adds no bar, so the three bar lists
                                                            // can end up with different numbers of points.
                                                            if (error_bar!=0)
                                                            {
                                                                // The third argument is the point's Z value. The
                                                                // point stores the bar's top in Y and its bottom in
                                                                // Z; for example, Y 40 with error 5 gives (X, 45,
                                                                // 35).
                                                                error_bar1[i].Add(double.Parse(avg_value.Rows[q][0].ToString()), Y + error_bar,Y- error_bar);
                                                            }
                                                            // The same row's column 4 feeds error_bar2, scaled
                                                            // by 100 / total and centred on Y like column 3.
                                                            error_bar = double.Parse(avg_value.Rows[q][4].ToString()) * 100 / total;
                                                            if (error_bar != 0)
                                                            {
                                                                error_bar2[i].Add(double.Parse(avg_value.Rows[q][0].ToString()), Y + error_bar, Y - error_bar);
                                                            }
                                                            // Column 5 feeds error_bar3 only when it is
                                                            // non-zero, so this list's point count does not
                                                            // depend on error_bar1 or error_bar2.
                                                            error_bar = double.Parse(avg_value.Rows[q][5].ToString()) * 100 / total;
                                                            if (error_bar != 0)
                                                            {
                                                                error_bar3[i].Add(double.Parse(avg_value.Rows[q][0].ToString()), Y + error_bar, Y - error_bar);
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // In the clamped branch, bars are centred on 100
                                                        // rather than on the raw Y.
                                                        norm_points[i].Add(double.Parse(avg_value.Rows[q][0].ToString()), 100);
                                                        // The spacing test is the same as in the unclamped
                                                        // branch, so the clamped point gets bars only if its
                                                        // row index has reached the current threshold.
                                                        if (q >= Math.Pow(error_bar_step, error_bar1[error_bar1.Count - 1].Count ))
                                                        {
                                                            // total is the same span used for Y. For example, a
                                                            // column-3 error of 1.5 with total 150 becomes a bar
                                                            // half-height of 1.5 * 100 / 150 = 1.
                                                            double error_bar = double.Parse(avg_value.Rows[q][3].ToString()) * 100 / total;
                                                            if (error_bar != 0)
                                                            {
                                                                // For example, error 2 gives a bar from 102 down to
                                                                // 98, even when this row's raw Y is well above 100.
                                                                error_bar1[i].Add(double.Parse(avg_value.Rows[q][0].ToString()), 100 + error_bar, 100 - error_bar);
                                                            }
                                                            error_bar = double.Parse(avg_value.Rows[q][4].ToString()) * 100 / total;
                                                            if (error_bar != 0)
                                                            {
                                                                error_bar2[i].Add(double.Parse(avg_value.Rows[q][0].ToString()), 100 + error_bar, 100 - error_bar);
                                                            }
                                                            error_bar = double.Parse(avg_value.Rows[q][5].ToString()) * 100 / total;
                                                            if (error_bar != 0)
                                                            {
                                                                error_bar3[i].Add(double.Parse(avg_value.Rows[q][0].ToString()), 100 + error_bar , 100 - error_bar);
                                                            }
                                                        }
                                                        // Leaves the row loop after the first clamped point,
                                                        // so nothing past 100 is plotted.
                                                        break;
                                                    }
                                                }
                                                // Leaves the k scan once the block is processed. The
                                                // outer j loop then sees first == false and stops.
                                                break;
                                            }
                                        }
                                        // Still true only when the block runs to the last row of
                                        // the table. In that case finish becomes the row count,
                                        // and the same processing is repeated for the tail.
                                        if (first)
                                        {
                                            // Using the row count as finish makes the q loop below
                                            // run to the last row. A later item's search then
                                            // starts at Rows.Count + 1, so no row can match it and
                                            // it adds no lists.
                                            finish = avg_value.Rows.Count;
                                            // first is cleared here as well, so the row scan does
                                            // not start this item's block again.
                                            first = false;
                                            norm_points.Add(new PointPairList());
                                            error_bar1.Add(new PointPairList());
                                            error_bar2.Add(new PointPairList());
                                            error_bar3.Add(new PointPairList());
                                            // total is recomputed from the current text fields
                                            // with the same radio-button choices used for a block
                                            // that has a following row.
                                            double total = 0;
                                            if (radioButton1.Checked)
                                            {
                                                if (radioButton3.Checked)
                                                {
                                                    total = double.Parse(textBox1.Text) - double.Parse(textBox3.Text);
                                                }
                                                else
                                                {
                                                    total = double.Parse(textBox1.Text) - double.Parse(textBox4.Text);
                                                }
                                            }
                                            else
                                            {
                                                if (radioButton3.Checked)
                                                {
                                                    total = double.Parse(textBox2.Text) - double.Parse(textBox3.Text);
                                                }
                                                else
                                                {
                                                    total = double.Parse(textBox2.Text) - double.Parse(textBox4.Text);
                                                }
                                            }
                                            // From here the per-row handling repeats the steps
                                            // used for a block that ends before the last row. Only
                                            // the bound finish differs.
                                            for (int q = start; q < finish; q++)
                                            {
                                                double Y = 0;
                                                // Y uses the same baseline choice as the total
                                                // computed just above.
                                                if (radioButton3.Checked)
                                                {
                                                    Y = (double.Parse(avg_value.Rows[q][1].ToString()) - double.Parse(textBox3.Text)) * 100 / total;
                                                }
                                                else
                                                {
                                                    Y = (double.Parse(avg_value.Rows[q][1].ToString()) - double.Parse(textBox4.Text)) * 100 / total;
                                                }
                                                // The threshold is the same just-below-100 value. A
                                                // tail block whose values never reach the top
                                                // reference is plotted to the last table row.
                                                if (Y < 99.9999)
                                                {
                                                    // Points keep the table's row order and X values are
                                                    // not sorted, so the step curve built later follows
                                                    // that order too.
                                                    norm_points[i].Add(double.Parse(avg_value.Rows[q][0].ToString()), Y);
                                                    // error_bar1[error_bar1.Count - 1] is the list just
                                                    // appended for this series, so the threshold counts
                                                    // only this series' column-3 bars.
                                                    if (q >= Math.Pow(error_bar_step, error_bar1[error_bar1.Count - 1].Count ))
                                                    {
                                                        // Bars for the tail block use columns 3, 4 and 5 of
                                                        // the same row, exactly as for earlier blocks.
                                                        double error_bar = double.Parse(avg_value.Rows[q][3].ToString()) * 100 / total;
                                                        if (error_bar != 0)
                                                        {
                                                            error_bar1[i].Add(double.Parse(avg_value.Rows[q][0].ToString()), Y + error_bar , Y - error_bar);
                                                        }
                                                        error_bar = double.Parse(avg_value.Rows[q][4].ToString()) * 100 / total;
                                                        if (error_bar != 0)
                                                        {
                                                            error_bar2[i].Add(double.Parse(avg_value.Rows[q][0].ToString()), Y + error_bar, Y - error_bar);
                                                        }
                                                        error_bar = double.Parse(avg_value.Rows[q][5].ToString()) * 100 / total;
                                                        if (error_bar != 0)
                                                        {
                                                            error_bar3[i].Add(double.Parse(avg_value.Rows[q][0].ToString()), Y + error_bar, Y - error_bar);
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // The first row at or above the top is stored at
                                                    // exactly 100, so the curve's last point is its
                                                    // ceiling.
                                                    norm_points[i].Add(double.Parse(avg_value.Rows[q][0].ToString()), 100);
                                                    // At most one clamped row per block reaches this
                                                    // test, because the break that follows ends the q
                                                    // loop.
                                                    if (q >= Math.Pow(error_bar_step, error_bar1[error_bar1.Count-1].Count ))
                                                    {
                                                        double error_bar = double.Parse(avg_value.Rows[q][3].ToString()) * 100 / total;
                                                        if (error_bar != 0)
                                                        {
                                                            error_bar1[i].Add(double.Parse(avg_value.Rows[q][0].ToString()), 100 + error_bar, 100 - error_bar);
                                                        }
                                                        error_bar = double.Parse(avg_value.Rows[q][4].ToString()) * 100 / total;
                                                        if (error_bar != 0)
                                                        {
                                                            error_bar2[i].Add(double.Parse(avg_value.Rows[q][0].ToString()), 100 + error_bar, 100 - error_bar);
                                                        }
                                                        error_bar = double.Parse(avg_value.Rows[q][5].ToString()) * 100 / total;
                                                        if (error_bar != 0)
                                                        {
                                                            error_bar3[i].Add(double.Parse(avg_value.Rows[q][0].ToString()), 100 + error_bar, 100 - error_bar);
                                                        }
                                                    }
                                                    break;
                                                }
                                            }
                                            // This break ends the j loop right after the tail
                                            // block, since no row can follow it.
                                            break;
                                        }
                                    }
                                }
                                else
                                {
                                    // After a block that ended before the last row, the k loop
                                    // breaks back to the j loop. On the next j, first is false and
                                    // this break ends the row scan for the item.
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // This branch is taken only for the first selected item, before any
                            // finish is known.
                            for (j = 0; j < avg_value.Rows.Count; j++)
                            {
                                // Apart from starting at row 0, this branch repeats the block
                                // search and point building of the branch above step for step.
                                if (first)
                                {
                                    // The item's text is parsed again for every row compared. An
                                    // item that is not an integer string throws on the first row.
                                    if (int.Parse(avg_value.Rows[j][2].ToString()) == int.Parse(listBox1.SelectedItems[i].ToString()))
                                    {
                                        // start is the first matching row, as in the branch above.
                                        start = j;
                                        for (k = j; k < avg_value.Rows.Count; k++)
                                        {
                                            // A row with a different number ends the first item's
                                            // block even if the same number appears again further
                                            // down. Those later rows do not belong to any series
                                            // for this item.
                                            if (int.Parse(avg_value.Rows[k][2].ToString()) != int.Parse(listBox1.SelectedItems[i].ToString()))
                                            {
                                                // The finish set by the first item becomes the lower
                                                // bound for every later item in this click.
                                                finish = k;
                                                first = false;
                                                // These are the first entries after the clears, so
                                                // for the first item they sit at index 0, which
                                                // matches i.
                                                norm_points.Add(new PointPairList());
                                                error_bar1.Add(new PointPairList());
                                                error_bar2.Add(new PointPairList());
                                                error_bar3.Add(new PointPairList());
                                                double total = 0;
                                                if (radioButton1.Checked)
                                                {
                                                    if (radioButton3.Checked)
                                                    {
                                                        total = double.Parse(textBox1.Text) - double.Parse(textBox3.Text);
                                                    }
                                                    else
                                                    {
                                                        total = double.Parse(textBox1.Text) - double.Parse(textBox4.Text);
                                                    }
                                                }
                                                else
                                                {
                                                    if (radioButton3.Checked)
                                                    {
                                                        total = double.Parse(textBox2.Text) - double.Parse(textBox3.Text);
                                                    }
                                                    else
                                                    {
                                                        total = double.Parse(textBox2.Text) - double.Parse(textBox4.Text);
                                                    }
                                                }
                                                for (int q = start; q < finish; q++)
                                                {
                                                    double Y = 0;
                                                    if (radioButton3.Checked)
                                                    {
                                                        Y = (double.Parse(avg_value.Rows[q][1].ToString()) - double.Parse(textBox3.Text)) * 100 / total;
                                                    }
                                                    else
                                                    {
                                                        Y = (double.Parse(avg_value.Rows[q][1].ToString()) - double.Parse(textBox4.Text)) * 100 / total;
                                                    }
                                                    if (Y < 99.9999)
                                                    {
                                                        norm_points[i].Add(double.Parse(avg_value.Rows[q][0].ToString()), Y);
                                                        // On a fresh click error_bar1 was cleared, so the
                                                        // first bar of the first series has exponent 0 and a
                                                        // threshold of error_bar_step to the power 0, which
                                                        // is 1. Row 0 therefore never gets a bar.
                                                        if (q >= Math.Pow(error_bar_step, error_bar1[error_bar1.Count - 1].Count))
                                                        {
                                                            double error_bar = double.Parse(avg_value.Rows[q][3].ToString()) * 100 / total;
                                                            if (error_bar != 0)
                                                            {
                                                                error_bar1[i].Add(double.Parse(avg_value.Rows[q][0].ToString()), Y + error_bar, Y - error_bar);
                                                            }
                                                            error_bar = double.Parse(avg_value.Rows[q][4].ToString()) * 100 / total;
                                                            if (error_bar != 0)
                                                            {
                                                                error_bar2[i].Add(double.Parse(avg_value.Rows[q][0].ToString()), Y + error_bar, Y - error_bar);
                                                            }
                                                            error_bar = double.Parse(avg_value.Rows[q][5].ToString()) * 100 / total;
                                                            if (error_bar != 0)
                                                            {
                                                                error_bar3[i].Add(double.Parse(avg_value.Rows[q][0].ToString()), Y + error_bar, Y - error_bar);
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        norm_points[i].Add(double.Parse(avg_value.Rows[q][0].ToString()), 100);
                                                        if (q >= Math.Pow(error_bar_step, error_bar1[error_bar1.Count - 1].Count))
                                                        {
                                                            double error_bar = double.Parse(avg_value.Rows[q][3].ToString()) * 100 / total;
                                                            if (error_bar != 0)
                                                            {
                                                                error_bar1[i].Add(double.Parse(avg_value.Rows[q][0].ToString()), 100 + error_bar, 100 - error_bar);
                                                            }
                                                            error_bar = double.Parse(avg_value.Rows[q][4].ToString()) * 100 / total;
                                                            if (error_bar != 0)
                                                            {
                                                                error_bar2[i].Add(double.Parse(avg_value.Rows[q][0].ToString()), 100 + error_bar, 100 - error_bar);
                                                            }
                                                            error_bar = double.Parse(avg_value.Rows[q][5].ToString()) * 100 / total;
                                                            if (error_bar != 0)
                                                            {
                                                                error_bar3[i].Add(double.Parse(avg_value.Rows[q][0].ToString()), 100 + error_bar, 100 - error_bar);
                                                            }
                                                        }
                                                        break;
                                                    }
                                                }
                                                // This ends the k loop for the first item. finish
                                                // now marks where the second item's search resumes.
                                                break;
                                            }
                                        }
                                        if (first)
                                        {
                                            // When the first selected number's block is the last
                                            // one in the table, finish equals Rows.Count and no
                                            // later item can find rows.
                                            finish = avg_value.Rows.Count;
                                            first = false;
                                            norm_points.Add(new PointPairList());
                                            error_bar1.Add(new PointPairList());
                                            error_bar2.Add(new PointPairList());
                                            error_bar3.Add(new PointPairList());
                                            double total = 0;
                                            if (radioButton1.Checked)
                                            {
                                                if (radioButton3.Checked)
                                                {
                                                    total = double.Parse(textBox1.Text) - double.Parse(textBox3.Text);
                                                }
                                                else
                                                {
                                                    total = double.Parse(textBox1.Text) - double.Parse(textBox4.Text);
                                                }
                                            }
                                            else
                                            {
                                                if (radioButton3.Checked)
                                                {
                                                    total = double.Parse(textBox2.Text) - double.Parse(textBox3.Text);
                                                }
                                                else
                                                {
                                                    total = double.Parse(textBox2.Text) - double.Parse(textBox4.Text);
                                                }
                                            }
                                            // The tail case of the first item repeats the per-row
                                            // handling above, with finish equal to the table's row
                                            // count.
                                            for (int q = start; q < finish; q++)
                                            {
                                                double Y = 0;
                                                if (radioButton3.Checked)
                                                {
                                                    Y = (double.Parse(avg_value.Rows[q][1].ToString()) - double.Parse(textBox3.Text)) * 100 / total;
                                                }
                                                else
                                                {
                                                    Y = (double.Parse(avg_value.Rows[q][1].ToString()) - double.Parse(textBox4.Text)) * 100 / total;
                                                }
                                                if (Y < 99.9999)
                                                {
                                                    norm_points[i].Add(double.Parse(avg_value.Rows[q][0].ToString()), Y);
                                                    if (q >= Math.Pow(error_bar_step, error_bar1[error_bar1.Count - 1].Count))
                                                    {
                                                        double error_bar = double.Parse(avg_value.Rows[q][3].ToString()) * 100 / total;
                                                        if (error_bar != 0)
                                                        {
                                                            error_bar1[i].Add(double.Parse(avg_value.Rows[q][0].ToString()), Y + error_bar, Y - error_bar);
                                                        }
                                                        error_bar = double.Parse(avg_value.Rows[q][4].ToString()) * 100 / total;
                                                        if (error_bar != 0)
                                                        {
                                                            error_bar2[i].Add(double.Parse(avg_value.Rows[q][0].ToString()), Y + error_bar, Y - error_bar);
                                                        }
                                                        error_bar = double.Parse(avg_value.Rows[q][5].ToString()) * 100 / total;
                                                        if (error_bar != 0)
                                                        {
                                                            error_bar3[i].Add(double.Parse(avg_value.Rows[q][0].ToString()), Y + error_bar, Y - error_bar);
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    norm_points[i].Add(double.Parse(avg_value.Rows[q][0].ToString()), 100);
                                                    if (q >= Math.Pow(error_bar_step, error_bar1[error_bar1.Count - 1].Count))
                                                    {
                                                        double error_bar = double.Parse(avg_value.Rows[q][3].ToString()) * 100 / total;
                                                        if (error_bar != 0)
                                                        {
                                                            error_bar1[i].Add(double.Parse(avg_value.Rows[q][0].ToString()), 100 + error_bar, 100 - error_bar);
                                                        }
                                                        error_bar = double.Parse(avg_value.Rows[q][4].ToString()) * 100 / total;
                                                        if (error_bar != 0)
                                                        {
                                                            error_bar2[i].Add(double.Parse(avg_value.Rows[q][0].ToString()), 100 + error_bar, 100 - error_bar);
                                                        }
                                                        error_bar = double.Parse(avg_value.Rows[q][5].ToString()) * 100 / total;
                                                        if (error_bar != 0)
                                                        {
                                                            error_bar3[i].Add(double.Parse(avg_value.Rows[q][0].ToString()), 100 + error_bar, 100 - error_bar);
                                                        }
                                                    }
                                                    break;
                                                }
                                            }
                                            // This ends the row scan for the first item once its
                                            // tail block is handled.
                                            break;
                                        }
                                    }
                                }
                                else
                                {
                                    // This ends the scan from row 0 once the first item's block,
                                    // which ended before the last row, has been processed.
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        break;
                    }
                }
                // norm_points2 holds the step-curve form of each series. It is rebuilt from
                // scratch each time.
                norm_points2.Clear();
                // q walks norm_points, not series, so a selected number that produced no block
                // adds no step curve either. Indexes in norm_points2 follow norm_points.
                for (int q = 0; q < norm_points.Count; q++)
                {
                    // The new list is always the last one, which is why the adds below use
                    // norm_points2.Count - 1.
                    norm_points2.Add(new PointPairList());
                    // The step curve starts at X = 0.01 with Y = 0 rather than at 0, which keeps
                    // it drawable on a logarithmic X axis. norm_points[q][0] throws if a series
                    // produced no points.
                    if (norm_points[q][0].X != 0.01)
                    {
                        // The comparison is exact, so the lead-in is left out only when the first
                        // X is exactly 0.01.
                        norm_points2[norm_points2.Count - 1].Add(new PointPair(0.01, 0));
                        // This horizontal segment at 0 joins the starting point to the first real
                        // X.
                        norm_points2[norm_points2.Count - 1].Add(norm_points[q][0].X, 0);
                    }
                    // An extra corner point (next X, current Y) is inserted between neighbours.
                    // For example, (1,10),(3,20) becomes (0.01,0),(1,0),(1,10),(3,10),(3,20).
                    for (int z = 0; z < norm_points[q].Count; z++)
                    {
                        // Each original point is kept in order, so the step curve passes through
                        // every measured point.
                        norm_points2[norm_points2.Count - 1].Add(norm_points[q][z]);
                        // The last point has no neighbour, so no corner follows it and the curve
                        // ends on the final measured point.
                        if (z != norm_points[q].Count - 1)
                        {
                            // The corner holds the current Y until the next X, which draws a
                            // horizontal step before the vertical rise.
                            norm_points2[norm_points2.Count - 1].Add(norm_points[q][z + 1].X, norm_points[q][z].Y);
                        }
                    }
                }
                // Drawing starts only after norm_points, the three bar lists and norm_points2 are
                // all complete for this click.
                CreateLineGraph();
            }
            else
                MessageBox.Show("Please select at least one number from variable parameters' list at first!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// Lists colour names for the colour picker. Enum values up to 27 are the system UI colours
        /// and Transparent at the start of KnownColor, so only named colours remain.
        /// </summary>
        private List<string> GetColors()
        {
            // Names are collected in the enum's declared order, so the picker shows them in that
            // order.
            List<string> colorsInTable = new List<string>();
            string[] colorsInTable2 = Enum.GetNames(typeof(KnownColor));
            foreach (string col in colorsInTable2)
            {
                // The name comes from the same enum, so Enum.Parse cannot fail here.
                KnownColor kc = (KnownColor)Enum.Parse(typeof(KnownColor), col);
                if ((int)kc > 27)
                {
                    // The name string itself is stored, which is the form series_colors and
                    // comboBox8 use.
                    colorsInTable.Add(col);
                }
            }
            return colorsInTable;
        }

        /// <summary>
        /// global_color_index records which series a later colour choice applies to. series_colors
        /// has an entry for every item in listBox2, because both are filled in the same loop.
        /// Clearing listBox2 leaves no selection, and nothing is picked.
        /// </summary>
        private void listBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, for example right after button2_Click
            // clears and refills listBox2.
            if (listBox2.SelectedIndex != -1)
            {
                // The index is kept in a field because the colour arrives later, in comboBox8's
                // own event, which has no other way to know the series.
                global_color_index = listBox2.SelectedIndex;
                // Assigning a different colour here raises comboBox8's change event, which rebuilds
                // the chart.
                comboBox8.SelectedItem = series_colors[listBox2.SelectedIndex];
            }
        }

        /// <summary>
        /// The chart is fully recalculated by simulating a click on button2, so the new colour is
        /// applied and listBox2 is refilled. This assumes global_color_index is a valid series
        /// position.
        /// </summary>
        private void comboBox8_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The colour name replaces the stored one at the chosen position. button2_Click does
            // not clear series_colors, so the value survives the rebuild below.
            series_colors[global_color_index] = comboBox8.SelectedItem.ToString();
            // The rebuild goes through the same reference check as a real click. If the fields are
            // not numeric, the warning appears and the new colour stays stored but is not drawn
            // until a later successful rebuild.
            button2.PerformClick();
        }

        /// <summary>
        /// The axis type is switched only when something is plotted: either series are listed, or
        /// compare mode is active. Invalidate redraws without recomputing the points.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            // listBox2 is non-empty only after a rebuild with at least one selected number, so
            // this switch applies to series built by button2_Click.
            if (listBox2.Items.Count > 0)
            {
                if (this.checkBox1.Checked)
                {
                    // Only the axis type changes and no point list is rebuilt. The step curves
                    // begin at X = 0.01, a positive value.
                    this.graphPane.XAxis.Type = AxisType.Log;
                    // Invalidate only requests a repaint of zedGraphControl1, and the new axis
                    // type shows when the control next paints.
                    this.zedGraphControl1.Invalidate();
                }
                else
                {
                    // Switching back to Linear likewise leaves every point list as it is.
                    this.graphPane.XAxis.Type = AxisType.Linear;
                    this.zedGraphControl1.Invalidate();
                }
            }
            else
            {
                // With no listed series, the switch still applies when compare is set. Otherwise
                // only the checkbox changes and the axis stays as it was.
                if (compare)
                {
                    if (this.checkBox1.Checked)
                    {
                        this.graphPane.XAxis.Type = AxisType.Log;
                        this.zedGraphControl1.Invalidate();
                    }
                    else
                    {
                        this.graphPane.XAxis.Type = AxisType.Linear;
                        this.zedGraphControl1.Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// Changing comboBox11 refills the dependent comboBox10 and comboBox9.
        /// </summary>
        private void comboBox11_TextChanged(object sender, EventArgs e)
        {
            // comboBox10 is refilled before comboBox9 on every text change, and TextChanged fires
            // for each edit, including each typed character.
            this.initcomboBox10();
            this.initcomboBox9();
        }

        /// <summary>
        /// Changing comboBox5 refills the dependent comboBox6 and comboBox7.
        /// </summary>
        private void comboBox5_TextChanged(object sender, EventArgs e)
        {
            // comboBox5 follows the same pattern: comboBox6 is refilled first, then comboBox7, on
            // every text change.
            this.initcomboBox6();
            this.initcomboBox7();
        }
    }
}
