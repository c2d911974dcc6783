/*
 * Draws normalised response curves with error bars for one or two methods into a ZedGraph pane.
 * Redraw walks the rows of avg_value, splits them at the first change of method, and turns each
 * average into a percentage between a zero reference and a top reference. At or above 100 it clips
 * the point and stops that curve. Error-bar ranges come from the standard deviation, standard
 * error or 95% confidence interval, thinned out geometrically along X. The curve lists are form
 * fields shared by Redraw and BuildStepCurves, and BuildStepCurves only gives a matching result
 * after norm_points has been filled. The radio button, checkbox and button handlers redraw either
 * through button2, when listBox2 has items, or through Redraw, when compare is set.
 */
using System;
using System.Windows.Forms;
using ZedGraph;
using System.Drawing;

namespace OptRezAnalyse {
    /// <summary>
    /// 误差条图示区类
    /// </summary>
    public partial class Form8 : Form {

        /// <summary>
        /// 画图方法
        /// </summary>
        private void Redraw() {
            // The whole drawing depends on compare; without it only a warning appears and none of
            // the curve lists is touched.
            if (compare) {
                // Both a top reference (textBox1 or textBox2) and a zero reference (textBox3 or
                // textBox4) must be chosen and hold numbers.
                if (ReferencesAreNumbers()) {
                    // At least three rows are needed; with two or fewer, the "No records" message
                    // appears and the graph already on screen is left as it was.
                    if (avg_value.Rows.Count > 2) {
                        // i marks the first row of the method being built and j the first row of
                        // the second method, which stays -1 until one is found; k and l are row
                        // indexes reused by the loops below.
                        int i = -1, j = -1, k, l;
                        string method = "";
                        bool flag = true;
                        // The curve lists are emptied so that index 0 always holds the first
                        // method's curve and index 1 the second's; in this method series and
                        // series_colors are only appended to.
                        norm_points.Clear();
                        error_bar1.Clear();
                        error_bar2.Clear();
                        error_bar3.Clear();
                        // This loop runs at most twice. The first pass builds the first curve, and
                        // if a row with another method exists it sets flag to true so the else
                        // branch builds and draws the second curve. If no such row exists, flag
                        // stays false and the loop ends with norm_points empty, so the
                        // single-method block further down does the work.
                        while (flag) {
                            if (j == -1) {                                                                  //尚未找到第二种比较方法时这一段程序开始执行（这一段与下面一段程序功能类似，除程序结尾部分不同，主要作用是分离两种比较方法并对超出取值范围的进行处理）
                                for (k = 0; k < avg_value.Rows.Count; k++) {
                                    // flag is true only at k = 0, so i is always 0 here and the
                                    // first method is read from the table's first row.
                                    if (flag) {
                                        flag = false;
                                        method = avg_value.Rows[k]["method"].ToString();
                                        this.series.Add(method);
                                        this.series_colors.Add("Red");
                                        i = k;
                                    }
                                    // Only the first change of method is detected; later, every
                                    // row from j to the end of the table goes into the second
                                    // curve.
                                    if (avg_value.Rows[k]["method"].ToString() != method) {
                                        norm_points.Add(new PointPairList());
                                        // Each curve begins at (0.01, 0); the method's own first
                                        // row is not plotted as a point.
                                        norm_points[norm_points.Count - 1].Add(0.01, 0);
                                        error_bar1.Add(new PointPairList());
                                        error_bar2.Add(new PointPairList());
                                        error_bar3.Add(new PointPairList());
                                        j = k;
                                        double d = 0;
                                        // d is the span from the zero reference to the top
                                        // reference. radioButton1 picks textBox1 over textBox2 as
                                        // the top, and radioButton3 picks textBox3 over textBox4
                                        // as the zero. Equal references give d = 0, and the double
                                        // division below then yields infinity or NaN rather than
                                        // an exception.
                                        if (this.radioButton1.Checked) {
                                            if (this.radioButton3.Checked) {
                                                d = double.Parse(this.textBox1.Text) - double.Parse(this.textBox3.Text);
                                            }
                                            else {
                                                d = double.Parse(this.textBox1.Text) - double.Parse(this.textBox4.Text);
                                            }
                                        }
                                        else {
                                            if (this.radioButton3.Checked) {
                                                d = double.Parse(this.textBox2.Text) - double.Parse(this.textBox3.Text);
                                            }
                                            else {
                                                d = double.Parse(this.textBox2.Text) - double.Parse(this.textBox4.Text);
                                            }
                                        }
                                        // Rows i+1 to j-1 belong to the first method, and each
                                        // average becomes a percentage of the span. Example: top
                                        // 50, zero 10 and average 30 give (30 - 10) * 100 / 40 =
                                        // 50.
                                        for (l = i + 1; l < j; l++) {
                                            double p = 0;
                                            if (this.radioButton3.Checked) {
                                                p = (double.Parse(avg_value.Rows[l]["average"].ToString()) - double.Parse(this.textBox3.Text)) * 100 / d;
                                            }
                                            else {
                                                p = (double.Parse(avg_value.Rows[l]["average"].ToString()) - double.Parse(this.textBox4.Text)) * 100 / d;
                                            }
                                            // Below 99.9999 the point keeps its percentage. At or
                                            // above it, the point is drawn at exactly 100 and the
                                            // row loop stops, so the curve ends at the first row
                                            // that reaches the top reference.
                                            if (p < 99.9999) {
                                                norm_points[norm_points.Count - 1].Add(double.Parse(avg_value.Rows[l]["x_value"].ToString()), p);
                                                // The bar for row l-1 is added while row l is
                                                // handled. Its half-height q is the standard
                                                // deviation scaled by the same span, and its centre
                                                // is the Y stored at index l-1. Because i is 0 and
                                                // the list holds the seed plus one point per row,
                                                // that index is row l-1's point, or the seed's 0
                                                // when l = 1.
                                                double q = double.Parse(avg_value.Rows[l - 1]["standard_deviation"].ToString()) * 100 / d;
                                                if (q > 0) {
                                                    // A bar is kept only if its X reaches error_bar_step
                                                    // raised to the number of bars already in that list.
                                                    // Example: with a step of 2, rows at x = 1, 1.5, 3,
                                                    // 5 and 6 keep bars at 1 (next threshold 2), 3
                                                    // (threshold 4) and 5 (threshold 8). Skipped rows
                                                    // and q <= 0 do not advance the count.
                                                    if (double.Parse(avg_value.Rows[l - 1]["x_value"].ToString()) >= Math.Pow(error_bar_step, error_bar1[error_bar1.Count - 1].Count)) {
                                                        // Add(x, y, z) stores the upper end in Y and the
                                                        // lower end in Z, which ZedGraph's ErrorBarItem
                                                        // draws as a vertical span of plus and minus q
                                                        // around the point.
                                                        error_bar1[error_bar1.Count - 1].Add(double.Parse(avg_value.Rows[l - 1]["x_value"].ToString()), norm_points[norm_points.Count - 1][l - 1].Y + q, norm_points[norm_points.Count - 1][l - 1].Y - q);
                                                    }
                                                }
                                                // Standard error follows the same rule into
                                                // error_bar2; each of the three lists counts only
                                                // its own bars, so each thins out on its own.
                                                q = double.Parse(avg_value.Rows[l - 1]["standard_error"].ToString()) * 100 / d;
                                                if (q > 0) {
                                                    if (double.Parse(avg_value.Rows[l - 1]["x_value"].ToString()) >= Math.Pow(error_bar_step, error_bar2[error_bar2.Count - 1].Count)) {
                                                        error_bar2[error_bar2.Count - 1].Add(double.Parse(avg_value.Rows[l - 1]["x_value"].ToString()), norm_points[norm_points.Count - 1][l - 1].Y + q, norm_points[norm_points.Count - 1][l - 1].Y - q);
                                                    }
                                                }
                                                // The 95% confidence interval column fills
                                                // error_bar3 under the same threshold rule.
                                                q = double.Parse(avg_value.Rows[l - 1]["95%_confidence_interval"].ToString()) * 100 / d;
                                                if (q > 0) {
                                                    if (double.Parse(avg_value.Rows[l - 1]["x_value"].ToString()) >= Math.Pow(error_bar_step, error_bar3[error_bar3.Count - 1].Count)) {
                                                        error_bar3[error_bar3.Count - 1].Add(double.Parse(avg_value.Rows[l - 1]["x_value"].ToString()), norm_points[norm_points.Count - 1][l - 1].Y + q, norm_points[norm_points.Count - 1][l - 1].Y - q);
                                                    }
                                                }
                                            }
                                            else {
                                                // In the clipped case Y is fixed at 100, and the
                                                // bars for row l-1 are centred on 100 rather than on
                                                // row l-1's stored value.
                                                norm_points[norm_points.Count - 1].Add(double.Parse(avg_value.Rows[l]["x_value"].ToString()), 100);
                                                double q = double.Parse(avg_value.Rows[l - 1]["standard_deviation"].ToString()) * 100 / d;
                                                if (q > 0) {
                                                    if (double.Parse(avg_value.Rows[l - 1]["x_value"].ToString()) >= Math.Pow(error_bar_step, error_bar1[error_bar1.Count - 1].Count)) {
                                                        error_bar1[error_bar1.Count - 1].Add(double.Parse(avg_value.Rows[l - 1]["x_value"].ToString()), 100 + q, 100 - q);
                                                    }
                                                }
                                                q = double.Parse(avg_value.Rows[l - 1]["standard_error"].ToString()) * 100 / d;
                                                if (q > 0) {
                                                    if (double.Parse(avg_value.Rows[l - 1]["x_value"].ToString()) >= Math.Pow(error_bar_step, error_bar2[error_bar2.Count - 1].Count)) {
                                                        error_bar2[error_bar2.Count - 1].Add(double.Parse(avg_value.Rows[l - 1]["x_value"].ToString()), 100 + q, 100 - q);
                                                    }
                                                }
                                                q = double.Parse(avg_value.Rows[l - 1]["95%_confidence_interval"].ToString()) * 100 / d;
                                                if (q > 0) {
                                                    if (double.Parse(avg_value.Rows[l - 1]["x_value"].ToString()) >= Math.Pow(error_bar_step, error_bar3[error_bar3.Count - 1].Count)) {
                                                        error_bar3[error_bar3.Count - 1].Add(double.Parse(avg_value.Rows[l - 1]["x_value"].ToString()), 100 + q, 100 - q);
                                                    }
                                                }
                                                // Leaving the row loop here drops any remaining rows
                                                // of the first method from the curve.
                                                break;
                                            }
                                        }
                                        // Setting flag makes the while loop run again, now in the
                                        // second-method branch because j is set; the break ends
                                        // the row scan, so later changes of method are not looked
                                        // for.
                                        flag = true;
                                        break;
                                    }
                                }
                            }
                            else {                                                                          //数据表中存在两种比较方法时这一段程序开始执行（这一段与上面一段程序功能类似，除程序结尾部分不同，主要作用是分离两种比较方法并对超出取值范围的进行处理）
                                // flag is cleared here and nothing sets it again, so once this
                                // branch has drawn, the while loop ends.
                                if (flag) {
                                    flag = false;
                                    method = avg_value.Rows[j]["method"].ToString();
                                    series.Add(method);
                                    series_colors.Add("Blue");
                                    // From here on, i is the first row of the second method.
                                    i = j;
                                }
                                norm_points.Add(new PointPairList());
                                norm_points[norm_points.Count - 1].Add(0.01, 0);
                                error_bar1.Add(new PointPairList());
                                error_bar2.Add(new PointPairList());
                                error_bar3.Add(new PointPairList());
                                // m is worked out exactly as d was, so both curves share the same
                                // reference span.
                                double m = 0;
                                if (this.radioButton1.Checked) {
                                    if (this.radioButton3.Checked) {
                                        m = double.Parse(this.textBox1.Text) - double.Parse(this.textBox3.Text);
                                    }
                                    else {
                                        m = double.Parse(this.textBox1.Text) - double.Parse(this.textBox4.Text);
                                    }
                                }
                                else {
                                    if (this.radioButton3.Checked) {
                                        m = double.Parse(this.textBox2.Text) - double.Parse(this.textBox3.Text);
                                    }
                                    else {
                                        m = double.Parse(this.textBox2.Text) - double.Parse(this.textBox4.Text);
                                    }
                                }
                                // Every row after j, up to the end of the table, is part of the
                                // second curve.
                                for (l = i + 1; l < avg_value.Rows.Count; l++) {
                                    double p = 0;
                                    if (this.radioButton3.Checked) {
                                        p = (double.Parse(avg_value.Rows[l]["average"].ToString()) - double.Parse(this.textBox3.Text)) * 100 / m;
                                    }
                                    else {
                                        p = (double.Parse(avg_value.Rows[l]["average"].ToString()) - double.Parse(this.textBox4.Text)) * 100 / m;
                                    }
                                    if (p < 99.9999) {
                                        norm_points[norm_points.Count - 1].Add(double.Parse(avg_value.Rows[l]["x_value"].ToString()), p);
                                        double q = double.Parse(avg_value.Rows[l - 1]["standard_deviation"].ToString()) * 100 / m;
                                        if (q > 0) {
                                            if (double.Parse(avg_value.Rows[l - 1]["x_value"].ToString()) >= Math.Pow(error_bar_step, error_bar1[error_bar1.Count - 1].Count)) {
                                                // This list starts at row i, so row l-1's point sits
                                                // at index l-1-i; when l = i+1 that index is 0, the
                                                // seed.
                                                error_bar1[error_bar1.Count - 1].Add(double.Parse(avg_value.Rows[l - 1]["x_value"].ToString()), norm_points[norm_points.Count - 1][l - 1 - i].Y + q, norm_points[norm_points.Count - 1][l - 1 - i].Y - q);
                                            }
                                        }
                                        q = double.Parse(avg_value.Rows[l - 1]["standard_error"].ToString()) * 100 / m;
                                        if (q > 0) {
                                            if (double.Parse(avg_value.Rows[l - 1]["x_value"].ToString()) >= Math.Pow(error_bar_step, error_bar2[error_bar2.Count - 1].Count)) {
                                                error_bar2[error_bar2.Count - 1].Add(double.Parse(avg_value.Rows[l - 1]["x_value"].ToString()), norm_points[norm_points.Count - 1][l - 1 - i].Y + q, norm_points[norm_points.Count - 1][l - 1 - i].Y - q);
                                            }
                                        }
                                        q = double.Parse(avg_value.Rows[l - 1]["95%_confidence_interval"].ToString()) * 100 / m;
                                        if (q > 0) {
                                            if (double.Parse(avg_value.Rows[l - 1]["x_value"].ToString()) >= Math.Pow(error_bar_step, error_bar3[error_bar3.Count - 1].Count)) {
                                                error_bar3[error_bar3.Count - 1].Add(double.Parse(avg_value.Rows[l - 1]["x_value"].ToString()), norm_points[norm_points.Count - 1][l - 1 - i].Y + q, norm_points[norm_points.Count - 1][l - 1 - i].Y - q);
                                            }
                                        }
                                    }
                                    else {
                                        norm_points[norm_points.Count - 1].Add(double.Parse(avg_value.Rows[l]["x_value"].ToString()), 100);
                                        double q = double.Parse(avg_value.Rows[l - 1]["standard_deviation"].ToString()) * 100 / m;
                                        if (q > 0) {
                                            if (double.Parse(avg_value.Rows[l - 1]["x_value"].ToString()) >= Math.Pow(error_bar_step, error_bar1[error_bar1.Count - 1].Count)) {
                                                error_bar1[error_bar1.Count - 1].Add(double.Parse(avg_value.Rows[l - 1]["x_value"].ToString()), 100 + q, 100 - q);
                                            }
                                        }
                                        q = double.Parse(avg_value.Rows[l - 1]["standard_error"].ToString()) * 100 / m;
                                        if (q > 0) {
                                            if (double.Parse(avg_value.Rows[l - 1]["x_value"].ToString()) >= Math.Pow(error_bar_step, error_bar2[error_bar2.Count - 1].Count)) {
                                                error_bar2[error_bar2.Count - 1].Add(double.Parse(avg_value.Rows[l - 1]["x_value"].ToString()), 100 + q, 100 - q);
                                            }
                                        }
                                        q = double.Parse(avg_value.Rows[l - 1]["95%_confidence_interval"].ToString()) * 100 / m;
                                        if (q > 0) {
                                            if (double.Parse(avg_value.Rows[l - 1]["x_value"].ToString()) >= Math.Pow(error_bar_step, error_bar3[error_bar3.Count - 1].Count)) {
                                                error_bar3[error_bar3.Count - 1].Add(double.Parse(avg_value.Rows[l - 1]["x_value"].ToString()), 100 + q, 100 - q);
                                            }
                                        }
//*************************************				若达到最佳浓度则提前跳出纵循环，进入到画图步骤 ************************************
                                        break;
                                    }
                                }
                                // In the two-method case the graph is drawn inside this branch;
                                // the old curves are removed first.
                                graphPane.CurveList.Clear();
                                double max = 0;
                                // The step version is built before the seed insert below, so it
                                // holds only the seed added earlier.
                                BuildStepCurves();
                                // Curve k takes its legend text and colour from series[k] and
                                // series_colors[k].
                                for (k = 0; k < norm_points.Count; k++) {
                                    // After this insert, each list starts with two (0.01, 0)
                                    // points.
                                    norm_points[k].Insert(0, new PointPair(0.01, 0));
                                    LineItem curve;
                                    // When checkBox2 is checked, the step version built by
                                    // BuildStepCurves is plotted instead of the plain points.
                                    if (checkBox2.Checked) {
                                        curve = graphPane.AddCurve(series[k], norm_points2[k], Color.FromName(series_colors[k]), SymbolType.XCross);
                                    }
                                    else {
                                        curve = graphPane.AddCurve(series[k], norm_points[k], Color.FromName(series_colors[k]), SymbolType.XCross);
                                    }
                                    ErrorBarItem error;
                                    // radioButton6, 7 and 8 choose standard-deviation,
                                    // standard-error or confidence-interval bars; if none of them
                                    // is checked, the curve gets no error bars.
                                    if (radioButton6.Checked) {
                                        error = graphPane.AddErrorBar("", error_bar1[k], Color.FromName(series_colors[k]));
                                    }
                                    else if (this.radioButton7.Checked) {
                                        error = graphPane.AddErrorBar("", error_bar2[k], Color.FromName(series_colors[k]));
                                    }
                                    else if (this.radioButton8.Checked) {
                                        error = graphPane.AddErrorBar("", error_bar3[k], Color.FromName(series_colors[k]));
                                    }
                                    // max tracks the largest final X among the curves, so the
                                    // reference line spans the longer one.
                                    if (max < norm_points[k][norm_points[k].Count - 1].X) {
                                        max = norm_points[k][norm_points[k].Count - 1].X;
                                    }
                                }
                                // A black horizontal line at Y = 100 marks the top reference, from
                                // the seed's X out to max.
                                PointPairList list = new PointPairList();
                                list.Add(0.01, 100);
                                list.Add(max, 100);
                                LineItem line = graphPane.AddCurve("", list, Color.FromName("Black"), SymbolType.XCross);
                                // AxisChange recomputes the axis ranges for the new curves, and
                                // Invalidate makes the control repaint.
                                zedGraphControl1.AxisChange();
                                zedGraphControl1.Invalidate();
                            }
                        }
                        // norm_points can only be empty here when no second method was found,
                        // because the two-method branch always adds lists.
                        if (norm_points.Count == 0) {               //数据表中只存在一种方法时执行这里的程序（使用方法与上面基本相同）
                            norm_points.Add(new PointPairList());
                            norm_points[norm_points.Count - 1].Add(0.01, 0);
                            error_bar1.Add(new PointPairList());
                            error_bar2.Add(new PointPairList());
                            error_bar3.Add(new PointPairList());
                            double m = 0;
                            if (this.radioButton1.Checked) {
                                if (this.radioButton3.Checked) {
                                    m = double.Parse(this.textBox1.Text) - double.Parse(this.textBox3.Text);
                                }
                                else {
                                    m = double.Parse(this.textBox1.Text) - double.Parse(this.textBox4.Text);
                                }
                            }
                            else {
                                if (this.radioButton3.Checked) {
                                    m = double.Parse(this.textBox2.Text) - double.Parse(this.textBox3.Text);
                                }
                                else {
                                    m = double.Parse(this.textBox2.Text) - double.Parse(this.textBox4.Text);
                                }
                            }
                            // With a single method, every row from 1 onward forms the curve; row 0
                            // only supplies the statistics for the first error bar.
                            for (l = 1; l < avg_value.Rows.Count; l++) {
                                double p = 0;
                                if (this.radioButton3.Checked) {
                                    p = (double.Parse(avg_value.Rows[l]["average"].ToString()) - double.Parse(this.textBox3.Text)) * 100 / m;
                                }
                                else {
                                    p = (double.Parse(avg_value.Rows[l]["average"].ToString()) - double.Parse(this.textBox4.Text)) * 100 / m;
                                }
                                if (p < 99.9999) {
                                    norm_points[norm_points.Count - 1].Add(double.Parse(avg_value.Rows[l]["x_value"].ToString()), p);
                                    double q = double.Parse(avg_value.Rows[l - 1]["standard_deviation"].ToString()) * 100 / m;
                                    if (q > 0) {
                                        if (double.Parse(avg_value.Rows[l - 1]["x_value"].ToString()) >= Math.Pow(error_bar_step, error_bar1[error_bar1.Count - 1].Count)) {
                                            // The list holds the seed plus one point per row from
                                            // row 1, so index l-1 is row l-1's point, or the seed
                                            // when l = 1.
                                            error_bar1[error_bar1.Count - 1].Add(double.Parse(avg_value.Rows[l - 1]["x_value"].ToString()), norm_points[norm_points.Count - 1][l - 1].Y + q, norm_points[norm_points.Count - 1][l - 1].Y - q);
                                        }
                                    }
                                    q = double.Parse(avg_value.Rows[l - 1]["standard_error"].ToString()) * 100 / m;
                                    if (q > 0) {
                                        if (double.Parse(avg_value.Rows[l - 1]["x_value"].ToString()) >= Math.Pow(error_bar_step, error_bar2[error_bar2.Count - 1].Count)) {
                                            error_bar2[error_bar2.Count - 1].Add(double.Parse(avg_value.Rows[l - 1]["x_value"].ToString()), norm_points[norm_points.Count - 1][l - 1].Y + q, norm_points[norm_points.Count - 1][l - 1].Y - q);
                                        }
                                    }
                                    q = double.Parse(avg_value.Rows[l - 1]["95%_confidence_interval"].ToString()) * 100 / m;
                                    if (q > 0) {
                                        if (double.Parse(avg_value.Rows[l - 1]["x_value"].ToString()) >= Math.Pow(error_bar_step, error_bar3[error_bar3.Count - 1].Count)) {
                                            error_bar3[error_bar3.Count - 1].Add(double.Parse(avg_value.Rows[l - 1]["x_value"].ToString()), norm_points[norm_points.Count - 1][l - 1].Y + q, norm_points[norm_points.Count - 1][l - 1].Y - q);
                                        }
                                    }
                                }
                                else {
                                    // In this clipped case the bars sit at row l's X, the same X
                                    // as the final point, while their size comes from row l-1.
                                    norm_points[norm_points.Count - 1].Add(double.Parse(avg_value.Rows[l]["x_value"].ToString()), 100);
                                    double q = double.Parse(avg_value.Rows[l - 1]["standard_deviation"].ToString()) * 100 / m;
                                    if (q > 0) {
                                        if (double.Parse(avg_value.Rows[l - 1]["x_value"].ToString()) >= Math.Pow(error_bar_step, error_bar1[error_bar1.Count - 1].Count)) {
                                            error_bar1[error_bar1.Count - 1].Add(double.Parse(avg_value.Rows[l]["x_value"].ToString()), 100 + q, 100 - q);
                                        }
                                    }
                                    q = double.Parse(avg_value.Rows[l - 1]["standard_error"].ToString()) * 100 / m;
                                    if (q > 0) {
                                        if (double.Parse(avg_value.Rows[l - 1]["x_value"].ToString()) >= Math.Pow(error_bar_step, error_bar2[error_bar2.Count - 1].Count)) {
                                            error_bar2[error_bar2.Count - 1].Add(double.Parse(avg_value.Rows[l]["x_value"].ToString()), 100 + q, 100 - q);
                                        }
                                    }
                                    q = double.Parse(avg_value.Rows[l - 1]["95%_confidence_interval"].ToString()) * 100 / m;
                                    if (q > 0) {
                                        if (double.Parse(avg_value.Rows[l - 1]["x_value"].ToString()) >= Math.Pow(error_bar_step, error_bar3[error_bar3.Count - 1].Count)) {
                                            error_bar3[error_bar3.Count - 1].Add(double.Parse(avg_value.Rows[l]["x_value"].ToString()), 100 + q, 100 - q);
                                        }
                                    }
                                    break;
                                }
                            }
                            // Here the seed is inserted before BuildStepCurves runs, so the step
                            // version holds both (0.01, 0) points.
                            norm_points[0].Insert(0, new PointPair(0.01, 0));
                            graphPane.CurveList.Clear();
                            BuildStepCurves();
                            if (this.checkBox2.Checked) {
                                // The legend text is the method of row 1, which is the only method
                                // in the table.
                                LineItem curve = graphPane.AddCurve(avg_value.Rows[1]["method"].ToString(), norm_points2[0], Color.FromName("Red"), SymbolType.XCross);
                            }
                            else {
                                LineItem curve = graphPane.AddCurve(avg_value.Rows[1]["method"].ToString(), norm_points[0], Color.FromName("Red"), SymbolType.XCross);
                            }
                            ErrorBarItem error;
                            if (this.radioButton6.Checked) {
                                error = graphPane.AddErrorBar("", error_bar1[0], Color.FromName("Red"));
                            }
                            else if (this.radioButton7.Checked) {
                                error = graphPane.AddErrorBar("", error_bar2[0], Color.FromName("Red"));
                            }
                            else if (this.radioButton8.Checked) {
                                error = graphPane.AddErrorBar("", error_bar3[0], Color.FromName("Red"));
                            }
                            PointPairList list = new PointPairList();
                            list.Add(0.01, 100);
                            // The reference line ends at the X of the curve's last point.
                            list.Add(norm_points[0][norm_points[0].Count - 1].X, 100);
                            LineItem line = graphPane.AddCurve("", list, Color.FromName("Black"), SymbolType.XCross);
                            zedGraphControl1.AxisChange();
                            zedGraphControl1.Invalidate();
                        }
                        // The mouse cursor is set back to the arrow once drawing is done.
                        Cursor.Current = Cursors.Arrow;
                    }
                    else {
                        // Shown when avg_value has two rows or fewer.
                        System.Windows.Forms.MessageBox.Show("No records were founded!", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Cursor.Current = Cursors.Arrow;
                    }
                }
                else {
                    System.Windows.Forms.MessageBox.Show("One of the best value and initial value options must be selected and corresponding input fields must be filled with numeric values!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            else {
                System.Windows.Forms.MessageBox.Show("Before this function two methods must be compared at first!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Rebuilds norm_points2 as the step version of every curve in norm_points: it inserts
        /// (next X, current Y) between each pair of points, so the curve runs flat and then
        /// rises. For example, (1, 10) and (2, 30) become (1, 10), (2, 10), (2, 30).
        /// </summary>
        private void BuildStepCurves() {
            // Clearing first keeps norm_points2[n] matched to norm_points[n] by index.
            norm_points2.Clear();
            for (int n = 0; n < norm_points.Count; n++) {
                norm_points2.Add(new PointPairList());
                for (int o = 0; o < norm_points[n].Count; o++) {
                    norm_points2[norm_points2.Count - 1].Add(norm_points[n][o]);
                    // The last point gets no extra step point, and an empty source list gives an
                    // empty step list.
                    if (o != norm_points[n].Count - 1) {
                        norm_points2[norm_points2.Count - 1].Add(norm_points[n][o + 1].X, norm_points[n][o].Y);
                    }
                }
            }
        }

        /// <summary>
        /// 画误差条类型一中方差曲线方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioButton6_CheckedChanged(object sender, EventArgs e) {
            // CheckedChanged fires for the radio button that becomes unchecked as well as for the
            // one that becomes checked, so moving between radioButton6, 7 and 8 redraws twice.
            // When listBox2 has items, the redraw goes through button2's click handler rather than
            // Redraw.
            if (this.listBox2.Items.Count > 0) {
                this.button2.PerformClick();
            }
            else if (this.compare) {
                this.Redraw();
            }
        }

        /// <summary>
        /// 画误差条类型二中方差曲线方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioButton7_CheckedChanged(object sender, EventArgs e) {
            // Same routing as radioButton6's handler; this button selects the standard-error bars.
            if (this.listBox2.Items.Count > 0) {
                this.button2.PerformClick();
            }
            else if (this.compare) {
                this.Redraw();
            }
        }

        /// <summary>
        /// 画误差条类型三中方差曲线方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioButton8_CheckedChanged(object sender, EventArgs e) {
            // Same routing again; this button selects the 95% confidence interval bars.
            if (this.listBox2.Items.Count > 0) {
                this.button2.PerformClick();
            }
            else if (this.compare) {
                this.Redraw();
            }
        }

        /// <summary>
        /// “执行”按钮单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button4_Click_1(object sender, EventArgs e) {
            // Redraw does its own checks and shows a warning when compare is not set or the
            // references are not numbers.
            Redraw();
        }

        /// <summary>
        /// 对是否画阶梯曲线进行判断
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBox2_CheckedChanged(object sender, EventArgs e) {
            // Toggling step mode redraws the same way, so norm_points2 is rebuilt from the current
            // data.
            if (this.listBox2.Items.Count > 0) {
                this.button2.PerformClick();
            }
            else if (this.compare) {
                this.Redraw();
            }
        }

        /// <summary>
        /// 对是否保存图片的判断
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBox3_CheckedChanged(object sender, EventArgs e) {
            // Checking the box opens the save dialog, whose result is not examined here;
            // unchecking it empties FileName.
            if (this.checkBox3.Checked) {
                saveFileDialog1.ShowDialog();
            }
            else {
                saveFileDialog1.FileName = "";
            }
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing) {
            // components is disposed only when disposing is true, that is, on an explicit Dispose
            // call; base.Dispose then releases the form itself.
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
