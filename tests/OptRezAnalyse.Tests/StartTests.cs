/*
 * Runs the program's entry point to check that both windows open with their lists filled. It then
 * shows how Form8 and Form10 report a missing database file.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace OptRezAnalyse.Tests
{
    public class StartTests
    {
        [Fact]
        public void ProgramOpensBothWindowsWithTheirListsFilled()
        {
            Ui.Database(Ui.Sample);
            Form8 form8 = null;
            Form10 form10 = null;
            // The timer runs in the loop Main starts, polling every 50 ms. Once both windows exist
            // it closes them, Form8 last, so Application.Run returns.
            var timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                form8 = Application.OpenForms.OfType<Form8>().FirstOrDefault();
                form10 = Application.OpenForms.OfType<Form10>().FirstOrDefault();
                if (form8 != null && form10 != null)
                {
                    timer.Stop();
                    form10.Close();
                    form8.Close();
                }
            };
            timer.Start();
            // Runs Main on this thread and blocks until Form8 closes.
            typeof(Form8).Assembly.EntryPoint.Invoke(null, null);
            timer.Dispose();

            Assert.Equal("Maximization analyzer", form8.Text);
            Assert.Equal("Profile analyzer", form10.Text);
            // Profile names fill Form10. Form8's paired boxes on both tabs list the profiles'
            // values, adjustable counts and methods.
            Assert.Equal(new[] { "Genetic profile", "Genetic seven", "Gradient profile" }, Ui.Get<ComboBox>(form10, "comboBox1").Items.Cast<string>());
            Assert.Contains("Red", Ui.Get<ComboBox>(form10, "comboBox2").Items.Cast<string>());
            foreach (string box in new[] { "comboBox1", "comboBox15" })
                Assert.Equal(new[] { "10" }, Ui.Get<ComboBox>(form8, box).Items.Cast<string>());
            foreach (string box in new[] { "comboBox2", "comboBox14" })
                Assert.Equal(new[] { "20" }, Ui.Get<ComboBox>(form8, box).Items.Cast<string>());
            foreach (string box in new[] { "comboBox3", "comboBox13" })
                Assert.Equal(new[] { "30" }, Ui.Get<ComboBox>(form8, box).Items.Cast<string>());
            foreach (string box in new[] { "comboBox4", "comboBox12" })
                Assert.Equal(new[] { "5", "7" }, Ui.Get<ComboBox>(form8, box).Items.Cast<string>());
            foreach (string box in new[] { "comboBox5", "comboBox11", "comboBox18" })
                Assert.Equal(new[] { "Genetic", "Gradient" }, Ui.Get<ComboBox>(form8, box).Items.Cast<string>());
            Assert.Contains("Blue", Ui.Get<ComboBox>(form8, "comboBox8").Items.Cast<string>());
        }

        [Fact]
        public void AMissingDatabaseIsReportedAndTheWindowsStayOpen()
        {
            Ui.Database(Ui.Sample);
            using (var form8 = new Form8())
            {
                form8.Show();
                // With the file deleted under an open form, the next method choice fails with two
                // messages.
                File.Delete("OptRezAnalyse.sdf");
                Assert.Equal(2, Ui.Answering(() => Ui.Get<ComboBox>(form8, "comboBox5").Text = "Genetic").Count);
            }

            Form10 form10 = null;
            // Form10 reports the failed read but is still created.
            Assert.StartsWith("An error occurred. Failed to read profiles' names", Ui.Answering(() => form10 = new Form10()).Single());
            form10.Dispose();
            Form8 empty = null;
            // A new Form8 shows eleven error messages and is still created.
            Assert.Equal(11, Ui.Answering(() => empty = new Form8()).Count(text => text.StartsWith("An error occurred.")));
            using (empty)
            {
                empty.Show();
                // Messages raised while setting the boxes are absorbed, so only button3's final
                // calculation error is asserted.
                Ui.Answering(() =>
                {
                    foreach (string box in new[] { "comboBox15", "comboBox14", "comboBox13", "comboBox12", "comboBox11", "comboBox10", "comboBox9", "comboBox18" })
                        Ui.Get<ComboBox>(empty, box).Text = "1";
                });
                Assert.StartsWith("An error occurred. Failed to calculate!", Ui.Answering(() => Ui.Get<Button>(empty, "button3").PerformClick()).Last());
            }
        }
    }
}
