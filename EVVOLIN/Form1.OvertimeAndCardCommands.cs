using System.Windows.Forms;
namespace EVVOLIN
{
	public partial class Form1 : Form
	{
		private void asim_hesap_oku()
		{
			using (global::System.Data.SqlServerCe.SqlCeConnection connection = new global::System.Data.SqlServerCe.SqlCeConnection(this.conString))
			{
				connection.Open();
				global::System.DateTime startDate = this.dateTimePicker6.Value;
				global::System.DateTime endDate = this.dateTimePicker7.Value;
				int pairCount = 0;
				int totalPairCount = 0;
				double pairValue = 0.0;
				double pairValueSum = 0.0;
				string numberFormat = "00000";
				global::System.TimeSpan span;
				global::System.DateTime dayTime;
				global::System.TimeSpan interval;
				global::System.TimeSpan dayWorked;
				global::System.TimeSpan personOvertime;
				global::System.TimeSpan totalOvertime;
				global::System.DateTime entryTime = global::System.Convert.ToDateTime("00:00", this.enGB);
				pairCount = 0;
				pairValue = 0.0;
				dayTime = global::System.Convert.ToDateTime("00:00", this.enGB);
				global::System.DateTime exitTime;
				int direction = 1;
				global::System.DateTime currentDay = global::System.Convert.ToDateTime("00:00", this.enGB);
				string personName = "";
				double hourlyWage = 0.0;
				double freeMinutes = 0.0;
				double rateFactor = 0.0;
				double overtimeMinutes = 0.0;
				double overtimePay = 0.0;
				double personOvertimeMinutes = 0.0;
				double personOvertimePay = 0.0;
				double totalOvertimeMinutes = 0.0;
				double totalOvertimePay = 0.0;
				// textBox152 gives how many digits card numbers are padded to, from 1 to 13. Any
				// other text keeps five; with "5", card 42 prints as 00042.
				switch (this.textBox152.Text)
				{
				case "1":
					numberFormat = "0";
					break;
				case "2":
					numberFormat = "00";
					break;
				case "3":
					numberFormat = "000";
					break;
				case "4":
					numberFormat = "0000";
					break;
				case "5":
					numberFormat = "00000";
					break;
				case "6":
					numberFormat = "000000";
					break;
				case "7":
					numberFormat = "0000000";
					break;
				case "8":
					numberFormat = "00000000";
					break;
				case "9":
					numberFormat = "000000000";
					break;
				case "10":
					numberFormat = "0000000000";
					break;
				case "11":
					numberFormat = "00000000000";
					break;
				case "12":
					numberFormat = "000000000000";
					break;
				case "13":
					numberFormat = "0000000000000";
					break;
				}
				pairCount = 0;
				pairValue = 0.0;
				long cardNo = 0L;
				long previousCardNo = 0L;
				long cardGroup = 0L;
				long selectedCardNo = 0L;
				string department = "";
				int terminalId = 0;
				int door = 0;
				int entryId = 0;
				int entryReader = 0;
				int exitId = 0;
				int exitReader = 0;
				int started = 0;
				int i = 0;
				// In each filter grid the last checked row with a value wins. If none is checked
				// the value stays 0 or empty, which the query treats as no filter.
				for (; i < this.dataGridView9.RowCount; i++)
				{
					if (global::System.Convert.ToBoolean(this.dataGridView9[0, i].Value) && this.dataGridView9[1, i].Value != null)
					{
						terminalId = global::System.Convert.ToInt16(this.dataGridView9[1, i].Value);
					}
				}
				i = 0;
				for (; i < this.dataGridView10.RowCount; i++)
				{
					if (global::System.Convert.ToBoolean(this.dataGridView10[0, i].Value) && this.dataGridView10[1, i].Value != null)
					{
						selectedCardNo = global::System.Convert.ToInt64(this.dataGridView10[1, i].Value);
					}
				}
				i = 0;
				for (; i < this.dataGridView11.RowCount; i++)
				{
					if (global::System.Convert.ToBoolean(this.dataGridView11[0, i].Value) && this.dataGridView11[1, i].Value != null)
					{
						cardGroup = global::System.Convert.ToInt64(this.dataGridView11[1, i].Value);
					}
				}
				i = 0;
				for (; i < this.dataGridView12.RowCount; i++)
				{
					if (global::System.Convert.ToBoolean(this.dataGridView12[0, i].Value) && this.dataGridView12[1, i].Value != null)
					{
						department = global::System.Convert.ToString(this.dataGridView12[1, i].Value);
					}
				}
				i = 0;
				for (; i < this.dataGridView8.RowCount; i++)
				{
					if (global::System.Convert.ToBoolean(this.dataGridView8[0, i].Value) && this.dataGridView8[1, i].Value != null)
					{
						door = global::System.Convert.ToInt16(this.dataGridView8[1, i].Value);
						global::System.Data.SqlServerCe.SqlCeCommand doorCommand = new global::System.Data.SqlServerCe.SqlCeCommand("SELECT giris_id,giris_rd,cikis_id,cikis_rd FROM kapi where kapi = @kapi  ", connection);
						try
						{
							doorCommand.Parameters.AddWithValue("@kapi", door);
							using (global::System.Data.SqlServerCe.SqlCeDataReader doorReader = doorCommand.ExecuteReader())
							while (doorReader.Read())
							{
								entryId = global::System.Convert.ToInt16(doorReader[0].ToString());
								entryReader = global::System.Convert.ToInt16(doorReader[1].ToString());
								exitId = global::System.Convert.ToInt16(doorReader[2].ToString());
								exitReader = global::System.Convert.ToInt16(doorReader[3].ToString());
							}
						}
						finally
						{
							if (doorCommand != null)
							{
								doorCommand.Dispose();
							}
						}
					}
				}
				global::System.Data.SqlServerCe.SqlCeCommand infoCommand = new global::System.Data.SqlServerCe.SqlCeCommand("SELECT sirket,sure,sayi,katsayi FROM bilgi", connection);
				try
				{
					// When bilgi has several rows, the last row's sure and katsayi are used. With
					// no rows both stay 0, so every worked minute counts as overtime and every pay
					// is 0.
					using (global::System.Data.SqlServerCe.SqlCeDataReader infoReader = infoCommand.ExecuteReader())
					while (infoReader.Read())
					{
						try
						{
							freeMinutes = global::System.Convert.ToInt32(infoReader[1]);
							global::System.Convert.ToInt32(infoReader[2]);
							rateFactor = global::System.Convert.ToDouble(infoReader[3]);
						}
						catch (global::System.Data.SqlServerCe.SqlCeException)
						{
						}
					}
				}
				finally
				{
					if (infoCommand != null)
					{
						infoCommand.Dispose();
					}
				}
				pairCount = 0;
				pairValue = 0.0;
				dayTime = global::System.Convert.ToDateTime("00:00", this.enGB);
				direction = 1;
				dayWorked = global::System.Convert.ToDateTime("00:00", this.enGB) - global::System.Convert.ToDateTime("00:00", this.enGB);
				totalOvertime = global::System.Convert.ToDateTime("00:00", this.enGB) - global::System.Convert.ToDateTime("00:00", this.enGB);
				personOvertime = global::System.Convert.ToDateTime("00:00", this.enGB) - global::System.Convert.ToDateTime("00:00", this.enGB);
				// Rows are ordered by name, card number and time. The per-card and per-day
				// grouping below depends on this order.
				global::System.Data.SqlServerCe.SqlCeCommand movementCommand = new global::System.Data.SqlServerCe.SqlCeCommand("SELECT kartno,ad,soyad,tarih,sicil,bolum,saat_ucret,r.kapi_no,r.gir_cik FROM kart_hareket ,reader r where kartno > 0 and (@kartno=0 or kartno=@kartno) and tarih >= @tarih1 and tarih <= @tarih2 and(@kart_grup=0 or kart_grup=@kart_grup) and (@k_bolum='' or bolum=@k_bolum)  and kart_grup>0 and  (r_termid=term_id and r_id=reader_id)  and r.gir_cik in (1,2) order by ad,soyad,kartno,tarih", connection);
				try
				{
					movementCommand.Parameters.AddWithValue("@kartno", selectedCardNo);
					movementCommand.Parameters.AddWithValue("@tarih1", startDate);
					movementCommand.Parameters.AddWithValue("@tarih2", endDate);
					movementCommand.Parameters.AddWithValue("@k_id", terminalId);
					movementCommand.Parameters.AddWithValue("@k_bolum", department);
					movementCommand.Parameters.AddWithValue("@kart_grup", cardGroup);
					movementCommand.Parameters.AddWithValue("@k_kapi", door);
					movementCommand.Parameters.AddWithValue("@k_girisid", entryId);
					movementCommand.Parameters.AddWithValue("@k_girisrd", entryReader);
					movementCommand.Parameters.AddWithValue("@k_cikisid", exitId);
					movementCommand.Parameters.AddWithValue("@k_cikisrd", exitReader);
					using (global::System.Data.SqlServerCe.SqlCeDataReader movementReader = movementCommand.ExecuteReader())
					while (movementReader.Read())
					{
						cardNo = global::System.Convert.ToInt64(movementReader[0].ToString());
						if (started == 0)
						{
							started = 1;
							previousCardNo = cardNo;
							currentDay = global::System.Convert.ToDateTime(movementReader[3]);
						}
						// This flush runs before the current row is paired, so hourlyWage and
						// personName still hold the previous card's values from its last exit.
						// Moving it below the pairing would charge the new card's wage to the old
						// card.
						if (previousCardNo != cardNo)
						{
							span = dayWorked;
							if (span.TotalMinutes > freeMinutes)
							{
								// Overtime is the whole worked minutes beyond the free allowance,
								// with seconds dropped. For 9 h 30 min worked and sure = 480, that
								// is 570 − 480 = 90 minutes. At a wage of 60 and katsayi 1.5, pay
								// is 60 / 60 × 90 × 1.5 = 135.
								overtimeMinutes = (int)span.TotalMinutes - freeMinutes;
								overtimePay = hourlyWage / 60.0 * overtimeMinutes * rateFactor;
								// Convert.ToInt32 rounds to the nearest whole number, and halves
								// go to the even neighbour, so 134.5 becomes 134.
								overtimePay = global::System.Convert.ToInt32(overtimePay);
								personOvertimePay += overtimePay;
								// personOvertime adds the whole worked time of each overtime day,
								// not only the excess, so the hh:mm column and the minutes column
								// measure different things.
								personOvertime += span;
								personOvertimeMinutes += overtimeMinutes;
							}
							if (personOvertimeMinutes > 0.0)
							{
								// The name is padded or cut to 20 characters and the card number
								// to 10 so the columns line up. Hours use (int)TotalHours, so
								// totals over a day show as, say, 27:15 instead of wrapping.
								this.listBox6.Items.Add((personName + "                     ").Substring(0, 20) + " " + (previousCardNo.ToString(numberFormat) + "          ").Substring(0, 10) + "     " + string.Format("{0:00}:{1:00}", (int)personOvertime.TotalHours, personOvertime.Minutes) + "  " + personOvertimeMinutes.ToString().PadLeft(8) + personOvertimePay.ToString().PadLeft(12));
								totalOvertimePay = personOvertimePay + totalOvertimePay;
								totalOvertime = personOvertime + totalOvertime;
								totalOvertimeMinutes = personOvertimeMinutes + totalOvertimeMinutes;
							}
							personOvertimePay = 0.0;
							personOvertime = global::System.Convert.ToDateTime("00:00", this.enGB) - global::System.Convert.ToDateTime("00:00", this.enGB);
							personOvertimeMinutes = 0.0;
							dayTime = global::System.Convert.ToDateTime("00:00", this.enGB);
							direction = 1;
							dayWorked = global::System.Convert.ToDateTime("00:00", this.enGB) - global::System.Convert.ToDateTime("00:00", this.enGB);
							previousCardNo = cardNo;
							// currentDay is set to the new row's date here so the day-change check
							// just below does not fire a second time for the same row.
							currentDay = global::System.Convert.ToDateTime(movementReader[3]);
						}
						// Days are compared by the first ten characters of the current culture's
						// date text, so day splitting depends on that text starting with a
						// ten-character date.
						if (currentDay.ToString().Substring(0, 10) != global::System.Convert.ToDateTime(movementReader[3]).ToString().Substring(0, 10))
						{
							span = dayWorked;
							if (span.TotalMinutes > freeMinutes)
							{
								overtimeMinutes = (int)span.TotalMinutes - freeMinutes;
								overtimePay = hourlyWage / 60.0 * overtimeMinutes * rateFactor;
								overtimePay = global::System.Convert.ToInt32(overtimePay);
								personOvertimePay += overtimePay;
								personOvertime += span;
								personOvertimeMinutes += overtimeMinutes;
							}
							dayTime = global::System.Convert.ToDateTime("00:00", this.enGB);
							dayWorked = global::System.Convert.ToDateTime("00:00", this.enGB) - global::System.Convert.ToDateTime("00:00", this.enGB);
							direction = 1;
							previousCardNo = cardNo;
							currentDay = global::System.Convert.ToDateTime(movementReader[3]);
						}
						// Entry and exit rows are paired by expecting direction 1, then 2. A row
						// whose gir_cik does not match the expected direction is skipped, so of
						// two entries in a row the first entry time is kept, and of two exits in a
						// row only the first exit counts.
						if (direction == global::System.Convert.ToInt32(movementReader[8]))
						{
							if (direction == 1)
							{
								entryTime = global::System.Convert.ToDateTime(movementReader[3]);
								direction = 2;
							}
							else if (direction == 2)
							{
								exitTime = global::System.Convert.ToDateTime(movementReader[3]);
								direction = 1;
								interval = exitTime - entryTime;
								pairCount++;
								personName = movementReader[1] + " " + movementReader[2];
								if (movementReader[6].ToString() == "")
								{
									hourlyWage = 0.0;
								}
								else
								{
									hourlyWage = global::System.Convert.ToDouble(movementReader[6]);
								}
								dayTime += interval;
								dayWorked += interval;
							}
						}
						// pairCount is a running count, so this sum only matters as zero or not
						// zero. It stays zero only when no entry was ever matched with an exit.
						totalPairCount += pairCount;
						pairValueSum += pairValue;
					}
					// The last card's last day has no following row to trigger a flush, so it is
					// closed out here. With no rows dayWorked is zero and nothing is added.
					span = dayWorked;
					if (span.TotalMinutes > freeMinutes)
					{
						overtimeMinutes = (int)span.TotalMinutes - freeMinutes;
						overtimePay = hourlyWage / 60.0 * overtimeMinutes * rateFactor;
						overtimePay = global::System.Convert.ToInt32(overtimePay);
						personOvertimePay += overtimePay;
						personOvertime += span;
						personOvertimeMinutes += overtimeMinutes;
					}
					if (personOvertimeMinutes > 0.0)
					{
						this.listBox6.Items.Add((personName + "                     ").Substring(0, 20) + " " + (previousCardNo.ToString(numberFormat) + "          ").Substring(0, 10) + "     " + string.Format("{0:00}:{1:00}", (int)personOvertime.TotalHours, personOvertime.Minutes) + "  " + personOvertimeMinutes.ToString().PadLeft(8) + personOvertimePay.ToString().PadLeft(12));
						totalOvertimePay = personOvertimePay + totalOvertimePay;
						totalOvertime = personOvertime + totalOvertime;
						totalOvertimeMinutes = personOvertimeMinutes + totalOvertimeMinutes;
					}
					if (totalOvertimeMinutes > 0.0)
					{
						this.listBox6.Items.Add("                     ");
						this.listBox6.Items.Add("========================================================================================================================");
						this.listBox6.Items.Add("        TOPLAM ...........      " + string.Format("{0:00}:{1:00}", (int)totalOvertime.TotalHours, totalOvertime.Minutes) + "  " + totalOvertimeMinutes.ToString().PadLeft(8) + totalOvertimePay.ToString().PadLeft(12));
					}
				}
				finally
				{
					if (movementCommand != null)
					{
						movementCommand.Dispose();
					}
				}
				connection.Close();
				// Zero complete pairs means the filters matched nothing usable, so any output is
				// replaced by a hint to check terminal, cards and date range.
				if (totalPairCount == 0)
				{
					this.listBox6.Items.Clear();
					this.listBox6.Items.Add("");
					this.listBox6.Items.Add("Terminal ID , Kartlar ve Tarih aralığını kontrol ediniz...");
				}
			}
		}

