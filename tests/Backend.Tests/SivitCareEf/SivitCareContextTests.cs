/*
 * Integration tests that run SivitCareContext and DocContext against a live database, each context
 * resolved from a fresh DI scope whose connection info comes from the C4 SOAP client. Every test
 * writes its own rows through one context and then reads them back, through a second context or
 * with AsNoTracking, so the assertions see what the database stored and computed rather than
 * tracked entities. Parent rows are saved before their children so that generated keys exist
 * before they are used as foreign keys. Two tests check database views against the rows just
 * inserted.
 */
using Backend.Tests.Infrastructure;
using LanroNix.C4Client;
using LanroNix.EntityFrameworkCore.Extensions;
using LanroNix.Extensions.C4DbConnector;
using LanroNix.Model.Enums;
using Lanronix.SivitCare.Ef;
using Lanronix.SivitCare.Ef.Entities;
using Lanronix.SivitCare.Ef.Entities.Enums;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Backend.Tests.SivitCareEf;

/// <summary>SivitCareContext and DocContext over db/schema/03_sivitcare.sql, connected the way 008's Startup connects
/// them (001 AddRaldezaDbContext: the C4 server's connection for RaldezaSchemaType.Core and .Logger); needs
/// `bash db/setup.sh`.</summary>
public class SivitCareContextTests : IClassFixture<C4ServerFixture>
{
    /// <summary>
    /// Each context factory fetches connection info synchronously with .Result, so every resolved
    /// context makes its own call. Both use server 0, with the Core schema for SivitCareContext and
    /// the Logger schema for DocContext.
    /// </summary>
    private static ServiceProvider Services()
    {
        var services = new ServiceCollection()
            .AddSingleton<IConfiguration>(C4ServerFixture.Configuration)
            .AddLogging()
            .AddSingleton<IC4SoapClient, C4SoapClient>();
        services.AddDbContext<SivitCareContext>((provider, builder) =>
            builder.UseC4DataInfo(provider.GetRequiredService<IC4SoapClient>()
                .GetConnectionInfoAsync(0, RaldezaSchemaType.Core).Result));
        services.AddDbContext<DocContext>((provider, builder) =>
            builder.UseC4DataInfo(provider.GetRequiredService<IC4SoapClient>()
                .GetConnectionInfoAsync(0, RaldezaSchemaType.Logger).Result));
        return services.BuildServiceProvider();
    }

    /// <summary>
    /// A new scope per call gives a fresh scoped context, so two contexts from the same provider
    /// share no change tracker.
    /// </summary>
    private static T New<T>(ServiceProvider provider) where T : DbContext =>
        provider.CreateScope().ServiceProvider.GetRequiredService<T>();

    [Fact]
    public async Task Vital_history_gets_its_key_from_the_sequence_and_loads_its_definition()
    {
        await using var provider = Services();
        var tanim = new YbIzlemTanim { Adi = "Nabız", Tip = VitalType.Vital, Kod = VitalDefType.Hr, Aktif = 1 };
        await using (var context = New<SivitCareContext>(provider))
        {
            context.YbIzlemTanim.Add(tanim);
            // Saving the definition first gives tanim.Id its database value, which the history row
            // needs as IzlemTanimId.
            await context.SaveChangesAsync();
            context.YbIzlemGecmis.Add(new YbIzlemGecmis
            {
                IzlemTanimId = tanim.Id, Deger = "128", OnkayitId = 1, ProtokolNo = 1, YatPol = "Y",
                Zaman = DateTime.Now, Lis = true, TestNo = "T-1", LowLevel = "60", HighLevel = "100"
            });
            await context.SaveChangesAsync();
        }

        // This second context has nothing tracked, so Include must load the definition from the
        // database.
        await using (var context = New<SivitCareContext>(provider))
        {
            var gecmis = await context.YbIzlemGecmis.Include(g => g.IzlemTanim).SingleAsync(g => g.IzlemTanimId == tanim.Id);
            Assert.True(gecmis.Id > 0);
            // Fetching the next sequence value advances the sequence. It must exceed the stored
            // Id, which holds if the key was drawn from YB_IZLEM_GECMIS_ID.
            Assert.True(await context.Database.SequenceNextValAsync("YB_IZLEM_GECMIS_ID") > gecmis.Id);
            // The definition was saved with Hr, so this passes only if Hr and HeartRate share one
            // enum value.
            Assert.Equal(VitalDefType.HeartRate, gecmis.IzlemTanim.Kod);
            Assert.Equal(("60", "100", true), (gecmis.LowLevel, gecmis.HighLevel, gecmis.Lis));
        }
    }

