using System;
using System.Windows.Forms;
using Xunit;

namespace EVVOLIN.Tests
{
    public class ReportTests
    {
        // Three cards, each in at 08:00 on terminal 1 and out on terminal 2 on 2 March 2026; card
        // 103 also on terminal 3. Names and sicil are chosen so that each order gives another
        // sequence: KARTNO 101 102 103, AD 102 103 101, SOYAD 103 101 102, PLAKA 103 102 101.
        private static Harness Open()
        {
            Harness h = new Harness();
            Harness.Sql("INSERT INTO ipler VALUES (1, '127.0.0.1', 'GİRİŞ KAPISI', '', 9750), (2, '127.0.0.2', 'ÇIKIŞ KAPISI', '', 9750), (3, '127.0.0.3', 'DEPO', '', 9750);" +
                "INSERT INTO reader VALUES (1, 1, 0, 1, 1), (2, 1, 0, 1, 2), (3, 1, 0, 2, 1), (3, 2, 0, 2, 2);" +
                "INSERT INTO bilgi VALUES ('FİRMA', 480, 0, 1.5);" +
                "INSERT INTO kart_hareket VALUES " +
                "(101, 'Zeki', 'Bal', '2026-03-02 08:00:00', 'S3', 'ÜRETİM', 60, 'GİRİŞ', 12, 1, 1)," +
                "(101, 'Zeki', 'Bal', '2026-03-02 17:30:00', 'S3', 'ÜRETİM', 60, 'ÇIKIŞ', 12, 2, 1)," +
                "(102, 'Ali', 'Cem', '2026-03-02 08:00:00', 'S2', 'ÜRETİM', 40, 'GİRİŞ', 12, 1, 1)," +
                "(102, 'Ali', 'Cem', '2026-03-02 16:00:00', 'S2', 'ÜRETİM', 40, 'ÇIKIŞ', 12, 2, 1)," +
                "(103, 'Can', 'Ak', '2026-03-02 09:00:00', 'S1', 'İDARE', 50, 'GİRİŞ', 13, 3, 1)," +
                "(103, 'Can', 'Ak', '2026-03-02 19:00:00', 'S1', 'İDARE', 50, 'ÇIKIŞ', 13, 3, 2);");
            h.Get<TextBox>("textBox152").Text = "5";
            h.Get<DateTimePicker>("dateTimePicker6").Value = new DateTime(2026, 3, 1);
            h.Get<DateTimePicker>("dateTimePicker7").Value = new DateTime(2026, 3, 3);
            return h;
        }

        private const string Hint = "Terminal ID , Kartlar ve Tarih aralığını kontrol ediniz...";

        [Fact]
        public void TheControlReportPairsEachEntryWithTheNextExit()
        {
            using (Harness h = Open())
            {
                h.Click("button4_Click_1");
                Assert.Equal(" KONTROL RAPORU(01/03/2026 - 03/03/2026)", h.Get<Label>("label133").Text);
                Assert.Equal(new[] {
                    "Can Ak               00103     S1         02.03.2026 09:00 02.03.2026 19:00 10:00:00",
                    "Ali Cem              00102     S2         02.03.2026 08:00 02.03.2026 16:00 08:00:00",
                    "Zeki Bal             00101     S3         02.03.2026 08:00 02.03.2026 17:30 09:30:00" }, h.Items("listBox6"));

                // Two cards with no sicil, their readings interleaved, one stay over a day long.
                Harness.Sql("INSERT INTO kart_hareket VALUES " +
                    "(104, 'Ece', 'Su', '2026-03-02 08:00:00', '', 'ÜRETİM', 60, 'GİRİŞ', 12, 1, 1)," +
                    "(105, 'Efe', 'Su', '2026-03-02 09:00:00', '', 'ÜRETİM', 60, 'GİRİŞ', 12, 1, 1)," +
                    "(105, 'Efe', 'Su', '2026-03-02 18:00:00', '', 'ÜRETİM', 60, 'ÇIKIŞ', 12, 2, 1)," +
                    "(104, 'Ece', 'Su', '2026-03-03 10:00:00', '', 'ÜRETİM', 60, 'ÇIKIŞ', 12, 2, 1);");
                h.Get<DateTimePicker>("dateTimePicker7").Value = new DateTime(2026, 3, 4);
                h.Get<ComboBox>("comboBox1").Text = "PLAKA";
                h.Click("button4_Click_1");
                Assert.Equal(new[] {
                    "Ece Su               00104                02.03.2026 08:00 03.03.2026 10:00 26:00:00",
                    "Efe Su               00105                02.03.2026 09:00 02.03.2026 18:00 09:00:00" }, h.Items("listBox6").GetRange(0, 2));
            }
        }

