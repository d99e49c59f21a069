/*
 * Reads terminals, terminal groups, card groups, cards and card movements from a SQL Server
 * Compact database into the form's grids, lists and combos, and exchanges fixed-size frames with a
 * chosen terminal over TCP. The constructor builds conString from Pth.ini beside the assembly and
 * fixes the thread's date pattern before InitializeComponent. Load then restores text fields from
 * path.txt. Each reader method opens its own connection, clears its target control and refills it
 * from one query. dataGridView7_Click sets nbag and connects tcpClient[nbag]; gonder sends on that
 * slot, so a row must be clicked before gonder can get a reply.
 */
using System;
using System.Globalization;
using System.IO;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using Microsoft.Win32;

namespace EVVOLIN
{
    public partial class Form1 : Form
    {
        // Frames to the terminal: 9 bytes for commands, 511 for card and group data; the reply
        // lands in bytes.
        byte[] ethtx9 = new byte[9];
        byte[] ethtx511 = new byte[511];
        /// <summary>
        /// Sized to match the 516-byte ReceiveBufferSize set in dataGridView7_Click; gonder reads
        /// at most this many bytes in one read.
        /// </summary>
        byte[] bytes = new byte[516];
        byte[] t_grup = new byte[45];
        byte[] ReaderGroupBuffer = new byte[460];
        byte[] readergrp1 = new byte[485];
        byte[] readergrp2 = new byte[485];
        byte[] readergrp3 = new byte[485];
        byte[] readergrp4 = new byte[485];
        byte[] readergrp5 = new byte[485];
        byte[] readergrp6 = new byte[485];
        byte[] readergrp7 = new byte[485];
        byte[] readergrp8 = new byte[485];
        byte[] readergrp9 = new byte[485];
        byte[] data;
        RGRUP CardGroupData;

        // One connection slot per terminal row; terminal numbers run from 0 to 98.
        TcpClient[] tcpClient = new TcpClient[100];

        /// <summary>
        /// nbag is both the clicked dataGridView7 row index and the tcpClient slot in use; port is
        /// that terminal's port.
        /// </summary>
        int nbag, port, tools, tusaktif, aynit, onl, turb, transferhata, kartsils, kullanici_sayisi, datasayisi, datau, chksum, terminalid, path_yaz;
        /// <summary>
        /// tps and tpse hold the selected terminal's IP; şstr is the second line of Pth.ini;
        /// gizli_yaz is what kart_index_yaz stores.
        /// </summary>
        string conString, directorym, tps, tpse, tpsonl, TerminalIp, row5, wsn, şstr, gizli_yaz;
        /// <summary>
        /// Used by saat_oku to parse the hour boxes, so that parsing does not follow the thread
        /// culture changed in the constructor.
        /// </summary>
        CultureInfo enGB = new CultureInfo("en-GB");

        public Form1()
        {
            // The database is read as soon as the first page shows, which Mono does before Load.
            directorym = Path.GetDirectoryName(typeof(Form1).Assembly.Location) + Path.DirectorySeparatorChar;

            // Mono's tr-TR writes a one-digit day ("2.03.2026"); the reports cut dates at the
            // widths of "02.03.2026".
            CultureInfo culture = (CultureInfo)CultureInfo.CurrentCulture.Clone();
            // The culture is cloned because the current one may be read-only; the unformatted
            // tarih.ToString() in saat_oku uses this short date pattern.
            culture.DateTimeFormat.ShortDatePattern = "dd.MM.yyyy";
            System.Threading.Thread.CurrentThread.CurrentCulture = culture;

            // Pth.ini: the database file, then the product serial.
            if (File.Exists(directorym + "Pth.ini"))
            {
                // Pth.ini must hold at least two lines, since pth[1] is read without a length
                // check.
                string[] pth = File.ReadAllLines(directorym + "Pth.ini");
                // A relative name resolves beside the assembly, e.g. "data.sdf" becomes
                // "<dir>/data.sdf"; a rooted path in the file replaces the directory, because
                // Path.Combine drops the first part.
                conString = "Data Source=" + Path.Combine(directorym, pth[0].Trim());
                şstr = pth[1].Trim();
            }
            else
            {
                // Without Pth.ini the data source names the missing Pth.ini itself, so opening it
                // fails; ip_oku turns that failure into its message and exit.
                conString = "Data Source=" + directorym + "Pth.ini";
            }
            // Runs after conString is set, because by the comment above the database is read as
            // soon as the first page shows.
            InitializeComponent();
        }

