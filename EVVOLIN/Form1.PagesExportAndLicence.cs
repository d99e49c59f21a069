/*
 * Handlers and helpers of the main form that send a card's AntiPass change to every listed
 * terminal over TCP, delete rows of the kapi table, load lines of kart.txt into the database, fill
 * dataGridView2 from the database, export the report list to Excel and check the code entered in
 * textBox9. Terminal work shares the tcpClient array indexed by nbag, the ethtx9 frame buffer and
 * gonder, which leaves the terminal's reply in bytes. Each database method opens its own
 * connection from conString. ipleri_oku builds one dataGridView2 row per terminal, and
 * kart_grubu_detay_oku then writes a card group's settings onto those rows by matching the id in
 * column 0. Status messages are shown by setting toolStripStatusLabel1, enabling timer1 and
 * resetting tools to 0.
 */
using System;
using System.Windows.Forms;

namespace EVVOLIN
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Sends the card number typed in textBox103 to each terminal in dataGridView7 in turn, one
        /// connection at a time, and stops at the first terminal that cannot be reached or does not
        /// confirm. The card counts as changed only when every row went through.
        /// </summary>
        private void button8_Click(object sender, EventArgs e)
        {

            if (textBox103.Text != "")
            {
                // This closes whatever client is left at the nbag index from an earlier run before
                // nbag is reused as the loop counter.
                if (tcpClient[nbag] != null)
                {
                    tcpClient[nbag].Close();
                }

                nbag = 0;
                // Every grid row except the last is visited. nbag only advances after a confirmed
                // reply, so on exit it holds the index of the failing row or Rows.Count - 1 on
                // full success.
                while (nbag < dataGridView7.Rows.Count - 1)
                {

                    // Each row gets a fresh TcpClient. An old one in the same slot is closed first
                    // so its socket is not left open.
                    if (tcpClient[nbag] != null && tcpClient[nbag].Connected)
                    {
                        tcpClient[nbag].Close();
                    }

                    tcpClient[nbag] = new System.Net.Sockets.TcpClient();

                    tps = Convert.ToString(dataGridView7[1, nbag].Value);
                    port = Convert.ToInt32(dataGridView7[2, nbag].Value);

                    try
                    {
                        tcpClient[nbag].Connect(tps, port);
                        tcpClient[nbag].ReceiveBufferSize = 516;
                    }
                    catch
                    {
                        // A connection failure ends the whole handler at once. The success message
                        // and the final Close below are both skipped.
                        System.Windows.Forms.MessageBox.Show("TERMİNAL IP " + tps + " mesaj gönderilemiyor.  Network bağlantınızı ve diğer kullanıcıların bu IP 'ye bağlı olup olmadıklarını kontrol ediniz. ", "Bağlantı hatası", MessageBoxButtons.OK);
                        return;
                    }

                    toolStripProgressBar1.Value = 0;

                    byte K1, K2, K3, K4, K5;
                    Int64 kart_no;
                    string kart_hex;

                    // Convert.ToInt64 throws on text that is not a number. Nothing here catches
                    // that.
                    kart_no = Convert.ToInt64(textBox103.Text);

                    // The number is written as lowercase hex and padded to ten digits, giving five
                    // bytes, most significant first. For example, 1234567890 gives "499602d2",
                    // which pads to "00499602d2" and yields K1..K5 = 0x00, 0x49, 0x96, 0x02, 0xD2.
                    // A number that needs more than ten hex digits keeps only its leftmost ten.
                    kart_hex = string.Format("{0:x}", kart_no);
                    while (kart_hex.Length < 10) kart_hex = "0" + kart_hex;

                    K1 = Convert.ToByte(Convert.ToInt16(kart_hex.Substring(0, 2), 16));
                    K2 = Convert.ToByte(Convert.ToInt16(kart_hex.Substring(2, 2), 16));
                    K3 = Convert.ToByte(Convert.ToInt16(kart_hex.Substring(4, 2), 16));
                    K4 = Convert.ToByte(Convert.ToInt16(kart_hex.Substring(6, 2), 16));
                    K5 = Convert.ToByte(Convert.ToInt16(kart_hex.Substring(8, 2), 16));

                    // Frame layout: command byte, five card bytes, a zero, the checksum, then the
                    // mode byte. The checksum is the byte sum of positions 0 to 6 mod 256. With
                    // the card above, 14+0+73+150+2+210+0 = 449, and 449 mod 256 = 193.
                    ethtx9[0] = 14;
                    ethtx9[1] = K1;
                    ethtx9[2] = K2;
                    ethtx9[3] = K3;
                    ethtx9[4] = K4;
                    ethtx9[5] = K5;
                    ethtx9[6] = 0;
                    ethtx9[7] = Convert.ToByte((ethtx9[0] + ethtx9[1] + ethtx9[2] + ethtx9[3] + ethtx9[4] + ethtx9[5] + ethtx9[6]) % 256);
                    ethtx9[8] = 9; // antipass

                    // gonder(1) sends the frame and fills bytes with the reply. Only bytes[0] is
                    // checked below.
                    gonder(1);

                    // A reply whose first byte is 49 moves on to the next terminal. Any other
                    // reply shows a retry message and leaves the loop with kartsils = 0.
                    if (bytes[0] == 49) // başarılı
                    {
                        tcpClient[nbag].Close();

                        nbag = nbag + 1;
                    }
                    else
                    {
                        toolStripStatusLabel1.Text = "İşlem tamamlanamadı tekrar deneyiniz ...";
                        timer1.Enabled = true;
                        toolStripStatusLabel1.Visible = true;
                        tools = 0;
                        kartsils = 0;
                        break;
                    }

                }


                // This test holds only when the loop ran through every row. It can also hold when
                // textBox103 is not empty and the grid has no rows besides the last.
                if (nbag == dataGridView7.Rows.Count - 1)
                {
                    toolStripStatusLabel1.Text = textBox103.Text + " No'lu KART'ın AntiPass durumu değiştirildi ...";
                    timer1.Enabled = true;
                    toolStripStatusLabel1.Visible = true;
                    tools = 0;
                    kartsils = 1;
                }


            }

            // After success nbag points past the last opened client. The try swallows whatever
            // Close does on that slot.
            try
            {
                tcpClient[nbag].Close();
            }
            catch
            {
            }


            tpse = "1.1.1.1";
        }

        /// <summary>
        /// A right click on dataGridView16, confirmed with OK, deletes the kapi row whose key is in
        /// column 0 of the current row.
        /// </summary>
        private void dataGridView16_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right && System.Windows.Forms.MessageBox.Show("SEÇİLMİŞ SATIR SİLİNECEKTİR", "SATIR SİL", System.Windows.Forms.MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.OK)
            {
                int s;

                // The row index is read from CurrentRow, not from the clicked point, so the row
                // removed is the one that was already current.
                s = dataGridView16.CurrentRow.Index;

                using (System.Data.SqlServerCe.SqlCeConnection sqlConn = new System.Data.SqlServerCe.SqlCeConnection(conString))
                {
                    sqlConn.Open();
                    using (System.Data.SqlServerCe.SqlCeCommand delete = new System.Data.SqlServerCe.SqlCeCommand("DELETE from kapi where kapi=@kapi", sqlConn))
                    {
                        delete.Parameters.AddWithValue("@kapi", dataGridView16[0, s].Value);
                        try
                        {
                            delete.ExecuteNonQuery();

                        }
                        catch (System.Data.SqlServerCe.SqlCeException xp)
                        {
                            // On a database error the native error code is shown and the method
                            // returns before the grid row is removed.
                            sqlConn.Close();
                            System.Windows.Forms.MessageBox.Show("delete kapi " + xp.NativeError.ToString());
                            return;
                        }
                    }
                    sqlConn.Close();
                }
                // The grid row is removed only when the delete went through.
                dataGridView16.Rows.RemoveAt(s);

            }
        }

        /// <summary>
        /// Loads kart.txt, read as ISO-8859-9 (Turkish), one line at a time into the open
        /// connection. It shows a summary message at the end, even when some lines failed.
        /// </summary>
        private void button9_Click(object sender, EventArgs e)
        {

            string[] result;

            using (System.Data.SqlServerCe.SqlCeConnection sqlConn = new System.Data.SqlServerCe.SqlCeConnection(conString))
            {
                sqlConn.Open();


                string satir = "";
                string ad = "";
                string soyad = "";
                string sicil = "";
                string bolum = "";


                // A missing kart.txt ends the method before any reading. The connection is already
                // open and is disposed by the using block.
                if (System.IO.File.Exists("kart.txt") == false)
                {
                    System.Windows.Forms.MessageBox.Show(" kart.txt dosyası bulunamadı!!!!"); return;
                }

                using (System.IO.StreamReader okuyucu = new System.IO.StreamReader("kart.txt", System.Text.Encoding.GetEncoding("iso-8859-9")))
                {

                while (okuyucu.Peek() >= 0)
                {
                    // A ';' is added to every line so that a line with only three separators still
                    // splits into five fields. For example, "5;ALI;VELI;12" becomes
                    // "5;ALI;VELI;12;", which splits into 5 parts with result[4] = "". A line with
                    // fewer than three separators makes result[1..4] throw, and that error is not
                    // caught.
                    satir = okuyucu.ReadLine() + ";";

                    char[] del = new char[] { ';' };
                    result = satir.Split(del);
                    ad = result[1].Trim();
                    soyad = result[2].Trim();
                    sicil = result[3].Trim();
                    bolum = result[4].Trim();

                    // Only @bolum appears in the SQL text. The other parameters are added to the
                    // command but are not referenced by it.
                    using (System.Data.SqlServerCe.SqlCeCommand insert = new System.Data.SqlServerCe.SqlCeCommand("INSERT INTO bolum(bolum) VALUES (@bolum)", sqlConn))
                    {
                        // result[0] must be an integer. A non-numeric first field throws here,
                        // outside the try, and stops the import.
                        insert.Parameters.AddWithValue("@kartno", Convert.ToInt64(result[0].Trim()));
                        insert.Parameters.AddWithValue("@ad", ad);
                        insert.Parameters.AddWithValue("@soyad", soyad);
                        insert.Parameters.AddWithValue("@sicil", sicil);
                        insert.Parameters.AddWithValue("@bolum", bolum);
                        insert.Parameters.AddWithValue("@tarih1", Convert.ToDateTime("01/05/2013"));
                        insert.Parameters.AddWithValue("@tarih2", Convert.ToDateTime("31/12/2025"));
                        insert.Parameters.AddWithValue("@kart_grup", "1");

                        try
                        {
                            insert.ExecuteNonQuery();
                            olumlu();
                        }
                        catch (System.Data.SqlServerCe.SqlCeException xp)
                        {
                            // Native error 25016 is skipped silently, so the loop simply goes on
                            // to the next line. Any other SQL CE error is shown, and the import
                            // then continues.
                            if (xp.NativeError != 25016)
                            {
                                System.Windows.Forms.MessageBox.Show("insert " + xp.NativeError.ToString());
                            }
                        }
                    }
                }
                okuyucu.Close();
                }
                System.Windows.Forms.MessageBox.Show("kart.txt dosyası yazıldı. ");
                sqlConn.Close();
            }
        }



        /// <summary>
        /// Writes the settings of card group textBox8 onto the terminal rows already in
        /// dataGridView2, matching each row's column 0 id against id_no. Rows with no matching
        /// record keep whatever values they had. An empty textBox8 does nothing, and a non-numeric
        /// one throws in Convert.ToInt32.
        /// </summary>
        void kart_grubu_detay_oku()
        {

            if (textBox8.Text == null) return;
            if (textBox8.Text == "") return;


            using (System.Data.SqlServerCe.SqlCeConnection sqlConn = new System.Data.SqlServerCe.SqlCeConnection(conString))
            {
                DateTime DT;

                try
                {
                    // If the database cannot be opened, a message points to Pth.ini and the
                    // application is asked to exit.
                    sqlConn.Open();
                }
                catch
                {
                    sqlConn.Close();
                    System.Windows.Forms.MessageBox.Show("DATABASE DOSYANIZ BULUNAMADI.  Pth.ini'yi kontrol ediniz... ");
                    System.Windows.Forms.Application.Exit();
                    return;
                }


                // The last grid row is not visited, and rows whose column 0 is null are skipped.
                for (int m = 0; m < dataGridView2.RowCount - 1; m++)
                {


                    if (dataGridView2[0, m].Value != (object)"" && dataGridView2[0, m].Value != null)
                    {
                        using (System.Data.SqlServerCe.SqlCeCommand kart_okuma = new System.Data.SqlServerCe.SqlCeCommand("SELECT kart_grup,id_no,ip_no,saat11,saat12,saat21,saat22,saat31,saat32,kontor1,kontor2,kontor3,anti_pb,saat41,saat42,saat51,saat52,kontor4,kontor5 FROM kart_grubu_detay where kart_grup=@kart_grup and id_no=@id_no", sqlConn))
                        {
                            kart_okuma.Parameters.AddWithValue("@kart_grup", Convert.ToInt32(textBox8.Text));
                            kart_okuma.Parameters.AddWithValue("@id_no", Convert.ToInt16(dataGridView2[0, m].Value));
                            using (System.Data.SqlServerCe.SqlCeDataReader rdr = kart_okuma.ExecuteReader())
                            while (rdr.Read())
                            {
                                // Column 2 is ticked for every row that has a record. The three
                                // counter fields, reader columns 9 to 11, go into grid columns 6,
                                // 9 and 12.
                                dataGridView2[2, m].Value = true;
                                dataGridView2[6, m].Value = Convert.ToInt32(rdr[9]);
                                dataGridView2[9, m].Value = Convert.ToInt32(rdr[10]);
                                dataGridView2[12, m].Value = Convert.ToInt32(rdr[11]);

                                // A NULL column becomes "" through ToString, so an empty kontor4
                                // or kontor5 is shown as 0 rather than throwing in
                                // Convert.ToInt32.
                                if (rdr[17].ToString() == "" || rdr[17].ToString() == null)
                                {
                                    dataGridView2[17, m].Value = 0;
                                }
                                else
                                {
                                    dataGridView2[17, m].Value = Convert.ToInt32(rdr[17]);
                                }


                                if (rdr[18].ToString() == "" || rdr[18].ToString() == null)
                                {
                                    dataGridView2[20, m].Value = 0;
                                }
                                else
                                {
                                    dataGridView2[20, m].Value = Convert.ToInt32(rdr[18]);
                                }

                                // anti_pb is shown as ticked only when its text is exactly "1".
                                // Any other value, NULL included, clears the box.
                                if (rdr[12].ToString() == "1")
                                {
                                    dataGridView2[13, m].Value = true;
                                }
                                else
                                {
                                    dataGridView2[13, m].Value = false;
                                }



                                // Each time field is shown as hours and minutes padded to two
                                // digits; 7:05 becomes "07:05". A value that cannot be converted,
                                // NULL included, throws into the empty catch, so that cell keeps
                                // its old text. The pairs map saat11/12 to columns 3/4, saat21/22
                                // to 7/8, saat31/32 to 10/11, saat41/42 to 15/16, and saat51/52 to
                                // 18/19.
                                try
                                {
                                    DT = Convert.ToDateTime(rdr[3]);
                                    dataGridView2[3, m].Value = DT.Hour.ToString("00") + ":" + DT.Minute.ToString("00");
                                }
                                catch
                                {
                                }

                                try
                                {
                                    DT = Convert.ToDateTime(rdr[4]);
                                    dataGridView2[4, m].Value = DT.Hour.ToString("00") + ":" + DT.Minute.ToString("00");
                                }
                                catch
                                {
                                }

                                try
                                {
                                    DT = Convert.ToDateTime(rdr[5]);
                                    dataGridView2[7, m].Value = DT.Hour.ToString("00") + ":" + DT.Minute.ToString("00");
                                }
                                catch
                                {
                                }

                                try
                                {
                                    DT = Convert.ToDateTime(rdr[6]);
                                    dataGridView2[8, m].Value = DT.Hour.ToString("00") + ":" + DT.Minute.ToString("00");
                                }
                                catch
                                {
                                }

                                try
                                {
                                    DT = Convert.ToDateTime(rdr[7]);
                                    dataGridView2[10, m].Value = DT.Hour.ToString("00") + ":" + DT.Minute.ToString("00");
                                }
                                catch
                                {
                                }

                                try
                                {
                                    DT = Convert.ToDateTime(rdr[8]);
                                    dataGridView2[11, m].Value = DT.Hour.ToString("00") + ":" + DT.Minute.ToString("00");
                                }
                                catch
                                {
                                }



                                try
                                {
                                    DT = Convert.ToDateTime(rdr[13]);
                                    dataGridView2[15, m].Value = DT.Hour.ToString("00") + ":" + DT.Minute.ToString("00");
                                }
                                catch
                                {
                                }

                                try
                                {
                                    DT = Convert.ToDateTime(rdr[14]);
                                    dataGridView2[16, m].Value = DT.Hour.ToString("00") + ":" + DT.Minute.ToString("00");
                                }
                                catch
                                {
                                }

                                try
                                {
                                    DT = Convert.ToDateTime(rdr[15]);
                                    dataGridView2[18, m].Value = DT.Hour.ToString("00") + ":" + DT.Minute.ToString("00");
                                }
                                catch
                                {
                                }

                                try
                                {
                                    DT = Convert.ToDateTime(rdr[16]);
                                    dataGridView2[19, m].Value = DT.Hour.ToString("00") + ":" + DT.Minute.ToString("00");
                                }
                                catch
                                {
                                }
                            }
                        }
                    }

                }
                sqlConn.Close();
            }
        }

        /// <summary>
        /// Clears dataGridView2 and adds one row per record of ipler, in id_no order. id_no goes to
        /// column 0, tanim to column 1, ip_no to column 5 and port to column 14.
        /// kart_grubu_detay_oku depends on this column 0 id.
        /// </summary>
        private void ipleri_oku()
        {

            using (System.Data.SqlServerCe.SqlCeConnection sqlConn = new System.Data.SqlServerCe.SqlCeConnection(conString))
            {

                try
                {
                    sqlConn.Open();
                }
                catch
                {
                    sqlConn.Close();
                    System.Windows.Forms.MessageBox.Show("DATA BASE DOSYANIZ BULUNAMADI.  Pth.ini'yi kontrol ediniz... ");
                    System.Windows.Forms.Application.Exit();
                    return;
                }
                // The grid is cleared only after the connection opened, so a failed open leaves
                // the old rows in place while the application exits.
                dataGridView2.Rows.Clear();
                using (System.Data.SqlServerCe.SqlCeCommand ip_okuma = new System.Data.SqlServerCe.SqlCeCommand("SELECT id_no,ip_no,tanim,port FROM ipler order by id_no", sqlConn))
                {
                    using (System.Data.SqlServerCe.SqlCeDataReader rdr = ip_okuma.ExecuteReader())
                    {
                    // m tracks the row just added. This relies on the grid starting empty after
                    // Clear, so row m is the new row.
                    int m = 0;
                    while (rdr.Read())
                    {
                        dataGridView2.Rows.Add();
                        dataGridView2[0, m].Value = rdr[0];
                        dataGridView2[1, m].Value = rdr[2];
                        dataGridView2[5, m].Value = rdr[1];
                        dataGridView2[14, m].Value = rdr[3];
                        m++;
                    }
                    }

                    sqlConn.Close();
                }
            }
        }
        /// <summary>
        /// On Enter, checks the number typed in textBox9 against a weighted sum of five two-digit
        /// fields of şstr, taken at offsets 3, 8, 13, 18 and 23. Either result ends with the
        /// application exiting. A non-numeric entry throws in Convert.ToInt32.
        /// </summary>
        private void textBox9_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                kullanici_sayisi = 10;
                Int32 shm1, shm2, shm3, shm4, shm5;

                // Each two-character field is read as a decimal number and multiplied by its own
                // weight. For example, if the fields read "01", "02", "03", "04" and "05", the
                // expected value is 11+66+165+308+495 = 1045.
                shm1 = Convert.ToInt16(şstr.Substring(3, 2)) * 11;
                shm2 = Convert.ToInt16(şstr.Substring(8, 2)) * 33;
                shm3 = Convert.ToInt16(şstr.Substring(13, 2)) * 55;
                shm4 = Convert.ToInt16(şstr.Substring(18, 2)) * 77;
                shm5 = Convert.ToInt16(şstr.Substring(23, 2)) * 99;


                if (Convert.ToInt32(textBox9.Text) == (shm1 + shm2 + shm3 + shm4 + shm5))
                {
                    // On a match, row5 (built by wintarihbul) is combined with wsn into gizli_yaz,
                    // and that is written out by kart_index_yaz before the restart prompt.
                    gizli_yaz = row5 + wsn;
                    kart_index_yaz();
                    ldfs1();
                }
                else
                {
                    ldfs2();
                }

            }
        }

        /// <summary>
        /// Tells the user to restart and asks the application to exit.
        /// </summary>
        private void ldfs1()
        {

            System.Windows.Forms.MessageBox.Show("PROGRAMI YENİDEN BAŞLATINIZ...");
            System.Windows.Forms.Application.Exit();
        }
        /// <summary>
        /// Shows the wrong-code message and asks the application to exit.
        /// </summary>
        private void ldfs2()
        {
            System.Windows.Forms.MessageBox.Show("HATALI ÜRÜN KODU...");
            System.Windows.Forms.Application.Exit();
        }

        /// <summary>
        /// Reads the SerialNumber property from the WMI Win32_OperatingSystem class. If several
        /// objects are returned, the last one wins, and an empty string is returned when there are
        /// none.
        /// </summary>
        public static string getSerialNumber()
        {
            string serialNumber = string.Empty;
            System.Management.ManagementObjectSearcher search = new System.Management.ManagementObjectSearcher("Select * from Win32_OperatingSystem");
            System.Management.ManagementObjectCollection information = search.Get();
            foreach (System.Management.ManagementObject obj in information)
            {
                serialNumber = obj["SerialNumber"].ToString();

            }
            return serialNumber;
        }


        /// <summary>
        /// Builds row5 by joining three strings in a fixed order: the last write time of Pth.ini
        /// under directorym, the user's domain name, and the creation time of directorym itself.
        /// The dates are formatted with the current culture, so the same machine yields a different
        /// row5 under a different regional setting.
        /// </summary>
        void wintarihbul()
        {
            System.IO.FileInfo fileInfo = new System.IO.FileInfo(directorym + "Pth.ini");
            DateTime dt = fileInfo.LastWriteTime;
            string edited = dt.ToString();
            string edited2;
            edited2 = System.Environment.UserDomainName;
            fileInfo = new System.IO.FileInfo(directorym);
            string edit3 = fileInfo.CreationTime.ToString();

            row5 = edited + edited2 + edit3;

            fileInfo = null;
        }


        private void contextMenuStrip2_Click(object sender, EventArgs e)
        {

        }



        /// <summary>
        /// Opens a new visible Excel workbook and writes label8's header into row 1 and each
        /// listBox6 line into the rows from 2 down. A textBox11 value other than 1 to 4 leaves the
        /// sheet empty.
        /// </summary>
        private void Excel()
        {
            System.Globalization.CultureInfo MyLocalizationInfo = System.Threading.Thread.CurrentThread.CurrentCulture;
            try
            {
                Microsoft.Office.Interop.Excel.Application oXL;
                // The culture is switched to en-US while Excel is driven, and put back however the
                // export ends.
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
                oXL = new Microsoft.Office.Interop.Excel.ApplicationClass();
                oXL.Workbooks.Add(true);
                Microsoft.Office.Interop.Excel.Worksheet oSheetsample = (Microsoft.Office.Interop.Excel.Worksheet)oXL.ActiveSheet;
                oXL.Visible = true;
                Int16 row;
                int m;
                row = 2;


                // textBox11 picks the report layout. Each layout cuts fixed-width columns from the
                // header label and list lines, so the offsets must follow the report's text
                // widths. A line shorter than an offset throws, and the export then stops with
                // the error shown.
                if (textBox11.Text == "1")
                {
                    // Layout 1: five columns. Header fields are cut from label8 starting at index
                    // 1, and item fields are cut from each list line starting at index 0.
                    oSheetsample.Cells[1, 1] = label8.Text.Substring(1, 40);
                    oSheetsample.Cells[1, 2] = label8.Text.Substring(42, 10);
                    oSheetsample.Cells[1, 3] = label8.Text.Substring(62, 10);
                    oSheetsample.Cells[1, 4] = label8.Text.Substring(90, 18);
                    oSheetsample.Cells[1, 5] = label8.Text.Substring(138, 12);

                    for (m = 0; m < listBox6.Items.Count; m++)
                    {
                        oSheetsample.Cells[row, 1] = listBox6.Items[m].ToString().Substring(0, 20);
                        oSheetsample.Cells[row, 2] = listBox6.Items[m].ToString().Substring(22, 10);
                        oSheetsample.Cells[row, 3] = listBox6.Items[m].ToString().Substring(34, 10);
                        oSheetsample.Cells[row, 4] = listBox6.Items[m].ToString().Substring(45, 25);
                        oSheetsample.Cells[row, 5] = listBox6.Items[m].ToString().Substring(69, 20);
                        row++;
                    }

                }
                else if (textBox11.Text == "2")
                {
                    // Layout 2: five columns, with its own offsets in the header and in the lines.
                    oSheetsample.Cells[1, 1] = label8.Text.Substring(1, 20);
                    oSheetsample.Cells[1, 2] = label8.Text.Substring(40, 15);
                    oSheetsample.Cells[1, 3] = label8.Text.Substring(90, 7);
                    oSheetsample.Cells[1, 4] = label8.Text.Substring(110, 10);
                    oSheetsample.Cells[1, 5] = label8.Text.Substring(136, 10);
                    for (m = 0; m < listBox6.Items.Count; m++)
                    {
                        oSheetsample.Cells[row, 1] = listBox6.Items[m].ToString().Substring(0, 20);
                        oSheetsample.Cells[row, 2] = listBox6.Items[m].ToString().Substring(21, 20);
                        oSheetsample.Cells[row, 3] = listBox6.Items[m].ToString().Substring(43, 10);
                        oSheetsample.Cells[row, 4] = listBox6.Items[m].ToString().Substring(54, 10);
                        oSheetsample.Cells[row, 5] = listBox6.Items[m].ToString().Substring(69, 15);
                        row++;
                    }
                }
                else if (textBox11.Text == "3")
                {
                    // Layout 3: six columns. The last field of each line is 8 characters wide,
                    // taken at index 76.
                    oSheetsample.Cells[1, 1] = label8.Text.Substring(1, 20);
                    oSheetsample.Cells[1, 2] = label8.Text.Substring(38, 7);
                    oSheetsample.Cells[1, 3] = label8.Text.Substring(50, 10);
                    oSheetsample.Cells[1, 4] = label8.Text.Substring(76, 15);
                    oSheetsample.Cells[1, 5] = label8.Text.Substring(109, 15);
                    oSheetsample.Cells[1, 6] = label8.Text.Substring(138, 10);
                    for (m = 0; m < listBox6.Items.Count; m++)
                    {
                        oSheetsample.Cells[row, 1] = listBox6.Items[m].ToString().Substring(0, 20);
                        oSheetsample.Cells[row, 2] = listBox6.Items[m].ToString().Substring(21, 10);
                        oSheetsample.Cells[row, 3] = listBox6.Items[m].ToString().Substring(31, 10);
                        oSheetsample.Cells[row, 4] = listBox6.Items[m].ToString().Substring(42, 16);
                        oSheetsample.Cells[row, 5] = listBox6.Items[m].ToString().Substring(59, 16);
                        oSheetsample.Cells[row, 6] = listBox6.Items[m].ToString().Substring(76, 8);
                        row++;
                    }
                }
                else if (textBox11.Text == "4")
                {
                    // Layout 4: six columns. It shares its first two and last header offsets with
                    // layout 3 but cuts the middle fields differently.
                    oSheetsample.Cells[1, 1] = label8.Text.Substring(1, 20);
                    oSheetsample.Cells[1, 2] = label8.Text.Substring(38, 7);
                    oSheetsample.Cells[1, 3] = label8.Text.Substring(50, 10);
                    oSheetsample.Cells[1, 4] = label8.Text.Substring(95, 15);
                    oSheetsample.Cells[1, 5] = label8.Text.Substring(125, 10);
                    oSheetsample.Cells[1, 6] = label8.Text.Substring(138, 10);

                    for (m = 0; m < listBox6.Items.Count; m++)
                    {
                        oSheetsample.Cells[row, 1] = listBox6.Items[m].ToString().Substring(0, 20);
                        oSheetsample.Cells[row, 2] = listBox6.Items[m].ToString().Substring(21, 10);
                        oSheetsample.Cells[row, 3] = listBox6.Items[m].ToString().Substring(31, 20);
                        oSheetsample.Cells[row, 4] = listBox6.Items[m].ToString().Substring(52, 16);
                        oSheetsample.Cells[row, 5] = listBox6.Items[m].ToString().Substring(69, 6);
                        oSheetsample.Cells[row, 6] = listBox6.Items[m].ToString().Substring(76, 8);
                        row++;
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = MyLocalizationInfo;
            }
        }


        private void excelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Excel();
        }




        /// <summary>
        /// Finds the terminal ticked in column 2 of dataGridView4 and, after an OK confirmation,
        /// calls kartyukletum to load all cards to it. Only rows with a value in column 1 count,
        /// and if several are ticked the last one found wins.
        /// </summary>
        private void button10_Click(object sender, EventArgs e)
        {

            listBox7.Items.Clear();

            Int64 secili_terminal = 0;

            for (int m = 0; m < dataGridView4.RowCount; m++)
            {
                if (Convert.ToBoolean(dataGridView4[2, m].Value) == true)
                {
                    if (dataGridView4[1, m].Value != null)
                    {
                        secili_terminal = Convert.ToInt64(dataGridView4[0, m].Value);
                    }
                }
            }

            // Zero stands for "nothing selected", so a terminal whose column 0 id is 0 is treated
            // the same as no choice.
            if (secili_terminal == 0)
            {
                System.Windows.Forms.MessageBox.Show("TERMİNAL SEÇİNİZ...");
                olumsuz(); return;
            }


            if (System.Windows.Forms.MessageBox.Show("TÜM KARTLAR SEÇTİĞİNİZ TERMİNALE YÜKLENECEKTİR.", "YÜKLE", System.Windows.Forms.MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.OK)
            {
                kartyukletum();
            }

        }

        /// <summary>
        /// Makes column 2 of dataGridView4 act as a single choice. Moving into that column clears
        /// the tick on every other row, and on the current row too when its column 0 is empty.
        /// </summary>
        private void dataGridView4_CurrentCellChanged(object sender, EventArgs e)
        {

            if (dataGridView4.CurrentCell == null) return;
            int s;

            int r = dataGridView4.CurrentRow.Index;
            int c = dataGridView4.CurrentCell.ColumnIndex;

            if (c == 2)
            {
                for (s = 0; s < dataGridView4.RowCount; s++)
                {
                    if (s != r || dataGridView4[0, s].Value == null)
                    {
                        // The cell is set to 0 rather than false. Convert.ToBoolean(0) gives
                        // false, so button10_Click reads it as unticked.
                        dataGridView4[2, s].Value = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Whenever the tab control's Enabled state changes, the page named "TabPage3" is selected.
        /// </summary>
        private void tabControl1_EnabledChanged(object sender, EventArgs e)
        {
            tabControl1.SelectTab("TabPage3");
        }

        private void tabControl1_Selecting(object sender, TabControlCancelEventArgs e)
        {
            int ind = e.TabPageIndex;

            // Selecting the first tab shows the start hint. Selecting any other tab stops timer11,
            // which halts the ticks handled by timer11_Tick.
            if (ind == 0)
            {
                toolStripStatusLabel1.Text = "TERMİNAL SEÇİP 'BAŞLAT' TUŞUNA BASINIZ...";
                timer1.Enabled = true;
                toolStripStatusLabel1.Visible = true;
                tools = 0;
            }
            else
            {
                timer11.Enabled = false;
            }
        }

        /// <summary>
        /// Each tick starts a new run unless timer12 is already running one, in which case it
        /// returns at once.
        /// </summary>
        private void timer11_Tick(object sender, EventArgs e)
        {

            if (timer12.Enabled) { return; }
            // While gecici.txt exists, every tick only warns and beeps. Nothing is reset until the
            // file is gone.
            if (System.IO.File.Exists("gecici.txt"))
            {
                toolStripStatusLabel1.Text = "Son bilgi kaydetme işlemi yarım kalmış (gecici.txt) ...";
                timer1.Enabled = true;
                toolStripStatusLabel1.Visible = true;
                tools = 0;
                Message.Beep(700, 50);
                Message.Beep(0, 100);
                Message.Beep(700, 50);
                return;
            }

            // Resets the three lists and the counters, turns off timer2 and turns on timer12. nbag
            // is set to -1 so no terminal index is current. timer12 being on then blocks the next
            // ticks.
            listBox1.Items.Clear();
            listBox2.Items.Clear();
            listBox3.Items.Clear();
            transferhata = 0;
            tusaktif = 1;
            timer2.Enabled = false;
            timer12.Enabled = true;

            datasayisi = 0;
            Message.Beep(700, 10);

            aynit = 0;
            nbag = -1;
            // DoEvents lets the cleared lists and status redraw before the path checks.
            System.Windows.Forms.Application.DoEvents();
            // Both folder paths are made to end with a backslash so names can be appended to them
            // directly. An empty textBox85 or textBox86 makes Substring throw.
            if (textBox85.Text.Substring(textBox85.Text.Length - 1, 1) != "\\")
            {
                textBox85.Text = textBox85.Text + "\\";
            }
            if (textBox86.Text.Substring(textBox86.Text.Length - 1, 1) != "\\")
            {
                textBox86.Text = textBox86.Text + "\\";
            }
        }

    }
}
