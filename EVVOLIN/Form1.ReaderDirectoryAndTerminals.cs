using System;
using System.Windows.Forms;

namespace EVVOLIN
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Sends the same fixed 9-byte command to every terminal listed in dataGridView1, one
        /// connection at a time. It stops at the first terminal whose reply does not start with 49.
        /// </summary>
        private void button51_Click(object sender, EventArgs e)
        {
            nbag = 0;
            bool basarili = true;
            // The last grid row is never sent to. With only one row the loop is skipped and the
            // success message is still shown.
            while (nbag < dataGridView1.Rows.Count - 1)
            {
                // Any client left in this slot from an earlier run is closed before it is
                // replaced.
                if (tcpClient[nbag] != null && tcpClient[nbag].Connected)
                {
                    tcpClient[nbag].Close();
                }
                tcpClient[nbag] = new System.Net.Sockets.TcpClient();

                TerminalIp = Convert.ToString(dataGridView1[0, nbag].Value);
                port = Convert.ToInt32(dataGridView1[1, nbag].Value);
                try
                {
                    tcpClient[nbag].Connect(TerminalIp, port);
                    tcpClient[nbag].ReceiveBufferSize = 516;
                }
                catch
                {
                    MessageBox.Show("TERMİNAL IP " + TerminalIp + " mesaj gönderilemiyor.  Network bağlantınızı ve diğer kullanıcıların bu IP 'ye bağlı olup olmadıklarını kontrol ediniz. ", "Bağlantı hatası");
                    // Returning here skips both the status label update and the final Close below.
                    return;
                }

                ethtx9[1] = 2;
                ethtx9[0] = 26;
                ethtx9[2] = 1;
                ethtx9[3] = 0;
                ethtx9[4] = 0;
                ethtx9[5] = 0;
                ethtx9[6] = 0;
                // The checksum is the low byte of the sum of bytes 0-6. With the values above it
                // is (26+2+1)%256 = 29.
                ethtx9[7] = Convert.ToByte((ethtx9[0] + ethtx9[1] + ethtx9[2] + ethtx9[3] + ethtx9[4] + ethtx9[5] + ethtx9[6]) % 256);
                ethtx9[8] = 9;

                gonder(1);

                // Only a reply whose first byte is 49 moves on to the next terminal. Any other
                // value ends the whole run as failed.
                if (bytes[0] == 49)
                {
                    tcpClient[nbag].Close();
                    nbag++;
                }
                else
                {
                    basarili = false;
                    break;
                }
            }

            if (basarili)
            {
                toolStripStatusLabel1.Text = textBox143.Text + " No'lu KARTGRUBU  yüklendi ...";
                timer1.Enabled = true;
                toolStripStatusLabel1.Visible = true;
                tools = 0;
            }
            else
            {
                toolStripStatusLabel1.Text = "İşlem tamamlanamadı tekrar deneyiniz ...";
                timer1.Enabled = true;
                toolStripStatusLabel1.Visible = true;
                tools = 0;
            }

            try
            {
                // After a full pass nbag equals the row count minus one, so this touches the slot
                // past the last terminal, which may be null; the empty catch absorbs that. After a
                // failed reply it closes the terminal that answered.
                tcpClient[nbag].Close();
            }
            catch
            {
            }

            tpse = "1.1.1.1";
        }

        /// <summary>
        /// Stops timer2 and drops the current connection before ip_oku runs. The catch covers a
        /// null slot.
        /// </summary>
        private void listBox1_VisibleChanged(object sender, EventArgs e)
        {
            timer2.Enabled = false;

            try
            {
                tcpClient[nbag].Close();
            }
            catch
            {
            }

            ip_oku();
        }

        /// <summary>
        /// Rebuilds the nine reader tables from the database. Terminals are banked ten per table:
        /// ids 1-10 go to readergrp1, 11-20 to readergrp2 and so on, with every id from 81 upward
        /// in readergrp9. Within a table each terminal owns 48 bytes, and each reader gets a 3-byte
        /// slot holding r_grup, kapasite and direction.
        /// </summary>
        private void reader_dizin()
        {
            // Zeroing first means a reader that no longer comes back from the query leaves 0,0,0
            // in its slot instead of values from the previous run.
            for (int i = 0; i < 485; i++)
            {
                readergrp1[i] = 0;
                readergrp2[i] = 0;
                readergrp3[i] = 0;
                readergrp4[i] = 0;
                readergrp5[i] = 0;
                readergrp6[i] = 0;
                readergrp7[i] = 0;
                readergrp8[i] = 0;
                readergrp9[i] = 0;
            }

            using (System.Data.SqlServerCe.SqlCeConnection baglanti = new System.Data.SqlServerCe.SqlCeConnection(conString))
            {
                //  veritabani acilmiyor 
                try
                {
                    baglanti.Open();
                }
                catch
                {
                    baglanti.Close();
                    MessageBox.Show("DATABASE DOSYANIZ BULUNAMADI.  Pth.ini'yi kontrol ediniz... ");
                    // Application.Exit does not stop this method, so the return is what keeps it
                    // from querying after the failed open.
                    Application.Exit();
                    return;
                }

                // The join drops readers whose r_grup has no matching term_grup, so their slots
                // stay zero. If two rows land on the same slot, the later one in r_termid,r_id
                // order wins.
                using (System.Data.SqlServerCe.SqlCeCommand komut =
               new System.Data.SqlServerCe.SqlCeCommand("SELECT r_termid,r_id,r_grup,kapasite,fonk FROM reader ,terminal_grup where r_grup = term_grup order by r_termid,r_id",
                   baglanti))
                {
                    System.Data.SqlServerCe.SqlCeDataReader oku = komut.ExecuteReader();
                    int kacinci = 0;
                    byte yon = 0;
                    while (oku.Read())
                    {
                        // The fonk text maps to the direction byte: GIRIS gives 1, CIKIS gives 2,
                        // anything else gives 0.
                        if (Convert.ToString(oku[4]) == "GIRIS")
                        {
                            yon = 1;
                        }
                        else if (Convert.ToString(oku[4]) == "CIKIS")
                        {
                            yon = 2;
                        }
                        else
                        {
                            yon = 0;
                        }

                        if (Convert.ToInt16(oku[0]) < 11)
                        {
                            // Example: r_termid 3, r_id 2 gives (3-1)*48 + 2*3 = 102, so bytes
                            // 102-104 are used. An r_id of 0-15 stays inside the terminal's 48
                            // bytes, with the highest index 9*48+45+2 = 479. An r_id of 16 lands
                            // on the next terminal's first slot.
                            kacinci = (Convert.ToInt16(oku[0]) - 1) * 48 + Convert.ToInt16(oku[1]) * 3;
                            // r_grup and kapasite must be 0-255, because Convert.ToByte throws
                            // outside that range.
                            readergrp1[kacinci] = Convert.ToByte(oku[2]);
                            readergrp1[kacinci + 1] = Convert.ToByte(oku[3]);
                            readergrp1[kacinci + 2] = yon;
                        }
                        else if (Convert.ToInt16(oku[0]) < 21)
                        {
                            kacinci = (Convert.ToInt16(oku[0]) - 11) * 48 + Convert.ToInt16(oku[1]) * 3;
                            readergrp2[kacinci] = Convert.ToByte(oku[2]);
                            readergrp2[kacinci + 1] = Convert.ToByte(oku[3]);
                            readergrp2[kacinci + 2] = yon;
                        }
                        else if (Convert.ToInt16(oku[0]) < 31)
                        {
                            kacinci = (Convert.ToInt16(oku[0]) - 21) * 48 + Convert.ToInt16(oku[1]) * 3;
                            readergrp3[kacinci] = Convert.ToByte(oku[2]);
                            readergrp3[kacinci + 1] = Convert.ToByte(oku[3]);
                            readergrp3[kacinci + 2] = yon;
                        }
                        else if (Convert.ToInt16(oku[0]) < 41)
                        {
                            kacinci = (Convert.ToInt16(oku[0]) - 31) * 48 + Convert.ToInt16(oku[1]) * 3;
                            readergrp4[kacinci] = Convert.ToByte(oku[2]);
                            readergrp4[kacinci + 1] = Convert.ToByte(oku[3]);
                            readergrp4[kacinci + 2] = yon;
                        }
                        else if (Convert.ToInt16(oku[0]) < 51)
                        {
                            kacinci = (Convert.ToInt16(oku[0]) - 41) * 48 + Convert.ToInt16(oku[1]) * 3;
                            readergrp5[kacinci] = Convert.ToByte(oku[2]);
                            readergrp5[kacinci + 1] = Convert.ToByte(oku[3]);
                            readergrp5[kacinci + 2] = yon;
                        }
                        else if (Convert.ToInt16(oku[0]) < 61)
                        {
                            kacinci = (Convert.ToInt16(oku[0]) - 51) * 48 + Convert.ToInt16(oku[1]) * 3;
                            readergrp6[kacinci] = Convert.ToByte(oku[2]);
                            readergrp6[kacinci + 1] = Convert.ToByte(oku[3]);
                            readergrp6[kacinci + 2] = yon;
                        }
                        else if (Convert.ToInt16(oku[0]) < 71)
                        {
                            kacinci = (Convert.ToInt16(oku[0]) - 61) * 48 + Convert.ToInt16(oku[1]) * 3;
                            readergrp7[kacinci] = Convert.ToByte(oku[2]);
                            readergrp7[kacinci + 1] = Convert.ToByte(oku[3]);
                            readergrp7[kacinci + 2] = yon;
                        }
                        else if (Convert.ToInt16(oku[0]) < 81)
                        {
                            kacinci = (Convert.ToInt16(oku[0]) - 71) * 48 + Convert.ToInt16(oku[1]) * 3;
                            readergrp8[kacinci] = Convert.ToByte(oku[2]);
                            readergrp8[kacinci + 1] = Convert.ToByte(oku[3]);
                            readergrp8[kacinci + 2] = yon;
                        }
                        else
                        {
                            // Every id from 81 upward lands here. Id 90 uses the tenth 48-byte
                            // block, as id 10 does in readergrp1.
                            kacinci = (Convert.ToInt16(oku[0]) - 81) * 48 + Convert.ToInt16(oku[1]) * 3;
                            readergrp9[kacinci] = Convert.ToByte(oku[2]);
                            readergrp9[kacinci + 1] = Convert.ToByte(oku[3]);
                            readergrp9[kacinci + 2] = yon;
                        }
                    }
                }
                baglanti.Close();
            }
        }

        /// <summary>
        /// Runs the reader directory upload once no other form is open. It rebuilds the tables,
        /// turns itself off, then sends tables 1-9 in order to every terminal in dataGridView1.
        /// </summary>
        private void timer3_Tick(object sender, EventArgs e)
        {
            if (Application.OpenForms.Count == 1)
            {
                reader_dizin();
                // The timer is disabled at once so the tick does not repeat. An early return below
                // leaves it off, so nothing retries on its own.
                timer3.Enabled = false;

                // Closes whatever connection the shared nbag index still points at from an earlier
                // run, before nbag is reset.
                if (tcpClient[nbag] != null)
                {
                    tcpClient[nbag].Close();
                }

                nbag = 0;
                bool basarili = true;
                while (nbag < dataGridView1.Rows.Count - 1)
                {
                    if (tcpClient[nbag] != null && tcpClient[nbag].Connected)
                    {
                        tcpClient[nbag].Close();
                    }
                    tcpClient[nbag] = new System.Net.Sockets.TcpClient();

                    TerminalIp = Convert.ToString(dataGridView1[0, nbag].Value);
                    port = Convert.ToInt32(dataGridView1[1, nbag].Value);
                    try
                    {
                        tcpClient[nbag].Connect(TerminalIp, port);
                        tcpClient[nbag].ReceiveBufferSize = 516;
                    }
                    catch
                    {
                        MessageBox.Show("TERMİNAL IP " + TerminalIp + " mesaj gönderilemiyor.  Network bağlantınızı ve diğer kullanıcıların bu IP 'ye bağlı olup olmadıklarını kontrol ediniz. ", "Bağlantı hatası");
                        return;
                    }

                    toolStripProgressBar1.Value = 0;

                    // Frame layout: bytes 0-2 are the header 26, 3 and the table number, and bytes
                    // 3-484 carry table bytes 0-481. Bytes 485-508 are not written here and keep
                    // whatever ethtx511 held, yet they still count in the checksum. Byte 509 is
                    // the checksum and byte 510 is 255.
                    for (int i = 3; i < 485; i++)
                    {
                        ethtx511[i] = readergrp1[i - 3];
                    }

                    ethtx511[0] = 26;
                    ethtx511[1] = 3;
                    ethtx511[2] = 1;
                    byte toplam = 0;
                    // toplam is a byte, so += wraps modulo 256, and the sum covers bytes 0-508
                    // with the header included. Example: an all-zero table with header 26,3,1 and
                    // zeros beyond gives 30.
                    for (long i = 0; i < (512 - 3); i++)
                    {
                        toplam += ethtx511[i];
                    }

                    ethtx511[509] = toplam;
                    ethtx511[510] = 255;

                    gonder(7);

                    // Each later table is sent only if the previous reply's first byte is 49. The
                    // first other value sets basarili to false and breaks the while, so no further
                    // table goes to this terminal or to any later one.
                    if (bytes[0] == 49)
                    {
                        for (int i = 3; i < 485; i++)
                        {
                            ethtx511[i] = readergrp2[i - 3];
                        }
                        ethtx511[0] = 26;
                        ethtx511[1] = 3;
                        // Byte 2 is the table number 1-9, matching readergrp1-readergrp9.
                        ethtx511[2] = 2;

                        toplam = 0;
                        for (long i = 0; i < (512 - 3); i++)
                        {
                            toplam += ethtx511[i];
                        }
                        ethtx511[509] = toplam;
                        ethtx511[510] = 255;

                        gonder(7);

                        if (bytes[0] == 49)
                        {
                            for (int i = 3; i < 485; i++)
                            {
                                ethtx511[i] = readergrp3[i - 3];
                            }
                            ethtx511[0] = 26;
                            ethtx511[1] = 3;
                            ethtx511[2] = 3;

                            toplam = 0;
                            for (long i = 0; i < (512 - 3); i++)
                            {
                                toplam += ethtx511[i];
                            }
                            ethtx511[509] = toplam;
                            ethtx511[510] = 255;

                            gonder(7);

                            if (bytes[0] == 49)
                            {
                                for (int i = 3; i < 485; i++)
                                {
                                    ethtx511[i] = readergrp4[i - 3];
                                }
                                ethtx511[0] = 26;
                                ethtx511[1] = 3;
                                ethtx511[2] = 4;

                                toplam = 0;
                                for (long i = 0; i < (512 - 3); i++)
                                {
                                    toplam += ethtx511[i];
                                }
                                ethtx511[509] = toplam;
                                ethtx511[510] = 255;

                                gonder(7);

                                if (bytes[0] == 49)
                                {
                                    for (int i = 3; i < 485; i++)
                                    {
                                        ethtx511[i] = readergrp5[i - 3];
                                    }
                                    ethtx511[0] = 26;
                                    ethtx511[1] = 3;
                                    ethtx511[2] = 5;

                                    toplam = 0;
                                    for (long i = 0; i < (512 - 3); i++)
                                    {
                                        toplam += ethtx511[i];
                                    }
                                    ethtx511[509] = toplam;
                                    ethtx511[510] = 255;

                                    gonder(7);

                                    if (bytes[0] == 49)
                                    {
                                        for (int i = 3; i < 485; i++)
                                        {
                                            ethtx511[i] = readergrp6[i - 3];
                                        }
                                        ethtx511[0] = 26;
                                        ethtx511[1] = 3;
                                        ethtx511[2] = 6;

                                        toplam = 0;
                                        for (long i = 0; i < (512 - 3); i++)
                                        {
                                            toplam += ethtx511[i];
                                        }
                                        ethtx511[509] = toplam;
                                        ethtx511[510] = 255;

                                        gonder(7);

                                        if (bytes[0] == 49)
                                        {
                                            for (int i = 3; i < 485; i++)
                                            {
                                                ethtx511[i] = readergrp7[i - 3];
                                            }
                                            ethtx511[0] = 26;
                                            ethtx511[1] = 3;
                                            ethtx511[2] = 7;

                                            toplam = 0;
                                            for (long i = 0; i < (512 - 3); i++)
                                            {
                                                toplam += ethtx511[i];
                                            }
                                            ethtx511[509] = toplam;
                                            ethtx511[510] = 255;

                                            gonder(7);

                                            if (bytes[0] == 49)
                                            {
                                                for (int i = 3; i < 485; i++)
                                                {
                                                    ethtx511[i] = readergrp8[i - 3];
                                                }
                                                ethtx511[0] = 26;
                                                ethtx511[1] = 3;
                                                ethtx511[2] = 8;

                                                toplam = 0;
                                                for (long i = 0; i < (512 - 3); i++)
                                                {
                                                    toplam += ethtx511[i];
                                                }
                                                ethtx511[509] = toplam;
                                                ethtx511[510] = 255;

                                                gonder(7);

                                                if (bytes[0] == 49)
                                                {
                                                    for (int i = 3; i < 485; i++)
                                                    {
                                                        ethtx511[i] = readergrp9[i - 3];
                                                    }
                                                    ethtx511[0] = 26;
                                                    ethtx511[1] = 3;
                                                    ethtx511[2] = 9;

                                                    toplam = 0;
                                                    for (long i = 0; i < (512 - 3); i++)
                                                    {
                                                        toplam += ethtx511[i];
                                                    }
                                                    ethtx511[509] = toplam;
                                                    ethtx511[510] = 255;

                                                    gonder(7);

                                                    if (bytes[0] == 49)
                                                    {
                                                        // All nine tables went through, so this terminal is
                                                        // done and the next row is tried.
                                                        tcpClient[nbag].Close();
                                                        nbag++;
                                                    }
                                                    else
                                                    {
                                                        //Row9 hata
                                                        basarili = false;
                                                        break;
                                                    }
                                                }
                                                else
                                                {
                                                    //Row8 hata
                                                    basarili = false;
                                                    break;
                                                }
                                            }
                                            else
                                            {
                                                //Row7 hata
                                                basarili = false;
                                                break;
                                            }
                                        }
                                        else
                                        {
                                            //Row6 hata
                                            basarili = false;
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        //Row5 hata
                                        basarili = false;
                                        break;
                                    }
                                }
                                else
                                {
                                    //Row4 hata
                                    basarili = false;
                                    break;
                                }
                            }
                            else
                            {
                                //RoW3 hata
                                basarili = false;
                                break;
                            }
                        }
                        else
                        {
                            //Row2 hata
                            basarili = false;
                            break;
                        }
                    }
                    else
                    {
                        //Row1 hata
                        basarili = false;
                        break;
                    }
                }

                if (basarili)
                {
                    toolStripStatusLabel1.Text = "Okuyucu DİZİNİ   yüklendi ...";
                    timer1.Enabled = true;
                    toolStripStatusLabel1.Visible = true;
                    tools = 0;
                }
                else
                {
                    toolStripStatusLabel1.Text = "İşlem tamamlanamadı tekrar deneyiniz ...";
                    timer1.Enabled = true;
                    toolStripStatusLabel1.Visible = true;
                    tools = 0;
                }

                try
                {
                    // As in button51_Click, after a full pass this touches the slot past the last
                    // terminal, which may be null.
                    tcpClient[nbag].Close();
                }
                catch
                {
                }

                tpse = "1.1.1.1";
            }
        }

        /// <summary>
        /// Rewrites path.txt on every key release in textBox101, one value per line in this order:
        /// textBox85, textBox86, textBox152, checkBox33 as 1 or 0, then textBox101.
        /// </summary>
        private void textBox101_KeyUp(object sender, KeyEventArgs e)
        {
            string pathFile = directorym + "path.txt";
            // The default digit count is set before path.txt is opened, as textBox152_TextChanged
            // may rewrite the file.
            if (textBox152.Text == "")
               textBox152.Text = "13";
            if (System.IO.File.Exists(pathFile) == true)
            {
                // Deleting first makes AppendText start a new file, so it holds only these five
                // lines instead of growing.
                System.IO.File.Delete(pathFile);
            }
            using (System.IO.StreamWriter file = System.IO.File.AppendText(pathFile))
            {
                string satir;
                satir = textBox85.Text;
                file.WriteLine(satir);
                satir = textBox86.Text;
                file.WriteLine(satir);
                satir = textBox152.Text;
                file.WriteLine(satir);
                if (checkBox33.Checked)
                    satir = "1";
                else
                    satir = "0";
                file.WriteLine(satir);
                satir = textBox101.Text;
                file.WriteLine(satir);
                file.Close();
            }
        }

        /// <summary>
        /// Stores each dataGridView5 row in ipler, inserting new ids and updating existing ones,
        /// then reloads both grids. Column use: 0 ip_no, 1 port, 2 id_no, 3 tanim, 4 fonk, the same
        /// layout ipler_oku fills.
        /// </summary>
        private void button52_Click(object sender, EventArgs e)
        {
            using (System.Data.SqlServerCe.SqlCeConnection baglanti = new System.Data.SqlServerCe.SqlCeConnection(conString))
            {
                baglanti.Open();

                for (int i = 0; i < dataGridView5.RowCount - 1; i++)
                {
                    // A row without IP or ID stops the save. Rows before it are already written,
                    // since each row is its own command. The return also skips the grid reload.
                    if (dataGridView5[0, i].Value == null || dataGridView5[2, i].Value == null)
                    {
                        baglanti.Close();
                        MessageBox.Show("SATIRDA IP VE ID HÜCRELERİ BOŞ GEÇİLEMEZ...");
                        olumsuz();
                        return;
                    }

                    // Convert.ToString turns an empty fonk cell into "", while the other cells are
                    // passed as they are.
                    string fonksiyon = Convert.ToString(dataGridView5.Rows[i].Cells[4].Value);
                    using (System.Data.SqlServerCe.SqlCeCommand komut =
                   new System.Data.SqlServerCe.SqlCeCommand("INSERT INTO ipler(id_no,ip_no,tanim,fonk,port) VALUES (@id_no,@ip_no,@tanim,@fonk,@port)",
                       baglanti))
                    {
                        komut.Parameters.AddWithValue("@id_no", dataGridView5[2, i].Value);
                        komut.Parameters.AddWithValue("@ip_no", dataGridView5[0, i].Value);
                        komut.Parameters.AddWithValue("@tanim", dataGridView5[3, i].Value);
                        komut.Parameters.AddWithValue("@port", dataGridView5[1, i].Value);

                        komut.Parameters.AddWithValue("@fonk", fonksiyon);
                        try
                        {
                            komut.ExecuteNonQuery();
                            olumlu();
                        }
                        catch (System.Data.SqlServerCe.SqlCeException hatakodu)
                        {
                            // An insert refused with native error 25016 is retried as an update by
                            // id_no, so saving an id that already exists overwrites its ip_no,
                            // tanim, fonk and port. If the update fails the error is ignored, and
                            // the row gets neither olumlu nor olumsuz.
                            if (hatakodu.NativeError == 25016) // PRİMARY KEY HATASI
                            {
                                using (System.Data.SqlServerCe.SqlCeCommand komut2 =
                               new System.Data.SqlServerCe.SqlCeCommand("UPDATE ipler SET ip_no = @ip_no , tanim = @tanim , fonk = @fonk ,port = @port WHERE id_no = @id_no",
                                   baglanti))
                                {
                                    komut2.Parameters.AddWithValue("@id_no", dataGridView5[2, i].Value);
                                    komut2.Parameters.AddWithValue("@ip_no", dataGridView5[0, i].Value);
                                    komut2.Parameters.AddWithValue("@tanim", dataGridView5[3, i].Value);
                                    komut2.Parameters.AddWithValue("@port", dataGridView5[1, i].Value);

                                    komut2.Parameters.AddWithValue("@fonk", fonksiyon);
                                    try
                                    {
                                        komut2.ExecuteNonQuery();
                                        olumlu();
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                            else
                            {
                                // Any other insert error marks this row as failed, and the loop
                                // goes on with the next row.
                                olumsuz();
                            }
                        }
                    }
                }

                baglanti.Close();
                // Clearing and reloading makes the grid show what the table now holds, in id_no
                // order.
                dataGridView5.Rows.Clear();
                ipler_oku();
            }
        }

        /// <summary>
        /// Fills dataGridView5 and dataGridView2 from ipler in id_no order. Both grids get one row
        /// per record, so row kac of each describes the same record.
        /// </summary>
        private void ipler_oku()
        {
            using (System.Data.SqlServerCe.SqlCeConnection baglanti = new System.Data.SqlServerCe.SqlCeConnection(conString))
            {
                //  veritabani acilmiyor 
                try
                {
                    baglanti.Open();
                }
                catch
                {
                    baglanti.Close();
                    MessageBox.Show("DATA BASE DOSYANIZ BULUNAMADI.  Pth.ini'yi kontrol ediniz... ");
                    // As in reader_dizin, the return is what stops the method; Application.Exit
                    // alone does not.
                    Application.Exit();
                    return;
                }
                dataGridView5.Rows.Clear();
                dataGridView2.Rows.Clear();

                // IP OKUMA BURADA YAPILIYOR

                using (System.Data.SqlServerCe.SqlCeCommand komut =
               new System.Data.SqlServerCe.SqlCeCommand("SELECT id_no,ip_no,tanim,fonk,port FROM ipler order by id_no",
                   baglanti))
                {
                    System.Data.SqlServerCe.SqlCeDataReader oku = komut.ExecuteReader();
                    int kac = 0;
                    while (oku.Read())
                    {
                        // Rows.Add inserts ahead of the grid's new-row placeholder if there is
                        // one, so the row just added is at index kac.
                        dataGridView5.Rows.Add();
                        dataGridView5[0, kac].Value = oku[1];
                        dataGridView5[2, kac].Value = oku[0];
                        dataGridView5[3, kac].Value = oku[2];
                        dataGridView5[4, kac].Value = oku[3]; // Fonksiyon               
                        dataGridView5[1, kac].Value = oku[4];

                        dataGridView2.Rows.Add();
                        // dataGridView2 uses a different layout: 0 id_no, 1 tanim, 5 ip_no, 14
                        // port.
                        dataGridView2[0, kac].Value = oku[0];
                        dataGridView2[1, kac].Value = oku[2];
                        dataGridView2[5, kac].Value = oku[1];
                        dataGridView2[14, kac].Value = oku[4];

                        kac++;
                    }
                    baglanti.Close();
                }
            }
        }
    }
}
