/*
 * Drives Form8 through its controls and checks its two-method comparison and its analysis grouped
 * by adjustable parameters. The data is the sample database, or that sample plus rows a test adds
 * before acting. Compare and Analyze fill one tab's combo boxes, press that tab's button and
 * return the message texts from Ui.Answering. Tests then assert on those messages, the labels and
 * lists, the inherited pane's curves and the report files named by Ui.Report.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZedGraph;

namespace OptRezAnalyse.Tests
{
    /// <summary>Form8 on the sample: Genetic and Gradient runs of 5 adjustable parameters, Genetic runs of 7.</summary>
    public class MaximizationAnalyzerTests : FormTests<Form8>
    {
        /// <summary>
        /// Reads control names and texts in pairs, so the argument count must be even. Boxes are
        /// set in the order given, which matters where one box's handler fills another.
        /// </summary>
        void Choose(params string[] boxesAndTexts)
        {
            for (int i = 0; i < boxesAndTexts.Length; i += 2)
                Ui.Get<ComboBox>(form, boxesAndTexts[i]).Text = boxesAndTexts[i + 1];
        }

        /// <summary>
        /// Compares the given method with Gradient on profile values 10, 20, 30 and the given
        /// adjustable count, plotting Fitness over Time.
        /// </summary>
        string[] Compare(string adjustable, string first = "Genetic")
        {
            Ui.Get<TabControl>(form, "tabControl1").SelectedIndex = 0;
            // The method boxes are set before the axis boxes because choosing a method fills the
            // axis lists.
            Choose("comboBox15", "10", "comboBox14", "20", "comboBox13", "30", "comboBox12", adjustable,
                "comboBox11", first, "comboBox18", "Gradient", "comboBox10", "Time", "comboBox9", "Fitness");
            return Ui.Answering(() => Ui.Get<Button>(form, "button3").PerformClick()).ToArray();
        }

        /// <summary>
        /// The initial value 0 and best value 100 make every plotted percentage equal the raw
        /// average. For example, an average of 9.5 is drawn at 9.5.
        /// </summary>
        string[] Analyze(string adjustable, string method = "Genetic")
        {
            Ui.Get<TabControl>(form, "tabControl1").SelectedIndex = 1;
            Choose("comboBox1", "10", "comboBox2", "20", "comboBox3", "30", "comboBox4", adjustable,
                "comboBox5", method, "comboBox6", "Time", "comboBox7", "Fitness");
            Ui.Get<TextBox>(form, "textBox4").Text = "0";
            Ui.Get<TextBox>(form, "textBox1").Text = "100";
            return Ui.Answering(() => Ui.Get<Button>(form, "button1").PerformClick()).ToArray();
        }

        string Text(string control)
        {
            return Ui.Get<Control>(form, control).Text;
        }

        /// <summary>
        /// Each method box fills its own pair of axis boxes: comboBox5 feeds comboBox6 and
        /// comboBox7, and comboBox18 feeds comboBox10 and comboBox9.
        /// </summary>
        [Fact]
        public void ChoosingAMethodFillsItsAxisTitles()
        {
            Ui.Get<ComboBox>(form, "comboBox5").Text = "Gradient";
            Assert.Equal(new[] { "Time" }, Ui.Get<ComboBox>(form, "comboBox6").Items.Cast<string>());
            Assert.Equal(new[] { "Fitness" }, Ui.Get<ComboBox>(form, "comboBox7").Items.Cast<string>());

            Ui.Get<ComboBox>(form, "comboBox18").Text = "Genetic";
            Assert.Equal(new[] { "Time" }, Ui.Get<ComboBox>(form, "comboBox10").Items.Cast<string>());
            Assert.Equal(new[] { "Fitness" }, Ui.Get<ComboBox>(form, "comboBox9").Items.Cast<string>());
        }

        /// <summary>
        /// The sample has no runs of 6 adjustable parameters, so after the time-step prompt the
        /// form reports no records and draws nothing.
        /// </summary>
        [Fact]
        public void ComparisonWithoutMatchingRowsSaysSo()
        {
            Assert.Equal(new[] { "Time step is set to 50. Would you like to continue?", "No records were founded!" }, Compare("6"));
            Assert.Empty(pane.CurveList);
        }

        /// <summary>
        /// Simplex has no runs at all. Analyze shows one message and leaves a single placeholder
        /// line in the group list.
        /// </summary>
        [Fact]
        public void FiltersWithoutRunsSaySo()
        {
            Assert.Equal(new[] { "Time step is set to 50. Would you like to continue?", "No records were founded!" }, Compare("7", "Simplex"));
            Assert.Single(Analyze("6", "Simplex"));
            Assert.Equal(new object[] { "No records were found!" }, Ui.Get<ListBox>(form, "listBox1").Items.Cast<object>());
        }

        [Fact]
        public void ComparisonShowsTheBestValuesAndDrawsBothMethods()
        {
            // The base name is taken before comparing, so both per-method files can be read
            // afterwards.
            string name = Ui.Report(form, "comparison_report", "_Genetic.txt", "_Gradient.txt");

            Assert.Single(Compare("5"));

            // The highest value reached, 95, fills label23 and textBox1, and textBox4 receives the
            // initial value 8.
            Assert.Equal("95", Text("label23"));
            Assert.Equal(new object[] { "Genetic" }, Ui.Get<ListBox>(form, "listBox3").Items.Cast<object>());
            Assert.Equal("Genetic", Text("label25"));
            Assert.Equal("95", Text("label26"));
            Assert.Equal("Gradient", Text("label29"));
            Assert.Equal("60", Text("label30"));
            Assert.Equal("8", Text("textBox4"));
            Assert.Equal("95", Text("textBox1"));

            // Percent of the way from 8 to 95: Genetic's average 10, 40, then 95 (clamped at 100).
            Assert.Equal(new[] { "Genetic", "Gradient", "" }, pane.CurveList.Select(c => c.Label.Text));
            Assert.Equal(Color.Red, pane.CurveList[0].Color);
            Assert.Equal(Color.Blue, pane.CurveList[1].Color);
            // Worked example: at 100.01 the Genetic average is 40, and (40 - 8) / (95 - 8) * 100 =
            // 36.78. At 50.01 the average 10 gives 2 / 87 * 100 = 2.3.
            Assert.Equal(new[] { "0.01/0", "0.01/0", "50.01/2.3", "100.01/36.78", "150.01/36.78", "200.01/100" }, Ui.Points(pane.CurveList[0]));
            // 31.03 is (35 - 8) / 87 * 100, so Gradient's last average is 35.
            Assert.Equal("250.01/31.03", Ui.Points(pane.CurveList[1]).Last());
            // The unlabelled third curve is a flat 100 percent line across the grid.
            Assert.Equal(new[] { "0.01/100", "250.01/100" }, Ui.Points(pane.CurveList[2]));
            Assert.StartsWith("Maximization analyzer Total time elapsed:", form.Text);

            // Each file holds a header row of x_value, one column per run and four statistics,
            // then one row per grid time from 0.01 to 250.01.
            foreach (string method in new[] { "Genetic", "Gradient" })
            {
                string[] lines = File.ReadAllLines(name + "_" + method + ".txt");
                Assert.Equal("x_value\tlist0\tlist1\tlist2\taverage\tstandard_deviation\tstandard_error\t95%_confidence_interval\t", lines[0]);
                Assert.Equal(7, lines.Length);
            }
            // The files hold raw values: Gradient's runs give 20, 25 and 22 at 100.01.
            Assert.StartsWith("100.01\t20\t25\t22\t22.3333333333333\t", File.ReadAllLines(name + "_Gradient.txt")[3]);
        }

        [Fact]
        public void MethodsOfOneRunOrOneRowGetTheirOwnBestValuesAndReports()
        {
            // Adds profiles of 6, 7 and 8 adjustable parameters for both methods, with runs that
            // differ in length and count.
            Ui.Database(Ui.Sample + @"
insert into Profile values (4, 'Genetic six', 1, 10, 20, 30, 6, 'Time', 'Fitness'), (5, 'Gradient six', 2, 10, 20, 30, 6, 'Time', 'Fitness'),
 (6, 'Gradient seven', 2, 10, 20, 30, 7, 'Time', 'Fitness'), (7, 'Genetic eight', 1, 10, 20, 30, 8, 'Time', 'Fitness'),
 (8, 'Gradient eight', 2, 10, 20, 30, 8, 'Time', 'Fitness');
insert into Optimization values (9, 4), (10, 5), (11, 5), (12, 6), (13, 7), (14, 7), (15, 8), (16, 8);
insert into Data(id_optimization, x_value, y_value) values (9, 0, 10), (9, 100, 50), (9, 200, 70),
 (10, 0, 10), (10, 100, 40), (10, 200, 60), (10, 300, 60), (11, 0, 12), (11, 100, 45), (11, 200, 65), (11, 300, 65), (12, 0, 40),
 (13, 0, 10), (13, 100, 30), (13, 200, 60), (13, 300, 70), (14, 0, 10), (14, 100, 20),
 (15, 0, 10), (15, 100, 20), (15, 200, 80), (15, 300, 90), (16, 0, 12), (16, 100, 25), (16, 200, 85), (16, 300, 90);");
            // Every comparison rewrites both files under this one name, so each read below sees
            // the latest comparison.
            string name = Ui.Report(form, "single_comparison", "_Genetic.txt", "_Gradient.txt");

            // Genetic has one run of 6, which has no average.
            Assert.Single(Compare("6"));
            // Best values are the highest values reached. Genetic's single run tops out at 70, and
            // Gradient's runs top out at 60 and 65, giving 65.
            Assert.Equal(new[] { "Genetic", "70", "Gradient", "65" }, new[] { Text("label25"), Text("label26"), Text("label29"), Text("label30") });
            Assert.Equal("Gradient", pane.CurveList[0].Label.Text);
            Assert.StartsWith("x_value\tlist0\taverage\t", File.ReadAllLines(name + "_Genetic.txt")[0]);

            // Gradient has one row of 7.
            Assert.Single(Compare("7"));
            // Gradient's only run of 7 is the single row (0, 40).
            Assert.Equal(new[] { "Gradient", "40" }, new[] { Text("label29"), Text("label30") });
            Assert.StartsWith("x_value\tlist0\taverage\t", File.ReadAllLines(name + "_Gradient.txt")[0]);
            // The Genetic file now holds the sample's two runs of 7.
            Assert.StartsWith("x_value\tlist0\tlist1\taverage\t", File.ReadAllLines(name + "_Genetic.txt")[0]);

            // Only one Genetic run of 8 reaches 100.01, which limits Genetic's best value, not Gradient's.
            Compare("8");
            // Both of Gradient's runs of 8 end at 90.
            Assert.Equal("90", Text("label30"));
        }

        [Fact]
        public void StepwiseComparisonOfOneMethodDrawsItsOwnSteps()
        {
            Compare("5");
            // checkBox2 switches the next comparison to stepwise drawing.
            Ui.Get<CheckBox>(form, "checkBox2").Checked = true;
            Assert.Single(Compare("7"));

            // Only Genetic has runs of 7: its averages 9.5, 22.5, 35 in percent of the way from 9 to 55, each held to the next step.
            Assert.Equal(new[] { "0.01/0", "50.01/0", "50.01/1.09", "100.01/1.09", "100.01/29.35", "150.01/29.35",
                "150.01/29.35", "200.01/29.35", "200.01/56.52", "250.01/56.52", "250.01/56.52" }, Ui.Points(pane.CurveList[0]));
        }

        [Fact]
        public void OptionsAfterAnAnalysisRedrawALaterComparison()
        {
            // Because an analysis runs first, the option change must redraw the later comparison
            // and not the analysis series.
            Analyze("6");
            Compare("5");
            // radioButton8 redraws at once, adding one error bar item per method.
            Ui.Get<RadioButton>(form, "radioButton8").Checked = true;
            Assert.Equal(new[] { "Genetic", "Gradient" }, pane.CurveList.Where(c => c.Label.Text != "").Select(c => c.Label.Text));
            Assert.Equal(2, pane.CurveList.OfType<ErrorBarItem>().Count());
        }

        [Fact]
        public void RedrawUsesACustomBestValue()
        {
            Compare("5");
            // radioButton2 takes textBox2 as the best value, and button4 redraws without any
            // message.
            Ui.Get<RadioButton>(form, "radioButton2").Checked = true;
            Ui.Get<TextBox>(form, "textBox2").Text = "190";
            Assert.Empty(Ui.Answering(() => Ui.Get<Button>(form, "button4").PerformClick()));

            // 95 is now (95 - 8) / (190 - 8) = 47.8% of the way.
            Assert.Equal(new[] { "200.01/47.8", "250.01/47.8" }, Ui.Points(pane.CurveList[0]).Skip(5));

            Ui.Get<RadioButton>(form, "radioButton8").Checked = true;
            Assert.Equal(2, pane.CurveList.OfType<ErrorBarItem>().Count());

            // A non-numeric best value makes button4 show the options message.
            Ui.Get<TextBox>(form, "textBox2").Text = "abc";
            Assert.StartsWith("One of the best value and initial value options", Ui.Answering(() => Ui.Get<Button>(form, "button4").PerformClick()).Single());
        }

        [Fact]
        public void AnalysisGroupsRunsByAdjustableParameters()
        {
            string name = Ui.Report(form, "analysis_report", "_adjustable_parameter_number_5.txt", "_adjustable_parameter_number_7.txt");

            // With 6 chosen, groups 5 and 7 are listed and group 7 is preselected and drawn.
            Assert.Single(Analyze("6"));

            var groups = Ui.Get<ListBox>(form, "listBox1");
            Assert.Equal(new[] { "5", "7" }, groups.Items.Cast<string>());
            Assert.Equal(new[] { "7" }, groups.SelectedItems.Cast<string>());
            Assert.Equal(new[] { "Series: 7 variable parameters", "" }, pane.CurveList.Select(c => c.Label.Text));
            // Averages 9.5, 22.5 and 35 appear unchanged because Analyze uses 0 and 100.
            Assert.Equal(new[] { "0.01/0", "0.01/0", "50.01/9.5", "100.01/22.5", "150.01/22.5", "200.01/35", "250.01/35" }, Ui.Points(pane.CurveList[0]));
            Assert.StartsWith("x_value\tlist0\tlist1\tlist2\taverage\t", File.ReadAllLines(name + "_adjustable_parameter_number_5.txt")[0]);
            Assert.StartsWith("x_value\tlist0\tlist1\taverage\t", File.ReadAllLines(name + "_adjustable_parameter_number_7.txt")[0]);

            // Selecting group 5 as well and pressing button2 lists both series and draws three
            // curves, counting the unlabelled line.
            groups.SetSelected(0, true);
            Ui.Get<Button>(form, "button2").PerformClick();
            Assert.Equal(new[] { "Series: 5 variable parameters", "Series: 7 variable parameters" }, Ui.Get<ListBox>(form, "listBox2").Items.Cast<string>());
            Assert.Equal(3, pane.CurveList.Count);

            // The colour box recolours the series selected in listBox2, here the second curve.
            Ui.Get<ListBox>(form, "listBox2").SelectedIndex = 1;
            Ui.Get<ComboBox>(form, "comboBox8").SelectedItem = "Green";
            Assert.Equal(Color.FromName("Green"), pane.CurveList[1].Color);

            // With radioButton3 checked and no custom value entered, button2 refuses to draw.
            Ui.Get<RadioButton>(form, "radioButton3").Checked = true;
            Assert.StartsWith("One of the best value options", Ui.Answering(() => Ui.Get<Button>(form, "button2").PerformClick()).Single());
        }

        [Fact]
        public void GroupsOfOneRowOrOneRunAreDrawnAndReportedUnderTheirOwnNumber()
        {
            // Adds Genetic groups of 6, 8 and 9 parameters: two runs of 6 (the second stops at
            // 10), one run of 8, and a single-row run of 9.
            Ui.Database(Ui.Sample + @"
insert into Profile values (4, 'Genetic six', 1, 10, 20, 30, 6, 'Time', 'Fitness'), (5, 'Genetic eight', 1, 10, 20, 30, 8, 'Time', 'Fitness'),
 (6, 'Genetic nine', 1, 10, 20, 30, 9, 'Time', 'Fitness');
insert into Optimization values (9, 4), (10, 4), (11, 5), (12, 6);
insert into Data(id_optimization, x_value, y_value) values (9, 0, 10), (9, 100, 20), (10, 0, 10), (10, 10, 30),
 (11, 0, 10), (11, 100, 30), (11, 200, 50), (12, 0, 20);");
            string name = Ui.Report(form, "single_report", "_adjustable_parameter_number_7.txt", "_adjustable_parameter_number_8.txt", "_adjustable_parameter_number_9.txt");

            // Group 6 is averaged at its start only: its second run ends before the first step. Group 8 has one run, group 9 one row.
            Assert.Single(Analyze("6"));
            Assert.Equal(new[] { "5", "6", "7" }, Ui.Get<ListBox>(form, "listBox1").Items.Cast<string>());
            Assert.Equal(new[] { "0.01/0", "0.01/0" }, Ui.Points(pane.CurveList[0]));
            Assert.StartsWith("x_value\tlist0\tlist1\taverage\t", File.ReadAllLines(name + "_adjustable_parameter_number_7.txt")[0]);
            Assert.StartsWith("x_value\tlist0\taverage\t", File.ReadAllLines(name + "_adjustable_parameter_number_8.txt")[0]);
            // The last file has one data row, at 0.01 with 0.
            Assert.Equal("0.01\t0\t", File.ReadAllLines(name + "_adjustable_parameter_number_9.txt")[1]);
        }

        [Fact]
        public void XAxisTypeFollowsTheLogarithmicBox()
        {
            Compare("5");
            // The x axis type follows checkBox1 immediately, with no new comparison.
            Ui.Get<CheckBox>(form, "checkBox1").Checked = false;
            Assert.Equal(AxisType.Linear, pane.XAxis.Type);
            Ui.Get<CheckBox>(form, "checkBox1").Checked = true;
            Assert.Equal(AxisType.Log, pane.XAxis.Type);
        }

        [Fact]
        public void FieldsAreChecked()
        {
            // On an empty tab, button1 first complains about the best value options. Once best and
            // initial values are given, it asks for the other fields.
            Ui.Get<TabControl>(form, "tabControl1").SelectedIndex = 1;
            Assert.StartsWith("One of the best value options", Ui.Answering(() => Ui.Get<Button>(form, "button1").PerformClick()).Single());
            Ui.Get<TextBox>(form, "textBox1").Text = "95";
            Ui.Get<TextBox>(form, "textBox4").Text = "8";
            Assert.Equal(new[] { "Please check the fields!" }, Ui.Answering(() => Ui.Get<Button>(form, "button1").PerformClick()));

            // Each Refused call feeds a handler one text and is expected to report whether that
            // text was refused.
            Assert.True(Ui.Refused(form, "comboBox1_Validating", Ui.Get<ComboBox>(form, "comboBox1"), "1a"));
            Assert.False(Ui.Refused(form, "comboBox1_Validating", Ui.Get<ComboBox>(form, "comboBox1"), "12"));
            Assert.True(Ui.Refused(form, "comboBox11_Validating", Ui.Get<ComboBox>(form, "comboBox11"), "it's"));
            Assert.True(Ui.Refused(form, "textBox5_Validating", Ui.Get<TextBox>(form, "textBox5"), "0"));
            Assert.True(Ui.Refused(form, "textBox5_Validating", Ui.Get<TextBox>(form, "textBox5"), ""));
            // textBox4 was set to 8 above; textBox2 refuses 8 and accepts 9.
            Assert.True(Ui.Refused(form, "textBox2_Validating", Ui.Get<TextBox>(form, "textBox2"), "8"));
            Assert.True(Ui.Refused(form, "textBox2_Validating", Ui.Get<TextBox>(form, "textBox2"), "x"));
            Assert.False(Ui.Refused(form, "textBox2_Validating", Ui.Get<TextBox>(form, "textBox2"), "9"));
        }
    }
}