        private void Form1_Load(object sender, EventArgs e)
        {

            // path.txt holds the lines that textBox101_KeyUp writes.
            if (File.Exists(directorym + "path.txt"))
            {
                // path.txt needs at least four lines; the fifth, for textBox101, is optional.
                string[] satir = File.ReadAllLines(directorym + "path.txt");
                textBox85.Text = satir[0];
                textBox86.Text = satir[1];
                textBox152.Text = satir[2];
                // Only the exact text "1" checks the box; any other text leaves it unchecked.
                checkBox33.Checked = satir[3] == "1";
                if (satir.Length > 4) textBox101.Text = satir[4];
            }

            wintarihbul();
            wsn = getSerialNumber();
        }

        /// <summary>
        /// Sends ethtx9 (n = 1) or ethtx511 (n = 7) on tcpClient[nbag] and reads the reply into
        /// bytes. A failed send or read leaves bytes[0] at 0.
        /// </summary>
        private void gonder(int n)
        {
            // Cleared first so a reply left from an earlier exchange is never read as this one,
            // and so bytes[0] stays 0 when nothing arrives.
            Array.Clear(bytes, 0, bytes.Length);
            try
            {
                NetworkStream stream = tcpClient[nbag].GetStream();
                // If the terminal sends nothing within 3000 ms, Read throws and the catch below
                // runs.
                stream.ReadTimeout = 3000;
                // Any n other than 1 or 7 sends nothing, but the method still waits for a read.
                if (n == 1) stream.Write(ethtx9, 0, 9);
                else if (n == 7) stream.Write(ethtx511, 0, 511);
                // One Read takes whatever has arrived, up to 516 bytes; the count is not kept, so
                // any unfilled tail of bytes stays zero from the clear above.
                stream.Read(bytes, 0, bytes.Length);
            }
            catch
            {
                // The bare catch also covers a slot that is still null because no row was clicked.
                bytes[0] = 0;
            }
        }

        /// <summary>
        /// Fills dataGridView1, dataGridView7 and dataGridView13 with the terminals of ipler, in
        /// the same order.
        /// </summary>
        private void ip_oku()
        {
            using (SqlCeConnection sqlConn = new SqlCeConnection(conString))
            {
                try
                {
                    sqlConn.Open();
                }
                catch
                {
                    // Application.Exit only asks the message loop to close, so the return below is
                    // what keeps the grids untouched.
                    sqlConn.Close();
                    MessageBox.Show("DATABASE DOSYANIZ BULUNAMADI.  Pth.ini'yi kontrol ediniz... ");
                    Application.Exit();
                    return;
                }
                // All three grids get row m for the same terminal, so a dataGridView7 row index
                // (nbag) points at the same terminal in the other grids and in tcpClient.
                dataGridView1.Rows.Clear();
                dataGridView7.Rows.Clear();
                dataGridView13.Rows.Clear();
                using (SqlCeCommand cmd = new SqlCeCommand("SELECT id_no,ip_no,port FROM ipler order by id_no", sqlConn))
                {
                    SqlCeDataReader rdr = cmd.ExecuteReader();
                    int m = 0;
                    while (rdr.Read())
                    {
                        dataGridView1.Rows.Add();
                        // dataGridView1 takes ip and port in columns 0-1, dataGridView7 takes id,
                        // ip and port in 0-2, and dataGridView13 takes ip, port and id in 1-3,
                        // leaving its column 0 empty.
                        dataGridView1[0, m].Value = rdr[1];
                        dataGridView1[1, m].Value = rdr[2];
                        dataGridView7.Rows.Add();
                        dataGridView7[0, m].Value = rdr[0];
                        dataGridView7[1, m].Value = rdr[1];
                        dataGridView7[2, m].Value = rdr[2];
                        dataGridView13.Rows.Add();
                        dataGridView13[1, m].Value = rdr[1];
                        dataGridView13[2, m].Value = rdr[2];
                        dataGridView13[3, m].Value = rdr[0];
                        m++;
                    }
                }
                sqlConn.Close();
            }
        }

