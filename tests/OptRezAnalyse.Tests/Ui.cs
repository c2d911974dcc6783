using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using Xunit;
using ZedGraph;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace OptRezAnalyse.Tests
{
    /// <summary>Each test gets a new database made from the sample and the form shown on it.</summary>
    public abstract class FormTests<T> : IDisposable where T : Form, new()
    {
        protected readonly T form;
        protected readonly GraphPane pane;

        protected FormTests()
        {
            Ui.Database(Ui.Sample);
            form = new T();
            form.Show();
            pane = Ui.Get<GraphPane>(form, "graphPane");
        }

        public void Dispose()
        {
            form.Dispose();
        }
    }

    /// <summary>Reaches the forms' private controls and answers their message boxes.</summary>
    static class Ui
    {
        /// <summary>
        /// Two methods with three runs each on the same model (5 adjustable parameters), and two more
        /// Genetic runs with 7. Every Genetic run of 5 reaches 95 at time 200.
        /// </summary>
        public const string Sample = @"
insert into Method values (1, 'Genetic'), (2, 'Gradient');
insert into Profile values (1, 'Genetic profile', 1, 10, 20, 30, 5, 'Time', 'Fitness'),
 (2, 'Gradient profile', 2, 10, 20, 30, 5, 'Time', 'Fitness'), (3, 'Genetic seven', 1, 10, 20, 30, 7, 'Time', 'Fitness');
insert into Optimization values (1, 1), (2, 1), (3, 1), (4, 2), (5, 2), (6, 2), (7, 3), (8, 3);
insert into Data(id_optimization, x_value, y_value) values
 (1, 0, 10), (1, 100, 40), (1, 200, 95), (1, 300, 95),
 (2, 0, 12), (2, 100, 35), (2, 200, 95), (2, 300, 95),
 (3, 0, 8), (3, 100, 45), (3, 200, 95), (3, 300, 95),
 (4, 0, 10), (4, 100, 20), (4, 200, 30), (4, 300, 50),
 (5, 0, 9), (5, 100, 25), (5, 200, 40), (5, 300, 55),
 (6, 0, 11), (6, 100, 22), (6, 200, 35), (6, 300, 60),
 (7, 0, 10), (7, 100, 20), (7, 200, 30), (7, 300, 50),
 (8, 0, 9), (8, 100, 25), (8, 200, 40), (8, 300, 55);";

        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>Makes OptRezAnalyse.sdf in the working directory from the shipped schema and the given rows.</summary>
        public static void Database(string rows)
        {
            File.Delete("OptRezAnalyse.sdf");
            using (var connection = new SqliteConnection("Data Source=OptRezAnalyse.sdf;"))
            {
                connection.Open();
                using (var command = new SqliteCommand(File.ReadAllText("OptRezAnalyse.sql") + rows, connection))
                {
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>The points of a curve as "x/y" texts.</summary>
        public static string[] Points(CurveItem curve)
        {
            return Enumerable.Range(0, curve.Points.Count).Select(i => curve.Points[i].X + "/" + Math.Round(curve.Points[i].Y, 2)).ToArray();
        }

        /// <summary>Sets the form's report name to a temporary path and deletes the report files it would get.</summary>
        public static string Report(Form form, string name, params string[] suffixes)
        {
            name = Path.Combine(Path.GetTempPath(), name);
            foreach (string suffix in suffixes)
                File.Delete(name + suffix);
            Get<SaveFileDialog>(form, "saveFileDialog1").FileName = name;
            return name;
        }

        public static T Get<T>(object form, string field)
        {
            return (T)form.GetType().GetField(field, Private).GetValue(form);
        }

        public static object Call(object form, string method, params object[] args)
        {
            return form.GetType().GetMethod(method, Private).Invoke(form, args);
        }

        /// <summary>Sets the control's text and runs the form's Validating handler on it; returns whether it cancelled.</summary>
        public static bool Refused(Form form, string handler, Control control, string text)
        {
            control.Text = text;
            var e = new CancelEventArgs();
            Call(form, handler, control, e);
            return e.Cancel;
        }

        /// <summary>Runs the action, answering every message box it shows with Yes; returns the boxes' texts.</summary>
        public static List<string> Answering(Action action)
        {
            var texts = new List<string>();
            var timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                foreach (Form form in new List<Form>(Application.OpenForms.Cast<Form>()))
                {
                    FieldInfo text = form.GetType().GetField("msgbox_text", Private);
                    if (text != null && form.DialogResult == DialogResult.None)
                    {
                        texts.Add((string)text.GetValue(form));
                        form.DialogResult = DialogResult.Yes;
                    }
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Dispose();
            }
            return texts;
        }
    }
}
