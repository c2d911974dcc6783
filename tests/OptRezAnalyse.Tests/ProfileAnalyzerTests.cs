/*
 * Drives Form10, which averages a chosen profile's runs on a fixed time grid, and checks its
 * table, statistics, curves, report and input checks. Choosing a profile in comboBox1 starts the
 * whole analysis. Analyse does this for the Genetic profile and requires the time-step prompt as
 * the only message.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZedGraph;

namespace OptRezAnalyse.Tests
{
    /// <summary>Form10 on the sample's "Genetic profile": runs (10, 40, 95), (12, 35, 95), (8, 45, 95) at times 0, 100, 200.</summary>
    public class ProfileAnalyzerTests : FormTests<Form10>
    {
        void Analyse()
        {
            Assert.Equal(new[] { "Time step is set to 50. Would you like to continue?" },
                Ui.Answering(() => Ui.Get<ComboBox>(form, "comboBox1").SelectedItem = "Genetic profile"));
        }

        [Fact]
        public void ChoosingAProfileAveragesItsRunsOnTheTimeGrid()
        {
            Analyse();

            DataTable table = Ui.Get<DataTable>(form, "norm_value");
            // The grid starts at 0.01 and steps by 50, so runs ending at 200 give six rows.
            Assert.Equal(new[] { 0.01, 50.01, 100.01, 150.01, 200.01, 250.01 }, table.Rows.Cast<DataRow>().Select(r => Math.Round((double)r[0], 2)));
            DataRow row = table.Rows[2];
            // Row 2 is time 100.01, holding each run's value there.
            Assert.Equal(new object[] { 40.0, 35.0, 45.0 }, new[] { row[1], row[2], row[3] });
            Assert.Equal(40, double.Parse((string)row["avg_value"]), 9);
            // Worked example: 40, 35 and 45 deviate by 0, -5 and 5. The squares sum to 50, and 50
            // / (n - 1) = 25, whose root is 5.
            Assert.Equal(5, double.Parse((string)row["standard_deviation"]), 9);
            Assert.Equal(5 / Math.Sqrt(3), double.Parse((string)row["standard_error"]), 9);
            // 4.303 is the two-sided 95% t value for 2 degrees of freedom.
            Assert.Equal(5 / Math.Sqrt(3) * 4.303, double.Parse((string)row["95%_confidence_interval"]), 9);
            // At 0.01 the values 10, 12 and 8 give (0 + 4 + 4) / 2 = 4, so the deviation is 2.
            Assert.Equal(2, double.Parse((string)table.Rows[0]["standard_deviation"]), 9);

            Assert.Equal(new[] { "Series 1", "Series 2", "Series 3", "Average" }, pane.CurveList.Select(c => c.Label.Text));
            // Between grid times the average holds its last value: 50.01 repeats 10.
            Assert.Equal(new[] { "0.01/10", "50.01/10", "100.01/40", "150.01/40", "200.01/95", "250.01/95" }, Ui.Points(pane.CurveList[3]));
            Assert.Equal(Color.Red, pane.CurveList[3].Color);
            Assert.Equal("Fitness dependence on Time", pane.Title.Text);
            Assert.Equal("Time", pane.XAxis.Title.Text);
            Assert.Equal("Fitness", pane.YAxis.Title.Text);
            Assert.StartsWith("Profile analyzer Total time elapsed:", form.Text);
        }

        [Fact]
        public void ASingleRowLastRunIsItsOwnSeriesAndNotPartOfTheNextProfile()
        {
            // The last run of profile 4 has a single row, at time 100.
            Ui.Database(Ui.Sample + @"
insert into Profile values (4, 'Short last', 1, 10, 20, 30, 5, 'Time', 'Fitness');
insert into Optimization values (9, 4), (10, 4), (11, 4);
insert into Data(id_optimization, x_value, y_value) values (9, 0, 10), (9, 100, 40), (10, 0, 12), (10, 100, 35), (11, 100, 99);");
            // initcomboBox1 reloads the profile names so the new profile can be chosen.
            Ui.Call(form, "initcomboBox1");
            Ui.Answering(() => Ui.Get<ComboBox>(form, "comboBox1").SelectedItem = "Short last");
            Assert.Equal(new[] { "Series 1", "Series 2", "Series 3", "Average" }, Ui.Get<ListBox>(form, "listBox1").Items.Cast<string>());

            Analyse();
            // The Genetic profile's first cell is 10, the start of its own first run.
            Assert.Equal(10.0, Ui.Get<DataTable>(form, "norm_value").Rows[0][1]);
        }

        [Fact]
        public void ReportHoldsTheGridTheRunsAndTheStatistics()
        {
            string name = Ui.Report(form, "profile_report", "_Genetic profile.txt");
            Analyse();

            string[] lines = File.ReadAllLines(name + "_Genetic profile.txt");
            Assert.Equal("x_value\tlist0\tlist1\tlist2\tavg_value\tstandard_deviation\tstandard_error\t95%_confidence_interval\t", lines[0]);
            // The file has seven lines: the header and six grid times.
            Assert.Equal(7, lines.Length);
            Assert.StartsWith("100.01\t40\t35\t45\t40\t5\t", lines[3]);
            Assert.Equal(new[] { "Series 1", "Series 2", "Series 3", "Average" }, Ui.Get<ListBox>(form, "listBox1").Items.Cast<string>());
        }

        [Fact]
        public void SelectedSeriesAloneAreDrawnInTheirColour()
        {
            Ui.Get<ComboBox>(form, "comboBox2").SelectedItem = "Blue";
            Analyse();
            // The selected series is copied to listBox2 and drawn alone.
            Ui.Get<ListBox>(form, "listBox1").SetSelected(1, true);
            Assert.Equal(new[] { "Series 2" }, Ui.Get<ListBox>(form, "listBox2").Items.Cast<string>());
            Assert.Equal(new[] { "Series 2" }, pane.CurveList.Select(c => c.Label.Text));

            Ui.Get<ListBox>(form, "listBox2").SelectedIndex = 0;
            Ui.Get<ComboBox>(form, "comboBox2").SelectedItem = "Green";
            Assert.Equal(Color.FromName("Green"), pane.CurveList[0].Color);

            // checkBox3 brings back all three series and the average.
            Ui.Get<CheckBox>(form, "checkBox3").Checked = true;
            Assert.Equal(4, pane.CurveList.Count);
        }

        [Fact]
        public void ChartOptionsChangeTheCurvesAndTheAxis()
        {
            Ui.Get<RadioButton>(form, "radioButton6").Checked = true;
            Analyse();
            // At 100.01 the radioButton6 bar reaches 45, the highest run value there.
            Assert.Equal(45, pane.CurveList.OfType<ErrorBarItem>().Single().Points[2].Y, 9);
            Ui.Get<CheckBox>(form, "checkBox1").Checked = true;
            // In stepwise mode the six grid times give 11 points.
            Assert.Equal(11, pane.CurveList[3].Points.Count);

            Ui.Get<RadioButton>(form, "radioButton8").Checked = true;
            ErrorBarItem bars = pane.CurveList.OfType<ErrorBarItem>().Single();
            // Worked example: 40 ± 5 / sqrt(3) * 4.303, the 95% interval.
            Assert.Equal(40 + 5 / Math.Sqrt(3) * 4.303, bars.Points[2].Y, 9);
            Assert.Equal(40 - 5 / Math.Sqrt(3) * 4.303, bars.Points[2].Z, 9);

            // In this form, checkBox2 is the box that controls the logarithmic axis.
            Ui.Get<CheckBox>(form, "checkBox2").Checked = false;
            Assert.Equal(AxisType.Linear, pane.XAxis.Type);
        }

        [Fact]
        public void TimeStepAndProfileNameAreChecked()
        {
            var step = Ui.Get<TextBox>(form, "textBox1");
            foreach (string text in new[] { "0", "", "ten" })
                Assert.True(Ui.Refused(form, "textBox1_Validating", step, text), text);
            // A negative step is turned into 20.
            Ui.Refused(form, "textBox1_Validating", step, "-20");
            Assert.Equal("20", step.Text);

            var profile = Ui.Get<ComboBox>(form, "comboBox1");
            // The apostrophe is refused, and errorProvider1 shows the reason.
            Assert.True(Ui.Refused(form, "comboBox1_Validating", profile, "it's"));
            Assert.Equal("' character is not allowed!", Ui.Get<ErrorProvider>(form, "errorProvider1").GetError(profile));
        }
    }
}
