/*
 * Loads application users into dataGridView3 and deletes them on right-click, gates two tabs of
 * tabControl1, and uploads one card group to every terminal listed in dataGridView1. For the
 * upload, kart_grup_detaylari reads the kart_grup_detay rows and the kart_grup row of the group
 * typed in textBox143 and packs them into ReaderGroupBuffer. button56_Click_1 then wraps that
 * buffer in the ethtx511 frame with a byte-sum checksum and sends it over a fresh TcpClient per
 * terminal. The methods share form fields: CardGroupData and t_grup as scratch space,
 * ReaderGroupBuffer between the two upload steps, and the tcpClient array indexed by nbag, which
 * dataGridView13_VisibleChanged also closes. The frame copies ReaderGroupBuffer as it stands, so
 * kart_grup_detaylari must succeed before each send.
 */
using System;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Data.SqlServerCe;


namespace EVVOLIN
 {
	/// <summary>
	/// Summary description for Form1.
	/// </summary>
	public partial class Form1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Holds the decoded values of one kart_grup_detay row; kart_grup_detaylari fills fields
		/// with these names on CardGroupData. The field order here has no effect on what is sent,
		/// because t_grup is filled field by field in its own order.
		/// </summary>
		struct RGRUP
 			{
			/// <summary>
			/// Flag byte built from eight boolean columns, one bit each, and sent as the first byte
			/// of a 45-byte slot.
			/// </summary>
			public byte kont;
			/// <summary>
			/// These counters are sent low byte first and must lie in 0..32767, since a negative
			/// value makes the %256 byte conversion throw.
			/// </summary>
			public Int16 gkontur;   //  2 byte
			public Int16 ggecis;    //  2 byte
			public Int16 gsure;     //  2 byte
			public Int16 kapasite;  
			/// <summary>
			/// saatN1/dakN1 and saatN2/dakN2 hold the hour and minute of the two time columns of
			/// window N, for N from 1 to 6.
			/// </summary>
			public byte saat11;
			public byte saat32;
    public byte saat12;
    public byte saat21;

			public byte dak11;
			public byte dak32;
    public byte dak12;
    public byte dak21;


    public byte saat22;
    public byte saat31;

			public byte dak22;
			public byte dak31;

    public byte saat41;
    public byte saat51;

    public byte saat42;
    public byte saat52;

			public byte dak41;
			public byte dak51;

			public byte dak42;
			public byte dak52;

    public byte saat61;

    /// <summary>
    /// saatNk holds kontorN of window N as one byte, so kontorN must be 0..255.
    /// </summary>
    public byte saat1k;

    public byte saat62;
    public byte saat2k;

			public byte dak61;
			public byte dak1k;
			public byte dak62;
			public byte dak2k;

			public byte saat3k;
    public byte saat6k;

			public byte dak3k;
			public byte dak6k;

    public byte saat4k;
    public byte saat5k;
			public byte dak4k;
			public byte dak5k;
			/// <summary>
			/// saatNh holds gun_gecisN as a bit mask built from its first seven characters.
			/// </summary>
			public byte saat1h;
			public byte saat3h;
			public byte saat5h;

			public byte saat2h;
			public byte saat4h;
			public byte saat6h;
		}

		/// <summary>
		/// Appends one dataGridView3 row per KULLANICI row in user-name order: column 0 the name, 1
		/// a fixed mask in place of the password, 2 tarih, 3 to 8 check boxes from sistemler, 9
		/// aciklama.
		/// </summary>
		private void kullanici_oku()
		{
		  using (SqlCeConnection conn = new SqlCeConnection(conString))
            {
				conn.Open();          
			  	using (SqlCeCommand cmd = new SqlCeCommand("SELECT kullanici,sifre,tarih,sistemler,aciklama FROM KULLANICI order by kullanici",conn))
    				{
					SqlCeDataReader reader = cmd.ExecuteReader();
						// j is the index of the row just added only when the grid holds no data
						// rows before the call; otherwise values land on earlier rows.
						int j=0;
					
					
        				while (reader.Read())
						{ 
							dataGridView3.Rows.Add();
							dataGridView3[0,j].Value= reader[0]; //kullanici adi
 							dataGridView3[1,j].Value= "******"; //kullanici sifre
 							dataGridView3[2,j].Value= reader[2]; //tarih
 							dataGridView3[9,j].Value= reader[4]; //aciklama
							string sistemler=reader[3].ToString();
							int sutn;
							// sistemler is read one character per column, position 0 setting
							// column 3 through position 5 setting column 8; "1" checks the box and
							// any other character clears it. Example: "101100" checks columns 3, 5
							// and 6. A value shorter than six characters makes the indexing throw.
							char[] yetkiler = sistemler.ToCharArray();
								for (sutn=3;sutn<9;sutn++)
									{
										if (yetkiler[sutn-3].ToString()=="1")
										{
											dataGridView3[sutn,j].Value=true;
										}
										else
										{
											dataGridView3[sutn,j].Value=false;
										}
									}
						j=j+1;
						}
						conn.Close();
					}		
				}		
		}


 		/// <summary>
 		/// A right click asks for confirmation, deletes the user of the current row from the
 		/// KULLANICI table, then removes that row from the grid.
 		/// </summary>
 		private void dataGridView3_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
			{
				if (e.Button == MouseButtons.Right)
				{  
					// The new-row placeholder is no stored user and cannot be removed.
					if (dataGridView3.CurrentRow == null || dataGridView3.CurrentRow.IsNewRow)
					{
						MessageBox.Show("SEÇİLMİŞ SATIR YOK...");
						return;
					}
					if(MessageBox.Show("SEÇİLMİŞ SATIR SİLİNECEKTİR", "SATIR SİL", MessageBoxButtons.OKCancel) == DialogResult.OK)
					{
						int RowIndex1 = dataGridView3.CurrentRow.Index;
						// The admin user is refused both here and by the kullanici != 'admin'
						// condition of the DELETE.
						if(Convert.ToString(dataGridView3[0,RowIndex1].Value)=="admin")
							//eger admin  silinmek isteniyorsa
						{
							MessageBox.Show("admin  kullanıcısını SİLEMEZSİNİZ!!! ");
						}

						else
						{

 						using (SqlCeConnection conn = new SqlCeConnection(conString)) 
  						{
						  	conn.Open();          
              	  			using (SqlCeCommand cmd = new SqlCeCommand("DELETE from kullanici where kullanici=@kullanici and kullanici != 'admin'",conn))
						    {
							  	cmd.Parameters.AddWithValue("@kullanici",dataGridView3[0,RowIndex1].Value);
				   
								try
             					{
                					cmd.ExecuteNonQuery();
           						}
          						catch (SqlCeException ex)
    							{
									conn.Close();
         							MessageBox.Show("delete kullanici "+ex.NativeError.ToString());
									return;
   								}
            				}
  			      			conn.Close();
							}
						// The grid row is removed only when the delete did not fail.
						dataGridView3.Rows.RemoveAt(RowIndex1);
					}
					}
				}
			}

		/// <summary>
		/// Runs before a tab change and can cancel it.
		/// </summary>
		private void tabControl1_Selecting_1(object sender, TabControlCancelEventArgs e)
			{

				int tabindex;
				tabindex=e.TabPageIndex;
				// Tab index 5 opens only when textBox99 holds exactly "admin"; any other user gets
				// a message and is sent to TabPage3.
				if (tabindex==5 && textBox99.Text!="admin")
					{
						MessageBox.Show("Kullanıcı sayfasına giriş yetkiniz yok.");
						
						tabControl1.SelectTab("TabPage3");

  						e.Cancel = true;


					}
				// Tab index 7 is refused for every user, and TabPage2 is selected instead.
				if (tabindex==7)  //sekme zaman cizelgesi acılmaz
					{
						tabControl1.SelectTab("TabPage2");
  						e.Cancel = true;


					}
			}   

		/// <summary>
		/// Builds the 460-byte ReaderGroupBuffer for the card group number in textBox143 from
		/// kart_grup_detay and kart_grup. If the database cannot be opened the application is told
		/// to exit and false is returned, so that the caller sends nothing.
		/// </summary>
		private bool kart_grup_detaylari()
		{
			// kont is used below as the byte offset of a detail row's slot, not as the flag byte.
			int kont;
			DateTime dt;

 			using (SqlCeConnection con = new SqlCeConnection(conString))  // pth.dat
			{
	
			try {
				con.Open();
				}
			catch
				{
				con.Close();
				MessageBox.Show("DATABASE DOSYANIZ BULUNAMADI.  Pth.ini'yi kontrol ediniz... ");
            	Application.Exit();
				return false;
				}
			
				int i=0;
				// Zeroing first means a slot whose grup_sira has no row, and every group byte when
				// no kart_grup row exists, is sent as zeros.
				for(i=0;i<460;i++)
					{
						ReaderGroupBuffer[i]=0;
					}
			
 				// Rows come in grup_sira order, but each one is placed by its own grup_sira, so
 				// the read order does not decide the layout.
 				using (SqlCeCommand cmd2 = new SqlCeCommand("SELECT kart_grup,term_grup,grup_sira,anti_pb,gg_kont,gs_kont,kapasite_kont,kontor_kont,skontor_kont,s_disi_kont,gg_gec_kont,genel_kontor,g_gecis,g_sure,kapasite,saat11,saat12,saat21,saat22,saat31,saat32,saat41,saat42,saat51,saat52,saat61,saat62,kontor1,kontor2,kontor3,kontor4,kontor5,kontor6,gun_gecis1,gun_gecis2,gun_gecis3,gun_gecis4,gun_gecis5,gun_gecis6 FROM kart_grup_detay WHERE kart_grup=@kart_grup order by grup_sira",con))
				{
				// textBox143 must parse as an Int32 here, or Convert.ToInt32 throws.
				cmd2.Parameters.AddWithValue("@kart_grup",Convert.ToInt32(textBox143.Text));
				SqlCeDataReader reader = cmd2.ExecuteReader();
				int j=0;
					
				while (reader.Read())
					{   
						// Bits from high to low: anti_pb 128, gg_kont 64, gg_gec_kont 32, gs_kont
						// 16, kontor_kont 8, kapasite_kont 4, skontor_kont 2, s_disi_kont 1.
						// Example: only anti_pb and kapasite_kont true give 128 + 4 = 132.
						CardGroupData.kont=0;
						
						if (Convert.ToBoolean(reader[3])){CardGroupData.kont=(byte)(CardGroupData.kont+128);}   //anti pass back
						if (Convert.ToBoolean(reader[4])){CardGroupData.kont=(byte)(CardGroupData.kont+64);}	 //grup gecis
						if (Convert.ToBoolean(reader[10])){CardGroupData.kont=(byte)(CardGroupData.kont+32);}	 //ggün gec_kont
						if (Convert.ToBoolean(reader[5])){CardGroupData.kont=(byte)(CardGroupData.kont+16);}	 //grup sure
						if (Convert.ToBoolean(reader[7])){CardGroupData.kont=(byte)(CardGroupData.kont+8);}	 //kontur
						if (Convert.ToBoolean(reader[6])){CardGroupData.kont=(byte)(CardGroupData.kont+4);}	 //kapasite konturl
						if (Convert.ToBoolean(reader[8])){CardGroupData.kont=(byte)(CardGroupData.kont+2);}	 //skontur
						if (Convert.ToBoolean(reader[9])){CardGroupData.kont=(byte)(CardGroupData.kont+1);}	 //s_dışı kontrol


						// genel_kontor goes to gkontur and g_gecis to ggecis; in the slot ggecis
						// comes first at bytes 1..2 and gkontur at 3..4.
						CardGroupData.gkontur=Convert.ToInt16(reader[11]);
						CardGroupData.ggecis=Convert.ToInt16(reader[12]);
						CardGroupData.gsure=Convert.ToInt16(reader[13]);
						CardGroupData.kapasite=Convert.ToInt16(reader[14]);

						// Only hour and minute of each time column are kept; date and seconds are
						// dropped. Example: a value of 08:30 gives saat11 8 and dak11 30.
						dt=Convert.ToDateTime(reader[15]);
						CardGroupData.saat11=Convert.ToByte(dt.Hour);
						CardGroupData.dak11=Convert.ToByte(dt.Minute);
						dt=Convert.ToDateTime(reader[16]);
						CardGroupData.saat12=Convert.ToByte(dt.Hour);
						CardGroupData.dak12=Convert.ToByte(dt.Minute);

						dt=Convert.ToDateTime(reader[17]);
						CardGroupData.saat21=Convert.ToByte(dt.Hour);
						CardGroupData.dak21=Convert.ToByte(dt.Minute);
						
						
						dt=Convert.ToDateTime(reader[18]);
						CardGroupData.saat22=Convert.ToByte(dt.Hour);
						CardGroupData.dak22=Convert.ToByte(dt.Minute);

						dt=Convert.ToDateTime(reader[19]);
						CardGroupData.saat31=Convert.ToByte(dt.Hour);
						CardGroupData.dak31=Convert.ToByte(dt.Minute);
						
						
						dt=Convert.ToDateTime(reader[20]);
						CardGroupData.saat32=Convert.ToByte(dt.Hour);
						CardGroupData.dak32=Convert.ToByte(dt.Minute);
						
						dt=Convert.ToDateTime(reader[21]);
						CardGroupData.saat41=Convert.ToByte(dt.Hour);
						CardGroupData.dak41=Convert.ToByte(dt.Minute);
						
						
						dt=Convert.ToDateTime(reader[22]);
						CardGroupData.saat42=Convert.ToByte(dt.Hour);
						CardGroupData.dak42=Convert.ToByte(dt.Minute);
						
						dt=Convert.ToDateTime(reader[23]);
						CardGroupData.saat51=Convert.ToByte(dt.Hour);
						CardGroupData.dak51=Convert.ToByte(dt.Minute);
						
						
						dt=Convert.ToDateTime(reader[24]);
						CardGroupData.saat52=Convert.ToByte(dt.Hour);
						CardGroupData.dak52=Convert.ToByte(dt.Minute);
						
						dt=Convert.ToDateTime(reader[25]);
						CardGroupData.saat61=Convert.ToByte(dt.Hour);
						CardGroupData.dak61=Convert.ToByte(dt.Minute);
						
						
						dt=Convert.ToDateTime(reader[26]);
						CardGroupData.saat62=Convert.ToByte(dt.Hour);
						CardGroupData.dak62=Convert.ToByte(dt.Minute);

						CardGroupData.saat1k=Convert.ToByte(reader[27]);
						CardGroupData.saat2k=Convert.ToByte(reader[28]);		
						CardGroupData.saat3k=Convert.ToByte(reader[29]);
						CardGroupData.saat4k=Convert.ToByte(reader[30]);
						CardGroupData.saat5k=Convert.ToByte(reader[31]);
						CardGroupData.saat6k=Convert.ToByte(reader[32]);
						
						
						
						// Character k of gun_gecisN, for k from 0 to 6, adds bit value 128 >> k
						// when it is "1"; bit value 1 is never set. Example: "1010001" gives 128 +
						// 32 + 2 = 162. The column text needs at least seven characters or
						// Substring throws.
						CardGroupData.saat1h=0;
						if  (reader[33].ToString().Substring(0,1)=="1")
							{CardGroupData.saat1h=(byte)(CardGroupData.saat1h+128);}
						if  (reader[33].ToString().Substring(1,1)=="1")
							{CardGroupData.saat1h=(byte)(CardGroupData.saat1h+64);}
						if  (reader[33].ToString().Substring(2,1)=="1")
							{CardGroupData.saat1h=(byte)(CardGroupData.saat1h+32);}
						if  (reader[33].ToString().Substring(3,1)=="1")
							{CardGroupData.saat1h=(byte)(CardGroupData.saat1h+16);}
						if  (reader[33].ToString().Substring(4,1)=="1")
							{CardGroupData.saat1h=(byte)(CardGroupData.saat1h+8);}
						if  (reader[33].ToString().Substring(5,1)=="1")
							{CardGroupData.saat1h=(byte)(CardGroupData.saat1h+4);}
						if  (reader[33].ToString().Substring(6,1)=="1")
							{CardGroupData.saat1h=(byte)(CardGroupData.saat1h+2);}
						
						CardGroupData.saat2h=0;
						if  (reader[34].ToString().Substring(0,1)=="1")
							{CardGroupData.saat2h=(byte)(CardGroupData.saat2h+128);}
						if  (reader[34].ToString().Substring(1,1)=="1")
							{CardGroupData.saat2h=(byte)(CardGroupData.saat2h+64);}
						if  (reader[34].ToString().Substring(2,1)=="1")
							{CardGroupData.saat2h=(byte)(CardGroupData.saat2h+32);}
						if  (reader[34].ToString().Substring(3,1)=="1")
							{CardGroupData.saat2h=(byte)(CardGroupData.saat2h+16);}
						if  (reader[34].ToString().Substring(4,1)=="1")
							{CardGroupData.saat2h=(byte)(CardGroupData.saat2h+8);}
						if  (reader[34].ToString().Substring(5,1)=="1")
							{CardGroupData.saat2h=(byte)(CardGroupData.saat2h+4);}
						if  (reader[34].ToString().Substring(6,1)=="1")
							{CardGroupData.saat2h=(byte)(CardGroupData.saat2h+2);}

						CardGroupData.saat3h=0;
						if  (reader[35].ToString().Substring(0,1)=="1")
							{CardGroupData.saat3h=(byte)(CardGroupData.saat3h+128);}
						if  (reader[35].ToString().Substring(1,1)=="1")
							{CardGroupData.saat3h=(byte)(CardGroupData.saat3h+64);}
						if  (reader[35].ToString().Substring(2,1)=="1")
							{CardGroupData.saat3h=(byte)(CardGroupData.saat3h+32);}
						if  (reader[35].ToString().Substring(3,1)=="1")
							{CardGroupData.saat3h=(byte)(CardGroupData.saat3h+16);}
						if  (reader[35].ToString().Substring(4,1)=="1")
							{CardGroupData.saat3h=(byte)(CardGroupData.saat3h+8);}
						if  (reader[35].ToString().Substring(5,1)=="1")
							{CardGroupData.saat3h=(byte)(CardGroupData.saat3h+4);}
						if  (reader[35].ToString().Substring(6,1)=="1")
							{CardGroupData.saat3h=(byte)(CardGroupData.saat3h+2);}

						
						CardGroupData.saat4h=0;
						if  (reader[36].ToString().Substring(0,1)=="1")
							{CardGroupData.saat4h=(byte)(CardGroupData.saat4h+128);}
						if  (reader[36].ToString().Substring(1,1)=="1")
							{CardGroupData.saat4h=(byte)(CardGroupData.saat4h+64);}
						if  (reader[36].ToString().Substring(2,1)=="1")
							{CardGroupData.saat4h=(byte)(CardGroupData.saat4h+32);}
						if  (reader[36].ToString().Substring(3,1)=="1")
							{CardGroupData.saat4h=(byte)(CardGroupData.saat4h+16);}
						if  (reader[36].ToString().Substring(4,1)=="1")
							{CardGroupData.saat4h=(byte)(CardGroupData.saat4h+8);}
						if  (reader[36].ToString().Substring(5,1)=="1")
							{CardGroupData.saat4h=(byte)(CardGroupData.saat4h+4);}
						if  (reader[36].ToString().Substring(6,1)=="1")
							{CardGroupData.saat4h=(byte)(CardGroupData.saat4h+2);}
						
										
						CardGroupData.saat5h=0;
						if  (reader[37].ToString().Substring(0,1)=="1")
							{CardGroupData.saat5h=(byte)(CardGroupData.saat5h+128);}
						if  (reader[37].ToString().Substring(1,1)=="1")
							{CardGroupData.saat5h=(byte)(CardGroupData.saat5h+64);}
						if  (reader[37].ToString().Substring(2,1)=="1")
							{CardGroupData.saat5h=(byte)(CardGroupData.saat5h+32);}
						if  (reader[37].ToString().Substring(3,1)=="1")
							{CardGroupData.saat5h=(byte)(CardGroupData.saat5h+16);}
						if  (reader[37].ToString().Substring(4,1)=="1")
							{CardGroupData.saat5h=(byte)(CardGroupData.saat5h+8);}
						if  (reader[37].ToString().Substring(5,1)=="1")
							{CardGroupData.saat5h=(byte)(CardGroupData.saat5h+4);}
						if  (reader[37].ToString().Substring(6,1)=="1")
							{CardGroupData.saat5h=(byte)(CardGroupData.saat5h+2);}

						CardGroupData.saat6h=0;
						if  (reader[38].ToString().Substring(0,1)=="1")
							{CardGroupData.saat6h=(byte)(CardGroupData.saat6h+128);}
						if  (reader[38].ToString().Substring(1,1)=="1")
							{CardGroupData.saat6h=(byte)(CardGroupData.saat6h+64);}
						if  (reader[38].ToString().Substring(2,1)=="1")
							{CardGroupData.saat6h=(byte)(CardGroupData.saat6h+32);}
						if  (reader[38].ToString().Substring(3,1)=="1")
							{CardGroupData.saat6h=(byte)(CardGroupData.saat6h+16);}
						if  (reader[38].ToString().Substring(4,1)=="1")
							{CardGroupData.saat6h=(byte)(CardGroupData.saat6h+8);}
						if  (reader[38].ToString().Substring(5,1)=="1")
							{CardGroupData.saat6h=(byte)(CardGroupData.saat6h+4);}
						if  (reader[38].ToString().Substring(6,1)=="1")
							{CardGroupData.saat6h=(byte)(CardGroupData.saat6h+2);}

						// t_grup is zeroed for each row so nothing from the previous row carries
						// over.
						i=0;
						for(i=0;i<45;i++)
							{
								t_grup[i]=0;
							}

						// Slot layout: byte 0 flags, bytes 1..8 ggecis, gkontur, gsure and
						// kapasite each low byte first, then six windows of six bytes each (hour
						// and minute of both times, the kontor byte, the day mask), 9 + 6 × 6 =
						// 45. Example: ggecis 300 gives byte 1 = 44 and byte 2 = 1.
						t_grup[0]=CardGroupData.kont;
						t_grup[1]=Convert.ToByte(CardGroupData.ggecis%256);
						t_grup[2]=Convert.ToByte(CardGroupData.ggecis/256);
						t_grup[3]=Convert.ToByte(CardGroupData.gkontur%256);
						t_grup[4]=Convert.ToByte(CardGroupData.gkontur/256);
						t_grup[5]=Convert.ToByte(CardGroupData.gsure%256);
						t_grup[6]=Convert.ToByte(CardGroupData.gsure/256);
						t_grup[7]=Convert.ToByte(CardGroupData.kapasite%256);
						t_grup[8]=Convert.ToByte(CardGroupData.kapasite/256);
						t_grup[9]=CardGroupData.saat11;
						t_grup[10]=CardGroupData.dak11;
						t_grup[11]=CardGroupData.saat12;
						t_grup[12]=CardGroupData.dak12;
						t_grup[13]=CardGroupData.saat1k;
						t_grup[14]=CardGroupData.saat1h;
						t_grup[15]=CardGroupData.saat21;
						t_grup[16]=CardGroupData.dak21;
						t_grup[17]=CardGroupData.saat22;
						t_grup[18]=CardGroupData.dak22;
						t_grup[19]=CardGroupData.saat2k;
						t_grup[20]=CardGroupData.saat2h;
						t_grup[21]=CardGroupData.saat31;
						t_grup[22]=CardGroupData.dak31;
						t_grup[23]=CardGroupData.saat32;
						t_grup[24]=CardGroupData.dak32;
						t_grup[25]=CardGroupData.saat3k;
						t_grup[26]=CardGroupData.saat3h;
						t_grup[27]=CardGroupData.saat41;
						t_grup[28]=CardGroupData.dak41;
						t_grup[29]=CardGroupData.saat42;
						t_grup[30]=CardGroupData.dak42;
						t_grup[31]=CardGroupData.saat4k;
						t_grup[32]=CardGroupData.saat4h;
						t_grup[33]=CardGroupData.saat51;
						t_grup[34]=CardGroupData.dak51;
						t_grup[35]=CardGroupData.saat52;
						t_grup[36]=CardGroupData.dak52;
						t_grup[37]=CardGroupData.saat5k;
						t_grup[38]=CardGroupData.saat5h;
						t_grup[39]=CardGroupData.saat61;
						t_grup[40]=CardGroupData.dak61;
						t_grup[41]=CardGroupData.saat62;
						t_grup[42]=CardGroupData.dak62;
						t_grup[43]=CardGroupData.saat6k;
						t_grup[44]=CardGroupData.saat6h;
						

						// The slot offset is (grup_sira - 1) * 45, and the grup_sira 1 case gives
						// 0 just as the formula would. Example: grup_sira 3 starts at 90.
						// grup_sira must be 1..10 to stay within bytes 0..449, below the group
						// bytes at 450.
						kont=Convert.ToInt16(reader[2]);
						if(kont==1)
							{
							kont=0;
							}
						else
							{
							kont=(kont-1)*45;
							}

 						for(i=0;i<45;i++)
							{
								ReaderGroupBuffer[i+kont]=t_grup[i];
							}
						j=j+1;
					}
				}
	 		
				// grup1..grup10 of the kart_grup row go to bytes 450..459; an empty value, such as
				// a database null whose text is empty, becomes 0, and any other must convert to a
				// byte 0..255. If several rows match, the last one read wins.
				using (SqlCeCommand cmd3 = new SqlCeCommand("SELECT kart_grup,grup1,grup2,grup3,grup4,grup5,grup6,grup7,grup8,grup9,grup10 FROM kart_grup where kart_grup=@kart_grup",con))
				{
				cmd3.Parameters.AddWithValue("@kart_grup",Convert.ToInt32(textBox143.Text));
				SqlCeDataReader reader2 = cmd3.ExecuteReader();
				while (reader2.Read())
					{   
						if (reader2[1].ToString()=="")
							{
								ReaderGroupBuffer[450]=0;
							}
						else
							{
								ReaderGroupBuffer[450]=Convert.ToByte(reader2[1]);
							}
						if (reader2[2].ToString()=="")
							{
								ReaderGroupBuffer[451]=0;
							}
						else
							{
								ReaderGroupBuffer[451]=Convert.ToByte(reader2[2]);
							}
						if (reader2[3].ToString()=="")
							{
							
								ReaderGroupBuffer[452]=0;
							}
						else
							{
								ReaderGroupBuffer[452]=Convert.ToByte(reader2[3]);
							}
							if (reader2[4].ToString()=="")
							{
							
								ReaderGroupBuffer[453]=0;
							}
						else
							{
								ReaderGroupBuffer[453]=Convert.ToByte(reader2[4]);
							}
							if (reader2[5].ToString()=="")
							{
							
								ReaderGroupBuffer[454]=0;
							}
						else
							{
								ReaderGroupBuffer[454]=Convert.ToByte(reader2[5]);
							}
						if (reader2[6].ToString()=="")
							{
							
								ReaderGroupBuffer[455]=0;
							}
						else
							{
								ReaderGroupBuffer[455]=Convert.ToByte(reader2[6]);
							}
							if (reader2[7].ToString()=="")
							{
							
								ReaderGroupBuffer[456]=0;
							}
						else
							{
								ReaderGroupBuffer[456]=Convert.ToByte(reader2[7]);
							}
							if (reader2[8].ToString()=="")
							{
							
								ReaderGroupBuffer[457]=0;
							}
						else
							{
								ReaderGroupBuffer[457]=Convert.ToByte(reader2[8]);
							}
							if (reader2[9].ToString()=="")
							{
							
								ReaderGroupBuffer[458]=0;
							}
						else
							{
								ReaderGroupBuffer[458]=Convert.ToByte(reader2[9]);
							}
							if (reader2[10].ToString()=="")
							{
							
								ReaderGroupBuffer[459]=0;
							}
						else
							{
								ReaderGroupBuffer[459]=Convert.ToByte(reader2[10]);
							}

					}
				}
				

				con.Close();
			}
				return true;
}

		/// <summary>
		/// Uploads the card group in textBox143 to each terminal in dataGridView1 one after another
		/// and reports the result in the status strip.
		/// </summary>
		private void button56_Click_1(object sender,System.EventArgs e)	
		{		
			// An empty group number sends nothing and only shows a status message.
			if (textBox143.Text=="")
				{
					
					toolStripStatusLabel1.Text="KART GRUBU boş ...";
					timer1.Enabled =true;
					toolStripStatusLabel1.Visible =true;
					tools=0;
				}
			else
			{
				
			if (!kart_grup_detaylari())   //okuyucuya gonderilecek kart grup detaylarin hazırlar
				{
					return;
				}

			// Closes any connection left at the current nbag before nbag is reset for the loop.
			if (tcpClient[nbag] != null)
				{tcpClient[nbag].Close();}

				nbag=0;
				bool basarili=true;
				
			 // Rows are taken from index 0 to Rows.Count - 2, so the grid's last row is never sent
			 // to; column 0 holds the IP and column 1 the port.
			 while (nbag<dataGridView1.Rows.Count-1)

			{//burada while baslıyor

				if (tcpClient[nbag]!=null && tcpClient[nbag].Connected)
				{tcpClient[nbag].Close();}


				// A new TcpClient is made for every terminal and closed after its reply.
				tcpClient[nbag] = new TcpClient();

 				TerminalIp = Convert.ToString(dataGridView1[0,nbag].Value);
				port=Convert.ToInt32(dataGridView1[1,nbag].Value);

					try 
						{
							tcpClient[nbag].Connect(TerminalIp,port);
							tcpClient[nbag].ReceiveBufferSize=516;
						}

					catch
						{
						
						MessageBox.Show("TERMİNAL IP "+TerminalIp+" mesaj gönderilemiyor.  Network bağlantınızı ve diğer kullanıcıların bu IP 'ye bağlı olup olmadıklarını kontrol ediniz. ","Bağlantı hatası",MessageBoxButtons.OK);

						// A failed connection ends the upload at once: terminals earlier in the
						// grid already have the group, later ones are not tried, and the status
						// strip is not updated.
						return;
						}
	
				toolStripProgressBar1.Value =0;
				int i;
				// The 460 buffer bytes go to frame bytes 3..462; bytes 463..508 are not written
				// here.
				for(i=3;i<=462;i++)		
					{
		ethtx511[i]=ReaderGroupBuffer[(i-3)];
					}
		ethtx511[0]=26;
		ethtx511[1]=1;
		// The group number must be 0..255 for Convert.ToByte, even though the queries accept any
		// Int32.
		ethtx511[2]=Convert.ToByte(textBox143.Text);


		// crc8 is the sum of bytes 0..508 kept to its low 8 bits, as byte addition wraps. Example:
		// a sum of 600 gives 88. The checksum goes in byte 509 and byte 510 is set to 255.
		long crci;
		byte crc8=0;
		
		for (crci=0;crci<509;crci++)
			{
			crc8 +=ethtx511[crci];
			}

		ethtx511[509]=crc8;
		
		ethtx511[510]=255;



			// gonder(7) sends the frame, and its reply is read from bytes; only 49 as the first byte
			// counts as success.
			gonder(7);   //511 byte data gönderiliyor terminale

	 		// Any other first byte marks the upload failed and stops the loop, leaving nbag at the
	 		// failing terminal so the close after the loop reaches that connection.
	 		if (bytes[0]!=49)
				{
					basarili=false;
					break;
				}
			

			tcpClient[nbag].Close();
			nbag=nbag+1;

			}//BURADA WHİLE BİTİYOR
			// basarili stays true only if every terminal answered 49, and also when the grid has
			// no terminal rows.
			if (basarili)
				{
			toolStripStatusLabel1.Text=textBox143.Text+" No'lu KARTGRUBU  yüklendi ...";
			timer1.Enabled =true;
			toolStripStatusLabel1.Visible =true;
			tools=0;
				}
			else
				{
 			 		toolStripStatusLabel1.Text="İşlem tamamlanamadı tekrar deneyiniz ...";
					timer1.Enabled =true;
					toolStripStatusLabel1.Visible =true;
					tools=0;
				}
			}

			// After a full run nbag is one past the last terminal; any exception from this close
			// is ignored.
			try
				{
					tcpClient[nbag].Close();
				}
			catch
				{
				}
				tpse="1.1.1.1";
		}


		/// <summary>
		/// When dataGridView13 becomes visible, timer2 is stopped and the connection at nbag is
		/// closed, with any exception, such as from an empty entry, ignored.
		/// </summary>
		private void dataGridView13_VisibleChanged(object sender, System.EventArgs e)
			{
				if (dataGridView13.Visible==true)
					{

						timer2.Enabled=false;
						try
							{
 								tcpClient[nbag].Close();
							}
						catch
							{
							}
					}
			}
		

		
	}//ana sınıf
	}
