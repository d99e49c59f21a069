using System;
using System.Windows.Forms;
using Xunit;

namespace EVVOLIN.Tests
{
    public class TerminalTests
    {
        /// <summary>
        /// Port 9751 lies inside the accepted port range of 9747 to 9757, and so does Port + 1,
        /// which the monitoring test uses for a second terminal.
        /// </summary>
        private const int Port = 9751;

        /// <summary>
        /// A form logged in as admin, with terminal 1 of ipler and terminal table at the stand-in,
        /// and card group 5 (08:00-17:00, 3 credits, anti-passback) picked in listBox9.
        /// </summary>
        private static Harness Start()
        {
            // The rows are inserted before Login so that the login loads them. The bulk load test
            // logs in again after adding cards for the same reason.
            Harness h = new Harness(login: false);
            Harness.Sql("INSERT INTO ipler VALUES (1, '127.0.0.1', 'KAPI 1', 'GİRİŞ', " + Port + ");" +
                "INSERT INTO terminal VALUES (1, 'KAPI 1', '127.0.0.1', " + Port + ");" +
                "INSERT INTO kart_grubu VALUES (5, 'PERSONEL', '');" +
                "INSERT INTO kart_grubu_detay (kart_grup, id_no, ip_no, saat11, saat12, kontor1, kontor2, kontor3, anti_pb) VALUES (5, 1, '127.0.0.1', '2026-01-01 08:00:00', '2026-01-01 17:00:00', 3, 0, 0, '1');");
            h.Login("admin", "admin");
            h.Get<ListBox>("listBox9").SelectedIndex = 0;
            h.Click("listBox9_Click");
            return h;
        }

        private static void Card(Harness h, string number)
        {
            h.Get<TextBox>("textBox103").Text = number;
            // The letter İ in the name reaches the terminal as I, so "ALİ VELİ" is sent as
            // name="ALI VELI".
            h.Get<TextBox>("textBox104").Text = "ALİ";
            h.Get<TextBox>("textBox105").Text = "VELİ";
        }

        [Fact]
        public void LoadingACardSendsItsNameDatesAndGroupWindows()
        {
            using (TerminalStandIn terminal = new TerminalStandIn(Port, 1))
            using (Harness h = Start())
            {
                Card(h, "1234567890");
                // With checkBox27 ticked, the picker dates are sent as day.month.two-digit-year
                // without leading zeros. For example, 2026-01-02 to 2027-03-04 becomes
                // valid=2.1.26-4.3.27. The bulk load sets no dates and sends 0.0.0-0.0.0.
                h.Get<CheckBox>("checkBox27").Checked = true;
                h.Get<DateTimePicker>("dateTimePicker4").Value = new DateTime(2026, 1, 2);
                h.Get<DateTimePicker>("dateTimePicker5").Value = new DateTime(2027, 3, 4);
                h.Click("button1_Click");
                // The first window comes from saat11/saat12 and kontor1 of group 5, giving
                // 08:00-17:00/3. The unset second window is sent as 00:00-00:00/0.
                Assert.Contains("card=1234567890 name=\"ALI VELI\" valid=2.1.26-4.3.27 windows=08:00-17:00/3,00:00-00:00/0", terminal.WaitFor("cmd=24"));
                Assert.Contains("antipass=on stored", terminal.WaitFor("cmd=24"));
                Assert.Contains("127.0.0.1 TERMİNALİNE 1234567890 KART YÜKLENDİ ...", h.Items("listBox5"));
            }
        }

        [Fact]
        public void CardNumberZeroIsNotLoaded()
        {
            using (TerminalStandIn terminal = new TerminalStandIn(Port, 1))
            using (Harness h = Start())
            {
                Card(h, "0");
                h.Click("button1_Click");
                // The double space is part of the message as the form writes it.
                Assert.Contains("SIFIR No'lu KART  yüklenmedi ...", h.Items("listBox5"));
            }
        }