        [Fact]
        public void TheDailyReportGivesEachCardItsFirstEntryLastExitAndStay()
        {
            using (Harness h = Open())
            {
                Harness.Sql("INSERT INTO kart_hareket VALUES (101, 'Zeki', 'Bal', '2026-03-02 12:00:00', 'S3', 'ÜRETİM', 60, 'ÇIKIŞ', 12, 2, 1);");
                h.Click("button5_Click");
                Assert.Equal(new[] {
                    "Zeki Bal             00101      ÜRETİM                02.03.2026 08:00   17:30  09:30:00",
                    "Ali Cem              00102      ÜRETİM                02.03.2026 08:00   16:00  08:00:00",
                    "Can Ak               00103      İDARE                 02.03.2026 09:00   19:00  10:00:00" }, h.Items("listBox6"));

                // A card with only an exit, and a day with only an entry, show no times of another.
                Harness.Sql("INSERT INTO kart_hareket VALUES (101, 'Zeki', 'Bal', '2026-03-03 08:00:00', 'S3', 'ÜRETİM', 60, 'GİRİŞ', 12, 1, 1)," +
                    "(104, 'Ece', 'Su', '2026-03-02 12:00:00', 'S4', 'ÜRETİM', 60, 'ÇIKIŞ', 12, 2, 1);");
                h.Get<DateTimePicker>("dateTimePicker7").Value = new DateTime(2026, 3, 4);
                h.Click("button5_Click");
                Assert.Equal(new[] {
                    "Zeki Bal             00101      ÜRETİM                03.03.2026 08:00   00:00  00:00:00",
                    "Ece Su               00104      ÜRETİM                " + DateTime.Today.ToString("dd.MM.yyyy") + " 00:00   00:00  00:00:00" },
                    new[] { h.Items("listBox6")[1], h.Items("listBox6")[4] });
            }
        }

        [Fact]
        public void TheOvertimeReportPaysTheMinutesOverTheFreeOnesAtTheRate()
        {
            using (Harness h = Open())
            {
                h.Click("button6_Click");
                Assert.Equal(new[] {
                    "Can Ak               00103          10:00       120         150",
                    "Zeki Bal             00101          09:30        90         135",
                    "                     ",
                    new string('=', 120),
                    "        TOPLAM ...........      19:30       210         285" }, h.Items("listBox6"));

                // Worked hours of a day and more are written in hours.
                Harness.Sql("INSERT INTO kart_hareket VALUES (103, 'Can', 'Ak', '2026-03-01 05:00:00', 'S1', 'İDARE', 50, 'GİRİŞ', 13, 3, 1)," +
                    "(103, 'Can', 'Ak', '2026-03-01 21:00:00', 'S1', 'İDARE', 50, 'ÇIKIŞ', 13, 3, 2);");
                h.Click("button6_Click");
                Assert.Equal("Can Ak               00103          26:00       600         750", h.Items("listBox6")[0]);
                Assert.Equal("        TOPLAM ...........      35:30       690         885", h.Items("listBox6")[4]);
            }
        }

        [Fact]
        public void TheHourRangeReportKeepsTheMovementsBetweenTheTwoTimes()
        {
            using (Harness h = Open())
            {
                h.Get<TextBox>("textBox16").Text = "08:30";
                h.Get<TextBox>("textBox17").Text = "18:00";
                h.Click("saatAralığıHareketleriToolStripMenuItem_Click");
                Assert.Equal(new[] {
                    "02.03.2026 09:00:00  Can Ak                103        S1             DEPO           ",
                    "02.03.2026 16:00:00  Ali Cem               102        S2             ÇIKIŞ KAPISI   ",
                    "02.03.2026 17:30:00  Zeki Bal              101        S3             ÇIKIŞ KAPISI   " }, h.Items("listBox6"));
            }
        }

