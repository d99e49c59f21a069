/*
 * Edits card groups kept in a SQL Server Compact database and sends two settings frames to a
 * device. button54_Click deletes a group's detail rows, then inserts the header, or updates it
 * when the insert fails with native error 25016. It then writes each checked dataGridView2 row
 * with the same insert-then-update fallback. Selecting in listBox9 or typing digits in textBox8
 * loads a group through kart_grubu_tek_oku, ipler_oku and kart_grubu_detay_oku; right-clicks
 * delete a group or a terminal after confirmation. button68_Click and checkBox23_Click fill the
 * shared ethtx9 buffer, call gonder(1) and judge the shared bytes reply, guarded by the tusaktif
 * flag.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Data.SqlServerCe;

 

namespace EVVOLIN
{
    public partial class Form1 : Form
    {

        /// <summary>
        /// Wraps the Windows kernel32 Beep function, which sounds a tone at Frequency hertz for
        /// Duration milliseconds and returns false on failure.
        /// </summary>
        private class Message
        {
            [DllImport("kernel32.dll", EntryPoint = "Beep")]
            public static extern bool Beep(int Frequency, int Duration);
        }


        public delegate void AddTolstDiscoveredDevices(object o);
        /// <summary>
        /// Within Form1 this delegate hides System.AsyncCallback, so an unqualified AsyncCallback
        /// in this class names this type.
        /// </summary>
        public delegate void AsyncCallback(IAsyncResult ar);
        /// <summary>
        /// Carries a remote endpoint and a UdpClient together as one value.
        /// </summary>
        private struct UdpState
        {
            public IPEndPoint RemoteEndPoint;
            public UdpClient UDPClient;
        }
        /// <summary>
        /// Stores a date as three bytes; each field holds 0 to 255, so Year cannot hold a
        /// four-digit year directly.
        /// </summary>
        private struct tarihst
        {
            public byte Day;
            public byte Month;
            public byte Year;
        }


        /// <summary>
        /// Saves the card group named in textBox8. The group's stored detail rows are removed, the
        /// header is inserted or updated, and each checked row of dataGridView2 is written back as
        /// a detail row, so rows left unchecked end up deleted. The list is reloaded through
        /// kart_grubu_oku only when the method runs to its end.
        /// </summary>
        private void button54_Click(object sender, EventArgs e)
        {
            // An empty group code stops here before any database work.
            if (textBox8.Text == "")
            {
                MessageBox.Show("KART GRUBU BOŞ OLAMAZ...");
                olumsuz();
                return;
            }
            string insertText = "INSERT INTO KART_GRUBU(kart_grup,tanim,aciklama) VALUES (@kart_grup,@tanim,@aciklama)";
            string updateText = "UPDATE KART_GRUBU SET  tanim = @tanim , aciklama=@aciklama WHERE kart_grup =@kart_grup";

            SqlCeConnection con = new SqlCeConnection(conString);
            // The finally block disposes the connection on every exit, including the early return
            // and any exception not caught below.
            try
            {
                con.Open();


                // Clearing the group's detail rows first means only the rows checked in the grid
                // remain afterwards; a failure here is ignored and the save continues.
                using (SqlCeCommand sqlCeCommand = new SqlCeCommand("DELETE FROM KART_GRUBU_DETAY WHERE KART_GRUP = @kart_grup", con))
                {
                    sqlCeCommand.Parameters.AddWithValue("@kart_grup", this.textBox8.Text);

                    try
                    {
                        sqlCeCommand.ExecuteNonQuery();
                    }
                    catch
                    {
                   
                    }
                }


                using (SqlCeCommand sqlCeCommand = new SqlCeCommand(insertText, con))
                {
                    sqlCeCommand.Parameters.AddWithValue("@kart_grup", textBox8.Text);
                    sqlCeCommand.Parameters.AddWithValue("@tanim", textBox102.Text);
                    sqlCeCommand.Parameters.AddWithValue("@aciklama", textBox10.Text);
                    try
                    {
                        sqlCeCommand.ExecuteNonQuery();
                      
                    }
                    catch (SqlCeException ex)
                    {
                        // Native error 25016 from the insert is handled by updating the existing
                        // header with the same values; any other error ends the save.
                        if (ex.NativeError == 25016)
                        {
                            using (SqlCeCommand sqlCeCommand2 = new SqlCeCommand(updateText, con))
                            {
                                sqlCeCommand2.Parameters.AddWithValue("@kart_grup", textBox8.Text);
                                sqlCeCommand2.Parameters.AddWithValue("@tanim", textBox102.Text);
                                sqlCeCommand2.Parameters.AddWithValue("@aciklama", textBox10.Text);
                                try
                                {
                                    sqlCeCommand2.ExecuteNonQuery();
                                    
                                }
                                catch (SqlCeException ex3)
                                {
                                    // A failed header update is only reported; the detail loop
                                    // still runs.
                                    MessageBox.Show("UPD " + ex3.NativeError.ToString());
                                }
                            }
                        }
                        else
                        {
                            // Returning here skips the detail loop and kart_grubu_oku, while the
                            // detail rows deleted above stay deleted.
                            MessageBox.Show("insert " + ex.NativeError.ToString());
                            olumsuz();
                            return;
                        }
                    }
                }
                // Every row except the grid's last is visited; column 2 acts as the checkbox
                // deciding whether the row is saved.
                for (int i = 0; i < dataGridView2.RowCount - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView2[2, i].Value) )
                    {

                        // Blank or null time cells are overwritten in the grid with 00:00 so the
                        // conversions below get a parseable time; the ten time columns are 3, 4,
                        // 7, 8, 10, 11, 15, 16, 18 and 19.
                        if (dataGridView2[3, i].Value == "" || dataGridView2[3, i].Value == null)
                            dataGridView2[3, i].Value = "00:00";
                        if (dataGridView2[4, i].Value == "" || dataGridView2[4, i].Value == null)
                            dataGridView2[4, i].Value = "00:00";
                        if (dataGridView2[7, i].Value == "" || dataGridView2[7, i].Value == null)
                            dataGridView2[7, i].Value = "00:00";
                        if (dataGridView2[8, i].Value == "" || dataGridView2[8, i].Value == null)
                            dataGridView2[8, i].Value = "00:00";
                        if (dataGridView2[10, i].Value == "" || dataGridView2[10, i].Value == null)
                            dataGridView2[10, i].Value = "00:00";
                        if (dataGridView2[11, i].Value == "" || dataGridView2[11, i].Value == null)
                            dataGridView2[11, i].Value = "00:00";
                        if (dataGridView2[15, i].Value == "" || dataGridView2[15, i].Value == null)
                            dataGridView2[15, i].Value = "00:00";
                        if (dataGridView2[16, i].Value == "" || dataGridView2[16, i].Value == null)
                            dataGridView2[16, i].Value = "00:00";
                        if (dataGridView2[18, i].Value == "" || dataGridView2[18, i].Value == null)
                            dataGridView2[18, i].Value = "00:00";
                        if (dataGridView2[19, i].Value == "" || dataGridView2[19, i].Value == null)
                            dataGridView2[19, i].Value = "00:00";


                        // A time-only string parses to the current date at that time, e.g. "08:30"
                        // becomes today at 08:30:00; a cell holding other text throws
                        // FormatException, which is not caught in this method.
                        DateTime ts_st1 = Convert.ToDateTime(dataGridView2[3, i].Value);
                        DateTime ts_st2 = Convert.ToDateTime(dataGridView2[4, i].Value);
                        DateTime ts_st3 = Convert.ToDateTime(dataGridView2[7, i].Value);
                        DateTime ts_st4 = Convert.ToDateTime(dataGridView2[8, i].Value);
                        DateTime ts_st5 = Convert.ToDateTime(dataGridView2[10, i].Value);
                        DateTime ts_st6 = Convert.ToDateTime(dataGridView2[11, i].Value);
                        DateTime ts_st7 = Convert.ToDateTime(dataGridView2[15, i].Value);
                        DateTime ts_st8 = Convert.ToDateTime(dataGridView2[16, i].Value);
                        DateTime ts_st9 = Convert.ToDateTime(dataGridView2[18, i].Value);
                        DateTime ts_st10 = Convert.ToDateTime(dataGridView2[19, i].Value);

                        // Columns map to parameters as follows: 0 to id_no, 5 to ip_no, the ten
                        // times in order to saat11, saat12, saat21 through saat52, and columns 6,
                        // 9, 12, 17 and 20 to kontor1 through kontor5.
                        using (SqlCeCommand sqlCeCommand3 = new SqlCeCommand("INSERT INTO kart_grubu_detay(kart_grup,id_no,ip_no,saat11,saat12,saat21,saat22,saat31,saat32,kontor1,kontor2,kontor3,anti_pb,saat41,saat42,saat51,saat52,kontor4,kontor5) VALUES (@kart_grup,@id_no,@ip_no,@saat11,@saat12,@saat21,@saat22,@saat31,@saat32,@kontor1,@kontor2,@kontor3,@anti_pb,@saat41,@saat42,@saat51,@saat52,@kontor4,@kontor5)", con))
                        {
                            sqlCeCommand3.Parameters.AddWithValue("@kart_grup", textBox8.Text);
                            sqlCeCommand3.Parameters.AddWithValue("@id_no", dataGridView2[0, i].Value);
                            sqlCeCommand3.Parameters.AddWithValue("@ip_no", dataGridView2[5, i].Value);
                            sqlCeCommand3.Parameters.AddWithValue("@saat11", ts_st1);
                            sqlCeCommand3.Parameters.AddWithValue("@saat12", ts_st2);
                            sqlCeCommand3.Parameters.AddWithValue("@saat21", ts_st3);
                            sqlCeCommand3.Parameters.AddWithValue("@saat22", ts_st4);
                            sqlCeCommand3.Parameters.AddWithValue("@saat31", ts_st5);
                            sqlCeCommand3.Parameters.AddWithValue("@saat32", ts_st6);
                            sqlCeCommand3.Parameters.AddWithValue("@saat41", ts_st7);
                            sqlCeCommand3.Parameters.AddWithValue("@saat42", ts_st8);
                            sqlCeCommand3.Parameters.AddWithValue("@saat51", ts_st9);
                            sqlCeCommand3.Parameters.AddWithValue("@saat52", ts_st10);
                            // Convert.ToInt32 turns a null cell into 0 but throws on a blank or
                            // non-numeric string.
                            sqlCeCommand3.Parameters.AddWithValue("@kontor1", Convert.ToInt32(dataGridView2[6, i].Value));
                            sqlCeCommand3.Parameters.AddWithValue("@kontor2", Convert.ToInt32(dataGridView2[9, i].Value));
                            sqlCeCommand3.Parameters.AddWithValue("@kontor3", Convert.ToInt32(dataGridView2[12, i].Value));
                            sqlCeCommand3.Parameters.AddWithValue("@kontor4", Convert.ToInt32(dataGridView2[17, i].Value));
                            sqlCeCommand3.Parameters.AddWithValue("@kontor5", Convert.ToInt32(dataGridView2[20, i].Value));

                            // Column 13 becomes the text "1" when true and "0" otherwise; a null
                            // cell converts to false and gives "0".
                            if (Convert.ToBoolean(dataGridView2[13, i].Value))
                            {
                                sqlCeCommand3.Parameters.AddWithValue("@anti_pb", "1");
                            }
                            else
                            {
                                sqlCeCommand3.Parameters.AddWithValue("@anti_pb", "0");
                            }
                            try
                            {
                                sqlCeCommand3.ExecuteNonQuery();
                                // olumlu runs once per saved row, so a save of three rows calls it
                                // three times.
                                olumlu();
                            }
                            catch (SqlCeException ex2)
                            {
                                // Error 25016 switches to an UPDATE keyed by both kart_grup and
                                // id_no with the same values; other errors are reported and the
                                // loop moves on to the next row, unlike the header case, which
                                // stops.
                                if (ex2.NativeError == 25016)
                                {
                                    using (SqlCeCommand sqlCeCommand4 = new SqlCeCommand("UPDATE kart_grubu_detay SET ip_no = @ip_no , saat11=@saat11, saat12=@saat12, saat21=@saat21, saat22=@saat22, saat31=@saat31, saat32=@saat32, saat41=@saat41, saat42=@saat42, saat51=@saat51, saat52=@saat52 ,kontor1=@kontor1, kontor2=@kontor2, kontor3=@kontor3, anti_pb=@anti_pb,kontor4=@kontor4, kontor5=@kontor5 WHERE kart_grup = @kart_grup and id_no = @id_no", con))
                                    {
                                        sqlCeCommand4.Parameters.AddWithValue("@kart_grup", textBox8.Text);
                                        sqlCeCommand4.Parameters.AddWithValue("@id_no", dataGridView2[0, i].Value);
                                        sqlCeCommand4.Parameters.AddWithValue("@ip_no", dataGridView2[5, i].Value);
                                        sqlCeCommand4.Parameters.AddWithValue("@saat11", ts_st1);
                                        sqlCeCommand4.Parameters.AddWithValue("@saat12", ts_st2);
                                        sqlCeCommand4.Parameters.AddWithValue("@saat21", ts_st3);
                                        sqlCeCommand4.Parameters.AddWithValue("@saat22", ts_st4);
                                        sqlCeCommand4.Parameters.AddWithValue("@saat31", ts_st5);
                                        sqlCeCommand4.Parameters.AddWithValue("@saat32", ts_st6);
                                        sqlCeCommand4.Parameters.AddWithValue("@saat41", ts_st7);
                                        sqlCeCommand4.Parameters.AddWithValue("@saat42", ts_st8);
                                        sqlCeCommand4.Parameters.AddWithValue("@saat51", ts_st9);
                                        sqlCeCommand4.Parameters.AddWithValue("@saat52", ts_st10);
                                        sqlCeCommand4.Parameters.AddWithValue("@kontor1", Convert.ToInt32(dataGridView2[6, i].Value));
                                        sqlCeCommand4.Parameters.AddWithValue("@kontor2", Convert.ToInt32(dataGridView2[9, i].Value));
                                        sqlCeCommand4.Parameters.AddWithValue("@kontor3", Convert.ToInt32(dataGridView2[12, i].Value));
                                        sqlCeCommand4.Parameters.AddWithValue("@kontor4", Convert.ToInt32(dataGridView2[17, i].Value));
                                        sqlCeCommand4.Parameters.AddWithValue("@kontor5", Convert.ToInt32(dataGridView2[20, i].Value));
                                        if (Convert.ToBoolean(dataGridView2[13, i].Value))
                                        {
                                            sqlCeCommand4.Parameters.AddWithValue("@anti_pb", "1");
                                        }
                                        else
                                        {
                                            sqlCeCommand4.Parameters.AddWithValue("@anti_pb", "0");
                                        }
                                        try
                                        {
                                            sqlCeCommand4.ExecuteNonQuery();
                                            olumlu();
                                        }
                                        catch
                                        {
                                            // Any failure of this update, of any exception type,
                                            // calls olumsuz and the loop continues.
                                            olumsuz();
                                        }
                                    }
                                }
                                else
                                {
                                    MessageBox.Show("insert " + ex2.NativeError.ToString());
                                    olumsuz();
                                }
                            }
                        }
                    }
                }
                con.Close();
            }
            finally
            {
                if (con != null)
                {
                    con.Dispose();
                }
            }
            // Reached only when the save neither returned early nor threw.
            kart_grubu_oku();
        }

        /// <summary>
        /// A right-click deletes the selected card group, detail rows first and then the header
        /// row, after an OK/Cancel confirmation.
        /// </summary>
        private void listBox9_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (listBox9.SelectedIndex == -1)
                {
                    MessageBox.Show("SEÇİLMİŞ SATIR YOK...");
                    return;
                }
                if (MessageBox.Show("SEÇİLMİŞ SATIR SİLİNECEKTİR", "SATIR SİL", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    using (SqlCeConnection sqlCeConnection = new SqlCeConnection(conString))
                    {
                        sqlCeConnection.Open();

                        // The group deleted is the selected entry's, whose first 7 characters
                        // hold its code, as listBox9_Click reads it.
                        long kart_grup = Convert.ToInt32(Convert.ToString(listBox9.Items[listBox9.SelectedIndex]).Substring(0, 7));

                        // If this delete fails, the method returns before the header delete, so
                        // the header row and the editor boxes are left as they were.
                        using (SqlCeCommand sqlCeCommand = new SqlCeCommand("DELETE from kart_grubu_detay where kart_grup=@kart_grup ", sqlCeConnection))
                        {
                            // The parameter carries the numeric code, e.g. an entry beginning
                            // "0000012" deletes group 12; an entry shorter than 7 characters, or
                            // with non-digits there, throws before any delete.
                            sqlCeCommand.Parameters.AddWithValue("@kart_grup",kart_grup );
                            try
                            {
                                sqlCeCommand.ExecuteNonQuery();
                            }
                            catch (SqlCeException sqlCeException)
                            {
                                sqlCeConnection.Close();
                                MessageBox.Show("delete kart_grup_detay " + sqlCeException.NativeError.ToString());
                                return;
                            }
                        }
                        using (SqlCeCommand sqlCeCommand = new SqlCeCommand("DELETE from kart_grubu where kart_grup=@kart_grup", sqlCeConnection))
                        {
                            sqlCeCommand.Parameters.AddWithValue("@kart_grup",kart_grup );
                          
                            try
                            {
                                sqlCeCommand.ExecuteNonQuery();
                            }
                            catch (SqlCeException sqlCeException)
                            {
                                sqlCeConnection.Close();
                                MessageBox.Show("delete kart_grup " + sqlCeException.NativeError.ToString());
                                return;
                            }
                        }
                        sqlCeConnection.Close();
                    }
                    // Clearing the editor and calling ipler_oku run only after both deletes
                    // succeeded.
                    textBox8.Text = "";
                    textBox10.Text = "";
                    textBox102.Text = "";
                    ipler_oku();
                    // The list entry is removed only after both deletes, and only when neither
                    // reported an error.
                    listBox9.Items.RemoveAt(listBox9.SelectedIndex);
                }
            }
        }


        /// <summary>
        /// Splits the chosen entry into its 7-character code and the text from index 8 on, skipping
        /// the character at index 7: "0000012 GATE" gives code "0000012" and definition "GATE". An
        /// entry shorter than 8 characters throws. kart_grubu_tek_oku, ipler_oku and
        /// kart_grubu_detay_oku then run in that order.
        /// </summary>
        private void listBox9_Click(object sender, EventArgs e)
        {
            int selectedIndex = listBox9.SelectedIndex;
            if (selectedIndex == -1)
            {
                return;
            }
            string text = Convert.ToString(listBox9.Items[selectedIndex]);
            textBox8.Text = text.Substring(0, 7);
            textBox102.Text = text.Substring(8);
            // Update repaints the form so the new text shows before the loading calls run.
            base.Update();
            kart_grubu_tek_oku();
            ipler_oku();
            kart_grubu_detay_oku();
        }
        /// <summary>
        /// Reloads the typed group after each digit key. Backspace, Tab, Enter and Space do
        /// nothing. Any other key outside the top-row and numeric-keypad digits, arrows and Shift
        /// included, clears the box with a warning.
        /// </summary>
        private void textBox8_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Back)
            {
                if (e.KeyCode != Keys.Tab && e.KeyCode != Keys.Enter )
                {
                    if (e.KeyCode == Keys.Space)
                    {
                        return;
                    }
                    if (e.KeyCode < Keys.D0 || e.KeyCode > Keys.D9)
                    {
                        if (e.KeyCode < Keys.NumPad0 || e.KeyCode > Keys.NumPad9)
                        {
                            MessageBox.Show("NUMERİK GİRİŞ YAPILMALI");
                            textBox8.Text = "";
                            return;
                        }
                    }
                    // With a code present, the definition and description boxes are cleared and
                    // ipler_oku runs; kart_grubu_tek_oku and kart_grubu_detay_oku run even when
                    // the box is empty.
                    if (textBox8.Text != "")
                    {
                        textBox10.Text = "";
                        textBox102.Text = "";
                        ipler_oku();
                    }
                    kart_grubu_tek_oku();
                    kart_grubu_detay_oku();
                }
            }
        }



        /// <summary>
        /// A right-click deletes the terminal in the current row of dataGridView5 from the ipler
        /// table after confirmation; the new-row placeholder and a missing current row are refused.
        /// </summary>
        private void dataGridView5_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (dataGridView5.CurrentRow == null || dataGridView5.CurrentRow.IsNewRow)
                {
                    MessageBox.Show("SEÇİLMİŞ SATIR YOK...");
                    return;
                }
                if (MessageBox.Show("SEÇİLMİŞ SATIR SİLİNECEKTİR", "SATIR SİL", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    // The row index is captured before the dialog-driven delete. The grid row is
                    // removed only when the database delete did not fail.
                    int currentRowIndex = dataGridView5.CurrentRow.Index;
                    using (SqlCeConnection sqlCeConnection = new SqlCeConnection(conString))
                    {
                        sqlCeConnection.Open();
                        using (SqlCeCommand sqlCeCommand = new SqlCeCommand("DELETE from ipler where id_no =@id_no", sqlCeConnection))
                        {
                            // Column 2 is converted with Convert.ToInt16, so values outside -32768
                            // to 32767 throw OverflowException, which is not caught and leaves
                            // both the table and the grid unchanged.
                            sqlCeCommand.Parameters.AddWithValue("@id_no", Convert.ToInt16(dataGridView5[2, currentRowIndex].Value));
                            try
                            {
                                sqlCeCommand.ExecuteNonQuery();
                                olumlu();
                            }
                            catch (SqlCeException sqlCeException)
                            {
                                sqlCeConnection.Close();
                                MessageBox.Show("delete terminal " + sqlCeException.NativeError.ToString());
                                olumsuz();
                                return;
                            }
                        }
                        sqlCeConnection.Close();
                    }
                    dataGridView5.Rows.RemoveAt(currentRowIndex);
                }
            }
        }



        /// <summary>
        /// Sends a port-change frame for the value in textBox91, which must parse as an integer
        /// from 9747 to 9757 inclusive. The tusaktif flag skips the body when it is already 1 and
        /// is reset to 0 on every exit, including that skipped path.
        /// </summary>
        private void button68_Click(object sender, EventArgs e)
        {
            if (tusaktif != 1)
            {
                tusaktif = 1;
                if (textBox91.Text == "")
                {
                    MessageBox.Show("PORT no  0 ve boşluk kullanılamaz . ", "IP no hatası", MessageBoxButtons.OK);
                    textBox91.Focus();
                }
                else if (!int.TryParse(textBox91.Text, out int port_no) || port_no < 9747 || port_no > 9757)
                {
                    MessageBox.Show("PORT no  9747 DEN KÜÇÜK 9757 DEN BÜYÜK olamaz . ", "PORT no hatası", MessageBoxButtons.OK);
                    textBox91.Focus();
                }
                else
                {
                    // The nine-byte frame is 4, then 9, the port as low byte then high byte, three
                    // zero bytes, a checksum and a final 9. For port 9750 = 38 × 256 + 22, bytes 2
                    // and 3 are 22 and 38, and the checksum is (4 + 9 + 22 + 38 + 0 + 0 + 0) % 256
                    // = 73.
                    ethtx9[0] = 4;
                    ethtx9[1] = 9;
                    ethtx9[2] = Convert.ToByte(port_no % 256);
                    ethtx9[3] = Convert.ToByte(port_no / 256);
                    ethtx9[4] = 0;
                    ethtx9[5] = 0;
                    ethtx9[6] = 0;
                    ethtx9[7] = Convert.ToByte((ethtx9[0] + ethtx9[1] + ethtx9[2] + ethtx9[3] + ethtx9[4] + ethtx9[5] + ethtx9[6]) % 256);
                    ethtx9[8] = 9;
                    gonder(1);
                    // After gonder(1) returns, the first byte of the shared bytes array decides
                    // the outcome: 49 shows the changed port, anything else a retry message.
                    if (bytes[0] == 49)
                    {
                        toolStripStatusLabel1.Text = "PORT no " + textBox91.Text + " olarak değiştirildi ...";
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
                }
            }
            tusaktif = 0;
        }


        /// <summary>
        /// Sends the checkbox state as a one-byte flag in a frame whose first byte is 42, using the
        /// same layout, checksum and tusaktif guard as button68_Click.
        /// </summary>
        private void checkBox23_Click(object sender, EventArgs e)
        {
            if (tusaktif != 1)
            {
                tusaktif = 1;
                if (checkBox23.Checked)
                {
                    // Checked sends 1 and unchecked 0, giving checksums of 43 and 42, since every
                    // other summed byte except the 42 is zero.
                    ethtx9[1] = 1;
                }
                else
                {
                    ethtx9[1] = 0;
                }
                ethtx9[0] = 42;
                ethtx9[2] = 0;
                ethtx9[3] = 0;
                ethtx9[4] = 0;
                ethtx9[5] = 0;
                ethtx9[6] = 0;
                ethtx9[7] = Convert.ToByte((ethtx9[0] + ethtx9[1] + ethtx9[2] + ethtx9[3] + ethtx9[4] + ethtx9[5] + ethtx9[6]) % 256);
                ethtx9[8] = 9;
                gonder(1);
                // A failed reply only shows the retry message; checkBox23 keeps its current state.
                if (bytes[0] == 49)
                {
                    toolStripStatusLabel1.Text = "AXSESS YAP/YAPMA fonks. değiştirildi ...";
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
            }
            tusaktif = 0;
        }

    }
}
