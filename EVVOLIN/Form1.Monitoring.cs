using System;
using System.Text;
using System.Windows.Forms;
using System.Net.Sockets;
using System.DirectoryServices;
using System.Data.SqlServerCe;
using System.Data;
using Excel = Microsoft.Office.Interop.Excel; //for excel
using System.Management;



namespace EVVOLIN
{
    public partial class Form1 : Form
    {
        //--------agcompute timerı-------
        //-------new hareket takip hareket tablo
        private void timer12_Tick(object sender, EventArgs e)
        {
            // The timer stays off while a tick runs, because Connect and no(1) can block. Every
            // path that should keep polling turns it back on before returning.
            timer12.Enabled = false;

            if (toolStripProgressBar1.Value > 127) { toolStripProgressBar1.Value = 0; }
            toolStripProgressBar1.Value = toolStripProgressBar1.Value + 1;
            // When aynit is 1, the same terminal is polled again with its current address and
            // port. Otherwise the tick moves on to the next grid row.
            if (aynit != 1)
            {
                string aa = new string(' ', 3040000);
                data = Encoding.ASCII.GetBytes(aa);
                datau = 0;
                datasayisi = 0;
                chksum = 0;



                // RowCount - 1 leaves out the grid's empty new-entry row. Reaching it ends the
                // round: the round's reads are shown and nbag goes back to 0.
                nbag = nbag + 1;
                // The round-end branch returns without turning timer12 back on, so polling stops
                // until something else enables it.
                if (nbag >= this.dataGridView13.RowCount - 1)
                {
                    nbag = 0;
                    timer12.Enabled = false;
                    textBox87.Text = listBox1.Items.Count.ToString();

                    onl = 0;
                    tusaktif = 0;
                    System.Windows.Forms.Application.DoEvents();

                    string ssd;

                    Int32 i;
                    String a;
                    Int32 b;
                    String q;
                    String ad, soyad, sicil, bolum, fonk;
                    Int64 kartno;
                    long grup2;
                    Int16 tip;
                    double saatUcret;
                    DateTime tarih;


                    // gecici.txt holds the round's readings until they are all saved in kart_hareket.
                    string[] gecici = new string[listBox2.Items.Count];
                    listBox2.Items.CopyTo(gecici, 0);
                    System.IO.File.WriteAllLines("gecici.txt", gecici);
                    using (SqlCeConnection cnn = new SqlCeConnection(conString))
                    {
                        cnn.Open();


                        for (b = 0; b < listBox2.Items.Count; b++)
                        {
                            a = Convert.ToString(listBox2.Items[b]);
                            if (a == "") { continue; }

                            ad = ""; soyad = ""; sicil = ""; bolum = ""; fonk = "";
                            saatUcret = 0;
                            grup2 = 0;
                            q = "";
                            // This parsing depends on the listBox2 layout built below. Columns
                            // 22-34 hold the 13-digit zero-padded card number, and the last N
                            // digits are taken, where N is textBox152. For example, with N = 8 the
                            // read starts at 22 + 5 = 27 and takes 8 characters. textBox152 must
                            // hold 1-13, or the substring throws.
                            kartno = Convert.ToInt64(a.Substring(22 + (13 - Convert.ToInt16(textBox152.Text)), Convert.ToInt16(textBox152.Text)));
                            // Columns 41-42 hold the terminal byte (gb). Columns 37-38 hold the
                            // type byte (fb), and the first 20 characters hold the date and time
                            // with seconds.
                            i = Convert.ToInt16(a.Substring(41, 2));
                            tip = Convert.ToInt16(a.Substring(37, 2));
                            tarih = Convert.ToDateTime(a.Substring(0, 20));
                            using (SqlCeCommand gj = new SqlCeCommand("SELECT tanim,fonk FROM ipler where id_no=@term_id ", cnn))
                            {
                                gj.Parameters.AddWithValue("@term_id", i);
                                try
                                {
                                    // A failed lookup leaves the terminal name empty and the row
                                    // is still shown.
                                    using (SqlCeDataReader ff = gj.ExecuteReader())
                                    while (ff.Read())
                                    {
                                        q = ff[0].ToString();
                                        fonk = ff[1].ToString();
                                    }
                                }
                                catch
                                { }
                            }



                            // Only cards with kart_grup > 0 match. If several rows match, the last
                            // one read wins.
                            using (SqlCeCommand gg = new SqlCeCommand("SELECT ad,soyad,sicil,bolum,kart_grup,saat_ucret FROM kartlar where kartno=@kartno and kart_grup>0", cnn))
                            {
                                gg.Parameters.AddWithValue("@kartno", kartno);
                                using (SqlCeDataReader ee = gg.ExecuteReader())
                                while (ee.Read())
                                {
                                    ad = ee[0].ToString();
                                    soyad = ee[1].ToString();
                                    sicil = ee[2].ToString();
                                    bolum = ee[3].ToString();
                                    grup2 = Convert.ToInt64(ee[4]);
                                    saatUcret = Convert.ToDouble(ee[5]);
                                }
                            }

                            // grup2 stays 0 when no active card matched, so unknown cards are
                            // listed but never shown.
                            if (grup2 != 0)
                            {
                                textBox12.Text = ad + " " + soyad + "          " + kartno;
                                textBox13.Text = q + "          " + tarih;
                                // The photo is a file named after the card number, with no
                                // directory, so it is found relative to the working directory. A
                                // missing or unreadable file shows the err resource instead. The
                                // previous picture is released first, so its file is not held.
                                ssd = kartno + ".jpg";
                                if (pictureBox5.Image != null) pictureBox5.Image.Dispose();
                                try
                                {
                                    pictureBox5.Image = System.Drawing.Image.FromFile(ssd);
                                }
                                catch
                                {
                                    pictureBox5.Image = Properties.Resources.err;
                                }
                                using (SqlCeCommand kh = new SqlCeCommand("INSERT INTO kart_hareket (kartno,ad,soyad,tarih,sicil,bolum,saat_ucret,reader_tanim,kart_grup,term_id,reader_id) VALUES (@kartno,@ad,@soyad,@tarih,@sicil,@bolum,@saat_ucret,@reader_tanim,@kart_grup,@term_id,@reader_id)", cnn))
                                {
                                    kh.Parameters.AddWithValue("@kartno", kartno);
                                    kh.Parameters.AddWithValue("@ad", ad);
                                    kh.Parameters.AddWithValue("@soyad", soyad);
                                    kh.Parameters.AddWithValue("@tarih", tarih);
                                    kh.Parameters.AddWithValue("@sicil", sicil);
                                    kh.Parameters.AddWithValue("@bolum", bolum);
                                    kh.Parameters.AddWithValue("@saat_ucret", saatUcret);
                                    kh.Parameters.AddWithValue("@reader_tanim", fonk);
                                    kh.Parameters.AddWithValue("@kart_grup", grup2);
                                    kh.Parameters.AddWithValue("@term_id", i);
                                    kh.Parameters.AddWithValue("@reader_id", tip);
                                    kh.ExecuteNonQuery();
                                }
                            }
                        }

                        cnn.Close();
                    }
                    System.IO.File.Delete("gecici.txt");

                    return;
                }


                // Column 0 is the enabled checkbox. A disabled terminal is skipped, and its
                // connection is closed only when turb is 0.
                if (Convert.ToBoolean(dataGridView13[0, nbag].Value) == false)
                {
                    if (turb == 0) { try { tcpClient[nbag].Close(); } catch { } }
                    aynit = 0;
                    tusaktif = 0;
                    onl = 0;
                    timer12.Enabled = true;
                    return;
                }
                Object value = dataGridView13[1, nbag].Value;
                port = Convert.ToInt32(dataGridView13[2, nbag].Value);
                this.tpsonl = Convert.ToString(value);
                // A row with no address is skipped without touching its connection.
                if (tpsonl == "")
                {
                    timer12.Enabled = true;
                    return;
                }
                terminalid = Convert.ToInt16(dataGridView13[3, nbag].Value);
            }


            // A failed connect ends the tick without changing nbag, so the next tick moves past
            // this terminal. An unreachable terminal therefore costs one tick per round.
            while (tcpClient[nbag] == null || tcpClient[nbag].Connected == false)
            {
                tcpClient[nbag] = new TcpClient();
                try
                {
                    tcpClient[nbag].Connect(tpsonl, port);
                    tcpClient[nbag].ReceiveBufferSize = 516;
                }
                catch
                {
                    onl = 0;
                    tusaktif = 0;
                    timer12.Enabled = true;
                    return;
                }
            }

            // Request frame: byte 7 is the sum of bytes 0-6 mod 256, which is 41 here. Byte 8 is
            // set separately and is not part of the sum.
            ethtx9[0] = 41;
            ethtx9[1] = 0;
            ethtx9[2] = 0;
            ethtx9[3] = 0;
            ethtx9[4] = 0;
            ethtx9[5] = 0;
            ethtx9[6] = 0;
            ethtx9[8] = 9;
            ethtx9[7] = Convert.ToByte((ethtx9[0] + ethtx9[1] + ethtx9[2] + ethtx9[3] + ethtx9[4] + ethtx9[5] + ethtx9[6]) % 256);

            no(1);
            // Only replies starting with 49 or 50 are handled. Any other reply, including a failed
            // read, closes the connection when turb is 0.
            if ((bytes[0] == 49 || bytes[0] == 50))
            {
                // When bytes 1-5 are all zero there is no card to record, so the connection is
                // treated the same as a finished exchange.
                if (bytes[1] == 0 && bytes[2] == 0 && bytes[3] == 0 && bytes[4] == 0 && bytes[5] == 0)
                {
                    if (turb == 0) { try { tcpClient[nbag].Close(); } catch { } }
                    aynit = 0;
                    tusaktif = 0;
                    onl = 0;
                    timer12.Enabled = true;
                    return;
                }
                byte bb, cb, db, eb, kb, hb, ab, lb, mb, nb, qb, fb, gb;
                bb = bytes[1]; cb = bytes[2]; db = bytes[3]; eb = bytes[4]; kb = bytes[5];
                hb = bytes[6]; ab = bytes[7]; lb = bytes[8]; mb = bytes[9]; nb = bytes[10]; qb = bytes[11];
                fb = bytes[12]; gb = bytes[13];


                // A reading is recorded when any of the card bytes 1-5 is set.
                if (bb != 0 || cb != 0 || db != 0 || eb != 0 || kb != 0)
                {


                    String t1 = "00000", t2 = "00000";
                    long v2, v33;
                    // Bytes 1-5 form a big-endian 40-bit card number. For example, 0,0,1,2,3 gives
                    // 65536 + 512 + 3 = 66051. The byte values widen to long through the
                    // 4294967296 and 16777216L terms.
                    v2 = bb * 4294967296 + cb * 16777216L + db * 65536 + eb * 256 + kb;
                    v33 = bb * 4294967296 + cb * 16777216L + db * 65536 + eb * 256 + kb;
                    t1 = "0000000000000";
                    // v33 keeps 13 digits for the fixed-width listBox2 record. v2 keeps only the
                    // last N digits for display, with t2 zero-padding it to N digits. If
                    // textBox152 is outside 1-13, v2 is left untrimmed and padded to 5 digits.
                    v33 = v33 % 10000000000000;
                    switch (textBox152.Text)
                    {
                        case "1": t2 = "0"; v2 = v2 % 10; break;
                        case "2": t2 = "00"; v2 = v2 % 100; break;
                        case "3": t2 = "000"; v2 = v2 % 1000; break;
                        case "4": t2 = "0000"; v2 = v2 % 10000; break;
                        case "5": t2 = "00000"; v2 = v2 % 100000; break;
                        case "6": t2 = "000000"; v2 = v2 % 1000000; break;
                        case "7": t2 = "0000000"; v2 = v2 % 10000000; break;
                        case "8": t2 = "00000000"; v2 = v2 % 100000000; break;
                        case "9": t2 = "000000000"; v2 = v2 % 1000000000; break;
                        case "10": t2 = "0000000000"; v2 = v2 % 10000000000; break;
                        case "11": t2 = "00000000000"; v2 = v2 % 100000000000; break;
                        case "12": t2 = "000000000000"; v2 = v2 % 1000000000000; break;
                        case "13": t2 = "0000000000000"; v2 = v2 % 10000000000000; break;

                    }

                    // checkBox33 only controls whether seconds appear in the visible listBox1
                    // line.
                    if (checkBox33.Checked)
                    {
                        string sonids;
                        sonids = Convert.ToString(hb).PadLeft(2, '0') + "-"
                            + Convert.ToString(ab).PadLeft(2, '0') + "-20"
                            + Convert.ToString(lb).PadLeft(2, '0') + "  "
                            + Convert.ToString(mb).PadLeft(2, '0') + ":"
                            + Convert.ToString(nb).PadLeft(2, '0') + ":"
                            + Convert.ToString(qb).PadLeft(2, '0') + "  "
                          + v2.ToString(t2) + "  "
                      + Convert.ToString(fb).PadLeft(2, '0') + "  "
                    + Convert.ToString(gb).PadLeft(2, '0');


                        listBox1.Items.Add(sonids);
                    }
                    else
                    {
                        string sonids;
                        sonids = Convert.ToString(hb).PadLeft(2, '0') + "-"
                            + Convert.ToString(ab).PadLeft(2, '0') + "-20"
                            + Convert.ToString(lb).PadLeft(2, '0') + "  "
                            + Convert.ToString(mb).PadLeft(2, '0') + ":"
                            + Convert.ToString(nb).PadLeft(2, '0') + "  "
                          + v2.ToString(t2) + "  "
                      + Convert.ToString(fb).PadLeft(2, '0') + "  "
                    + Convert.ToString(gb).PadLeft(2, '0');


                        listBox1.Items.Add(sonids);
                    }

                    // listBox2 always includes seconds and the 13-digit number. The column offsets
                    // used at the end of a round depend on this exact spacing, so any change here
                    // must be matched there.
                    listBox2.Items.Add(Convert.ToString(hb).PadLeft(2, '0') + "-"
                        + Convert.ToString(ab).PadLeft(2, '0') + "-20"
                        + Convert.ToString(lb).PadLeft(2, '0') + "  "
                        + Convert.ToString(mb).PadLeft(2, '0') + ":"
                        + Convert.ToString(nb).PadLeft(2, '0') + ":"
                        + Convert.ToString(qb).PadLeft(2, '0') + "  "
                      + v33.ToString(t1) + "  "
                      + Convert.ToString(fb).PadLeft(2, '0')
                    + "  "
                    + Convert.ToString(gb).PadLeft(2, '0')
                    );
                }
                aynit = 0;
               
                aynit = 0;

               
                // A good reply keeps the connection open for the next round.
                transferhata = 0;
            }
            else
            {
                if (turb == 0) { try { tcpClient[nbag].Close(); aynit = 0; } catch { } }
                tusaktif = 0;
                aynit = 0;

            }


            timer12.Enabled = true;


        }

