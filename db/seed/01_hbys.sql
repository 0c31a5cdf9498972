-- Rows the start of a module needs (001 ConfigureHbysOptions reads them at start-up), and the user that the auth
-- gateway stand-in (stubs/AuthApi) signs in for the README's example calls. Idempotent.

-- JWT: the signing key is TOKEN_SECRET_KEY + "_" + the institution code of the C4 server (HS256 needs >= 32 bytes).
INSERT INTO "RALDEZA_PARAMETRE" ("AD", "DEGER", "ACIKLAMA") VALUES
    ('TOKEN_SECRET_KEY', 'hbys-local-token-secret-key-0123456789abcdef', 'JWT imza anahtarı (kurum kodu eklenir)'),
    ('TOKEN_EXPIRE_MINUTE', '60', 'Oturum belirtecinin geçerlilik süresi (dakika)'),
    ('PWD_RESET_TOKEN_EXPIRE_MINUTE', '15', 'Şifre yenileme belirtecinin geçerlilik süresi (dakika)')
ON CONFLICT DO NOTHING;

-- Cultures offered to the requests (RaldezaCultureInfo header); tr-TR is the default.
INSERT INTO "RALDEZA_DB_CULTURE" ("ADI", "CULTURE", "AKTIF", "TERRITORY", "LANGUAGE", "SHORT_DATE_PATTERN", "LONG_DATE_PATTERN", "DATE_SEPARATOR", "FIRST_DAY_OF_WEEK", "DIRECTION")
SELECT v.* FROM (VALUES
    ('Türkçe', 'tr-TR', 1, 'TURKEY', 'TURKISH', 'dd.MM.yyyy', 'd MMMM yyyy dddd', '.', 1, 'ltr'),
    ('English', 'en-US', 1, 'AMERICA', 'AMERICAN', 'M/d/yyyy', 'dddd, MMMM d, yyyy', '/', 0, 'ltr')
) AS v(adi, culture, aktif, territory, language, sdp, ldp, sep, fdow, dir)
WHERE NOT EXISTS (SELECT 1 FROM "RALDEZA_DB_CULTURE" c WHERE c."CULTURE" = v.culture);

-- The user of the README (sign-in name demo, password demo), institution 1.
INSERT INTO "KULLANICILAR" ("SABIT_KURUM_ID", "TURU", "GIRIS_AD", "GIRIS_SIFRE", "AD_SOYAD", "YONETIM_MODULU")
SELECT 1, 0, 'demo', 'demo', 'Demo Kullanıcı', 'F'
WHERE NOT EXISTS (SELECT 1 FROM "KULLANICILAR" WHERE "GIRIS_AD" = 'demo');