		private void button7_Click(object sender, global::System.EventArgs e)
		{
			using (global::System.Data.SqlServerCe.SqlCeConnection connection = new global::System.Data.SqlServerCe.SqlCeConnection(this.conString))
			{
				connection.Open();
				// Tables are emptied one by one without a transaction. The first failure stops the
				// sequence, and tables already emptied stay empty.
				using (global::System.Data.SqlServerCe.SqlCeCommand deleteMovements = new global::System.Data.SqlServerCe.SqlCeCommand("DELETE from kart_hareket", connection))
				{
					try
					{
						deleteMovements.ExecuteNonQuery();
					}
					catch (global::System.Data.SqlServerCe.SqlCeException ex)
					{
						connection.Close();
						global::System.Windows.Forms.MessageBox.Show("delete kartlar " + ex.NativeError.ToString());
						return;
					}
				}
				using (global::System.Data.SqlServerCe.SqlCeCommand deleteCards = new global::System.Data.SqlServerCe.SqlCeCommand("DELETE from kartlar", connection))
				{
					try
					{
						deleteCards.ExecuteNonQuery();
					}
					catch (global::System.Data.SqlServerCe.SqlCeException ex)
					{
						connection.Close();
						global::System.Windows.Forms.MessageBox.Show("delete kartlar " + ex.NativeError.ToString());
						return;
					}
				}
				using (global::System.Data.SqlServerCe.SqlCeCommand deleteDoors = new global::System.Data.SqlServerCe.SqlCeCommand("DELETE from kapi", connection))
				{
					try
					{
						deleteDoors.ExecuteNonQuery();
					}
					catch (global::System.Data.SqlServerCe.SqlCeException ex)
					{
						connection.Close();
						global::System.Windows.Forms.MessageBox.Show("delete kartlar " + ex.NativeError.ToString());
						return;
					}
				}
				using (global::System.Data.SqlServerCe.SqlCeCommand deleteDepartments = new global::System.Data.SqlServerCe.SqlCeCommand("DELETE from bolum", connection))
				{
					try
					{
						deleteDepartments.ExecuteNonQuery();
					}
					catch (global::System.Data.SqlServerCe.SqlCeException ex)
					{
						connection.Close();
						global::System.Windows.Forms.MessageBox.Show("delete kartlar " + ex.NativeError.ToString());
						return;
					}
				}
				connection.Close();
			}
		}

