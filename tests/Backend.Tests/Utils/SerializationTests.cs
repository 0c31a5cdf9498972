/*
 * Tests the library's serialization helpers, the file and byte compressor, and the token manager,
 * using a sample record class as shared fixture data. Each serializer test builds a fresh sample
 * with HastaKart.Ornek() and settings through RaldezaXmlSerializerParams. It writes the sample
 * out, reads it back, and compares the result with HastaKart.AssertSame or with text checks.
 * File-based tests write to the temp folder under GUID names and delete what they create in
 * finally blocks. The token tests call the static TokenManager directly, with or without an
 * explicit key.
 */
using System.IO.Compression;
using System.Runtime.Serialization;
using System.Text;
using System.Web;
using System.Xml.Serialization;
using LanroNix.Utils.Serialization;
using LanroNix.Utils.Serialization.Base;
using LanroNix.Utils.Serialization.Compression;
using LanroNix.Utils.TokenManagers;
using Xunit;

namespace Backend.Tests.Utils;

/// <summary>
/// The sample type carries both DataContract and Serializable, so every format in Formats can
/// handle it, including the DataContract and Binary formats.
/// </summary>
[Serializable, DataContract]
public class HastaKart
{
    [DataMember] public int Id { get; set; }
    [DataMember] public string Adi { get; set; }
    [DataMember] public string Not { get; set; }
    [DataMember] public decimal Kilo { get; set; }
    [DataMember] public DateTime KayitTarihi { get; set; }
    [DataMember] public List<string> Tanilar { get; set; } = new();

    /// <summary>
    /// The sample includes non-ASCII letters, an empty Not, a decimal with a fraction, a full
    /// date-time and a two-item list. These values exercise encoding, empty elements, number
    /// formatting and date handling.
    /// </summary>
    public static HastaKart Ornek() => new()
    {
        Id = 42,
        Adi = "Şükrü Öztürk",
        Not = "",
        Kilo = 72.5m,
        KayitTarihi = new DateTime(2024, 5, 6, 7, 8, 9),
        Tanilar = { "J18.9", "I10" }
    };

    /// <summary>
    /// Compares every property except Not. The tests that change or strip Not check it on their
    /// own.
    /// </summary>
    public static void AssertSame(HastaKart expected, HastaKart actual)
    {
        Assert.NotNull(actual);
        Assert.Equal(expected.Id, actual.Id);
        Assert.Equal(expected.Adi, actual.Adi);
        Assert.Equal(expected.Kilo, actual.Kilo);
        Assert.Equal(expected.KayitTarihi, actual.KayitTarihi);
        Assert.Equal(expected.Tanilar, actual.Tanilar);
    }
}

public class SerializationTests
{
    /// <summary>
    /// Supplies the five serialized formats to the round-trip theory, so that test runs once per
    /// format.
    /// </summary>
    public static TheoryData<RaldezaXMLSerializedFormat> Formats => new()
    {
        RaldezaXMLSerializedFormat.SpecialXML, RaldezaXMLSerializedFormat.Binary, RaldezaXMLSerializedFormat.Document,
        RaldezaXMLSerializedFormat.DataContract, RaldezaXMLSerializedFormat.DataContractJson
    };

    private static RaldezaXmlSerializerParams Params(RaldezaXMLSerializedFormat format) => new() { SerializedFormat = format };

