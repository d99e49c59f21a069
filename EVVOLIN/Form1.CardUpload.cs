/*
 * Builds card-record packets and sends them over TCP to access terminals listed in the form's
 * grids. kartyukle takes one card from the text boxes and, for every terminal row in dataGridView2
 * whose IP also appears in dataGridView7, connects and fills the shared buffer ethtx511 with the
 * card number, name, surname, validity dates and that row's time windows. It then appends a
 * checksum, calls gonder(7) and logs the reply in listBox5. kartyukletum connects to the first
 * ticked terminal in dataGridView4 and sends a memory-wipe frame in ethtx9 through gonder(1). If
 * the wipe succeeds, it streams every card with kart_grup above 0 from the local SQL CE table
 * through the same packet layout, logging to listBox7. Both methods share the fields nbag, tps,
 * port, tcpClient, ethtx511 and bytes, and they inspect bytes after each gonder call.
 */
using System;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Data.SqlServerCe;

namespace EVVOLIN
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Sends the card typed into textBox103, textBox104 and textBox105 to each eligible
        /// terminal row of dataGridView2. It opens one connection per row, sends one 511-byte
        /// record and closes the connection again. A failure on one terminal is logged and the loop
        /// moves on to the next row.
        /// </summary>
        private void kartyukle()
        {
            // Closes whatever client is left in the current nbag slot from earlier use, before the
            // loop below reassigns nbag.
            if (tcpClient[nbag] != null) tcpClient[nbag].Close();

    
            // The loop below stops at Count - 1 and leaves out the last row, so with fewer than 2
            // rows there is nothing to send.
            if (dataGridView2.Rows.Count < 2)
            {
                listBox5.Items.Add("Terminal listesi boş kayıt yapılamadı ...");
            
            }
            else
            {
                int yuklenen = 0;
                // nbag is a field, not a local. Each row uses tcpClient[nbag] as its connection
                // slot, and after the loop nbag is left equal to Rows.Count - 1.
                for (nbag = 0; nbag < dataGridView2.Rows.Count - 1; nbag++)
                {

                int bulundu = 0;
                // A row is contacted only if its IP in column 5 equals column 1 of some row in
                // dataGridView7. Unlike dataGridView2, every row of dataGridView7 is scanned here,
                // including the last one.
                for (int jj = 0; jj < dataGridView7.RowCount; jj++)
                {

                    if (Convert.ToString(dataGridView2[5, nbag].Value) == Convert.ToString(dataGridView7[1, jj].Value)) bulundu = 1;

                }
                if (bulundu == 0)
                {
                    listBox5.Items.Add("TERMİNAL IP " + Convert.ToString(dataGridView2[5, nbag].Value) + " bağlantı kurulamıyor...");
                    continue;
                }


                // Drops any earlier client in this slot; an exception from Close is ignored so the
                // new client can still be created.
                if (tcpClient[nbag] != null)
                    try
                    { tcpClient[nbag].Close(); }
                    catch { }

                tcpClient[nbag] = new TcpClient();

                // IP comes from column 5 and port from column 14. A non-numeric port cell throws
                // here, outside any try, and ends the whole method.
                tps = Convert.ToString(dataGridView2[5, nbag].Value);
                port = Convert.ToInt32(dataGridView2[14, nbag].Value); 

                try {
                    tcpClient[nbag].Connect(tps, port);
                    tcpClient[nbag].ReceiveBufferSize = 516;
                }
                catch
                {
                    // On a failed connect, the row is logged and skipped, and the slot is left
                    // holding a closed client.
                    listBox5.Items.Add("TERMİNAL IP " + tps + " bağlantı kurulamıyor...");
                    tcpClient[nbag].Close();
                    continue;
                }
                
                toolStripProgressBar1.Value = 0;

          
                long bayt_no;
                byte kart1, kart2, kart3, kart4, kart5;

                long kart_no;

                // The card number is parsed again for every terminal. Non-numeric text throws a
                // FormatException that nothing in this method catches.
                kart_no = Convert.ToInt64(textBox103.Text);



                string kart_hex;

                // Lower-case hex, left-padded with zeros to ten digits, then split into five bytes
                // with the most significant first. Example: 12345678 becomes "bc614e", then
                // "0000bc614e", then bytes 0x00 0x00 0xBC 0x61 0x4E for positions 1 to 5.
                kart_hex = string.Format("{0:x}", kart_no);

                while (kart_hex.Length < 10) kart_hex = "0" + kart_hex;

                // Each pair of hex digits is parsed in base 16 and narrowed to one byte.
                kart1 = Convert.ToByte(Convert.ToInt16(kart_hex.Substring(0, 2), 16));
                kart2 = Convert.ToByte(Convert.ToInt16(kart_hex.Substring(2, 2), 16));
                kart3 = Convert.ToByte(Convert.ToInt16(kart_hex.Substring(4, 2), 16));
                kart4 = Convert.ToByte(Convert.ToInt16(kart_hex.Substring(6, 2), 16));
                kart5 = Convert.ToByte(Convert.ToInt16(kart_hex.Substring(8, 2), 16));


                int pos;
                byte harf_kodu;



                // The name fills bytes 7 to 22. Padding to 17 characters keeps Substring(pos, 1)
                // inside the string for pos 0 to 15. Only the first 16 characters are sent, so
                // longer names are cut and "Ali" goes out followed by 13 spaces.
                string isim = textBox104.Text;
                while (isim.Length < 17) isim = isim + " ";


                pos = 0;
                for (bayt_no = 7; bayt_no < 7 + 16; bayt_no++)
                {
                    char harf;
                    harf = Convert.ToChar(isim.Substring(pos, 1));

                    // Turkish letters are replaced with ASCII look-alikes so each character fits
                    // in one byte. Characters up to 255, such as 'é', pass through as their code.
                    // Any other character above 255 makes Convert.ToByte(char) throw an
                    // OverflowException.
                    if (harf == 'ğ') harf = 'g';
                    if (harf == 'Ğ') harf = 'G';
                    if (harf == 'İ') harf = 'I';
                    if (harf == 'ı') harf = 'i';
                    if (harf == 'Ö') harf = 'O';
                    if (harf == 'ö') harf = 'o';
                    if (harf == 'ç') harf = 'c';
                    if (harf == 'Ç') harf = 'C';
                    if (harf == 'ü') harf = 'u';
                    if (harf == 'Ü') harf = 'U';
                    if (harf == 'ş') harf = 's';
                    if (harf == 'Ş') harf = 'S';

                    harf_kodu = Convert.ToByte(harf);


                    ethtx511[bayt_no] = harf_kodu;
                    pos++;
                }

                // The surname follows the same padding, truncation and letter mapping, into bytes
                // 23 to 38.
                isim = textBox105.Text;
                while (isim.Length < 17) isim = isim + " ";


                pos = 0;
                for (bayt_no = 7 + 16; bayt_no < 7 + 32; bayt_no++)
                {
                    char harf;
                    harf = Convert.ToChar(isim.Substring(pos, 1));

                    if (harf == 'ğ') harf = 'g';
                    if (harf == 'Ğ') harf = 'G';
                    if (harf == 'İ') harf = 'I';
                    if (harf == 'ı') harf = 'i';
                    if (harf == 'Ö') harf = 'O';
                    if (harf == 'ö') harf = 'o';
                    if (harf == 'ç') harf = 'c';
                    if (harf == 'Ç') harf = 'C';
                    if (harf == 'ü') harf = 'u';
                    if (harf == 'Ü') harf = 'U';
                    if (harf == 'ş') harf = 's';
                    if (harf == 'Ş') harf = 'S';

                    ethtx511[bayt_no] = Convert.ToByte(harf);


                    pos++;
                }




                // When ticked, bytes 39 to 44 hold the start day, month and year minus 2000 from
                // dateTimePicker4, then the same three for the end from dateTimePicker5. For
                // example, 15 March 2024 gives 15, 3, 24. A year below 2000 or above 2255 does not
                // fit in a byte and throws.
                if (checkBox27.Checked)
                {

                    ethtx511[7 + 32] = Convert.ToByte(dateTimePicker4.Value.Day);
                    ethtx511[7 + 33] = Convert.ToByte(dateTimePicker4.Value.Month);
                    ethtx511[7 + 34] = Convert.ToByte(dateTimePicker4.Value.Year - 2000);
                    ethtx511[7 + 35] = Convert.ToByte(dateTimePicker5.Value.Day);
                    ethtx511[7 + 36] = Convert.ToByte(dateTimePicker5.Value.Month);
                    ethtx511[7 + 37] = Convert.ToByte(dateTimePicker5.Value.Year - 2000);

                }
                else
                {
                    // These are the same six positions as 7 + 32 to 7 + 37 above, zeroed when no
                    // validity dates are sent.
                    ethtx511[39] = 0;
                    ethtx511[40] = 0;
                    ethtx511[41] = 0;
                    ethtx511[42] = 0;
                    ethtx511[43] = 0;
                    ethtx511[44] = 0;
                }


                // Bytes 45 and 46 are fixed at 255 on every packet.
                ethtx511[45] = 255;
                ethtx511[46] = 255;

                string saat;
                // Bytes 47 to 71 hold five windows taken from dataGridView2 columns 3/4/6, 7/8/9,
                // 10/11/12, 15/16/17 and 18/19/20. Each window is a start hour and minute, an end
                // hour and minute, and one number. Times are read as "HH:mm" from characters 0–1
                // and 3–4, so "08:30" gives 8 and 30. A cell like "8:30", an empty cell or a short
                // cell fails to parse and gives 0 and 0.
                saat = Convert.ToString(dataGridView2[3, nbag].Value); try
                {
                    ethtx511[47] = Convert.ToByte(saat.Substring(0, 2));
                    ethtx511[48] = Convert.ToByte(saat.Substring(3, 2));
                }
                catch
                {
                    ethtx511[47] = 0; ethtx511[48] = 0;
                }

                saat = Convert.ToString(dataGridView2[4, nbag].Value);
                try
                {
                    ethtx511[49] = Convert.ToByte(saat.Substring(0, 2));
                    ethtx511[50] = Convert.ToByte(saat.Substring(3, 2));
                }
                catch { ethtx511[49] = 0; ethtx511[50] = 0; }

                // A single number that must fit in 0 to 255. Empty, non-numeric or out-of-range
                // values fall back to 0.
                try
                {
                    ethtx511[51] = Convert.ToByte(Convert.ToInt32(dataGridView2[6, nbag].Value));
                }
                catch { ethtx511[51] = 0; }

                saat = Convert.ToString(dataGridView2[7, nbag].Value);
                try
                {
                    ethtx511[52] = Convert.ToByte(saat.Substring(0, 2));
                    ethtx511[53] = Convert.ToByte(saat.Substring(3, 2));
                }
                catch { ethtx511[52] = 0; ethtx511[53] = 0; }

                saat = Convert.ToString(dataGridView2[8, nbag].Value);
                try
                {
                    ethtx511[54] = Convert.ToByte(saat.Substring(0, 2));
                    ethtx511[55] = Convert.ToByte(saat.Substring(3, 2));
                }
                catch { ethtx511[54] = 0; ethtx511[55] = 0; }

                try
                {
                    ethtx511[56] = Convert.ToByte(Convert.ToInt32(dataGridView2[9, nbag].Value));
                }
                catch { ethtx511[56] = 0; }

                saat = Convert.ToString(dataGridView2[10, nbag].Value);
                try
                {
                    ethtx511[57] = Convert.ToByte(saat.Substring(0, 2));
                    ethtx511[58] = Convert.ToByte(saat.Substring(3, 2));
                }
                catch { ethtx511[57] = 0; ethtx511[58] = 0; }

                saat = Convert.ToString(dataGridView2[11, nbag].Value);
                try
                {
                    ethtx511[59] = Convert.ToByte(saat.Substring(0, 2));
                    ethtx511[60] = Convert.ToByte(saat.Substring(3, 2));
                }
                catch { ethtx511[59] = 0; ethtx511[60] = 0; }

                try
                {
                    ethtx511[61] = Convert.ToByte(Convert.ToInt32(dataGridView2[12, nbag].Value));
                }
                catch { ethtx511[61] = 0; }

                // The columns jump from 12 to 15 because column 13 feeds byte 75 and column 14
                // holds the port.
                saat = Convert.ToString(dataGridView2[15, nbag].Value);
                try
                {
                    ethtx511[62] = Convert.ToByte(saat.Substring(0, 2));
                    ethtx511[63] = Convert.ToByte(saat.Substring(3, 2));
                }
                catch { ethtx511[62] = 0; ethtx511[63] = 0; }

                saat = Convert.ToString(dataGridView2[16, nbag].Value);
                try
                {
                    ethtx511[64] = Convert.ToByte(saat.Substring(0, 2));
                    ethtx511[65] = Convert.ToByte(saat.Substring(3, 2));
                }
                catch { ethtx511[64] = 0; ethtx511[65] = 0; }

                try
                {
                    ethtx511[66] = Convert.ToByte(Convert.ToInt32(dataGridView2[17, nbag].Value));
                }
                catch { ethtx511[66] = 0; }

                saat = Convert.ToString(dataGridView2[18, nbag].Value);
                try
                {
                    ethtx511[67] = Convert.ToByte(saat.Substring(0, 2));
                    ethtx511[68] = Convert.ToByte(saat.Substring(3, 2));
                }
                catch { ethtx511[67] = 0; ethtx511[68] = 0; }

                saat = Convert.ToString(dataGridView2[19, nbag].Value);
                try
                {
                    ethtx511[69] = Convert.ToByte(saat.Substring(0, 2));
                    ethtx511[70] = Convert.ToByte(saat.Substring(3, 2));
                }
                catch { ethtx511[69] = 0; ethtx511[70] = 0; }

                try
                {
                    ethtx511[71] = Convert.ToByte(Convert.ToInt32(dataGridView2[20, nbag].Value));
                }
                catch { ethtx511[71] = 0; }



                // Bytes 72 to 74 are fixed at 255.
                ethtx511[72] = 255;
                ethtx511[73] = 255;
                ethtx511[74] = 255;

                // A ticked column 13 gives 0 and anything else gives 255.
                if (Convert.ToBoolean(dataGridView2[13, nbag].Value)) ethtx511[75] = 0;
                else ethtx511[75] = 255;


                // Header: byte 0 is 24 and bytes 1 to 5 are the card number. Byte 6 is 34, or 33
                // when column 2 of the row converts to false.
                ethtx511[0] = 24;
                ethtx511[1] = kart1;
                ethtx511[2] = kart2;
                ethtx511[3] = kart3;
                ethtx511[4] = kart4;
                ethtx511[5] = kart5;
                ethtx511[6] = 34;

                if (!Convert.ToBoolean(dataGridView2[2, nbag].Value))
                {
                    ethtx511[6] = 33;
                }

                // Zeroing bytes 76 to 508 means that, together with the fields above, every byte
                // from 0 to 510 is rewritten before each send. As a result, the shared buffer
                // carries nothing over from an earlier terminal or card.
                for (bayt_no = 76; bayt_no < (8 + 500 + 1); bayt_no++)
                {
                    ethtx511[bayt_no] = 0;
                }

                byte kont = 0;

                // The checksum is the sum of bytes 0 to 508, wrapped to 0–255 by the byte cast.
                // For example, a total of 700 is stored as 700 − 512 = 188.
                for (bayt_no = 0; bayt_no < (8 + 500 + 1); bayt_no++)
                {
                    kont = (byte)(kont + ethtx511[bayt_no]);
                }



                // The packet ends with the checksum at 509 and 255 at 510. The terminal reply is
                // then read by gonder(7) into bytes.
                ethtx511[8 + 500 + 1] = kont;
                ethtx511[8 + 500 + 2] = 255;

                gonder(7);

                // Reply codes: '1' in the first byte means the card was stored. Otherwise a second
                // byte of '1' reports a zero card number, '2' a duplicate card, and anything else
                // a general failure for that terminal's IP and column-1 name.
                if (bytes[0] != '1')
                {
                    if (bytes[1] == '1')
                        listBox5.Items.Add("SIFIR No'lu KART  yüklenmedi ...");
                    else if (bytes[1] == '2')
                        listBox5.Items.Add(textBox103.Text + "  TEKRARLANAN KART kullanılamaz ...");
                    else
                        listBox5.Items.Add(tps + " " + Convert.ToString(dataGridView2[1, nbag].Value) + " TERMİNALİNE KART YÜKLENEMEDİ ...");
                }
                else
                {
                    listBox5.Items.Add(tps + " TERMİNALİNE " + textBox103.Text + " KART YÜKLENDİ ...");
                    // Counts the terminals that accepted the card, for the single summary line
                    // after the loop.
                    yuklenen++;
                }

                // Each connection is closed at the end of its own iteration. Rows skipped earlier
                // by continue keep whatever was already in their slot.
                tcpClient[nbag].Close();
            }

                // This line is added once after all terminals, when at least one took the card.
                if (yuklenen > 0)
                    listBox5.Items.Add(textBox103.Text + " KART  yüklendi ...");
            }



            // After the loop nbag is Rows.Count - 1, or unchanged if the grid was empty, so this
            // Close targets that slot. The empty catch absorbs a null entry or any other failure.
            try
            {
                tcpClient[nbag].Close();
            }
            catch
            { }

        }
       
        /// <summary>
        /// Clears the memory of the first checked terminal in dataGridView4, then sends every card
        /// with kart_grup above 0. Only one terminal is handled, because every path ends in a
        /// break.
        /// </summary>
        private void kartyukletum()
        {
            // satir walks dataGridView4, and terminal_satiri is the dataGridView2 row whose time
            // windows go into each card packet.
            int satir, terminal_satiri;
            bool secildi = false;

            toolStripProgressBar1.Value = 0;
            // The maximum comes from listBox4's item count, while the bar advances once per card
            // row read from the database below.
            toolStripProgressBar1.Maximum = listBox4.Items.Count;

            // Every connection in this method uses slot nbag; nbag itself is not changed here.
            if (tcpClient[nbag] != null) tcpClient[nbag].Close();
    
            // The same Count - 1 rule as in kartyukle applies: without at least two rows, the
            // method logs and returns at once.
            if (dataGridView4.Rows.Count < 2)
            {
                listBox7.Items.Add("Terminal listesi boş kayıt yapılamadı ...");

                return;
            }

            for (satir = 0; satir < dataGridView4.Rows.Count - 1; satir++)
            {
                // A tick in column 2 selects the terminal; its IP is in column 3 and its port in
                // column 4.
                if (Convert.ToBoolean(dataGridView4[2, satir].Value))
                {
                    secildi = true;
                    tps = Convert.ToString(dataGridView4[3, satir].Value);
                    port = Convert.ToInt32(dataGridView4[4, satir].Value);
                    // The client always goes into slot nbag, not a slot per row.
                    tcpClient[nbag] = new TcpClient();

                    try
                    {
                        tcpClient[nbag].Connect(tps, port);
                        tcpClient[nbag].ReceiveBufferSize = 516;
                        listBox7.Items.Add("SEÇİLEN TERMİNAL IP " + tps);
                    }
                    catch
                    {
                        listBox7.Items.Add("TERMİNAL IP " + tps + " bağlantı kurulamıyor...");
                        // On a failed connect the loop is left entirely, so later ticked rows are
                        // not tried. secildi is already true, so the "no selected terminal" line
                        // is not added.
                        break;
                    }

                    // Nine-byte wipe frame in ethtx9. Card upload below starts only if the reply's
                    // first byte is '1'.
                    ethtx9[0] = 39;
                    ethtx9[1] = 00;
                    ethtx9[2] = 0x3b;
                    ethtx9[3] = 0x9d;
                    ethtx9[4] = 255;
                    ethtx9[5] = 1;
                    ethtx9[6] = 0;
                    // Checksum of the seven header bytes modulo 256, stored at 7, with 9 as the
                    // trailing byte. The same layout is sent through gonder(1).
                    ethtx9[7] = Convert.ToByte((ethtx9[0] + ethtx9[1] + ethtx9[2] + ethtx9[3] + ethtx9[4] + ethtx9[5] + ethtx9[6]) % 256);
                    ethtx9[8] = 9;
                    gonder(1);

                    // If the wipe is not confirmed, only the failure is logged. No cards are sent,
                    // and the loop still ends at the break below.
                    if (bytes[0] != '1') listBox7.Items.Add("Hafıza silinemedi...");
                    else
                    {
                        toolStripProgressBar1.Value = 0;

                        long kart_grup;
                        long cc1;
                        string saat;
                        using (SqlCeConnection cnn = new SqlCeConnection(conString))
                        {
                        cnn.Open();
                        // Columns are read by position as dr[0] to dr[6], in the order ad, soyad,
                        // tarih1, tarih2, kapasite_kont, kart_grup, kartno. Reordering the SELECT
                        // shifts every index used below.
                        using (SqlCeCommand cmd = new SqlCeCommand("SELECT ad,soyad,tarih1,tarih2,kapasite_kont,kart_grup,kartno FROM kartlar where kart_grup>0", cnn))
                        {
                        using (SqlCeDataReader dr = cmd.ExecuteReader())

                        while (dr.Read())
                        {

                            try
                            {
                                // The dates go through the pickers because the packet code reads
                                // them from there. If a value fails to convert, the picker keeps
                                // its previous value, which may belong to the card before. That
                                // stale value is sent when kapasite_kont is "1".
                                dateTimePicker4.Value = Convert.ToDateTime(dr[2]);
                                dateTimePicker5.Value = Convert.ToDateTime(dr[3]);
                            }
                            catch { }

                            // cc1 first holds the card number, which becomes kart_hex and k1 to k5
                            // before cc1 is reused as a loop index in the name loops.
                            cc1 = Convert.ToInt64(dr[6]);

                            string kart_hex;

                            kart_hex = string.Format("{0:x}", cc1);

                            while (kart_hex.Length < 10) kart_hex = "0" + kart_hex;

                            // The five card bytes, most significant first, as in kartyukle.
                            byte k1 = Convert.ToByte(Convert.ToInt16(kart_hex.Substring(0, 2), 16));
                            byte k2 = Convert.ToByte(Convert.ToInt16(kart_hex.Substring(2, 2), 16));
                            byte k3 = Convert.ToByte(Convert.ToInt16(kart_hex.Substring(4, 2), 16));
                            byte k4 = Convert.ToByte(Convert.ToInt16(kart_hex.Substring(6, 2), 16));
                            byte k5 = Convert.ToByte(Convert.ToInt16(kart_hex.Substring(8, 2), 16));

                            int pos;
                            byte harf_kodu;


                            // The name from the database goes into bytes 7 to 22 with the same
                            // padding, truncation and letter mapping as kartyukle. A DBNull value
                            // turns into an empty string and is sent as all spaces.
                            string isim = dr[0].ToString();
                            while (isim.Length < 17) isim = isim + " ";

                            pos = 0;
                            for (cc1 = 7; cc1 < 7 + 16; cc1++)
                            {
                                char harf;
                                harf = Convert.ToChar(isim.Substring(pos, 1));

                                if (harf == 'ğ') harf = 'g';
                                if (harf == 'Ğ') harf = 'G';
                                if (harf == 'İ') harf = 'I';
                                if (harf == 'ı') harf = 'i';
                                if (harf == 'Ö') harf = 'O';
                                if (harf == 'ö') harf = 'o';
                                if (harf == 'ç') harf = 'c';
                                if (harf == 'Ç') harf = 'C';
                                if (harf == 'ü') harf = 'u';
                                if (harf == 'Ü') harf = 'U';
                                if (harf == 'ş') harf = 's';
                                if (harf == 'Ş') harf = 'S';

                                harf_kodu = Convert.ToByte(harf);

                                ethtx511[cc1] = harf_kodu;
                                pos++;
                            }


                            // The surname from dr[1] fills bytes 23 to 38 under the same rules.
                            isim = dr[1].ToString();
                            while (isim.Length < 17) isim = isim + " ";


                            pos = 0;
                            for (cc1 = 7 + 16; cc1 < 7 + 32; cc1++)
                            {
                                char harf;

                                harf = Convert.ToChar(isim.Substring(pos, 1));

                                if (harf == 'ğ') harf = 'g';
                                if (harf == 'Ğ') harf = 'G';
                                if (harf == 'İ') harf = 'I';
                                if (harf == 'ı') harf = 'i';
                                if (harf == 'Ö') harf = 'O';
                                if (harf == 'ö') harf = 'o';
                                if (harf == 'ç') harf = 'c';
                                if (harf == 'Ç') harf = 'C';
                                if (harf == 'ü') harf = 'u';
                                if (harf == 'Ü') harf = 'U';
                                if (harf == 'ş') harf = 's';
                                if (harf == 'Ş') harf = 'S';

                                ethtx511[cc1] = Convert.ToByte(harf);


                                pos++;
                            }


                            // A kart_grup value that is not numeric throws here, inside the reader
                            // loop, and the exception is not caught.
                            kart_grup = Convert.ToInt64(dr[5].ToString());

                            // These two calls run for every card, with textBox8 set to the card's
                            // group between them. dataGridView2 is read only after both have run.
                            ipleri_oku();
                            textBox8.Text = kart_grup.ToString();

                            kart_grubu_detay_oku();


                            terminal_satiri = 0;
                            int ab;
                            // Finds the grid row whose IP matches the connected terminal. If none
                            // matches, terminal_satiri stays 0 and the first row's windows are used.
                            for (ab = 0; ab < dataGridView2.RowCount - 1; ab++)
                            {
                                if (dataGridView2[5, ab].Value.ToString() == tps) { terminal_satiri = ab; break; }



                            }

                            // Only the exact text "1" ticks checkBox27, and that tick decides
                            // whether the dates are written. The checkbox is left showing the last
                            // card's setting.
                            if (Convert.ToString(dr[4]) == "1")
                                checkBox27.Checked = true;
                            else
                                checkBox27.Checked = false;

                            if (checkBox27.Checked)
                            {


                                ethtx511[7 + 32] = Convert.ToByte(dateTimePicker4.Value.Day);
                                ethtx511[7 + 33] = Convert.ToByte(dateTimePicker4.Value.Month);
                                ethtx511[7 + 34] = Convert.ToByte(dateTimePicker4.Value.Year - 2000);
                                ethtx511[7 + 35] = Convert.ToByte(dateTimePicker5.Value.Day);
                                ethtx511[7 + 36] = Convert.ToByte(dateTimePicker5.Value.Month);
                                ethtx511[7 + 37] = Convert.ToByte(dateTimePicker5.Value.Year - 2000);

                            }
                            else
                            {
                                ethtx511[39] = 0;
                                ethtx511[40] = 0;
                                ethtx511[41] = 0;
                                ethtx511[42] = 0;
                                ethtx511[43] = 0;
                                ethtx511[44] = 0;
                            }

                            ethtx511[45] = 255;
                            ethtx511[46] = 255;


                            // The same five windows as in kartyukle, taken from row
                            // terminal_satiri instead of nbag.
                            saat = Convert.ToString(dataGridView2[3, terminal_satiri].Value);
                            try
                            {
                                ethtx511[47] = Convert.ToByte(saat.Substring(0, 2));
                                ethtx511[48] = Convert.ToByte(saat.Substring(3, 2));
                            }
                            catch
                            {
                                ethtx511[47] = 0; ethtx511[48] = 0;
                            }

                            saat = Convert.ToString(dataGridView2[4, terminal_satiri].Value);
                            try
                            {
                                ethtx511[49] = Convert.ToByte(saat.Substring(0, 2));
                                ethtx511[50] = Convert.ToByte(saat.Substring(3, 2));
                            }
                            catch { ethtx511[49] = 0; ethtx511[50] = 0; }

                            try
                            {
                                ethtx511[51] = Convert.ToByte(Convert.ToInt32(dataGridView2[6, terminal_satiri].Value));
                            }
                            catch { ethtx511[51] = 0; }

                            saat = Convert.ToString(dataGridView2[7, terminal_satiri].Value);
                            try
                            {
                                ethtx511[52] = Convert.ToByte(saat.Substring(0, 2));
                                ethtx511[53] = Convert.ToByte(saat.Substring(3, 2));
                            }
                            catch { ethtx511[52] = 0; ethtx511[53] = 0; }

                            saat = Convert.ToString(dataGridView2[8, terminal_satiri].Value);
                            try
                            {
                                ethtx511[54] = Convert.ToByte(saat.Substring(0, 2));
                                ethtx511[55] = Convert.ToByte(saat.Substring(3, 2));
                            }
                            catch { ethtx511[54] = 0; ethtx511[55] = 0; }

                            try
                            {
                                ethtx511[56] = Convert.ToByte(Convert.ToInt32(dataGridView2[9, terminal_satiri].Value));
                            }
                            catch { ethtx511[56] = 0; }

                            saat = Convert.ToString(dataGridView2[10, terminal_satiri].Value);
                            try
                            {
                                ethtx511[57] = Convert.ToByte(saat.Substring(0, 2));
                                ethtx511[58] = Convert.ToByte(saat.Substring(3, 2));
                            }
                            catch { ethtx511[57] = 0; ethtx511[58] = 0; }

                            saat = Convert.ToString(dataGridView2[11, terminal_satiri].Value);
                            try
                            {
                                ethtx511[59] = Convert.ToByte(saat.Substring(0, 2));
                                ethtx511[60] = Convert.ToByte(saat.Substring(3, 2));
                            }
                            catch { ethtx511[59] = 0; ethtx511[60] = 0; }

                            try
                            {
                                ethtx511[61] = Convert.ToByte(Convert.ToInt32(dataGridView2[12, terminal_satiri].Value));
                            }
                            catch { ethtx511[61] = 0; }

                            saat = Convert.ToString(dataGridView2[15, terminal_satiri].Value);
                            try
                            {
                                ethtx511[62] = Convert.ToByte(saat.Substring(0, 2));
                                ethtx511[63] = Convert.ToByte(saat.Substring(3, 2));
                            }
                            catch { ethtx511[62] = 0; ethtx511[63] = 0; }

                            saat = Convert.ToString(dataGridView2[16, terminal_satiri].Value);
                            try
                            {
                                ethtx511[64] = Convert.ToByte(saat.Substring(0, 2));
                                ethtx511[65] = Convert.ToByte(saat.Substring(3, 2));
                            }
                            catch { ethtx511[64] = 0; ethtx511[65] = 0; }

                            try
                            {
                                ethtx511[66] = Convert.ToByte(Convert.ToInt32(dataGridView2[17, terminal_satiri].Value));
                            }
                            catch { ethtx511[66] = 0; }

                            saat = Convert.ToString(dataGridView2[18, terminal_satiri].Value);
                            try
                            {
                                ethtx511[67] = Convert.ToByte(saat.Substring(0, 2));
                                ethtx511[68] = Convert.ToByte(saat.Substring(3, 2));
                            }
                            catch { ethtx511[67] = 0; ethtx511[68] = 0; }

                            saat = Convert.ToString(dataGridView2[19, terminal_satiri].Value);
                            try
                            {
                                ethtx511[69] = Convert.ToByte(saat.Substring(0, 2));
                                ethtx511[70] = Convert.ToByte(saat.Substring(3, 2));
                            }
                            catch { ethtx511[69] = 0; ethtx511[70] = 0; }

                            try
                            {
                                ethtx511[71] = Convert.ToByte(Convert.ToInt32(dataGridView2[20, terminal_satiri].Value));
                            }
                            catch { ethtx511[71] = 0; }

                            ethtx511[72] = 255;
                            ethtx511[73] = 255;
                            ethtx511[74] = 255;

                            if (Convert.ToBoolean(dataGridView2[13, terminal_satiri].Value)) ethtx511[75] = 0;
                            else ethtx511[75] = 255;


                            ethtx511[0] = 24;
                            ethtx511[1] = k1;
                            ethtx511[2] = k2;
                            ethtx511[3] = k3;
                            ethtx511[4] = k4;
                            ethtx511[5] = k5;
                            ethtx511[6] = 34;

                            // A false or empty column 2 gives 33 in byte 6; otherwise 34 stays.
                            if (!Convert.ToBoolean(dataGridView2[2, terminal_satiri].Value) || dataGridView2[2, terminal_satiri].Value == null)
                            {
                                ethtx511[6] = 33;
                            }

                            // Zero fill and checksum follow exactly the same layout as kartyukle,
                            // so every byte from 0 to 510 is rewritten for each card.
                            for (cc1 = 76; cc1 < (8 + 500 + 1); cc1++)
                            {
                                ethtx511[cc1] = 0;
                            }

                            byte kont = 0;

                            for (cc1 = 0; cc1 < (8 + 500 + 1); cc1++)
                            {
                                kont = (byte)(kont + ethtx511[cc1]);
                            }

                            ethtx511[8 + 500 + 1] = kont;
                            ethtx511[8 + 500 + 2] = 255;

                            gonder(7);

                            // Same reply codes as in kartyukle; the messages name the card by its
                            // number from dr[6].
                            if (bytes[0] != '1')
                            {
                                if (bytes[1] == '1')
                                    listBox7.Items.Add("SIFIR No'lu KART  yüklenmedi ...");
                                else if (bytes[1] == '2')
                                    listBox7.Items.Add(dr[6].ToString() + "  TEKRARLANAN KART kullanılamaz ...");
                                else
                                    listBox7.Items.Add(tps + " " + Convert.ToString(dataGridView2[1, terminal_satiri].Value) + " TERMİNALİNE KART YÜKLENEMEDİ ...");
                            }
                            else
                                listBox7.Items.Add(dr[6].ToString() + " KART  yüklendi ...");


                            // The bar advances once per card row, whatever the reply was.
                            toolStripProgressBar1.Value = toolStripProgressBar1.Value + 1;
                        }
                        }
                        // olumlu runs only after the whole reload, once the reader has been
                        // drained.
                        cnn.Close();
                        olumlu();
                        }
                    }
                    break;
                }
            }

            // secildi stays false only when no row of dataGridView4 had column 2 ticked.
            if (!secildi) listBox7.Items.Add("Seçilmiş terminal bulunamadı...");

            // The progress bar is reset to 0 once all cards have been handled.
            toolStripProgressBar1.Value = 0;
            try
            {
                // Closes the single connection this method used; the empty catch absorbs a null
                // slot or any failure from Close.
                tcpClient[nbag].Close();
            }
            catch
            { }


        }
    }
}