		private void dataGridView4_MouseDown(object sender, global::System.Windows.Forms.MouseEventArgs e)
		{
			// Row deletion is offered only on right-click while textBox99 holds "admin".
			if (e.Button == global::System.Windows.Forms.MouseButtons.Right && this.textBox99.Text == "admin")
			{
				global::System.Windows.Forms.DialogResult dialogResult = global::System.Windows.Forms.MessageBox.Show("SEÇİLMİŞ SATIR SİLİNECEKTİR", "SATIR SİL", global::System.Windows.Forms.MessageBoxButtons.OKCancel);
				if (dialogResult == global::System.Windows.Forms.DialogResult.OK)
				{
					int currentRow = this.dataGridView4.CurrentRow.Index;
					using (global::System.Data.SqlServerCe.SqlCeConnection connection = new global::System.Data.SqlServerCe.SqlCeConnection(this.conString))
					{
						connection.Open();
						using (global::System.Data.SqlServerCe.SqlCeCommand deleteTerminal = new global::System.Data.SqlServerCe.SqlCeCommand("DELETE from terminal where term_id=@term_id", connection))
						{
							deleteTerminal.Parameters.AddWithValue("@term_id", this.dataGridView4[0, currentRow].Value);
							try
							{
								deleteTerminal.ExecuteNonQuery();
							}
							catch (global::System.Data.SqlServerCe.SqlCeException ex)
							{
								connection.Close();
								global::System.Windows.Forms.MessageBox.Show("delete kullanici " + ex.NativeError.ToString());
								return;
							}
						}
						// The terminal's readers are deleted after the terminal row, and the grid
						// row is removed only when both deletes succeed.
						using (global::System.Data.SqlServerCe.SqlCeCommand deleteReaders = new global::System.Data.SqlServerCe.SqlCeCommand("DELETE from reader where r_termid=@term_id", connection))
						{
							deleteReaders.Parameters.AddWithValue("@term_id", this.dataGridView4[0, currentRow].Value);
							try
							{
								deleteReaders.ExecuteNonQuery();
							}
							catch (global::System.Data.SqlServerCe.SqlCeException ex)
							{
								connection.Close();
								global::System.Windows.Forms.MessageBox.Show("delete kullanici " + ex.NativeError.ToString());
								return;
							}
						}
						connection.Close();
					}
					this.dataGridView4.Rows.RemoveAt(currentRow);
				}
			}
		}

