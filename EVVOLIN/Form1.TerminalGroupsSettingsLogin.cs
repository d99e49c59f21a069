/*
 * Handles part of the form: card-group selection and deletion, terminal setting commands, the
 * path.txt settings file, user login and saving the user grid to a SQL Server Compact database
 * reached through conString. Terminal commands fill bytes 0 to 8 of the shared ethtx9 buffer, send
 * them with gonder(1), and report success only when the first byte of the shared bytes buffer is
 * 0x31. The shared tusaktif flag is set to 1 around each send and cleared on exit. Login works
 * only because kullanan_oku empties textBox100 on any failure and textBox100_KeyUp checks that box
 * afterwards. path.txt is rewritten whole, with the same five-line layout, by two handlers.
 */
namespace EVVOLIN
{
    using System;
    using System.Data.SqlServerCe;
    using System.IO;
    using System.Windows.Forms;

    public partial class Form1 : Form
    {
        /// <summary>
        /// Picking an entry sets textBox94 to this combo's slot number and copies the entry's first
        /// four characters into textBox95 and into the paired comboBox25. Across these handlers the
        /// slot is the combo number minus 7 (comboBox9 gives 2, comboBox17 gives 10).
        /// </summary>
        private void comboBox15_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Guards against the -1 index that is raised when the selection is cleared
            // programmatically, as textBox143_KeyUp does. Entries shorter than four characters
            // would make Substring throw below.
            if ((this.comboBox15.SelectedIndex > -1) && (this.comboBox15.SelectedItem != null))
            {
                this.textBox94.Text = "8";
                this.textBox95.Text = this.comboBox15.SelectedItem.ToString().Substring(0, 4);
                this.comboBox25.Text = this.comboBox15.SelectedItem.ToString().Substring(0, 4);
            }
        }

