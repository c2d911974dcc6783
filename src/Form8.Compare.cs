/*
 * Compares two optimization methods on one stored profile and charts how quickly each one's
 * averaged runs approach a reference value. A first transaction reads the overall maximum and
 * minimum of the profile's data and lists the methods that reached that maximum. A second
 * transaction reads every data row of the two chosen methods, ordered by method, and splits each
 * method's rows into runs by optimization id. Each method's runs are resampled onto a common time
 * grid and averaged per time step with deviation, standard error and confidence interval. The
 * averages are then drawn as percentages with optional error bars. AddProfileParameters must bind
 * the shared filters on every command before it runs, and the results pass between steps through
 * form fields: points, norm_value, avg_value, the maxima and the series lists.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ZedGraph;

namespace OptRezAnalyse
{
	public partial class Form8 : Form
	{
		/// <summary>
		/// Binds the six profile filters shared by every query in the comparison; the caller must
		/// create the command first, and each new command needs them bound again.
		/// </summary>
		private void AddProfileParameters(SqlCeCommand command)
		{
			// The filters are bound as the combo boxes' current text, so every value is passed as
			// a string. comboBox11 and comboBox18, which hold the two method names, are not bound
			// here. The detail query binds them on its own, while the empty-field check in
			// button3_Click covers all eight boxes.
			command.Parameters.AddWithValue("@met_number", this.comboBox15.Text);
			command.Parameters.AddWithValue("@reac_number", this.comboBox14.Text);
			command.Parameters.AddWithValue("@param_number", this.comboBox13.Text);
			command.Parameters.AddWithValue("@var_param_number", this.comboBox12.Text);
			command.Parameters.AddWithValue("@x_title", this.comboBox10.Text);
			command.Parameters.AddWithValue("@y_title", this.comboBox9.Text);
		}

		/// <summary>
		/// Runs the whole comparison for one click: reset, validate, confirm, read the summary
		/// values, read and group the detail rows, compute the statistics per method, then chart.
		/// The fields that hold results are reset at the start, so a previous click's maxima,
		/// curves and list entries are not mixed into this one.
		/// </summary>
		private void button3_Click(object sender, EventArgs e)
		{
			// start is read again at the end to put the elapsed seconds in the window title.
			// compare and calculate are set before any check, so they change even when validation
			// fails or the user answers No.
			this.start = DateTime.Now;
			this.compare = true;
			this.calculate = false;
			// radioButton1 makes textBox1 the top of the percentage range used by the chart. It is
			// set again after textBox1 has been filled with the larger method maximum.
			this.radioButton1.Checked = this.radioButton4.Checked = true;
			Cursor.Current = Cursors.WaitCursor;
			// Curves, legend names and colours are cleared together because the chart code pairs
			// series[i] and series_colors[i] with norm_points[i] by index.
			this.graphPane.CurveList.Clear();
			this.series.Clear();
			this.series_colors.Clear();
			this.label23.Text = "Value";
			this.listBox3.Items.Clear();
			this.label25.Text = this.label29.Text = "Method";
			this.label26.Text = this.label30.Text = "Value";
			// The maxima start at zero and only grow when a larger Y is seen. As a result, a
			// method whose values are all negative reports 0 as its maximum.
			this.global_max = this.local_max2 = this.local_max1 = 0.0;
			this.best_value_index = 0;
			// All eight selectors must be non-empty. The non-short-circuit & evaluates every test,
			// but they only read text, so the result is the same as with &&. comboBox11 and
			// comboBox18 are bound below as @method1 and @method2 against the method name.
			if (this.comboBox15.Text != "" & this.comboBox14.Text != "" & this.comboBox13.Text != "" & this.comboBox12.Text != "" & this.comboBox11.Text != "" & this.comboBox10.Text != "" & this.comboBox9.Text != "" & this.comboBox18.Text != "")
			{
				// In this method textBox5 only appears in the question; the grid spacing below is
				// read from the time_step field. Answering No leaves the chart, lists and labels
				// in the cleared state set above.
				DialogResult dialogResult = MessageBox.Show("Time step is set to " + this.textBox5.Text + ". Would you like to continue?", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if (dialogResult == DialogResult.Yes)
				{
					// The wait cursor set above is replaced as soon as the user has answered.
					Cursor.Current = Cursors.Arrow;
					try
					{
						// The maximum, the minimum and the names of the methods that reached the
						// maximum are read in one transaction, which is committed before the
						// detailed query opens a new one.
						this.con.Open();
						this.tran = this.con.BeginTransaction();
						// Profile joins Optimization by id_profile and Method by id_method, and
						// Data joins Optimization. Only profiles whose id_method has a matching
						// Method row are counted, even though this query reads no Method column.
						SqlCeCommand command = new SqlCeCommand("select max(d.y_value) from Profile p, Data d, Method m, Optimization o where p.id_profile=o.id_profile and p.id_method=m.id_method and d.id_optimization=o.id_optimization and p.met_number=@met_number and p.reac_number=@reac_number and p.param_number=@param_number and p.var_param_number=@var_param_number and p.x_title=@x_title and p.y_title=@y_title", this.con, this.tran);
						this.AddProfileParameters(command);
						// The reader lives in the dr field and is closed before each following
						// command is created on the same connection and transaction.
						this.dr = command.ExecuteReader();
						this.dr.Read();
						// The text is empty when no data matches the filters, since max() then
						// returns NULL. In that case nothing else is queried.
						if (this.dr[0].ToString() != "")
						{
							// global_max is parsed from the reader's text form. The same double is
							// later bound as @y_value, so the method list only includes rows whose
							// stored y_value equals it.
							this.global_max = double.Parse(this.dr[0].ToString());
							this.label23.Text = this.dr[0].ToString();
							this.dr.Close();
							// The minimum over the same filtered rows becomes textBox4. It seeds
							// the first grid row of every run, and it is the base of the
							// percentage scale when radioButton3 is not checked.
							command = new SqlCeCommand("select min(d.y_value) from Profile p, Data d, Method m, Optimization o where p.id_profile=o.id_profile and p.id_method=m.id_method and d.id_optimization=o.id_optimization and p.met_number=@met_number and p.reac_number=@reac_number and p.param_number=@param_number and p.var_param_number=@var_param_number and p.x_title=@x_title and p.y_title=@y_title", this.con, this.tran);
							this.AddProfileParameters(command);
							this.dr = command.ExecuteReader();
							this.dr.Read();
							this.initial_value = double.Parse(this.dr[0].ToString());
							this.textBox4.Text = this.dr[0].ToString();
							this.dr.Close();
							// Lists each method with at least one data point equal to the overall
							// maximum. distinct keeps a method once, however many of its runs
							// reach that value.
							command = new SqlCeCommand("select distinct m.name from Profile p, Data d, Method m, Optimization o where p.id_profile=o.id_profile and p.id_method=m.id_method and d.id_optimization=o.id_optimization and p.met_number=@met_number and p.reac_number=@reac_number and p.param_number=@param_number and p.var_param_number=@var_param_number and p.x_title=@x_title and p.y_title=@y_title and d.y_value=@y_value", this.con, this.tran);
							this.AddProfileParameters(command);
							command.Parameters.AddWithValue("@y_value", this.global_max);
							this.dr = command.ExecuteReader();
							while (this.dr.Read())
							{
								this.listBox3.Items.Add(this.dr[0]);
							}
							this.dr.Close();
							// The summary transaction is committed and the connection closed
							// before the inner try opens a new one. Errors in the detail phase are
							// therefore caught by the inner catch, while errors up to here reach
							// the outer one.
							this.tran.Commit();
							this.con.Close();
							try
							{
								this.con.Open();
								this.tran = this.con.BeginTransaction();
								// The ordering by method name and then data id groups the rows by
								// method. That grouping is what the run and method boundary checks
								// below depend on.
								command = new SqlCeCommand("select o.id_optimization, d.x_value, d.y_value, m.name from Profile p, Data d, Method m, Optimization o where p.id_profile=o.id_profile and p.id_method=m.id_method and d.id_optimization=o.id_optimization and p.met_number=@met_number and p.reac_number=@reac_number and p.param_number=@param_number and p.var_param_number=@var_param_number and (m.name=@method1 or m.name=@method2) and p.x_title=@x_title and p.y_title=@y_title order by m.name, d.id_data", this.con, this.tran);
								this.AddProfileParameters(command);
								// Only rows of the two chosen methods are read. If both boxes name
								// the same method, avg_value holds a single method and the
								// single-method chart branch draws it.
								command.Parameters.AddWithValue("@method1", this.comboBox11.Text);
								command.Parameters.AddWithValue("@method2", this.comboBox18.Text);
								this.dr = command.ExecuteReader();
								// avg_value is rebuilt on each click and collects the statistics
								// rows of both methods in reading order, the first method's rows
								// first. The charting code splits it again at the first row whose
								// method column changes.
								this.avg_value = new DataTable();
								this.avg_value.Columns.Add("x_value", typeof(double));
								this.avg_value.Columns.Add("average", typeof(double));
								this.avg_value.Columns.Add("method", typeof(string));
								this.avg_value.Columns.Add("standard_deviation", typeof(double));
								this.avg_value.Columns.Add("standard_error", typeof(double));
								this.avg_value.Columns.Add("95%_confidence_interval", typeof(double));
								// points holds one PointPairList per run of the method block being
								// processed. norm_points and the three error-bar lists hold one
								// list per charted method, so all of them are emptied before
								// reuse.
								this.points.Clear();
								this.norm_points.Clear();
								this.error_bar1.Clear();
								this.error_bar2.Clear();
								this.error_bar3.Clear();
								this.norm_value = new DataTable();
								this.listBox1.Items.Clear();
								this.listBox2.Items.Clear();
								this.series_colors.Clear();
								// listIndex is the run being filled in points, and newList marks
								// that the next row starts a method block. i and j are counters
								// shared by every loop below, so each loop sets them before use.
								int listIndex = 0;
								bool newList = true;
								int rowParity = 0;
								int i = 0;
								int j = 0;
								int[] optimizationIds = new int[2];
								string[] methodNames = new string[2];
								while (this.dr.Read())
								{
									// rowParity alternates on every row read, so optimizationIds
									// and methodNames always hold the current row and the one
									// before it. The branches below compare the two to find where
									// a run or a method ends.
									if (rowParity == 0)
									{
										optimizationIds[0] = int.Parse(this.dr["id_optimization"].ToString());
										methodNames[0] = this.dr["name"].ToString();
										rowParity = 1;
									}
									else
									{
										optimizationIds[1] = int.Parse(this.dr["id_optimization"].ToString());
										methodNames[1] = this.dr["name"].ToString();
										rowParity = 0;
									}
									// This is the first row of a method block, so a new run is
									// opened. For the second block, the row parked when the method
									// changed is added first, followed by the current row, both in
									// the same run.
									if (newList)
									{
										newList = false;
										this.points.Add(new PointPairList());
										// X == -1.0 marks "nothing parked". A row that the last
										// method parks is replayed after the loop.
										if (this.X != -1.0)
										{
											this.points[listIndex].Add(this.X, this.Y);
											this.X = this.Y = -1.0;
										}
										this.points[listIndex].Add(double.Parse(this.dr["x_value"].ToString()), double.Parse(this.dr["y_value"].ToString()));
									}
									else if (optimizationIds[1] == optimizationIds[0])
									{
										this.points[listIndex].Add(double.Parse(this.dr["x_value"].ToString()), double.Parse(this.dr["y_value"].ToString()));
									}
									else if (methodNames[1] == methodNames[0])
									{
										listIndex++;
										this.points.Add(new PointPairList());
										this.points[listIndex].Add(double.Parse(this.dr["x_value"].ToString()), double.Parse(this.dr["y_value"].ToString()));
									}
									else
									{
										this.X = double.Parse(this.dr["x_value"].ToString());
										this.Y = double.Parse(this.dr["y_value"].ToString());
										// norm_value gets one x_value column and one column per
										// run, named list0, list1 and so on. Run i writes its
										// values into column i + 1.
										this.norm_value = new DataTable();
										this.norm_value.Columns.Add("x_value", typeof(double));
										i = 0;
										while (i < this.points.Count)
										{
											this.norm_value.Columns.Add("list" + i, typeof(double));
											i++;
										}
										DataRow dataRow = this.norm_value.NewRow();
										// Every run is seeded at x = 0.01 with the minimum over
										// all stored data (textBox4), so all runs start on the
										// same footing. The next row is one time_step later; for
										// example, with a step of 5 it sits at 5.01.
										dataRow[0] = 0.01;
										i = 1;
										while (i < this.norm_value.Columns.Count)
										{
											dataRow[i] = double.Parse(this.textBox4.Text);
											i++;
										}
										this.norm_value.Rows.Add(dataRow);
										dataRow = this.norm_value.NewRow();
										// The second grid row's x is the seed's x plus time_step.
										// Further rows are added by the resampling loop as the
										// runs need them.
										dataRow[0] = double.Parse(this.norm_value.Rows[this.norm_value.Rows.Count - 1][0].ToString()) + this.time_step;
										this.norm_value.Rows.Add(dataRow);
										i = 0;
										while (i < this.points.Count)
										{
											// This is the resampling loop. For each grid row, the
											// run's last recorded Y before the first point whose X
											// reaches the row's x is copied into that row, so
											// every run gets a step-held value on the common grid.
											int pointStart = 0;
											// Worked example with time_step 5, more runs still to
											// come, and a run of points (1, 10), (4, 12), (7, 15),
											// (12, 20). Row 5.01 gets 12, because 7 is the first X
											// reaching 5.01. Row 10.01 is then added and gets 15,
											// because 12 reaches it. Row 15.01 is added, but no
											// point reaches it, and since no run has a value there
											// it is removed. Y = 20 at x = 12 is not copied.
											while (pointStart < this.points[i].Count)
											{
												// emptyRow is the first grid row that has no value
												// yet in this run's column. Row 0 is filled by the
												// seed, so the search lands on a later row whenever
												// one is still empty.
												int emptyRow = 0;
												j = 0;
												while (j < this.norm_value.Rows.Count)
												{
													if (this.norm_value.Rows[j][i + 1].ToString() == "")
													{
														emptyRow = j;
														break;
													}
													j++;
												}
												j = pointStart;
												while (j < this.points[i].Count)
												{
													// The first point whose X reaches the row's x
													// decides the value. At j = 0 there is no earlier
													// point, so that point's own Y is used.
													if (this.points[i][j].X >= double.Parse(this.norm_value.Rows[emptyRow][0].ToString()))
													{
														if (j != 0)
														{
															this.norm_value.Rows[emptyRow][i + 1] = this.points[i][j - 1].Y;
														}
														else
														{
															this.norm_value.Rows[emptyRow][i + 1] = this.points[i][j].Y;
														}
														// Backing up one point lets the same raw point also
														// serve the next grid row when a single sample spans
														// several time steps.
														pointStart = j - 1;
														// A new grid row is added only when the last row is
														// filled and this is not the last run. Runs after
														// the first therefore fill existing rows and do not
														// stretch the grid.
														if (this.norm_value.Rows[this.norm_value.Rows.Count - 1][i + 1].ToString() != "")
														{
															if (i != this.points.Count - 1)
															{
																dataRow = this.norm_value.NewRow();
																dataRow[0] = double.Parse(this.norm_value.Rows[this.norm_value.Rows.Count - 1][0].ToString()) + this.time_step;
																this.norm_value.Rows.Add(dataRow);
															}
															else
															{
																pointStart = this.points[i].Count;
															}
														}
														break;
													}
													// When the run is used up before reaching this row's
													// x, the row is dropped if no run has a value in it,
													// so a trailing empty time step is not averaged.
													if (j == this.points[i].Count - 1)
													{
														bool rowEmpty = true;
														int k = 0;
														while (k < this.points.Count)
														{
															if (this.norm_value.Rows[emptyRow][k + 1].ToString() != "")
															{
																rowEmpty = false;
																break;
															}
															k++;
														}
														if (rowEmpty)
														{
															this.norm_value.Rows.RemoveAt(this.norm_value.Rows.Count - 1);
														}
														pointStart = j;
														break;
													}
													j++;
												}
												pointStart++;
											}
											i++;
										}
										// Grid rows are averaged in order over the runs that have
										// a value in them. Empty cells are skipped, so the count
										// falls as shorter runs run out.
										i = 0;
										while (i < this.norm_value.Rows.Count)
										{
											double sum = 0.0;
											int count = 0;
											double average = 0.0;
											double squares = 0.0;
											j = 1;
											while (j < this.norm_value.Columns.Count)
											{
												if (this.norm_value.Rows[i][j].ToString() != "")
												{
													sum += double.Parse(this.norm_value.Rows[i][j].ToString());
													count++;
												}
												j++;
											}
											// A single value at a time step means only one run
											// still reaches it, so averaging stops.
											// best_value_index becomes the previous row, which is
											// the last one averaged over two or more runs.
											if (count == 1)
											{
												this.best_value_index = i - 1;
												break;
											}
											dataRow = this.avg_value.NewRow();
											average = sum / count;
											j = 1;
											while (j < this.norm_value.Columns.Count)
											{
												if (this.norm_value.Rows[i][j].ToString() != "")
												{
													squares += Math.Pow(double.Parse(this.norm_value.Rows[i][j].ToString()) - average, 2.0);
												}
												j++;
											}
											// x_value is copied from the grid row, so each
											// statistics row keeps its time step. The method
											// column is filled from the name pair below.
											dataRow["x_value"] = double.Parse(this.norm_value.Rows[i][0].ToString());
											dataRow["average"] = average;
											// Sample standard deviation with n - 1 in the
											// denominator; the standard error divides it by √n.
											// For example, the values 2 and 4 give an average of
											// 3, a deviation of √2 ≈ 1.414, and an error of 1.0.
											double deviation = Math.Sqrt(squares / (count - 1));
											dataRow["standard_deviation"] = deviation;
											double error = deviation / Math.Sqrt(count);
											dataRow["standard_error"] = error;
											// TMP.table is indexed by count - 2, so a row averaged
											// over two runs reads entry 0. A row reaches here only
											// when count is at least 2, because count == 1 ends
											// the loop, and a row with no values at all would
											// divide by zero.
											dataRow["95%_confidence_interval"] = error * TMP.table[count - 2];
											// rowParity at this point belongs to the row that was
											// just parked, so the row after an odd row count is
											// labelled with methodNames[1].
											if (rowParity == 0)
											{
												dataRow["method"] = methodNames[0];
											}
											else
											{
												dataRow["method"] = methodNames[1];
											}
											this.avg_value.Rows.Add(dataRow);
											i++;
										}
										// The previous row names the method just finished, whose
										// runs may have left no averaged row. Its block-wide
										// maximum is limited to the first best_value_index points
										// of each run, or all points when that index is 0, -1 (no
										// row averaged) or out of range for that run.
										if (this.comboBox11.Text == methodNames[rowParity])
										{
											this.label25.Text = this.comboBox11.Text;
											i = 0;
											while (i < this.points.Count)
											{
												// Example: with best_value_index 3, only points 0, 1
												// and 2 of a run that has more than three points are
												// scanned, and a run of three or fewer points is
												// scanned whole.
												if (this.best_value_index < this.points[i].Count && this.best_value_index > 0)
												{
													j = 0;
													while (j < this.best_value_index)
													{
														if (this.local_max1 < this.points[i][j].Y)
														{
															this.local_max1 = this.points[i][j].Y;
														}
														j++;
													}
												}
												else
												{
													j = 0;
													while (j < this.points[i].Count)
													{
														if (this.local_max1 < this.points[i][j].Y)
														{
															this.local_max1 = this.points[i][j].Y;
														}
														j++;
													}
												}
												i++;
											}
											this.label26.Text = this.local_max1.ToString();
										}
										else
										{
											// A finished method whose name does not match
											// comboBox11 is counted as the second method, so its
											// maximum goes into local_max2 and label30.
											this.label29.Text = this.comboBox18.Text;
											i = 0;
											while (i < this.points.Count)
											{
												if (this.best_value_index < this.points[i].Count && this.best_value_index > 0)
												{
													j = 0;
													while (j < this.best_value_index)
													{
														if (this.local_max2 < this.points[i][j].Y)
														{
															this.local_max2 = this.points[i][j].Y;
														}
														j++;
													}
												}
												else
												{
													j = 0;
													while (j < this.points[i].Count)
													{
														if (this.local_max2 < this.points[i][j].Y)
														{
															this.local_max2 = this.points[i][j].Y;
														}
														j++;
													}
												}
												i++;
											}
											this.label30.Text = this.local_max2.ToString();
										}
										if (this.saveFileDialog1.FileName != "")
										{
											// The export file name gets the method name appended,
											// so the two methods produce separate files. Averaged
											// columns are skipped past the end of avg_value,
											// because that table can have fewer rows than
											// norm_value.
											StreamWriter writer = new StreamWriter(this.saveFileDialog1.FileName + "_" + methodNames[rowParity] + ".txt");
											i = 0;
											while (i < this.norm_value.Columns.Count)
											{
												writer.Write(this.norm_value.Columns[i].ColumnName + "\t");
												i++;
											}
											// j starts at 1 to leave out x_value, which is already
											// written from norm_value. j != 2 leaves out the
											// method name, which already appears in the file name.
											j = 1;
											while (j < this.avg_value.Columns.Count)
											{
												if (j != 2)
												{
													writer.Write(this.avg_value.Columns[j].ToString() + "\t");
												}
												j++;
											}
											writer.WriteLine();
											i = 0;
											while (i < this.norm_value.Rows.Count)
											{
												j = 0;
												while (j < this.norm_value.Columns.Count)
												{
													writer.Write(this.norm_value.Rows[i][j].ToString() + "\t");
													j++;
												}
												j = 1;
												while (j < this.avg_value.Columns.Count)
												{
													// The block closed inside the loop is the first
													// method, whose statistics rows start at index 0 of
													// avg_value. Grid row i therefore lines up with
													// statistics row i.
													if (j != 2 & i < this.avg_value.Rows.Count)
													{
														writer.Write(this.avg_value.Rows[i][j].ToString() + "\t");
													}
													j++;
												}
												writer.WriteLine();
												i++;
											}
											writer.Close();
										}
										// Clear resets the state for the second method's block.
										// norm_value.Clear only drops rows, which is what the test
										// on an empty norm_value after the loop relies on.
										this.points.Clear();
										newList = true;
										listIndex = 0;
										this.norm_value.Clear();
										this.best_value_index = 0;
									}
								}
								// A last method of a single row is still parked in X and Y.
								if (this.X != -1.0)
								{
									this.points.Add(new PointPairList());
									this.points[listIndex].Add(this.X, this.Y);
									this.X = this.Y = -1.0;
								}
								// The last method's block is never closed by a method change
								// inside the loop, so it is processed here the same way. If
								// norm_value still has rows, or no run was read, that step is
								// skipped.
								if (this.norm_value.Rows.Count == 0 && this.points.Count > 0)
								{
									// The last block goes through the same grid, resampling and
									// averaging as the loop. Its statistics rows are appended
									// after the first method's rows in avg_value.
									this.norm_value = new DataTable();
									this.norm_value.Columns.Add("x_value", typeof(double));
									i = 0;
									while (i < this.points.Count)
									{
										this.norm_value.Columns.Add("list" + i, typeof(double));
										i++;
									}
									DataRow dataRow = this.norm_value.NewRow();
									dataRow[0] = 0.01;
									i = 1;
									while (i < this.norm_value.Columns.Count)
									{
										dataRow[i] = double.Parse(this.textBox4.Text);
										i++;
									}
									this.norm_value.Rows.Add(dataRow);
									dataRow = this.norm_value.NewRow();
									dataRow[0] = double.Parse(this.norm_value.Rows[this.norm_value.Rows.Count - 1][0].ToString()) + this.time_step;
									this.norm_value.Rows.Add(dataRow);
									i = 0;
									while (i < this.points.Count)
									{
										int pointStart = 0;
										while (pointStart < this.points[i].Count)
										{
											int emptyRow = 0;
											j = 0;
											while (j < this.norm_value.Rows.Count)
											{
												if (this.norm_value.Rows[j][i + 1].ToString() == "")
												{
													emptyRow = j;
													break;
												}
												j++;
											}
											j = pointStart;
											while (j < this.points[i].Count)
											{
												if (this.points[i][j].X >= double.Parse(this.norm_value.Rows[emptyRow][0].ToString()))
												{
													if (j != 0)
													{
														this.norm_value.Rows[emptyRow][i + 1] = this.points[i][j - 1].Y;
													}
													else
													{
														this.norm_value.Rows[emptyRow][i + 1] = this.points[i][j].Y;
													}
													pointStart = j - 1;
													if (this.norm_value.Rows[this.norm_value.Rows.Count - 1][i + 1].ToString() != "")
													{
														if (i != this.points.Count - 1)
														{
															dataRow = this.norm_value.NewRow();
															dataRow[0] = double.Parse(this.norm_value.Rows[this.norm_value.Rows.Count - 1][0].ToString()) + this.time_step;
															this.norm_value.Rows.Add(dataRow);
														}
														else
														{
															pointStart = this.points[i].Count;
														}
													}
													break;
												}
												if (j == this.points[i].Count - 1)
												{
													bool rowEmpty = true;
													int k = 0;
													while (k < this.points.Count)
													{
														if (this.norm_value.Rows[emptyRow][k + 1].ToString() != "")
														{
															rowEmpty = false;
															break;
														}
														k++;
													}
													if (rowEmpty)
													{
														this.norm_value.Rows.RemoveAt(this.norm_value.Rows.Count - 1);
													}
													pointStart = j;
													break;
												}
												j++;
											}
											pointStart++;
										}
										i++;
									}
									// As in the loop, averaging stops at the first row reached by
									// only one run. best_value_index then limits the maximum scan
									// below.
									i = 0;
									while (i < this.norm_value.Rows.Count)
									{
										double sum = 0.0;
										int count = 0;
										double average = 0.0;
										double squares = 0.0;
										j = 1;
										while (j < this.norm_value.Columns.Count)
										{
											if (this.norm_value.Rows[i][j].ToString() != "")
											{
												sum += double.Parse(this.norm_value.Rows[i][j].ToString());
												count++;
											}
											j++;
										}
										if (count == 1)
										{
											this.best_value_index = i - 1;
											break;
										}
										dataRow = this.avg_value.NewRow();
										average = sum / count;
										j = 1;
										while (j < this.norm_value.Columns.Count)
										{
											if (this.norm_value.Rows[i][j].ToString() != "")
											{
												squares += Math.Pow(double.Parse(this.norm_value.Rows[i][j].ToString()) - average, 2.0);
											}
											j++;
										}
										dataRow["x_value"] = double.Parse(this.norm_value.Rows[i][0].ToString());
										dataRow["average"] = average;
										double deviation = Math.Sqrt(squares / (count - 1));
										dataRow["standard_deviation"] = deviation;
										double error = deviation / Math.Sqrt(count);
										dataRow["standard_error"] = error;
										dataRow["95%_confidence_interval"] = error * TMP.table[count - 2];
										if (rowParity == 0)
										{
											dataRow["method"] = methodNames[0];
										}
										else
										{
											dataRow["method"] = methodNames[1];
										}
										this.avg_value.Rows.Add(dataRow);
										i++;
									}
									// The last row names the last method.
									if (this.comboBox18.Text == methodNames[1 - rowParity])
									{
										this.label29.Text = this.comboBox18.Text;
										i = 0;
										while (i < this.points.Count)
										{
											if (this.best_value_index < this.points[i].Count && this.best_value_index > 0)
											{
												j = 0;
												while (j < this.best_value_index)
												{
													if (this.local_max2 < this.points[i][j].Y)
													{
														this.local_max2 = this.points[i][j].Y;
													}
													j++;
												}
											}
											else
											{
												j = 0;
												while (j < this.points[i].Count)
												{
													if (this.local_max2 < this.points[i][j].Y)
													{
														this.local_max2 = this.points[i][j].Y;
													}
													j++;
												}
											}
											i++;
										}
										this.label30.Text = this.local_max2.ToString();
									}
									else
									{
										// Otherwise the last block is credited to comboBox11's
										// method, for example when that method was the only one
										// with rows.
										this.label25.Text = this.comboBox11.Text;
										i = 0;
										while (i < this.points.Count)
										{
											if (this.best_value_index < this.points[i].Count && this.best_value_index > 0)
											{
												j = 0;
												while (j < this.best_value_index)
												{
													if (this.local_max1 < this.points[i][j].Y)
													{
														this.local_max1 = this.points[i][j].Y;
													}
													j++;
												}
											}
											else
											{
												j = 0;
												while (j < this.points[i].Count)
												{
													if (this.local_max1 < this.points[i][j].Y)
													{
														this.local_max1 = this.points[i][j].Y;
													}
													j++;
												}
											}
											i++;
										}
										this.label26.Text = this.local_max1.ToString();
									}
									if (this.saveFileDialog1.FileName != "")
									{
										// This file is named after the last row's method, so with
										// two methods the two exports go to separate files.
										StreamWriter writer = new StreamWriter(this.saveFileDialog1.FileName + "_" + methodNames[1 - rowParity] + ".txt");
										// avg_value holds both methods' rows one after the other,
										// so offset skips to the first row of the last method, or
										// past the end when it has none. That lets that method's
										// statistics line up with its own norm_value rows in the
										// file.
										int offset = this.avg_value.Rows.Count;
										string lastMethod = methodNames[1 - rowParity];
										i = 0;
										while (i < this.avg_value.Rows.Count)
										{
											if (lastMethod == this.avg_value.Rows[i][2].ToString())
											{
												offset = i;
												break;
											}
											i++;
										}
										i = 0;
										while (i < this.norm_value.Columns.Count)
										{
											writer.Write(this.norm_value.Columns[i].ColumnName + "\t");
											i++;
										}
										j = 1;
										while (j < this.avg_value.Columns.Count)
										{
											if (j != 2)
											{
												writer.Write(this.avg_value.Columns[j].ToString() + "\t");
											}
											j++;
										}
										writer.WriteLine();
										i = 0;
										while (i < this.norm_value.Rows.Count)
										{
											j = 0;
											while (j < this.norm_value.Columns.Count)
											{
												writer.Write(this.norm_value.Rows[i][j].ToString() + "\t");
												j++;
											}
											j = 1;
											while (j < this.avg_value.Columns.Count)
											{
												// Example: if the first method left four statistics
												// rows, offset is 4, and grid row 0 of the last
												// method writes avg_value row 4.
												if (j != 2 & i + offset < this.avg_value.Rows.Count)
												{
													writer.Write(this.avg_value.Rows[i + offset][j].ToString() + "\t");
												}
												j++;
											}
											writer.WriteLine();
											i++;
										}
										writer.Close();
									}
									this.points.Clear();
									newList = true;
									listIndex = 0;
									this.norm_value.Clear();
								}
								// The reader, the transaction and the connection stay open until
								// both blocks have been processed, because the loop computes while
								// it reads.
								this.dr.Close();
								this.tran.Commit();
								this.con.Close();
								// The larger of the two per-method maxima becomes the 100 %
								// reference in textBox1 whenever radioButton1 is selected, which
								// it was just set to be.
								if (this.local_max1 < this.local_max2)
								{
									this.textBox1.Text = this.local_max2.ToString();
								}
								else
								{
									this.textBox1.Text = this.local_max1.ToString();
								}
								this.radioButton1.Checked = true;
								// At least three averaged rows are needed; otherwise nothing is
								// charted and the message below is shown.
								if (this.avg_value.Rows.Count > 2)
								{
									// seriesStart is the avg_value row where the current method's
									// rows begin. secondStart is the first row of the other method
									// and stays -1 until one is found.
									int seriesStart = -1;
									int secondStart = -1;
									string method = "";
									bool startSeries = true;
									while (startSeries)
									{
										// The first pass builds the first method up to the row
										// where the method changes and records secondStart. The
										// next pass, through the else branch, builds the second
										// method from secondStart to the end and draws the chart.
										if (secondStart == -1)
										{
											i = 0;
											while (i < this.avg_value.Rows.Count)
											{
												// The first row fixes the first method, which is
												// drawn in red. Its name goes into series, paired by
												// index with series_colors.
												if (startSeries)
												{
													startSeries = false;
													method = this.avg_value.Rows[i]["method"].ToString();
													this.series.Add(method);
													this.series_colors.Add("Red");
													seriesStart = i;
												}
												// Building the first method's curve starts only
												// here, when a row of another method is met. With a
												// single method in avg_value this branch is not
												// reached, and the single-method block further down
												// draws the chart.
												if (this.avg_value.Rows[i]["method"].ToString() != method)
												{
													this.norm_points.Add(new PointPairList());
													// Each curve's list starts with the point (0.01, 0),
													// so the curve begins at the grid's first x at 0 %.
													this.norm_points[this.norm_points.Count - 1].Add(0.01, 0.0);
													this.error_bar1.Add(new PointPairList());
													this.error_bar2.Add(new PointPairList());
													this.error_bar3.Add(new PointPairList());
													secondStart = i;
													double range = 0.0;
													if (this.radioButton1.Checked)
													{
														if (this.radioButton3.Checked)
														{
															// range is the span from the chosen top (textBox1 or
															// textBox2) down to the chosen base (textBox3 or
															// textBox4). A value equal to the top maps to 100 %,
															// and a zero range gives infinite percentages.
															range = double.Parse(this.textBox1.Text) - double.Parse(this.textBox3.Text);
														}
														else
														{
															range = double.Parse(this.textBox1.Text) - double.Parse(this.textBox4.Text);
														}
													}
													else if (this.radioButton3.Checked)
													{
														range = double.Parse(this.textBox2.Text) - double.Parse(this.textBox3.Text);
													}
													else
													{
														range = double.Parse(this.textBox2.Text) - double.Parse(this.textBox4.Text);
													}
													// seriesStart + 1 skips each method's first averaged
													// row, the one at x = 0.01; the point (0.01, 0)
													// stands in for it.
													j = seriesStart + 1;
													while (j < secondStart)
													{
														// Example: a top of 50, a base of 10 and an average
														// of 30 give a range of 40, and (30 - 10) * 100 / 40
														// = 50 %.
														double percent = 0.0;
														if (this.radioButton3.Checked)
														{
															percent = (double.Parse(this.avg_value.Rows[j]["average"].ToString()) - double.Parse(this.textBox3.Text)) * 100.0 / range;
														}
														else
														{
															percent = (double.Parse(this.avg_value.Rows[j]["average"].ToString()) - double.Parse(this.textBox4.Text)) * 100.0 / range;
														}
														// A percentage at 100 or above, less a tolerance, is
														// clamped to 100 and ends the series, so a curve
														// stops at the first time step where it reaches the
														// best value.
														if (percent < 99.9999)
														{
															this.norm_points[this.norm_points.Count - 1].Add(double.Parse(this.avg_value.Rows[j]["x_value"].ToString()), percent);
															// The spread is scaled by the same range, so a bar
															// spans percent ± spread in percentage points. A
															// spread of zero, as from identical runs, adds no
															// bar, and so does a negative range, because it
															// makes the spread negative.
															double spread = double.Parse(this.avg_value.Rows[j]["standard_deviation"].ToString()) * 100.0 / range;
															if (spread > 0.0)
															{
																// A bar is added only when x reaches error_bar_step
																// raised to the number of bars so far. This spaces
																// the bars geometrically; with a step of 2, bars can
																// appear at x ≥ 1, 2, 4, 8, and so on.
																if (double.Parse(this.avg_value.Rows[j]["x_value"].ToString()) >= Math.Pow(this.error_bar_step, this.error_bar1[this.error_bar1.Count - 1].Count))
																{
																	// The pair's Y and Z are the bar's upper and lower
																	// ends as ZedGraph draws them, and x places the bar
																	// on the time axis.
																	this.error_bar1[this.error_bar1.Count - 1].Add(double.Parse(this.avg_value.Rows[j]["x_value"].ToString()), percent + spread, percent - spread);
																}
															}
															spread = double.Parse(this.avg_value.Rows[j]["standard_error"].ToString()) * 100.0 / range;
															if (spread > 0.0)
															{
																if (double.Parse(this.avg_value.Rows[j]["x_value"].ToString()) >= Math.Pow(this.error_bar_step, this.error_bar2[this.error_bar2.Count - 1].Count))
																{
																	this.error_bar2[this.error_bar2.Count - 1].Add(double.Parse(this.avg_value.Rows[j]["x_value"].ToString()), percent + spread, percent - spread);
																}
															}
															spread = double.Parse(this.avg_value.Rows[j]["95%_confidence_interval"].ToString()) * 100.0 / range;
															if (spread > 0.0)
															{
																if (double.Parse(this.avg_value.Rows[j]["x_value"].ToString()) >= Math.Pow(this.error_bar_step, this.error_bar3[this.error_bar3.Count - 1].Count))
																{
																	this.error_bar3[this.error_bar3.Count - 1].Add(double.Parse(this.avg_value.Rows[j]["x_value"].ToString()), percent + spread, percent - spread);
																}
															}
														}
														else
														{
															// Once the average reaches 100 %, the point is
															// stored as exactly 100 and the loop ends after its
															// bars are added, so later time steps of this method
															// are not drawn.
															this.norm_points[this.norm_points.Count - 1].Add(double.Parse(this.avg_value.Rows[j]["x_value"].ToString()), 100.0);
															double spread = double.Parse(this.avg_value.Rows[j]["standard_deviation"].ToString()) * 100.0 / range;
															if (spread > 0.0)
															{
																if (double.Parse(this.avg_value.Rows[j]["x_value"].ToString()) >= Math.Pow(this.error_bar_step, this.error_bar1[this.error_bar1.Count - 1].Count))
																{
																	this.error_bar1[this.error_bar1.Count - 1].Add(double.Parse(this.avg_value.Rows[j]["x_value"].ToString()), 100.0 + spread, 100.0 - spread);
																}
															}
															spread = double.Parse(this.avg_value.Rows[j]["standard_error"].ToString()) * 100.0 / range;
															if (spread > 0.0)
															{
																if (double.Parse(this.avg_value.Rows[j]["x_value"].ToString()) >= Math.Pow(this.error_bar_step, this.error_bar2[this.error_bar2.Count - 1].Count))
																{
																	this.error_bar2[this.error_bar2.Count - 1].Add(double.Parse(this.avg_value.Rows[j]["x_value"].ToString()), 100.0 + spread, 100.0 - spread);
																}
															}
															spread = double.Parse(this.avg_value.Rows[j]["95%_confidence_interval"].ToString()) * 100.0 / range;
															if (spread > 0.0)
															{
																if (double.Parse(this.avg_value.Rows[j]["x_value"].ToString()) >= Math.Pow(this.error_bar_step, this.error_bar3[this.error_bar3.Count - 1].Count))
																{
																	this.error_bar3[this.error_bar3.Count - 1].Add(double.Parse(this.avg_value.Rows[j]["x_value"].ToString()), 100.0 + spread, 100.0 - spread);
																}
															}
															break;
														}
														j++;
													}
													// startSeries goes back to true so the outer loop
													// runs again, and because secondStart is now set,
													// the else branch builds the second method.
													startSeries = true;
													break;
												}
												i++;
											}
										}
										else
										{
											// The second method, drawn in blue, starts at
											// secondStart and takes the next slots in series,
											// series_colors and the point lists.
											if (startSeries)
											{
												startSeries = false;
												method = this.avg_value.Rows[secondStart]["method"].ToString();
												this.series.Add(method);
												this.series_colors.Add("Blue");
												seriesStart = secondStart;
											}
											this.norm_points.Add(new PointPairList());
											this.norm_points[this.norm_points.Count - 1].Add(0.01, 0.0);
											this.error_bar1.Add(new PointPairList());
											this.error_bar2.Add(new PointPairList());
											this.error_bar3.Add(new PointPairList());
											double range = 0.0;
											if (this.radioButton1.Checked)
											{
												if (this.radioButton3.Checked)
												{
													range = double.Parse(this.textBox1.Text) - double.Parse(this.textBox3.Text);
												}
												else
												{
													range = double.Parse(this.textBox1.Text) - double.Parse(this.textBox4.Text);
												}
											}
											else if (this.radioButton3.Checked)
											{
												range = double.Parse(this.textBox2.Text) - double.Parse(this.textBox3.Text);
											}
											else
											{
												range = double.Parse(this.textBox2.Text) - double.Parse(this.textBox4.Text);
											}
											// The second method's rows run to the end of
											// avg_value, because it is the last method in the
											// table.
											j = seriesStart + 1;
											while (j < this.avg_value.Rows.Count)
											{
												double percent = 0.0;
												if (this.radioButton3.Checked)
												{
													percent = (double.Parse(this.avg_value.Rows[j]["average"].ToString()) - double.Parse(this.textBox3.Text)) * 100.0 / range;
												}
												else
												{
													percent = (double.Parse(this.avg_value.Rows[j]["average"].ToString()) - double.Parse(this.textBox4.Text)) * 100.0 / range;
												}
												if (percent < 99.9999)
												{
													this.norm_points[this.norm_points.Count - 1].Add(double.Parse(this.avg_value.Rows[j]["x_value"].ToString()), percent);
													double spread = double.Parse(this.avg_value.Rows[j]["standard_deviation"].ToString()) * 100.0 / range;
													if (spread > 0.0)
													{
														if (double.Parse(this.avg_value.Rows[j]["x_value"].ToString()) >= Math.Pow(this.error_bar_step, this.error_bar1[this.error_bar1.Count - 1].Count))
														{
															this.error_bar1[this.error_bar1.Count - 1].Add(double.Parse(this.avg_value.Rows[j]["x_value"].ToString()), percent + spread, percent - spread);
														}
													}
													spread = double.Parse(this.avg_value.Rows[j]["standard_error"].ToString()) * 100.0 / range;
													if (spread > 0.0)
													{
														if (double.Parse(this.avg_value.Rows[j]["x_value"].ToString()) >= Math.Pow(this.error_bar_step, this.error_bar2[this.error_bar2.Count - 1].Count))
														{
															this.error_bar2[this.error_bar2.Count - 1].Add(double.Parse(this.avg_value.Rows[j]["x_value"].ToString()), percent + spread, percent - spread);
														}
													}
													spread = double.Parse(this.avg_value.Rows[j]["95%_confidence_interval"].ToString()) * 100.0 / range;
													if (spread > 0.0)
													{
														if (double.Parse(this.avg_value.Rows[j]["x_value"].ToString()) >= Math.Pow(this.error_bar_step, this.error_bar3[this.error_bar3.Count - 1].Count))
														{
															this.error_bar3[this.error_bar3.Count - 1].Add(double.Parse(this.avg_value.Rows[j]["x_value"].ToString()), percent + spread, percent - spread);
														}
													}
												}
												else
												{
													this.norm_points[this.norm_points.Count - 1].Add(double.Parse(this.avg_value.Rows[j]["x_value"].ToString()), 100.0);
													double spread = double.Parse(this.avg_value.Rows[j]["standard_deviation"].ToString()) * 100.0 / range;
													if (spread > 0.0)
													{
														if (double.Parse(this.avg_value.Rows[j]["x_value"].ToString()) >= Math.Pow(this.error_bar_step, this.error_bar1[this.error_bar1.Count - 1].Count))
														{
															this.error_bar1[this.error_bar1.Count - 1].Add(double.Parse(this.avg_value.Rows[j]["x_value"].ToString()), 100.0 + spread, 100.0 - spread);
														}
													}
													spread = double.Parse(this.avg_value.Rows[j]["standard_error"].ToString()) * 100.0 / range;
													if (spread > 0.0)
													{
														if (double.Parse(this.avg_value.Rows[j]["x_value"].ToString()) >= Math.Pow(this.error_bar_step, this.error_bar2[this.error_bar2.Count - 1].Count))
														{
															this.error_bar2[this.error_bar2.Count - 1].Add(double.Parse(this.avg_value.Rows[j]["x_value"].ToString()), 100.0 + spread, 100.0 - spread);
														}
													}
													spread = double.Parse(this.avg_value.Rows[j]["95%_confidence_interval"].ToString()) * 100.0 / range;
													if (spread > 0.0)
													{
														if (double.Parse(this.avg_value.Rows[j]["x_value"].ToString()) >= Math.Pow(this.error_bar_step, this.error_bar3[this.error_bar3.Count - 1].Count))
														{
															this.error_bar3[this.error_bar3.Count - 1].Add(double.Parse(this.avg_value.Rows[j]["x_value"].ToString()), 100.0 + spread, 100.0 - spread);
														}
													}
													break;
												}
												j++;
											}
											// The chart is rebuilt only once both methods' lists
											// are filled. norm_points[0] and norm_points[1] are
											// the red and the blue method.
											this.graphPane.CurveList.Clear();
											double maxX = 0.0;
											// The step curves are built before the (0.01, 0) point
											// is inserted below, so they do not contain it.
											this.BuildStepCurves();
											i = 0;
											while (i < this.norm_points.Count)
											{
												this.norm_points[i].Insert(0, new PointPair(0.01, 0.0));
												// checkBox2 selects norm_points2, the list filled by
												// BuildStepCurves, instead of the averaged points.
												// Both lists are indexed like series.
												if (this.checkBox2.Checked)
												{
													this.graphPane.AddCurve(this.series[i], this.norm_points2[i], Color.FromName(this.series_colors[i]), SymbolType.None);
												}
												else
												{
													this.graphPane.AddCurve(this.series[i], this.norm_points[i], Color.FromName(this.series_colors[i]), SymbolType.None);
												}
												// radioButton6, 7 and 8 choose deviation, standard
												// error or confidence interval bars. With none of
												// them checked, no bars are drawn.
												if (this.radioButton6.Checked)
												{
													this.graphPane.AddErrorBar("", this.error_bar1[i], Color.FromName(this.series_colors[i]));
												}
												else if (this.radioButton7.Checked)
												{
													this.graphPane.AddErrorBar("", this.error_bar2[i], Color.FromName(this.series_colors[i]));
												}
												else if (this.radioButton8.Checked)
												{
													this.graphPane.AddErrorBar("", this.error_bar3[i], Color.FromName(this.series_colors[i]));
												}
												// maxX ends as the largest last x over all curves,
												// which sets the width of the 100 % line.
												if (maxX < this.norm_points[i][this.norm_points[i].Count - 1].X)
												{
													maxX = this.norm_points[i][this.norm_points[i].Count - 1].X;
												}
												i++;
											}
											// A black horizontal line at 100 % across the widest
											// curve marks the best value.
											PointPairList baseline = new PointPairList();
											baseline.Add(0.01, 100.0);
											baseline.Add(maxX, 100.0);
											this.graphPane.AddCurve("", baseline, Color.FromName("Black"), SymbolType.None);
											// AxisChange rescales the axes to the new curves, and
											// Invalidate repaints the control.
											this.zedGraphControl1.AxisChange();
											this.zedGraphControl1.Invalidate();
										}
									}
									// Only one method was found in avg_value, so a single red
									// curve is built from row 1 onward, with its staircase form
									// in norm_points2.
									if (this.norm_points.Count == 0)
									{
										this.norm_points.Add(new PointPairList());
										this.norm_points[this.norm_points.Count - 1].Add(0.01, 0.0);
										this.error_bar1.Add(new PointPairList());
										this.error_bar2.Add(new PointPairList());
										this.error_bar3.Add(new PointPairList());
										double range = 0.0;
										if (this.radioButton1.Checked)
										{
											if (this.radioButton3.Checked)
											{
												range = double.Parse(this.textBox1.Text) - double.Parse(this.textBox3.Text);
											}
											else
											{
												range = double.Parse(this.textBox1.Text) - double.Parse(this.textBox4.Text);
											}
										}
										else if (this.radioButton3.Checked)
										{
											range = double.Parse(this.textBox2.Text) - double.Parse(this.textBox3.Text);
										}
										else
										{
											range = double.Parse(this.textBox2.Text) - double.Parse(this.textBox4.Text);
										}
										// j starts at 1, which skips the first averaged row in the
										// same way seriesStart + 1 does in the two-method case.
										j = 1;
										while (j < this.avg_value.Rows.Count)
										{
											double percent = 0.0;
											if (this.radioButton3.Checked)
											{
												percent = (double.Parse(this.avg_value.Rows[j]["average"].ToString()) - double.Parse(this.textBox3.Text)) * 100.0 / range;
											}
											else
											{
												percent = (double.Parse(this.avg_value.Rows[j]["average"].ToString()) - double.Parse(this.textBox4.Text)) * 100.0 / range;
											}
											if (percent < 99.9999)
											{
												this.norm_points[this.norm_points.Count - 1].Add(double.Parse(this.avg_value.Rows[j]["x_value"].ToString()), percent);
												double spread = double.Parse(this.avg_value.Rows[j]["standard_deviation"].ToString()) * 100.0 / range;
												if (spread > 0.0)
												{
													if (double.Parse(this.avg_value.Rows[j]["x_value"].ToString()) >= Math.Pow(this.error_bar_step, this.error_bar1[this.error_bar1.Count - 1].Count))
													{
														this.error_bar1[this.error_bar1.Count - 1].Add(double.Parse(this.avg_value.Rows[j]["x_value"].ToString()), percent + spread, percent - spread);
													}
												}
												spread = double.Parse(this.avg_value.Rows[j]["standard_error"].ToString()) * 100.0 / range;
												if (spread > 0.0)
												{
													if (double.Parse(this.avg_value.Rows[j]["x_value"].ToString()) >= Math.Pow(this.error_bar_step, this.error_bar2[this.error_bar2.Count - 1].Count))
													{
														this.error_bar2[this.error_bar2.Count - 1].Add(double.Parse(this.avg_value.Rows[j]["x_value"].ToString()), percent + spread, percent - spread);
													}
												}
												spread = double.Parse(this.avg_value.Rows[j]["95%_confidence_interval"].ToString()) * 100.0 / range;
												if (spread > 0.0)
												{
													if (double.Parse(this.avg_value.Rows[j]["x_value"].ToString()) >= Math.Pow(this.error_bar_step, this.error_bar3[this.error_bar3.Count - 1].Count))
													{
														this.error_bar3[this.error_bar3.Count - 1].Add(double.Parse(this.avg_value.Rows[j]["x_value"].ToString()), percent + spread, percent - spread);
													}
												}
											}
											else
											{
												this.norm_points[this.norm_points.Count - 1].Add(double.Parse(this.avg_value.Rows[j]["x_value"].ToString()), 100.0);
												double spread = double.Parse(this.avg_value.Rows[j]["standard_deviation"].ToString()) * 100.0 / range;
												if (spread > 0.0)
												{
													if (double.Parse(this.avg_value.Rows[j]["x_value"].ToString()) >= Math.Pow(this.error_bar_step, this.error_bar1[this.error_bar1.Count - 1].Count))
													{
														this.error_bar1[this.error_bar1.Count - 1].Add(double.Parse(this.avg_value.Rows[j]["x_value"].ToString()), 100.0 + spread, 100.0 - spread);
													}
												}
												spread = double.Parse(this.avg_value.Rows[j]["standard_error"].ToString()) * 100.0 / range;
												if (spread > 0.0)
												{
													if (double.Parse(this.avg_value.Rows[j]["x_value"].ToString()) >= Math.Pow(this.error_bar_step, this.error_bar2[this.error_bar2.Count - 1].Count))
													{
														this.error_bar2[this.error_bar2.Count - 1].Add(double.Parse(this.avg_value.Rows[j]["x_value"].ToString()), 100.0 + spread, 100.0 - spread);
													}
												}
												spread = double.Parse(this.avg_value.Rows[j]["95%_confidence_interval"].ToString()) * 100.0 / range;
												if (spread > 0.0)
												{
													if (double.Parse(this.avg_value.Rows[j]["x_value"].ToString()) >= Math.Pow(this.error_bar_step, this.error_bar3[this.error_bar3.Count - 1].Count))
													{
														this.error_bar3[this.error_bar3.Count - 1].Add(double.Parse(this.avg_value.Rows[j]["x_value"].ToString()), 100.0 + spread, 100.0 - spread);
													}
												}
												break;
											}
											j++;
										}
										this.BuildStepCurves();
										// This inserts a second (0.01, 0) point ahead of the one
										// added when the list was created.
										this.norm_points[0].Insert(0, new PointPair(0.01, 0.0));
										this.graphPane.CurveList.Clear();
										if (this.checkBox2.Checked)
										{
											// The curve is named after row 1's method, the only
											// method present in avg_value.
											this.graphPane.AddCurve(this.avg_value.Rows[1]["method"].ToString(), this.norm_points2[0], Color.FromName("Red"), SymbolType.None);
										}
										else
										{
											this.graphPane.AddCurve(this.avg_value.Rows[1]["method"].ToString(), this.norm_points[0], Color.FromName("Red"), SymbolType.None);
										}
										if (this.radioButton6.Checked)
										{
											this.graphPane.AddErrorBar("", this.error_bar1[0], Color.FromName("Red"));
										}
										else if (this.radioButton7.Checked)
										{
											this.graphPane.AddErrorBar("", this.error_bar2[0], Color.FromName("Red"));
										}
										else if (this.radioButton8.Checked)
										{
											this.graphPane.AddErrorBar("", this.error_bar3[0], Color.FromName("Red"));
										}
										PointPairList baseline = new PointPairList();
										baseline.Add(0.01, 100.0);
										// The 100 % line ends at the last x of the averaged curve.
										baseline.Add(this.norm_points[0][this.norm_points[0].Count - 1].X, 100.0);
										this.graphPane.AddCurve("", baseline, Color.FromName("Black"), SymbolType.None);
										this.zedGraphControl1.AxisChange();
										this.zedGraphControl1.Invalidate();
									}
									Cursor.Current = Cursors.Arrow;
									// The elapsed seconds count from start, so they include the
									// time the confirmation dialog was open.
									this.Text = "Maximization analyzer Total time elapsed:" + (DateTime.Now - this.start).TotalSeconds + "(sec)";
								}
								else
								{
									// This is reached when fewer than three statistics rows exist,
									// for example when each method had a single run and no row was
									// averaged. The labels and text boxes filled above keep their
									// values.
									MessageBox.Show("No records were founded!", "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
									Cursor.Current = Cursors.Arrow;
								}
							}
							catch (Exception ex)
							{
								// Any exception in the detail phase lands here, such as a parse
								// failure or a file error. CloseAfterError runs before the message
								// box shows the exception text.
								this.CloseAfterError();
								Cursor.Current = Cursors.Arrow;
								MessageBox.Show("An error occurred. Failed to calculate! Detailed information:" + ex.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
							}
						}
						else
						{
							// No data matched the filters. The reader is closed and the
							// transaction, which only read data, is rolled back, so the min and
							// method queries do not run.
							this.dr.Close();
							this.tran.Rollback();
							this.con.Close();
							MessageBox.Show("No records were founded!", "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
							Cursor.Current = Cursors.Arrow;
						}
						// The success path and the no-data path both leave through this return. It
						// sits inside the Yes branch, so answering No falls through to the end of
						// the method.
						return;
					}
					catch (Exception ex)
					{
						// Errors in the summary phase land here, including a failure to open the
						// connection or to parse the maximum or minimum.
						this.CloseAfterError();
						Cursor.Current = Cursors.Arrow;
						MessageBox.Show("An error occurred. Failed to calculate! Detailed information:" + ex.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}
				}
			}
			else
			{
				// This is shown when any of the eight selectors is empty. Nothing is queried, and
				// the cleared chart and labels from the start of the method stay as they are.
				MessageBox.Show("Please check the fields! All fields in method comperation section are required", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}
	}
}