        [Fact]
        public void DeletingACardRemovesItFromTheTerminal()
        {
            using (TerminalStandIn terminal = new TerminalStandIn(Port, 1))
            using (Harness h = Start())
            {
                Card(h, "77");
                h.Click("button1_Click");
                h.Click("button2_Click");
                // A delete is sent as a card frame with an empty name. Frames[0] is the earlier
                // load, so the answer to the delete is in Frames[1].
                terminal.WaitFor("card=77 name=\"\"");
                Assert.Contains("removed cards=0", terminal.Frames[1]);
                Assert.Contains("127.0.0.1 TERMİNALİNDEN 77 SİLİNDİ ...", h.Items("listBox5"));
            }
        }

        [Fact]
        public void ReadingACardTellsWhetherTheTerminalHoldsItAndChangingItsAntiPassbackReachesIt()
        {
            using (TerminalStandIn terminal = new TerminalStandIn(Port, 1))
            using (Harness h = Start())
            {
                Card(h, "77");
                h.Click("button1_Click");
                h.Click("button3_Click");
                terminal.WaitFor("cmd=25 card=77 held");
                Assert.Equal("77 No'lu KART  yüklendi ...", h.Get<ToolStripStatusLabel>("toolStripStatusLabel1").Text);
                h.Click("button2_Click");
                h.Click("button3_Click");
                terminal.WaitFor("cmd=25 card=77 not held");
                Assert.Equal("İşlem tamamlanamadı tekrar deneyiniz ...", h.Get<ToolStripStatusLabel>("toolStripStatusLabel1").Text);
                // The anti-passback toggle (cmd=14) is still accepted after the card has been
                // removed from the terminal.
                h.Click("button8_Click");
                terminal.WaitFor("cmd=14 card=77");
                Assert.Equal("77 No'lu KART'ın AntiPass durumu değiştirildi ...", h.Get<ToolStripStatusLabel>("toolStripStatusLabel1").Text);
            }
        }
    
        [Fact]
        public void BulkLoadErasesTheTickedTerminalThenSendsEveryGroupedCard()
        {
            using (TerminalStandIn terminal = new TerminalStandIn(Port, 1))
            using (Harness h = Start())
            {
                // 1099511627000 does not fit in an int, so card numbers must be carried as 64-bit
                // values. Card 43 has group 0, so it is never sent.
                Harness.Sql("INSERT INTO kartlar (kartno, ad, soyad, kapasite_kont, kart_grup) VALUES (1099511627000, 'AYŞE', 'KAYA', 0, 5), (42, 'CAN', 'ER', 0, 5), (43, 'YOK', 'GRUP', 0, 0);");
                h.Login("admin", "admin");
                h.Click("button10_Click");
                // A first click with no terminal ticked only shows this message. The frame count
                // checked below shows that nothing was sent.
                Assert.Equal("TERMİNAL SEÇİNİZ...", h.Messages[0]);
                h.Get<DataGridView>("dataGridView4")[2, 0].Value = true;
                h.Click("button10_Click");
                Assert.Contains("memory erased", terminal.Frames[0]);
                Assert.Contains("card=1099511627000 name=\"AYSE KAYA\" valid=0.0.0-0.0.0 windows=08:00-17:00/3", terminal.WaitFor("card=1099511627000"));
                terminal.WaitFor("card=42 name=\"CAN ER\"");
                // Three frames are expected: the erase, card 1099511627000 and card 42.
                Assert.Equal(3, terminal.Frames.Count);
                Assert.Contains("42 KART  yüklendi ...", h.Items("listBox7"));
            }
        }

