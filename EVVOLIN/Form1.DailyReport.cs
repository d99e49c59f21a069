using System;
using System.Data.SqlServerCe;
using System.Windows.Forms;
namespace EVVOLIN
{
	public partial class Form1 : Form
	{
		/// <summary>
		/// Builds the stay report in listBox6: reads card movements for the selected range and
		/// filters, pairs the first entry with the next exit per card and day, and appends one
		/// fixed-width line for each card/day group.
		/// </summary>
		private void kontgun_oku()
		{
			using (SqlCeConnection cn = new SqlCeConnection(conString))
			{
				cn.Open();
				DateTime tarih1 = dateTimePicker6.Value;
				DateTime tarih2 = dateTimePicker7.Value;
				int toplam_gun = 0;
				int toplam_gun2 = 0;
				// kart_tip is a numeric format string: n zeros left-pad the card number to n
				// digits. For example, "0000" formats 42 as 0042. When textBox152 holds anything
				// other than 1..13, it stays at five digits.
				string kart_tip = "00000";
				// check and check0 start at today 00:00, parsed with the en-GB culture, and go back
				// to it on each card or day change. These values appear in the output if no pair
				// has been found yet.
				DateTime check = Convert.ToDateTime("00:00", this.enGB);
				DateTime check0 = Convert.ToDateTime("00:00", this.enGB);
				DateTime gun_tarih = Convert.ToDateTime("00:00", this.enGB);
				bool flag = textBox152.Text != null;
				bool flag2 = flag;
				if (flag2)
				{
					switch (textBox152.Text)
					{
					case "1":
						kart_tip = "0";
						break;
					case "2":
						kart_tip = "00";
						break;
					case "3":
						kart_tip = "000";
						break;
					case "4":
						kart_tip = "0000";
						break;
					case "5":
						kart_tip = "00000";
						break;
					case "6":
						kart_tip = "000000";
						break;
					case "7":
						kart_tip = "0000000";
						break;
					case "8":
						kart_tip = "00000000";
						break;
					case "9":
						kart_tip = "000000000";
						break;
					case "10":
						kart_tip = "0000000000";
						break;
					case "11":
						kart_tip = "00000000000";
						break;
					case "12":
						kart_tip = "000000000000";
						break;
					case "13":
						kart_tip = "0000000000000";
						break;
					}
				}
				string sz_kapi = "000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000";
				char[] kapi1 = sz_kapi.ToCharArray();
				toplam_gun = 0;
				long kart_no = 0L;
				long onceki_kart = 0L;
				string ad = "";
				string bolum = "";
				long kart_no1 = 0L;
				long kart_grup2 = 0L;
				string kart_bolum1 = "";
				int terminal0 = 0;
				int kapi0 = 0;
				int kapi2 = 0;
				int kapi3 = 0;
				int kapi4 = 0;
				int terminal1 = 0;
				int terminal2 = 0;
				int terminal3 = 0;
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
				// Only the last checked row with a value is kept. It serves just as an "any
				// terminal selected" flag for @k_id, not as a terminal id.
				for (int i = 0; i < this.dataGridView9.RowCount; i++)
				{
					bool flag7 = Convert.ToBoolean(this.dataGridView9[0, i].Value) && this.dataGridView9[1, i].Value != null;
					if (flag7)
					{
						terminal0 = Convert.ToInt16(this.dataGridView9[1, i].Value);
					}
				}
				bool flag8 = terminal0 != 0;
				if (flag8)
				{
					// Marks each checked terminal number in a 99-slot bitmap. A number outside
					// 0..98 throws IndexOutOfRangeException.
					for (int i = 0; i < this.dataGridView9.RowCount; i++)
					{
						bool flag9 = Convert.ToBoolean(this.dataGridView9[0, i].Value);
						if (flag9)
						{
							int n1 = Convert.ToInt32(this.dataGridView9[1, i].Value);
							kapi1[n1] = '1';
						}
					}
					int dt = 0;
					// Collects the checked terminal numbers in ascending order into t1..t25. Any
					// beyond the 25th are dropped, and slots with no terminal stay 0.
					for (int i = 0; i < 99; i++)
					{
						bool flag10 = kapi1[i].ToString() == "1";
						if (flag10)
						{
							dt++;
							bool flag11 = dt == 1;
							if (flag11)
							{
								t1 = i;
							}
							else
							{
								bool flag12 = dt == 2;
								if (flag12)
								{
									t2 = i;
								}
								else
								{
									bool flag13 = dt == 3;
									if (flag13)
									{
										t3 = i;
									}
									else
									{
										bool flag14 = dt == 4;
										if (flag14)
										{
											t4 = i;
										}
										else
										{
											bool flag15 = dt == 5;
											if (flag15)
											{
												t5 = i;
											}
											else
											{
												bool flag16 = dt == 6;
												if (flag16)
												{
													t6 = i;
												}
												else
												{
													bool flag17 = dt == 7;
													if (flag17)
													{
														t7 = i;
													}
													else
													{
														bool flag18 = dt == 8;
														if (flag18)
														{
															t8 = i;
														}
														else
														{
															bool flag19 = dt == 9;
															if (flag19)
															{
																t9 = i;
															}
															else
															{
																bool flag20 = dt == 10;
																if (flag20)
																{
																	t10 = i;
																}
																else
																{
																	bool flag21 = dt == 11;
																	if (flag21)
																	{
																		t11 = i;
																	}
																	else
																	{
																		bool flag22 = dt == 12;
																		if (flag22)
																		{
																			t12 = i;
																		}
																		else
																		{
																			bool flag23 = dt == 13;
																			if (flag23)
																			{
																				t13 = i;
																			}
																			else
																			{
																				bool flag24 = dt == 14;
																				if (flag24)
																				{
																					t14 = i;
																				}
																				else
																				{
																					bool flag25 = dt == 15;
																					if (flag25)
																					{
																						t15 = i;
																					}
																					else
																					{
																						bool flag26 = dt == 16;
																						if (flag26)
																						{
																							t16 = i;
																						}
																						else
																						{
																							bool flag27 = dt == 17;
																							if (flag27)
																							{
																								t17 = i;
																							}
																							else
																							{
																								bool flag28 = dt == 18;
																								if (flag28)
																								{
																									t18 = i;
																								}
																								else
																								{
																									bool flag29 = dt == 19;
																									if (flag29)
																									{
																										t19 = i;
																									}
																									else
																									{
																										bool flag30 = dt == 20;
																										if (flag30)
																										{
																											t20 = i;
																										}
																										else
																										{
																											bool flag31 = dt == 21;
																											if (flag31)
																											{
																												t21 = i;
																											}
																											else
																											{
																												bool flag32 = dt == 22;
																												if (flag32)
																												{
																													t22 = i;
																												}
																												else
																												{
																													bool flag33 = dt == 23;
																													if (flag33)
																													{
																														t23 = i;
																													}
																													else
																													{
																														bool flag34 = dt == 24;
																														if (flag34)
																														{
																															t24 = i;
																														}
																														else
																														{
																															bool flag35 = dt == 25;
																															if (flag35)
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
				// Card, group and department filters each take only the last checked row. Leaving
				// them at their 0 or empty defaults switches the filter off.
				for (int i = 0; i < this.dataGridView10.RowCount; i++)
				{
					bool flag36 = Convert.ToBoolean(this.dataGridView10[0, i].Value) && this.dataGridView10[1, i].Value != null;
					if (flag36)
					{
						kart_no1 = Convert.ToInt64(this.dataGridView10[1, i].Value);
					}
				}
				for (int i = 0; i < this.dataGridView11.RowCount; i++)
				{
					bool flag37 = Convert.ToBoolean(this.dataGridView11[0, i].Value) && this.dataGridView11[1, i].Value != null;
					if (flag37)
					{
						kart_grup2 = Convert.ToInt64(this.dataGridView11[1, i].Value);
					}
				}
				for (int i = 0; i < this.dataGridView12.RowCount; i++)
				{
					bool flag38 = Convert.ToBoolean(this.dataGridView12[0, i].Value) && this.dataGridView12[1, i].Value != null;
					if (flag38)
					{
						kart_bolum1 = Convert.ToString(this.dataGridView12[1, i].Value);
					}
				}
				// Runs the lookup for each checked row in dataGridView8, but only the values from
				// the last row read survive. They are then passed to the query as parameters it
				// does not name.
				for (int i = 0; i < this.dataGridView8.RowCount; i++)
				{
					bool flag39 = Convert.ToBoolean(this.dataGridView8[0, i].Value) && this.dataGridView8[1, i].Value != null;
					if (flag39)
					{
						kapi0 = Convert.ToInt16(this.dataGridView8[1, i].Value);
						using (SqlCeCommand cmd = new SqlCeCommand("SELECT giris_id,giris_rd,cikis_id,cikis_rd FROM kapi where kapi = @kapi  ", cn))
						{
							cmd.Parameters.AddWithValue("@kapi", kapi0);
							using (SqlCeDataReader dr = cmd.ExecuteReader())
							while (dr.Read())
							{
								kapi2 = Convert.ToInt16(dr[0].ToString());
								kapi3 = Convert.ToInt16(dr[1].ToString());
								kapi4 = Convert.ToInt16(dr[2].ToString());
								terminal1 = Convert.ToInt16(dr[3].ToString());
							}
						}
					}
				}
				// terminal2 receives the row count of the kapi table.
				using (SqlCeCommand cmd2 = new SqlCeCommand("SELECT count(kapi) FROM kapi ", cn))
				{
					using (SqlCeDataReader dr2 = cmd2.ExecuteReader())
					while (dr2.Read())
					{
						terminal2 = Convert.ToInt16(dr2[0].ToString());
					}
				}
				toplam_gun = 0;
				int saat0 = 1;
				// TimeSpan.Zero built from two equal times. farksaat.ToString().Substring(0, 8)
				// needs at least 8 characters, so it gives "00:00:00" for zero. A negative span
				// starts with "-" and is cut short.
				TimeSpan farksaat = Convert.ToDateTime("00:00", this.enGB) - Convert.ToDateTime("00:00", this.enGB);
				if (this.comboBox1.Text == "KARTNO")
				{
					// Each filter parameter set to 0 or an empty string disables its condition.
					// When @k_id is 0 the term_id IN list is ignored. Otherwise the unused @idN
					// slots stay 0 and only match a terminal whose id is 0.
					using (SqlCeCommand cmd3 = new SqlCeCommand("SELECT kartno,ad,soyad,tarih,sicil,bolum,saat_ucret,reader_tanim,i.fonk FROM kart_hareket ,ipler i where kartno > 0 and (@kartno=0 or kartno=@kartno) and (@kart_grup=0 or kart_grup=@kart_grup) and tarih >= @tarih1 and tarih <= @tarih2 and (@k_id=0 or term_id in (@id1,@id2,@id3,@id4,@id5,@id6,@id7,@id8,@id9,@id10,@id11,@id12,@id13,@id14,@id15,@id16,@id17,@id18,@id19,@id20,@id21,@id22,@id23,@id24,@id25)) and (@k_bolum='' or bolum=@k_bolum)  and kart_grup>0 and  term_id=i.id_no order by kartno,tarih", cn))
					{
						cmd3.Parameters.AddWithValue("@kartno", kart_no1);
						cmd3.Parameters.AddWithValue("@tarih1", tarih1);
						cmd3.Parameters.AddWithValue("@tarih2", tarih2);
						cmd3.Parameters.AddWithValue("@k_id", terminal0);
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
						cmd3.Parameters.AddWithValue("@k_bolum", kart_bolum1);
						cmd3.Parameters.AddWithValue("@kart_grup", kart_grup2);
						// These parameters are not named in the query text. They are added to the
						// collection anyway.
						cmd3.Parameters.AddWithValue("@k_kapi", kapi0);
						cmd3.Parameters.AddWithValue("@kapi_say", terminal2);
						cmd3.Parameters.AddWithValue("@k_girisid", kapi2);
						cmd3.Parameters.AddWithValue("@k_girisrd", kapi3);
						cmd3.Parameters.AddWithValue("@k_cikisid", kapi4);
						cmd3.Parameters.AddWithValue("@k_cikisrd", terminal1);
						using (SqlCeDataReader dr3 = cmd3.ExecuteReader())
						while (dr3.Read())
						{
							kart_no = Convert.ToInt64(dr3[0].ToString());
							// terminal3 is a first-row latch: it seeds the previous card, the day
							// and the name from the first row so the change checks below do not
							// flush an empty line.
							bool flag41 = terminal3 == 0;
							if (flag41)
							{
								terminal3 = 1;
								onceki_kart = kart_no;
								gun_tarih = Convert.ToDateTime(dr3[3]);
								ad = Convert.ToString(dr3[1] + " " + dr3[2]);
								bolum = Convert.ToString(dr3[5]);
							}
							bool flag42 = onceki_kart != kart_no;
							if (flag42)
							{
								// Flushes the finished card's line before switching to the new
								// card. Name and department are padded and cut to 20 characters,
								// and the card number to 10.
								this.listBox6.Items.Add((ad + "                     ").Substring(0, 20) + " " +
									(onceki_kart.ToString(kart_tip) + "          ").Substring(0, 10) +
									(bolum + "                    ").Substring(0, 20) + " " +
									Convert.ToString(check).Substring(0, 16) + " " +
									Convert.ToString(check0).Substring(10, 6) + " " +
									farksaat.ToString().Substring(0, 8));
								// Resetting farksaat, saat0, check and check0 starts a new group
								// waiting for an entry. ad and bolum are refreshed only when the card changes,
								// not on a day change.
								farksaat = Convert.ToDateTime("00:00", this.enGB) - Convert.ToDateTime("00:00", this.enGB);
								saat0 = 1;
								check = Convert.ToDateTime("00:00", this.enGB);
								check0 = Convert.ToDateTime("00:00", this.enGB);
								onceki_kart = kart_no;
								gun_tarih = Convert.ToDateTime(dr3[3]);
								ad = Convert.ToString(dr3[1] + " " + dr3[2]);
								bolum = Convert.ToString(dr3[5]);
							}
							// The day comparison uses the first 10 characters of the
							// current-culture date string, so it depends on the date part of the
							// format being exactly 10 characters long. If the culture writes
							// shorter dates, the slice also takes in part of the time.
							bool flag43 = gun_tarih.ToString().Substring(0, 10) != Convert.ToDateTime(dr3[3]).ToString().Substring(0, 10);
							if (flag43)
							{
								this.listBox6.Items.Add((ad + "                     ").Substring(0, 20) + " " +
									(onceki_kart.ToString(kart_tip) + "          ").Substring(0, 10) +
									(bolum + "                    ").Substring(0, 20) + " " +
									Convert.ToString(check).Substring(0, 16) + " " +
									Convert.ToString(check0).Substring(10, 6) + " " +
									farksaat.ToString().Substring(0, 8));
								farksaat = Convert.ToDateTime("00:00", this.enGB) - Convert.ToDateTime("00:00", this.enGB);
								saat0 = 1;
								check = Convert.ToDateTime("00:00", this.enGB);
								check0 = Convert.ToDateTime("00:00", this.enGB);
								// onceki_kart is reassigned even though it equals kart_no after
								// the card check above. The day change keeps the current person.
								onceki_kart = kart_no;
								gun_tarih = Convert.ToDateTime(dr3[3]);
							}
							// reader_tanim must match these Turkish uppercase words exactly,
							// dotted İ included, because the comparison is ordinal. Any other text
							// counts as state 0 and never matches saat0.
							bool flag44 = Convert.ToString(dr3[7]) == "GİRİŞ";
							int saat;
							if (flag44)
							{
								saat = 1;
							}
							else
							{
								bool flag45 = Convert.ToString(dr3[7]) == "ÇIKIŞ";
								if (flag45)
								{
									saat = 2;
								}
								else
								{
									saat = 0;
								}
							}
							// Only a row that matches the expected state advances the state. With
							// saat0 = 1 the first entry sets check, then with saat0 = 2 each later
							// exit overwrites check0. For example, entries at 08:00 and 08:05
							// followed by exits at 12:00 and 17:00 give 08:00 to 17:00 with a stay
							// of 09:00:00.
							bool flag46 = saat0 == saat;
							if (flag46)
							{
								bool flag47 = saat0 == 1;
								if (flag47)
								{
									check = Convert.ToDateTime(dr3[3]);
									saat0 = 2;
								}
								else
								{
									bool flag48 = saat0 == 2;
									if (flag48)
									{
										check0 = Convert.ToDateTime(dr3[3]);
										// Every matching exit increments toplam_gun, so the count
										// goes up once for each exit row after the first entry in
										// a group.
										farksaat = check0 - check;
										toplam_gun++;
									}
								}
							}
							// Adds the running pair count on every row, not just the increments,
							// so the total grows much faster than the number of pairs. It is only
							// ever compared against zero.
							toplam_gun2 += toplam_gun;
						}
						// After the reader ends, the last group is flushed. An empty result still
						// adds one line, built from blank name and department strings, card 0 and
						// the default times.
						this.listBox6.Items.Add((ad + "                     ").Substring(0, 20) + " " +
							(onceki_kart.ToString(kart_tip) + "          ").Substring(0, 10) +
							(bolum + "                    ").Substring(0, 20) + " " +
							Convert.ToString(check).Substring(0, 16) + " " +
							Convert.ToString(check0).Substring(10, 6) + " " +
							farksaat.ToString().Substring(0, 8));
					}
				}
				else if (this.comboBox1.Text == "AD")
				{
					// Same flow as the KARTNO branch, ordered by first name. The fields here are
					// separated by wider gaps, so the columns do not line up with KARTNO output.
					using (SqlCeCommand cmd4 = new SqlCeCommand("SELECT kartno,ad,soyad,tarih,sicil,bolum,saat_ucret,reader_tanim,i.fonk FROM kart_hareket ,ipler i where kartno > 0 and (@kartno=0 or kartno=@kartno) and (@kart_grup=0 or kart_grup=@kart_grup) and tarih >= @tarih1 and tarih <= @tarih2 and (@k_id=0 or term_id in (@id1,@id2,@id3,@id4,@id5,@id6,@id7,@id8,@id9,@id10,@id11,@id12,@id13,@id14,@id15,@id16,@id17,@id18,@id19,@id20,@id21,@id22,@id23,@id24,@id25)) and (@k_bolum='' or bolum=@k_bolum)  and kart_grup>0 and  term_id=i.id_no order by ad,kartno,tarih", cn))
					{
						cmd4.Parameters.AddWithValue("@kartno", kart_no1);
						cmd4.Parameters.AddWithValue("@tarih1", tarih1);
						cmd4.Parameters.AddWithValue("@tarih2", tarih2);
						cmd4.Parameters.AddWithValue("@k_id", terminal0);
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
						cmd4.Parameters.AddWithValue("@k_bolum", kart_bolum1);
						cmd4.Parameters.AddWithValue("@kart_grup", kart_grup2);
						cmd4.Parameters.AddWithValue("@k_kapi", kapi0);
						cmd4.Parameters.AddWithValue("@kapi_say", terminal2);
						cmd4.Parameters.AddWithValue("@k_girisid", kapi2);
						cmd4.Parameters.AddWithValue("@k_girisrd", kapi3);
						cmd4.Parameters.AddWithValue("@k_cikisid", kapi4);
						cmd4.Parameters.AddWithValue("@k_cikisrd", terminal1);
						using (SqlCeDataReader dr4 = cmd4.ExecuteReader())
						while (dr4.Read())
						{
							kart_no = Convert.ToInt64(dr4[0].ToString());
							bool flag50 = terminal3 == 0;
							if (flag50)
							{
								terminal3 = 1;
								onceki_kart = kart_no;
								gun_tarih = Convert.ToDateTime(dr4[3]);
								ad = Convert.ToString(dr4[1] + " " + dr4[2]);
								bolum = Convert.ToString(dr4[5]);
							}
							bool flag51 = onceki_kart != kart_no;
							if (flag51)
							{
								this.listBox6.Items.Add((ad + "                     ").Substring(0, 20) + " " +
									(onceki_kart.ToString(kart_tip) + "          ").Substring(0, 10) + " " +
									(bolum + "                    ").Substring(0, 20) + "  " +
									Convert.ToString(check).Substring(0, 16) + "  " +
									Convert.ToString(check0).Substring(10, 6) + "  " +
									farksaat.ToString().Substring(0, 8));
								farksaat = Convert.ToDateTime("00:00", this.enGB) - Convert.ToDateTime("00:00", this.enGB);
								saat0 = 1;
								check = Convert.ToDateTime("00:00", this.enGB);
								check0 = Convert.ToDateTime("00:00", this.enGB);
								onceki_kart = kart_no;
								gun_tarih = Convert.ToDateTime(dr4[3]);
								ad = Convert.ToString(dr4[1] + " " + dr4[2]);
								bolum = Convert.ToString(dr4[5]);
							}
							bool flag52 = gun_tarih.ToString().Substring(0, 10) != Convert.ToDateTime(dr4[3]).ToString().Substring(0, 10);
							if (flag52)
							{
								this.listBox6.Items.Add((ad + "                     ").Substring(0, 20) + " " +
									(onceki_kart.ToString(kart_tip) + "          ").Substring(0, 10) + " " +
									(bolum + "                    ").Substring(0, 20) + "  " +
									Convert.ToString(check).Substring(0, 16) + "  " +
									Convert.ToString(check0).Substring(10, 6) + "  " +
									farksaat.ToString().Substring(0, 8));
								farksaat = Convert.ToDateTime("00:00", this.enGB) - Convert.ToDateTime("00:00", this.enGB);
								saat0 = 1;
								check = Convert.ToDateTime("00:00", this.enGB);
								check0 = Convert.ToDateTime("00:00", this.enGB);
								onceki_kart = kart_no;
								gun_tarih = Convert.ToDateTime(dr4[3]);
							}
							bool flag53 = Convert.ToString(dr4[7]) == "GİRİŞ";
							int saat;
							if (flag53)
							{
								saat = 1;
							}
							else
							{
								bool flag54 = Convert.ToString(dr4[7]) == "ÇIKIŞ";
								if (flag54)
								{
									saat = 2;
								}
								else
								{
									saat = 0;
								}
							}
							bool flag55 = saat0 == saat;
							if (flag55)
							{
								bool flag56 = saat0 == 1;
								if (flag56)
								{
									check = Convert.ToDateTime(dr4[3]);
									saat0 = 2;
								}
								else
								{
									bool flag57 = saat0 == 2;
									if (flag57)
									{
										check0 = Convert.ToDateTime(dr4[3]);
										farksaat = check0 - check;
										toplam_gun++;
									}
								}
							}
							toplam_gun2 += toplam_gun;
						}
						this.listBox6.Items.Add((ad + "                     ").Substring(0, 20) + " " +
							(onceki_kart.ToString(kart_tip) + "          ").Substring(0, 10) + " " +
							(bolum + "                    ").Substring(0, 20) + "  " +
							Convert.ToString(check).Substring(0, 16) + "  " +
							Convert.ToString(check0).Substring(10, 6) + "  " +
							farksaat.ToString().Substring(0, 8));
					}
				}
				else if (this.comboBox1.Text == "SOYAD")
				{
					using (SqlCeCommand cmd5 = new SqlCeCommand("SELECT kartno,ad,soyad,tarih,sicil,bolum,saat_ucret,reader_tanim,i.fonk FROM kart_hareket ,ipler i where kartno > 0 and (@kartno=0 or kartno=@kartno) and (@kart_grup=0 or kart_grup=@kart_grup) and tarih >= @tarih1 and tarih <= @tarih2 and (@k_id=0 or term_id in (@id1,@id2,@id3,@id4,@id5,@id6,@id7,@id8,@id9,@id10,@id11,@id12,@id13,@id14,@id15,@id16,@id17,@id18,@id19,@id20,@id21,@id22,@id23,@id24,@id25)) and (@k_bolum='' or bolum=@k_bolum)  and kart_grup>0 and  term_id=i.id_no order by soyad,kartno,tarih", cn))
					{
						cmd5.Parameters.AddWithValue("@kartno", kart_no1);
						cmd5.Parameters.AddWithValue("@tarih1", tarih1);
						cmd5.Parameters.AddWithValue("@tarih2", tarih2);
						cmd5.Parameters.AddWithValue("@k_id", terminal0);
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
						cmd5.Parameters.AddWithValue("@k_bolum", kart_bolum1);
						cmd5.Parameters.AddWithValue("@kart_grup", kart_grup2);
						cmd5.Parameters.AddWithValue("@k_kapi", kapi0);
						cmd5.Parameters.AddWithValue("@kapi_say", terminal2);
						cmd5.Parameters.AddWithValue("@k_girisid", kapi2);
						cmd5.Parameters.AddWithValue("@k_girisrd", kapi3);
						cmd5.Parameters.AddWithValue("@k_cikisid", kapi4);
						cmd5.Parameters.AddWithValue("@k_cikisrd", terminal1);
						using (SqlCeDataReader dr5 = cmd5.ExecuteReader())
						while (dr5.Read())
						{
							kart_no = Convert.ToInt64(dr5[0].ToString());
							bool flag59 = terminal3 == 0;
							if (flag59)
							{
								terminal3 = 1;
								onceki_kart = kart_no;
								gun_tarih = Convert.ToDateTime(dr5[3]);
								ad = Convert.ToString(dr5[1] + " " + dr5[2]);
								bolum = Convert.ToString(dr5[5]);
							}
							bool flag60 = onceki_kart != kart_no;
							if (flag60)
							{
								this.listBox6.Items.Add((ad + "                     ").Substring(0, 20) + " " +
									(onceki_kart.ToString(kart_tip) + "          ").Substring(0, 10) + " " +
									(bolum + "                    ").Substring(0, 20) + "  " +
									Convert.ToString(check).Substring(0, 16) + "  " +
									Convert.ToString(check0).Substring(10, 6) + "  " +
									farksaat.ToString().Substring(0, 8));
								farksaat = Convert.ToDateTime("00:00", this.enGB) - Convert.ToDateTime("00:00", this.enGB);
								saat0 = 1;
								check = Convert.ToDateTime("00:00", this.enGB);
								check0 = Convert.ToDateTime("00:00", this.enGB);
								onceki_kart = kart_no;
								gun_tarih = Convert.ToDateTime(dr5[3]);
								ad = Convert.ToString(dr5[1] + " " + dr5[2]);
								bolum = Convert.ToString(dr5[5]);
							}
							bool flag61 = gun_tarih.ToString().Substring(0, 10) != Convert.ToDateTime(dr5[3]).ToString().Substring(0, 10);
							if (flag61)
							{
								this.listBox6.Items.Add((ad + "                     ").Substring(0, 20) + " " +
									(onceki_kart.ToString(kart_tip) + "          ").Substring(0, 10) + " " +
									(bolum + "                    ").Substring(0, 20) + "  " +
									Convert.ToString(check).Substring(0, 16) + "  " +
									Convert.ToString(check0).Substring(10, 6) + "  " +
									farksaat.ToString().Substring(0, 8));
								farksaat = Convert.ToDateTime("00:00", this.enGB) - Convert.ToDateTime("00:00", this.enGB);
								saat0 = 1;
								check = Convert.ToDateTime("00:00", this.enGB);
								check0 = Convert.ToDateTime("00:00", this.enGB);
								onceki_kart = kart_no;
								gun_tarih = Convert.ToDateTime(dr5[3]);
							}
							bool flag62 = Convert.ToString(dr5[7]) == "GİRİŞ";
							int saat;
							if (flag62)
							{
								saat = 1;
							}
							else
							{
								bool flag63 = Convert.ToString(dr5[7]) == "ÇIKIŞ";
								if (flag63)
								{
									saat = 2;
								}
								else
								{
									saat = 0;
								}
							}
							bool flag64 = saat0 == saat;
							if (flag64)
							{
								bool flag65 = saat0 == 1;
								if (flag65)
								{
									check = Convert.ToDateTime(dr5[3]);
									saat0 = 2;
								}
								else
								{
									bool flag66 = saat0 == 2;
									if (flag66)
									{
										check0 = Convert.ToDateTime(dr5[3]);
										farksaat = check0 - check;
										toplam_gun++;
									}
								}
							}
							toplam_gun2 += toplam_gun;
						}
						this.listBox6.Items.Add((ad + "                     ").Substring(0, 20) + " " +
							(onceki_kart.ToString(kart_tip) + "          ").Substring(0, 10) + " " +
							(bolum + "                    ").Substring(0, 20) + "  " +
							Convert.ToString(check).Substring(0, 16) + "  " +
							Convert.ToString(check0).Substring(10, 6) + "  " +
							farksaat.ToString().Substring(0, 8));
					}
				}
				else if (this.comboBox1.Text == "PLAKA")
				{
					// PLAKA orders by sicil, then card and time. Within a card, rows must stay in
					// time order for the pairing to work.
					using (SqlCeCommand cmd6 = new SqlCeCommand("SELECT kartno,ad,soyad,tarih,sicil,bolum,saat_ucret,reader_tanim,i.fonk FROM kart_hareket ,ipler i where kartno > 0 and (@kartno=0 or kartno=@kartno) and (@kart_grup=0 or kart_grup=@kart_grup) and tarih >= @tarih1 and tarih <= @tarih2 and (@k_id=0 or term_id in (@id1,@id2,@id3,@id4,@id5,@id6,@id7,@id8,@id9,@id10,@id11,@id12,@id13,@id14,@id15,@id16,@id17,@id18,@id19,@id20,@id21,@id22,@id23,@id24,@id25)) and (@k_bolum='' or bolum=@k_bolum)  and kart_grup>0 and  term_id=i.id_no order by sicil,kartno,tarih", cn))
					{
						cmd6.Parameters.AddWithValue("@kartno", kart_no1);
						cmd6.Parameters.AddWithValue("@tarih1", tarih1);
						cmd6.Parameters.AddWithValue("@tarih2", tarih2);
						cmd6.Parameters.AddWithValue("@k_id", terminal0);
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
						cmd6.Parameters.AddWithValue("@k_bolum", kart_bolum1);
						cmd6.Parameters.AddWithValue("@kart_grup", kart_grup2);
						cmd6.Parameters.AddWithValue("@k_kapi", kapi0);
						cmd6.Parameters.AddWithValue("@kapi_say", terminal2);
						cmd6.Parameters.AddWithValue("@k_girisid", kapi2);
						cmd6.Parameters.AddWithValue("@k_girisrd", kapi3);
						cmd6.Parameters.AddWithValue("@k_cikisid", kapi4);
						cmd6.Parameters.AddWithValue("@k_cikisrd", terminal1);
						using (SqlCeDataReader dr6 = cmd6.ExecuteReader())
						while (dr6.Read())
						{
							kart_no = Convert.ToInt64(dr6[0].ToString());
							bool flag68 = terminal3 == 0;
							if (flag68)
							{
								terminal3 = 1;
								onceki_kart = kart_no;
								gun_tarih = Convert.ToDateTime(dr6[3]);
								ad = Convert.ToString(dr6[1] + " " + dr6[2]);
								bolum = Convert.ToString(dr6[5]);
							}
							bool flag69 = onceki_kart != kart_no;
							if (flag69)
							{
								this.listBox6.Items.Add((ad + "                     ").Substring(0, 20) + " " +
									(onceki_kart.ToString(kart_tip) + "          ").Substring(0, 10) + " " +
									(bolum + "                    ").Substring(0, 20) + "  " +
									Convert.ToString(check).Substring(0, 16) + "  " +
									Convert.ToString(check0).Substring(10, 6) + "  " +
									farksaat.ToString().Substring(0, 8));
								farksaat = Convert.ToDateTime("00:00", this.enGB) - Convert.ToDateTime("00:00", this.enGB);
								saat0 = 1;
								check = Convert.ToDateTime("00:00", this.enGB);
								check0 = Convert.ToDateTime("00:00", this.enGB);
								onceki_kart = kart_no;
								gun_tarih = Convert.ToDateTime(dr6[3]);
								ad = Convert.ToString(dr6[1] + " " + dr6[2]);
								bolum = Convert.ToString(dr6[5]);
							}
							bool flag70 = gun_tarih.ToString().Substring(0, 10) != Convert.ToDateTime(dr6[3]).ToString().Substring(0, 10);
							if (flag70)
							{
								this.listBox6.Items.Add((ad + "                     ").Substring(0, 20) + " " +
									(onceki_kart.ToString(kart_tip) + "          ").Substring(0, 10) + " " +
									(bolum + "                    ").Substring(0, 20) + "  " +
									Convert.ToString(check).Substring(0, 16) + "  " +
									Convert.ToString(check0).Substring(10, 6) + "  " +
									farksaat.ToString().Substring(0, 8));
								farksaat = Convert.ToDateTime("00:00", this.enGB) - Convert.ToDateTime("00:00", this.enGB);
								saat0 = 1;
								check = Convert.ToDateTime("00:00", this.enGB);
								check0 = Convert.ToDateTime("00:00", this.enGB);
								onceki_kart = kart_no;
								gun_tarih = Convert.ToDateTime(dr6[3]);
							}
							bool flag71 = Convert.ToString(dr6[7]) == "GİRİŞ";
							int saat;
							if (flag71)
							{
								saat = 1;
							}
							else
							{
								bool flag72 = Convert.ToString(dr6[7]) == "ÇIKIŞ";
								if (flag72)
								{
									saat = 2;
								}
								else
								{
									saat = 0;
								}
							}
							bool flag73 = saat0 == saat;
							if (flag73)
							{
								bool flag74 = saat0 == 1;
								if (flag74)
								{
									check = Convert.ToDateTime(dr6[3]);
									saat0 = 2;
								}
								else
								{
									bool flag75 = saat0 == 2;
									if (flag75)
									{
										check0 = Convert.ToDateTime(dr6[3]);
										farksaat = check0 - check;
										toplam_gun++;
									}
								}
							}
							toplam_gun2 += toplam_gun;
						}
						this.listBox6.Items.Add((ad + "                     ").Substring(0, 20) + " " +
							(onceki_kart.ToString(kart_tip) + "          ").Substring(0, 10) + " " +
							(bolum + "                    ").Substring(0, 20) + "  " +
							Convert.ToString(check).Substring(0, 16) + "  " +
							Convert.ToString(check0).Substring(10, 6) + "  " +
							farksaat.ToString().Substring(0, 8));
					}
				}
				else
				{
					// Any other selection falls back to card order. This uses the same query as
					// KARTNO but the wider column spacing.
					using (SqlCeCommand cmd7 = new SqlCeCommand("SELECT kartno,ad,soyad,tarih,sicil,bolum,saat_ucret,reader_tanim,i.fonk FROM kart_hareket ,ipler i where kartno > 0 and (@kartno=0 or kartno=@kartno) and (@kart_grup=0 or kart_grup=@kart_grup) and tarih >= @tarih1 and tarih <= @tarih2 and (@k_id=0 or term_id in (@id1,@id2,@id3,@id4,@id5,@id6,@id7,@id8,@id9,@id10,@id11,@id12,@id13,@id14,@id15,@id16,@id17,@id18,@id19,@id20,@id21,@id22,@id23,@id24,@id25)) and (@k_bolum='' or bolum=@k_bolum)  and kart_grup>0 and  term_id=i.id_no order by kartno,tarih", cn))
					{
						cmd7.Parameters.AddWithValue("@kartno", kart_no1);
						cmd7.Parameters.AddWithValue("@tarih1", tarih1);
						cmd7.Parameters.AddWithValue("@tarih2", tarih2);
						cmd7.Parameters.AddWithValue("@k_id", terminal0);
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
						cmd7.Parameters.AddWithValue("@k_bolum", kart_bolum1);
						cmd7.Parameters.AddWithValue("@kart_grup", kart_grup2);
						cmd7.Parameters.AddWithValue("@k_kapi", kapi0);
						cmd7.Parameters.AddWithValue("@kapi_say", terminal2);
						cmd7.Parameters.AddWithValue("@k_girisid", kapi2);
						cmd7.Parameters.AddWithValue("@k_girisrd", kapi3);
						cmd7.Parameters.AddWithValue("@k_cikisid", kapi4);
						cmd7.Parameters.AddWithValue("@k_cikisrd", terminal1);
						using (SqlCeDataReader dr7 = cmd7.ExecuteReader())
						while (dr7.Read())
						{
							kart_no = Convert.ToInt64(dr7[0].ToString());
							bool flag76 = terminal3 == 0;
							if (flag76)
							{
								terminal3 = 1;
								onceki_kart = kart_no;
								gun_tarih = Convert.ToDateTime(dr7[3]);
								ad = Convert.ToString(dr7[1] + " " + dr7[2]);
								bolum = Convert.ToString(dr7[5]);
							}
							bool flag77 = onceki_kart != kart_no;
							if (flag77)
							{
								this.listBox6.Items.Add((ad + "                     ").Substring(0, 20) + " " +
									(onceki_kart.ToString(kart_tip) + "          ").Substring(0, 10) + " " +
									(bolum + "                    ").Substring(0, 20) + "  " +
									Convert.ToString(check).Substring(0, 16) + "  " +
									Convert.ToString(check0).Substring(10, 6) + "  " +
									farksaat.ToString().Substring(0, 8));
								farksaat = Convert.ToDateTime("00:00", this.enGB) - Convert.ToDateTime("00:00", this.enGB);
								saat0 = 1;
								check = Convert.ToDateTime("00:00", this.enGB);
								check0 = Convert.ToDateTime("00:00", this.enGB);
								onceki_kart = kart_no;
								gun_tarih = Convert.ToDateTime(dr7[3]);
								ad = Convert.ToString(dr7[1] + " " + dr7[2]);
								bolum = Convert.ToString(dr7[5]);
							}
							bool flag78 = gun_tarih.ToString().Substring(0, 10) != Convert.ToDateTime(dr7[3]).ToString().Substring(0, 10);
							if (flag78)
							{
								this.listBox6.Items.Add((ad + "                     ").Substring(0, 20) + " " +
									(onceki_kart.ToString(kart_tip) + "          ").Substring(0, 10) + " " +
									(bolum + "                    ").Substring(0, 20) + "  " +
									Convert.ToString(check).Substring(0, 16) + "  " +
									Convert.ToString(check0).Substring(10, 6) + "  " +
									farksaat.ToString().Substring(0, 8));
								farksaat = Convert.ToDateTime("00:00", this.enGB) - Convert.ToDateTime("00:00", this.enGB);
								saat0 = 1;
								check = Convert.ToDateTime("00:00", this.enGB);
								check0 = Convert.ToDateTime("00:00", this.enGB);
								onceki_kart = kart_no;
								gun_tarih = Convert.ToDateTime(dr7[3]);
							}
							bool flag79 = Convert.ToString(dr7[7]) == "GİRİŞ";
							int saat;
							if (flag79)
							{
								saat = 1;
							}
							else
							{
								bool flag80 = Convert.ToString(dr7[7]) == "ÇIKIŞ";
								if (flag80)
								{
									saat = 2;
								}
								else
								{
									saat = 0;
								}
							}
							bool flag81 = saat0 == saat;
							if (flag81)
							{
								bool flag82 = saat0 == 1;
								if (flag82)
								{
									check = Convert.ToDateTime(dr7[3]);
									saat0 = 2;
								}
								else
								{
									bool flag83 = saat0 == 2;
									if (flag83)
									{
										check0 = Convert.ToDateTime(dr7[3]);
										farksaat = check0 - check;
										toplam_gun++;
									}
								}
							}
							toplam_gun2 += toplam_gun;
						}
						this.listBox6.Items.Add((ad + "                     ").Substring(0, 20) + " " +
							(onceki_kart.ToString(kart_tip) + "          ").Substring(0, 10) + " " +
							(bolum + "                    ").Substring(0, 20) + "  " +
							Convert.ToString(check).Substring(0, 16) + "  " +
							Convert.ToString(check0).Substring(10, 6) + "  " +
							farksaat.ToString().Substring(0, 8));
					}
				}
				cn.Close();
				// toplam_gun2 sums the running pair count after every row, so it stays 0 only when
				// no entry-then-exit pair was found at all. In that case the listed rows are
				// replaced by a hint to check terminals, cards and dates.
				bool flag84 = toplam_gun2 == 0;
				if (flag84)
				{
					this.listBox6.Items.Clear();
					this.listBox6.Items.Add("");
					this.listBox6.Items.Add("Terminal ID , Kartlar ve Tarih aralığını kontrol ediniz...");
				}
			}
		}
	}
}
