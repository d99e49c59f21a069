using System;
using System.Windows.Forms;
using Xunit;

namespace EVVOLIN.Tests
{
    public class TerminalTests
    {
        private const int Port = 9751;

        /// <summary>
        /// A form logged in as admin, with terminal 1 of ipler and terminal table at the stand-in,
        /// and card group 5 (08:00-17:00, 3 credits, anti-passback) picked in listBox9.
        /// </summary>
        private static Harness Start()
        {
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
                h.Get<CheckBox>("checkBox27").Checked = true;
                h.Get<DateTimePicker>("dateTimePicker4").Value = new DateTime(2026, 1, 2);
                h.Get<DateTimePicker>("dateTimePicker5").Value = new DateTime(2027, 3, 4);
                h.Click("button1_Click");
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
                terminal.WaitFor("card=77 name=\"\"");
                Assert.Contains("removed cards=0", terminal.Frames[1]);
                Assert.Contains("127.0.0.1 TERMİNALİNDEN 77 SİLİNDİ ...", h.Items("listBox5"));
            }
        }

        [Fact]
        public void ReadingACardAndChangingItsAntiPassbackReachTheTerminal()
        {
            using (TerminalStandIn terminal = new TerminalStandIn(Port, 1))
            using (Harness h = Start())
            {
                Card(h, "77");
                h.Click("button3_Click");
                terminal.WaitFor("cmd=25 card=77");
                Assert.Equal("77 No'lu KART  yüklendi ...", h.Get<ToolStripStatusLabel>("toolStripStatusLabel1").Text);
                h.Click("button8_Click");
                terminal.WaitFor("cmd=14 card=77");
                Assert.Equal("77 No'lu KART'ın AntiPass durumu değiştirildi ...", h.Get<ToolStripStatusLabel>("toolStripStatusLabel1").Text);
            }
        }
    }
}