        [Fact]
        public void ACardGroupWithTerminalGroupsGoesToEveryTerminal()
        {
            using (TerminalStandIn terminal = new TerminalStandIn(Port, 1))
            using (Harness h = Start())
            {
                Harness.Sql("INSERT INTO kart_grup VALUES (7, 'VARDIYA', 2, 0, 0, 0, 0, 0, 0, 0, 0, 0);" +
                    "INSERT INTO kart_grup_detay VALUES (7, 2, 1, 1, 0, 0, 0, 0, 0, 0, 0, 5, 6, 7, 8," +
                    " '2026-01-01 08:00:00', '2026-01-01 12:00:00', '2026-01-01 13:00:00', '2026-01-01 17:00:00', '2026-01-01 00:00:00', '2026-01-01 00:00:00', '2026-01-01 00:00:00', '2026-01-01 00:00:00', '2026-01-01 00:00:00', '2026-01-01 00:00:00', '2026-01-01 00:00:00', '2026-01-01 00:00:00'," +
                    " 1, 2, 3, 4, 5, 6, '1111100', '1111100', '0000000', '0000000', '0000000', '0000000');");
                h.Get<TextBox>("textBox143").Text = "7";
                h.Click("button56_Click_1");
                terminal.WaitFor("cmd=26");
                Assert.Equal("7 No'lu KARTGRUBU  yüklendi ...", h.Get<ToolStripStatusLabel>("toolStripStatusLabel1").Text);

                // Once the database file is gone, the click only shows the message. The status
                // stays empty and no second frame reaches the terminal.
                System.IO.File.Delete(Harness.Dir + "test.sdf");
                h.Get<ToolStripStatusLabel>("toolStripStatusLabel1").Text = "";
                h.Click("button56_Click_1");
                Assert.Equal("DATABASE DOSYANIZ BULUNAMADI.  Pth.ini'yi kontrol ediniz... ", h.Messages[0]);
                Assert.Equal("", h.Get<ToolStripStatusLabel>("toolStripStatusLabel1").Text);
                Assert.Single(terminal.Frames);
            }
        }

        [Fact]
        public void TheGroupCommandOfButton51ReachesEveryTerminal()
        {
            using (TerminalStandIn terminal = new TerminalStandIn(Port, 1))
            using (Harness h = Start())
            {
                // No kart_grup row for group 7 exists in this test, yet a cmd=26 frame is still
                // sent.
                h.Get<TextBox>("textBox143").Text = "7";
                h.Click("button51_Click");
                terminal.WaitFor("cmd=26");
                Assert.Equal("7 No'lu KARTGRUBU  yüklendi ...", h.Get<ToolStripStatusLabel>("toolStripStatusLabel1").Text);
            }
        }

        [Fact]
        public void TheReaderDirectoryIsUploadedInNineFrames()
        {
            using (TerminalStandIn terminal = new TerminalStandIn(Port, 1))
            using (Harness h = Start())
            {
                Harness.Sql("INSERT INTO terminal_grup VALUES (3, 'GİRİŞLER', 20, 'GIRIS');" +
                    "INSERT INTO reader VALUES (1, 1, 3, 1, 1);");
                h.Click("button12_Click");
                // The status is polled because the upload finishes after the click returns.
                Harness.WaitUntil(() => h.Get<ToolStripStatusLabel>("toolStripStatusLabel1").Text == "Okuyucu DİZİNİ   yüklendi ...");
                Assert.Equal(9, terminal.Frames.FindAll(f => f.StartsWith("frame cmd=26") && f.EndsWith("-> 1")).Count);
            }
        }

        [Fact]
        public void TheSettingsOfTheTerminalPickedInDataGridView7ReachIt()
        {
            using (TerminalStandIn terminal = new TerminalStandIn(Port, 1))
            using (Harness h = Start())
            {
                DataGridView grid = h.Get<DataGridView>("dataGridView7");
                // The handler acts on the current cell of dataGridView7, so row 0 must be current
                // before the click.
                grid.CurrentCell = grid[0, 0];
                h.Click("dataGridView7_Click");
                ToolStripStatusLabel status = h.Get<ToolStripStatusLabel>("toolStripStatusLabel1");
                h.Get<CheckBox>("checkBox32").Checked = true;
                h.Click("checkBox32_Click");
                Assert.Equal("ŞİFRE SOR/SORMA fonks. değiştirildi ...", status.Text);
                h.Click("checkBox31_Click");
                Assert.Equal("Elektrik kesilince ÇALIŞ/ÇALIŞMA fonks. değiştirildi ...", status.Text);
                h.Click("checkBox23_Click");
                Assert.Equal("AXSESS YAP/YAPMA fonks. değiştirildi ...", status.Text);
                h.Get<TextBox>("textBox91").Text = "9750";
                h.Click("button68_Click");
                Assert.Equal("PORT no 9750 olarak değiştirildi ...", status.Text);
                h.Get<TextBox>("textBox153").Text = "08:00-17:30";
                // Only Enter ('\r') applies the hour range typed into the box.
                h.Call("textBox153_KeyPress", h.Form, new KeyPressEventArgs('\r'));
                Assert.Equal("Terminal saat aralığı değiştirildi ...", status.Text);
                terminal.WaitFor("cmd=17");
                // Each setting maps to one command, in click order: checkBox32 to cmd=3,
                // checkBox31 to cmd=19, checkBox23 to cmd=42, the port to cmd=4 and the hours to
                // cmd=17.
                Assert.Equal(new[] { "cmd=3", "cmd=19", "cmd=42", "cmd=4", "cmd=17" }, terminal.Frames.ConvertAll(f => f.Split(' ')[1]).ToArray());
            }
        }
    
