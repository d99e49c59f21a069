-- db2.sdf: every table and column that the program's SQL names.
CREATE TABLE kullanici (kullanici NVARCHAR(50) PRIMARY KEY, sifre NVARCHAR(50), tarih DATETIME, sistemler NVARCHAR(20), aciklama NVARCHAR(100));
CREATE TABLE ipler (id_no INT PRIMARY KEY, ip_no NVARCHAR(15), tanim NVARCHAR(50), fonk NVARCHAR(20), port INT);
CREATE TABLE terminal (term_id INT, tanim NVARCHAR(50), ip_no NVARCHAR(15), port INT);
CREATE TABLE reader (r_termid INT, r_id INT, r_grup INT, kapi_no INT, gir_cik INT);
CREATE TABLE terminal_grup (term_grup INT, tanim NVARCHAR(50), kapasite INT, fonk NVARCHAR(20));
CREATE TABLE kapi (kapi INT, giris_id INT, giris_rd INT, cikis_id INT, cikis_rd INT);
CREATE TABLE bolum (bolum NVARCHAR(50) PRIMARY KEY);
CREATE TABLE bilgi (sirket NVARCHAR(100), sure INT, sayi INT, katsayi FLOAT);
CREATE TABLE kartlar (kartno BIGINT PRIMARY KEY, ad NVARCHAR(50), soyad NVARCHAR(50), sicil NVARCHAR(20), bolum NVARCHAR(50), tarih1 DATETIME, tarih2 DATETIME, kapasite_kont INT, kart_grup INT, saat_ucret FLOAT);
CREATE TABLE kart_hareket (kartno BIGINT, ad NVARCHAR(50), soyad NVARCHAR(50), tarih DATETIME, sicil NVARCHAR(20), bolum NVARCHAR(50), saat_ucret FLOAT, reader_tanim NVARCHAR(20), kart_grup INT, term_id INT, reader_id INT);
CREATE TABLE kart_grubu (kart_grup INT PRIMARY KEY, tanim NVARCHAR(50), aciklama NVARCHAR(100));
CREATE TABLE kart_grubu_detay (kart_grup INT, id_no INT, ip_no NVARCHAR(15), saat11 DATETIME, saat12 DATETIME, saat21 DATETIME, saat22 DATETIME, saat31 DATETIME, saat32 DATETIME, kontor1 INT, kontor2 INT, kontor3 INT, anti_pb NVARCHAR(1), saat41 DATETIME, saat42 DATETIME, saat51 DATETIME, saat52 DATETIME, kontor4 INT, kontor5 INT, PRIMARY KEY (kart_grup, id_no));
CREATE TABLE kart_grup (kart_grup INT, tanim NVARCHAR(50), grup1 INT, grup2 INT, grup3 INT, grup4 INT, grup5 INT, grup6 INT, grup7 INT, grup8 INT, grup9 INT, grup10 INT);
CREATE TABLE kart_grup_detay (kart_grup INT, term_grup INT, grup_sira INT, anti_pb BIT, gg_kont BIT, gs_kont BIT, kapasite_kont BIT, kontor_kont BIT, skontor_kont BIT, s_disi_kont BIT, gg_gec_kont BIT, genel_kontor INT, g_gecis INT, g_sure INT, kapasite INT, saat11 DATETIME, saat12 DATETIME, saat21 DATETIME, saat22 DATETIME, saat31 DATETIME, saat32 DATETIME, saat41 DATETIME, saat42 DATETIME, saat51 DATETIME, saat52 DATETIME, saat61 DATETIME, saat62 DATETIME, kontor1 INT, kontor2 INT, kontor3 INT, kontor4 INT, kontor5 INT, kontor6 INT, gun_gecis1 NVARCHAR(7), gun_gecis2 NVARCHAR(7), gun_gecis3 NVARCHAR(7), gun_gecis4 NVARCHAR(7), gun_gecis5 NVARCHAR(7), gun_gecis6 NVARCHAR(7));
INSERT INTO kullanici VALUES ('admin', 'admin', '2026-01-01 00:00:00', '11111111111111111111', 'yönetici');