    [Theory]
    [MemberData(nameof(Formats))]
    public void Object_RoundTripsThroughStringBytesStreamAndFile(RaldezaXMLSerializedFormat format)
    {
        var kart = HastaKart.Ornek();
        var p = Params(format);

        // Each pair writes and reads with the same params, so the format chosen for writing is
        // also used for reading.
        HastaKart.AssertSame(kart, LanronixXMLSerializer<HastaKart>.FromString(LanronixXMLSerializer<HastaKart>.ToString(kart, p), p));
        HastaKart.AssertSame(kart, LanronixXMLSerializer<HastaKart>.FromByte(LanronixXMLSerializer<HastaKart>.ToByte(kart, p), p));

        using (var stream = LanronixXMLSerializer<HastaKart>.ToStream(kart, p))
        {
            HastaKart.AssertSame(kart, LanronixXMLSerializer<HastaKart>.FromStream(stream, p)); // ToStream hands the stream back at its start
        }

        // The GUID in the name keeps parallel runs and the five theory cases from sharing a file.
        // The finally block removes the file even when an assertion fails.
        string file = Path.Combine(Path.GetTempPath(), $"hastakart_{format}_{Guid.NewGuid():N}.dat");
        try
        {
            Assert.True(LanronixXMLSerializer<HastaKart>.ToFile(kart, file, p));
            HastaKart.AssertSame(kart, LanronixXMLSerializer<HastaKart>.FromFile(file, p));
            // FromFileAsObject returns an untyped object, so the result is cast before comparing.
            HastaKart.AssertSame(kart, (HastaKart)LanronixXMLSerializer<HastaKart>.FromFileAsObject(file, p));
        }
        finally
        {
            File.Delete(file);
        }
    }

    [Theory] // the stream is written in UTF-8 whatever the encoding; it was read back in the encoding set
    [InlineData(RaldezaXMLSerializedFormat.SpecialXML)]
    [InlineData(RaldezaXMLSerializedFormat.DataContract)]
    [InlineData(RaldezaXMLSerializedFormat.DataContractJson)]
    public void StreamMode_KeepsTheTextWithAnotherEncoding(RaldezaXMLSerializedFormat format)
    {
        var kart = HastaKart.Ornek();
        // The encoding is set to UTF-16 while the stream path is switched on. The non-ASCII name
        // must survive both writing and reading under that setting.
        var p = new RaldezaXmlSerializerParams { SerializedFormat = format, UseStream = true, Encodings = Encoding.Unicode };

        string text = LanronixXMLSerializer<HastaKart>.ToString(kart, p);

        Assert.Contains("Şükrü Öztürk", text);
        HastaKart.AssertSame(kart, LanronixXMLSerializer<HastaKart>.FromString(text, p));
    }

    [Fact]
    public void Binary_RefusesContentOfATypeOutsideTheClassesAssemblyAndTheCoreLibrary()
    {
        var p = Params(RaldezaXMLSerializedFormat.Binary);
        // LinkedList<int> is declared outside both HastaKart's assembly and the core library. Its
        // binary payload is therefore outside the set of types the reader accepts.
        string foreign = LanronixXMLSerializer<LinkedList<int>>.ToString(new LinkedList<int>(new[] { 1, 2 }), p); // System.Collections

        Assert.Throws<SerializationException>(() => LanronixXMLSerializer<HastaKart>.FromString(foreign, p));
    }

    [Fact]
    public void SerializerFinder_PicksTheFormatsSerializerAndSpecialXmlByDefault()
    {
        var kart = HastaKart.Ornek();
        // A parameter object with nothing set must default to SpecialXML.
        var p = new RaldezaXmlSerializerParams();

        Assert.Equal(RaldezaXMLSerializedFormat.SpecialXML, p.SerializedFormat);
        // The SpecialXML text may start with a byte-order mark, so it is trimmed before checking
        // the root element name.
        Assert.StartsWith("<HastaKart", SerializerFinder<HastaKart>.GetSerializer(p.SerializedFormat).ToString(kart, p).TrimStart('\uFEFF'));
        Assert.StartsWith("{", SerializerFinder<HastaKart>.GetSerializer(RaldezaXMLSerializedFormat.DataContractJson).ToString(kart, p));
        string binary = SerializerFinder<HastaKart>.GetSerializer(RaldezaXMLSerializedFormat.Binary).ToString(kart, p);
        // Binary output comes back as Base64 text, which must decode to a non-empty byte array.
        Assert.NotEmpty(Convert.FromBase64String(binary));
    }

    [Theory]
    [InlineData(true, "<Not></Not>")]
    [InlineData(false, "<Not />")]
    public void SpecialXml_WritesNoDeclarationAndHonoursFullEndElements(bool fullEnd, string expected)
    {
        // A UTF-8 encoding without a byte-order mark keeps the output free of a leading mark. Not
        // is empty in the sample, so it is written as an empty element in either the short or the
        // full form.
        var p = new RaldezaXmlSerializerParams { WriteFullEndElement = fullEnd, Encodings = new UTF8Encoding(false) };

        string xml = LanronixXMLSerializer<HastaKart>.ToString(HastaKart.Ornek(), p);

        Assert.DoesNotContain("<?xml", xml);
        Assert.Contains(expected, xml);
    }