        [Fact]
        public void APortOutsideTheRangeAndAnHourPast23AreRefused()
        {
            using (TerminalStandIn terminal = new TerminalStandIn(Port, 1))
            using (Harness h = Start())
            {
                DataGridView grid = h.Get<DataGridView>("dataGridView7");
                grid.CurrentCell = grid[0, 0];
                h.Click("dataGridView7_Click");
                // 9758 is one above the limit, 40000 is far above it and "97a0" is not a number.
                // All three get the same range message.
                foreach (string port in new[] { "9758", "40000", "97a0" })
                {
                    h.Get<TextBox>("textBox91").Text = port;
                    h.Click("button68_Click");
                }
                string range = "PORT no  9747 DEN KÜÇÜK 9757 DEN BÜYÜK olamaz . ";
                Assert.Equal(new[] { range, range, range }, h.Messages);
                foreach (string box in new[] { "textBox153", "textBox154", "textBox155", "textBox156" })
                {
                    // A minute part is required: "08:00-17" is refused by each of the four boxes,
                    // and hour 24 is refused as well.
                    h.Get<TextBox>(box).Text = "08:00-17";
                    h.Call(box + "_KeyPress", h.Form, new KeyPressEventArgs('\r'));
                    Assert.Equal("Hatalı saat formatı ...", h.Get<ToolStripStatusLabel>("toolStripStatusLabel1").Text);
                    h.Get<ToolStripStatusLabel>("toolStripStatusLabel1").Text = "";
                }
                h.Get<TextBox>("textBox157").Text = "24:00-17:30";
                h.Call("textBox157_KeyPress", h.Form, new KeyPressEventArgs('\r'));
                Assert.Equal("Hatalı saat formatı ...", h.Get<ToolStripStatusLabel>("toolStripStatusLabel1").Text);
                // A refused value never reaches the terminal.
                Assert.Empty(terminal.Frames);
            }
        }

