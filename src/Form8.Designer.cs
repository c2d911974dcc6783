using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZedGraph;

namespace OptRezAnalyse
{
    public partial class Form8 : Form
    {
        /// <summary>
        /// Layout stays suspended on every container until all children are placed.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            comboBox1 = new System.Windows.Forms.ComboBox();
            label8 = new System.Windows.Forms.Label();
            label7 = new System.Windows.Forms.Label();
            label6 = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            groupBox1 = new System.Windows.Forms.GroupBox();
            comboBox7 = new System.Windows.Forms.ComboBox();
            label2 = new System.Windows.Forms.Label();
            comboBox6 = new System.Windows.Forms.ComboBox();
            label1 = new System.Windows.Forms.Label();
            comboBox5 = new System.Windows.Forms.ComboBox();
            comboBox4 = new System.Windows.Forms.ComboBox();
            comboBox3 = new System.Windows.Forms.ComboBox();
            comboBox2 = new System.Windows.Forms.ComboBox();
            button1 = new System.Windows.Forms.Button();
            zedGraphControl1 = new ZedGraph.ZedGraphControl();
            errorProvider1 = new System.Windows.Forms.ErrorProvider(components);
            listBox1 = new System.Windows.Forms.ListBox();
            button2 = new System.Windows.Forms.Button();
            label3 = new System.Windows.Forms.Label();
            listBox2 = new System.Windows.Forms.ListBox();
            label9 = new System.Windows.Forms.Label();
            label10 = new System.Windows.Forms.Label();
            comboBox8 = new System.Windows.Forms.ComboBox();
            checkBox1 = new System.Windows.Forms.CheckBox();
            groupBox2 = new System.Windows.Forms.GroupBox();
            button3 = new System.Windows.Forms.Button();
            comboBox18 = new System.Windows.Forms.ComboBox();
            label20 = new System.Windows.Forms.Label();
            comboBox9 = new System.Windows.Forms.ComboBox();
            label11 = new System.Windows.Forms.Label();
            comboBox10 = new System.Windows.Forms.ComboBox();
            label12 = new System.Windows.Forms.Label();
            comboBox11 = new System.Windows.Forms.ComboBox();
            comboBox12 = new System.Windows.Forms.ComboBox();
            comboBox13 = new System.Windows.Forms.ComboBox();
            comboBox14 = new System.Windows.Forms.ComboBox();
            label13 = new System.Windows.Forms.Label();
            label14 = new System.Windows.Forms.Label();
            comboBox15 = new System.Windows.Forms.ComboBox();
            label15 = new System.Windows.Forms.Label();
            label16 = new System.Windows.Forms.Label();
            label17 = new System.Windows.Forms.Label();
            textBox5 = new System.Windows.Forms.TextBox();
            label18 = new System.Windows.Forms.Label();
            groupBox3 = new System.Windows.Forms.GroupBox();
            listBox3 = new System.Windows.Forms.ListBox();
            label23 = new System.Windows.Forms.Label();
            label22 = new System.Windows.Forms.Label();
            label21 = new System.Windows.Forms.Label();
            groupBox4 = new System.Windows.Forms.GroupBox();
            label25 = new System.Windows.Forms.Label();
            label26 = new System.Windows.Forms.Label();
            label27 = new System.Windows.Forms.Label();
            label28 = new System.Windows.Forms.Label();
            groupBox5 = new System.Windows.Forms.GroupBox();
            label29 = new System.Windows.Forms.Label();
            label30 = new System.Windows.Forms.Label();
            label31 = new System.Windows.Forms.Label();
            label32 = new System.Windows.Forms.Label();
            radioButton1 = new System.Windows.Forms.RadioButton();
            groupBox6 = new System.Windows.Forms.GroupBox();
            textBox2 = new System.Windows.Forms.TextBox();
            textBox1 = new System.Windows.Forms.TextBox();
            radioButton2 = new System.Windows.Forms.RadioButton();
            groupBox7 = new System.Windows.Forms.GroupBox();
            textBox3 = new System.Windows.Forms.TextBox();
            textBox4 = new System.Windows.Forms.TextBox();
            radioButton3 = new System.Windows.Forms.RadioButton();
            radioButton4 = new System.Windows.Forms.RadioButton();
            tabControl1 = new System.Windows.Forms.TabControl();
            tabPage1 = new System.Windows.Forms.TabPage();
            tabPage2 = new System.Windows.Forms.TabPage();
            groupBox8 = new System.Windows.Forms.GroupBox();
            label19 = new System.Windows.Forms.Label();
            trackBar1 = new System.Windows.Forms.TrackBar();
            radioButton8 = new System.Windows.Forms.RadioButton();
            radioButton7 = new System.Windows.Forms.RadioButton();
            radioButton6 = new System.Windows.Forms.RadioButton();
            radioButton5 = new System.Windows.Forms.RadioButton();
            button4 = new System.Windows.Forms.Button();
            checkBox2 = new System.Windows.Forms.CheckBox();
            checkBox3 = new System.Windows.Forms.CheckBox();
            saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(errorProvider1)).BeginInit();
            groupBox2.SuspendLayout();
            groupBox3.SuspendLayout();
            groupBox4.SuspendLayout();
            groupBox5.SuspendLayout();
            groupBox6.SuspendLayout();
            groupBox7.SuspendLayout();
            tabControl1.SuspendLayout();
            tabPage1.SuspendLayout();
            tabPage2.SuspendLayout();
            groupBox8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(trackBar1)).BeginInit();
            SuspendLayout();

            comboBox1.FormattingEnabled = true;
            comboBox1.Location = new System.Drawing.Point(177, 22);
            comboBox1.Name = "comboBox1";
            comboBox1.Size = new System.Drawing.Size(82, 21);
            comboBox1.TabIndex = 0;
            comboBox1.Validating += new System.ComponentModel.CancelEventHandler(comboBox1_Validating);

            label8.AutoSize = true;
            label8.Location = new System.Drawing.Point(69, 126);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(102, 13);
            label8.TabIndex = 20;
            label8.Text = "Optimization method";

            label7.AutoSize = true;
            label7.Location = new System.Drawing.Point(9, 100);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(162, 13);
            label7.TabIndex = 19;
            label7.Text = "Number of adjustable parameters";

            label6.AutoSize = true;
            label6.Location = new System.Drawing.Point(60, 74);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(111, 13);
            label6.TabIndex = 18;
            label6.Text = "Number of parameters";

            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(69, 48);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(102, 13);
            label5.TabIndex = 17;
            label5.Text = "Number of reactions";

            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(59, 25);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(112, 13);
            label4.TabIndex = 16;
            label4.Text = "Number of metabolites";

            // groupBox1
            groupBox1.Controls.Add(comboBox7);
            groupBox1.Controls.Add(label2);
            groupBox1.Controls.Add(comboBox6);
            groupBox1.Controls.Add(label1);
            groupBox1.Controls.Add(comboBox5);
            groupBox1.Controls.Add(comboBox4);
            groupBox1.Controls.Add(comboBox3);
            groupBox1.Controls.Add(comboBox2);
            groupBox1.Controls.Add(label7);
            groupBox1.Controls.Add(label8);
            groupBox1.Controls.Add(comboBox1);
            groupBox1.Controls.Add(label4);
            groupBox1.Controls.Add(label5);
            groupBox1.Controls.Add(label6);
            groupBox1.Controls.Add(button1);
            groupBox1.Location = new System.Drawing.Point(6, 6);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(386, 208);
            groupBox1.TabIndex = 21;
            groupBox1.TabStop = false;
            groupBox1.Text = "User data";

            comboBox7.FormattingEnabled = true;
            comboBox7.Location = new System.Drawing.Point(177, 176);
            comboBox7.Name = "comboBox7";
            comboBox7.Size = new System.Drawing.Size(200, 21);
            comboBox7.TabIndex = 29;
            comboBox7.SelectedIndexChanged += new System.EventHandler(comboBox7_SelectedIndexChanged);
            comboBox7.Validating += new System.ComponentModel.CancelEventHandler(comboBox7_Validating);

            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(117, 179);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(54, 13);
            label2.TabIndex = 28;
            label2.Text = "Y axis title";

            comboBox6.FormattingEnabled = true;
            comboBox6.Location = new System.Drawing.Point(177, 149);
            comboBox6.Name = "comboBox6";
            comboBox6.Size = new System.Drawing.Size(200, 21);
            comboBox6.TabIndex = 27;
            comboBox6.SelectedIndexChanged += new System.EventHandler(comboBox6_SelectedIndexChanged);
            comboBox6.Validating += new System.ComponentModel.CancelEventHandler(comboBox6_Validating);

            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(117, 152);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(54, 13);
            label1.TabIndex = 26;
            label1.Text = "X axis title";

            comboBox5.FormattingEnabled = true;
            comboBox5.Location = new System.Drawing.Point(177, 123);
            comboBox5.Name = "comboBox5";
            comboBox5.Size = new System.Drawing.Size(200, 21);
            comboBox5.TabIndex = 25;
            comboBox5.TextChanged += new System.EventHandler(comboBox5_TextChanged);
            comboBox5.Validating += new System.ComponentModel.CancelEventHandler(comboBox5_Validating);

            comboBox4.FormattingEnabled = true;
            comboBox4.Location = new System.Drawing.Point(177, 97);
            comboBox4.Name = "comboBox4";
            comboBox4.Size = new System.Drawing.Size(82, 21);
            comboBox4.TabIndex = 24;
            comboBox4.Validating += new System.ComponentModel.CancelEventHandler(comboBox4_Validating);

            comboBox3.FormattingEnabled = true;
            comboBox3.Location = new System.Drawing.Point(177, 71);
            comboBox3.Name = "comboBox3";
            comboBox3.Size = new System.Drawing.Size(82, 21);
            comboBox3.TabIndex = 23;
            comboBox3.Validating += new System.ComponentModel.CancelEventHandler(comboBox3_Validating);

            comboBox2.FormattingEnabled = true;
            comboBox2.Location = new System.Drawing.Point(177, 45);
            comboBox2.Name = "comboBox2";
            comboBox2.Size = new System.Drawing.Size(82, 21);
            comboBox2.TabIndex = 22;
            comboBox2.Validating += new System.ComponentModel.CancelEventHandler(comboBox2_Validating);

            button1.Location = new System.Drawing.Point(287, 48);
            button1.Name = "button1";
            button1.Size = new System.Drawing.Size(75, 23);
            button1.TabIndex = 23;
            button1.Text = "Analyze";
            button1.UseVisualStyleBackColor = true;
            button1.Click += new System.EventHandler(button1_Click);

            // zedGraphControl1
            zedGraphControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            zedGraphControl1.Location = new System.Drawing.Point(452, 7);
            zedGraphControl1.Name = "zedGraphControl1";
            zedGraphControl1.ScrollGrace = 0;
            zedGraphControl1.ScrollMaxX = 0;
            zedGraphControl1.ScrollMaxY = 0;
            zedGraphControl1.ScrollMaxY2 = 0;
            zedGraphControl1.ScrollMinX = 0;
            zedGraphControl1.ScrollMinY = 0;
            zedGraphControl1.ScrollMinY2 = 0;
            zedGraphControl1.Size = new System.Drawing.Size(820, 733);
            zedGraphControl1.TabIndex = 22;

            errorProvider1.ContainerControl = this;

            listBox1.FormattingEnabled = true;
            listBox1.Location = new System.Drawing.Point(1, 245);
            listBox1.Name = "listBox1";
            listBox1.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            listBox1.Size = new System.Drawing.Size(100, 108);
            listBox1.TabIndex = 24;

            button2.Location = new System.Drawing.Point(245, 272);
            button2.Name = "button2";
            button2.Size = new System.Drawing.Size(75, 23);
            button2.TabIndex = 25;
            button2.Text = "Draw series";
            button2.UseVisualStyleBackColor = true;
            button2.Click += new System.EventHandler(button2_Click);

            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(1, 229);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(111, 13);
            label3.TabIndex = 29;
            label3.Text = "Adjustable parameters";

            listBox2.FormattingEnabled = true;
            listBox2.Location = new System.Drawing.Point(117, 245);
            listBox2.Name = "listBox2";
            listBox2.Size = new System.Drawing.Size(120, 108);
            listBox2.TabIndex = 30;
            listBox2.SelectedIndexChanged += new System.EventHandler(listBox2_SelectedIndexChanged);

            label9.AutoSize = true;
            label9.Location = new System.Drawing.Point(117, 229);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(36, 13);
            label9.TabIndex = 31;
            label9.Text = "Series";

            label10.AutoSize = true;
            label10.Location = new System.Drawing.Point(242, 229);
            label10.Name = "label10";
            label10.Size = new System.Drawing.Size(75, 13);
            label10.TabIndex = 32;
            label10.Text = "Color of sieries";

            comboBox8.FormattingEnabled = true;
            comboBox8.Location = new System.Drawing.Point(243, 245);
            comboBox8.Name = "comboBox8";
            comboBox8.Size = new System.Drawing.Size(149, 21);
            comboBox8.TabIndex = 33;
            comboBox8.SelectedIndexChanged += new System.EventHandler(comboBox8_SelectedIndexChanged);

            checkBox1.AutoSize = true;
            checkBox1.Checked = true;
            checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBox1.Location = new System.Drawing.Point(295, 179);
            checkBox1.Name = "checkBox1";
            checkBox1.Size = new System.Drawing.Size(108, 17);
            checkBox1.TabIndex = 34;
            checkBox1.Text = "Logarithmic scale";
            checkBox1.UseVisualStyleBackColor = true;
            checkBox1.CheckedChanged += new System.EventHandler(checkBox1_CheckedChanged);

            // groupBox2
            groupBox2.Controls.Add(button3);
            groupBox2.Controls.Add(comboBox18);
            groupBox2.Controls.Add(label20);
            groupBox2.Controls.Add(comboBox9);
            groupBox2.Controls.Add(label11);
            groupBox2.Controls.Add(comboBox10);
            groupBox2.Controls.Add(label12);
            groupBox2.Controls.Add(comboBox11);
            groupBox2.Controls.Add(comboBox12);
            groupBox2.Controls.Add(comboBox13);
            groupBox2.Controls.Add(comboBox14);
            groupBox2.Controls.Add(label13);
            groupBox2.Controls.Add(label14);
            groupBox2.Controls.Add(comboBox15);
            groupBox2.Controls.Add(label15);
            groupBox2.Controls.Add(label16);
            groupBox2.Controls.Add(label17);
            groupBox2.Location = new System.Drawing.Point(6, 8);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new System.Drawing.Size(387, 272);
            groupBox2.TabIndex = 36;
            groupBox2.TabStop = false;
            groupBox2.Text = "Compare two methods";

            button3.Location = new System.Drawing.Point(266, 243);
            button3.Name = "button3";
            button3.Size = new System.Drawing.Size(105, 23);
            button3.TabIndex = 37;
            button3.Text = "Compare methods";
            button3.UseVisualStyleBackColor = true;
            button3.Click += new System.EventHandler(button3_Click);

            comboBox18.FormattingEnabled = true;
            comboBox18.Location = new System.Drawing.Point(174, 150);
            comboBox18.Name = "comboBox18";
            comboBox18.Size = new System.Drawing.Size(200, 21);
            comboBox18.TabIndex = 31;
            comboBox18.TextChanged += new System.EventHandler(comboBox11_TextChanged);
            comboBox18.Validating += new System.ComponentModel.CancelEventHandler(comboBox18_Validating);

            label20.AutoSize = true;
            label20.Location = new System.Drawing.Point(57, 153);
            label20.Name = "label20";
            label20.Size = new System.Drawing.Size(111, 13);
            label20.TabIndex = 30;
            label20.Text = "Optimization method 2";

            comboBox9.FormattingEnabled = true;
            comboBox9.Location = new System.Drawing.Point(174, 204);
            comboBox9.Name = "comboBox9";
            comboBox9.Size = new System.Drawing.Size(200, 21);
            comboBox9.TabIndex = 29;
            comboBox9.SelectedIndexChanged += new System.EventHandler(comboBox9_SelectedIndexChanged);
            comboBox9.Validating += new System.ComponentModel.CancelEventHandler(comboBox9_Validating);

            label11.AutoSize = true;
            label11.Location = new System.Drawing.Point(114, 207);
            label11.Name = "label11";
            label11.Size = new System.Drawing.Size(54, 13);
            label11.TabIndex = 28;
            label11.Text = "Y axis title";

            comboBox10.FormattingEnabled = true;
            comboBox10.Location = new System.Drawing.Point(174, 177);
            comboBox10.Name = "comboBox10";
            comboBox10.Size = new System.Drawing.Size(200, 21);
            comboBox10.TabIndex = 27;
            comboBox10.SelectedIndexChanged += new System.EventHandler(comboBox10_SelectedIndexChanged);
            comboBox10.Validating += new System.ComponentModel.CancelEventHandler(comboBox10_Validating);

            label12.AutoSize = true;
            label12.Location = new System.Drawing.Point(114, 180);
            label12.Name = "label12";
            label12.Size = new System.Drawing.Size(54, 13);
            label12.TabIndex = 26;
            label12.Text = "X axis title";

            comboBox11.FormattingEnabled = true;
            comboBox11.Location = new System.Drawing.Point(174, 123);
            comboBox11.Name = "comboBox11";
            comboBox11.Size = new System.Drawing.Size(200, 21);
            comboBox11.TabIndex = 25;
            comboBox11.TextChanged += new System.EventHandler(comboBox11_TextChanged);
            comboBox11.Validating += new System.ComponentModel.CancelEventHandler(comboBox11_Validating);

            comboBox12.FormattingEnabled = true;
            comboBox12.Location = new System.Drawing.Point(174, 97);
            comboBox12.Name = "comboBox12";
            comboBox12.Size = new System.Drawing.Size(82, 21);
            comboBox12.TabIndex = 24;
            comboBox12.Validating += new System.ComponentModel.CancelEventHandler(comboBox12_Validating);

            comboBox13.FormattingEnabled = true;
            comboBox13.Location = new System.Drawing.Point(174, 71);
            comboBox13.Name = "comboBox13";
            comboBox13.Size = new System.Drawing.Size(82, 21);
            comboBox13.TabIndex = 23;
            comboBox13.Validating += new System.ComponentModel.CancelEventHandler(comboBox13_Validating);

            comboBox14.FormattingEnabled = true;
            comboBox14.Location = new System.Drawing.Point(174, 45);
            comboBox14.Name = "comboBox14";
            comboBox14.Size = new System.Drawing.Size(82, 21);
            comboBox14.TabIndex = 22;
            comboBox14.Validating += new System.ComponentModel.CancelEventHandler(comboBox14_Validating);

            label13.AutoSize = true;
            label13.Location = new System.Drawing.Point(6, 100);
            label13.Name = "label13";
            label13.Size = new System.Drawing.Size(162, 13);
            label13.TabIndex = 19;
            label13.Text = "Number of adjustable parameters";

            label14.AutoSize = true;
            label14.Location = new System.Drawing.Point(57, 126);
            label14.Name = "label14";
            label14.Size = new System.Drawing.Size(111, 13);
            label14.TabIndex = 20;
            label14.Text = "Optimization method 1";

            comboBox15.FormattingEnabled = true;
            comboBox15.Location = new System.Drawing.Point(174, 23);
            comboBox15.Name = "comboBox15";
            comboBox15.Size = new System.Drawing.Size(82, 21);
            comboBox15.TabIndex = 0;
            comboBox15.Validating += new System.ComponentModel.CancelEventHandler(comboBox15_Validating);

            label15.AutoSize = true;
            label15.Location = new System.Drawing.Point(56, 25);
            label15.Name = "label15";
            label15.Size = new System.Drawing.Size(112, 13);
            label15.TabIndex = 16;
            label15.Text = "Number of metabolites";

            label16.AutoSize = true;
            label16.Location = new System.Drawing.Point(66, 48);
            label16.Name = "label16";
            label16.Size = new System.Drawing.Size(102, 13);
            label16.TabIndex = 17;
            label16.Text = "Number of reactions";

            label17.AutoSize = true;
            label17.Location = new System.Drawing.Point(57, 74);
            label17.Name = "label17";
            label17.Size = new System.Drawing.Size(111, 13);
            label17.TabIndex = 18;
            label17.Text = "Number of parameters";

            textBox5.Location = new System.Drawing.Point(295, 153);
            textBox5.Name = "textBox5";
            textBox5.Size = new System.Drawing.Size(100, 20);
            textBox5.TabIndex = 39;
            textBox5.Text = "50";
            textBox5.Validating += new System.ComponentModel.CancelEventHandler(textBox5_Validating);

            label18.AutoSize = true;
            label18.Location = new System.Drawing.Point(293, 137);
            label18.Name = "label18";
            label18.Size = new System.Drawing.Size(119, 13);
            label18.TabIndex = 38;
            label18.Text = "Discretization step (sec)";

            groupBox3.Controls.Add(listBox3);
            groupBox3.Controls.Add(label23);
            groupBox3.Controls.Add(label22);
            groupBox3.Controls.Add(label21);
            groupBox3.Location = new System.Drawing.Point(5, 358);
            groupBox3.Name = "groupBox3";
            groupBox3.Size = new System.Drawing.Size(200, 106);
            groupBox3.TabIndex = 41;
            groupBox3.TabStop = false;
            groupBox3.Text = "Best result over all methods";

            listBox3.FormattingEnabled = true;
            listBox3.Location = new System.Drawing.Point(75, 18);
            listBox3.Name = "listBox3";
            listBox3.Size = new System.Drawing.Size(120, 56);
            listBox3.TabIndex = 44;

            label23.AutoSize = true;
            label23.Location = new System.Drawing.Point(72, 79);
            label23.Name = "label23";
            label23.Size = new System.Drawing.Size(34, 13);
            label23.TabIndex = 43;
            label23.Text = "Value";

            label22.AutoSize = true;
            label22.Location = new System.Drawing.Point(6, 79);
            label22.Name = "label22";
            label22.Size = new System.Drawing.Size(60, 13);
            label22.TabIndex = 43;
            label22.Text = "Best value:";

            label21.AutoSize = true;
            label21.Location = new System.Drawing.Point(15, 22);
            label21.Name = "label21";
            label21.Size = new System.Drawing.Size(51, 13);
            label21.TabIndex = 42;
            label21.Text = "Methods:";

            groupBox4.Controls.Add(label25);
            groupBox4.Controls.Add(label26);
            groupBox4.Controls.Add(label27);
            groupBox4.Controls.Add(label28);
            groupBox4.Location = new System.Drawing.Point(5, 286);
            groupBox4.Name = "groupBox4";
            groupBox4.Size = new System.Drawing.Size(195, 66);
            groupBox4.TabIndex = 42;
            groupBox4.TabStop = false;
            groupBox4.Text = "Nr 1 method's result";

            label25.AutoSize = true;
            label25.Location = new System.Drawing.Point(72, 22);
            label25.Name = "label25";
            label25.Size = new System.Drawing.Size(43, 13);
            label25.TabIndex = 43;
            label25.Text = "Method";

            label26.AutoSize = true;
            label26.Location = new System.Drawing.Point(72, 45);
            label26.Name = "label26";
            label26.Size = new System.Drawing.Size(34, 13);
            label26.TabIndex = 43;
            label26.Text = "Value";

            label27.AutoSize = true;
            label27.Location = new System.Drawing.Point(6, 45);
            label27.Name = "label27";
            label27.Size = new System.Drawing.Size(60, 13);
            label27.TabIndex = 43;
            label27.Text = "Best value:";

            label28.AutoSize = true;
            label28.Location = new System.Drawing.Point(28, 22);
            label28.Name = "label28";
            label28.Size = new System.Drawing.Size(38, 13);
            label28.TabIndex = 42;
            label28.Text = "Name:";

            groupBox5.Controls.Add(label29);
            groupBox5.Controls.Add(label30);
            groupBox5.Controls.Add(label31);
            groupBox5.Controls.Add(label32);
            groupBox5.Location = new System.Drawing.Point(206, 286);
            groupBox5.Name = "groupBox5";
            groupBox5.Size = new System.Drawing.Size(195, 66);
            groupBox5.TabIndex = 43;
            groupBox5.TabStop = false;
            groupBox5.Text = "Nr 2 method's result";

            label29.AutoSize = true;
            label29.Location = new System.Drawing.Point(72, 22);
            label29.Name = "label29";
            label29.Size = new System.Drawing.Size(43, 13);
            label29.TabIndex = 43;
            label29.Text = "Method";

            label30.AutoSize = true;
            label30.Location = new System.Drawing.Point(72, 45);
            label30.Name = "label30";
            label30.Size = new System.Drawing.Size(34, 13);
            label30.TabIndex = 43;
            label30.Text = "Value";

            label31.AutoSize = true;
            label31.Location = new System.Drawing.Point(6, 45);
            label31.Name = "label31";
            label31.Size = new System.Drawing.Size(60, 13);
            label31.TabIndex = 43;
            label31.Text = "Best value:";

            label32.AutoSize = true;
            label32.Location = new System.Drawing.Point(28, 22);
            label32.Name = "label32";
            label32.Size = new System.Drawing.Size(38, 13);
            label32.TabIndex = 42;
            label32.Text = "Name:";

            radioButton1.AutoSize = true;
            radioButton1.Checked = true;
            radioButton1.Location = new System.Drawing.Point(6, 18);
            radioButton1.Name = "radioButton1";
            radioButton1.Size = new System.Drawing.Size(210, 17);
            radioButton1.TabIndex = 44;
            radioButton1.TabStop = true;
            radioButton1.Text = "Use automaticaly calculated best value";
            radioButton1.UseVisualStyleBackColor = true;

            groupBox6.Controls.Add(textBox2);
            groupBox6.Controls.Add(textBox1);
            groupBox6.Controls.Add(radioButton2);
            groupBox6.Controls.Add(radioButton1);
            groupBox6.Location = new System.Drawing.Point(233, 7);
            groupBox6.Name = "groupBox6";
            groupBox6.Size = new System.Drawing.Size(218, 106);
            groupBox6.TabIndex = 45;
            groupBox6.TabStop = false;
            groupBox6.Text = "Choose appropriate option for you";

            textBox2.Location = new System.Drawing.Point(71, 80);
            textBox2.Name = "textBox2";
            textBox2.Size = new System.Drawing.Size(100, 20);
            textBox2.TabIndex = 47;
            textBox2.Validating += new System.ComponentModel.CancelEventHandler(textBox2_Validating);

            textBox1.Location = new System.Drawing.Point(71, 38);
            textBox1.Name = "textBox1";
            textBox1.ReadOnly = true;
            textBox1.Size = new System.Drawing.Size(100, 20);
            textBox1.TabIndex = 46;

            radioButton2.AutoSize = true;
            radioButton2.Location = new System.Drawing.Point(6, 64);
            radioButton2.Name = "radioButton2";
            radioButton2.Size = new System.Drawing.Size(110, 17);
            radioButton2.TabIndex = 46;
            radioButton2.Text = "Use custom value";
            radioButton2.UseVisualStyleBackColor = true;

            groupBox7.Controls.Add(textBox3);
            groupBox7.Controls.Add(textBox4);
            groupBox7.Controls.Add(radioButton3);
            groupBox7.Controls.Add(radioButton4);
            groupBox7.Location = new System.Drawing.Point(5, 7);
            groupBox7.Name = "groupBox7";
            groupBox7.Size = new System.Drawing.Size(222, 106);
            groupBox7.TabIndex = 47;
            groupBox7.TabStop = false;
            groupBox7.Text = "Choose appropriate option for you";

            textBox3.Location = new System.Drawing.Point(71, 80);
            textBox3.Name = "textBox3";
            textBox3.Size = new System.Drawing.Size(100, 20);
            textBox3.TabIndex = 47;
            textBox3.Validating += new System.ComponentModel.CancelEventHandler(textBox3_Validating);

            textBox4.Location = new System.Drawing.Point(71, 38);
            textBox4.Name = "textBox4";
            textBox4.ReadOnly = true;
            textBox4.Size = new System.Drawing.Size(100, 20);
            textBox4.TabIndex = 46;

            radioButton3.AutoSize = true;
            radioButton3.Location = new System.Drawing.Point(6, 64);
            radioButton3.Name = "radioButton3";
            radioButton3.Size = new System.Drawing.Size(110, 17);
            radioButton3.TabIndex = 46;
            radioButton3.Text = "Use custom value";
            radioButton3.UseVisualStyleBackColor = true;

            radioButton4.AutoSize = true;
            radioButton4.Checked = true;
            radioButton4.Location = new System.Drawing.Point(6, 18);
            radioButton4.Name = "radioButton4";
            radioButton4.Size = new System.Drawing.Size(213, 17);
            radioButton4.TabIndex = 44;
            radioButton4.TabStop = true;
            radioButton4.Text = "Use automaticaly calculated initial value";
            radioButton4.UseVisualStyleBackColor = true;

            tabControl1.Controls.Add(tabPage1);
            tabControl1.Controls.Add(tabPage2);
            tabControl1.Location = new System.Drawing.Point(1, 243);
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;
            tabControl1.Size = new System.Drawing.Size(415, 497);
            tabControl1.TabIndex = 48;

            tabPage1.Controls.Add(groupBox2);
            tabPage1.Controls.Add(groupBox3);
            tabPage1.Controls.Add(groupBox5);
            tabPage1.Controls.Add(groupBox4);
            tabPage1.Location = new System.Drawing.Point(4, 22);
            tabPage1.Name = "tabPage1";
            tabPage1.Size = new System.Drawing.Size(407, 471);
            tabPage1.TabIndex = 0;
            tabPage1.Text = "Compare two methods";
            tabPage1.UseVisualStyleBackColor = true;

            tabPage2.Controls.Add(groupBox1);
            tabPage2.Controls.Add(listBox2);
            tabPage2.Controls.Add(listBox1);
            tabPage2.Controls.Add(button2);
            tabPage2.Controls.Add(label3);
            tabPage2.Controls.Add(label9);
            tabPage2.Controls.Add(label10);
            tabPage2.Controls.Add(comboBox8);
            tabPage2.Location = new System.Drawing.Point(4, 22);
            tabPage2.Name = "tabPage2";
            tabPage2.Size = new System.Drawing.Size(407, 471);
            tabPage2.TabIndex = 0;
            tabPage2.Text = "Analyze method";
            tabPage2.UseVisualStyleBackColor = true;

            groupBox8.Controls.Add(label19);
            groupBox8.Controls.Add(trackBar1);
            groupBox8.Controls.Add(radioButton8);
            groupBox8.Controls.Add(radioButton7);
            groupBox8.Controls.Add(radioButton6);
            groupBox8.Controls.Add(radioButton5);
            groupBox8.Location = new System.Drawing.Point(5, 119);
            groupBox8.Name = "groupBox8";
            groupBox8.Size = new System.Drawing.Size(253, 118);
            groupBox8.TabIndex = 49;
            groupBox8.TabStop = false;
            groupBox8.Text = "Error bars";

            label19.AutoSize = true;
            label19.Location = new System.Drawing.Point(141, 16);
            label19.Name = "label19";
            label19.Size = new System.Drawing.Size(101, 13);
            label19.TabIndex = 51;
            label19.Text = "Density of error bars";

            trackBar1.Location = new System.Drawing.Point(138, 32);
            trackBar1.Maximum = 5;
            trackBar1.Name = "trackBar1";
            trackBar1.Size = new System.Drawing.Size(104, 45);
            trackBar1.TabIndex = 50;
            trackBar1.Scroll += new System.EventHandler(trackBar1_Scroll);

            radioButton8.AutoSize = true;
            radioButton8.Location = new System.Drawing.Point(6, 86);
            radioButton8.Name = "radioButton8";
            radioButton8.Size = new System.Drawing.Size(138, 17);
            radioButton8.TabIndex = 3;
            radioButton8.TabStop = true;
            radioButton8.Text = "95% confidence interval";
            radioButton8.UseVisualStyleBackColor = true;
            radioButton8.CheckedChanged += new System.EventHandler(radioButton8_CheckedChanged);

            radioButton7.AutoSize = true;
            radioButton7.Location = new System.Drawing.Point(6, 63);
            radioButton7.Name = "radioButton7";
            radioButton7.Size = new System.Drawing.Size(92, 17);
            radioButton7.TabIndex = 2;
            radioButton7.TabStop = true;
            radioButton7.Text = "Standard error";
            radioButton7.UseVisualStyleBackColor = true;
            radioButton7.CheckedChanged += new System.EventHandler(radioButton7_CheckedChanged);

            radioButton6.AutoSize = true;
            radioButton6.Location = new System.Drawing.Point(6, 42);
            radioButton6.Name = "radioButton6";
            radioButton6.Size = new System.Drawing.Size(114, 17);
            radioButton6.TabIndex = 1;
            radioButton6.TabStop = true;
            radioButton6.Text = "Standard deviation";
            radioButton6.UseVisualStyleBackColor = true;
            radioButton6.CheckedChanged += new System.EventHandler(radioButton6_CheckedChanged);

            radioButton5.AutoSize = true;
            radioButton5.Checked = true;
            radioButton5.Location = new System.Drawing.Point(6, 19);
            radioButton5.Name = "radioButton5";
            radioButton5.Size = new System.Drawing.Size(86, 17);
            radioButton5.TabIndex = 0;
            radioButton5.TabStop = true;
            radioButton5.Text = "No error bars";
            radioButton5.UseVisualStyleBackColor = true;
            radioButton5.CheckedChanged += new System.EventHandler(radioButton5_CheckedChanged);

            button4.Location = new System.Drawing.Point(296, 111);
            button4.Name = "button4";
            button4.Size = new System.Drawing.Size(75, 23);
            button4.TabIndex = 50;
            button4.Text = "Redraw";
            button4.UseVisualStyleBackColor = true;
            button4.Click += new System.EventHandler(button4_Click_1);

            checkBox2.AutoSize = true;
            checkBox2.Location = new System.Drawing.Point(295, 203);
            checkBox2.Name = "checkBox2";
            checkBox2.Size = new System.Drawing.Size(139, 17);
            checkBox2.TabIndex = 61;
            checkBox2.Text = "Stepwise representation";
            checkBox2.UseVisualStyleBackColor = true;
            checkBox2.CheckedChanged += new System.EventHandler(checkBox2_CheckedChanged);

            checkBox3.AutoSize = true;
            checkBox3.Location = new System.Drawing.Point(295, 226);
            checkBox3.Name = "checkBox3";
            checkBox3.Size = new System.Drawing.Size(87, 17);
            checkBox3.TabIndex = 62;
            checkBox3.Text = "Create report";
            checkBox3.UseVisualStyleBackColor = true;
            checkBox3.CheckedChanged += new System.EventHandler(checkBox3_CheckedChanged);

            // Form8
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1284, 752);
            Controls.Add(checkBox3);
            Controls.Add(checkBox2);
            Controls.Add(button4);
            Controls.Add(groupBox8);
            Controls.Add(tabControl1);
            Controls.Add(groupBox7);
            Controls.Add(textBox5);
            Controls.Add(groupBox6);
            Controls.Add(label18);
            Controls.Add(zedGraphControl1);
            Controls.Add(checkBox1);
            MinimumSize = new System.Drawing.Size(1300, 790);
            Name = "Form8";
            Text = "Maximization analyzer";
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(errorProvider1)).EndInit();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            groupBox4.ResumeLayout(false);
            groupBox4.PerformLayout();
            groupBox5.ResumeLayout(false);
            groupBox5.PerformLayout();
            groupBox6.ResumeLayout(false);
            groupBox6.PerformLayout();
            groupBox7.ResumeLayout(false);
            groupBox7.PerformLayout();
            tabControl1.ResumeLayout(false);
            tabPage1.ResumeLayout(false);
            tabPage2.ResumeLayout(false);
            tabPage2.PerformLayout();
            groupBox8.ResumeLayout(false);
            groupBox8.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(trackBar1)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