        /// <summary>
        /// Same as comboBox15's handler, but for slot 9 and the paired comboBox24.
        /// </summary>
        private void comboBox16_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((this.comboBox16.SelectedIndex > -1) && (this.comboBox16.SelectedItem != null))
            {
                this.textBox94.Text = "9";
                this.textBox95.Text = this.comboBox16.SelectedItem.ToString().Substring(0, 4);
                this.comboBox24.Text = this.comboBox16.SelectedItem.ToString().Substring(0, 4);
            }
        }

        /// <summary>
        /// Same as comboBox15's handler, but for slot 10 and the paired comboBox23.
        /// </summary>
        private void comboBox17_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((this.comboBox17.SelectedIndex > -1) && (this.comboBox17.SelectedItem != null))
            {
                this.textBox94.Text = "10";
                this.textBox95.Text = this.comboBox17.SelectedItem.ToString().Substring(0, 4);
                this.comboBox23.Text = this.comboBox17.SelectedItem.ToString().Substring(0, 4);
            }
        }

        /// <summary>
        /// Reacts to each key released in the card-group number box. Backspace, Tab, Enter and
        /// Space are ignored. Any other non-digit key shows a message and empties the box. A digit
        /// key reloads the group.
        /// </summary>
        private void textBox143_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Back)
            {
            }
            else if (((e.KeyCode != Keys.Tab) && (e.KeyCode != Keys.Enter)) && (e.KeyCode != Keys.Space))
            {
                // Both the top-row digit keys and the numeric keypad digits count as numeric
                // input.
                if (((e.KeyCode < Keys.D0) || (e.KeyCode > Keys.D9)) && ((e.KeyCode < Keys.NumPad0) || (e.KeyCode > Keys.NumPad9)))
                {
                    MessageBox.Show("NUMERİK GİRİŞ YAPILMALI");
                    this.textBox143.Text = "";
                }
                else
                {
                    // With a number present, the old description and every combo selection are
                    // cleared before the definition is read again. kart_grup_tanim_oku then fills
                    // textBox144 only if a matching row exists.
                    if (this.textBox143.Text != "")
                    {
                        // Resets the 22 combo boxes. Setting SelectedIndex to -1 also fires their
                        // SelectedIndexChanged handlers, which the -1 guard in those handlers lets
                        // pass without effect.
                        this.textBox144.Text = "";
                        this.comboBox8.SelectedIndex = -1;
                        this.comboBox9.SelectedIndex = -1;
                        this.comboBox10.SelectedIndex = -1;
                        this.comboBox11.SelectedIndex = -1;
                        this.comboBox12.SelectedIndex = -1;
                        this.comboBox13.SelectedIndex = -1;
                        this.comboBox14.SelectedIndex = -1;
                        this.comboBox15.SelectedIndex = -1;
                        this.comboBox16.SelectedIndex = -1;
                        this.comboBox17.SelectedIndex = -1;
                        this.comboBox31.SelectedIndex = -1;
                        this.comboBox30.SelectedIndex = -1;
                        this.comboBox29.SelectedIndex = -1;
                        this.comboBox20.SelectedIndex = -1;
                        this.comboBox28.SelectedIndex = -1;
                        this.comboBox27.SelectedIndex = -1;
                        this.comboBox26.SelectedIndex = -1;
                        this.comboBox25.SelectedIndex = -1;
                        this.comboBox24.SelectedIndex = -1;
                        this.comboBox23.SelectedIndex = -1;
                        this.comboBox22.SelectedIndex = -1;
                        this.comboBox21.SelectedIndex = -1;
                        this.kart_grup_tanim_oku();
                    }
                    // These two run even when the box is empty, for example after a digit was
                    // typed and then deleted.
                    this.kart_grup_oku();
                    this.kart_grup_detay_clear();
                }
            }
        }

        /// <summary>
        /// Looks up the card group whose number is in textBox143 and puts its description (column
        /// tanim) into textBox144. If several rows match, the last one read wins. If none matches,
        /// the box keeps whatever the caller left, which textBox143_KeyUp has already emptied.
        /// </summary>
        private void kart_grup_tanim_oku()
        {
            using (SqlCeConnection connection = new SqlCeConnection(conString))
            {
                try
                {
                    // If the database file cannot be opened, the whole application shuts down
                    // after the message, rather than only this lookup.
                    connection.Open();
                }
                catch
                {
                    connection.Close();
                    MessageBox.Show("DATABASE DOSYANIZ BULUNAMADI.  Pth.ini'yi kontrol ediniz... ");
                    Application.Exit();
                    return;
                }
                // The empty catch also absorbs a textBox143 value that Convert.ToInt32 cannot
                // parse, such as a number beyond the Int32 range. In that case the description
                // simply stays empty.
                try
                {
                    using (SqlCeCommand command2 = new SqlCeCommand("SELECT kart_grup,tanim FROM kart_grup where kart_grup=@kart_grup", connection))
                    {
                        SqlCeDataReader reader;
                        command2.Parameters.AddWithValue("@kart_grup", Convert.ToInt32(this.textBox143.Text));
                        for (reader = command2.ExecuteReader(); reader.Read(); )
                        {
                            this.textBox144.Text = reader[1].ToString();
                        }
                    }
                }
                catch
                {
                }
                connection.Close();
            }
        }

        private void textBox150_KeyUp(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// textBox149 acts as a one-shot flag. When it holds "1", the terminal groups are reloaded
        /// once and the flag is reset to "0" before the selected group's details are shown.
        /// </summary>
        private void comboBox9_Click(object sender, EventArgs e)
        {
            if (this.textBox149.Text == "1")
            {
                this.textBox149.Text = "0";
                this.terminal_grup_oku();
            }
            if (this.comboBox9.SelectedItem != null)
            {
                // Slot 2 for comboBox9. With nothing selected, the detail fields are cleared
                // instead.
                this.textBox94.Text = "2";
                this.kart_grup_detay_oku();
            }
            else
            {
                this.kart_grup_detay_clear();
            }
        }

        /// <summary>
        /// Same as comboBox9_Click, but for slot 3.
        /// </summary>
        private void comboBox10_Click(object sender, EventArgs e)
        {
            if (this.textBox149.Text == "1")
            {
                this.textBox149.Text = "0";
                this.terminal_grup_oku();
            }
            if (this.comboBox10.SelectedItem != null)
            {
                this.textBox94.Text = "3";
                this.kart_grup_detay_oku();
            }
            else
            {
                this.kart_grup_detay_clear();
            }
        }

        /// <summary>
        /// Sends command byte 3 with sub-code 1 when the box is checked and 0 when unchecked. The
        /// result is then shown in the status strip, and timer1 is enabled.
        /// </summary>
        private void checkBox32_Click(object sender, EventArgs e)
        {
            // tusaktif keeps a second click from starting a new send while a send is in progress.
            // It is always set back to 0 at the end of the handler.
            if (tusaktif != 1)
            {
                tusaktif = 1;
                if (this.checkBox32.Checked)
                {
                    ethtx9[1] = 1;
                }
                else
                {
                    ethtx9[1] = 0;
                }
                ethtx9[0] = 3;
                ethtx9[2] = 0;
                ethtx9[3] = 0;
                ethtx9[4] = 0;
                ethtx9[5] = 0;
                ethtx9[6] = 0;
                // The checksum is the sum of bytes 0 to 6 modulo 256. Checked, 3 + 1 gives 4.
                ethtx9[7] = Convert.ToByte(((((((ethtx9[0] + ethtx9[1]) + ethtx9[2]) + ethtx9[3]) + ethtx9[4]) + ethtx9[5]) + ethtx9[6]) % 0x100);
                ethtx9[8] = 9;
                // The outcome is judged only by bytes[0] after gonder returns. 0x31 is taken as
                // success, and any other value shows the retry message.
                gonder(1);
                if (bytes[0] == 0x31)
                {
                    this.toolStripStatusLabel1.Text = "ŞİFRE SOR/SORMA fonks. değiştirildi ...";
                    this.timer1.Enabled = true;
                    this.toolStripStatusLabel1.Visible = true;
                    tools = 0;
                }
                else
                {
                    this.toolStripStatusLabel1.Text = "İşlem tamamlanamadı tekrar deneyiniz ...";
                    this.timer1.Enabled = true;
                    this.toolStripStatusLabel1.Visible = true;
                    tools = 0;
                }
            }
            tusaktif = 0;
        }

        /// <summary>
        /// Same frame layout as checkBox32_Click, but with command byte 0x13. Checked, 0x13 + 1
        /// gives a checksum of 0x14.
        /// </summary>
        private void checkBox31_Click(object sender, EventArgs e)
        {
            if (tusaktif != 1)
            {
                tusaktif = 1;
                if (this.checkBox31.Checked)
                {
                    ethtx9[1] = 1;
                }
                else
                {
                    ethtx9[1] = 0;
                }
                ethtx9[0] = 0x13;
                ethtx9[2] = 0;
                ethtx9[3] = 0;
                ethtx9[4] = 0;
                ethtx9[5] = 0;
                ethtx9[6] = 0;
                ethtx9[7] = Convert.ToByte(((((((ethtx9[0] + ethtx9[1]) + ethtx9[2]) + ethtx9[3]) + ethtx9[4]) + ethtx9[5]) + ethtx9[6]) % 0x100);
                ethtx9[8] = 9;
                gonder(1);
                if (bytes[0] == 0x31)
                {
                    this.toolStripStatusLabel1.Text = "Elektrik kesilince ÇALIŞ/ÇALIŞMA fonks. değiştirildi ...";
                    this.timer1.Enabled = true;
                    this.toolStripStatusLabel1.Visible = true;
                    tools = 0;
                }
                else
                {
                    this.toolStripStatusLabel1.Text = "İşlem tamamlanamadı tekrar deneyiniz ...";
                    this.timer1.Enabled = true;
                    this.toolStripStatusLabel1.Visible = true;
                    tools = 0;
                }
            }
            tusaktif = 0;
        }

        /// <summary>
        /// Rewrites path.txt with the current settings whenever the checkbox is clicked. The file
        /// holds five lines, in order: textBox85, textBox86, the digit count from textBox152, "1"
        /// or "0" for this checkbox, and textBox101.
        /// </summary>
        private void checkBox33_Click(object sender, EventArgs e)
        {
            string pathFile = directorym + "path.txt";
            // The default digit count is set before path.txt is opened, as textBox152_TextChanged
            // may rewrite the file.
            if (this.textBox152.Text == "")
            {
                this.textBox152.Text = "13";
            }
            // The file is deleted first, so AppendText creates it fresh. Without the delete, the
            // five lines would be added after the old content.
            if (File.Exists(pathFile))
            {
                File.Delete(pathFile);
            }
            using (StreamWriter writer = File.AppendText(pathFile))
            {
                string str = this.textBox85.Text;
                writer.WriteLine(str);
                str = this.textBox86.Text;
                writer.WriteLine(str);
                str = this.textBox152.Text;
                writer.WriteLine(str);
                if (this.checkBox33.Checked)
                {
                    str = "1";
                }
                else
                {
                    str = "0";
                }
                writer.WriteLine(str);
                str = this.textBox101.Text;
                writer.WriteLine(str);
                writer.Close();
            }
        }

        /// <summary>
        /// Typing the control character 0x01, which Ctrl+A produces in a text box, unlocks the
        /// digit-count box and the checkbox for editing.
        /// </summary>
        private void textBox152_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\x0001')
            {
                this.textBox152.ReadOnly = false;
                this.checkBox33.Enabled = true;
            }
        }

        /// <summary>
        /// Setting path_yaz here means that later text changes in textBox152 rewrite path.txt. Text
        /// set by code before any click only gets validated.
        /// </summary>
        private void textBox152_MouseClick(object sender, MouseEventArgs e)
        {
            path_yaz = 1;
        }

        /// <summary>
        /// Validates the digit count as it is typed. Only the last character is checked for being
        /// numeric, and the whole value must not exceed 13. For example, typing "1" then "4"
        /// accepts "1" and then rejects "14" and empties the box. Emptying it fires this handler
        /// again, which does nothing on "".
        /// </summary>
        private void textBox152_TextChanged(object sender, EventArgs e)
        {
            if (this.textBox152.Text != "")
            {
                if (!char.IsNumber(Convert.ToChar(this.textBox152.Text.Substring(this.textBox152.Text.Length - 1, 1))))
                {
                    MessageBox.Show("Hatalı giriş. Girilen NUMERİK  olmalı. ", "Giriş hatası", MessageBoxButtons.OK);
                    this.textBox152.Text = "";
                }
                else if (Convert.ToInt16(this.textBox152.Text) > 13)
                {
                    MessageBox.Show("Hatalı giriş. Sayı 13 den büyük olamaz. ", "Giriş hatası", MessageBoxButtons.OK);
                    this.textBox152.Text = "";
                }
                else if (path_yaz != 0)
                {
                    string pathFile = directorym + "path.txt";
                    if (File.Exists(pathFile))
                    {
                        File.Delete(pathFile);
                    }
                    using (StreamWriter writer = File.AppendText(pathFile))
                    {
                        string str = this.textBox85.Text;
                        writer.WriteLine(str);
                        str = this.textBox86.Text;
                        writer.WriteLine(str);
                        str = this.textBox152.Text;
                        writer.WriteLine(str);
                        if (this.checkBox33.Checked)
                        {
                            str = "1";
                        }
                        else
                        {
                            str = "0";
                        }
                        writer.WriteLine(str);
                        writer.WriteLine(this.textBox101.Text);
                        writer.Close();
                    }
                }
            }
        }

        /// <summary>
        /// A right click deletes the selected card group after confirmation. The group number is
        /// the first space-separated token of the list entry, so an entry starting "12 " deletes
        /// group 12.
        /// </summary>
        private void listBox8_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (this.listBox8.SelectedIndex == -1)
                {
                    MessageBox.Show("SEÇİLMİŞ SATIR YOK...");
                }
                else if (MessageBox.Show("SEÇİLMİŞ SATIR SİLİNECEKTİR", "SATIR SİL", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    using (SqlCeConnection connection = new SqlCeConnection(conString))
                    {
                        SqlCeCommand command;
                        connection.Open();
                        long result = Convert.ToInt32(this.listBox8.Items[this.listBox8.SelectedIndex].ToString().Split(' ')[0]);
                        // The detail rows are deleted before the group row. If either delete
                        // fails, the handler returns before the form is cleared and the list entry
                        // is removed, so the entry stays visible.
                        using (command = new SqlCeCommand("DELETE from kart_grup_detay where kart_grup=@kart_grup ", connection))
                        {
                            command.Parameters.AddWithValue("@kart_grup", result);
                            try
                            {
                                command.ExecuteNonQuery();
                            }
                            catch (SqlCeException exception)
                            {
                                connection.Close();
                                MessageBox.Show("delete kart_grup_detay " + exception.NativeError.ToString());
                                return;
                            }
                        }
                        using (command = new SqlCeCommand("DELETE from kart_grup where kart_grup=@kart_grup", connection))
                        {
                            command.Parameters.AddWithValue("@kart_grup", result);
                            try
                            {
                                command.ExecuteNonQuery();
                            }
                            catch (SqlCeException exception2)
                            {
                                connection.Close();
                                MessageBox.Show("delete kart_grup " + exception2.NativeError.ToString());
                                return;
                            }
                        }
                        connection.Close();
                    }
                    // Clears textBox143 and the slot combos 8 to 17 only after both deletes
                    // succeed. The selected list entry is still selected here, so RemoveAt removes
                    // the deleted group's entry.
                    this.textBox143.Text = "";
                    this.textBox144.Text = "";
                    this.comboBox8.SelectedIndex = -1;
                    this.comboBox9.SelectedIndex = -1;
                    this.comboBox10.SelectedIndex = -1;
                    this.comboBox11.SelectedIndex = -1;
                    this.comboBox12.SelectedIndex = -1;
                    this.comboBox13.SelectedIndex = -1;
                    this.comboBox14.SelectedIndex = -1;
                    this.comboBox15.SelectedIndex = -1;
                    this.comboBox16.SelectedIndex = -1;
                    this.comboBox17.SelectedIndex = -1;
                    this.listBox8.Items.RemoveAt(this.listBox8.SelectedIndex);
                }
            }
        }

        /// <summary>
        /// Key handler for the first time-range box (sub-code 0 of command 0x11). Backspace, ':'
        /// and '-' pass through untouched so the text can be typed as HH:MM-HH:MM. Other non-digits
        /// are blocked with a message, and Enter sends the range.
        /// </summary>
        private void textBox153_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (tusaktif != 1)
            {
                tusaktif = 1;
                if (((e.KeyChar != '\b') && (e.KeyChar != ':')) && (e.KeyChar != '-'))
                {
                    if (e.KeyChar == '\r')
                    {
                        string text = this.textBox153.Text;
                        ethtx9[1] = 0;
                        ethtx9[0] = 0x11;
                        try
                        {
                            // Fixed positions 0, 3, 6 and 9 hold the two-digit fields.
                            // "08:30-17:45" gives 8, 30, 17 and 45. The checksum is then 0x11 + 0
                            // + 8 + 30 + 17 + 45 = 117 (0x75).
                            ethtx9[2] = Convert.ToByte(text.Substring(0, 2));
                            ethtx9[3] = Convert.ToByte(text.Substring(3, 2));
                            ethtx9[4] = Convert.ToByte(text.Substring(6, 2));
                            ethtx9[5] = Convert.ToByte(text.Substring(9, 2));
                        }
                        catch
                        {
                            // An incomplete or non-numeric time is reported below as a wrong format.
                            ethtx9[2] = 0xff;
                        }
                        // Hours above 23 (0x17) or minutes above 59 (0x3b) are rejected without
                        // sending. So is any parse failure, through the 0xff marker.
                        if ((((ethtx9[2] > 0x17) || (ethtx9[3] > 0x3b)) || (ethtx9[4] > 0x17)) || (ethtx9[5] > 0x3b))
                        {
                            this.toolStripStatusLabel1.Text = "Hatalı saat formatı ...";
                            this.timer1.Enabled = true;
                            this.toolStripStatusLabel1.Visible = true;
                            tools = 0;
                        }
                        else
                        {
                            ethtx9[6] = 0;
                            ethtx9[7] = Convert.ToByte(((((((ethtx9[0] + ethtx9[1]) + ethtx9[2]) + ethtx9[3]) + ethtx9[4]) + ethtx9[5]) + ethtx9[6]) % 0x100);
                            ethtx9[8] = 9;
                            gonder(1);
                            if (bytes[0] == 0x31)
                            {
                                this.toolStripStatusLabel1.Text = "Terminal saat aralığı değiştirildi ...";
                                this.timer1.Enabled = true;
                                this.toolStripStatusLabel1.Visible = true;
                                tools = 0;
                            }
                            else
                            {
                                this.toolStripStatusLabel1.Text = "İşlem tamamlanamadı tekrar deneyiniz ...";
                                this.timer1.Enabled = true;
                                this.toolStripStatusLabel1.Visible = true;
                                tools = 0;
                            }
                        }
                    }
                    else if (!char.IsNumber(e.KeyChar))
                    {
                        MessageBox.Show("Numerik giriş yapilmalı. ", "Giriş hatası", MessageBoxButtons.OK);
                        e.Handled = true;
                    }
                }
            }
            tusaktif = 0;
        }

        /// <summary>
        /// Same as textBox153_KeyPress, but for sub-code 4 of command 0x11.
        /// </summary>
        private void textBox154_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (tusaktif != 1)
            {
                tusaktif = 1;
                if (((e.KeyChar != '\b') && (e.KeyChar != ':')) && (e.KeyChar != '-'))
                {
                    if (e.KeyChar == '\r')
                    {
                        string text = this.textBox154.Text;
                        ethtx9[1] = 4;
                        ethtx9[0] = 0x11;
                        try
                        {
                            ethtx9[2] = Convert.ToByte(text.Substring(0, 2));
                            ethtx9[3] = Convert.ToByte(text.Substring(3, 2));
                            ethtx9[4] = Convert.ToByte(text.Substring(6, 2));
                            ethtx9[5] = Convert.ToByte(text.Substring(9, 2));
                        }
                        catch
                        {
                            // An incomplete or non-numeric time is reported below as a wrong format.
                            ethtx9[2] = 0xff;
                        }
                        if ((((ethtx9[2] > 0x17) || (ethtx9[3] > 0x3b)) || (ethtx9[4] > 0x17)) || (ethtx9[5] > 0x3b))
                        {
                            this.toolStripStatusLabel1.Text = "Hatalı saat formatı ...";
                            this.timer1.Enabled = true;
                            this.toolStripStatusLabel1.Visible = true;
                            tools = 0;
                        }
                        else
                        {
                            ethtx9[6] = 0;
                            ethtx9[7] = Convert.ToByte(((((((ethtx9[0] + ethtx9[1]) + ethtx9[2]) + ethtx9[3]) + ethtx9[4]) + ethtx9[5]) + ethtx9[6]) % 0x100);
                            ethtx9[8] = 9;
                            gonder(1);
                            if (bytes[0] == 0x31)
                            {
                                this.toolStripStatusLabel1.Text = "Terminal saat aralığı değiştirildi ...";
                                this.timer1.Enabled = true;
                                this.toolStripStatusLabel1.Visible = true;
                                tools = 0;
                            }
                            else
                            {
                                this.toolStripStatusLabel1.Text = "İşlem tamamlanamadı tekrar deneyiniz ...";
                                this.timer1.Enabled = true;
                                this.toolStripStatusLabel1.Visible = true;
                                tools = 0;
                            }
                        }
                    }
                    else if (!char.IsNumber(e.KeyChar))
                    {
                        MessageBox.Show("Numerik giriş yapilmalı. ", "Giriş hatası", MessageBoxButtons.OK);
                        e.Handled = true;
                    }
                }
            }
            tusaktif = 0;
        }

        /// <summary>
        /// Same as textBox153_KeyPress, but for sub-code 8 of command 0x11.
        /// </summary>
        private void textBox155_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (tusaktif != 1)
            {
                tusaktif = 1;
                if (((e.KeyChar != '\b') && (e.KeyChar != ':')) && (e.KeyChar != '-'))
                {
                    if (e.KeyChar == '\r')
                    {
                        string text = this.textBox155.Text;
                        ethtx9[1] = 8;
                        ethtx9[0] = 0x11;
                        try
                        {
                            ethtx9[2] = Convert.ToByte(text.Substring(0, 2));
                            ethtx9[3] = Convert.ToByte(text.Substring(3, 2));
                            ethtx9[4] = Convert.ToByte(text.Substring(6, 2));
                            ethtx9[5] = Convert.ToByte(text.Substring(9, 2));
                        }
                        catch
                        {
                            // An incomplete or non-numeric time is reported below as a wrong format.
                            ethtx9[2] = 0xff;
                        }
                        if ((((ethtx9[2] > 0x17) || (ethtx9[3] > 0x3b)) || (ethtx9[4] > 0x17)) || (ethtx9[5] > 0x3b))
                        {
                            this.toolStripStatusLabel1.Text = "Hatalı saat formatı ...";
                            this.timer1.Enabled = true;
                            this.toolStripStatusLabel1.Visible = true;
                            tools = 0;
                        }
                        else
                        {
                            ethtx9[6] = 0;
                            ethtx9[7] = Convert.ToByte(((((((ethtx9[0] + ethtx9[1]) + ethtx9[2]) + ethtx9[3]) + ethtx9[4]) + ethtx9[5]) + ethtx9[6]) % 0x100);
                            ethtx9[8] = 9;
                            gonder(1);
                            if (bytes[0] == 0x31)
                            {
                                this.toolStripStatusLabel1.Text = "Terminal saat aralığı değiştirildi ...";
                                this.timer1.Enabled = true;
                                this.toolStripStatusLabel1.Visible = true;
                                tools = 0;
                            }
                            else
                            {
                                this.toolStripStatusLabel1.Text = "İşlem tamamlanamadı tekrar deneyiniz ...";
                                this.timer1.Enabled = true;
                                this.toolStripStatusLabel1.Visible = true;
                                tools = 0;
                            }
                        }
                    }
                    else if (!char.IsNumber(e.KeyChar))
                    {
                        MessageBox.Show("Numerik giriş yapilmalı. ", "Giriş hatası", MessageBoxButtons.OK);
                        e.Handled = true;
                    }
                }
            }
            tusaktif = 0;
        }

        /// <summary>
        /// Same as textBox153_KeyPress, but for sub-code 12 of command 0x11.
        /// </summary>
        private void textBox156_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (tusaktif != 1)
            {
                tusaktif = 1;
                if (((e.KeyChar != '\b') && (e.KeyChar != ':')) && (e.KeyChar != '-'))
                {
                    if (e.KeyChar == '\r')
                    {
                        string text = this.textBox156.Text;
                        ethtx9[1] = 12;
                        ethtx9[0] = 0x11;
                        try
                        {
                            ethtx9[2] = Convert.ToByte(text.Substring(0, 2));
                            ethtx9[3] = Convert.ToByte(text.Substring(3, 2));
                            ethtx9[4] = Convert.ToByte(text.Substring(6, 2));
                            ethtx9[5] = Convert.ToByte(text.Substring(9, 2));
                        }
                        catch
                        {
                            // An incomplete or non-numeric time is reported below as a wrong format.
                            ethtx9[2] = 0xff;
                        }
                        if ((((ethtx9[2] > 0x17) || (ethtx9[3] > 0x3b)) || (ethtx9[4] > 0x17)) || (ethtx9[5] > 0x3b))
                        {
                            this.toolStripStatusLabel1.Text = "Hatalı saat formatı ...";
                            this.timer1.Enabled = true;
                            this.toolStripStatusLabel1.Visible = true;
                            tools = 0;
                        }
                        else
                        {
                            ethtx9[6] = 0;
                            ethtx9[7] = Convert.ToByte(((((((ethtx9[0] + ethtx9[1]) + ethtx9[2]) + ethtx9[3]) + ethtx9[4]) + ethtx9[5]) + ethtx9[6]) % 0x100);
                            ethtx9[8] = 9;
                            gonder(1);
                            if (bytes[0] == 0x31)
                            {
                                this.toolStripStatusLabel1.Text = "Terminal saat aralığı değiştirildi ...";
                                this.timer1.Enabled = true;
                                this.toolStripStatusLabel1.Visible = true;
                                tools = 0;
                            }
                            else
                            {
                                this.toolStripStatusLabel1.Text = "İşlem tamamlanamadı tekrar deneyiniz ...";
                                this.timer1.Enabled = true;
                                this.toolStripStatusLabel1.Visible = true;
                                tools = 0;
                            }
                        }
                    }
                    else if (!char.IsNumber(e.KeyChar))
                    {
                        MessageBox.Show("Numerik giriş yapilmalı. ", "Giriş hatası", MessageBoxButtons.OK);
                        e.Handled = true;
                    }
                }
            }
            tusaktif = 0;
        }

        /// <summary>
        /// Same as textBox153_KeyPress, but for sub-code 0x10 of command 0x11.
        /// </summary>
        private void textBox157_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (tusaktif != 1)
            {
                tusaktif = 1;
                if (((e.KeyChar != '\b') && (e.KeyChar != ':')) && (e.KeyChar != '-'))
                {
                    if (e.KeyChar == '\r')
                    {
                        string text = this.textBox157.Text;
                        ethtx9[1] = 0x10;
                        ethtx9[0] = 0x11;
                        try
                        {
                            ethtx9[2] = Convert.ToByte(text.Substring(0, 2));
                            ethtx9[3] = Convert.ToByte(text.Substring(3, 2));
                            ethtx9[4] = Convert.ToByte(text.Substring(6, 2));
                            ethtx9[5] = Convert.ToByte(text.Substring(9, 2));
                        }
                        catch
                        {
                            // An incomplete or non-numeric time is reported below as a wrong format.
                            ethtx9[2] = 0xff;
                        }
                        if ((((ethtx9[2] > 0x17) || (ethtx9[3] > 0x3b)) || (ethtx9[4] > 0x17)) || (ethtx9[5] > 0x3b))
                        {
                            this.toolStripStatusLabel1.Text = "Hatalı saat formatı ...";
                            this.timer1.Enabled = true;
                            this.toolStripStatusLabel1.Visible = true;
                            tools = 0;
                        }
                        else
                        {
                            ethtx9[6] = 0;
                            ethtx9[7] = Convert.ToByte(((((((ethtx9[0] + ethtx9[1]) + ethtx9[2]) + ethtx9[3]) + ethtx9[4]) + ethtx9[5]) + ethtx9[6]) % 0x100);
                            ethtx9[8] = 9;
                            gonder(1);
                            if (bytes[0] == 0x31)
                            {
                                this.toolStripStatusLabel1.Text = "Terminal saat aralığı değiştirildi ...";
                                this.timer1.Enabled = true;
                                this.toolStripStatusLabel1.Visible = true;
                                tools = 0;
                            }
                            else
                            {
                                this.toolStripStatusLabel1.Text = "İşlem tamamlanamadı tekrar deneyiniz ...";
                                this.timer1.Enabled = true;
                                this.toolStripStatusLabel1.Visible = true;
                                tools = 0;
                            }
                        }
                    }
                    else if (!char.IsNumber(e.KeyChar))
                    {
                        MessageBox.Show("Numerik giriş yapilmalı. ", "Giriş hatası", MessageBoxButtons.OK);
                        e.Handled = true;
                    }
                }
            }
            tusaktif = 0;
        }

        /// <summary>
        /// Once both grids are visible, timer2 is stopped and the client connection at index nbag
        /// is closed, with any error ignored. ip_oku runs on every visibility change, whether or
        /// not that condition holds.
        /// </summary>
        private void dataGridView7_VisibleChanged(object sender, EventArgs e)
        {
            if (this.dataGridView7.Visible && this.dataGridView13.Visible)
            {
                this.timer2.Enabled = false;
                try
                {
                    this.tcpClient[this.nbag].Close();
                }
                catch
                {
                }
            }
            this.ip_oku();
        }

        /// <summary>
        /// Login on Enter in the password box. kullanan_oku empties textBox100 on a wrong password
        /// or missing rights, and empties textBox99 too for an unknown user. So the two non-empty
        /// boxes checked afterwards mean the login succeeded.
        /// </summary>
        private void textBox100_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.kullanan_oku();
                if ((this.textBox99.Text != "") && (this.textBox100.Text != ""))
                {
                    // On success the tabs are unlocked, the login panel is hidden, the typed
                    // password is cleared, and all lists are loaded from the database.
                    this.tabControl1.Enabled = true;
                    this.panel3.Visible = false;
                    this.textBox100.Text = "";
                    this.terminal_oku();
                    this.terminal_grup_oku();
                    this.grup_oku();
                    this.kart_grubu_oku();
                    this.ip_oku();
                    this.kullanici_oku();
                    this.ipler_oku();
                    this.kartlar_oku();
                }
                else
                {
                    this.textBox99.Focus();
                    this.textBox99.Select();
                    this.textBox100.Text = "";
                }
            }
        }

        /// <summary>
        /// Checks the user in textBox99 against the KULLANICI table. The stored sifre must equal
        /// textBox100, and the first character of sistemler must be "1". That character is the flag
        /// button50_Click writes from grid column 3, or "1" for admin.
        /// </summary>
        private void kullanan_oku()
        {
            using (SqlCeConnection connection = new SqlCeConnection(conString))
            {
                connection.Open();
                string kullanici = this.textBox99.Text;
                string sifre = this.textBox100.Text;
                int bulundu = 0;
                using (SqlCeCommand command = new SqlCeCommand("SELECT sifre,sistemler FROM KULLANICI WHERE kullanici=@kullanici  ", connection))
                {
                    command.Parameters.AddWithValue("@kullanici", kullanici);
                    SqlCeDataReader reader = command.ExecuteReader();
                    while (reader.Read())
                    {
                        try
                        {
                            // bulundu marks that at least one row matched the user name, which
                            // separates a failed check from an unknown user.
                            bulundu = 1;
                            Convert.ToString(reader[1]).Substring(0, 1);
                            if ((sifre != reader[0].ToString()) || (Convert.ToString(reader[1]).Substring(0, 1) != "1"))
                            {
                                this.textBox100.Text = "";
                                connection.Close();
                                MessageBox.Show("KULLANICI-SIFRE HATASI...");
                                break;
                            }
                        }
                        catch
                        {
                            this.textBox100.Text = "";
                            connection.Close();
                            MessageBox.Show("KULLANICI-SIFRE HATASI...");
                            break;
                        }
                    }
                }
                connection.Close();
                // No row for the name clears both boxes, so textBox100_KeyUp also fails its check.
                if (bulundu == 0)
                {
                    this.textBox100.Text = "";
                    this.textBox99.Text = "";
                    MessageBox.Show("TANIMSIZ KULLANICI ...");
                }
            }
        }

        /// <summary>
        /// Saves every grid row as a user. It tries an INSERT first and falls back to UPDATE when
        /// the insert fails with native error 25016. When done, it reloads the grid through
        /// kullanici_oku.
        /// </summary>
        private void button50_Click(object sender, EventArgs e)
        {
            using (SqlCeConnection connection = new SqlCeConnection(conString))
            {
                connection.Open();
                // The last grid row is not processed; in a grid that allows adding rows, that is
                // the empty new-row entry.
                for (int i = 0; i < (this.dataGridView3.RowCount - 1); i++)
                {
                    string parameterValue;
                    // A row missing the user name or password stops the whole save. Rows processed
                    // before it are already written, and olumsuz is called.
                    if ((this.dataGridView3[1, i].Value == null) || (this.dataGridView3[0, i].Value == null))
                    {
                        connection.Close();
                        MessageBox.Show("SATIRDA KULLANICI VE ŞİFRE HÜCRELERİ BOŞ GEÇİLEMEZ...");
                        this.olumsuz();
                        return;
                    }
                    // Grid columns 3 to 8 map to flag positions 0 to 5 of a 20-character string.
                    // With columns 3 and 5 checked, the value is "10100000000000000000". Positions
                    // 6 to 19 stay '0' for ordinary users.
                    char[] chArray = "00000000000000000000".ToCharArray();
                    for (int j = 3; j < 9; j++)
                    {
                        if (Convert.ToBoolean(this.dataGridView3[j, i].Value))
                        {
                            chArray[j - 3] = '1';
                        }
                    }
                    parameterValue = "";
                    for (int k = 0; k < 20; k++)
                    {
                        parameterValue = parameterValue + chArray[k].ToString();
                    }
                    // The user named admin always gets all 20 flags set, whatever the checkboxes
                    // say.
                    if (Convert.ToString(this.dataGridView3[0, i].Value) == "admin")
                    {
                        parameterValue = "11111111111111111111";
                    }
                    using (SqlCeCommand command = new SqlCeCommand("INSERT INTO kullanici(kullanici,sifre,tarih,sistemler,aciklama) VALUES (@kullanici,@sifre,@tarih,@sistemler,@aciklama)", connection))
                    {
                        command.Parameters.AddWithValue("@kullanici", this.dataGridView3[0, i].Value);
                        command.Parameters.AddWithValue("@sifre", this.dataGridView3[1, i].Value);
                        // tarih is set only when a row is inserted. The UPDATE paths below leave
                        // it unchanged.
                        command.Parameters.AddWithValue("@tarih", DateTime.Now);
                        command.Parameters.AddWithValue("@aciklama", this.dataGridView3[9, i].Value + " ");
                        command.Parameters.AddWithValue("@sistemler", parameterValue);
                        try
                        {
                            command.ExecuteNonQuery();
                        }
                        catch (SqlCeException exception)
                        {
                            // Native error 25016 turns the insert into an update of the existing
                            // user. Any other insert error stops the save, as a missing cell does.
                            if (exception.NativeError == 25016)
                            {
                                // A password cell holding the mask "******" updates only aciklama
                                // and sistemler, so the stored password is kept. Any other value
                                // also overwrites sifre.
                                if (this.dataGridView3[1, i].Value == (object)"******")
                                {
                                    using (SqlCeCommand command2 = new SqlCeCommand("UPDATE kullanici SET  aciklama = @aciklama , sistemler = @sistemler  WHERE kullanici = @kullanici", connection))
                                    {
                                        command2.Parameters.AddWithValue("@kullanici", this.dataGridView3[0, i].Value);
                                        command2.Parameters.AddWithValue("@sifre", this.dataGridView3[1, i].Value);
                                        command2.Parameters.AddWithValue("@aciklama", this.dataGridView3[9, i].Value + " ");
                                        command2.Parameters.AddWithValue("@sistemler", parameterValue);
                                        try
                                        {
                                            command2.ExecuteNonQuery();
                                        }
                                        catch (SqlCeException exception2)
                                        {
                                            MessageBox.Show("UPD " + exception2.NativeError.ToString());
                                        }
                                    }
                                }
                                else
                                {
                                    using (SqlCeCommand command3 = new SqlCeCommand("UPDATE kullanici SET  aciklama = @aciklama , sistemler = @sistemler , sifre = @sifre WHERE kullanici = @kullanici", connection))
                                    {
                                        command3.Parameters.AddWithValue("@kullanici", this.dataGridView3[0, i].Value);
                                        command3.Parameters.AddWithValue("@sifre", this.dataGridView3[1, i].Value);
                                        command3.Parameters.AddWithValue("@aciklama", this.dataGridView3[9, i].Value + " ");
                                        command3.Parameters.AddWithValue("@sistemler", parameterValue);
                                        try
                                        {
                                            command3.ExecuteNonQuery();
                                        }
                                        catch (SqlCeException exception3)
                                        {
                                            MessageBox.Show("UPD " + exception3.NativeError.ToString());
                                        }
                                    }
                                }
                            }
                            else
                            {
                                connection.Close();
                                MessageBox.Show("insert " + exception.NativeError.ToString());
                                this.olumsuz();
                                return;
                            }
                        }
                        // olumlu is called for each row that reaches this point, including rows
                        // whose update reported an error.
                        this.olumlu();
                    }
                }
                connection.Close();
                // The grid is emptied and refilled from the database, so it shows the stored state
                // rather than what was typed.
                this.dataGridView3.Rows.Clear();
                this.kullanici_oku();
            }
        }
    }
}