        /// <summary>
        /// Fills dataGridView4 with the terminals of the terminal table.
        /// </summary>
        private void terminal_oku()
        {
            using (SqlCeConnection sqlConn = new SqlCeConnection(conString))
            {
                sqlConn.Open();
                dataGridView4.Rows.Clear();
                using (SqlCeCommand cmd = new SqlCeCommand("SELECT term_id,tanim,ip_no,port FROM terminal order by term_id", sqlConn))
                {
                    SqlCeDataReader rdr = cmd.ExecuteReader();
                    int m = 0;
                    while (rdr.Read())
                    {
                        dataGridView4.Rows.Add();
                        dataGridView4[0, m].Value = rdr[0];
                        dataGridView4[1, m].Value = rdr[1];
                        // Column 2 of dataGridView4 is left empty; ip and port go to columns 3 and
                        // 4.
                        dataGridView4[3, m].Value = rdr[2];
                        dataGridView4[4, m].Value = rdr[3];
                        m++;
                    }
                }
                sqlConn.Close();
            }
        }

        /// <summary>
        /// Fills the ten slot combos comboBox8 to comboBox17 with the terminal groups, each item
        /// its 4-digit code, a space and its name.
        /// </summary>
        private void terminal_grup_oku()
        {
            // Slot k, from 1 to 10, is comboBox(7+k); kart_grup_oku relies on this to find a combo
            // from grup_sira.
            ComboBox[] slots = { comboBox8, comboBox9, comboBox10, comboBox11, comboBox12, comboBox13, comboBox14, comboBox15, comboBox16, comboBox17 };
            foreach (ComboBox slot in slots) slot.Items.Clear();
            using (SqlCeConnection sqlConn = new SqlCeConnection(conString))
            {
                sqlConn.Open();
                using (SqlCeCommand cmd = new SqlCeCommand("SELECT term_grup,tanim FROM terminal_grup order by term_grup", sqlConn))
                {
                    SqlCeDataReader rdr = cmd.ExecuteReader();
                    while (rdr.Read())
                    {
                        // Example: term_grup 12 with name "Lobby" gives "0012 Lobby".
                        // kart_grup_oku compares the first four characters, and a code of five or
                        // more digits prints in full, so its first four characters are not the
                        // whole code.
                        string item = Convert.ToInt32(rdr[0]).ToString("0000") + " " + rdr[1];
                        foreach (ComboBox slot in slots) slot.Items.Add(item);
                    }
                }
                sqlConn.Close();
            }
        }

        /// <summary>
        /// Fills listBox8 with the card groups that join terminal groups.
        /// </summary>
        private void grup_oku()
        {
            listBox8.Items.Clear();
            using (SqlCeConnection sqlConn = new SqlCeConnection(conString))
            {
                sqlConn.Open();
                using (SqlCeCommand cmd = new SqlCeCommand("SELECT kart_grup,tanim FROM kart_grup order by kart_grup", sqlConn))
                {
                    SqlCeDataReader rdr = cmd.ExecuteReader();
                    while (rdr.Read())
                    {
                        listBox8.Items.Add(rdr[0] + " " + rdr[1]);
                    }
                }
                sqlConn.Close();
            }
        }