        private static string Cards(Harness h)
        {
            return string.Join(" ", h.Items("listBox6").ConvertAll(line => line.Substring(21, 5)));
        }

        [Fact]
        public void TerminalCardGroupAndDepartmentFiltersNarrowTheReportAndDoorsAndDepartmentsTakeOneTick()
        {
            using (Harness h = Open())
            {
                string[] grids = { "dataGridView9", "dataGridView10", "dataGridView11", "dataGridView12" };
                object[] values = { "3", "102", "13", "ÜRETİM" };
                string[] expected = { "00103", "00102", "00103", "00102 00101" };
                for (int i = 0; i < grids.Length; i++)
                {
                    DataGridView filter = h.Get<DataGridView>(grids[i]);
                    filter.Rows.Add(true, values[i]);
                    h.Click("button4_Click_1");
                    Assert.Equal(expected[i], Cards(h));
                    filter.Rows.Clear();
                }

                foreach (string grid in new[] { "dataGridView8", "dataGridView12" })
                {
                    DataGridView single = h.Get<DataGridView>(grid);
                    single.Rows.Add(true, "1");
                    single.Rows.Add(false, "2");
                    single.CurrentCell = single[0, 1];
                    Assert.False(Convert.ToBoolean(single[0, 0].Value));
                }
            }
        }

        [Fact]
        public void TheOrderBoxSortsTheControlAndDailyReports()
        {
            using (Harness h = Open())
            {
                string[] orders = { "KARTNO", "AD", "SOYAD", "PLAKA" };
                string[] expected = { "00101 00102 00103", "00102 00103 00101", "00103 00101 00102", "00103 00102 00101" };
                for (int i = 0; i < orders.Length; i++)
                {
                    h.Get<ComboBox>("comboBox1").Text = orders[i];
                    h.Click("button4_Click_1");
                    Assert.Equal(expected[i], Cards(h));
                    h.Click("button5_Click");
                    Assert.Equal(expected[i], Cards(h));
                }
            }
        }

        [Fact]
        public void EachReportShowsTheHintWhenNothingMatches()
        {
            using (Harness h = Open())
            {
                h.Get<DateTimePicker>("dateTimePicker6").Value = new DateTime(2026, 4, 1);
                h.Get<DateTimePicker>("dateTimePicker7").Value = new DateTime(2026, 4, 2);
                h.Get<TextBox>("textBox16").Text = "00:00";
                h.Get<TextBox>("textBox17").Text = "23:59";
                foreach (string start in new[] { "button4_Click_1", "button5_Click", "button6_Click", "saatAralığıHareketleriToolStripMenuItem_Click" })
                {
                    h.Click(start);
                    Assert.Equal(new[] { "", Hint }, h.Items("listBox6"));
                }
            }
        }

        [Fact]
        public void TheExcelExportSetsTheReportsColumnsAsCells()
        {
            using (Harness h = Open())
            {
                h.Get<ComboBox>("comboBox1").Text = "KARTNO";
                h.Click("button5_Click");
                System.IO.StringWriter cells = new System.IO.StringWriter();
                System.IO.TextWriter console = Console.Out;
                Console.SetOut(cells);
                try
                {
                    h.Click("excelToolStripMenuItem_Click");
                }
                finally
                {
                    Console.SetOut(console);
                }
                string[] lines = cells.ToString().TrimEnd('\n').Split('\n');
                Assert.Equal(24, lines.Length);
                Assert.Equal("R1C4: GİRİŞ          ", lines[3]);
                Assert.Equal(new[] { "R2C1: Zeki Bal            ", "R2C2: 00101     ", "R2C3: ÜRETİM              ", "R2C4: 02.03.2026 08:00", "R2C5:  17:30", "R2C6: 09:30:00" },
                    new ArraySegment<string>(lines, 6, 6));

                // The hint line is too short for the columns: the error is shown and the culture put back.
                h.Get<DateTimePicker>("dateTimePicker6").Value = new DateTime(2026, 4, 1);
                h.Click("button5_Click");
                h.Click("excelToolStripMenuItem_Click");
                Assert.Single(h.Messages);
                Assert.Equal("tr-TR", System.Threading.Thread.CurrentThread.CurrentCulture.Name);
            }
        }
    }
}
