-- Rows the SivitCare API (008) example calls need: one intensive-care department (SERVIS + SERVIS_ALT with
-- YOGUN_BAKIM_TIPI > 0, institution 1) that the README's user (demo, from 01_hbys.sql) is authorised for
-- (SERVIS_YETKI), so that GET api/v1/department lists it. Idempotent.

INSERT INTO "SERVIS" ("BOLUMU", "KONSULTE_YAPILSIN")
SELECT 'Anestezi ve Reanimasyon', 'T'
WHERE NOT EXISTS (SELECT 1 FROM "SERVIS" WHERE "BOLUMU" = 'Anestezi ve Reanimasyon');

INSERT INTO "SERVIS_ALT" ("SERVIS_SIRA", "SERVIS", "SERVIS_ADI", "YOGUN_BAKIM_TIPI", "SABIT_KURUM_ID", "SKRS_KLINIK_KODU", "BINANO")
SELECT s."SIRANO", 'T', 'Genel Yoğun Bakım', 3, 1, 2600, 1
FROM "SERVIS" s
WHERE s."BOLUMU" = 'Anestezi ve Reanimasyon'
  AND NOT EXISTS (SELECT 1 FROM "SERVIS_ALT" WHERE "SERVIS_ADI" = 'Genel Yoğun Bakım' AND "SABIT_KURUM_ID" = 1);

INSERT INTO "SERVIS_YETKI" ("SERVIS_SIRA", "SERVIS_ALT", "KULLANICI", "SERVIS")
SELECT sa."SERVIS_SIRA", sa."SIRA_NO", k."SIRA_NO", 'T'
FROM "SERVIS_ALT" sa, "KULLANICILAR" k
WHERE sa."SERVIS_ADI" = 'Genel Yoğun Bakım' AND sa."SABIT_KURUM_ID" = 1 AND k."GIRIS_AD" = 'demo'
  AND NOT EXISTS (SELECT 1 FROM "SERVIS_YETKI" y WHERE y."SERVIS_ALT" = sa."SIRA_NO" AND y."KULLANICI" = k."SIRA_NO");

-- The USS web service (stubs/UssService) that AmbulanceRequest notify/cancel call, for institution 1.
INSERT INTO "PROGRAM_SABITLERI" ("SABIT_KURUM_ID", "PARAMETRE_ADI", "PARAMETRE_DEGER", "PARAMETRE_ACIKLAMA", "AKTIF")
VALUES (1, 'USS_SVC_URL', 'http://127.0.0.1:5104/USSWS.svc', 'USS web servisi adresi', 1)
ON CONFLICT DO NOTHING;

-- Institution 1's working hours (SABITLER), which Consultation/IsEhuConsultable reads before its first call.
INSERT INTO "SABITLER" ("SABIT_KURUM_ID", "SKRS_KURUM_KODU", "KURUM_ADI", "MESAI_BASLANGIC", "MESAI_BITIS")
SELECT 1, 1, 'Demo Hastanesi', '08:00', '17:00'
WHERE NOT EXISTS (SELECT 1 FROM "SABITLER" WHERE "SABIT_KURUM_ID" = 1);