        /// <summary>
        /// Selects, in the slot combo of each grup_sira of the group in textBox143, the terminal
        /// group that kart_grup_detay gives that slot.
        /// </summary>
        private void kart_grup_oku()
        {
            using (SqlCeConnection sqlConn = new SqlCeConnection(conString))
            {
                sqlConn.Open();
                try
                {
                    using (SqlCeCommand cmd = new SqlCeCommand("SELECT grup_sira,term_grup FROM kart_grup_detay where kart_grup=@kart_grup", sqlConn))
                    {
                        // Text in textBox143 that is not a number throws here; the empty catch
                        // below swallows it, so nothing is selected.
                        cmd.Parameters.AddWithValue("@kart_grup", Convert.ToInt32(textBox143.Text));
                        SqlCeDataReader rdr = cmd.ExecuteReader();
                        while (rdr.Read())
                        {
                            // Example: grup_sira 1 finds comboBox8 and 10 finds comboBox17. The
                            // search includes nested containers, and a grup_sira outside 1..10
                            // finds nothing, so [0] throws into the empty catch, which also ends
                            // the loop.
                            ComboBox slot = (ComboBox)Controls.Find("comboBox" + (7 + Convert.ToInt32(rdr[0])), true)[0];
                            string code = Convert.ToInt32(rdr[1]).ToString("0000");
                            for (int i = 0; i < slot.Items.Count; i++)
                            {
                                // The loop does not stop at a match, so the last matching item
                                // wins. The combos are not cleared first, so a slot with no row
                                // here keeps its earlier selection.
                                if (slot.Items[i].ToString().Substring(0, 4) == code) slot.SelectedIndex = i;
                            }
                        }
                    }
                }
                catch
                {
                }
                sqlConn.Close();
            }
        }

        /// <summary>
        /// Shows in listBox10 the kart_grup_detay row of group textBox143, slot textBox94, one
        /// line a column.
        /// </summary>
        private void kart_grup_detay_oku()
        {
            // One array builds both the SELECT list and the labels, so rdr[i] always lines up with
            // columns[i].
            string[] columns = { "kart_grup", "term_grup", "grup_sira", "anti_pb", "gg_kont", "gs_kont", "kapasite_kont", "kontor_kont", "skontor_kont", "s_disi_kont", "gg_gec_kont", "genel_kontor", "g_gecis", "g_sure", "kapasite", "saat11", "saat12", "saat21", "saat22", "saat31", "saat32", "saat41", "saat42", "saat51", "saat52", "saat61", "saat62", "kontor1", "kontor2", "kontor3", "kontor4", "kontor5", "kontor6", "gun_gecis1", "gun_gecis2", "gun_gecis3", "gun_gecis4", "gun_gecis5", "gun_gecis6" };
            // Cleared before the query, so a parse failure or a missing row leaves the list empty
            // instead of showing the previous group.
            kart_grup_detay_clear();
            using (SqlCeConnection sqlConn = new SqlCeConnection(conString))
            {
                sqlConn.Open();
                try
                {
                    using (SqlCeCommand cmd = new SqlCeCommand("SELECT " + string.Join(",", columns) + " FROM kart_grup_detay where kart_grup=@kart_grup and grup_sira=@grup_sira", sqlConn))
                    {
                        cmd.Parameters.AddWithValue("@kart_grup", Convert.ToInt32(textBox143.Text));
                        cmd.Parameters.AddWithValue("@grup_sira", Convert.ToInt32(textBox94.Text));
                        SqlCeDataReader rdr = cmd.ExecuteReader();
                        while (rdr.Read())
                        {
                            // If several rows match, their columns are listed one row after
                            // another.
                            for (int i = 0; i < columns.Length; i++) listBox10.Items.Add(columns[i] + " : " + rdr[i]);
                        }
                    }
                }
                catch
                {
                }
                sqlConn.Close();
            }
        }

        private void kart_grup_detay_clear()
        {
            listBox10.Items.Clear();
        }

        /// <summary>
        /// Fills listBox9 with the card groups that carry time windows, each item the 7-digit
        /// group code, a space and its name.
        /// </summary>
        private void kart_grubu_oku()
        {
            listBox9.Items.Clear();
            using (SqlCeConnection sqlConn = new SqlCeConnection(conString))
            {
                sqlConn.Open();
                using (SqlCeCommand cmd = new SqlCeCommand("SELECT kart_grup,tanim FROM kart_grubu order by kart_grup", sqlConn))
                {
                    SqlCeDataReader rdr = cmd.ExecuteReader();
                    while (rdr.Read())
                    {
                        // Example: group 42 gives "0000042" followed by its name.
                        listBox9.Items.Add(Convert.ToInt32(rdr[0]).ToString("0000000") + " " + rdr[1]);
                    }
                }
                sqlConn.Close();
            }
        }