		private void kartoku()
		{
			// Closes the client left in the current slot by an earlier call before nbag is reset.
			if (this.tcpClient[this.nbag] != null)
			{
				this.tcpClient[this.nbag].Close();
			}
			this.nbag = 0;
			bool failed = false;
			// Only the first row of dataGridView7 is contacted, since the loop ends once nbag
			// reaches 1.
			while (this.nbag < 1)
			{
				if (this.tcpClient[this.nbag] != null && this.tcpClient[this.nbag].Connected)
				{
					this.tcpClient[this.nbag].Close();
				}
				this.tcpClient[this.nbag] = new global::System.Net.Sockets.TcpClient();
				this.tps = global::System.Convert.ToString(this.dataGridView7[1, this.nbag].Value);
				this.port = global::System.Convert.ToInt32(this.dataGridView7[2, this.nbag].Value);
				try
				{
					this.tcpClient[this.nbag].Connect(this.tps, this.port);
					this.tcpClient[this.nbag].ReceiveBufferSize = 516;
				}
				catch
				{
					global::System.Windows.Forms.MessageBox.Show(string.Concat(new string[]
					{
						"TERMİNAL IP ",
						this.tps,
						" mesaj gönderilemiyor.  Network bağlantınızı ve diğer kullanıcıların bu IP 'ye bağlı olup olmadıklarını kontrol ediniz. "
					}), "Bağlantı hatası", global::System.Windows.Forms.MessageBoxButtons.OK);
					// A failed connect returns at once, leaving the status label, timer and tpse
					// untouched.
					return;
				}
				this.toolStripProgressBar1.Value = 0;
				long cardNumber = global::System.Convert.ToInt64(this.textBox103.Text);
				// The card number becomes ten hex digits, left-padded with zeros, and is split
				// into five bytes, high first. 1234567 is 12d687, padded to 000012d687, giving 00
				// 00 12 D6 87.
				string hexText = string.Format("{0:x}", cardNumber);
				while (hexText.Length < 10)
				{
					hexText = "0" + hexText;
				}
				byte cardByte1 = global::System.Convert.ToByte(global::System.Convert.ToInt16(hexText.Substring(0, 2), 16));
				byte cardByte2 = global::System.Convert.ToByte(global::System.Convert.ToInt16(hexText.Substring(2, 2), 16));
				byte cardByte3 = global::System.Convert.ToByte(global::System.Convert.ToInt16(hexText.Substring(4, 2), 16));
				byte cardByte4 = global::System.Convert.ToByte(global::System.Convert.ToInt16(hexText.Substring(6, 2), 16));
				byte cardByte5 = global::System.Convert.ToByte(global::System.Convert.ToInt16(hexText.Substring(8, 2), 16));
				this.ethtx9[0] = 25;
				this.ethtx9[1] = cardByte1;
				this.ethtx9[2] = cardByte2;
				this.ethtx9[3] = cardByte3;
				this.ethtx9[4] = cardByte4;
				this.ethtx9[5] = cardByte5;
				this.ethtx9[6] = 0;
				// Byte 7 is the sum of bytes 0–6 modulo 256. For the card above with byte 0 at 25,
				// the sum is 25 + 0 + 0 + 18 + 214 + 135 + 0 = 392, and 392 % 256 = 136.
				this.ethtx9[7] = global::System.Convert.ToByte((this.ethtx9[0] + this.ethtx9[1] + this.ethtx9[2] + this.ethtx9[3] + this.ethtx9[4] + this.ethtx9[5] + this.ethtx9[6]) % 256);
				this.ethtx9[8] = 9;
				this.gonder(1);
				// Any first reply byte other than 49 counts as failure. It leaves the loop with
				// nbag still on the failing slot, so the close below shuts that client.
				if (this.bytes[0] != 49)
				{
					failed = true;
					break;
				}
				this.tcpClient[this.nbag].Close();
				this.nbag++;
			}
			if (!failed)
			{
				this.toolStripStatusLabel1.Text = this.textBox103.Text + " No'lu KART  yüklendi ...";
				this.timer1.Enabled = true;
				this.toolStripStatusLabel1.Visible = true;
				this.tools = 0;
			}
			else
			{
				this.toolStripStatusLabel1.Text = "İşlem tamamlanamadı tekrar deneyiniz ...";
				this.timer1.Enabled = true;
				this.toolStripStatusLabel1.Visible = true;
				this.tools = 0;
			}
			// After success nbag has moved past the last used slot, which may hold no client, so
			// errors from this close are ignored.
			try
			{
				this.tcpClient[this.nbag].Close();
			}
			catch
			{
			}
			this.tpse = "1.1.1.1";
		}

