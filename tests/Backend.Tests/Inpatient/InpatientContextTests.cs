/*
 * Exercises InpatientContext against a live database: keys drawn from database sequences, the
 * derived columns of the VRECETEAYRINTI and VURUN_LISTESI views, and two static helpers of
 * InpatientUtil. Each database test builds its own service provider through Services and takes
 * contexts from fresh scopes through NewContext, so rows saved in one context can be read back in
 * another that never tracked them. Rows are inserted through the context with database-assigned
 * keys, and the views are read with AsNoTracking.
 */
using Backend.Tests.Infrastructure;
using LanroNix.C4Client;
using LanroNix.EntityFrameworkCore.Extensions;
using LanroNix.Extensions.C4DbConnector;
using LanroNix.Inpatient.Ef;
using LanroNix.Inpatient.Ef.Entities;
using LanroNix.Inpatient.Ef.Entities.Enums;
using LanroNix.Inpatient.Ef.Entities.Utils;
using LanroNix.Model.Enums;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Backend.Tests.Inpatient;

/// <summary>InpatientContext over the schema of db/schema/02_inpatient.sql, connected the way the Inpatient API
/// connects it (001 AddRaldezaDbContext: the C4 server's connection for RaldezaSchemaType.Inpatient); needs
/// `bash db/setup.sh`.</summary>
public class InpatientContextTests : IClassFixture<C4ServerFixture>
{
    /// <summary>
    /// Registers the configuration, logging and the C4 SOAP client. The context's options then ask
    /// that client for the connection info of RaldezaSchemaType.Inpatient each time they are built,
    /// blocking on the task with .Result.
    /// </summary>
    private static ServiceProvider Services()
    {
        var services = new ServiceCollection()
            .AddSingleton<IConfiguration>(C4ServerFixture.Configuration)
            .AddLogging()
            .AddSingleton<IC4SoapClient, C4SoapClient>();
        services.AddDbContext<InpatientContext>((provider, builder) =>
            builder.UseC4DataInfo(provider.GetRequiredService<IC4SoapClient>()
                .GetConnectionInfoAsync(0, RaldezaSchemaType.Inpatient).Result));
        return services.BuildServiceProvider();
    }

    /// <summary>
    /// Each call opens a new scope, so every context it returns is a separate instance with its own
    /// change tracker.
    /// </summary>
    private static InpatientContext NewContext(ServiceProvider provider) =>
        provider.CreateScope().ServiceProvider.GetRequiredService<InpatientContext>();

    [Fact]
    public async Task Order_rows_get_their_keys_from_the_sequences_and_show_in_VRECETEAYRINTI()
    {
        await using var provider = Services();
        var recete = new Recete { KayitTarihi = DateTime.Now, Turu = ReceteOrder.OrderRegistration, ReceteNotu = "not" };
        var ayrinti = new ReceteAyrinti
        {
            KayitTarihi = DateTime.Now, Durumu = OrderStatus.OPEN, OrderTuru = OrderType.Drug, V1 = 3, V2 = 40,
            Aciklama = "aç karnına"
        };
        // The order is saved before its line so that recete.Id holds the key the database
        // assigned, which the line then takes as ReceteNo.
        await using (var context = NewContext(provider))
        {
            context.Recete.Add(recete);
            await context.SaveChangesAsync();
            ayrinti.ReceteNo = recete.Id;
            context.ReceteAyrinti.Add(ayrinti);
            await context.SaveChangesAsync();
        }

        await using (var context = NewContext(provider))
        {
            // Reading the next value also advances the sequence; the check only needs it to exceed
            // the key just assigned.
            Assert.True(await context.Database.SequenceNextValAsync("RECETE_SIRANO") > recete.Id);
            Assert.True(await context.Database.SequenceNextValAsync("RECETE_AYRINTI_SIRANO") > ayrinti.Id);

            // Read in a second context with AsNoTracking, so the values come from the view and not
            // from a tracked entity.
            var satir = await context.VReceteAyrinti.AsNoTracking().SingleAsync(v => v.Id == ayrinti.Id);
            Assert.Equal(recete.Id, satir.ReceteId);
            Assert.Equal(OrderStatus.OPEN, satir.Durumu);
            Assert.Equal(6f, satir.GorunenMiktar);
            Assert.Equal("aç karnına", satir.ReceteAyrintiNotu);
            // The note set on the line shows as ReceteAyrintiNotu with its flag 'T', while the
            // cancel-note flag stays 'F'.
            Assert.Equal("T", satir.ReceteAyrintiNotVar);
            Assert.Equal("F", satir.ReceteAyrintiIptalNotVar);
        }
    }