        /// <summary>
        /// Shows the name and description of group textBox8 in textBox102 and textBox10.
        /// </summary>
        private void kart_grubu_tek_oku()
        {
            // Any other text must be an integer; this method has no catch, so a non-numeric value
            // throws out of it.
            if (textBox8.Text == "") return;
            using (SqlCeConnection sqlConn = new SqlCeConnection(conString))
            {
                sqlConn.Open();
                using (SqlCeCommand cmd = new SqlCeCommand("SELECT tanim,aciklama FROM kart_grubu where kart_grup=@kart_grup", sqlConn))
                {
                    cmd.Parameters.AddWithValue("@kart_grup", Convert.ToInt32(textBox8.Text));
                    SqlCeDataReader rdr = cmd.ExecuteReader();
                    // When no row matches, textBox102 and textBox10 keep their previous text.
                    while (rdr.Read())
                    {
                        textBox102.Text = rdr[0].ToString();
                        textBox10.Text = rdr[1].ToString();
                    }
                }
                sqlConn.Close();
            }
        }

        /// <summary>
        /// Fills listBox4 with the cards.
        /// </summary>
        private void kartlar_oku()
        {
            listBox4.Items.Clear();
            using (SqlCeConnection sqlConn = new SqlCeConnection(conString))
            {
                sqlConn.Open();
                using (SqlCeCommand cmd = new SqlCeCommand("SELECT kartno,ad,soyad FROM kartlar order by kartno", sqlConn))
                {
                    SqlCeDataReader rdr = cmd.ExecuteReader();
                    while (rdr.Read())
                    {
                        listBox4.Items.Add(rdr[0] + " " + rdr[1] + " " + rdr[2]);
                    }
                }
                sqlConn.Close();
            }
        }

        /// <summary>
        /// Hour-range movement report: the movements between dateTimePicker6 and dateTimePicker7
        /// whose time of day lies between textBox16 and textBox17, in Excel layout "2".
        /// </summary>
        private void saat_oku()
        {
            // Only the time of day is kept, e.g. "08:30" gives 08:30:00; the date part is ignored.
            TimeSpan saat1 = Convert.ToDateTime(textBox16.Text, enGB).TimeOfDay;
            TimeSpan saat2 = Convert.ToDateTime(textBox17.Text, enGB).TimeOfDay;
            int sayi = 0;
            using (SqlCeConnection sqlConn = new SqlCeConnection(conString))
            {
                sqlConn.Open();
                // The date range is filtered in SQL and the hour window in code per row, because
                // the window repeats on every day of the range; the join with ipler supplies the
                // terminal name.
                using (SqlCeCommand cmd = new SqlCeCommand("SELECT tarih,ad,soyad,kartno,sicil,i.tanim FROM kart_hareket ,ipler i where kartno > 0 and tarih >= @tarih1 and tarih <= @tarih2 and term_id=i.id_no order by tarih", sqlConn))
                {
                    cmd.Parameters.AddWithValue("@tarih1", dateTimePicker6.Value);
                    cmd.Parameters.AddWithValue("@tarih2", dateTimePicker7.Value);
                    SqlCeDataReader rdr = cmd.ExecuteReader();
                    while (rdr.Read())
                    {
                        DateTime tarih = Convert.ToDateTime(rdr[0]);
                        // Both ends are inclusive. A window that crosses midnight, such as 22:00
                        // to 06:00, has saat1 > saat2 and matches no row.
                        if (tarih.TimeOfDay < saat1 || tarih.TimeOfDay > saat2) continue;
                        // Each field is padded and then cut to exactly its width, so the columns
                        // line up: date 20, name 20, card 10, sicil 10 and terminal 15 characters.
                        listBox6.Items.Add(tarih.ToString().PadRight(20).Substring(0, 20) + " "
                            + (rdr[1] + " " + rdr[2]).PadRight(20).Substring(0, 20) + "  "
                            + rdr[3].ToString().PadRight(10).Substring(0, 10) + " "
                            + rdr[4].ToString().PadRight(10).Substring(0, 10) + "     "
                            + rdr[5].ToString().PadRight(15).Substring(0, 15));
                        sayi++;
                    }
                }
                sqlConn.Close();
            }
            // With no matching rows, the list is replaced by a blank line and a hint to check the
            // terminal, cards and date range.
            if (sayi == 0)
            {
                listBox6.Items.Clear();
                listBox6.Items.Add("");
                listBox6.Items.Add("Terminal ID , Kartlar ve Tarih aralığını kontrol ediniz...");
            }
        }

