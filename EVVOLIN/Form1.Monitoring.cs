/*
 * Polls the terminals listed in dataGridView13 over TCP, one grid row per timer12 tick, and at the
 * end of each round saves the collected card readings to the kart_hareket table. Shared fields
 * carry the state between ticks: nbag is the current row, tcpClient holds one connection per row,
 * aynit decides whether a tick moves on to the next row, and listBox2 collects fixed-width reading
 * records that the save step later parses back by column. Each poll sends the nine-byte ethtx9
 * frame through gonder(1) and then reads the reply from bytes. The hour-range report menu item and
 * the HH:MM input masks of textBox16 and textBox17, which feed the report title, are handled here
 * as well.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Data.SqlServerCe;



namespace EVVOLIN
{
    public partial class Form1 : Form
    {
        //--------agcompute timerı-------
        //-------new hareket takip hareket tablo
        private void timer12_Tick(object sender, EventArgs e)
        {
            // The timer stays off while a tick runs, because Connect and gonder(1) can block. Every
            // path that should keep polling turns it back on before returning.
            timer12.Enabled = false;

            // The bar counts ticks to show activity. After it passes 127 it restarts, so its value
            // cycles from 1 to 128.
            if (toolStripProgressBar1.Value > 127) { toolStripProgressBar1.Value = 0; }
            toolStripProgressBar1.Value = toolStripProgressBar1.Value + 1;
            // When aynit is 1, the row setup below is skipped and the same host and port are
            // polled again. Every reply branch further down sets aynit back to 0.
            if (aynit != 1)
            {
                // Before a new row is polled, the shared receive buffer is reset to 3,040,000
                // ASCII spaces and its counters and checksum are zeroed.
                data = Encoding.ASCII.GetBytes(new string(' ', 3040000));
                datau = 0;
                datasayisi = 0;
                chksum = 0;



                // nbag moves one grid row per tick. Reaching index RowCount - 1 ends the round
                // instead of polling that row.
                nbag = nbag + 1;
                if (nbag >= this.dataGridView13.RowCount - 1)
                {
                    nbag = 0;
                    // The timer stays off here, and this branch returns without enabling it, so
                    // polling stops until other code turns timer12 on again. textBox87 shows how
                    // many lines listBox1 holds.
                    timer12.Enabled = false;
                    textBox87.Text = listBox1.Items.Count.ToString();

                    onl = 0;
                    tusaktif = 0;
                    // DoEvents lets pending window messages, such as repaints, run before the
                    // synchronous file and database work below.
                    System.Windows.Forms.Application.DoEvents();

                    string foto_dosya;

                    Int32 term_id;
                    String satir;
                    Int32 satir_no;
                    String terminal_tanim;
                    String ad, soyad, sicil, bolum, fonk;
                    Int64 kartno;
                    long kart_grup;
                    Int16 reader_id;
                    double saatUcret;
                    DateTime tarih;


                    // gecici.txt holds the round's readings until they are all saved in kart_hareket.
                    string[] gecici = new string[listBox2.Items.Count];
                    listBox2.Items.CopyTo(gecici, 0);
                    System.IO.File.WriteAllLines("gecici.txt", gecici);
                    using (SqlCeConnection cnn = new SqlCeConnection(conString))
                    {
                        cnn.Open();


                        // Each listBox2 line is a record built later in this method, with fixed
                        // columns: date at 0-9, time at 12-19, the 13-digit card at 22-34, the
                        // reader at 37-38 and the terminal at 41-42.
                        for (satir_no = 0; satir_no < listBox2.Items.Count; satir_no++)
                        {
                            satir = Convert.ToString(listBox2.Items[satir_no]);
                            if (satir == "") { continue; }

                            ad = ""; soyad = ""; sicil = ""; bolum = ""; fonk = "";
                            saatUcret = 0;
                            kart_grup = 0;
                            terminal_tanim = "";
                            // Takes the last N digits of the 13-digit card column, where N is
                            // textBox152. For N = 8 the start is 22 + 5 = 27, so characters 27-34
                            // are read, which equals kart_no % 10^8. textBox152 must hold 1 to 13
                            // here, or the conversion or Substring throws.
                            kartno = Convert.ToInt64(satir.Substring(22 + (13 - Convert.ToInt16(textBox152.Text)), Convert.ToInt16(textBox152.Text)));
                            // Columns 41-42 hold the terminal byte (term_id). Columns 37-38 hold the
                            // type byte (reader_id), and the first 20 characters hold the date and time
                            // with seconds.
                            term_id = Convert.ToInt16(satir.Substring(41, 2));
                            reader_id = Convert.ToInt16(satir.Substring(37, 2));
                            // Substring(0, 20) spans "dd-mm-20yy  hh:mm:ss" and is parsed with the
                            // current culture.
                            tarih = Convert.ToDateTime(satir.Substring(0, 20));
                            using (SqlCeCommand terminal_cmd = new SqlCeCommand("SELECT tanim,fonk FROM ipler where id_no=@term_id ", cnn))
                            {
                                terminal_cmd.Parameters.AddWithValue("@term_id", term_id);
                                // A failed terminal lookup is swallowed, so the reading is still
                                // saved with an empty terminal_tanim and fonk. If several rows
                                // match, the last one read wins.
                                try
                                {
                                    using (SqlCeDataReader terminal_rdr = terminal_cmd.ExecuteReader())
                                    while (terminal_rdr.Read())
                                    {
                                        terminal_tanim = terminal_rdr[0].ToString();
                                        fonk = terminal_rdr[1].ToString();
                                    }
                                }
                                catch
                                { }
                            }



                            // Only cards with kart_grup above 0 are read. This lookup is not
                            // wrapped in a try, so an error here leaves the loop, and the Delete
                            // of gecici.txt below is not reached.
                            using (SqlCeCommand kart_cmd = new SqlCeCommand("SELECT ad,soyad,sicil,bolum,kart_grup,saat_ucret FROM kartlar where kartno=@kartno and kart_grup>0", cnn))
                            {
                                kart_cmd.Parameters.AddWithValue("@kartno", kartno);
                                using (SqlCeDataReader kart_rdr = kart_cmd.ExecuteReader())
                                while (kart_rdr.Read())
                                {
                                    ad = kart_rdr[0].ToString();
                                    soyad = kart_rdr[1].ToString();
                                    sicil = kart_rdr[2].ToString();
                                    bolum = kart_rdr[3].ToString();
                                    kart_grup = Convert.ToInt64(kart_rdr[4]);
                                    saatUcret = Convert.ToDouble(kart_rdr[5]);
                                }
                            }

                            // kart_grup stays 0 when no active card matched, so unknown cards are
                            // listed but never shown.
                            if (kart_grup != 0)
                            {
                                // Every matched reading overwrites these boxes and the picture, so
                                // they end the round showing the last known card.
                                textBox12.Text = ad + " " + soyad + "          " + kartno;
                                textBox13.Text = terminal_tanim + "          " + tarih;
                                // The photo is a file named after the card number, with no
                                // directory, so it is found relative to the working directory. A
                                // missing or unreadable file shows the err resource instead. The
                                // previous picture is released first, so its file is not held.
                                foto_dosya = kartno + ".jpg";
                                if (pictureBox5.Image != null) pictureBox5.Image.Dispose();
                                try
                                {
                                    pictureBox5.Image = System.Drawing.Image.FromFile(foto_dosya);
                                }
                                catch
                                {
                                    pictureBox5.Image = Properties.Resources.err;
                                }
                                using (SqlCeCommand hareket_cmd = new SqlCeCommand("INSERT INTO kart_hareket (kartno,ad,soyad,tarih,sicil,bolum,saat_ucret,reader_tanim,kart_grup,term_id,reader_id) VALUES (@kartno,@ad,@soyad,@tarih,@sicil,@bolum,@saat_ucret,@reader_tanim,@kart_grup,@term_id,@reader_id)", cnn))
                                {
                                    hareket_cmd.Parameters.AddWithValue("@kartno", kartno);
                                    hareket_cmd.Parameters.AddWithValue("@ad", ad);
                                    hareket_cmd.Parameters.AddWithValue("@soyad", soyad);
                                    hareket_cmd.Parameters.AddWithValue("@tarih", tarih);
                                    hareket_cmd.Parameters.AddWithValue("@sicil", sicil);
                                    hareket_cmd.Parameters.AddWithValue("@bolum", bolum);
                                    hareket_cmd.Parameters.AddWithValue("@saat_ucret", saatUcret);
                                    // The fonk value from ipler is stored in the reader_tanim
                                    // column.
                                    hareket_cmd.Parameters.AddWithValue("@reader_tanim", fonk);
                                    hareket_cmd.Parameters.AddWithValue("@kart_grup", kart_grup);
                                    hareket_cmd.Parameters.AddWithValue("@term_id", term_id);
                                    hareket_cmd.Parameters.AddWithValue("@reader_id", reader_id);
                                    hareket_cmd.ExecuteNonQuery();
                                }
                            }
                        }

                        cnn.Close();
                    }
                    // Reached only when every record was processed without an exception.
                    System.IO.File.Delete("gecici.txt");

                    return;
                }


                // A false value in column 0 skips this row. Its connection is closed when turb is
                // 0, and the re-enabled timer moves on to the next row.
                if (Convert.ToBoolean(dataGridView13[0, nbag].Value) == false)
                {
                    // A connection is closed only when turb is 0. Otherwise it stays in
                    // tcpClient[nbag] and is reused on later polls of this row.
                    if (turb == 0) { try { tcpClient[nbag].Close(); } catch { } }
                    aynit = 0;
                    tusaktif = 0;
                    onl = 0;
                    timer12.Enabled = true;
                    return;
                }
                // Column 1 holds the host, column 2 the port and column 3 the terminal id. An
                // empty host skips the row and leaves aynit unchanged.
                port = Convert.ToInt32(dataGridView13[2, nbag].Value);
                this.tpsonl = Convert.ToString(dataGridView13[1, nbag].Value);
                if (tpsonl == "")
                {
                    timer12.Enabled = true;
                    return;
                }
                terminalid = Convert.ToInt16(dataGridView13[3, nbag].Value);
            }


            // The row's existing connection is reused while it is still connected; otherwise a new
            // client is created. A failed Connect ends the tick with the timer re-enabled and
            // aynit untouched, so the next tick's choice between retrying and moving on follows
            // aynit's current value.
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

            // Frame layout: byte 0 is 41, bytes 1-6 are 0, byte 8 is 9, and byte 7 is the sum of
            // bytes 0-6 modulo 256. Here that is 41 + 0 = 41.
            ethtx9[0] = 41;
            ethtx9[1] = 0;
            ethtx9[2] = 0;
            ethtx9[3] = 0;
            ethtx9[4] = 0;
            ethtx9[5] = 0;
            ethtx9[6] = 0;
            ethtx9[8] = 9;
            // Byte 8 is set before this line but is not part of the sum, so the order of these
            // assignments does not change the checksum.
            ethtx9[7] = Convert.ToByte((ethtx9[0] + ethtx9[1] + ethtx9[2] + ethtx9[3] + ethtx9[4] + ethtx9[5] + ethtx9[6]) % 256);

            gonder(1);
            // bytes is read as the reply. Only a first byte of 49 or 50 is accepted; any other
            // value goes to the else branch, which closes the connection when turb is 0.
            if ((bytes[0] == 49 || bytes[0] == 50))
            {
                // A reply whose five card bytes are all zero carries no reading. aynit is set to
                // 0, so the next tick moves on to the next row.
                if (bytes[1] == 0 && bytes[2] == 0 && bytes[3] == 0 && bytes[4] == 0 && bytes[5] == 0)
                {
                    if (turb == 0) { try { tcpClient[nbag].Close(); } catch { } }
                    aynit = 0;
                    tusaktif = 0;
                    onl = 0;
                    timer12.Enabled = true;
                    return;
                }
                byte kart_bayt1, kart_bayt2, kart_bayt3, kart_bayt4, kart_bayt5, gun, ay, yil, saat, dakika, saniye, reader_id, term_id;
                kart_bayt1 = bytes[1]; kart_bayt2 = bytes[2]; kart_bayt3 = bytes[3]; kart_bayt4 = bytes[4]; kart_bayt5 = bytes[5];
                // Bytes 6-11 are day, month, two-digit year, hour, minute and second. Byte 12 is
                // the reader and byte 13 the terminal.
                gun = bytes[6]; ay = bytes[7]; yil = bytes[8]; saat = bytes[9]; dakika = bytes[10]; saniye = bytes[11];
                reader_id = bytes[12]; term_id = bytes[13];


                // A reading is recorded when any of the card bytes 1-5 is set.
                if (kart_bayt1 != 0 || kart_bayt2 != 0 || kart_bayt3 != 0 || kart_bayt4 != 0 || kart_bayt5 != 0)
                {


                    // The "00000" defaults stay in force when textBox152 matches no case of the
                    // switch below.
                    String kart_no13_bicim = "00000", kart_no_bicim = "00000";
                    long kart_no, kart_no13;
                    // Bytes 1-5 form a big-endian 40-bit card number. For example, 0,0,1,2,3 gives
                    // 65536 + 512 + 3 = 66051. The byte values widen to long through the
                    // 4294967296 and 16777216L terms.
                    kart_no = kart_bayt1 * 4294967296 + kart_bayt2 * 16777216L + kart_bayt3 * 65536 + kart_bayt4 * 256 + kart_bayt5;
                    kart_no13 = kart_bayt1 * 4294967296 + kart_bayt2 * 16777216L + kart_bayt3 * 65536 + kart_bayt4 * 256 + kart_bayt5;
                    kart_no13_bicim = "0000000000000";
                    // kart_no13 keeps 13 digits for the fixed-width listBox2 record. kart_no keeps only the
                    // last N digits for display, with kart_no_bicim zero-padding it to N digits. If
                    // textBox152 is outside 1-13, kart_no is left untrimmed and padded to 5 digits.
                    kart_no13 = kart_no13 % 10000000000000;
                    // Example: with card 66051, "4" keeps 66051 % 10000 = 6051 and shows "6051",
                    // while "8" keeps 66051 and shows "00066051".
                    switch (textBox152.Text)
                    {
                        case "1": kart_no_bicim = "0"; kart_no = kart_no % 10; break;
                        case "2": kart_no_bicim = "00"; kart_no = kart_no % 100; break;
                        case "3": kart_no_bicim = "000"; kart_no = kart_no % 1000; break;
                        case "4": kart_no_bicim = "0000"; kart_no = kart_no % 10000; break;
                        case "5": kart_no_bicim = "00000"; kart_no = kart_no % 100000; break;
                        case "6": kart_no_bicim = "000000"; kart_no = kart_no % 1000000; break;
                        case "7": kart_no_bicim = "0000000"; kart_no = kart_no % 10000000; break;
                        case "8": kart_no_bicim = "00000000"; kart_no = kart_no % 100000000; break;
                        case "9": kart_no_bicim = "000000000"; kart_no = kart_no % 1000000000; break;
                        case "10": kart_no_bicim = "0000000000"; kart_no = kart_no % 10000000000; break;
                        case "11": kart_no_bicim = "00000000000"; kart_no = kart_no % 100000000000; break;
                        case "12": kart_no_bicim = "000000000000"; kart_no = kart_no % 1000000000000; break;
                        case "13": kart_no_bicim = "0000000000000"; kart_no = kart_no % 10000000000000; break;

                    }

                    // checkBox33 chooses whether listBox1 shows seconds. listBox2 always stores
                    // them, because the save step parses a full 20-character time.
                    if (checkBox33.Checked)
                    {
                        string gosterilen_satir;
                        // The year is written as "20" followed by the two-digit yil byte, so a
                        // byte value of 5 becomes "05" after that prefix.
                        gosterilen_satir = Convert.ToString(gun).PadLeft(2, '0') + "-"
                            + Convert.ToString(ay).PadLeft(2, '0') + "-20"
                            + Convert.ToString(yil).PadLeft(2, '0') + "  "
                            + Convert.ToString(saat).PadLeft(2, '0') + ":"
                            + Convert.ToString(dakika).PadLeft(2, '0') + ":"
                            + Convert.ToString(saniye).PadLeft(2, '0') + "  "
                          + kart_no.ToString(kart_no_bicim) + "  "
                      + Convert.ToString(reader_id).PadLeft(2, '0') + "  "
                    + Convert.ToString(term_id).PadLeft(2, '0');


                        listBox1.Items.Add(gosterilen_satir);
                    }
                    else
                    {
                        string gosterilen_satir;
                        gosterilen_satir = Convert.ToString(gun).PadLeft(2, '0') + "-"
                            + Convert.ToString(ay).PadLeft(2, '0') + "-20"
                            + Convert.ToString(yil).PadLeft(2, '0') + "  "
                            + Convert.ToString(saat).PadLeft(2, '0') + ":"
                            + Convert.ToString(dakika).PadLeft(2, '0') + "  "
                          + kart_no.ToString(kart_no_bicim) + "  "
                      + Convert.ToString(reader_id).PadLeft(2, '0') + "  "
                    + Convert.ToString(term_id).PadLeft(2, '0');


                        listBox1.Items.Add(gosterilen_satir);
                    }

                    // This layout must match the Substring offsets in the save loop. Changing any
                    // separator or width shifts the card, reader and terminal columns read there.
                    listBox2.Items.Add(Convert.ToString(gun).PadLeft(2, '0') + "-"
                        + Convert.ToString(ay).PadLeft(2, '0') + "-20"
                        + Convert.ToString(yil).PadLeft(2, '0') + "  "
                        + Convert.ToString(saat).PadLeft(2, '0') + ":"
                        + Convert.ToString(dakika).PadLeft(2, '0') + ":"
                        + Convert.ToString(saniye).PadLeft(2, '0') + "  "
                      + kart_no13.ToString(kart_no13_bicim) + "  "
                      + Convert.ToString(reader_id).PadLeft(2, '0')
                    + "  "
                    + Convert.ToString(term_id).PadLeft(2, '0')
                    );
                }
                // Clearing aynit after a handled reply makes the next tick advance to the next
                // row. transferhata is also reset here, after a valid reply.
                aynit = 0;

               
                transferhata = 0;
            }
            else
            {
                // The reply's first byte was neither 49 nor 50. The connection is dropped when
                // turb is 0, and aynit is cleared either way.
                if (turb == 0) { try { tcpClient[nbag].Close(); aynit = 0; } catch { } }
                tusaktif = 0;
                aynit = 0;

            }


            // Reached only after a reply was handled, so polling continues with the next tick.
            timer12.Enabled = true;


        }

        private void dataGridView13_Click(object sender, EventArgs e)
        {
            // CurrentRow is read only after a current cell is confirmed to exist.
            if (dataGridView13.CurrentCell == null) return;
            Int32 satir;
            Int32 sutun;
            satir = dataGridView13.CurrentRow.Index;
            sutun = dataGridView13.CurrentCell.ColumnIndex;

        }
        private void button11_Click(object sender, EventArgs e)
        {
            // Starts timer11, stops timer1 and hides the status label, in that order.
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
           // textBox11 is set to "2" before saat_oku() runs.
           textBox11.Text = "2";
            // The "00" format pads day, month, hour and minute to two digits, so day 5 shows as
            // "05", while a four-digit year stays whole. The title also shows the hour range typed
            // in textBox16 and textBox17.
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

            // The column captions are aligned with spaces.
            label8.Text = "         TARİH                              AD-SOYAD                                       KART                 PLAKA                    TERMİNAL      ";

            // saat_oku() runs only after listBox6 has been cleared and the title and captions have
            // been set.
            saat_oku();



        }

        private void textBox16_KeyUp(object sender, KeyEventArgs e)
        {


            // KeyUp fires after the character is already in the box, so the length checks below
            // count typed characters. Backspace, Return and Space are ignored so that edits don't
            // clear the box, and Tab and Enter skip all checks.
            if (e.KeyCode == Keys.Back) { return; }
            if (e.KeyCode == Keys.Return) { return; }
            if (e.KeyCode != Keys.Tab && e.KeyCode != Keys.Enter)
            {

                if (e.KeyCode == Keys.Space) { return; }

                // Only top-row and numeric keypad digits pass. Any other key clears the box and
                // shows a message, so the time must be typed again from the start.
                if ((e.KeyCode < Keys.D0 || e.KeyCode > Keys.D9))
                {

                    if (e.KeyCode < Keys.NumPad0 || e.KeyCode > Keys.NumPad9)
                    {

                        System.Windows.Forms.MessageBox.Show("NUMERİK GİRİŞ YAPILMALI");

                        textBox16.Text = "";
                        return;
                    }
                }



                // After two digits a colon is appended, giving "HH:", and the caret is moved past
                // it.
                if (textBox16.Text.Length == 2)
                {
                    textBox16.Text = textBox16.Text + ":";
                    textBox16.SelectionStart = 4;

                }

                // At five characters the text is parsed as a time with the enGB culture. "09:30"
                // passes, while "25:00" fails and clears the box.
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

        /// <summary>
        /// Applies the same HH:MM mask as textBox16_KeyUp to the end hour of the report range.
        /// </summary>
        private void textBox17_KeyUp(object sender, KeyEventArgs e)
        {

            if (e.KeyCode == Keys.Back) { return; }
            if (e.KeyCode == Keys.Return) { return; }
            if (e.KeyCode != Keys.Tab && e.KeyCode != Keys.Enter)
            {

                if (e.KeyCode == Keys.Space) { return; }

                if ((e.KeyCode < Keys.D0 || e.KeyCode > Keys.D9))
                {

                    if (e.KeyCode < Keys.NumPad0 || e.KeyCode > Keys.NumPad9)
                    {

                        System.Windows.Forms.MessageBox.Show("NUMERİK GİRİŞ YAPILMALI");

                        textBox17.Text = "";
                        return;
                    }
                }



                if (textBox17.Text.Length == 2)
                {

                    textBox17.Text = textBox17.Text + ":";
                    textBox17.SelectionStart = 4;
                }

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