    [Fact]
    public void SpecialXml_BuildsTheSerializerOfTheSameOverridesOnce()
    {
        var overrides = new XmlAttributeOverrides();
        overrides.Add(typeof(HastaKart), nameof(HastaKart.Not), new XmlAttributes { XmlIgnore = true });
        var p = new RaldezaXmlSerializerParams { Overrides = overrides };
        // Counts the dynamic assemblies that XmlSerializer generates for serializers built with
        // overrides.
        static int Generated() => AppDomain.CurrentDomain.GetAssemblies().Count(a => a.IsDynamic && a.GetName().Name == "Microsoft.GeneratedCode");
        // The first call builds and caches the serializer. The count is taken after it, so only
        // later calls are measured.
        LanronixXMLSerializer<HastaKart>.ToString(HastaKart.Ornek(), p);
        int generated = Generated();

        for (int i = 0; i < 3; i++)
            Assert.DoesNotContain("<Not", LanronixXMLSerializer<HastaKart>.ToString(HastaKart.Ornek(), p));

        Assert.Equal(generated, Generated()); // each call generated and loaded one more assembly
    }

    [Fact]
    public void DataContractJson_WritesDatesReadablyAndReadsThemBack()
    {
        var p = Params(RaldezaXMLSerializedFormat.DataContractJson);

        string json = LanronixXMLSerializer<HastaKart>.ToString(HastaKart.Ornek(), p);

        // The date must appear as plain text in year-month-day hour:minute:second form rather than
        // the DataContractJson /Date(...)/ form. It must still read back to the same DateTime.
        Assert.Contains("\"KayitTarihi\":\"2024-05-06 07:08:09\"", json);
        Assert.DoesNotContain("Date(", json);
        Assert.Equal(new DateTime(2024, 5, 6, 7, 8, 9), LanronixXMLSerializer<HastaKart>.FromString(json, p).KayitTarihi);

        var kart = HastaKart.Ornek(); // a date inside a text stays text (it was turned into a /Date(...)/ literal)
        // Puts date-shaped text inside a string property. The reader must leave it as a string
        // instead of converting it.
        kart.Not = "Kontrol 2024-05-06 07:08:09 yapıldı";
        Assert.Equal(kart.Not, LanronixXMLSerializer<HastaKart>.FromString(LanronixXMLSerializer<HastaKart>.ToString(kart, p), p).Not);
    }

    [Fact]
    public void FromFile_OfAMissingFileIsNull()
    {
        // The GUID name makes sure the file does not exist.
        string file = Path.Combine(Path.GetTempPath(), $"yok_{Guid.NewGuid():N}.xml");

        Assert.Null(LanronixXMLSerializer<HastaKart>.FromFile(file, new RaldezaXmlSerializerParams()));
    }

    [Fact]
    public void Compressor_RoundTripsBytes()
    {
        // Two hundred repeats of one phrase compress well. The compressed result must come out
        // under a tenth of the original byte count.
        byte[] raw = Encoding.UTF8.GetBytes(string.Concat(Enumerable.Repeat("Yoğun bakım hastası; ", 200)));

        byte[] zipped = Compressor.Compress(raw);

        Assert.True(zipped.Length < raw.Length / 10);
        Assert.Equal(raw, Compressor.DeCompress(zipped));
    }

    [Fact]
    public void Compressor_CompressesAFileBesideItAndRestoresIt()
    {
        string file = Path.Combine(Path.GetTempPath(), $"rapor_{Guid.NewGuid():N}.txt");
        string text = string.Concat(Enumerable.Repeat("satır\n", 500));
        File.WriteAllText(file, text);
        try
        {
            // Compressing writes a zip file whose path comes from Compressor.ZipFile(file). The
            // source is then deleted, so the following DeCompress must rebuild it from the zip
            // alone.
            Assert.True(Compressor.Compress(file, new RaldezaXmlSerializerParams { Compression = CompressionMode.Compress }));
            Assert.True(File.Exists(Compressor.ZipFile(file)));
            File.Delete(file);

            Assert.True(Compressor.DeCompress(file, new RaldezaXmlSerializerParams()));
            Assert.Equal(text, File.ReadAllText(file));
        }
        finally
        {
            // Both the restored file and its zip are removed whatever the outcome.
            Compressor.DeleteFile(file);
            Compressor.DeleteFileZipFile(file);
        }
    }