        private void olumlu() { pictureBox1.Image = Properties.Resources.OK; }
        private void olumsuz() { pictureBox1.Image = Properties.Resources.err; }

        /// <summary>
        /// Stores gizli_yaz in the registry.
        /// </summary>
        private void kart_index_yaz()
        {
            // CreateSubKey opens the key under HKEY_CURRENT_USER or creates it, and the using
            // block disposes it after the write.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey("Software\\EVVOLIN"))
            {
                // gizli_yaz must be set first, because RegistryKey.SetValue throws on a null
                // value.
                key.SetValue("kart_index", gizli_yaz);
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            kartyukle();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            kartsil();
        }

        private void button3_Click(object sender, EventArgs e)
        {
            kartoku();
        }

        private void button5_Click(object sender, EventArgs e)
        {
            listBox6.Items.Clear();
            textBox11.Text = "4";
            // The "/" in the format prints the current culture's date separator, not a literal
            // slash.
            label133.Text = " GÜNLÜK KONTROL RAPORU(" + dateTimePicker6.Value.ToString("dd/MM/yyyy") + " - " + dateTimePicker7.Value.ToString("dd/MM/yyyy") + ")";
            label8.Text = " AD-SOYAD                             KART        BÖLÜM                                        GİRİŞ                         ÇIKIŞ        SÜRE        ";
            kontgun_oku();
        }

        private void button6_Click(object sender, EventArgs e)
        {
            listBox6.Items.Clear();
            label133.Text = " FAZLA MESAİ RAPORU(" + dateTimePicker6.Value.ToString("dd/MM/yyyy") + " - " + dateTimePicker7.Value.ToString("dd/MM/yyyy") + ")";
            label8.Text = "     AD-SOYAD                KART        FAZLA SÜRE   DAKİKA      ÜCRET";
            asim_hesap_oku();
        }

        private void button12_Click(object sender, EventArgs e)
        {
            this.timer3.Enabled = true;
        }

        /// <summary>
        /// Connects tcpClient[nbag] to the terminal of the clicked dataGridView7 row, for the
        /// single-terminal commands.
        /// </summary>
        private void dataGridView7_Click(object sender, EventArgs e)
        {
            if (dataGridView7.CurrentCell == null) return;
            try
            {
                // The try covers the first click, when the slot at the default nbag of 0 is still
                // null; this closes the previous terminal's connection.
                tcpClient[nbag].Close();
            }
            catch
            {
            }
            // The row index is used directly as the slot number, which works because ip_oku adds
            // rows in the same order to every grid.
            nbag = dataGridView7.CurrentRow.Index;
            tps = Convert.ToString(dataGridView7[1, nbag].Value);
            port = Convert.ToInt32(dataGridView7[2, nbag].Value);
            // A fresh TcpClient is made on every click, because a closed one cannot reconnect.
            tcpClient[nbag] = new TcpClient();
            try
            {
                tcpClient[nbag].Connect(tps, port);
                // Matches the length of bytes, which gonder reads into.
                tcpClient[nbag].ReceiveBufferSize = 516;
            }
            catch
            {
                MessageBox.Show("TERMİNAL IP " + tps + " mesaj gönderilemiyor.  Network bağlantınızı ve diğer kullanıcıların bu IP 'ye bağlı olup olmadıklarını kontrol ediniz. ", "Bağlantı hatası", MessageBoxButtons.OK);
                // nbag already points at the new row, whose client is unconnected, so gonder on it
                // fails and leaves bytes[0] at 0.
                return;
            }
            // tpse is updated only after a successful connect.
            tpse = tps;
            toolStripStatusLabel1.Text = Convert.ToString(dataGridView7[0, nbag].Value) + " No'lu TERMİNAL " + tps + " seçildi ...";
            timer1.Enabled = true;
            toolStripStatusLabel1.Visible = true;
            tools = 0;
        }
    }
}
