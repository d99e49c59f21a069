/*
 * Builds a daily attendance listing in listBox6 from card movement rows between the two picked
 * dates, one line per card and calendar day. It reads the checked rows of five grids to get
 * terminal, card, group, department and door choices, and turns the checked terminals into up to
 * 25 ids for an IN list. It then runs one of five near-identical queries chosen by comboBox1,
 * which differ only in sort order and line spacing. Each query's rows are walked in order with
 * shared local state: a change of card or day writes the current group as a fixed-width line and
 * resets it, while a two-state machine pairs the first entry with the latest exit. If no pair was
 * found, the listing is replaced by a hint.
 */
using System;
using System.Data.SqlServerCe;
using System.Windows.Forms;
namespace EVVOLIN
{
	public partial class Form1 : Form
	{
		/// <summary>
		/// Needs conString and enGB set and the grids filled before it runs. It only appends lines
		/// to listBox6 and clears the list only when no pair is found, so lines already listed stay
		/// above the new ones.
		/// </summary>
		private void kontgun_oku()
		{
			// One connection serves the door lookups, the door count and the main query in turn.
			// Each reader is disposed before the next command runs, and the using block releases
			// the connection even when a conversion throws midway.
			using (SqlCeConnection cn = new SqlCeConnection(conString))
			{
				// The connection must open before any lookup; if Open throws, the exception leaves
				// the method and listBox6 is left as it was.
				cn.Open();
				// Both picker values keep their time of day and go unchanged into the inclusive
				// bounds tarih >= @tarih1 and tarih <= @tarih2. A start of 08:00 therefore drops
				// earlier movements on the first day.
				DateTime tarih1 = dateTimePicker6.Value;
				DateTime tarih2 = dateTimePicker7.Value;
				// cift_say is zeroed here and again before the queries, but never per card or per
				// day, so it counts matched exits across the whole report.
				int cift_say = 0;
				int cift_toplam = 0;
				// kart_format is a numeric format string: n zeros left-pad the card number to n
				// digits. For example, "0000" formats 42 as 0042. When textBox152 holds anything
				// other than 1..13, it stays at five digits.
				string kart_format = "00000";
				// giris_saati and cikis_saati start at today 00:00, parsed with the en-GB culture, and go back
				// to it on each card or day change. These values appear in the output if no pair
				// has been found yet.
				DateTime giris_saati = Convert.ToDateTime("00:00", this.enGB);
				DateTime cikis_saati = Convert.ToDateTime("00:00", this.enGB);
				// gun_tarih marks the day of the group being built. Only the first 10 characters
				// of its current-culture string are compared with each row.
				DateTime gun_tarih = Convert.ToDateTime("00:00", this.enGB);
				if (textBox152.Text != null)
				{
					switch (textBox152.Text)
					{
					case "1":
						// The format pads short numbers but never shortens long ones: with "0"
						// card 42 prints as 42, and with "00000" it prints as 00042.
						kart_format = "0";
						break;
					case "2":
						kart_format = "00";
						break;
					case "3":
						kart_format = "000";
						break;
					case "4":
						kart_format = "0000";
						break;
					case "5":
						kart_format = "00000";
						break;
					case "6":
						kart_format = "000000";
						break;
					case "7":
						kart_format = "0000000";
						break;
					case "8":
						kart_format = "00000000";
						break;
					case "9":
						kart_format = "000000000";
						break;
					case "10":
						kart_format = "0000000000";
						break;
					case "11":
						kart_format = "00000000000";
						break;
					case "12":
						kart_format = "000000000000";
						break;
					case "13":
						kart_format = "0000000000000";
						break;
					}
				}
				// Holds one character per terminal number from 0 to 98, and a '1' marks a checked
				// terminal, so only terminal numbers in that range can be marked.
				string terminal_maske = "000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000";
				// The string is copied into a char array because strings are immutable and the
				// marks are written in place.
				char[] terminal_isaret = terminal_maske.ToCharArray();
				// cift_say is zeroed again here; nothing since its declaration has changed it.
				cift_say = 0;
				// kart_no is the current row's card and onceki_kart the card of the group still
				// being built; a difference between them closes that group.
				long kart_no = 0L;
				long onceki_kart = 0L;
				// ad joins the first-name and last-name columns and bolum takes the department
				// column; both come from the first row of a card.
				string ad = "";
				string bolum = "";
				// Each secili_ value holds the one selection taken from its filter grid. A value
				// of 0 or an empty string switches that filter off in the query.
				long secili_kart = 0L;
				long secili_grup = 0L;
				string secili_bolum = "";
				// terminal_filtre doubles as the on/off switch for the terminal IN list through
				// @k_id.
				int terminal_filtre = 0;
				int secili_kapi = 0;
				// The four door ids are filled from the kapi table for a checked door and stay 0
				// when no door is checked or no kapi row is found.
				int giris_id = 0;
				int giris_rd = 0;
				int cikis_id = 0;
				int cikis_rd = 0;
				// kapi_say is filled from the kapi row count and sent along with the query
				// parameters.
				int kapi_say = 0;
				int ilk_satir_okundu = 0;
				// t1 to t25 are bound one to one to @id1 through @id25, and slots the scan below
				// does not fill stay 0.
				int t1 = 0;
				int t2 = 0;
				int t3 = 0;
				int t4 = 0;
				int t5 = 0;
				int t6 = 0;
				int t7 = 0;
				int t8 = 0;
				int t9 = 0;
				int t10 = 0;
				int t11 = 0;
				int t12 = 0;
				int t13 = 0;
				int t14 = 0;
				int t15 = 0;
				int t16 = 0;
				int t17 = 0;
				int t18 = 0;
				int t19 = 0;
				int t20 = 0;
				int t21 = 0;
				int t22 = 0;
				int t23 = 0;
				int t24 = 0;
				int t25 = 0;
				// Each hit overwrites terminal_filtre, so only the last checked row that has a
				// value survives. Convert.ToBoolean turns an empty checkbox cell (null) into
				// false, so unset rows are skipped.
				for (int i = 0; i < this.dataGridView9.RowCount; i++)
				{
					if (Convert.ToBoolean(this.dataGridView9[0, i].Value) && this.dataGridView9[1, i].Value != null)
					{
						terminal_filtre = Convert.ToInt16(this.dataGridView9[1, i].Value);
					}
				}
				// Because terminal_filtre comes from the last checked row, the IN list is built
				// and applied only when that row's terminal number is not 0.
				if (terminal_filtre != 0)
				{
					for (int i = 0; i < this.dataGridView9.RowCount; i++)
					{
						if (Convert.ToBoolean(this.dataGridView9[0, i].Value))
						{
							// Every checked row is marked here, not just the last one, and its
							// number must index the 99-slot array.
							int terminal_no = Convert.ToInt32(this.dataGridView9[1, i].Value);
							terminal_isaret[terminal_no] = '1';
						}
					}
					// The scan walks slots 0 to 98 upward and gives the n-th marked slot to tn, so
					// the ids are sorted by terminal number, not by grid order. For example,
					// checked terminals 12, 3 and 7 give t1 = 3, t2 = 7 and t3 = 12. A 26th or
					// later marked terminal has no slot and is left out.
					int secilen_say = 0;
					for (int i = 0; i < 99; i++)
					{
						if (terminal_isaret[i].ToString() == "1")
						{
							secilen_say++;
							if (secilen_say == 1)
							{
								t1 = i;
							}
							else
							{
								if (secilen_say == 2)
								{
									t2 = i;
								}
								else
								{
									if (secilen_say == 3)
									{
										t3 = i;
									}
									else
									{
										if (secilen_say == 4)
										{
											t4 = i;
										}
										else
										{
											if (secilen_say == 5)
											{
												t5 = i;
											}
											else
											{
												if (secilen_say == 6)
												{
													t6 = i;
												}
												else
												{
													if (secilen_say == 7)
													{
														t7 = i;
													}
													else
													{
														if (secilen_say == 8)
														{
															t8 = i;
														}
														else
														{
															if (secilen_say == 9)
															{
																t9 = i;
															}
															else
															{
																if (secilen_say == 10)
																{
																	t10 = i;
																}
																else
																{
																	if (secilen_say == 11)
																	{
																		t11 = i;
																	}
																	else
																	{
																		if (secilen_say == 12)
																		{
																			t12 = i;
																		}
																		else
																		{
																			if (secilen_say == 13)
																			{
																				t13 = i;
																			}
																			else
																			{
																				if (secilen_say == 14)
																				{
																					t14 = i;
																				}
																				else
																				{
																					if (secilen_say == 15)
																					{
																						t15 = i;
																					}
																					else
																					{
																						if (secilen_say == 16)
																						{
																							t16 = i;
																						}
																						else
																						{
																							if (secilen_say == 17)
																							{
																								t17 = i;
																							}
																							else
																							{
																								if (secilen_say == 18)
																								{
																									t18 = i;
																								}
																								else
																								{
																									if (secilen_say == 19)
																									{
																										t19 = i;
																									}
																									else
																									{
																										if (secilen_say == 20)
																										{
																											t20 = i;
																										}
																										else
																										{
																											if (secilen_say == 21)
																											{
																												t21 = i;
																											}
																											else
																											{
																												if (secilen_say == 22)
																												{
																													t22 = i;
																												}
																												else
																												{
																													if (secilen_say == 23)
																													{
																														t23 = i;
																													}
																													else
																													{
																														if (secilen_say == 24)
																														{
																															t24 = i;
																														}
																														else
																														{
																															if (secilen_say == 25)
																															{
																																t25 = i;
																															}
																														}
																													}
																												}
																											}
																										}
																									}
																								}
																							}
																						}
																					}
																				}
																			}
																		}
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
				// As with terminals, the last checked card row wins. If no row is checked,
				// secili_kart stays 0, which the query reads as every card.
				for (int i = 0; i < this.dataGridView10.RowCount; i++)
				{
					if (Convert.ToBoolean(this.dataGridView10[0, i].Value) && this.dataGridView10[1, i].Value != null)
					{
						secili_kart = Convert.ToInt64(this.dataGridView10[1, i].Value);
					}
				}
				// A group of 0 switches off the group match, but the query still keeps only rows
				// with kart_grup above 0.
				for (int i = 0; i < this.dataGridView11.RowCount; i++)
				{
					if (Convert.ToBoolean(this.dataGridView11[0, i].Value) && this.dataGridView11[1, i].Value != null)
					{
						secili_grup = Convert.ToInt64(this.dataGridView11[1, i].Value);
					}
				}
				// An empty department string switches off the department match through
				// @k_bolum=''.
				for (int i = 0; i < this.dataGridView12.RowCount; i++)
				{
					if (Convert.ToBoolean(this.dataGridView12[0, i].Value) && this.dataGridView12[1, i].Value != null)
					{
						secili_bolum = Convert.ToString(this.dataGridView12[1, i].Value);
					}
				}
				// The kapi lookup runs once for each checked door row and overwrites the four ids
				// each time, so the last checked door's last returned row decides them. A door
				// with no kapi row leaves the earlier values in place.
				for (int i = 0; i < this.dataGridView8.RowCount; i++)
				{
					if (Convert.ToBoolean(this.dataGridView8[0, i].Value) && this.dataGridView8[1, i].Value != null)
					{
						secili_kapi = Convert.ToInt16(this.dataGridView8[1, i].Value);
						// The door number is passed as a parameter rather than pasted into the SQL
						// text.
						using (SqlCeCommand cmd = new SqlCeCommand("SELECT giris_id,giris_rd,cikis_id,cikis_rd FROM kapi where kapi = @kapi  ", cn))
						{
							cmd.Parameters.AddWithValue("@kapi", secili_kapi);
							using (SqlCeDataReader dr = cmd.ExecuteReader())
							while (dr.Read())
							{
								// Each id is read through its string form and must parse into a
								// 16-bit integer.
								giris_id = Convert.ToInt16(dr[0].ToString());
								giris_rd = Convert.ToInt16(dr[1].ToString());
								cikis_id = Convert.ToInt16(dr[2].ToString());
								cikis_rd = Convert.ToInt16(dr[3].ToString());
							}
						}
					}
				}
				// kapi_say receives the row count of the kapi table.
				using (SqlCeCommand cmd2 = new SqlCeCommand("SELECT count(kapi) FROM kapi ", cn))
				{
					// COUNT returns a single row, so this loop body runs once.
					using (SqlCeDataReader dr2 = cmd2.ExecuteReader())
					while (dr2.Read())
					{
						kapi_say = Convert.ToInt16(dr2[0].ToString());
					}
				}
				// From here the state belongs to the row walk: beklenen_yon 1 waits for an entry
				// and 2 waits for an exit.
				cift_say = 0;
				int beklenen_yon = 1;
				// Subtracting two equal midnight values gives a zero TimeSpan, which prints as
				// 00:00:00 for groups that have no exit.
				TimeSpan farksaat = Convert.ToDateTime("00:00", this.enGB) - Convert.ToDateTime("00:00", this.enGB);
				// comboBox1 picks the sort order. Every branch uses the same filters and the same
				// grouping and pairing steps, and any text not listed here falls through to the
				// card-number order of the last branch.
				if (this.comboBox1.Text == "KARTNO")
				{
					// The comma join with term_id=i.id_no keeps only movements whose terminal has
					// an ipler row. Each (@x=0 or ...) clause drops out when its parameter is 0 or
					// empty. Sorting by kartno and then tarih puts each card's rows together in
					// time order, which the change checks below rely on. The loop reads ordinals 0
					// kartno, 1 ad, 2 soyad, 3 tarih, 5 bolum and 7 reader_tanim.
					using (SqlCeCommand cmd3 = new SqlCeCommand("SELECT kartno,ad,soyad,tarih,sicil,bolum,saat_ucret,reader_tanim,i.fonk FROM kart_hareket ,ipler i where kartno > 0 and (@kartno=0 or kartno=@kartno) and (@kart_grup=0 or kart_grup=@kart_grup) and tarih >= @tarih1 and tarih <= @tarih2 and (@k_id=0 or term_id in (@id1,@id2,@id3,@id4,@id5,@id6,@id7,@id8,@id9,@id10,@id11,@id12,@id13,@id14,@id15,@id16,@id17,@id18,@id19,@id20,@id21,@id22,@id23,@id24,@id25)) and (@k_bolum='' or bolum=@k_bolum)  and kart_grup>0 and  term_id=i.id_no order by kartno,tarih", cn))
					{
						// AddWithValue takes each parameter's type from the C# value: long for
						// card and group, DateTime for the bounds, int for the terminal ids and
						// string for the department.
						cmd3.Parameters.AddWithValue("@kartno", secili_kart);
						cmd3.Parameters.AddWithValue("@tarih1", tarih1);
						cmd3.Parameters.AddWithValue("@tarih2", tarih2);
						cmd3.Parameters.AddWithValue("@k_id", terminal_filtre);
						cmd3.Parameters.AddWithValue("@id1", t1);
						cmd3.Parameters.AddWithValue("@id2", t2);
						cmd3.Parameters.AddWithValue("@id3", t3);
						cmd3.Parameters.AddWithValue("@id4", t4);
						cmd3.Parameters.AddWithValue("@id5", t5);
						cmd3.Parameters.AddWithValue("@id6", t6);
						cmd3.Parameters.AddWithValue("@id7", t7);
						cmd3.Parameters.AddWithValue("@id8", t8);
						cmd3.Parameters.AddWithValue("@id9", t9);
						cmd3.Parameters.AddWithValue("@id10", t10);
						cmd3.Parameters.AddWithValue("@id11", t11);
						cmd3.Parameters.AddWithValue("@id12", t12);
						cmd3.Parameters.AddWithValue("@id13", t13);
						cmd3.Parameters.AddWithValue("@id14", t14);
						cmd3.Parameters.AddWithValue("@id15", t15);
						cmd3.Parameters.AddWithValue("@id16", t16);
						cmd3.Parameters.AddWithValue("@id17", t17);
						cmd3.Parameters.AddWithValue("@id18", t18);
						cmd3.Parameters.AddWithValue("@id19", t19);
						cmd3.Parameters.AddWithValue("@id20", t20);
						cmd3.Parameters.AddWithValue("@id21", t21);
						cmd3.Parameters.AddWithValue("@id22", t22);
						cmd3.Parameters.AddWithValue("@id23", t23);
						cmd3.Parameters.AddWithValue("@id24", t24);
						cmd3.Parameters.AddWithValue("@id25", t25);
						cmd3.Parameters.AddWithValue("@k_bolum", secili_bolum);
						cmd3.Parameters.AddWithValue("@kart_grup", secili_grup);
						cmd3.Parameters.AddWithValue("@k_kapi", secili_kapi);
						cmd3.Parameters.AddWithValue("@kapi_say", kapi_say);
						cmd3.Parameters.AddWithValue("@k_girisid", giris_id);
						cmd3.Parameters.AddWithValue("@k_girisrd", giris_rd);
						cmd3.Parameters.AddWithValue("@k_cikisid", cikis_id);
						cmd3.Parameters.AddWithValue("@k_cikisrd", cikis_rd);
						// The reader is read once, forward only, and each row either extends the
						// current group or first closes it.
						using (SqlCeDataReader dr3 = cmd3.ExecuteReader())
						while (dr3.Read())
						{
							// The card number is read through its string form, so the column must
							// hold a value that parses as a long.
							kart_no = Convert.ToInt64(dr3[0].ToString());
							// ilk_satir_okundu is a first-row latch: it seeds the previous card, the day
							// and the name from the first row so the change checks below do not
							// flush an empty line.
							if (ilk_satir_okundu == 0)
							{
								ilk_satir_okundu = 1;
								onceki_kart = kart_no;
								gun_tarih = Convert.ToDateTime(dr3[3]);
								// The printed name is the two name columns joined by one space; a
								// DBNull column adds an empty string.
								ad = dr3[1] + " " + dr3[2];
								bolum = Convert.ToString(dr3[5]);
							}
							// The card check comes before the day check and also sets gun_tarih
							// from the new row, so a card change that also crosses midnight writes
							// one line, not two.
							if (onceki_kart != kart_no)
							{
								// Flushes the finished card's line before switching to the new
								// card. Name and department are padded and cut to 20 characters,
								// and the card number to 10.
								this.listBox6.Items.Add((ad + "                     ").Substring(0, 20) + " " +
									(onceki_kart.ToString(kart_format) + "          ").Substring(0, 10) +
									(bolum + "                    ").Substring(0, 20) + " " +
									Convert.ToString(giris_saati).Substring(0, 16) + " " +
									Convert.ToString(cikis_saati).Substring(10, 6) + " " +
									farksaat.ToString().Substring(0, 8));
								// Resetting farksaat, beklenen_yon, giris_saati and cikis_saati starts a new group
								// waiting for an entry. ad and bolum are refreshed only when the card changes,
								// not on a day change.
								farksaat = Convert.ToDateTime("00:00", this.enGB) - Convert.ToDateTime("00:00", this.enGB);
								beklenen_yon = 1;
								giris_saati = Convert.ToDateTime("00:00", this.enGB);
								cikis_saati = Convert.ToDateTime("00:00", this.enGB);
								// These assignments must come after the Add, which still needs the
								// old card, name and department for the line being closed.
								onceki_kart = kart_no;
								gun_tarih = Convert.ToDateTime(dr3[3]);
								ad = dr3[1] + " " + dr3[2];
								bolum = Convert.ToString(dr3[5]);
							}
							// Day boundaries compare the first 10 characters of the
							// current-culture strings. With a dd.MM.yyyy layout, rows at 23:50 and
							// 00:10 the next day fall into two lines even for one card. An entry
							// with no exit before the boundary prints exit 00:00 and a zero stay.
							if (gun_tarih.ToString().Substring(0, 10) != Convert.ToDateTime(dr3[3]).ToString().Substring(0, 10))
							{
								// The closing line keeps the current name, because a day change
								// within one card does not replace ad or bolum.
								this.listBox6.Items.Add((ad + "                     ").Substring(0, 20) + " " +
									(onceki_kart.ToString(kart_format) + "          ").Substring(0, 10) +
									(bolum + "                    ").Substring(0, 20) + " " +
									Convert.ToString(giris_saati).Substring(0, 16) + " " +
									Convert.ToString(cikis_saati).Substring(10, 6) + " " +
									farksaat.ToString().Substring(0, 8));
								farksaat = Convert.ToDateTime("00:00", this.enGB) - Convert.ToDateTime("00:00", this.enGB);
								beklenen_yon = 1;
								giris_saati = Convert.ToDateTime("00:00", this.enGB);
								cikis_saati = Convert.ToDateTime("00:00", this.enGB);
								// onceki_kart already equals kart_no here, because any card change
								// was handled just above.
								onceki_kart = kart_no;
								gun_tarih = Convert.ToDateTime(dr3[3]);
							}
							// reader_tanim must match these Turkish uppercase words exactly,
							// dotted İ included, because the comparison is ordinal. Any other text
							// counts as state 0 and never matches beklenen_yon.
							int yon;
							if (Convert.ToString(dr3[7]) == "GİRİŞ")
							{
								yon = 1;
							}
							else
							{
								if (Convert.ToString(dr3[7]) == "ÇIKIŞ")
								{
									yon = 2;
								}
								else
								{
									yon = 0;
								}
							}
							// Only a row that matches the expected state advances the state. With
							// beklenen_yon = 1 the first entry sets giris_saati, then with beklenen_yon = 2 each later
							// exit overwrites cikis_saati. For example, entries at 08:00 and 08:05
							// followed by exits at 12:00 and 17:00 give 08:00 to 17:00 with a stay
							// of 09:00:00.
							if (beklenen_yon == yon)
							{
								if (beklenen_yon == 1)
								{
									// giris_saati keeps the full timestamp, and the printed line
									// later shows its date and its time to the minute.
									giris_saati = Convert.ToDateTime(dr3[3]);
									// Setting 2 here is the only way the state leaves 1, and it
									// goes back to 1 only on a card or day change.
									beklenen_yon = 2;
								}
								else
								{
									if (beklenen_yon == 2)
									{
										// Each matching exit recomputes farksaat from the fixed
										// entry time, so the stay follows the latest exit in the
										// group; with rows in time order it is not negative.
										cikis_saati = Convert.ToDateTime(dr3[3]);
										// Every matching exit increments cift_say, so the count
										// goes up once for each exit row after the first entry in
										// a group.
										farksaat = cikis_saati - giris_saati;
										cift_say++;
									}
								}
							}
							// cift_toplam grows by the cumulative cift_say on every row, and only
							// the zero test after the queries reads it.
							cift_toplam += cift_say;
						}
						// The last group never meets a card or day change, so it is written here
						// once the reader ends. With no rows at all, this line holds a blank name,
						// card 0 and midnight times, and the zero pair total below then clears it.
						this.listBox6.Items.Add((ad + "                     ").Substring(0, 20) + " " +
							(onceki_kart.ToString(kart_format) + "          ").Substring(0, 10) +
							(bolum + "                    ").Substring(0, 20) + " " +
							Convert.ToString(giris_saati).Substring(0, 16) + " " +
							Convert.ToString(cikis_saati).Substring(10, 6) + " " +
							farksaat.ToString().Substring(0, 8));
					}
				}
				else if (this.comboBox1.Text == "AD")
				{
					// Sorting by ad first orders rows by first name, with kartno as the next key
					// so each card's rows stay together. Grouping and line breaks still depend
					// only on kartno and the day.
					using (SqlCeCommand cmd4 = new SqlCeCommand("SELECT kartno,ad,soyad,tarih,sicil,bolum,saat_ucret,reader_tanim,i.fonk FROM kart_hareket ,ipler i where kartno > 0 and (@kartno=0 or kartno=@kartno) and (@kart_grup=0 or kart_grup=@kart_grup) and tarih >= @tarih1 and tarih <= @tarih2 and (@k_id=0 or term_id in (@id1,@id2,@id3,@id4,@id5,@id6,@id7,@id8,@id9,@id10,@id11,@id12,@id13,@id14,@id15,@id16,@id17,@id18,@id19,@id20,@id21,@id22,@id23,@id24,@id25)) and (@k_bolum='' or bolum=@k_bolum)  and kart_grup>0 and  term_id=i.id_no order by ad,kartno,tarih", cn))
					{
						// Parameters are bound exactly as in the card-number branch.
						cmd4.Parameters.AddWithValue("@kartno", secili_kart);
						cmd4.Parameters.AddWithValue("@tarih1", tarih1);
						cmd4.Parameters.AddWithValue("@tarih2", tarih2);
						cmd4.Parameters.AddWithValue("@k_id", terminal_filtre);
						cmd4.Parameters.AddWithValue("@id1", t1);
						cmd4.Parameters.AddWithValue("@id2", t2);
						cmd4.Parameters.AddWithValue("@id3", t3);
						cmd4.Parameters.AddWithValue("@id4", t4);
						cmd4.Parameters.AddWithValue("@id5", t5);
						cmd4.Parameters.AddWithValue("@id6", t6);
						cmd4.Parameters.AddWithValue("@id7", t7);
						cmd4.Parameters.AddWithValue("@id8", t8);
						cmd4.Parameters.AddWithValue("@id9", t9);
						cmd4.Parameters.AddWithValue("@id10", t10);
						cmd4.Parameters.AddWithValue("@id11", t11);
						cmd4.Parameters.AddWithValue("@id12", t12);
						cmd4.Parameters.AddWithValue("@id13", t13);
						cmd4.Parameters.AddWithValue("@id14", t14);
						cmd4.Parameters.AddWithValue("@id15", t15);
						cmd4.Parameters.AddWithValue("@id16", t16);
						cmd4.Parameters.AddWithValue("@id17", t17);
						cmd4.Parameters.AddWithValue("@id18", t18);
						cmd4.Parameters.AddWithValue("@id19", t19);
						cmd4.Parameters.AddWithValue("@id20", t20);
						cmd4.Parameters.AddWithValue("@id21", t21);
						cmd4.Parameters.AddWithValue("@id22", t22);
						cmd4.Parameters.AddWithValue("@id23", t23);
						cmd4.Parameters.AddWithValue("@id24", t24);
						cmd4.Parameters.AddWithValue("@id25", t25);
						cmd4.Parameters.AddWithValue("@k_bolum", secili_bolum);
						cmd4.Parameters.AddWithValue("@kart_grup", secili_grup);
						cmd4.Parameters.AddWithValue("@k_kapi", secili_kapi);
						cmd4.Parameters.AddWithValue("@kapi_say", kapi_say);
						cmd4.Parameters.AddWithValue("@k_girisid", giris_id);
						cmd4.Parameters.AddWithValue("@k_girisrd", giris_rd);
						cmd4.Parameters.AddWithValue("@k_cikisid", cikis_id);
						cmd4.Parameters.AddWithValue("@k_cikisrd", cikis_rd);
						// The row walk repeats the card-number branch step by step; only the
						// printed spacing differs.
						using (SqlCeDataReader dr4 = cmd4.ExecuteReader())
						while (dr4.Read())
						{
							kart_no = Convert.ToInt64(dr4[0].ToString());
							if (ilk_satir_okundu == 0)
							{
								ilk_satir_okundu = 1;
								onceki_kart = kart_no;
								gun_tarih = Convert.ToDateTime(dr4[3]);
								ad = dr4[1] + " " + dr4[2];
								bolum = Convert.ToString(dr4[5]);
							}
							if (onceki_kart != kart_no)
							{
								// This layout adds a space after the card column and two spaces
								// before each time column: 20+1+10+1+20+2+16+2+6+2+8 gives 88
								// characters, against 84 in the card-number branch.
								this.listBox6.Items.Add((ad + "                     ").Substring(0, 20) + " " +
									(onceki_kart.ToString(kart_format) + "          ").Substring(0, 10) + " " +
									(bolum + "                    ").Substring(0, 20) + "  " +
									Convert.ToString(giris_saati).Substring(0, 16) + "  " +
									Convert.ToString(cikis_saati).Substring(10, 6) + "  " +
									farksaat.ToString().Substring(0, 8));
								farksaat = Convert.ToDateTime("00:00", this.enGB) - Convert.ToDateTime("00:00", this.enGB);
								beklenen_yon = 1;
								giris_saati = Convert.ToDateTime("00:00", this.enGB);
								cikis_saati = Convert.ToDateTime("00:00", this.enGB);
								onceki_kart = kart_no;
								gun_tarih = Convert.ToDateTime(dr4[3]);
								ad = dr4[1] + " " + dr4[2];
								bolum = Convert.ToString(dr4[5]);
							}
							// As in the card-number branch, a day change within one card closes
							// the group without refreshing the name or department.
							if (gun_tarih.ToString().Substring(0, 10) != Convert.ToDateTime(dr4[3]).ToString().Substring(0, 10))
							{
								this.listBox6.Items.Add((ad + "                     ").Substring(0, 20) + " " +
									(onceki_kart.ToString(kart_format) + "          ").Substring(0, 10) + " " +
									(bolum + "                    ").Substring(0, 20) + "  " +
									Convert.ToString(giris_saati).Substring(0, 16) + "  " +
									Convert.ToString(cikis_saati).Substring(10, 6) + "  " +
									farksaat.ToString().Substring(0, 8));
								farksaat = Convert.ToDateTime("00:00", this.enGB) - Convert.ToDateTime("00:00", this.enGB);
								beklenen_yon = 1;
								giris_saati = Convert.ToDateTime("00:00", this.enGB);
								cikis_saati = Convert.ToDateTime("00:00", this.enGB);
								onceki_kart = kart_no;
								gun_tarih = Convert.ToDateTime(dr4[3]);
							}
							int yon;
							if (Convert.ToString(dr4[7]) == "GİRİŞ")
							{
								yon = 1;
							}
							else
							{
								if (Convert.ToString(dr4[7]) == "ÇIKIŞ")
								{
									yon = 2;
								}
								else
								{
									yon = 0;
								}
							}
							// While beklenen_yon is 1, an exit row is skipped, so an exit that
							// comes before any entry in a group leaves no trace.
							if (beklenen_yon == yon)
							{
								if (beklenen_yon == 1)
								{
									giris_saati = Convert.ToDateTime(dr4[3]);
									beklenen_yon = 2;
								}
								else
								{
									if (beklenen_yon == 2)
									{
										// This step can only run after an entry has set
										// giris_saati, so the subtraction never starts from the
										// midnight placeholder.
										cikis_saati = Convert.ToDateTime(dr4[3]);
										farksaat = cikis_saati - giris_saati;
										cift_say++;
									}
								}
							}
							cift_toplam += cift_say;
						}
						// The final line uses this branch's 88-character layout.
						this.listBox6.Items.Add((ad + "                     ").Substring(0, 20) + " " +
							(onceki_kart.ToString(kart_format) + "          ").Substring(0, 10) + " " +
							(bolum + "                    ").Substring(0, 20) + "  " +
							Convert.ToString(giris_saati).Substring(0, 16) + "  " +
							Convert.ToString(cikis_saati).Substring(10, 6) + "  " +
							farksaat.ToString().Substring(0, 8));
					}
				}
				else if (this.comboBox1.Text == "SOYAD")
				{
					// Orders by soyad, then kartno, then tarih. The name column still prints ad
					// followed by soyad, cut to 20 characters.
					using (SqlCeCommand cmd5 = new SqlCeCommand("SELECT kartno,ad,soyad,tarih,sicil,bolum,saat_ucret,reader_tanim,i.fonk FROM kart_hareket ,ipler i where kartno > 0 and (@kartno=0 or kartno=@kartno) and (@kart_grup=0 or kart_grup=@kart_grup) and tarih >= @tarih1 and tarih <= @tarih2 and (@k_id=0 or term_id in (@id1,@id2,@id3,@id4,@id5,@id6,@id7,@id8,@id9,@id10,@id11,@id12,@id13,@id14,@id15,@id16,@id17,@id18,@id19,@id20,@id21,@id22,@id23,@id24,@id25)) and (@k_bolum='' or bolum=@k_bolum)  and kart_grup>0 and  term_id=i.id_no order by soyad,kartno,tarih", cn))
					{
						cmd5.Parameters.AddWithValue("@kartno", secili_kart);
						cmd5.Parameters.AddWithValue("@tarih1", tarih1);
						cmd5.Parameters.AddWithValue("@tarih2", tarih2);
						cmd5.Parameters.AddWithValue("@k_id", terminal_filtre);
						cmd5.Parameters.AddWithValue("@id1", t1);
						cmd5.Parameters.AddWithValue("@id2", t2);
						cmd5.Parameters.AddWithValue("@id3", t3);
						cmd5.Parameters.AddWithValue("@id4", t4);
						cmd5.Parameters.AddWithValue("@id5", t5);
						cmd5.Parameters.AddWithValue("@id6", t6);
						cmd5.Parameters.AddWithValue("@id7", t7);
						cmd5.Parameters.AddWithValue("@id8", t8);
						cmd5.Parameters.AddWithValue("@id9", t9);
						cmd5.Parameters.AddWithValue("@id10", t10);
						cmd5.Parameters.AddWithValue("@id11", t11);
						cmd5.Parameters.AddWithValue("@id12", t12);
						cmd5.Parameters.AddWithValue("@id13", t13);
						cmd5.Parameters.AddWithValue("@id14", t14);
						cmd5.Parameters.AddWithValue("@id15", t15);
						cmd5.Parameters.AddWithValue("@id16", t16);
						cmd5.Parameters.AddWithValue("@id17", t17);
						cmd5.Parameters.AddWithValue("@id18", t18);
						cmd5.Parameters.AddWithValue("@id19", t19);
						cmd5.Parameters.AddWithValue("@id20", t20);
						cmd5.Parameters.AddWithValue("@id21", t21);
						cmd5.Parameters.AddWithValue("@id22", t22);
						cmd5.Parameters.AddWithValue("@id23", t23);
						cmd5.Parameters.AddWithValue("@id24", t24);
						cmd5.Parameters.AddWithValue("@id25", t25);
						cmd5.Parameters.AddWithValue("@k_bolum", secili_bolum);
						cmd5.Parameters.AddWithValue("@kart_grup", secili_grup);
						cmd5.Parameters.AddWithValue("@k_kapi", secili_kapi);
						cmd5.Parameters.AddWithValue("@kapi_say", kapi_say);
						cmd5.Parameters.AddWithValue("@k_girisid", giris_id);
						cmd5.Parameters.AddWithValue("@k_girisrd", giris_rd);
						cmd5.Parameters.AddWithValue("@k_cikisid", cikis_id);
						cmd5.Parameters.AddWithValue("@k_cikisrd", cikis_rd);
						// Rows come back grouped by surname, so consecutive cards in the listing
						// follow soyad order, and each card's days follow in time order.
						using (SqlCeDataReader dr5 = cmd5.ExecuteReader())
						while (dr5.Read())
						{
							kart_no = Convert.ToInt64(dr5[0].ToString());
							if (ilk_satir_okundu == 0)
							{
								ilk_satir_okundu = 1;
								onceki_kart = kart_no;
								gun_tarih = Convert.ToDateTime(dr5[3]);
								ad = dr5[1] + " " + dr5[2];
								bolum = Convert.ToString(dr5[5]);
							}
							if (onceki_kart != kart_no)
							{
								this.listBox6.Items.Add((ad + "                     ").Substring(0, 20) + " " +
									(onceki_kart.ToString(kart_format) + "          ").Substring(0, 10) + " " +
									(bolum + "                    ").Substring(0, 20) + "  " +
									Convert.ToString(giris_saati).Substring(0, 16) + "  " +
									Convert.ToString(cikis_saati).Substring(10, 6) + "  " +
									farksaat.ToString().Substring(0, 8));
								farksaat = Convert.ToDateTime("00:00", this.enGB) - Convert.ToDateTime("00:00", this.enGB);
								beklenen_yon = 1;
								giris_saati = Convert.ToDateTime("00:00", this.enGB);
								cikis_saati = Convert.ToDateTime("00:00", this.enGB);
								onceki_kart = kart_no;
								gun_tarih = Convert.ToDateTime(dr5[3]);
								ad = dr5[1] + " " + dr5[2];
								bolum = Convert.ToString(dr5[5]);
							}
							// A day change here also closes the group under the same card, just as
							// in the other branches.
							if (gun_tarih.ToString().Substring(0, 10) != Convert.ToDateTime(dr5[3]).ToString().Substring(0, 10))
							{
								this.listBox6.Items.Add((ad + "                     ").Substring(0, 20) + " " +
									(onceki_kart.ToString(kart_format) + "          ").Substring(0, 10) + " " +
									(bolum + "                    ").Substring(0, 20) + "  " +
									Convert.ToString(giris_saati).Substring(0, 16) + "  " +
									Convert.ToString(cikis_saati).Substring(10, 6) + "  " +
									farksaat.ToString().Substring(0, 8));
								farksaat = Convert.ToDateTime("00:00", this.enGB) - Convert.ToDateTime("00:00", this.enGB);
								beklenen_yon = 1;
								giris_saati = Convert.ToDateTime("00:00", this.enGB);
								cikis_saati = Convert.ToDateTime("00:00", this.enGB);
								onceki_kart = kart_no;
								gun_tarih = Convert.ToDateTime(dr5[3]);
							}
							int yon;
							if (Convert.ToString(dr5[7]) == "GİRİŞ")
							{
								yon = 1;
							}
							else
							{
								if (Convert.ToString(dr5[7]) == "ÇIKIŞ")
								{
									yon = 2;
								}
								else
								{
									yon = 0;
								}
							}
							// The pairing here matches the other branches: the first entry is kept
							// and the latest exit moves the exit time.
							if (beklenen_yon == yon)
							{
								if (beklenen_yon == 1)
								{
									giris_saati = Convert.ToDateTime(dr5[3]);
									beklenen_yon = 2;
								}
								else
								{
									if (beklenen_yon == 2)
									{
										cikis_saati = Convert.ToDateTime(dr5[3]);
										farksaat = cikis_saati - giris_saati;
										cift_say++;
									}
								}
							}
							cift_toplam += cift_say;
						}
						// The closing line after the reader ends uses the 88-character spacing.
						this.listBox6.Items.Add((ad + "                     ").Substring(0, 20) + " " +
							(onceki_kart.ToString(kart_format) + "          ").Substring(0, 10) + " " +
							(bolum + "                    ").Substring(0, 20) + "  " +
							Convert.ToString(giris_saati).Substring(0, 16) + "  " +
							Convert.ToString(cikis_saati).Substring(10, 6) + "  " +
							farksaat.ToString().Substring(0, 8));
					}
				}
				else if (this.comboBox1.Text == "PLAKA")
				{
					// Orders by the sicil column, then kartno and tarih. sicil is read as ordinal
					// 4 but serves only as a sort key and is never printed.
					using (SqlCeCommand cmd6 = new SqlCeCommand("SELECT kartno,ad,soyad,tarih,sicil,bolum,saat_ucret,reader_tanim,i.fonk FROM kart_hareket ,ipler i where kartno > 0 and (@kartno=0 or kartno=@kartno) and (@kart_grup=0 or kart_grup=@kart_grup) and tarih >= @tarih1 and tarih <= @tarih2 and (@k_id=0 or term_id in (@id1,@id2,@id3,@id4,@id5,@id6,@id7,@id8,@id9,@id10,@id11,@id12,@id13,@id14,@id15,@id16,@id17,@id18,@id19,@id20,@id21,@id22,@id23,@id24,@id25)) and (@k_bolum='' or bolum=@k_bolum)  and kart_grup>0 and  term_id=i.id_no order by sicil,kartno,tarih", cn))
					{
						cmd6.Parameters.AddWithValue("@kartno", secili_kart);
						cmd6.Parameters.AddWithValue("@tarih1", tarih1);
						cmd6.Parameters.AddWithValue("@tarih2", tarih2);
						cmd6.Parameters.AddWithValue("@k_id", terminal_filtre);
						cmd6.Parameters.AddWithValue("@id1", t1);
						cmd6.Parameters.AddWithValue("@id2", t2);
						cmd6.Parameters.AddWithValue("@id3", t3);
						cmd6.Parameters.AddWithValue("@id4", t4);
						cmd6.Parameters.AddWithValue("@id5", t5);
						cmd6.Parameters.AddWithValue("@id6", t6);
						cmd6.Parameters.AddWithValue("@id7", t7);
						cmd6.Parameters.AddWithValue("@id8", t8);
						cmd6.Parameters.AddWithValue("@id9", t9);
						cmd6.Parameters.AddWithValue("@id10", t10);
						cmd6.Parameters.AddWithValue("@id11", t11);
						cmd6.Parameters.AddWithValue("@id12", t12);
						cmd6.Parameters.AddWithValue("@id13", t13);
						cmd6.Parameters.AddWithValue("@id14", t14);
						cmd6.Parameters.AddWithValue("@id15", t15);
						cmd6.Parameters.AddWithValue("@id16", t16);
						cmd6.Parameters.AddWithValue("@id17", t17);
						cmd6.Parameters.AddWithValue("@id18", t18);
						cmd6.Parameters.AddWithValue("@id19", t19);
						cmd6.Parameters.AddWithValue("@id20", t20);
						cmd6.Parameters.AddWithValue("@id21", t21);
						cmd6.Parameters.AddWithValue("@id22", t22);
						cmd6.Parameters.AddWithValue("@id23", t23);
						cmd6.Parameters.AddWithValue("@id24", t24);
						cmd6.Parameters.AddWithValue("@id25", t25);
						cmd6.Parameters.AddWithValue("@k_bolum", secili_bolum);
						cmd6.Parameters.AddWithValue("@kart_grup", secili_grup);
						cmd6.Parameters.AddWithValue("@k_kapi", secili_kapi);
						cmd6.Parameters.AddWithValue("@kapi_say", kapi_say);
						cmd6.Parameters.AddWithValue("@k_girisid", giris_id);
						cmd6.Parameters.AddWithValue("@k_girisrd", giris_rd);
						cmd6.Parameters.AddWithValue("@k_cikisid", cikis_id);
						cmd6.Parameters.AddWithValue("@k_cikisrd", cikis_rd);
						// The reader is walked with the same latch, card check, day check and
						// two-state pairing as above.
						using (SqlCeDataReader dr6 = cmd6.ExecuteReader())
						while (dr6.Read())
						{
							kart_no = Convert.ToInt64(dr6[0].ToString());
							if (ilk_satir_okundu == 0)
							{
								ilk_satir_okundu = 1;
								onceki_kart = kart_no;
								gun_tarih = Convert.ToDateTime(dr6[3]);
								ad = dr6[1] + " " + dr6[2];
								bolum = Convert.ToString(dr6[5]);
							}
							if (onceki_kart != kart_no)
							{
								this.listBox6.Items.Add((ad + "                     ").Substring(0, 20) + " " +
									(onceki_kart.ToString(kart_format) + "          ").Substring(0, 10) + " " +
									(bolum + "                    ").Substring(0, 20) + "  " +
									Convert.ToString(giris_saati).Substring(0, 16) + "  " +
									Convert.ToString(cikis_saati).Substring(10, 6) + "  " +
									farksaat.ToString().Substring(0, 8));
								farksaat = Convert.ToDateTime("00:00", this.enGB) - Convert.ToDateTime("00:00", this.enGB);
								beklenen_yon = 1;
								giris_saati = Convert.ToDateTime("00:00", this.enGB);
								cikis_saati = Convert.ToDateTime("00:00", this.enGB);
								onceki_kart = kart_no;
								gun_tarih = Convert.ToDateTime(dr6[3]);
								ad = dr6[1] + " " + dr6[2];
								bolum = Convert.ToString(dr6[5]);
							}
							// The day comparison depends on the current culture placing a
							// 10-character date first in DateTime.ToString.
							if (gun_tarih.ToString().Substring(0, 10) != Convert.ToDateTime(dr6[3]).ToString().Substring(0, 10))
							{
								this.listBox6.Items.Add((ad + "                     ").Substring(0, 20) + " " +
									(onceki_kart.ToString(kart_format) + "          ").Substring(0, 10) + " " +
									(bolum + "                    ").Substring(0, 20) + "  " +
									Convert.ToString(giris_saati).Substring(0, 16) + "  " +
									Convert.ToString(cikis_saati).Substring(10, 6) + "  " +
									farksaat.ToString().Substring(0, 8));
								farksaat = Convert.ToDateTime("00:00", this.enGB) - Convert.ToDateTime("00:00", this.enGB);
								beklenen_yon = 1;
								giris_saati = Convert.ToDateTime("00:00", this.enGB);
								cikis_saati = Convert.ToDateTime("00:00", this.enGB);
								onceki_kart = kart_no;
								gun_tarih = Convert.ToDateTime(dr6[3]);
							}
							int yon;
							if (Convert.ToString(dr6[7]) == "GİRİŞ")
							{
								yon = 1;
							}
							else
							{
								if (Convert.ToString(dr6[7]) == "ÇIKIŞ")
								{
									yon = 2;
								}
								else
								{
									yon = 0;
								}
							}
							// Rows whose reader_tanim is neither word give yon 0, which never
							// equals beklenen_yon, so they pass through without changing the
							// group.
							if (beklenen_yon == yon)
							{
								if (beklenen_yon == 1)
								{
									giris_saati = Convert.ToDateTime(dr6[3]);
									beklenen_yon = 2;
								}
								else
								{
									if (beklenen_yon == 2)
									{
										cikis_saati = Convert.ToDateTime(dr6[3]);
										farksaat = cikis_saati - giris_saati;
										cift_say++;
									}
								}
							}
							cift_toplam += cift_say;
						}
						// The last group is written here once the rows run out.
						this.listBox6.Items.Add((ad + "                     ").Substring(0, 20) + " " +
							(onceki_kart.ToString(kart_format) + "          ").Substring(0, 10) + " " +
							(bolum + "                    ").Substring(0, 20) + "  " +
							Convert.ToString(giris_saati).Substring(0, 16) + "  " +
							Convert.ToString(cikis_saati).Substring(10, 6) + "  " +
							farksaat.ToString().Substring(0, 8));
					}
				}
				else
				{
					// Any other comboBox1 text lands here. The query is the same as the KARTNO
					// one, sorted by card and then time, but the lines use the 88-character
					// spacing of the name branches.
					using (SqlCeCommand cmd7 = new SqlCeCommand("SELECT kartno,ad,soyad,tarih,sicil,bolum,saat_ucret,reader_tanim,i.fonk FROM kart_hareket ,ipler i where kartno > 0 and (@kartno=0 or kartno=@kartno) and (@kart_grup=0 or kart_grup=@kart_grup) and tarih >= @tarih1 and tarih <= @tarih2 and (@k_id=0 or term_id in (@id1,@id2,@id3,@id4,@id5,@id6,@id7,@id8,@id9,@id10,@id11,@id12,@id13,@id14,@id15,@id16,@id17,@id18,@id19,@id20,@id21,@id22,@id23,@id24,@id25)) and (@k_bolum='' or bolum=@k_bolum)  and kart_grup>0 and  term_id=i.id_no order by kartno,tarih", cn))
					{
						cmd7.Parameters.AddWithValue("@kartno", secili_kart);
						cmd7.Parameters.AddWithValue("@tarih1", tarih1);
						cmd7.Parameters.AddWithValue("@tarih2", tarih2);
						cmd7.Parameters.AddWithValue("@k_id", terminal_filtre);
						cmd7.Parameters.AddWithValue("@id1", t1);
						cmd7.Parameters.AddWithValue("@id2", t2);
						cmd7.Parameters.AddWithValue("@id3", t3);
						cmd7.Parameters.AddWithValue("@id4", t4);
						cmd7.Parameters.AddWithValue("@id5", t5);
						cmd7.Parameters.AddWithValue("@id6", t6);
						cmd7.Parameters.AddWithValue("@id7", t7);
						cmd7.Parameters.AddWithValue("@id8", t8);
						cmd7.Parameters.AddWithValue("@id9", t9);
						cmd7.Parameters.AddWithValue("@id10", t10);
						cmd7.Parameters.AddWithValue("@id11", t11);
						cmd7.Parameters.AddWithValue("@id12", t12);
						cmd7.Parameters.AddWithValue("@id13", t13);
						cmd7.Parameters.AddWithValue("@id14", t14);
						cmd7.Parameters.AddWithValue("@id15", t15);
						cmd7.Parameters.AddWithValue("@id16", t16);
						cmd7.Parameters.AddWithValue("@id17", t17);
						cmd7.Parameters.AddWithValue("@id18", t18);
						cmd7.Parameters.AddWithValue("@id19", t19);
						cmd7.Parameters.AddWithValue("@id20", t20);
						cmd7.Parameters.AddWithValue("@id21", t21);
						cmd7.Parameters.AddWithValue("@id22", t22);
						cmd7.Parameters.AddWithValue("@id23", t23);
						cmd7.Parameters.AddWithValue("@id24", t24);
						cmd7.Parameters.AddWithValue("@id25", t25);
						cmd7.Parameters.AddWithValue("@k_bolum", secili_bolum);
						cmd7.Parameters.AddWithValue("@kart_grup", secili_grup);
						cmd7.Parameters.AddWithValue("@k_kapi", secili_kapi);
						cmd7.Parameters.AddWithValue("@kapi_say", kapi_say);
						cmd7.Parameters.AddWithValue("@k_girisid", giris_id);
						cmd7.Parameters.AddWithValue("@k_girisrd", giris_rd);
						cmd7.Parameters.AddWithValue("@k_cikisid", cikis_id);
						cmd7.Parameters.AddWithValue("@k_cikisrd", cikis_rd);
						// The walk below sees each card's rows in time order, as the ORDER BY
						// guarantees.
						using (SqlCeDataReader dr7 = cmd7.ExecuteReader())
						while (dr7.Read())
						{
							kart_no = Convert.ToInt64(dr7[0].ToString());
							if (ilk_satir_okundu == 0)
							{
								ilk_satir_okundu = 1;
								onceki_kart = kart_no;
								gun_tarih = Convert.ToDateTime(dr7[3]);
								ad = dr7[1] + " " + dr7[2];
								bolum = Convert.ToString(dr7[5]);
							}
							if (onceki_kart != kart_no)
							{
								this.listBox6.Items.Add((ad + "                     ").Substring(0, 20) + " " +
									(onceki_kart.ToString(kart_format) + "          ").Substring(0, 10) + " " +
									(bolum + "                    ").Substring(0, 20) + "  " +
									Convert.ToString(giris_saati).Substring(0, 16) + "  " +
									Convert.ToString(cikis_saati).Substring(10, 6) + "  " +
									farksaat.ToString().Substring(0, 8));
								farksaat = Convert.ToDateTime("00:00", this.enGB) - Convert.ToDateTime("00:00", this.enGB);
								beklenen_yon = 1;
								giris_saati = Convert.ToDateTime("00:00", this.enGB);
								cikis_saati = Convert.ToDateTime("00:00", this.enGB);
								onceki_kart = kart_no;
								gun_tarih = Convert.ToDateTime(dr7[3]);
								ad = dr7[1] + " " + dr7[2];
								bolum = Convert.ToString(dr7[5]);
							}
							// The time columns are cut by position: with a dd.MM.yyyy HH:mm:ss
							// layout, Substring(0, 16) keeps the date with hours and minutes and
							// Substring(10, 6) keeps a space plus HH:mm.
							if (gun_tarih.ToString().Substring(0, 10) != Convert.ToDateTime(dr7[3]).ToString().Substring(0, 10))
							{
								this.listBox6.Items.Add((ad + "                     ").Substring(0, 20) + " " +
									(onceki_kart.ToString(kart_format) + "          ").Substring(0, 10) + " " +
									(bolum + "                    ").Substring(0, 20) + "  " +
									Convert.ToString(giris_saati).Substring(0, 16) + "  " +
									Convert.ToString(cikis_saati).Substring(10, 6) + "  " +
									farksaat.ToString().Substring(0, 8));
								farksaat = Convert.ToDateTime("00:00", this.enGB) - Convert.ToDateTime("00:00", this.enGB);
								beklenen_yon = 1;
								giris_saati = Convert.ToDateTime("00:00", this.enGB);
								cikis_saati = Convert.ToDateTime("00:00", this.enGB);
								onceki_kart = kart_no;
								gun_tarih = Convert.ToDateTime(dr7[3]);
							}
							int yon;
							if (Convert.ToString(dr7[7]) == "GİRİŞ")
							{
								yon = 1;
							}
							else
							{
								if (Convert.ToString(dr7[7]) == "ÇIKIŞ")
								{
									yon = 2;
								}
								else
								{
									yon = 0;
								}
							}
							// farksaat prints through Substring(0, 8), which fits a stay under one
							// day such as 09:00:00.
							if (beklenen_yon == yon)
							{
								if (beklenen_yon == 1)
								{
									giris_saati = Convert.ToDateTime(dr7[3]);
									beklenen_yon = 2;
								}
								else
								{
									if (beklenen_yon == 2)
									{
										cikis_saati = Convert.ToDateTime(dr7[3]);
										farksaat = cikis_saati - giris_saati;
										cift_say++;
									}
								}
							}
							cift_toplam += cift_say;
						}
						// The final Add closes the last group of the report.
						this.listBox6.Items.Add((ad + "                     ").Substring(0, 20) + " " +
							(onceki_kart.ToString(kart_format) + "          ").Substring(0, 10) + " " +
							(bolum + "                    ").Substring(0, 20) + "  " +
							Convert.ToString(giris_saati).Substring(0, 16) + "  " +
							Convert.ToString(cikis_saati).Substring(10, 6) + "  " +
							farksaat.ToString().Substring(0, 8));
					}
				}
				// The check below needs no database, so the connection is closed first; the using
				// block also disposes it.
				cn.Close();
				// cift_toplam sums the running pair count after every row, so it stays 0 only when
				// no entry-then-exit pair was found at all. In that case the listed rows are
				// replaced by a hint to check terminals, cards and dates.
				if (cift_toplam == 0)
				{
					// Clear removes every line, including any left from earlier calls, before the
					// hint is shown.
					this.listBox6.Items.Clear();
					// A blank first line sets the hint apart from the top of the list.
					this.listBox6.Items.Add("");
					this.listBox6.Items.Add("Terminal ID , Kartlar ve Tarih aralığını kontrol ediniz...");
				}
			}
		}
	}
}