    [Fact]
    public async Task A_document_attachment_keeps_its_bytes_in_BELGE_EKLER()
    {
        await using var provider = Services();
        // The trailing 0, 255 and 7 bytes make the round trip fail if the column alters raw binary
        // data.
        byte[] pdf = "%PDF-1.4 epikriz"u8.ToArray().Concat(new byte[] { 0, 255, 7 }).ToArray();
        await using (var context = New<DocContext>(provider))
        {
            var belge = new Belgeler { Aciklama = "Epikriz", Kategori = DigitalArchiveCategory.Assignment, IslemYapan = 1, IslemTarihi = DateTime.Now };
            context.Belgeler.Add(belge);
            await context.SaveChangesAsync();
            var ek = new BelgeEk
            {
                BelgeNo = belge.Id, BelgeAdi = "epikriz.pdf", DosyaTuru = DigitalArchiveFileType.Document, Belge = pdf,
                RaldezaInsdate = DateTime.Now, RaldezaLastupdate = DateTime.Now
            };
            context.BelgeEk.Add(ek);
            await context.SaveChangesAsync();

            // Reading through another context with AsNoTracking returns the bytes as stored, not
            // the instance tracked above.
            await using var other = New<DocContext>(provider);
            var saved = await other.BelgeEk.AsNoTracking().SingleAsync(e => e.Id == ek.Id);
            Assert.Equal(pdf, saved.Belge);
            Assert.Equal(belge.Id, (int)saved.BelgeNo);
        }
    }

    [Fact]
    public async Task VMUAYENEBILGISI_gives_the_inpatient_protocol_of_a_stay()
    {
        await using var provider = Services();
        await using var context = New<SivitCareContext>(provider);
        int kimlikNo = Random.Shared.Next(1_000_000, int.MaxValue); // a patient of its own: the other tests' patients are drawn from 1 up
        // Both rows belong to the same patient. The inpatient row (YatPol "Y") should surface
        // YprotokolNo 22 and the outpatient row (YatPol "P") ProtokolNo 33.
        var yatis = new Onkayit { KimlikNo = kimlikNo, PolSer = 1, PolSerAlt = 1, KayitTarihi = DateTime.Now, Geldi = 1, YatPol = "Y", ProtokolNo = 11, YprotokolNo = 22 };
        var poliklinik = new Onkayit { KimlikNo = kimlikNo, PolSer = 1, PolSerAlt = 1, KayitTarihi = DateTime.Now, Geldi = 1, YatPol = "P", ProtokolNo = 33, YprotokolNo = 44 };
        context.Onkayit.AddRange(yatis, poliklinik);
        await context.SaveChangesAsync();

        var satirlar = await context.VMuayeneBilgi.AsNoTracking()
            .Where(v => v.Id == yatis.Id || v.Id == poliklinik.Id).ToDictionaryAsync(v => v.Id, v => v.ProtokolNo);
        Assert.Equal(22, satirlar[yatis.Id]);
        Assert.Equal(33, satirlar[poliklinik.Id]);
    }

    /// <summary>
    /// A mandatory answered item is listed with its code, a non-mandatory one is listed with a null
    /// code, and an unanswered item (Deger null) is not listed.
    /// </summary>
    [Theory]
    [InlineData(1, 1, true)]    // zorunlu paket maddesi, değer girilmiş
    [InlineData(0, 0, true)]    // zorunlu olmayan madde
    [InlineData(null, 1, false)] // değer girilmemiş: sonuçlanmamış
    public async Task VSONUCLANMIS_DSS_lists_the_answered_package_items(int? deger, int tur, bool listed)
    {
        await using var provider = Services();
        await using var context = New<SivitCareContext>(provider);
        var paket = new KkdPaket { Adi = "Sepsis paketi" };
        context.KkdPaket.Add(paket);
        await context.SaveChangesAsync();
        var madde = new KkdPaketDetay { PaketKodu = paket.Id, Mesaj = "Laktat bakıldı mı?", Tur = tur };
        context.KkdPaketDetay.Add(madde);
        await context.SaveChangesAsync();
        // Offsetting by the new item's Id gives each run its own OnkayitId, so the lookup below
        // targets this run's row; for example, item 5 gives 900005.
        int onkayitId = madde.Id + 900000;
        context.KkdIslemKayit.Add(new KkdIslemKayit { OnkayitId = onkayitId, PaketDetayKodu = madde.Id, Deger = deger, Turu = ClinicalDecisionType.Dss });
        await context.SaveChangesAsync();

        var satir = await context.SonuclanmisDssView.AsNoTracking().SingleOrDefaultAsync(v => v.OnKayitId == onkayitId);
        Assert.Equal(listed, satir != null);
        if (listed)
        {
            Assert.Equal(tur, satir.ZorunluMu);
            // ZorunluPaketDetayKodu carries the item's Id only for mandatory items (Tur 1);
            // otherwise it is expected to be null.
            Assert.Equal(tur == 1 ? madde.Id : null, satir.ZorunluPaketDetayKodu);
            Assert.Equal(("Sepsis paketi", "Laktat bakıldı mı?"), (satir.Aciklama, satir.DetayAciklama));
        }
    }
}
