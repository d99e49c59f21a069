namespace EVVOLIN {
    public partial class Form1 : System.Windows.Forms.Form {
        /// <summary>
        /// dataGridView9 has no column rule; the null guard still keeps CurrentRow from being read
        /// on an empty grid.
        /// </summary>
        private void dataGridView9_CurrentCellChanged(object sender, System.EventArgs e) {
            if (dataGridView9.CurrentCell == null) {
                return;
            }

            int row = dataGridView9.CurrentRow.Index;
            int column = dataGridView9.CurrentCell.ColumnIndex;
        }

        private void dataGridView8_CurrentCellChanged(object sender, System.EventArgs e) {
            if (dataGridView8.CurrentCell == null) {
                return;
            }

            int row = dataGridView8.CurrentRow.Index;
            int column = dataGridView8.CurrentCell.ColumnIndex;
            // Moving into column 0 zeroes column 0 on every other row, and on this row too if its
            // column 1 is empty. At most one row keeps a mark, and only one whose column 1 has a
            // value.
            if (column == 0) {
                for (int index = 0; index < dataGridView8.RowCount; ++index) {
                    if (index != row || dataGridView8[1, index].Value == null) {
                        dataGridView8[0, index].Value = 0;
                    }
                }
            }
        }

        private void dataGridView12_CurrentCellChanged(object sender, System.EventArgs e) {
            if (dataGridView12.CurrentCell == null) {
                return;
            }

            int row = dataGridView12.CurrentRow.Index;
            int column = dataGridView12.CurrentCell.ColumnIndex;
            // Same single-mark rule as dataGridView8.
            if (column == 0) {
                for (int index = 0; index < dataGridView12.RowCount; ++index) {
                    if (index != row || dataGridView12[1, index].Value == null) {
                        dataGridView12[0, index].Value = 0;
                    }
                }
            }
        }

        private void button4_Click_1(object sender, System.EventArgs e) {
            listBox6.Items.Clear();
            System.DateTime startDate = dateTimePicker6.Value;
            System.DateTime endDate = dateTimePicker7.Value;
            // Year.ToString("00") still prints all four digits, so 1 March 2024 shows as
            // "01/03/2024".
            label133.Text = " KONTROL RAPORU(" + startDate.Day.ToString("00") + "/" + startDate.Month.ToString("00") + "/" + startDate.Year.ToString("00") + " - " + endDate.Day.ToString("00") + "/" + endDate.Month.ToString("00") + "/" + endDate.Year.ToString("00") + ")";
            label8.Text = "     AD-SOYAD                            KART   BÖLÜM                                      TARİH              GİRİS       ÇIKIŞ         SÜRE       ";
            kontrol_oku();
        }
    }
}