		private void kartsil()
		{
			// Closes the client left in the current slot by an earlier call before nbag is reset.
			if (this.tcpClient[this.nbag] != null)
			{
				this.tcpClient[this.nbag].Close();
			}
			if (this.dataGridView2.Rows.Count < 2)
			{
				this.listBox5.Items.Add("Terminal listesi boş kayıt yapılamadı ...");
			}
			else
			{
				this.nbag = 0;
				// The last row of dataGridView2 is not treated as a terminal, which is why fewer
				// than two rows means the list is empty.
				while (this.nbag < this.dataGridView2.Rows.Count - 1)
				{
					int found = 0;
					// A terminal is contacted only if its IP in column 5 also appears in column 1
					// of dataGridView7. Its port comes from column 14.
					for (int i = 0; i < this.dataGridView7.RowCount; i++)
					{
						if (global::System.Convert.ToString(this.dataGridView2[5, this.nbag].Value) == global::System.Convert.ToString(this.dataGridView7[1, i].Value))
						{
							found = 1;
						}
					}
					if (found == 0)
					{
						this.listBox5.Items.Add("TERMİNAL IP " + global::System.Convert.ToString(this.dataGridView2[5, this.nbag].Value) + " bağlantı kurulamıyor...");
						this.olumsuz();
						this.kartsils = 0;
					}
					else
					{
						if (this.tcpClient[this.nbag] != null)
						{
							try
							{
								this.tcpClient[this.nbag].Close();
							}
							catch
							{
							}
						}
						this.tcpClient[this.nbag] = new global::System.Net.Sockets.TcpClient();
						this.tps = global::System.Convert.ToString(this.dataGridView2[5, this.nbag].Value);
						this.port = global::System.Convert.ToInt32(this.dataGridView2[14, this.nbag].Value);
						bool connected = true;
						try
						{
							this.tcpClient[this.nbag].Connect(this.tps, this.port);
							this.tcpClient[this.nbag].ReceiveBufferSize = 516;
						}
						catch
						{
							this.listBox5.Items.Add("TERMİNAL IP " + this.tps + " bağlantı kurulamıyor...");
							this.olumsuz();
							this.kartsils = 0;
							connected = false;
						}
						if (connected)
						{
							this.toolStripProgressBar1.Value = 0;
							long cardNumber = global::System.Convert.ToInt64(this.textBox103.Text);
							string hexText = string.Format("{0:x}", cardNumber);
							while (hexText.Length < 10)
							{
								hexText = "0" + hexText;
							}
							byte cardByte1 = global::System.Convert.ToByte(global::System.Convert.ToInt16(hexText.Substring(0, 2), 16));
							byte cardByte2 = global::System.Convert.ToByte(global::System.Convert.ToInt16(hexText.Substring(2, 2), 16));
							byte cardByte3 = global::System.Convert.ToByte(global::System.Convert.ToInt16(hexText.Substring(4, 2), 16));
							byte cardByte4 = global::System.Convert.ToByte(global::System.Convert.ToInt16(hexText.Substring(6, 2), 16));
							byte cardByte5 = global::System.Convert.ToByte(global::System.Convert.ToInt16(hexText.Substring(8, 2), 16));
							long index;
							int charIndex = 0;
							string nameText = "";
							while (nameText.Length < 17)
							{
								nameText += " ";
							}
							charIndex = 0;
							// Bytes 7–22 and 23–38 each take 16 characters. Turkish letters are
							// mapped to plain ASCII first, because ğ, ı, ş, İ, Ğ and Ş are above
							// 255 and would make Convert.ToByte throw.
							for (index = 7L; index < 23L; index += 1L)
							{
								char c = global::System.Convert.ToChar(nameText.Substring(charIndex, 1));
								if (c == 'ğ')
								{
									c = 'g';
								}
								if (c == 'Ğ')
								{
									c = 'G';
								}
								if (c == 'İ')
								{
									c = 'I';
								}
								if (c == 'ı')
								{
									c = 'i';
								}
								if (c == 'Ö')
								{
									c = 'O';
								}
								if (c == 'ö')
								{
									c = 'o';
								}
								if (c == 'ç')
								{
									c = 'c';
								}
								if (c == 'Ç')
								{
									c = 'C';
								}
								if (c == 'ü')
								{
									c = 'u';
								}
								if (c == 'Ü')
								{
									c = 'U';
								}
								if (c == 'ş')
								{
									c = 's';
								}
								if (c == 'Ş')
								{
									c = 'S';
								}
								byte charByte = global::System.Convert.ToByte(c);
								this.ethtx511[index] = charByte;
								charIndex++;
							}
							nameText = "";
							while (nameText.Length < 17)
							{
								nameText += " ";
							}
							charIndex = 0;
							for (index = 23L; index < 39L; index += 1L)
							{
								char c2 = global::System.Convert.ToChar(nameText.Substring(charIndex, 1));
								if (c2 == 'ğ')
								{
									c2 = 'g';
								}
								if (c2 == 'Ğ')
								{
									c2 = 'G';
								}
								if (c2 == 'İ')
								{
									c2 = 'I';
								}
								if (c2 == 'ı')
								{
									c2 = 'i';
								}
								if (c2 == 'Ö')
								{
									c2 = 'O';
								}
								if (c2 == 'ö')
								{
									c2 = 'o';
								}
								if (c2 == 'ç')
								{
									c2 = 'c';
								}
								if (c2 == 'Ç')
								{
									c2 = 'C';
								}
								if (c2 == 'ü')
								{
									c2 = 'u';
								}
								if (c2 == 'Ü')
								{
									c2 = 'U';
								}
								if (c2 == 'ş')
								{
									c2 = 's';
								}
								if (c2 == 'Ş')
								{
									c2 = 'S';
								}
								this.ethtx511[index] = global::System.Convert.ToByte(c2);
								charIndex++;
							}
							this.ethtx511[39] = 0;
							this.ethtx511[40] = 0;
							this.ethtx511[41] = 0;
							this.ethtx511[42] = 0;
							this.ethtx511[43] = 0;
							this.ethtx511[44] = 0;
							this.ethtx511[45] = 0;
							this.ethtx511[46] = 0;
							this.ethtx511[47] = 0;
							this.ethtx511[48] = 0;
							this.ethtx511[49] = 0;
							this.ethtx511[50] = 0;
							this.ethtx511[51] = 0;
							this.ethtx511[52] = 0;
							this.ethtx511[53] = 0;
							this.ethtx511[54] = 0;
							this.ethtx511[55] = 0;
							this.ethtx511[56] = 0;
							this.ethtx511[57] = 0;
							this.ethtx511[58] = 0;
							this.ethtx511[59] = 0;
							this.ethtx511[60] = 0;
							this.ethtx511[61] = 0;
							this.ethtx511[62] = 0;
							this.ethtx511[63] = 0;
							this.ethtx511[64] = 0;
							this.ethtx511[65] = 0;
							this.ethtx511[66] = 0;
							this.ethtx511[67] = 0;
							this.ethtx511[68] = 0;
							this.ethtx511[69] = 0;
							this.ethtx511[70] = 0;
							this.ethtx511[71] = 0;
							this.ethtx511[72] = 0;
							this.ethtx511[73] = 0;
							this.ethtx511[74] = 0;
							if (global::System.Convert.ToBoolean(this.dataGridView2[13, this.nbag].Value))
							{
								this.ethtx511[75] = 0;
							}
							else
							{
								this.ethtx511[75] = 0;
							}
							this.ethtx511[0] = 24;
							this.ethtx511[1] = cardByte1;
							this.ethtx511[2] = cardByte2;
							this.ethtx511[3] = cardByte3;
							this.ethtx511[4] = cardByte4;
							this.ethtx511[5] = cardByte5;
							this.ethtx511[6] = 33;
							// Bytes 76–508 are zeroed so no leftover content from an earlier send
							// is included in the frame or the checksum.
							index = 76L;
							while (index < 509L)
							{
								this.ethtx511[index] = 0;
								index += 1L;
							}
							byte checksum = 0;
							index = 0L;
							// checksum is a byte, so the sum over bytes 0–508 wraps modulo 256 in
							// the default unchecked context.
							while (index < 509L)
							{
								checksum += this.ethtx511[index];
								index += 1L;
							}
							this.ethtx511[509] = checksum;
							// The frame is 511 bytes, with the checksum at 509 and 255 at 510.
							this.ethtx511[510] = byte.MaxValue;
							this.gonder(7);
							if (this.bytes[0] == 49)
							{
								this.olumlu();
								this.listBox5.Items.Add(this.tps + " TERMİNALİNDEN " + this.textBox103.Text + " SİLİNDİ ...");
							}
							else
							{
								// kartsils is set to 0 on any terminal failure: an IP not listed,
								// a failed connect or a negative reply. This method never sets it
								// back after a later success.
								this.kartsils = 0;
								this.olumsuz();
								this.listBox5.Items.Add(this.tps + " TERMİNALİNDEN " + this.textBox103.Text + " SİLİNEMEDİ ...");
							}
						}
						this.tcpClient[this.nbag].Close();
					}
					this.nbag++;
				}
			}
			// Once the loop ends, nbag equals the row count minus one, a slot that may hold no
			// client, so errors from this close are ignored.
			try
			{
				this.tcpClient[this.nbag].Close();
			}
			catch
			{
			}
			this.tpse = "1.1.1.1";
		}
	}
}