        private void dataGridView13_Click(object sender, EventArgs e)
        {
            if (dataGridView13.CurrentCell == null) return;
            Int32 ss;
            Int32 cc;
            ss = dataGridView13.CurrentRow.Index;
            cc = dataGridView13.CurrentCell.ColumnIndex;

        }
        private void button11_Click(object sender, EventArgs e)
        {
            this.timer11.Enabled = true;
            timer1.Enabled = false;
            toolStripStatusLabel1.Visible = false;

        }
        //------saataralığı hareketlerini göster
        private void saatAralığıHareketleriToolStripMenuItem_Click(object sender, EventArgs e)
        {
            listBox6.Items.Clear();
            DateTime startDate = dateTimePicker6.Value;
            DateTime endDate = dateTimePicker7.Value;
           textBox11.Text = "2";
            // Year.ToString("00") still prints all four digits.
            label133.Text = "HAREKET RAPORU(" + startDate.Day.ToString("00") + "/"
                + startDate.Month.ToString("00") + "/"
                + startDate.Year.ToString("00") + " "
                + startDate.Hour.ToString("00") + ":"
                + startDate.Minute.ToString("00") + "-"
                + endDate.Day.ToString("00") + "/"
                + endDate.Month.ToString("00") + "/"
                + endDate.Year.ToString("00") + " "
                + endDate.Hour.ToString("00") + ":"
                + endDate.Minute.ToString("00") + ") Saat : " + textBox16.Text + "-" + textBox17.Text;

            label8.Text = "         TARİH                              AD-SOYAD                                       KART                 PLAKA                    TERMİNAL      ";

            saat_oku();



        }