    [Theory]
    [InlineData("missing", false)]    // Compress: no such file
    [InlineData("zip", false)]        // Compress: already a .zip
    [InlineData("nozip", true)]       // DeCompress: no .zip beside the file
    public void Compressor_RefusesFilesItCannotHandle(string kind, bool decompress)
    {
        // The "zip" case gives the file the compressor's own zip extension. The other cases use
        // .txt.
        string file = Path.Combine(Path.GetTempPath(), $"c_{Guid.NewGuid():N}" + (kind == "zip" ? Compressor.ZipExtention : ".txt"));
        // In the "missing" case no file is written, so Compress finds nothing to read.
        if (kind != "missing")
            File.WriteAllText(file, "x");
        var p = new RaldezaXmlSerializerParams { Compression = CompressionMode.Compress };
        try
        {
            Assert.False(decompress ? Compressor.DeCompress(file, p) : Compressor.Compress(file, p));
            // A refused call must not leave a zip file behind.
            Assert.False(File.Exists(Compressor.ZipFile(file)));
        }
        finally
        {
            Compressor.DeleteFile(file);
        }
    }

    [Fact]
    public void TokenManager_RoundTripsAnObjectThroughAnEncryptedUrlSafeToken()
    {
        var kart = HastaKart.Ornek();

        string token = TokenManager<HastaKart>.GetToken(kart);

        // The token must not reveal the plain text.
        Assert.DoesNotContain("Şükrü", token);
        // Rules out '+', '/', '=' and spaces, so the token can go into a URL unchanged.
        Assert.DoesNotMatch("[+/= ]", token); // base64 sent URL-encoded
        HastaKart.AssertSame(kart, TokenManager<HastaKart>.GetClass(token));
        // Covers the JSON-based and the object-typed token pairs as well. Each pair must
        // round-trip the same sample.
        HastaKart.AssertSame(kart, TokenManager<HastaKart>.GetClassWithJson(TokenManager<HastaKart>.GetTokenWithJson(kart)));
        HastaKart.AssertSame(kart, (HastaKart)TokenManager<HastaKart>.GetClassAsObject(
            TokenManager<HastaKart>.GetTokenAsObject(kart, typeof(HastaKart)), typeof(HastaKart)));
    }

    [Fact]
    public void TokenManager_DecryptsOnlyWithTheSameKeyAndToleratesAnUndecodedToken()
    {
        // find a text whose cipher text holds a '+', which URL decoding turns into a space
        string text = null, token = null;
        // Tries numbered texts until the cipher, once URL-decoded, contains a '+'.
        for (int i = 0; token == null || !HttpUtility.UrlDecode(token).Contains('+'); i++)
        {
            text = "protokol-" + i;
            token = TokenManager<HastaKart>.Encrypt(text, "anahtar-1");
        }

        Assert.Equal(text, TokenManager<HastaKart>.Decrypt(token, "anahtar-1"));
        // Decrypt must accept the token in both URL-encoded and decoded form with the same key.
        Assert.Equal(text, TokenManager<HastaKart>.Decrypt(HttpUtility.UrlDecode(token), "anahtar-1"));
        // With another key the result is either different text or null, and neither equals the
        // original.
        Assert.NotEqual(text, Decrypts(token, "anahtar-2"));
    }

    /// <summary>
    /// Turns a CryptographicException from a wrong key into null, so the test can compare instead
    /// of catching.
    /// </summary>
    private static string Decrypts(string token, string key)
    {
        try { return TokenManager<HastaKart>.Decrypt(token, key); }
        catch (System.Security.Cryptography.CryptographicException) { return null; }
    }
}
