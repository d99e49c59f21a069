/*
 * Builds an entry and exit pairing report in listBox6 from card readings stored in a SQL Server
 * Compact database. Filters come from form controls: a date range from two pickers, a card-number
 * width from a text box, every checked terminal in one grid, and the last checked row of other
 * grids for card, card group and department, where zero or an empty string turns a filter off. The
 * checked terminals become up to 25 query parameters. One query, chosen by comboBox1, fetches the
 * readings sorted with the card and then the date as its last keys. A small state machine then
 * walks the rows, pairing each entry with the next exit of the same card. Each completed pair
 * becomes one fixed-width line, and if no pair is found a hint message replaces the list.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlServerCe;



namespace EVVOLIN
{
	public partial class Form1 : Form
	{
		/// <summary>
		/// All filters are read before any report query runs, because every branch binds the same
		/// set of values. The connection opened below is shared by the door lookups, the door count
		/// and the report query. The using block disposes it even when a conversion throws partway
		/// through.
		/// </summary>
		private void kontrol_oku()
		{
			using (SqlCeConnection connection = new SqlCeConnection(conString))
			{
				connection.Open();
				// Both bounds are compared inclusively against tarih using the pickers' full
				// values, so the time part each picker holds also narrows the range.
				DateTime startDate = dateTimePicker6.Value;
				DateTime endDate = dateTimePicker7.Value;
				int pairCount = 0;
				int totalCount = 0;
				double amount = 0;
				double totalAmount = 0;
				// This is the default width when textBox152 holds anything other than 1 to 13.
				// With the custom format "00000", card 42 prints as 00042, and a card longer than
				// five digits still prints in full.
				string cardFormat = "00000";
				// Parsing a time alone gives today's date at midnight. entryTime is only read
				// after an entry row has replaced it, because an exit is accepted only while
				// expectedDirection is 2.
				DateTime entryTime = Convert.ToDateTime("00:00");
				TimeSpan duration;
				DateTime exitTime;
				DateTime totalTime = Convert.ToDateTime("00:00");
				// Pairing state: 1 means the loop is waiting for an entry reading, and 2 means an
				// entry has been seen and the next exit will close the pair.
				int expectedDirection = 1;
				// This becomes 1 on the first row read, so previousCardNo starts equal to that
				// row's card and the first row is not treated as a card change.
				int firstRow = 0;
				
				
				string digitCount = textBox152.Text;
				if (digitCount != null)
				{
					// The typed width maps to a zero pattern of that many digits. Surrounding
					// spaces or any other text leave the default of five.
					if (digitCount == "1")
					{
						cardFormat = "0";
					}
					else if (digitCount == "2")
					{
			
						cardFormat = "00";
					}
					else if (digitCount == "3")
					{
						
						cardFormat = "000";
					}
					else if (digitCount == "4")
					{
						
						cardFormat = "0000";
					}
					else if (digitCount == "5")
					{
						
						cardFormat = "00000";
					}
					else if (digitCount == "6")
					{
						
						cardFormat = "000000";
					}
					else if (digitCount == "7")
					{
						
						cardFormat = "0000000";
					}
					else if (digitCount == "8")
					{
						
						cardFormat = "00000000";
					}
					else if (digitCount == "9")
					{
						
						cardFormat = "000000000";
					}
					else if (digitCount == "10")
					{
						
						cardFormat = "0000000000";
					}
					else if (digitCount == "11")
					{
						
						cardFormat = "00000000000";
					}
					else if (digitCount == "12")
					{
						
						cardFormat = "000000000000";
					}
					else if (digitCount == "13")
					{
						
						cardFormat = "0000000000000";
					}
				}
				// The mask holds one character per terminal number, and a checked terminal's slot
				// is set to '1'. The slot index is the terminal number itself, so a negative
				// number, or one at or beyond the mask's length, throws while marking.
				string terminalMask = "000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000";
				char[] terminalFlags = terminalMask.ToCharArray();
				pairCount = 0;
				amount = 0;
				long cardNo = 0L;
				long previousCardNo = 0L;
				long cardGroup = 0L;
				long cardFilter = 0L;
				string department = "";
				int terminalId = 0;
				int id1 = 0;
				int id2 = 0;
				int id3 = 0;
				int id4 = 0;
				int id5 = 0;
				int id6 = 0;
				int id7 = 0;
				int id8 = 0;
				int id9 = 0;
				int id10 = 0;
				int id11 = 0;
				int id12 = 0;
				int id13 = 0;
				int id14 = 0;
				int id15 = 0;
				int id16 = 0;
				int id17 = 0;
				int id18 = 0;
				int id19 = 0;
				int id20 = 0;
				int id21 = 0;
				int id22 = 0;
				int id23 = 0;
				int id24 = 0;
				int id25 = 0;
				int doorCount = 0;
				int direction = 0;
				int door = 0;
				int entryId = 0;
				int entryReader = 0;
				int exitId = 0;
				int exitReader = 0;
				// Only the last checked row with a value survives, so terminalId works just as a
				// switch. Zero leaves the terminal filter off through @k_id=0 in the query, and
				// any other value turns it on. A value outside the Int16 range throws here.
				for (int i = 0; i < dataGridView9.RowCount; i++)
				{
					if (Convert.ToBoolean(dataGridView9[0, i].Value) && dataGridView9[1, i].Value != null)
					{
						terminalId = Convert.ToInt16(dataGridView9[1, i].Value);
					}
				}
				// Example: checked rows holding 7, 3 and 12 set slots 3, 7 and 12. The scan below
				// then gives id1=3, id2=7 and id3=12, with id4 to id25 left at 0. A terminal that
				// is checked twice sets the same slot only once.
				if (terminalId != 0)
				{
					for (int i = 0; i < dataGridView9.RowCount; i++)
					{
						if (Convert.ToBoolean(dataGridView9[0, i].Value))
						{
							// Convert.ToInt32 turns an empty cell into 0, so a checked row without
							// a value sets slot 0.
							int terminalIndex = Convert.ToInt32(dataGridView9[1, i].Value);
							terminalFlags[terminalIndex] = '1';
						}
					}
					terminalMask = "";
					int selectedCount = 0;
					// The ascending scan over slots 0 to 98 fills id1 to id25 in order of terminal
					// number. A 26th or later set slot is skipped, and unused ids keep 0, which
					// stays in the IN list as the value 0.
					for (int i = 0; i < 99; i++)
					{
						if (terminalFlags[i].ToString() == "1")
						{
							selectedCount++;
							if (selectedCount == 1)
							{
								id1 = i;
							}
							else if (selectedCount == 2)
							{
								id2 = i;
							}
							else if (selectedCount == 3)
							{
								id3 = i;
							}
							else if (selectedCount == 4)
							{
								id4 = i;
							}
							else if (selectedCount == 5)
							{
								id5 = i;
							}
							else if (selectedCount == 6)
							{
								id6 = i;
							}
							else if (selectedCount == 7)
							{
								id7 = i;
							}
							else if (selectedCount == 8)
							{
								id8 = i;
							}
							else if (selectedCount == 9)
							{
								id9 = i;
							}
							else if (selectedCount == 10)
							{
								id10 = i;
							}
							else if (selectedCount == 11)
							{
								id11 = i;
							}
							else if (selectedCount == 12)
							{
								id12 = i;
							}
							else if (selectedCount == 13)
							{
								id13 = i;
							}
							else if (selectedCount == 14)
							{
								id14 = i;
							}
							else if (selectedCount == 15)
							{
								id15 = i;
							}
							else if (selectedCount == 16)
							{
								id16 = i;
							}
							else if (selectedCount == 17)
							{
								id17 = i;
							}
							else if (selectedCount == 18)
							{
								id18 = i;
							}
							else if (selectedCount == 19)
							{
								id19 = i;
							}
							else if (selectedCount == 20)
							{
								id20 = i;
							}
							else if (selectedCount == 21)
							{
								id21 = i;
							}
							else if (selectedCount == 22)
							{
								id22 = i;
							}
							else if (selectedCount == 23)
							{
								id23 = i;
							}
							else if (selectedCount == 24)
							{
								id24 = i;
							}
							else if (selectedCount == 25)
							{
								id25 = i;
							}
						}
					}
				}
				// Card number filter: the last checked row wins, and 0 means every card through
				// @kartno=0 in the query.
				for (int i = 0; i < dataGridView10.RowCount; i++)
				{
					if (Convert.ToBoolean(dataGridView10[0, i].Value) && dataGridView10[1, i].Value != null)
					{
						cardFilter = Convert.ToInt64(dataGridView10[1, i].Value);
					}
				}
				// Card group filter, with the same rule: the last checked row wins and 0 means all
				// groups. The query still keeps only rows whose kart_grup is above 0.
				for (int i = 0; i < dataGridView11.RowCount; i++)
				{
					if (Convert.ToBoolean(dataGridView11[0, i].Value) && dataGridView11[1, i].Value != null)
					{
						cardGroup = Convert.ToInt64(dataGridView11[1, i].Value);
					}
				}
				// Department filter: the empty string, which is the value when nothing is checked,
				// disables it through @k_bolum=''.
				for (int i = 0; i < dataGridView12.RowCount; i++)
				{
					if (Convert.ToBoolean(dataGridView12[0, i].Value) && dataGridView12[1, i].Value != null)
					{
						department = Convert.ToString(dataGridView12[1, i].Value);
					}
				}
				// For each checked door row, the kapi table is read for that door's entry and exit
				// terminal and reader. With several checked doors or several matching rows, the
				// last row read wins. A door with no row leaves the earlier values in place.
				for (int i = 0; i < dataGridView8.RowCount; i++)
				{
					if (Convert.ToBoolean(dataGridView8[0, i].Value) && dataGridView8[1, i].Value != null)
					{
						door = Convert.ToInt16(dataGridView8[1, i].Value);
						using (SqlCeCommand command = new SqlCeCommand("SELECT giris_id,giris_rd,cikis_id,cikis_rd FROM kapi where kapi = @kapi  ", connection))
						{
							command.Parameters.AddWithValue("@kapi", door);
							using (SqlCeDataReader reader = command.ExecuteReader())
								while (reader.Read())
								{
									entryId = Convert.ToInt16(reader[0].ToString());
									entryReader = Convert.ToInt16(reader[1].ToString());
									exitId = Convert.ToInt16(reader[2].ToString());
									exitReader = Convert.ToInt16(reader[3].ToString());
								}
						}
					}
				}
				// doorCount ends as the number of rows in kapi with a non-null kapi value, because
				// count(kapi) skips nulls.
				using (SqlCeCommand command = new SqlCeCommand("SELECT count(kapi) FROM kapi ", connection))
				{
					using (SqlCeDataReader reader = command.ExecuteReader())
						while (reader.Read())
						{
							doorCount = Convert.ToInt16(reader[0].ToString());
						}
				}
				pairCount = 0;
				amount = 0;
				totalTime = Convert.ToDateTime("00:00");
				expectedDirection = 1;
				// The four named choices differ only in ORDER BY. Any other selection sorts like
				// PLAKA, by sicil, card, then date. The card and then the date stay the last sort keys
				// so that readings for one holder come together and in time order.
				if (comboBox1.Text == "KARTNO")
				{
					// The join with ipler on term_id supplies i.fonk, and readings whose term_id
					// has no ipler row drop out. The conditions kartno > 0 and kart_grup > 0 apply
					// whatever the filters say.
					using (SqlCeCommand command = new SqlCeCommand("SELECT kartno,ad,soyad,tarih,sicil,bolum,saat_ucret,reader_tanim,i.fonk FROM kart_hareket ,ipler i where kartno > 0 and (@kartno=0 or kartno=@kartno) and (@kart_grup=0 or kart_grup=@kart_grup) and tarih >= @tarih1 and tarih <= @tarih2 and (@k_id=0 or term_id in (@id1,@id2,@id3,@id4,@id5,@id6,@id7,@id8,@id9,@id10,@id11,@id12,@id13,@id14,@id15,@id16,@id17,@id18,@id19,@id20,@id21,@id22,@id23,@id24,@id25)) and (@k_bolum='' or bolum=@k_bolum)  and kart_grup>0 and  term_id=i.id_no order by kartno,tarih", connection))
					{
						// Parameters are bound by name, so their order here does not matter.
						command.Parameters.AddWithValue("@kartno", cardFilter);
						command.Parameters.AddWithValue("@tarih1", startDate);
						command.Parameters.AddWithValue("@tarih2", endDate);
						command.Parameters.AddWithValue("@k_id", terminalId);
						command.Parameters.AddWithValue("@id1", id1);
						command.Parameters.AddWithValue("@id2", id2);
						command.Parameters.AddWithValue("@id3", id3);
						command.Parameters.AddWithValue("@id4", id4);
						command.Parameters.AddWithValue("@id5", id5);
						command.Parameters.AddWithValue("@id6", id6);
						command.Parameters.AddWithValue("@id7", id7);
						command.Parameters.AddWithValue("@id8", id8);
						command.Parameters.AddWithValue("@id9", id9);
						command.Parameters.AddWithValue("@id10", id10);
						command.Parameters.AddWithValue("@id11", id11);
						command.Parameters.AddWithValue("@id12", id12);
						command.Parameters.AddWithValue("@id13", id13);
						command.Parameters.AddWithValue("@id14", id14);
						command.Parameters.AddWithValue("@id15", id15);
						command.Parameters.AddWithValue("@id16", id16);
						command.Parameters.AddWithValue("@id17", id17);
						command.Parameters.AddWithValue("@id18", id18);
						command.Parameters.AddWithValue("@id19", id19);
						command.Parameters.AddWithValue("@id20", id20);
						command.Parameters.AddWithValue("@id21", id21);
						command.Parameters.AddWithValue("@id22", id22);
						command.Parameters.AddWithValue("@id23", id23);
						command.Parameters.AddWithValue("@id24", id24);
						command.Parameters.AddWithValue("@id25", id25);
						command.Parameters.AddWithValue("@k_bolum", department);
						command.Parameters.AddWithValue("@kart_grup", cardGroup);
						command.Parameters.AddWithValue("@k_kapi", door);
						command.Parameters.AddWithValue("@kapi_say", doorCount);
						command.Parameters.AddWithValue("@k_girisid", entryId);
						command.Parameters.AddWithValue("@k_girisrd", entryReader);
						command.Parameters.AddWithValue("@k_cikisid", exitId);
						command.Parameters.AddWithValue("@k_cikisrd", exitReader);
						using (SqlCeDataReader reader = command.ExecuteReader())
							while (reader.Read())
							{
								// The card number is parsed from its text form. A value that does
								// not parse as Int64 throws and ends the report.
								cardNo = Convert.ToInt64(reader[0].ToString());
								if (firstRow == 0)
								{
									firstRow = 1;
									previousCardNo = cardNo;
								}
								// On a card change, pairing restarts by waiting for an entry. This
								// way an entry left open by the previous card never pairs with the
								// next card's exit.
								if (previousCardNo != cardNo)
								{
									totalTime = Convert.ToDateTime("00:00");
									expectedDirection = 1;
									previousCardNo = cardNo;
								}
								// reader[7] is reader_tanim. Only these two exact labels count;
								// any other text gives direction 0, which never matches
								// expectedDirection, so the row is skipped.
								if (Convert.ToString(reader[7]) == "GİRİŞ")
								{
									direction = 1;
								}
								else if (Convert.ToString(reader[7]) == "ÇIKIŞ")
								{
									direction = 2;
								}
								else
								{
									direction = 0;
								}
								// A row in the wrong direction is ignored rather than closing
								// anything. Example for one card: entry 08:00, entry 08:05, exit
								// 12:30 and exit 12:35 give one pair from 08:00 to 12:30
								// (04:30:00). The second entry and the second exit are skipped.
								if (expectedDirection == direction)
								{
									if (expectedDirection == 1)
									{
										entryTime = Convert.ToDateTime(reader[3]);
										expectedDirection = 2;
									}
									else if (expectedDirection == 2)
									{
										exitTime = Convert.ToDateTime(reader[3]);
										expectedDirection = 1;
										// Within one card the rows come in date order, so the exit
										// is not earlier than the entry and the duration is zero
										// or more.
										duration = exitTime - entryTime;
										// Each field is padded and then cut to a fixed width: name
										// 20, card 10, sicil 10. Both date strings must be at
										// least 16 characters in the current culture, or Substring
										// throws. The duration is written as hours:minutes:seconds,
										// a day or more as 24 hours and over.
										listBox6.Items.Add(string.Concat((string.Concat(reader[1], " ", reader[2]) + "                     ").Substring(0, 20), " ", (cardNo.ToString(cardFormat) + "          ").Substring(0, 10), string.Concat(reader[4], "           ").Substring(0, 10), " ", Convert.ToString(entryTime).Substring(0, 16), " ", Convert.ToString(exitTime).Substring(0, 16), " ", string.Format("{0:00}:{1:00}:{2:00}", (int)duration.TotalHours, duration.Minutes, duration.Seconds)));
										// pairCount counts pairs across all cards and is never
										// reset inside the loop.
										pairCount++;
										totalTime += duration;
									}
								}
								// totalCount adds the running pair count on every row, so it is
								// above zero exactly when at least one pair has been written. For
								// three rows with a pair closed on the second, it gains 0, 1 and 1
								// and ends at 2.
								totalCount += pairCount;
								totalAmount += amount;
							}
					}
				}
				else if (comboBox1.Text == "AD")
				{
					// This is the same query sorted by first name, last name, card and date. The
					// pairing below still resets on every card change.
					using (SqlCeCommand command = new SqlCeCommand("SELECT kartno,ad,soyad,tarih,sicil,bolum,saat_ucret,reader_tanim,i.fonk FROM kart_hareket ,ipler i where kartno > 0 and (@kartno=0 or kartno=@kartno) and (@kart_grup=0 or kart_grup=@kart_grup) and tarih >= @tarih1 and tarih <= @tarih2 and (@k_id=0 or term_id in (@id1,@id2,@id3,@id4,@id5,@id6,@id7,@id8,@id9,@id10,@id11,@id12,@id13,@id14,@id15,@id16,@id17,@id18,@id19,@id20,@id21,@id22,@id23,@id24,@id25)) and (@k_bolum='' or bolum=@k_bolum)  and kart_grup>0 and  term_id=i.id_no order by ad,soyad,kartno,tarih", connection))
					{
						command.Parameters.AddWithValue("@kartno", cardFilter);
						command.Parameters.AddWithValue("@tarih1", startDate);
						command.Parameters.AddWithValue("@tarih2", endDate);
						command.Parameters.AddWithValue("@k_id", terminalId);
						command.Parameters.AddWithValue("@id1", id1);
						command.Parameters.AddWithValue("@id2", id2);
						command.Parameters.AddWithValue("@id3", id3);
						command.Parameters.AddWithValue("@id4", id4);
						command.Parameters.AddWithValue("@id5", id5);
						command.Parameters.AddWithValue("@id6", id6);
						command.Parameters.AddWithValue("@id7", id7);
						command.Parameters.AddWithValue("@id8", id8);
						command.Parameters.AddWithValue("@id9", id9);
						command.Parameters.AddWithValue("@id10", id10);
						command.Parameters.AddWithValue("@id11", id11);
						command.Parameters.AddWithValue("@id12", id12);
						command.Parameters.AddWithValue("@id13", id13);
						command.Parameters.AddWithValue("@id14", id14);
						command.Parameters.AddWithValue("@id15", id15);
						command.Parameters.AddWithValue("@id16", id16);
						command.Parameters.AddWithValue("@id17", id17);
						command.Parameters.AddWithValue("@id18", id18);
						command.Parameters.AddWithValue("@id19", id19);
						command.Parameters.AddWithValue("@id20", id20);
						command.Parameters.AddWithValue("@id21", id21);
						command.Parameters.AddWithValue("@id22", id22);
						command.Parameters.AddWithValue("@id23", id23);
						command.Parameters.AddWithValue("@id24", id24);
						command.Parameters.AddWithValue("@id25", id25);
						command.Parameters.AddWithValue("@k_bolum", department);
						command.Parameters.AddWithValue("@kart_grup", cardGroup);
						command.Parameters.AddWithValue("@k_kapi", door);
						command.Parameters.AddWithValue("@kapi_say", doorCount);
						command.Parameters.AddWithValue("@k_girisid", entryId);
						command.Parameters.AddWithValue("@k_girisrd", entryReader);
						command.Parameters.AddWithValue("@k_cikisid", exitId);
						command.Parameters.AddWithValue("@k_cikisrd", exitReader);
						using (SqlCeDataReader reader = command.ExecuteReader())
							while (reader.Read())
							{
								cardNo = Convert.ToInt64(reader[0].ToString());
								if (firstRow == 0)
								{
									firstRow = 1;
									previousCardNo = cardNo;
								}
								// Only a change from the previous row is detected. If one card's
								// rows carry different names, they fall into separate runs under
								// this sort, and pairing restarts at the start of each run.
								if (previousCardNo != cardNo)
								{
									totalTime = Convert.ToDateTime("00:00");
									expectedDirection = 1;
									previousCardNo = cardNo;
								}
								if (Convert.ToString(reader[7]) == "GİRİŞ")
								{
									direction = 1;
								}
								else if (Convert.ToString(reader[7]) == "ÇIKIŞ")
								{
									direction = 2;
								}
								else
								{
									direction = 0;
								}
								if (expectedDirection == direction)
								{
									if (expectedDirection == 1)
									{
										entryTime = Convert.ToDateTime(reader[3]);
										expectedDirection = 2;
									}
									else if (expectedDirection == 2)
									{
										exitTime = Convert.ToDateTime(reader[3]);
										expectedDirection = 1;
										duration = exitTime - entryTime;
										// The card field is padded to exactly ten characters and
										// sicil follows with no separator, so a ten-digit card
										// runs straight into the sicil text.
										listBox6.Items.Add(string.Concat((string.Concat(reader[1], " ", reader[2]) + "                     ").Substring(0, 20), " ", (cardNo.ToString(cardFormat) + "          ").Substring(0, 10), string.Concat(reader[4], "           ").Substring(0, 10), " ", Convert.ToString(entryTime).Substring(0, 16), " ", Convert.ToString(exitTime).Substring(0, 16), " ", string.Format("{0:00}:{1:00}:{2:00}", (int)duration.TotalHours, duration.Minutes, duration.Seconds)));
										pairCount++;
										totalTime += duration;
									}
								}
								totalCount += pairCount;
								totalAmount += amount;
							}
					}
				}
				else if (comboBox1.Text == "SOYAD")
				{
					// This is the same query sorted by last name, first name, card and date.
					using (SqlCeCommand command = new SqlCeCommand("SELECT kartno,ad,soyad,tarih,sicil,bolum,saat_ucret,reader_tanim,i.fonk FROM kart_hareket ,ipler i where kartno > 0 and (@kartno=0 or kartno=@kartno) and (@kart_grup=0 or kart_grup=@kart_grup) and tarih >= @tarih1 and tarih <= @tarih2 and (@k_id=0 or term_id in (@id1,@id2,@id3,@id4,@id5,@id6,@id7,@id8,@id9,@id10,@id11,@id12,@id13,@id14,@id15,@id16,@id17,@id18,@id19,@id20,@id21,@id22,@id23,@id24,@id25)) and (@k_bolum='' or bolum=@k_bolum)  and kart_grup>0 and  term_id=i.id_no order by soyad,ad,kartno,tarih", connection))
					{
						command.Parameters.AddWithValue("@kartno", cardFilter);
						command.Parameters.AddWithValue("@tarih1", startDate);
						command.Parameters.AddWithValue("@tarih2", endDate);
						command.Parameters.AddWithValue("@k_id", terminalId);
						command.Parameters.AddWithValue("@id1", id1);
						command.Parameters.AddWithValue("@id2", id2);
						command.Parameters.AddWithValue("@id3", id3);
						command.Parameters.AddWithValue("@id4", id4);
						command.Parameters.AddWithValue("@id5", id5);
						command.Parameters.AddWithValue("@id6", id6);
						command.Parameters.AddWithValue("@id7", id7);
						command.Parameters.AddWithValue("@id8", id8);
						command.Parameters.AddWithValue("@id9", id9);
						command.Parameters.AddWithValue("@id10", id10);
						command.Parameters.AddWithValue("@id11", id11);
						command.Parameters.AddWithValue("@id12", id12);
						command.Parameters.AddWithValue("@id13", id13);
						command.Parameters.AddWithValue("@id14", id14);
						command.Parameters.AddWithValue("@id15", id15);
						command.Parameters.AddWithValue("@id16", id16);
						command.Parameters.AddWithValue("@id17", id17);
						command.Parameters.AddWithValue("@id18", id18);
						command.Parameters.AddWithValue("@id19", id19);
						command.Parameters.AddWithValue("@id20", id20);
						command.Parameters.AddWithValue("@id21", id21);
						command.Parameters.AddWithValue("@id22", id22);
						command.Parameters.AddWithValue("@id23", id23);
						command.Parameters.AddWithValue("@id24", id24);
						command.Parameters.AddWithValue("@id25", id25);
						command.Parameters.AddWithValue("@k_bolum", department);
						command.Parameters.AddWithValue("@kart_grup", cardGroup);
						command.Parameters.AddWithValue("@k_kapi", door);
						command.Parameters.AddWithValue("@kapi_say", doorCount);
						command.Parameters.AddWithValue("@k_girisid", entryId);
						command.Parameters.AddWithValue("@k_girisrd", entryReader);
						command.Parameters.AddWithValue("@k_cikisid", exitId);
						command.Parameters.AddWithValue("@k_cikisrd", exitReader);
						using (SqlCeDataReader reader = command.ExecuteReader())
							while (reader.Read())
							{
								cardNo = Convert.ToInt64(reader[0].ToString());
								if (firstRow == 0)
								{
									firstRow = 1;
									previousCardNo = cardNo;
								}
								if (previousCardNo != cardNo)
								{
									totalTime = Convert.ToDateTime("00:00");
									expectedDirection = 1;
									previousCardNo = cardNo;
								}
								// The labels are compared with ordinal string equality, so a
								// difference in case or surrounding spaces in reader_tanim makes a
								// row count as neither direction.
								if (Convert.ToString(reader[7]) == "GİRİŞ")
								{
									direction = 1;
								}
								else if (Convert.ToString(reader[7]) == "ÇIKIŞ")
								{
									direction = 2;
								}
								else
								{
									direction = 0;
								}
								if (expectedDirection == direction)
								{
									if (expectedDirection == 1)
									{
										entryTime = Convert.ToDateTime(reader[3]);
										expectedDirection = 2;
									}
									else if (expectedDirection == 2)
									{
										exitTime = Convert.ToDateTime(reader[3]);
										expectedDirection = 1;
										duration = exitTime - entryTime;
										// First name and surname are joined with one space before
										// the cut, so a long surname is truncated at the twentieth
										// character. A DBNull column adds nothing in
										// string.Concat.
										listBox6.Items.Add(string.Concat((string.Concat(reader[1], " ", reader[2]) + "                     ").Substring(0, 20), " ", (cardNo.ToString(cardFormat) + "          ").Substring(0, 10), string.Concat(reader[4], "           ").Substring(0, 10), " ", Convert.ToString(entryTime).Substring(0, 16), " ", Convert.ToString(exitTime).Substring(0, 16), " ", string.Format("{0:00}:{1:00}:{2:00}", (int)duration.TotalHours, duration.Minutes, duration.Seconds)));
										pairCount++;
										totalTime += duration;
									}
								}
								totalCount += pairCount;
								totalAmount += amount;
							}
					}
				}
				else if (comboBox1.Text == "PLAKA")
				{
					// This is the same query sorted by sicil, card and then date.
					using (SqlCeCommand command = new SqlCeCommand("SELECT kartno,ad,soyad,tarih,sicil,bolum,saat_ucret,reader_tanim,i.fonk FROM kart_hareket ,ipler i where kartno > 0 and (@kartno=0 or kartno=@kartno) and (@kart_grup=0 or kart_grup=@kart_grup) and tarih >= @tarih1 and tarih <= @tarih2 and (@k_id=0 or term_id in (@id1,@id2,@id3,@id4,@id5,@id6,@id7,@id8,@id9,@id10,@id11,@id12,@id13,@id14,@id15,@id16,@id17,@id18,@id19,@id20,@id21,@id22,@id23,@id24,@id25)) and (@k_bolum='' or bolum=@k_bolum)  and kart_grup>0 and  term_id=i.id_no order by sicil,kartno,tarih", connection))
					{
						command.Parameters.AddWithValue("@kartno", cardFilter);
						command.Parameters.AddWithValue("@tarih1", startDate);
						command.Parameters.AddWithValue("@tarih2", endDate);
						command.Parameters.AddWithValue("@k_id", terminalId);
						command.Parameters.AddWithValue("@id1", id1);
						command.Parameters.AddWithValue("@id2", id2);
						command.Parameters.AddWithValue("@id3", id3);
						command.Parameters.AddWithValue("@id4", id4);
						command.Parameters.AddWithValue("@id5", id5);
						command.Parameters.AddWithValue("@id6", id6);
						command.Parameters.AddWithValue("@id7", id7);
						command.Parameters.AddWithValue("@id8", id8);
						command.Parameters.AddWithValue("@id9", id9);
						command.Parameters.AddWithValue("@id10", id10);
						command.Parameters.AddWithValue("@id11", id11);
						command.Parameters.AddWithValue("@id12", id12);
						command.Parameters.AddWithValue("@id13", id13);
						command.Parameters.AddWithValue("@id14", id14);
						command.Parameters.AddWithValue("@id15", id15);
						command.Parameters.AddWithValue("@id16", id16);
						command.Parameters.AddWithValue("@id17", id17);
						command.Parameters.AddWithValue("@id18", id18);
						command.Parameters.AddWithValue("@id19", id19);
						command.Parameters.AddWithValue("@id20", id20);
						command.Parameters.AddWithValue("@id21", id21);
						command.Parameters.AddWithValue("@id22", id22);
						command.Parameters.AddWithValue("@id23", id23);
						command.Parameters.AddWithValue("@id24", id24);
						command.Parameters.AddWithValue("@id25", id25);
						command.Parameters.AddWithValue("@k_bolum", department);
						command.Parameters.AddWithValue("@kart_grup", cardGroup);
						command.Parameters.AddWithValue("@k_kapi", door);
						command.Parameters.AddWithValue("@kapi_say", doorCount);
						command.Parameters.AddWithValue("@k_girisid", entryId);
						command.Parameters.AddWithValue("@k_girisrd", entryReader);
						command.Parameters.AddWithValue("@k_cikisid", exitId);
						command.Parameters.AddWithValue("@k_cikisrd", exitReader);
						using (SqlCeDataReader reader = command.ExecuteReader())
							while (reader.Read())
							{
								cardNo = Convert.ToInt64(reader[0].ToString());
								if (firstRow == 0)
								{
									firstRow = 1;
									previousCardNo = cardNo;
								}
								if (previousCardNo != cardNo)
								{
									totalTime = Convert.ToDateTime("00:00");
									expectedDirection = 1;
									previousCardNo = cardNo;
								}
								if (Convert.ToString(reader[7]) == "GİRİŞ")
								{
									direction = 1;
								}
								else if (Convert.ToString(reader[7]) == "ÇIKIŞ")
								{
									direction = 2;
								}
								else
								{
									direction = 0;
								}
								if (expectedDirection == direction)
								{
									if (expectedDirection == 1)
									{
										entryTime = Convert.ToDateTime(reader[3]);
										expectedDirection = 2;
									}
									else if (expectedDirection == 2)
									{
										exitTime = Convert.ToDateTime(reader[3]);
										expectedDirection = 1;
										duration = exitTime - entryTime;
										// Convert.ToString on a DateTime uses the current
										// culture's short date and long time patterns. With a
										// pattern such as dd.MM.yyyy HH:mm:ss, the first 16
										// characters keep the date with hours and minutes and drop
										// the seconds.
										listBox6.Items.Add(string.Concat((string.Concat(reader[1], " ", reader[2]) + "                     ").Substring(0, 20), " ", (cardNo.ToString(cardFormat) + "          ").Substring(0, 10), string.Concat(reader[4], "           ").Substring(0, 10), " ", Convert.ToString(entryTime).Substring(0, 16), " ", Convert.ToString(exitTime).Substring(0, 16), " ", string.Format("{0:00}:{1:00}:{2:00}", (int)duration.TotalHours, duration.Minutes, duration.Seconds)));
										pairCount++;
										// totalTime adds each pair's duration to the midnight
										// value set at the last card change, so it holds that
										// card's summed time as a time of day past midnight.
										totalTime += duration;
									}
								}
								totalCount += pairCount;
								totalAmount += amount;
							}
					}
				}
				else
				{
					using (SqlCeCommand command = new SqlCeCommand("SELECT kartno,ad,soyad,tarih,sicil,bolum,saat_ucret,reader_tanim,i.fonk FROM kart_hareket ,ipler i where kartno > 0 and (@kartno=0 or kartno=@kartno) and (@kart_grup=0 or kart_grup=@kart_grup) and tarih >= @tarih1 and tarih <= @tarih2 and (@k_id=0 or term_id in (@id1,@id2,@id3,@id4,@id5,@id6,@id7,@id8,@id9,@id10,@id11,@id12,@id13,@id14,@id15,@id16,@id17,@id18,@id19,@id20,@id21,@id22,@id23,@id24,@id25)) and (@k_bolum='' or bolum=@k_bolum)  and kart_grup>0 and  term_id=i.id_no order by sicil,kartno,tarih", connection))
					{
						command.Parameters.AddWithValue("@kartno", cardFilter);
						command.Parameters.AddWithValue("@tarih1", startDate);
						command.Parameters.AddWithValue("@tarih2", endDate);
						command.Parameters.AddWithValue("@k_id", terminalId);
						command.Parameters.AddWithValue("@id1", id1);
						command.Parameters.AddWithValue("@id2", id2);
						command.Parameters.AddWithValue("@id3", id3);
						command.Parameters.AddWithValue("@id4", id4);
						command.Parameters.AddWithValue("@id5", id5);
						command.Parameters.AddWithValue("@id6", id6);
						command.Parameters.AddWithValue("@id7", id7);
						command.Parameters.AddWithValue("@id8", id8);
						command.Parameters.AddWithValue("@id9", id9);
						command.Parameters.AddWithValue("@id10", id10);
						command.Parameters.AddWithValue("@id11", id11);
						command.Parameters.AddWithValue("@id12", id12);
						command.Parameters.AddWithValue("@id13", id13);
						command.Parameters.AddWithValue("@id14", id14);
						command.Parameters.AddWithValue("@id15", id15);
						command.Parameters.AddWithValue("@id16", id16);
						command.Parameters.AddWithValue("@id17", id17);
						command.Parameters.AddWithValue("@id18", id18);
						command.Parameters.AddWithValue("@id19", id19);
						command.Parameters.AddWithValue("@id20", id20);
						command.Parameters.AddWithValue("@id21", id21);
						command.Parameters.AddWithValue("@id22", id22);
						command.Parameters.AddWithValue("@id23", id23);
						command.Parameters.AddWithValue("@id24", id24);
						command.Parameters.AddWithValue("@id25", id25);
						command.Parameters.AddWithValue("@k_bolum", department);
						command.Parameters.AddWithValue("@kart_grup", cardGroup);
						command.Parameters.AddWithValue("@k_kapi", door);
						command.Parameters.AddWithValue("@kapi_say", doorCount);
						command.Parameters.AddWithValue("@k_girisid", entryId);
						command.Parameters.AddWithValue("@k_girisrd", entryReader);
						command.Parameters.AddWithValue("@k_cikisid", exitId);
						command.Parameters.AddWithValue("@k_cikisrd", exitReader);
						using (SqlCeDataReader reader = command.ExecuteReader())
							while (reader.Read())
							{
								cardNo = Convert.ToInt64(reader[0].ToString());
								if (firstRow == 0)
								{
									firstRow = 1;
									previousCardNo = cardNo;
								}
								if (previousCardNo != cardNo)
								{
									totalTime = Convert.ToDateTime("00:00");
									expectedDirection = 1;
									previousCardNo = cardNo;
								}
								if (Convert.ToString(reader[7]) == "GİRİŞ")
								{
									direction = 1;
								}
								else if (Convert.ToString(reader[7]) == "ÇIKIŞ")
								{
									direction = 2;
								}
								else
								{
									direction = 0;
								}
								if (expectedDirection == direction)
								{
									if (expectedDirection == 1)
									{
										entryTime = Convert.ToDateTime(reader[3]);
										expectedDirection = 2;
									}
									else if (expectedDirection == 2)
									{
										// An exit accepted here always follows an entry of the
										// same card read since the last reset, because every card
										// change sets expectedDirection back to 1.
										exitTime = Convert.ToDateTime(reader[3]);
										expectedDirection = 1;
										duration = exitTime - entryTime;
										listBox6.Items.Add(string.Concat((string.Concat(reader[1], " ", reader[2]) + "                     ").Substring(0, 20), " ", (cardNo.ToString(cardFormat) + "          ").Substring(0, 10), string.Concat(reader[4], "           ").Substring(0, 10), " ", Convert.ToString(entryTime).Substring(0, 16), " ", Convert.ToString(exitTime).Substring(0, 16), " ", string.Format("{0:00}:{1:00}:{2:00}", (int)duration.TotalHours, duration.Minutes, duration.Seconds)));
										pairCount++;
										totalTime += duration;
									}
								}
								// totalAmount only ever adds amount, which stays at the 0 set
								// before the queries.
								totalCount += pairCount;
								totalAmount += amount;
							}
					}
				}
				// The connection is closed before the empty check; the using block would close it
				// as well.
				connection.Close();
				// Results are appended to whatever listBox6 already holds. The list is cleared
				// only when no pair was found, and it then gets a blank line followed by the hint.
				if (totalCount == 0)
				{
					listBox6.Items.Clear();
					listBox6.Items.Add("");
					listBox6.Items.Add("Terminal ID , Kartlar ve Tarih aralığını kontrol ediniz...");
				}
			}
		}
	}
}