        private void textBox16_KeyUp(object sender, KeyEventArgs e)
        {


            // Backspace and Enter are ignored, so deleting never triggers the colon insertion or
            // validation below.
            if (e.KeyCode == Keys.Back) { return; }
            if (e.KeyCode == Keys.Return) { return; }
            // Key value 9 is Tab and 13 is Enter. Space (32) is ignored too.
            if (e.KeyValue != 9 && e.KeyValue != 13)
            {

                if (e.KeyValue == 32) { return; }

                // 48-57 are the top-row digits and 96-105 are the keypad digits. Any other key
                // clears the whole field.
                if ((e.KeyValue < 48 || e.KeyValue > 57))
                {

                    if (e.KeyValue < 96 || e.KeyValue > 105)
                    {

                        System.Windows.Forms.MessageBox.Show("NUMERİK GİRİŞ YAPILMALI");

                        textBox16.Text = "";
                        return;
                    }
                }



                // A colon is added after the hour digits. SelectionStart past the text length puts
                // the caret at the end.
                if (textBox16.Text.Length == 2)
                {
                    textBox16.Text = textBox16.Text + ":";
                    textBox16.SelectionStart = 4;

                }

                // A full "HH:mm" entry is checked with the en-GB culture. An invalid time such as
                // 25:00 clears the field.
                if (textBox16.Text.Length == 5)
                {

                    try
                    {

                        Convert.ToDateTime(textBox16.Text, enGB);
                    }
                    catch
                    {

                        System.Windows.Forms.MessageBox.Show("Hatalı saat");
                        textBox16.Text = "";
                    }


                }




            }
        }

        private void textBox17_KeyUp(object sender, KeyEventArgs e)
        {

            if (e.KeyCode == Keys.Back) { return; }
            if (e.KeyCode == Keys.Return) { return; }
            if (e.KeyValue != 9 && e.KeyValue != 13)
            {

                if (e.KeyValue == 32) { return; }

                // Same digit and keypad ranges as textBox16.
                if ((e.KeyValue < 48 || e.KeyValue > 57))
                {

                    if (e.KeyValue < 96 || e.KeyValue > 105)
                    {

                        System.Windows.Forms.MessageBox.Show("NUMERİK GİRİŞ YAPILMALI");

                        textBox17.Text = "";
                        return;
                    }
                }



                // Same colon insertion as textBox16.
                if (textBox17.Text.Length == 2)
                {

                    textBox17.Text = textBox17.Text + ":";
                    textBox17.SelectionStart = 4;
                }

                // Same en-GB time check as textBox16.
                if (textBox17.Text.Length == 5)
                {

                    try
                    {

                        Convert.ToDateTime(textBox17.Text, enGB);
                    }
                    catch
                    {
                        System.Windows.Forms.MessageBox.Show("Hatalı saat");
                        textBox17.Text = "";

                    }
                }



            }

        }
    }
}
