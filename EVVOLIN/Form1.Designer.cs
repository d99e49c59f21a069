namespace EVVOLIN
{
    public partial class Form1
    {
        /// <summary>
        /// The form's controls: every control the code names, with the grid columns it indexes
        /// and the handlers wired to their events.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dataGridView13 = new System.Windows.Forms.DataGridView();
            this.button11 = new System.Windows.Forms.Button();
            this.textBox87 = new System.Windows.Forms.TextBox();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.listBox2 = new System.Windows.Forms.ListBox();
            this.textBox12 = new System.Windows.Forms.TextBox();
            this.textBox13 = new System.Windows.Forms.TextBox();
            this.textBox103 = new System.Windows.Forms.TextBox();
            this.textBox104 = new System.Windows.Forms.TextBox();
            this.textBox105 = new System.Windows.Forms.TextBox();
            this.checkBox27 = new System.Windows.Forms.CheckBox();
            this.dateTimePicker4 = new System.Windows.Forms.DateTimePicker();
            this.dateTimePicker5 = new System.Windows.Forms.DateTimePicker();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.button8 = new System.Windows.Forms.Button();
            this.listBox5 = new System.Windows.Forms.ListBox();
            this.listBox4 = new System.Windows.Forms.ListBox();
            this.dataGridView4 = new System.Windows.Forms.DataGridView();
            this.button10 = new System.Windows.Forms.Button();
            this.listBox7 = new System.Windows.Forms.ListBox();
            this.listBox9 = new System.Windows.Forms.ListBox();
            this.textBox8 = new System.Windows.Forms.TextBox();
            this.textBox102 = new System.Windows.Forms.TextBox();
            this.textBox10 = new System.Windows.Forms.TextBox();
            this.button54 = new System.Windows.Forms.Button();
            this.dataGridView2 = new System.Windows.Forms.DataGridView();
            this.textBox143 = new System.Windows.Forms.TextBox();
            this.textBox144 = new System.Windows.Forms.TextBox();
            this.textBox94 = new System.Windows.Forms.TextBox();
            this.textBox95 = new System.Windows.Forms.TextBox();
            this.textBox149 = new System.Windows.Forms.TextBox();
            this.textBox150 = new System.Windows.Forms.TextBox();
            this.button56 = new System.Windows.Forms.Button();
            this.button51 = new System.Windows.Forms.Button();
            this.button12 = new System.Windows.Forms.Button();
            this.comboBox8 = new System.Windows.Forms.ComboBox();
            this.comboBox9 = new System.Windows.Forms.ComboBox();
            this.comboBox10 = new System.Windows.Forms.ComboBox();
            this.comboBox11 = new System.Windows.Forms.ComboBox();
            this.comboBox12 = new System.Windows.Forms.ComboBox();
            this.comboBox13 = new System.Windows.Forms.ComboBox();
            this.comboBox14 = new System.Windows.Forms.ComboBox();
            this.comboBox15 = new System.Windows.Forms.ComboBox();
            this.comboBox16 = new System.Windows.Forms.ComboBox();
            this.comboBox17 = new System.Windows.Forms.ComboBox();
            this.comboBox20 = new System.Windows.Forms.ComboBox();
            this.comboBox21 = new System.Windows.Forms.ComboBox();
            this.comboBox22 = new System.Windows.Forms.ComboBox();
            this.comboBox23 = new System.Windows.Forms.ComboBox();
            this.comboBox24 = new System.Windows.Forms.ComboBox();
            this.comboBox25 = new System.Windows.Forms.ComboBox();
            this.comboBox26 = new System.Windows.Forms.ComboBox();
            this.comboBox27 = new System.Windows.Forms.ComboBox();
            this.comboBox28 = new System.Windows.Forms.ComboBox();
            this.comboBox29 = new System.Windows.Forms.ComboBox();
            this.comboBox30 = new System.Windows.Forms.ComboBox();
            this.comboBox31 = new System.Windows.Forms.ComboBox();
            this.listBox8 = new System.Windows.Forms.ListBox();
            this.listBox10 = new System.Windows.Forms.ListBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.dateTimePicker6 = new System.Windows.Forms.DateTimePicker();
            this.dateTimePicker7 = new System.Windows.Forms.DateTimePicker();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.textBox16 = new System.Windows.Forms.TextBox();
            this.textBox17 = new System.Windows.Forms.TextBox();
            this.textBox11 = new System.Windows.Forms.TextBox();
            this.button4 = new System.Windows.Forms.Button();
            this.button5 = new System.Windows.Forms.Button();
            this.button6 = new System.Windows.Forms.Button();
            this.dataGridView8 = new System.Windows.Forms.DataGridView();
            this.dataGridView9 = new System.Windows.Forms.DataGridView();
            this.dataGridView10 = new System.Windows.Forms.DataGridView();
            this.dataGridView11 = new System.Windows.Forms.DataGridView();
            this.dataGridView12 = new System.Windows.Forms.DataGridView();
            this.label133 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.listBox6 = new System.Windows.Forms.ListBox();
            this.dataGridView3 = new System.Windows.Forms.DataGridView();
            this.button50 = new System.Windows.Forms.Button();
            this.dataGridView5 = new System.Windows.Forms.DataGridView();
            this.button52 = new System.Windows.Forms.Button();
            this.dataGridView16 = new System.Windows.Forms.DataGridView();
            this.dataGridView7 = new System.Windows.Forms.DataGridView();
            this.checkBox32 = new System.Windows.Forms.CheckBox();
            this.checkBox31 = new System.Windows.Forms.CheckBox();
            this.checkBox23 = new System.Windows.Forms.CheckBox();
            this.textBox91 = new System.Windows.Forms.TextBox();
            this.button68 = new System.Windows.Forms.Button();
            this.textBox153 = new System.Windows.Forms.TextBox();
            this.textBox154 = new System.Windows.Forms.TextBox();
            this.textBox155 = new System.Windows.Forms.TextBox();
            this.textBox156 = new System.Windows.Forms.TextBox();
            this.textBox157 = new System.Windows.Forms.TextBox();
            this.textBox85 = new System.Windows.Forms.TextBox();
            this.textBox86 = new System.Windows.Forms.TextBox();
            this.textBox101 = new System.Windows.Forms.TextBox();
            this.textBox152 = new System.Windows.Forms.TextBox();
            this.checkBox33 = new System.Windows.Forms.CheckBox();
            this.button7 = new System.Windows.Forms.Button();
            this.button9 = new System.Windows.Forms.Button();
            this.textBox9 = new System.Windows.Forms.TextBox();
            this.listBox3 = new System.Windows.Forms.ListBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.panel3 = new System.Windows.Forms.Panel();
            this.textBox99 = new System.Windows.Forms.TextBox();
            this.textBox100 = new System.Windows.Forms.TextBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.TabPage0 = new System.Windows.Forms.TabPage();
            this.TabPage1 = new System.Windows.Forms.TabPage();
            this.TabPage2 = new System.Windows.Forms.TabPage();
            this.TabPage3 = new System.Windows.Forms.TabPage();
            this.TabPage4 = new System.Windows.Forms.TabPage();
            this.TabPage5 = new System.Windows.Forms.TabPage();
            this.TabPage6 = new System.Windows.Forms.TabPage();
            this.TabPage7 = new System.Windows.Forms.TabPage();
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.excelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saatAralığıHareketleriToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.timer3 = new System.Windows.Forms.Timer(this.components);
            this.timer11 = new System.Windows.Forms.Timer(this.components);
            this.timer12 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.TabPage0);
            this.tabControl1.Controls.Add(this.TabPage1);
            this.tabControl1.Controls.Add(this.TabPage2);
            this.tabControl1.Controls.Add(this.TabPage3);
            this.tabControl1.Controls.Add(this.TabPage4);
            this.tabControl1.Controls.Add(this.TabPage5);
            this.tabControl1.Controls.Add(this.TabPage6);
            this.tabControl1.Controls.Add(this.TabPage7);
            this.tabControl1.Enabled = false;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(1200, 690);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.EnabledChanged += new System.EventHandler(this.tabControl1_EnabledChanged);
            this.tabControl1.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabControl1_Selecting);
            this.tabControl1.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabControl1_Selecting_1);
            // 
            // TabPage0
            // 
            this.TabPage0.Controls.Add(this.dataGridView13);
            this.TabPage0.Controls.Add(this.button11);
            this.TabPage0.Controls.Add(this.textBox87);
            this.TabPage0.Controls.Add(this.pictureBox5);
            this.TabPage0.Controls.Add(this.listBox1);
            this.TabPage0.Controls.Add(this.listBox2);
            this.TabPage0.Controls.Add(this.textBox12);
            this.TabPage0.Controls.Add(this.textBox13);
            this.TabPage0.Name = "TabPage0";
            this.TabPage0.Text = "İZLEME";
            this.TabPage0.UseVisualStyleBackColor = true;
            // 
            // TabPage1
            // 
            this.TabPage1.Controls.Add(this.textBox103);
            this.TabPage1.Controls.Add(this.textBox104);
            this.TabPage1.Controls.Add(this.textBox105);
            this.TabPage1.Controls.Add(this.checkBox27);
            this.TabPage1.Controls.Add(this.dateTimePicker4);
            this.TabPage1.Controls.Add(this.dateTimePicker5);
            this.TabPage1.Controls.Add(this.button1);
            this.TabPage1.Controls.Add(this.button2);
            this.TabPage1.Controls.Add(this.button3);
            this.TabPage1.Controls.Add(this.button8);
            this.TabPage1.Controls.Add(this.listBox5);
            this.TabPage1.Controls.Add(this.listBox4);
            this.TabPage1.Controls.Add(this.dataGridView4);
            this.TabPage1.Controls.Add(this.button10);
            this.TabPage1.Controls.Add(this.listBox7);
            this.TabPage1.Name = "TabPage1";
            this.TabPage1.Text = "KARTLAR";
            this.TabPage1.UseVisualStyleBackColor = true;
            // 
            // TabPage2
            // 
            this.TabPage2.Controls.Add(this.listBox9);
            this.TabPage2.Controls.Add(this.textBox8);
            this.TabPage2.Controls.Add(this.textBox102);
            this.TabPage2.Controls.Add(this.textBox10);
            this.TabPage2.Controls.Add(this.button54);
            this.TabPage2.Controls.Add(this.dataGridView2);
            this.TabPage2.Name = "TabPage2";
            this.TabPage2.Text = "KART GRUPLARI";
            this.TabPage2.UseVisualStyleBackColor = true;
            // 
            // TabPage3
            // 
            this.TabPage3.Controls.Add(this.textBox143);
            this.TabPage3.Controls.Add(this.textBox144);
            this.TabPage3.Controls.Add(this.textBox94);
            this.TabPage3.Controls.Add(this.textBox95);
            this.TabPage3.Controls.Add(this.textBox149);
            this.TabPage3.Controls.Add(this.textBox150);
            this.TabPage3.Controls.Add(this.button56);
            this.TabPage3.Controls.Add(this.button51);
            this.TabPage3.Controls.Add(this.button12);
            this.TabPage3.Controls.Add(this.comboBox8);
            this.TabPage3.Controls.Add(this.comboBox9);
            this.TabPage3.Controls.Add(this.comboBox10);
            this.TabPage3.Controls.Add(this.comboBox11);
            this.TabPage3.Controls.Add(this.comboBox12);
            this.TabPage3.Controls.Add(this.comboBox13);
            this.TabPage3.Controls.Add(this.comboBox14);
            this.TabPage3.Controls.Add(this.comboBox15);
            this.TabPage3.Controls.Add(this.comboBox16);
            this.TabPage3.Controls.Add(this.comboBox17);
            this.TabPage3.Controls.Add(this.comboBox20);
            this.TabPage3.Controls.Add(this.comboBox21);
            this.TabPage3.Controls.Add(this.comboBox22);
            this.TabPage3.Controls.Add(this.comboBox23);
            this.TabPage3.Controls.Add(this.comboBox24);
            this.TabPage3.Controls.Add(this.comboBox25);
            this.TabPage3.Controls.Add(this.comboBox26);
            this.TabPage3.Controls.Add(this.comboBox27);
            this.TabPage3.Controls.Add(this.comboBox28);
            this.TabPage3.Controls.Add(this.comboBox29);
            this.TabPage3.Controls.Add(this.comboBox30);
            this.TabPage3.Controls.Add(this.comboBox31);
            this.TabPage3.Controls.Add(this.listBox8);
            this.TabPage3.Controls.Add(this.listBox10);
            this.TabPage3.Controls.Add(this.dataGridView1);
            this.TabPage3.Name = "TabPage3";
            this.TabPage3.Text = "TERMİNAL GRUPLARI";
            this.TabPage3.UseVisualStyleBackColor = true;
            // 
            // TabPage4
            // 
            this.TabPage4.Controls.Add(this.dateTimePicker6);
            this.TabPage4.Controls.Add(this.dateTimePicker7);
            this.TabPage4.Controls.Add(this.comboBox1);
            this.TabPage4.Controls.Add(this.textBox16);
            this.TabPage4.Controls.Add(this.textBox17);
            this.TabPage4.Controls.Add(this.textBox11);
            this.TabPage4.Controls.Add(this.button4);
            this.TabPage4.Controls.Add(this.button5);
            this.TabPage4.Controls.Add(this.button6);
            this.TabPage4.Controls.Add(this.dataGridView8);
            this.TabPage4.Controls.Add(this.dataGridView9);
            this.TabPage4.Controls.Add(this.dataGridView10);
            this.TabPage4.Controls.Add(this.dataGridView11);
            this.TabPage4.Controls.Add(this.dataGridView12);
            this.TabPage4.Controls.Add(this.label133);
            this.TabPage4.Controls.Add(this.label8);
            this.TabPage4.Controls.Add(this.listBox6);
            this.TabPage4.Name = "TabPage4";
            this.TabPage4.Text = "RAPORLAR";
            this.TabPage4.UseVisualStyleBackColor = true;
            // 
            // TabPage5
            // 
            this.TabPage5.Controls.Add(this.dataGridView3);
            this.TabPage5.Controls.Add(this.button50);
            this.TabPage5.Name = "TabPage5";
            this.TabPage5.Text = "KULLANICILAR";
            this.TabPage5.UseVisualStyleBackColor = true;
            // 
            // TabPage6
            // 
            this.TabPage6.Controls.Add(this.dataGridView5);
            this.TabPage6.Controls.Add(this.button52);
            this.TabPage6.Controls.Add(this.dataGridView16);
            this.TabPage6.Controls.Add(this.dataGridView7);
            this.TabPage6.Controls.Add(this.checkBox32);
            this.TabPage6.Controls.Add(this.checkBox31);
            this.TabPage6.Controls.Add(this.checkBox23);
            this.TabPage6.Controls.Add(this.textBox91);
            this.TabPage6.Controls.Add(this.button68);
            this.TabPage6.Controls.Add(this.textBox153);
            this.TabPage6.Controls.Add(this.textBox154);
            this.TabPage6.Controls.Add(this.textBox155);
            this.TabPage6.Controls.Add(this.textBox156);
            this.TabPage6.Controls.Add(this.textBox157);
            this.TabPage6.Controls.Add(this.textBox85);
            this.TabPage6.Controls.Add(this.textBox86);
            this.TabPage6.Controls.Add(this.textBox101);
            this.TabPage6.Controls.Add(this.textBox152);
            this.TabPage6.Controls.Add(this.checkBox33);
            this.TabPage6.Controls.Add(this.button7);
            this.TabPage6.Controls.Add(this.button9);
            this.TabPage6.Controls.Add(this.textBox9);
            this.TabPage6.Controls.Add(this.listBox3);
            this.TabPage6.Name = "TabPage6";
            this.TabPage6.Text = "TERMİNALLER";
            this.TabPage6.UseVisualStyleBackColor = true;
            // 
            // TabPage7
            // 
            this.TabPage7.Name = "TabPage7";
            this.TabPage7.Text = "ZAMAN ÇİZELGESİ";
            this.TabPage7.UseVisualStyleBackColor = true;
            // 
            // dataGridView13
            // 
            this.dataGridView13.Location = new System.Drawing.Point(6, 6);
            this.dataGridView13.Name = "dataGridView13";
            this.dataGridView13.Size = new System.Drawing.Size(420, 160);
            this.dataGridView13.TabIndex = 0;
            this.dataGridView13.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            new System.Windows.Forms.DataGridViewCheckBoxColumn() { HeaderText = "İZLE" },
            new System.Windows.Forms.DataGridViewTextBoxColumn() { HeaderText = "IP" },
            new System.Windows.Forms.DataGridViewTextBoxColumn() { HeaderText = "PORT" },
            new System.Windows.Forms.DataGridViewTextBoxColumn() { HeaderText = "ID" }});
            this.dataGridView13.Click += new System.EventHandler(this.dataGridView13_Click);
            this.dataGridView13.VisibleChanged += new System.EventHandler(this.dataGridView13_VisibleChanged);
            // 
            // button11
            // 
            this.button11.Location = new System.Drawing.Point(434, 6);
            this.button11.Name = "button11";
            this.button11.Size = new System.Drawing.Size(150, 25);
            this.button11.TabIndex = 1;
            this.button11.Text = "BAŞLAT";
            this.button11.Click += new System.EventHandler(this.button11_Click);
            // 
            // textBox87
            // 
            this.textBox87.Location = new System.Drawing.Point(592, 6);
            this.textBox87.Name = "textBox87";
            this.textBox87.Size = new System.Drawing.Size(120, 20);
            this.textBox87.TabIndex = 2;
            // 
            // pictureBox5
            // 
            this.pictureBox5.Location = new System.Drawing.Point(720, 6);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(160, 160);
            this.pictureBox5.TabIndex = 3;
            // 
            // listBox1
            // 
            this.listBox1.Location = new System.Drawing.Point(6, 174);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(560, 330);
            this.listBox1.TabIndex = 4;
            this.listBox1.HorizontalScrollbar = true;
            this.listBox1.VisibleChanged += new System.EventHandler(this.listBox1_VisibleChanged);
            // 
            // listBox2
            // 
            this.listBox2.Location = new System.Drawing.Point(574, 174);
            this.listBox2.Name = "listBox2";
            this.listBox2.Size = new System.Drawing.Size(560, 330);
            this.listBox2.TabIndex = 5;
            this.listBox2.HorizontalScrollbar = true;
            // 
            // textBox12
            // 
            this.textBox12.Location = new System.Drawing.Point(6, 512);
            this.textBox12.Name = "textBox12";
            this.textBox12.Size = new System.Drawing.Size(540, 20);
            this.textBox12.TabIndex = 6;
            // 
            // textBox13
            // 
            this.textBox13.Location = new System.Drawing.Point(554, 512);
            this.textBox13.Name = "textBox13";
            this.textBox13.Size = new System.Drawing.Size(540, 20);
            this.textBox13.TabIndex = 7;
            // 
            // textBox103
            // 
            this.textBox103.Location = new System.Drawing.Point(6, 6);
            this.textBox103.Name = "textBox103";
            this.textBox103.Size = new System.Drawing.Size(120, 20);
            this.textBox103.TabIndex = 8;
            // 
            // textBox104
            // 
            this.textBox104.Location = new System.Drawing.Point(134, 6);
            this.textBox104.Name = "textBox104";
            this.textBox104.Size = new System.Drawing.Size(120, 20);
            this.textBox104.TabIndex = 9;
            // 
            // textBox105
            // 
            this.textBox105.Location = new System.Drawing.Point(262, 6);
            this.textBox105.Name = "textBox105";
            this.textBox105.Size = new System.Drawing.Size(120, 20);
            this.textBox105.TabIndex = 10;
            // 
            // checkBox27
            // 
            this.checkBox27.Location = new System.Drawing.Point(390, 6);
            this.checkBox27.Name = "checkBox27";
            this.checkBox27.Size = new System.Drawing.Size(190, 20);
            this.checkBox27.TabIndex = 11;
            this.checkBox27.Text = "TARİH KONTROLÜ";
            // 
            // dateTimePicker4
            // 
            this.dateTimePicker4.Location = new System.Drawing.Point(588, 6);
            this.dateTimePicker4.Name = "dateTimePicker4";
            this.dateTimePicker4.Size = new System.Drawing.Size(200, 20);
            this.dateTimePicker4.TabIndex = 12;
            // 
            // dateTimePicker5
            // 
            this.dateTimePicker5.Location = new System.Drawing.Point(796, 6);
            this.dateTimePicker5.Name = "dateTimePicker5";
            this.dateTimePicker5.Size = new System.Drawing.Size(200, 20);
            this.dateTimePicker5.TabIndex = 13;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(6, 34);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(150, 25);
            this.button1.TabIndex = 14;
            this.button1.Text = "KART YÜKLE";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(164, 34);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(150, 25);
            this.button2.TabIndex = 15;
            this.button2.Text = "KART SİL";
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(322, 34);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(150, 25);
            this.button3.TabIndex = 16;
            this.button3.Text = "KART OKU";
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // button8
            // 
            this.button8.Location = new System.Drawing.Point(480, 34);
            this.button8.Name = "button8";
            this.button8.Size = new System.Drawing.Size(150, 25);
            this.button8.TabIndex = 17;
            this.button8.Text = "ANTİPASS DEĞİŞTİR";
            this.button8.Click += new System.EventHandler(this.button8_Click);
            // 
            // listBox5
            // 
            this.listBox5.Location = new System.Drawing.Point(6, 67);
            this.listBox5.Name = "listBox5";
            this.listBox5.Size = new System.Drawing.Size(560, 200);
            this.listBox5.TabIndex = 18;
            this.listBox5.HorizontalScrollbar = true;
            // 
            // listBox4
            // 
            this.listBox4.Location = new System.Drawing.Point(574, 67);
            this.listBox4.Name = "listBox4";
            this.listBox4.Size = new System.Drawing.Size(300, 200);
            this.listBox4.TabIndex = 19;
            this.listBox4.HorizontalScrollbar = true;
            // 
            // dataGridView4
            // 
            this.dataGridView4.Location = new System.Drawing.Point(6, 275);
            this.dataGridView4.Name = "dataGridView4";
            this.dataGridView4.Size = new System.Drawing.Size(560, 200);
            this.dataGridView4.TabIndex = 20;
            this.dataGridView4.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            new System.Windows.Forms.DataGridViewTextBoxColumn() { HeaderText = "ID" },
            new System.Windows.Forms.DataGridViewTextBoxColumn() { HeaderText = "TANIM" },
            new System.Windows.Forms.DataGridViewCheckBoxColumn() { HeaderText = "SEÇ" },
            new System.Windows.Forms.DataGridViewTextBoxColumn() { HeaderText = "IP" },
            new System.Windows.Forms.DataGridViewTextBoxColumn() { HeaderText = "PORT" }});
            this.dataGridView4.CurrentCellChanged += new System.EventHandler(this.dataGridView4_CurrentCellChanged);
            this.dataGridView4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGridView4_MouseDown);
            // 
            // button10
            // 
            this.button10.Location = new System.Drawing.Point(574, 275);
            this.button10.Name = "button10";
            this.button10.Size = new System.Drawing.Size(150, 25);
            this.button10.TabIndex = 21;
            this.button10.Text = "TÜM KARTLARI YÜKLE";
            this.button10.Click += new System.EventHandler(this.button10_Click);
            // 
            // listBox7
            // 
            this.listBox7.Location = new System.Drawing.Point(732, 275);
            this.listBox7.Name = "listBox7";
            this.listBox7.Size = new System.Drawing.Size(400, 200);
            this.listBox7.TabIndex = 22;
            this.listBox7.HorizontalScrollbar = true;
            // 
            // listBox9
            // 
            this.listBox9.Location = new System.Drawing.Point(6, 6);
            this.listBox9.Name = "listBox9";
            this.listBox9.Size = new System.Drawing.Size(300, 200);
            this.listBox9.TabIndex = 23;
            this.listBox9.HorizontalScrollbar = true;
            this.listBox9.Click += new System.EventHandler(this.listBox9_Click);
            this.listBox9.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listBox9_MouseDown);
            // 
            // textBox8
            // 
            this.textBox8.Location = new System.Drawing.Point(314, 6);
            this.textBox8.Name = "textBox8";
            this.textBox8.Size = new System.Drawing.Size(120, 20);
            this.textBox8.TabIndex = 24;
            this.textBox8.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBox8_KeyUp);
            // 
            // textBox102
            // 
            this.textBox102.Location = new System.Drawing.Point(442, 6);
            this.textBox102.Name = "textBox102";
            this.textBox102.Size = new System.Drawing.Size(200, 20);
            this.textBox102.TabIndex = 25;
            // 
            // textBox10
            // 
            this.textBox10.Location = new System.Drawing.Point(650, 6);
            this.textBox10.Name = "textBox10";
            this.textBox10.Size = new System.Drawing.Size(300, 20);
            this.textBox10.TabIndex = 26;
            // 
            // button54
            // 
            this.button54.Location = new System.Drawing.Point(958, 6);
            this.button54.Name = "button54";
            this.button54.Size = new System.Drawing.Size(150, 25);
            this.button54.TabIndex = 27;
            this.button54.Text = "KAYDET";
            this.button54.Click += new System.EventHandler(this.button54_Click);
            // 
            // dataGridView2
            // 
            this.dataGridView2.Location = new System.Drawing.Point(6, 214);
            this.dataGridView2.Name = "dataGridView2";
            this.dataGridView2.Size = new System.Drawing.Size(1150, 400);
            this.dataGridView2.TabIndex = 28;
            this.dataGridView2.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            new System.Windows.Forms.DataGridViewTextBoxColumn() { HeaderText = "ID" },
            new System.Windows.Forms.DataGridViewTextBoxColumn() { HeaderText = "TANIM" },
            new System.Windows.Forms.DataGridViewCheckBoxColumn() { HeaderText = "GRUPTA" },
            new System.Windows.Forms.DataGridViewTextBoxColumn() { HeaderText = "SAAT1 BAŞ" },
            new System.Windows.Forms.DataGridViewTextBoxColumn() { HeaderText = "SAAT1 BİT" },
            new System.Windows.Forms.DataGridViewTextBoxColumn() { HeaderText = "IP" },
            new System.Windows.Forms.DataGridViewTextBoxColumn() { HeaderText = "KONTÖR1" },
            new System.Windows.Forms.DataGridViewTextBoxColumn() { HeaderText = "SAAT2 BAŞ" },
            new System.Windows.Forms.DataGridViewTextBoxColumn() { HeaderText = "SAAT2 BİT" },
            new System.Windows.Forms.DataGridViewTextBoxColumn() { HeaderText = "KONTÖR2" },
            new System.Windows.Forms.DataGridViewTextBoxColumn() { HeaderText = "SAAT3 BAŞ" },
            new System.Windows.Forms.DataGridViewTextBoxColumn() { HeaderText = "SAAT3 BİT" },
            new System.Windows.Forms.DataGridViewTextBoxColumn() { HeaderText = "KONTÖR3" },
            new System.Windows.Forms.DataGridViewCheckBoxColumn() { HeaderText = "ANTİPASS" },
            new System.Windows.Forms.DataGridViewTextBoxColumn() { HeaderText = "PORT" },
            new System.Windows.Forms.DataGridViewTextBoxColumn() { HeaderText = "SAAT4 BAŞ" },
            new System.Windows.Forms.DataGridViewTextBoxColumn() { HeaderText = "SAAT4 BİT" },
            new System.Windows.Forms.DataGridViewTextBoxColumn() { HeaderText = "KONTÖR4" },
            new System.Windows.Forms.DataGridViewTextBoxColumn() { HeaderText = "SAAT5 BAŞ" },
            new System.Windows.Forms.DataGridViewTextBoxColumn() { HeaderText = "SAAT5 BİT" },
            new System.Windows.Forms.DataGridViewTextBoxColumn() { HeaderText = "KONTÖR5" }});
            // 
            // textBox143
            // 
            this.textBox143.Location = new System.Drawing.Point(6, 6);
            this.textBox143.Name = "textBox143";
            this.textBox143.Size = new System.Drawing.Size(120, 20);
            this.textBox143.TabIndex = 29;
            this.textBox143.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBox143_KeyUp);
            // 
            // textBox144
            // 
            this.textBox144.Location = new System.Drawing.Point(134, 6);
            this.textBox144.Name = "textBox144";
            this.textBox144.Size = new System.Drawing.Size(200, 20);
            this.textBox144.TabIndex = 30;
            // 
            // textBox94
            // 
            this.textBox94.Location = new System.Drawing.Point(342, 6);
            this.textBox94.Name = "textBox94";
            this.textBox94.Size = new System.Drawing.Size(40, 20);
            this.textBox94.TabIndex = 31;
            // 
            // textBox95
            // 
            this.textBox95.Location = new System.Drawing.Point(390, 6);
            this.textBox95.Name = "textBox95";
            this.textBox95.Size = new System.Drawing.Size(60, 20);
            this.textBox95.TabIndex = 32;
            // 
            // textBox149
            // 
            this.textBox149.Location = new System.Drawing.Point(458, 6);
            this.textBox149.Name = "textBox149";
            this.textBox149.Size = new System.Drawing.Size(40, 20);
            this.textBox149.TabIndex = 33;
            // 
            // textBox150
            // 
            this.textBox150.Location = new System.Drawing.Point(506, 6);
            this.textBox150.Name = "textBox150";
            this.textBox150.Size = new System.Drawing.Size(60, 20);
            this.textBox150.TabIndex = 34;
            this.textBox150.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBox150_KeyUp);
            // 
            // button56
            // 
            this.button56.Location = new System.Drawing.Point(574, 6);
            this.button56.Name = "button56";
            this.button56.Size = new System.Drawing.Size(150, 25);
            this.button56.TabIndex = 35;
            this.button56.Text = "KART GRUBU YÜKLE";
            this.button56.Click += new System.EventHandler(this.button56_Click_1);
            // 
            // button51
            // 
            this.button51.Location = new System.Drawing.Point(732, 6);
            this.button51.Name = "button51";
            this.button51.Size = new System.Drawing.Size(150, 25);
            this.button51.TabIndex = 36;
            this.button51.Text = "GRUP GÖNDER";
            this.button51.Click += new System.EventHandler(this.button51_Click);
            // 
            // button12
            // 
            this.button12.Location = new System.Drawing.Point(890, 6);
            this.button12.Name = "button12";
            this.button12.Size = new System.Drawing.Size(150, 25);
            this.button12.TabIndex = 37;
            this.button12.Text = "OKUYUCU DİZİNİ YÜKLE";
            this.button12.Click += new System.EventHandler(this.button12_Click);
            // 
            // comboBox8
            // 
            this.comboBox8.Location = new System.Drawing.Point(6, 39);
            this.comboBox8.Name = "comboBox8";
            this.comboBox8.Size = new System.Drawing.Size(150, 21);
            this.comboBox8.TabIndex = 38;
            // 
            // comboBox9
            // 
            this.comboBox9.Location = new System.Drawing.Point(164, 39);
            this.comboBox9.Name = "comboBox9";
            this.comboBox9.Size = new System.Drawing.Size(150, 21);
            this.comboBox9.TabIndex = 39;
            this.comboBox9.Click += new System.EventHandler(this.comboBox9_Click);
            // 
            // comboBox10
            // 
            this.comboBox10.Location = new System.Drawing.Point(322, 39);
            this.comboBox10.Name = "comboBox10";
            this.comboBox10.Size = new System.Drawing.Size(150, 21);
            this.comboBox10.TabIndex = 40;
            this.comboBox10.Click += new System.EventHandler(this.comboBox10_Click);
            // 
            // comboBox11
            // 
            this.comboBox11.Location = new System.Drawing.Point(480, 39);
            this.comboBox11.Name = "comboBox11";
            this.comboBox11.Size = new System.Drawing.Size(150, 21);
            this.comboBox11.TabIndex = 41;
            // 
            // comboBox12
            // 
            this.comboBox12.Location = new System.Drawing.Point(638, 39);
            this.comboBox12.Name = "comboBox12";
            this.comboBox12.Size = new System.Drawing.Size(150, 21);
            this.comboBox12.TabIndex = 42;
            // 
            // comboBox13
            // 
            this.comboBox13.Location = new System.Drawing.Point(796, 39);
            this.comboBox13.Name = "comboBox13";
            this.comboBox13.Size = new System.Drawing.Size(150, 21);
            this.comboBox13.TabIndex = 43;
            // 
            // comboBox14
            // 
            this.comboBox14.Location = new System.Drawing.Point(954, 39);
            this.comboBox14.Name = "comboBox14";
            this.comboBox14.Size = new System.Drawing.Size(150, 21);
            this.comboBox14.TabIndex = 44;
            // 
            // comboBox15
            // 
            this.comboBox15.Location = new System.Drawing.Point(6, 68);
            this.comboBox15.Name = "comboBox15";
            this.comboBox15.Size = new System.Drawing.Size(150, 21);
            this.comboBox15.TabIndex = 45;
            this.comboBox15.SelectedIndexChanged += new System.EventHandler(this.comboBox15_SelectedIndexChanged);
            // 
            // comboBox16
            // 
            this.comboBox16.Location = new System.Drawing.Point(164, 68);
            this.comboBox16.Name = "comboBox16";
            this.comboBox16.Size = new System.Drawing.Size(150, 21);
            this.comboBox16.TabIndex = 46;
            this.comboBox16.SelectedIndexChanged += new System.EventHandler(this.comboBox16_SelectedIndexChanged);
            // 
            // comboBox17
            // 
            this.comboBox17.Location = new System.Drawing.Point(322, 68);
            this.comboBox17.Name = "comboBox17";
            this.comboBox17.Size = new System.Drawing.Size(150, 21);
            this.comboBox17.TabIndex = 47;
            this.comboBox17.SelectedIndexChanged += new System.EventHandler(this.comboBox17_SelectedIndexChanged);
            // 
            // comboBox20
            // 
            this.comboBox20.Location = new System.Drawing.Point(6, 97);
            this.comboBox20.Name = "comboBox20";
            this.comboBox20.Size = new System.Drawing.Size(70, 21);
            this.comboBox20.TabIndex = 48;
            // 
            // comboBox21
            // 
            this.comboBox21.Location = new System.Drawing.Point(84, 97);
            this.comboBox21.Name = "comboBox21";
            this.comboBox21.Size = new System.Drawing.Size(70, 21);
            this.comboBox21.TabIndex = 49;
            // 
            // comboBox22
            // 
            this.comboBox22.Location = new System.Drawing.Point(162, 97);
            this.comboBox22.Name = "comboBox22";
            this.comboBox22.Size = new System.Drawing.Size(70, 21);
            this.comboBox22.TabIndex = 50;
            // 
            // comboBox23
            // 
            this.comboBox23.Location = new System.Drawing.Point(240, 97);
            this.comboBox23.Name = "comboBox23";
            this.comboBox23.Size = new System.Drawing.Size(70, 21);
            this.comboBox23.TabIndex = 51;
            // 
            // comboBox24
            // 
            this.comboBox24.Location = new System.Drawing.Point(318, 97);
            this.comboBox24.Name = "comboBox24";
            this.comboBox24.Size = new System.Drawing.Size(70, 21);
            this.comboBox24.TabIndex = 52;
            // 
            // comboBox25
            // 
            this.comboBox25.Location = new System.Drawing.Point(396, 97);
            this.comboBox25.Name = "comboBox25";
            this.comboBox25.Size = new System.Drawing.Size(70, 21);
            this.comboBox25.TabIndex = 53;
            // 
            // comboBox26
            // 
            this.comboBox26.Location = new System.Drawing.Point(474, 97);
            this.comboBox26.Name = "comboBox26";
            this.comboBox26.Size = new System.Drawing.Size(70, 21);
            this.comboBox26.TabIndex = 54;
            // 
            // comboBox27
            // 
            this.comboBox27.Location = new System.Drawing.Point(552, 97);
            this.comboBox27.Name = "comboBox27";
            this.comboBox27.Size = new System.Drawing.Size(70, 21);
            this.comboBox27.TabIndex = 55;
            // 
            // comboBox28
            // 
            this.comboBox28.Location = new System.Drawing.Point(630, 97);
            this.comboBox28.Name = "comboBox28";
            this.comboBox28.Size = new System.Drawing.Size(70, 21);
            this.comboBox28.TabIndex = 56;
            // 
            // comboBox29
            // 
            this.comboBox29.Location = new System.Drawing.Point(708, 97);
            this.comboBox29.Name = "comboBox29";
            this.comboBox29.Size = new System.Drawing.Size(70, 21);
            this.comboBox29.TabIndex = 57;
            // 
            // comboBox30
            // 
            this.comboBox30.Location = new System.Drawing.Point(786, 97);
            this.comboBox30.Name = "comboBox30";
            this.comboBox30.Size = new System.Drawing.Size(70, 21);
            this.comboBox30.TabIndex = 58;
            // 
            // comboBox31
            // 
            this.comboBox31.Location = new System.Drawing.Point(864, 97);
            this.comboBox31.Name = "comboBox31";
            this.comboBox31.Size = new System.Drawing.Size(70, 21);
            this.comboBox31.TabIndex = 59;
            // 
            // listBox8
            // 
            this.listBox8.Location = new System.Drawing.Point(6, 126);
            this.listBox8.Name = "listBox8";
            this.listBox8.Size = new System.Drawing.Size(300, 300);
            this.listBox8.TabIndex = 60;
            this.listBox8.HorizontalScrollbar = true;
            this.listBox8.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listBox8_MouseDown);
            // 
            // listBox10
            // 
            this.listBox10.Location = new System.Drawing.Point(314, 126);
            this.listBox10.Name = "listBox10";
            this.listBox10.Size = new System.Drawing.Size(300, 300);
            this.listBox10.TabIndex = 61;
            this.listBox10.HorizontalScrollbar = true;
            // 
            // dataGridView1
            // 
            this.dataGridView1.Location = new System.Drawing.Point(622, 126);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(300, 300);
            this.dataGridView1.TabIndex = 62;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            new System.Windows.Forms.DataGridViewTextBoxColumn() { HeaderText = "IP" },
            new System.Windows.Forms.DataGridViewTextBoxColumn() { HeaderText = "PORT" }});
            // 
            // dateTimePicker6
            // 
            this.dateTimePicker6.Location = new System.Drawing.Point(6, 6);
            this.dateTimePicker6.Name = "dateTimePicker6";
            this.dateTimePicker6.Size = new System.Drawing.Size(200, 20);
            this.dateTimePicker6.TabIndex = 63;
            this.dateTimePicker6.CustomFormat = "dd.MM.yyyy HH:mm";
            this.dateTimePicker6.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            // 
            // dateTimePicker7
            // 
            this.dateTimePicker7.Location = new System.Drawing.Point(214, 6);
            this.dateTimePicker7.Name = "dateTimePicker7";
            this.dateTimePicker7.Size = new System.Drawing.Size(200, 20);
            this.dateTimePicker7.TabIndex = 64;
            this.dateTimePicker7.CustomFormat = "dd.MM.yyyy HH:mm";
            this.dateTimePicker7.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            // 
            // comboBox1
            // 
            this.comboBox1.Location = new System.Drawing.Point(422, 6);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(150, 21);
            this.comboBox1.TabIndex = 65;
            this.comboBox1.Items.AddRange(new object[] {
            "KARTNO",
            "AD",
            "SOYAD",
            "PLAKA"});
            // 
            // textBox16
            // 
            this.textBox16.Location = new System.Drawing.Point(580, 6);
            this.textBox16.Name = "textBox16";
            this.textBox16.Size = new System.Drawing.Size(60, 20);
            this.textBox16.TabIndex = 66;
            this.textBox16.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBox16_KeyUp);
            // 
            // textBox17
            // 
            this.textBox17.Location = new System.Drawing.Point(648, 6);
            this.textBox17.Name = "textBox17";
            this.textBox17.Size = new System.Drawing.Size(60, 20);
            this.textBox17.TabIndex = 67;
            this.textBox17.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBox17_KeyUp);
            // 
            // textBox11
            // 
            this.textBox11.Location = new System.Drawing.Point(716, 6);
            this.textBox11.Name = "textBox11";
            this.textBox11.Size = new System.Drawing.Size(40, 20);
            this.textBox11.TabIndex = 68;
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(6, 35);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(150, 25);
            this.button4.TabIndex = 69;
            this.button4.Text = "KONTROL RAPORU";
            this.button4.Click += new System.EventHandler(this.button4_Click_1);
            // 
            // button5
            // 
            this.button5.Location = new System.Drawing.Point(164, 35);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(150, 25);
            this.button5.TabIndex = 70;
            this.button5.Text = "GÜNLÜK RAPOR";
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // button6
            // 
            this.button6.Location = new System.Drawing.Point(322, 35);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(150, 25);
            this.button6.TabIndex = 71;
            this.button6.Text = "FAZLA MESAİ RAPORU";
            this.button6.Click += new System.EventHandler(this.button6_Click);
            // 
            // dataGridView8
            // 
            this.dataGridView8.Location = new System.Drawing.Point(6, 68);
            this.dataGridView8.Name = "dataGridView8";
            this.dataGridView8.Size = new System.Drawing.Size(220, 130);
            this.dataGridView8.TabIndex = 72;
            this.dataGridView8.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            new System.Windows.Forms.DataGridViewCheckBoxColumn() { HeaderText = "SEÇ" },
            new System.Windows.Forms.DataGridViewTextBoxColumn() { HeaderText = "KAPI" }});
            this.dataGridView8.CurrentCellChanged += new System.EventHandler(this.dataGridView8_CurrentCellChanged);
            // 
            // dataGridView9
            // 
            this.dataGridView9.Location = new System.Drawing.Point(234, 68);
            this.dataGridView9.Name = "dataGridView9";
            this.dataGridView9.Size = new System.Drawing.Size(220, 130);
            this.dataGridView9.TabIndex = 73;
            this.dataGridView9.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            new System.Windows.Forms.DataGridViewCheckBoxColumn() { HeaderText = "SEÇ" },
            new System.Windows.Forms.DataGridViewTextBoxColumn() { HeaderText = "TERMİNAL ID" }});
            this.dataGridView9.CurrentCellChanged += new System.EventHandler(this.dataGridView9_CurrentCellChanged);
            // 
            // dataGridView10
            // 
            this.dataGridView10.Location = new System.Drawing.Point(462, 68);
            this.dataGridView10.Name = "dataGridView10";
            this.dataGridView10.Size = new System.Drawing.Size(220, 130);
            this.dataGridView10.TabIndex = 74;
            this.dataGridView10.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            new System.Windows.Forms.DataGridViewCheckBoxColumn() { HeaderText = "SEÇ" },
            new System.Windows.Forms.DataGridViewTextBoxColumn() { HeaderText = "KART" }});
            // 
            // dataGridView11
            // 
            this.dataGridView11.Location = new System.Drawing.Point(690, 68);
            this.dataGridView11.Name = "dataGridView11";
            this.dataGridView11.Size = new System.Drawing.Size(220, 130);
            this.dataGridView11.TabIndex = 75;
            this.dataGridView11.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            new System.Windows.Forms.DataGridViewCheckBoxColumn() { HeaderText = "SEÇ" },
            new System.Windows.Forms.DataGridViewTextBoxColumn() { HeaderText = "GRUP" }});
            // 
            // dataGridView12
            // 
            this.dataGridView12.Location = new System.Drawing.Point(918, 68);
            this.dataGridView12.Name = "dataGridView12";
            this.dataGridView12.Size = new System.Drawing.Size(220, 130);
            this.dataGridView12.TabIndex = 76;
            this.dataGridView12.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            new System.Windows.Forms.DataGridViewCheckBoxColumn() { HeaderText = "SEÇ" },
            new System.Windows.Forms.DataGridViewTextBoxColumn() { HeaderText = "BÖLÜM" }});
            this.dataGridView12.CurrentCellChanged += new System.EventHandler(this.dataGridView12_CurrentCellChanged);
            // 
            // label133
            // 
            this.label133.Location = new System.Drawing.Point(6, 206);
            this.label133.Name = "label133";
            this.label133.Size = new System.Drawing.Size(1150, 20);
            this.label133.TabIndex = 77;
            this.label133.AutoSize = false;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(6, 234);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(1150, 20);
            this.label8.TabIndex = 78;
            this.label8.AutoSize = false;
            // 
            // listBox6
            // 
            this.listBox6.Location = new System.Drawing.Point(6, 262);
            this.listBox6.Name = "listBox6";
            this.listBox6.Size = new System.Drawing.Size(1150, 300);
            this.listBox6.TabIndex = 79;
            this.listBox6.ContextMenuStrip = this.contextMenuStrip2;
            this.listBox6.Font = new System.Drawing.Font("Courier New", 8.25F);
            this.listBox6.HorizontalScrollbar = true;
            // 
            // dataGridView3
            // 
            this.dataGridView3.Location = new System.Drawing.Point(6, 6);
            this.dataGridView3.Name = "dataGridView3";
            this.dataGridView3.Size = new System.Drawing.Size(1000, 400);
            this.dataGridView3.TabIndex = 80;
            this.dataGridView3.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            new System.Windows.Forms.DataGridViewTextBoxColumn() { HeaderText = "KULLANICI" },
            new System.Windows.Forms.DataGridViewTextBoxColumn() { HeaderText = "ŞİFRE" },
            new System.Windows.Forms.DataGridViewTextBoxColumn() { HeaderText = "TARİH" },
            new System.Windows.Forms.DataGridViewCheckBoxColumn() { HeaderText = "YETKİ1" },
            new System.Windows.Forms.DataGridViewCheckBoxColumn() { HeaderText = "YETKİ2" },
            new System.Windows.Forms.DataGridViewCheckBoxColumn() { HeaderText = "YETKİ3" },
            new System.Windows.Forms.DataGridViewCheckBoxColumn() { HeaderText = "YETKİ4" },
            new System.Windows.Forms.DataGridViewCheckBoxColumn() { HeaderText = "YETKİ5" },
            new System.Windows.Forms.DataGridViewCheckBoxColumn() { HeaderText = "YETKİ6" },
            new System.Windows.Forms.DataGridViewTextBoxColumn() { HeaderText = "AÇIKLAMA" }});
            this.dataGridView3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGridView3_MouseDown);
            // 
            // button50
            // 
            this.button50.Location = new System.Drawing.Point(1014, 6);
            this.button50.Name = "button50";
            this.button50.Size = new System.Drawing.Size(150, 25);
            this.button50.TabIndex = 81;
            this.button50.Text = "KAYDET";
            this.button50.Click += new System.EventHandler(this.button50_Click);
            // 
            // dataGridView5
            // 
            this.dataGridView5.Location = new System.Drawing.Point(6, 6);
            this.dataGridView5.Name = "dataGridView5";
            this.dataGridView5.Size = new System.Drawing.Size(560, 200);
            this.dataGridView5.TabIndex = 82;
            this.dataGridView5.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            new System.Windows.Forms.DataGridViewTextBoxColumn() { HeaderText = "IP" },
            new System.Windows.Forms.DataGridViewTextBoxColumn() { HeaderText = "PORT" },
            new System.Windows.Forms.DataGridViewTextBoxColumn() { HeaderText = "ID" },
            new System.Windows.Forms.DataGridViewTextBoxColumn() { HeaderText = "TANIM" },
            new System.Windows.Forms.DataGridViewTextBoxColumn() { HeaderText = "FONKSİYON" }});
            this.dataGridView5.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGridView5_MouseDown);
            // 
            // button52
            // 
            this.button52.Location = new System.Drawing.Point(574, 6);
            this.button52.Name = "button52";
            this.button52.Size = new System.Drawing.Size(150, 25);
            this.button52.TabIndex = 83;
            this.button52.Text = "KAYDET";
            this.button52.Click += new System.EventHandler(this.button52_Click);
            // 
            // dataGridView16
            // 
            this.dataGridView16.Location = new System.Drawing.Point(732, 6);
            this.dataGridView16.Name = "dataGridView16";
            this.dataGridView16.Size = new System.Drawing.Size(200, 200);
            this.dataGridView16.TabIndex = 84;
            this.dataGridView16.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            new System.Windows.Forms.DataGridViewTextBoxColumn() { HeaderText = "KAPI" }});
            this.dataGridView16.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGridView16_MouseDown);
            // 
            // dataGridView7
            // 
            this.dataGridView7.Location = new System.Drawing.Point(6, 214);
            this.dataGridView7.Name = "dataGridView7";
            this.dataGridView7.Size = new System.Drawing.Size(400, 200);
            this.dataGridView7.TabIndex = 85;
            this.dataGridView7.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            new System.Windows.Forms.DataGridViewTextBoxColumn() { HeaderText = "ID" },
            new System.Windows.Forms.DataGridViewTextBoxColumn() { HeaderText = "IP" },
            new System.Windows.Forms.DataGridViewTextBoxColumn() { HeaderText = "PORT" }});
            this.dataGridView7.Click += new System.EventHandler(this.dataGridView7_Click);
            this.dataGridView7.VisibleChanged += new System.EventHandler(this.dataGridView7_VisibleChanged);
            // 
            // checkBox32
            // 
            this.checkBox32.Location = new System.Drawing.Point(414, 214);
            this.checkBox32.Name = "checkBox32";
            this.checkBox32.Size = new System.Drawing.Size(190, 20);
            this.checkBox32.TabIndex = 86;
            this.checkBox32.Text = "ŞİFRE SOR";
            this.checkBox32.Click += new System.EventHandler(this.checkBox32_Click);
            // 
            // checkBox31
            // 
            this.checkBox31.Location = new System.Drawing.Point(612, 214);
            this.checkBox31.Name = "checkBox31";
            this.checkBox31.Size = new System.Drawing.Size(190, 20);
            this.checkBox31.TabIndex = 87;
            this.checkBox31.Text = "ELEKTRİK KESİLİNCE ÇALIŞ";
            this.checkBox31.Click += new System.EventHandler(this.checkBox31_Click);
            // 
            // checkBox23
            // 
            this.checkBox23.Location = new System.Drawing.Point(810, 214);
            this.checkBox23.Name = "checkBox23";
            this.checkBox23.Size = new System.Drawing.Size(190, 20);
            this.checkBox23.TabIndex = 88;
            this.checkBox23.Text = "AXSESS YAP";
            this.checkBox23.Click += new System.EventHandler(this.checkBox23_Click);
            // 
            // textBox91
            // 
            this.textBox91.Location = new System.Drawing.Point(6, 422);
            this.textBox91.Name = "textBox91";
            this.textBox91.Size = new System.Drawing.Size(80, 20);
            this.textBox91.TabIndex = 89;
            // 
            // button68
            // 
            this.button68.Location = new System.Drawing.Point(94, 422);
            this.button68.Name = "button68";
            this.button68.Size = new System.Drawing.Size(150, 25);
            this.button68.TabIndex = 90;
            this.button68.Text = "PORT DEĞİŞTİR";
            this.button68.Click += new System.EventHandler(this.button68_Click);
            // 
            // textBox153
            // 
            this.textBox153.Location = new System.Drawing.Point(252, 422);
            this.textBox153.Name = "textBox153";
            this.textBox153.Size = new System.Drawing.Size(100, 20);
            this.textBox153.TabIndex = 91;
            this.textBox153.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox153_KeyPress);
            // 
            // textBox154
            // 
            this.textBox154.Location = new System.Drawing.Point(360, 422);
            this.textBox154.Name = "textBox154";
            this.textBox154.Size = new System.Drawing.Size(100, 20);
            this.textBox154.TabIndex = 92;
            this.textBox154.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox154_KeyPress);
            // 
            // textBox155
            // 
            this.textBox155.Location = new System.Drawing.Point(468, 422);
            this.textBox155.Name = "textBox155";
            this.textBox155.Size = new System.Drawing.Size(100, 20);
            this.textBox155.TabIndex = 93;
            this.textBox155.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox155_KeyPress);
            // 
            // textBox156
            // 
            this.textBox156.Location = new System.Drawing.Point(576, 422);
            this.textBox156.Name = "textBox156";
            this.textBox156.Size = new System.Drawing.Size(100, 20);
            this.textBox156.TabIndex = 94;
            this.textBox156.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox156_KeyPress);
            // 
            // textBox157
            // 
            this.textBox157.Location = new System.Drawing.Point(684, 422);
            this.textBox157.Name = "textBox157";
            this.textBox157.Size = new System.Drawing.Size(100, 20);
            this.textBox157.TabIndex = 95;
            this.textBox157.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox157_KeyPress);
            // 
            // textBox85
            // 
            this.textBox85.Location = new System.Drawing.Point(6, 455);
            this.textBox85.Name = "textBox85";
            this.textBox85.Size = new System.Drawing.Size(250, 20);
            this.textBox85.TabIndex = 96;
            // 
            // textBox86
            // 
            this.textBox86.Location = new System.Drawing.Point(264, 455);
            this.textBox86.Name = "textBox86";
            this.textBox86.Size = new System.Drawing.Size(250, 20);
            this.textBox86.TabIndex = 97;
            // 
            // textBox101
            // 
            this.textBox101.Location = new System.Drawing.Point(522, 455);
            this.textBox101.Name = "textBox101";
            this.textBox101.Size = new System.Drawing.Size(250, 20);
            this.textBox101.TabIndex = 98;
            this.textBox101.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBox101_KeyUp);
            // 
            // textBox152
            // 
            this.textBox152.Location = new System.Drawing.Point(780, 455);
            this.textBox152.Name = "textBox152";
            this.textBox152.Size = new System.Drawing.Size(60, 20);
            this.textBox152.TabIndex = 99;
            this.textBox152.Text = "10";
            this.textBox152.ReadOnly = true;
            this.textBox152.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox152_KeyPress);
            this.textBox152.MouseClick += new System.Windows.Forms.MouseEventHandler(this.textBox152_MouseClick);
            this.textBox152.TextChanged += new System.EventHandler(this.textBox152_TextChanged);
            // 
            // checkBox33
            // 
            this.checkBox33.Location = new System.Drawing.Point(848, 455);
            this.checkBox33.Name = "checkBox33";
            this.checkBox33.Size = new System.Drawing.Size(190, 20);
            this.checkBox33.TabIndex = 100;
            this.checkBox33.Text = "SANİYE GÖSTER";
            this.checkBox33.Enabled = false;
            this.checkBox33.Click += new System.EventHandler(this.checkBox33_Click);
            // 
            // button7
            // 
            this.button7.Location = new System.Drawing.Point(6, 483);
            this.button7.Name = "button7";
            this.button7.Size = new System.Drawing.Size(150, 25);
            this.button7.TabIndex = 101;
            this.button7.Text = "TABLOLARI BOŞALT";
            this.button7.Click += new System.EventHandler(this.button7_Click);
            // 
            // button9
            // 
            this.button9.Location = new System.Drawing.Point(164, 483);
            this.button9.Name = "button9";
            this.button9.Size = new System.Drawing.Size(150, 25);
            this.button9.TabIndex = 102;
            this.button9.Text = "BÖLÜMLERİ AKTAR";
            this.button9.Click += new System.EventHandler(this.button9_Click);
            // 
            // textBox9
            // 
            this.textBox9.Location = new System.Drawing.Point(322, 483);
            this.textBox9.Name = "textBox9";
            this.textBox9.Size = new System.Drawing.Size(120, 20);
            this.textBox9.TabIndex = 103;
            this.textBox9.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBox9_KeyUp);
            // 
            // listBox3
            // 
            this.listBox3.Location = new System.Drawing.Point(450, 483);
            this.listBox3.Name = "listBox3";
            this.listBox3.Size = new System.Drawing.Size(300, 100);
            this.listBox3.TabIndex = 104;
            this.listBox3.HorizontalScrollbar = true;
            // 
            // panel3
            // 
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.Controls.Add(this.textBox99);
            this.panel3.Controls.Add(this.textBox100);
            this.panel3.Location = new System.Drawing.Point(450, 250);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(300, 90);
            this.panel3.TabIndex = 1;
            // 
            // textBox99
            // 
            this.textBox99.Location = new System.Drawing.Point(20, 15);
            this.textBox99.Name = "textBox99";
            this.textBox99.Size = new System.Drawing.Size(260, 20);
            this.textBox99.TabIndex = 0;
            // 
            // textBox100
            // 
            this.textBox100.Location = new System.Drawing.Point(20, 50);
            this.textBox100.Name = "textBox100";
            this.textBox100.PasswordChar = '*';
            this.textBox100.Size = new System.Drawing.Size(260, 20);
            this.textBox100.TabIndex = 1;
            this.textBox100.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBox100_KeyUp);
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.excelToolStripMenuItem,
            this.saatAralığıHareketleriToolStripMenuItem});
            this.contextMenuStrip2.Name = "contextMenuStrip2";
            this.contextMenuStrip2.Click += new System.EventHandler(this.contextMenuStrip2_Click);
            // 
            // excelToolStripMenuItem
            // 
            this.excelToolStripMenuItem.Name = "excelToolStripMenuItem";
            this.excelToolStripMenuItem.Text = "Excel";
            this.excelToolStripMenuItem.Click += new System.EventHandler(this.excelToolStripMenuItem_Click);
            // 
            // saatAralığıHareketleriToolStripMenuItem
            // 
            this.saatAralığıHareketleriToolStripMenuItem.Name = "saatAralığıHareketleriToolStripMenuItem";
            this.saatAralığıHareketleriToolStripMenuItem.Text = "Saat aralığı hareketleri";
            this.saatAralığıHareketleriToolStripMenuItem.Click += new System.EventHandler(this.saatAralığıHareketleriToolStripMenuItem_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripProgressBar1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 728);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1200, 22);
            this.statusStrip1.TabIndex = 2;
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(600, 17);
            // 
            // toolStripProgressBar1
            // 
            this.toolStripProgressBar1.Maximum = 128;
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            this.toolStripProgressBar1.Size = new System.Drawing.Size(200, 16);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(1160, 692);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 3;
            this.pictureBox1.TabStop = false;
            // 
            // timer11
            // 
            this.timer11.Interval = 2000;
            this.timer11.Tick += new System.EventHandler(this.timer11_Tick);
            // 
            // timer12
            // 
            this.timer12.Interval = 100;
            this.timer12.Tick += new System.EventHandler(this.timer12_Tick);
            // 
            // timer3
            // 
            this.timer3.Interval = 100;
            this.timer3.Tick += new System.EventHandler(this.timer3_Tick);
            // 
            // Form1
            // 
            this.ClientSize = new System.Drawing.Size(1200, 750);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.statusStrip1);
            this.Name = "Form1";
            this.Text = "EVVOLIN";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.TextBox textBox99;
        private System.Windows.Forms.TextBox textBox100;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.TabPage TabPage0;
        private System.Windows.Forms.TabPage TabPage1;
        private System.Windows.Forms.TabPage TabPage2;
        private System.Windows.Forms.TabPage TabPage3;
        private System.Windows.Forms.TabPage TabPage4;
        private System.Windows.Forms.TabPage TabPage5;
        private System.Windows.Forms.TabPage TabPage6;
        private System.Windows.Forms.TabPage TabPage7;
        private System.Windows.Forms.DataGridView dataGridView13;
        private System.Windows.Forms.Button button11;
        private System.Windows.Forms.TextBox textBox87;
        private System.Windows.Forms.PictureBox pictureBox5;
        private System.Windows.Forms.ListBox listBox1;
        private System.Windows.Forms.ListBox listBox2;
        private System.Windows.Forms.TextBox textBox12;
        private System.Windows.Forms.TextBox textBox13;
        private System.Windows.Forms.TextBox textBox103;
        private System.Windows.Forms.TextBox textBox104;
        private System.Windows.Forms.TextBox textBox105;
        private System.Windows.Forms.CheckBox checkBox27;
        private System.Windows.Forms.DateTimePicker dateTimePicker4;
        private System.Windows.Forms.DateTimePicker dateTimePicker5;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button8;
        private System.Windows.Forms.ListBox listBox5;
        private System.Windows.Forms.ListBox listBox4;
        private System.Windows.Forms.DataGridView dataGridView4;
        private System.Windows.Forms.Button button10;
        private System.Windows.Forms.ListBox listBox7;
        private System.Windows.Forms.ListBox listBox9;
        private System.Windows.Forms.TextBox textBox8;
        private System.Windows.Forms.TextBox textBox102;
        private System.Windows.Forms.TextBox textBox10;
        private System.Windows.Forms.Button button54;
        private System.Windows.Forms.DataGridView dataGridView2;
        private System.Windows.Forms.TextBox textBox143;
        private System.Windows.Forms.TextBox textBox144;
        private System.Windows.Forms.TextBox textBox94;
        private System.Windows.Forms.TextBox textBox95;
        private System.Windows.Forms.TextBox textBox149;
        private System.Windows.Forms.TextBox textBox150;
        private System.Windows.Forms.Button button56;
        private System.Windows.Forms.Button button51;
        private System.Windows.Forms.Button button12;
        private System.Windows.Forms.ComboBox comboBox8;
        private System.Windows.Forms.ComboBox comboBox9;
        private System.Windows.Forms.ComboBox comboBox10;
        private System.Windows.Forms.ComboBox comboBox11;
        private System.Windows.Forms.ComboBox comboBox12;
        private System.Windows.Forms.ComboBox comboBox13;
        private System.Windows.Forms.ComboBox comboBox14;
        private System.Windows.Forms.ComboBox comboBox15;
        private System.Windows.Forms.ComboBox comboBox16;
        private System.Windows.Forms.ComboBox comboBox17;
        private System.Windows.Forms.ComboBox comboBox20;
        private System.Windows.Forms.ComboBox comboBox21;
        private System.Windows.Forms.ComboBox comboBox22;
        private System.Windows.Forms.ComboBox comboBox23;
        private System.Windows.Forms.ComboBox comboBox24;
        private System.Windows.Forms.ComboBox comboBox25;
        private System.Windows.Forms.ComboBox comboBox26;
        private System.Windows.Forms.ComboBox comboBox27;
        private System.Windows.Forms.ComboBox comboBox28;
        private System.Windows.Forms.ComboBox comboBox29;
        private System.Windows.Forms.ComboBox comboBox30;
        private System.Windows.Forms.ComboBox comboBox31;
        private System.Windows.Forms.ListBox listBox8;
        private System.Windows.Forms.ListBox listBox10;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DateTimePicker dateTimePicker6;
        private System.Windows.Forms.DateTimePicker dateTimePicker7;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.TextBox textBox16;
        private System.Windows.Forms.TextBox textBox17;
        private System.Windows.Forms.TextBox textBox11;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.DataGridView dataGridView8;
        private System.Windows.Forms.DataGridView dataGridView9;
        private System.Windows.Forms.DataGridView dataGridView10;
        private System.Windows.Forms.DataGridView dataGridView11;
        private System.Windows.Forms.DataGridView dataGridView12;
        private System.Windows.Forms.Label label133;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ListBox listBox6;
        private System.Windows.Forms.DataGridView dataGridView3;
        private System.Windows.Forms.Button button50;
        private System.Windows.Forms.DataGridView dataGridView5;
        private System.Windows.Forms.Button button52;
        private System.Windows.Forms.DataGridView dataGridView16;
        private System.Windows.Forms.DataGridView dataGridView7;
        private System.Windows.Forms.CheckBox checkBox32;
        private System.Windows.Forms.CheckBox checkBox31;
        private System.Windows.Forms.CheckBox checkBox23;
        private System.Windows.Forms.TextBox textBox91;
        private System.Windows.Forms.Button button68;
        private System.Windows.Forms.TextBox textBox153;
        private System.Windows.Forms.TextBox textBox154;
        private System.Windows.Forms.TextBox textBox155;
        private System.Windows.Forms.TextBox textBox156;
        private System.Windows.Forms.TextBox textBox157;
        private System.Windows.Forms.TextBox textBox85;
        private System.Windows.Forms.TextBox textBox86;
        private System.Windows.Forms.TextBox textBox101;
        private System.Windows.Forms.TextBox textBox152;
        private System.Windows.Forms.CheckBox checkBox33;
        private System.Windows.Forms.Button button7;
        private System.Windows.Forms.Button button9;
        private System.Windows.Forms.TextBox textBox9;
        private System.Windows.Forms.ListBox listBox3;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip2;
        private System.Windows.Forms.ToolStripMenuItem excelToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saatAralığıHareketleriToolStripMenuItem;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Timer timer2;
        private System.Windows.Forms.Timer timer3;
        private System.Windows.Forms.Timer timer11;
        private System.Windows.Forms.Timer timer12;
    }
}