    [Fact]
    public async Task VURUN_LISTESI_gives_the_stock_left_in_a_depot_and_its_nearest_unused_expiry()
    {
        await using var provider = Services();
        await using var context = NewContext(provider);
        int yil = DateTime.Today.Year;
        var depo = new EczDepolar { DepoAdi = "Test deposu", SabitKurumId = 1 };
        var urun = new EczUrunKayit { UrunAdi = "PAROL 500 MG", GelirKodu = (int)GelirKodlari.Ilac, EsdegeriniVer = "F" };
        context.AddRange(depo, urun);
        // Three saves are needed: the depot and product first so their keys exist, then the
        // setting and entries that point at them, then the movements that name an entry through
        // GirisDetayNo.
        await context.SaveChangesAsync();
        // EczUrunKayitAyar shares the product's key and sets EsdegeriniVer 'T' for institution 1,
        // against the product's own 'F'.
        context.Add(new EczUrunKayitAyar { Id = urun.Id, SabitKurumId = 1, EsdegeriniVer = "T" });
        var giris1 = new EczUrunGiris { UrunKodu = urun.Id, DepoNo = depo.Id, Yil = yil, GirisMiktari = 100 };
        var giris2 = new EczUrunGiris { UrunKodu = urun.Id, DepoNo = depo.Id, Yil = yil, GirisMiktari = 50 };
        // The lone entry of the previous year forms its own view row, with 7 left.
        var eskiYil = new EczUrunGiris { UrunKodu = urun.Id, DepoNo = depo.Id, Yil = yil - 1, GirisMiktari = 7 };
        context.AddRange(giris1, giris2, eskiYil);
        await context.SaveChangesAsync();
        // This year's movements are 30 out from giris1, 5 destroyed and 10 to another institution;
        // the last carries no product code and reaches this product only through giris2. The QR
        // rows give expiries: next 1 January is marked used, next 1 June has no flag, and the one
        // a year later is 'F'.
        context.AddRange(
            new EczUrunCikis { UrunKodu = urun.Id, DepoNo = depo.Id, Yil = yil, Miktar = 30, GirisDetayNo = giris1.Id },
            new EczUrunImha { UrunKodu = urun.Id, DepoNo = depo.Id, Yil = yil, Miktar = 5 },
            new EczUrunBaskaKurum { DepoNo = depo.Id, Yil = yil, Miktar = 10, GirisDetayNo = giris2.Id },
            new EczUrunKayitQrCode { GirisDetayNo = giris1.Id, SonKullanmaTarihi = new DateTime(yil + 1, 1, 1), Kullanildi = "T" },
            new EczUrunKayitQrCode { GirisDetayNo = giris2.Id, SonKullanmaTarihi = new DateTime(yil + 1, 6, 1) },
            new EczUrunKayitQrCode { GirisDetayNo = giris1.Id, SonKullanmaTarihi = new DateTime(yil + 2, 1, 1), Kullanildi = "F" });
        await context.SaveChangesAsync();

        // Filtered to this product and ordered by year, so row 0 is last year and row 1 this year.
        var satirlar = await context.VUrunListesi.AsNoTracking().Where(v => v.Id == urun.Id)
            .Select(v => new { v.Yil, v.DepoNo, v.DepoAdi, v.Kalan, v.Enyakinmiat, v.EsdegeriniVer, v.GelirKodu })
            .OrderBy(v => v.Yil).ToListAsync();

        Assert.Equal(2, satirlar.Count);
        Assert.Equal(7, satirlar[0].Kalan);
        var buYil = satirlar[1];
        Assert.Equal((depo.Id, "Test deposu"), (buYil.DepoNo.Value, buYil.DepoAdi));
        // This year's stock: 100 + 50 in, less 30, 5 and 10, leaves 105.
        Assert.Equal(150 - 30 - 5 - 10, buYil.Kalan);
        // The used code is skipped, so next 1 June beats next 1 January; a code with no Kullanildi
        // value counts as unused.
        Assert.Equal(new DateTime(yil + 1, 6, 1), buYil.Enyakinmiat);
        // The institution's setting is reported over the product's own EsdegeriniVer.
        Assert.Equal("T", buYil.EsdegeriniVer);
        // GelirKodu was stored as the drug revenue code, which must be in the drug group list.
        Assert.Contains(buYil.GelirKodu.Value, InpatientUtil.GelirKodlariIlacGrubu);
    }

    // Both generations of TABELA_ISLEMLER.ISLEM_TURU names read one stored value: InpatientUtil (old names) and the
    // signboard option lists (new names) give the same text for it.
    [Theory]
    [InlineData(TabelaIslemTuru.Ant, TabelaIslemTuru.AntibiyotikTedavisi, 3, "8 Saatte")]
    [InlineData(TabelaIslemTuru.KanSekeri, TabelaIslemTuru.KanSekeriTakibi, 3, "2X1 , 4X1")]
    [InlineData(TabelaIslemTuru.Kan, TabelaIslemTuru.KanTransfuzyonSureci, 5, "Taze Donmuş Plazma , Eritrosit")]
    public void Signboard_operation_text_is_the_same_for_the_old_and_the_new_name(TabelaIslemTuru eski, TabelaIslemTuru yeni, int deger, string metin)
    {
        // deger is the stored value; for example Ant and AntibiyotikTedavisi must both turn 3 into
        // "8 Saatte".
        Assert.Equal(metin, eski.TabelaIslemTuruString(deger));
        Assert.Equal(metin, yeni.TabelaIslemTuruString(deger));
        // The two names must also carry the same enum description.
        Assert.Equal(RalletraEnum<TabelaIslemTuru>.GetEnumDescription(eski), RalletraEnum<TabelaIslemTuru>.GetEnumDescription(yeni));
    }

    [Fact] // 15 years and 7 months is 15 (it was rounded to 16, so the antibiotic check that spares patients up to 15 ran for them)
    public void Age_is_counted_in_whole_years()
    {
        Assert.Equal(15, InpatientUtil.YasHesapla(DateTime.Today.AddYears(-15).AddMonths(-7)));
        Assert.Equal(1, InpatientUtil.YasHesapla(DateTime.Today.AddYears(-1))); // on the birthday (365 / 365.25 was 0 outside a leap year)
    }
}