        [Fact]
        public void MonitoringShowsReadingsAndAtTheRoundsEndKeepsThemWithTheirHolderTerminalAndPhoto()
        {
            using (TerminalStandIn terminal = new TerminalStandIn(Port, 1))
            using (TerminalStandIn exit = new TerminalStandIn(Port + 1, 2))
            using (Harness h = Start())
            {
                Harness.Sql("INSERT INTO ipler VALUES (2, '127.0.0.1', 'KAPI 2', 'ÇIKIŞ', " + (Port + 1) + ");" +
                    "INSERT INTO kartlar (kartno, ad, soyad, sicil, bolum, kapasite_kont, kart_grup, saat_ucret) VALUES (1234, 'ALİ', 'VELİ', 'S1', 'ÜRETİM', 0, 5, 40), (2147483648, 'CAN', 'ER', 'S2', 'İDARE', 0, 5, 60);");
                h.Call("ip_oku");
                // A row typed into the IP grid of page 3 does not change the round.
                h.Get<DataGridView>("dataGridView1").Rows.Add("127.0.0.9", "9750");
                // The photo is looked up by card number. Its width of 3 is asserted once the
                // reading has been shown.
                new System.Drawing.Bitmap(3, 5).Save(Harness.Dir + "2147483648.jpg", System.Drawing.Imaging.ImageFormat.Jpeg);
                h.Get<DataGridView>("dataGridView13")[0, 0].Value = true;
                h.Get<DataGridView>("dataGridView13")[0, 1].Value = true;
                h.Get<TextBox>("textBox85").Text = "foto";
                h.Get<TextBox>("textBox86").Text = "veri";
                // A fed line is a card number followed by a reader. The first line shows in
                // listBox1 as card 0000001234 padded to ten digits, reader 02 and terminal 01. It
                // is stored as term_id 1 and reader_id 2.
                terminal.Feed("1234 2");
                // 2147483648 is one past int.MaxValue.
                exit.Feed("2147483648 1");
                h.Click("button11_Click");
                Harness.WaitUntil(() => h.Items("listBox1").Count == 2);
                Assert.EndsWith("  0000001234  02  01", h.Items("listBox1")[0]);
                Harness.WaitUntil(() => h.Get<TextBox>("textBox12").Text != "");
                h.Get<System.Windows.Forms.Timer>("timer11").Enabled = false;
                // The name and the door are padded to 16 characters: "CAN ER" plus 10 spaces.
                Assert.Equal("CAN ER          2147483648", h.Get<TextBox>("textBox12").Text);
                Assert.StartsWith("KAPI 2          " + DateTime.Now.ToString("dd.MM.yyyy"), h.Get<TextBox>("textBox13").Text);
                Assert.Equal(3, h.Get<PictureBox>("pictureBox5").Image.Width);
                Assert.Equal(2, h.Items("listBox1").Count);
                // Each stored reading carries the holder's sicil, bolum, saat_ucret and kart_grup,
                // along with the reader_tanim of its terminal's ipler row.
                Assert.Equal("1234|S1|ÜRETİM|40.0|GİRİŞ|5|1|2\n2147483648|S2|İDARE|60.0|ÇIKIŞ|5|2|1",
                    Harness.Sql("SELECT kartno, sicil, bolum, saat_ucret, reader_tanim, kart_grup, term_id, reader_id FROM kart_hareket ORDER BY term_id;"));
                Assert.False(System.IO.File.Exists(Harness.Dir + "gecici.txt"));
                h.Get<DateTimePicker>("dateTimePicker6").Value = DateTime.Today;
                h.Get<DateTimePicker>("dateTimePicker7").Value = DateTime.Today.AddDays(1);
                h.Get<TextBox>("textBox16").Text = "00:00";
                h.Get<TextBox>("textBox17").Text = "23:59";
                h.Click("saatAralığıHareketleriToolStripMenuItem_Click");
                Assert.Equal(2, h.Items("listBox6").Count);
                System.IO.File.Delete(Harness.Dir + "2147483648.jpg");
            }
        }

        [Fact]
        public void AnUnfinishedSaveRefusesMonitoring()
        {
            using (Harness h = Start())
            {
                // An existing gecici.txt marks an unfinished save. Monitoring refuses to start,
                // and timer12 stays off.
                System.IO.File.WriteAllText(Harness.Dir + "gecici.txt", "");
                h.Click("button11_Click");
                Harness.WaitUntil(() => h.Get<ToolStripStatusLabel>("toolStripStatusLabel1").Text == "Son bilgi kaydetme işlemi yarım kalmış (gecici.txt) ...");
                h.Get<System.Windows.Forms.Timer>("timer11").Enabled = false;
                System.IO.File.Delete(Harness.Dir + "gecici.txt");
                Assert.False(h.Get<System.Windows.Forms.Timer>("timer12").Enabled);
            }
        }

        [Fact]
        public void AnUnreachableTerminalGivesTheConnectionMessageAndTheFormGoesOn()
        {
            using (Harness h = Start())
            {
                Card(h, "77");
                h.Click("button1_Click");
                // No terminal listens on Port here, so every send fails. The form still answers
                // each later action with a message instead of stopping.
                Assert.Contains("TERMİNAL IP 127.0.0.1 bağlantı kurulamıyor...", h.Items("listBox5"));
                DataGridView grid = h.Get<DataGridView>("dataGridView7");
                grid.CurrentCell = grid[0, 0];
                h.Click("dataGridView7_Click");
                Assert.StartsWith("TERMİNAL IP 127.0.0.1 mesaj gönderilemiyor.", h.Messages[0]);
                h.Click("checkBox23_Click");
                Assert.Equal("İşlem tamamlanamadı tekrar deneyiniz ...", h.Get<ToolStripStatusLabel>("toolStripStatusLabel1").Text);
            }
        }
    }
}
