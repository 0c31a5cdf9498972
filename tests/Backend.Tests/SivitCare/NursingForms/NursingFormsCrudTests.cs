/*
 * Runs one theory case for each entry of Forms. Each case makes a new stay and posts the create
 * body with the stay's ids filled in. Where the form allows it, the case reads the row back by id.
 * It then puts the update body, checks the one field the entry names, checks that the list path
 * returns exactly that id, deletes the row, and checks that the list is empty. Because every case
 * lists under its own new stay, rows from other cases never show up in its lists.
 */
using System.Net;
using Xunit;
using static Backend.Tests.SivitCare.NursingForms.NursingFormsApi;

namespace Backend.Tests.SivitCare.NursingForms;

/// <summary>
/// The nursing forms that are CrudSvc over one table: each is created, read, changed, listed and removed over HTTP
/// on a stay of its own, as the ward screens do.
/// </summary>
[Collection("SivitCareApi")]
public class NursingFormsCrudTests
{
    /// <summary>A form: its create path, item path ({id}), list path, create and update bodies, a field the update changes.</summary>
    public record Form(string Create, string Item, string List, string CreateBody, string UpdateBody, string Field, string Value,
        string Update = null, string Delete = null, bool HasGet = true);

    /// <summary>
    /// This shared prefix for the five precaution forms ends in a slash, so each sub-path is simply
    /// appended to it.
    /// </summary>
    private const string Np = "api/v1/nursePrecautionaryForms/";

    /// <summary>
    /// Keyed by the name each theory case shows. When Update or Delete is null, the Item path is
    /// used for that call, and HasGet false skips the read by id. In the two v2 fall scales the
    /// expected score is the sum of the update body's answers: 1+2+3+1+10+1+2+0+1 = 21, and
    /// 2+2+1+2+2+2+10+1+3+0+0 = 25.
    /// </summary>
    public static readonly Dictionary<string, Form> Forms = new()
    {
        ["edema"] = new("api/v1/edema", "api/v1/edema/{id}", "api/v1/edema/all/{pre}",
            """{"preRegisterId":{pre},"date":"{now}","scale":1,"skinColor":"pembe","height":170,"weight":70}""",
            """{"preRegisterId":{pre},"date":"{now}","scale":2,"height":170,"weight":71}""", "scale", "2"),
        ["skindiagnosis"] = new("api/v1/skindiagnosis", "api/v1/skindiagnosis/{id}", "api/v1/skindiagnosis/all/{prot}",
            """{"protocolNo":{prot},"value":[1,3],"valueDescription":"kuru"}""",
            """{"protocolNo":{prot},"value":[2],"valueDescription":"nemli"}""", "valueDescription", "nemli"),
        ["skinnote"] = new("api/v1/skinnote", "api/v1/skinnote/{id}", "api/v1/skinnote/all/{prot}",
            """{"protocolNo":{prot},"note":"kızarıklık"}""", """{"protocolNo":{prot},"note":"geçti"}""", "note", "geçti"),
        ["nutritionhistory"] = new("api/v1/nutritionhistory", "api/v1/nutritionhistory/{id}", "api/v1/nutritionhistory/all/{pre}",
            """{"code":2,"preRegisterId":{pre}}""", """{"code":4,"preRegisterId":{pre}}""", "code", "4"),
        ["nutritiongomez"] = new("api/v1/nutritiongomez", "api/v1/nutritiongomez/{id}", "api/v1/nutritiongomez/all/{pre}",
            """{"onkayitNo":{pre},"sinifTipi":1,"ygAgirlik":8.5,"ygSaglikAgirlik":10}""",
            """{"onkayitNo":{pre},"sinifTipi":1,"ygAgirlik":9,"ygSaglikAgirlik":10}""", "ygAgirlik", "9"),
        ["strongkids"] = new("api/v1/strongkids", "api/v1/strongkids/{id}", "api/v1/strongkids/all/{pre}",
            """{"preRegisterId":{pre},"currentStatus":true,"isStable":false,"doesItGetWorse":true,"doesItGetWorseSpeed":true}""",
            // One "yes": a "no" to the last question is stored as 2 and counts 0.
            """{"preRegisterId":{pre},"currentStatus":false,"isStable":false,"doesItGetWorse":true,"doesItGetWorseSpeed":false,"nurseNote":"izlem"}""",
            "score", "1"),
        ["painscale"] = new("api/v1/painscale", "api/v1/painscale/{id}", "api/v1/painscale/all/{pre}",
            """{"preRegisterId":{pre},"date":"{now}","painArea":[0,3],"painProperties":[1],"painFrequency":1,"painScale":0,"score":6,"painApply":[0]}""",
            """{"preRegisterId":{pre},"date":"{now}","painArea":[1],"painProperties":[2],"painScale":0,"score":3,"painApply":[4]}""", "score", "3"),
        ["isolation"] = new("api/v1/isolation", "api/v1/isolation/{id}", "api/v1/isolation/all/{prot}",
            """{"isIsolation":true,"isolationTypes":[1,2],"description":"temas","protocolNo":{prot}}""",
            """{"isIsolation":true,"isolationTypes":[1],"description":"damlacık","protocolNo":{prot}}""", "description", "damlacık"),
        ["nurseevaluation"] = new("api/v1/nurseevaluation", "api/v1/nurseevaluation/{id}", "api/v1/nurseevaluation/all/{prot}",
            """{"protocolNo":{prot},"evaluation":"stabil"}""", """{"protocolNo":{prot},"evaluation":"kötüleşti"}""", "evaluation", "kötüleşti"),
        ["nursingcareplan"] = new("api/v1/nursingcareplan", "api/v1/nursingcareplan/{id}", "api/v1/nursingcareplan/all/{pre}",
            """{"preRegisterId":{pre},"nursingProblems":"Düşme riski","expectedResult":"düşmemesi","evaluationDate":"{now}","diagnosisId":1}""",
            """{"preRegisterId":{pre},"nursingProblems":"Ağrı","evaluationDate":"{now}","diagnosisId":1}""", "nursingProblems", "Ağrı"),
        ["drugdelivery"] = new("api/v1/drugdelivery", "api/v1/drugdelivery/{id}", "api/v1/drugdelivery/all/{pre}",
            """{"preRegisterId":{pre},"deliveryBy":"Ayşe","date":"{now}"}""", """{"preRegisterId":{pre},"deliveryBy":"Eşi","date":"{now}"}""",
            "deliveryBy", "Eşi"),
        ["invasive"] = new("api/v1/invasive", "api/v1/invasive/{id}", "api/v1/invasive/all/{prot}",
            """{"protocolNo":{prot},"date":"{now}","intervention":1,"group":1,"tubeNo":7,"bodyArea":2,"description":"ETT"}""",
            """{"protocolNo":{prot},"date":"{now}","group":1,"bodyArea":2,"description":"ETT 7.5"}""", "description", "ETT 7.5"),
        ["patientrestriction"] = new("api/v1/patientrestriction", "api/v1/patientrestriction/{id}", "api/v1/patientrestriction/all/{prot}",
            """{"preRegisterId":{pre},"restrictionType":0,"doctorWhoDecides":1,"precautionsTaken":[1],"restrictionMethod":1,"restrictionArea":[0,1],"reason":[1],"removalCriteria":[0]}""",
            """{"preRegisterId":{pre},"restrictionType":0,"doctorWhoDecides":1,"precautionsTaken":[],"restrictionMethod":1,"restrictionArea":[0],"reason":[1],"removalCriteria":[0],"removalNote":"kaldırıldı"}""",
            "removalNote", "kaldırıldı"),
        ["pressuresores"] = new("api/v1/pressuresores", "api/v1/pressuresores/{id}", "api/v1/pressuresores/all/{prot}",
            """{"preRegisterId":{pre},"placeOfRegion":1,"evaluation":1,"area":3,"stage":2,"size":"2x3","description":"sakrum"}""",
            """{"preRegisterId":{pre},"stage":3,"size":"3x3","description":"derinleşti"}""", "description", "derinleşti"),
        ["fallriskscale v1"] = new("api/v1/fallriskscale", "api/v1/fallriskscale/{id}", "api/v1/fallriskscale/all/{prot}",
            """{"recordDate":"{now}","preRegisterId":{pre},"protocolNo":{prot},"evaluationType":1,"description":"ilk"}""",
            """{"recordDate":"{now}","preRegisterId":{pre},"protocolNo":{prot},"description":"kontrol"}""", "description", "kontrol"),
        ["fallriskscale v2"] = new("api/v2/fallriskscale", "api/v2/fallriskscale/{id}", "api/v2/fallriskscale/all/{prot}",
            """{"date":"{now}","preRegisterId":{pre},"evaluationType":1,"age":1,"consciousnessStatus":2,"history":3,"disease":1,"mobility":2,"excretion":1,"cognition":2,"medication":0,"patientCareEquipment":1}""",
            """{"date":"{now}","preRegisterId":{pre},"evaluationType":1,"age":1,"consciousnessStatus":2,"history":3,"disease":1,"mobility":10,"excretion":1,"cognition":2,"medication":0,"patientCareEquipment":1}""",
            "score", "21"),
        ["fallriskharizmiscale v2"] = new("api/v2/fallriskharizmiscale", "api/v2/fallriskharizmiscale/{id}", "api/v2/fallriskharizmiscale/all/{prot}",
            """{"date":"{now}","preRegisterId":{pre},"evaluationType":1,"age":2,"history":2,"disease":1,"cognition":2,"medication":2,"patientCareEquipment":2,"mobility":0,"sedation":1,"mentalStatus":3,"signOfLife":0,"other":0}""",
            """{"date":"{now}","preRegisterId":{pre},"evaluationType":1,"age":2,"history":2,"disease":1,"cognition":2,"medication":2,"patientCareEquipment":2,"mobility":10,"sedation":1,"mentalStatus":3,"signOfLife":0,"other":0}""",
            "score", "25"),
        // No transaction items: the insert used to end in a 500 after the row was written.
        ["fallingpatientfollow"] = new("api/v1/fallingpatientfollow", "api/v1/fallingpatientfollow/{id}", "api/v1/fallingpatientfollow/all/{pre}",
            """{"preRegisterId":{pre},"date":"{now}","place":1,"riskScore":2,"notifier":1,"notifierJob":2221,"description":"düştü"}""",
            """{"preRegisterId":{pre},"date":"{now}","place":1,"riskScore":2,"notifier":1,"notifierJob":2221,"description":"sıyrık"}""",
            "description", "sıyrık"),
        ["np centralCatheter"] = new(Np + "centralCatheter", Np + "centralCatheter/{id}", Np + "centralCatheter/all/{pre}",
            """{"date":"{now}","preRegisterId":{pre},"process":1,"type":1,"handHygiene":true,"sterileGlove":true}""",
            """{"date":"{now}","preRegisterId":{pre},"process":2,"handHygiene":false}""", "process", "2"),
        ["np kiIye"] = new(Np + "kiIye", Np + "kiIye/{id}", Np + "kiIye/all/{pre}",
            """{"date":"{now}","preRegisterId":{pre},"dailyEvaluation":true,"checkIntegrity":true}""",
            """{"date":"{now}","preRegisterId":{pre},"dailyEvaluation":false,"checkIntegrity":true}""", "dailyEvaluation", "false"),
        ["np vip"] = new(Np + "vip", Np + "vip/{id}", Np + "vip/all/{pre}",
            """{"date":"{now}","preRegisterId":{pre},"endotrachealMechanics":1,"bedHead":1,"sedation":1,"oralCare":1}""",
            """{"date":"{now}","preRegisterId":{pre},"oralCare":2}""", "oralCare", "2"),
        ["np urinary"] = new(Np + "urinary", Np + "urinary/{id}", Np + "urinary/all/{pre}",
            """{"date":"{now}","preRegisterId":{pre},"isCatheterNecessary":true,"twoHealthEmployee":true,"secondPerson":1}""",
            """{"date":"{now}","preRegisterId":{pre},"isCatheterNecessary":false}""", "isCatheterNecessary", "false"),
        ["np skiKde"] = new(Np + "skiKde", Np + "skiKde/{id}", Np + "skiKde/all/{pre}",
            """{"date":"{now}","preRegisterId":{pre},"dailyEvaluation":true,"isDisinfection":true}""",
            """{"date":"{now}","preRegisterId":{pre},"dailyEvaluation":false}""", "dailyEvaluation", "false"),
        ["gozdegerlendirme"] = new("api/v1/gozdegerlendirme/Add", null, "api/v1/gozdegerlendirme/GetAll/{pre}",
            """{"solPupilSkalasi":3,"sagPupilSkalasi":3,"solIsikRefleksi":1,"onkayitSirano":{pre}}""",
            """{"solPupilSkalasi":4,"sagPupilSkalasi":2,"onkayitSirano":{pre}}""", "solPupilSkalasi", "4",
            "api/v1/gozdegerlendirme/Update/{id}", "api/v1/gozdegerlendirme/Delete/{id}", HasGet: false),
        // The allergy screens send the id in the body too (ToEntity copies it).
        ["drugallergy"] = new("api/v1/drugallergy/Add", null, "api/v1/drugallergy/GetAll/{pat}",
            """{"barkodNo":"8699001","kimlikNo":{pat},"doktor":1,"aciklama":"döküntü","belirtiler":1}""",
            """{"id":{id},"barkodNo":"8699001","kimlikNo":{pat},"aciklama":"kaşıntı"}""", "aciklama", "kaşıntı",
            "api/v1/drugallergy/Update/{id}", "api/v1/drugallergy/Delete/{id}", HasGet: false),
        ["activeingredientallergy"] = new("api/v1/activeingredientallergy/Add", null, "api/v1/activeingredientallergy/GetAll/{pat}",
            """{"etkinMaddeKodu":"N02BE01","etkinMaddeAdi":"Parasetamol","kimlikNo":{pat},"aciklama":"ürtiker"}""",
            """{"id":{id},"etkinMaddeKodu":"N02BE01","kimlikNo":{pat},"aciklama":"anafilaksi"}""", "aciklama", "anafilaksi",
            "api/v1/activeingredientallergy/Update/{id}", "api/v1/activeingredientallergy/Delete/{id}", HasGet: false),
        ["foodallergy"] = new("api/v1/foodallergy/Add", null, "api/v1/foodallergy/GetAll/{pat}",
            """{"kimlikNo":{pat},"besinTuru":1,"besinId":5}""", """{"id":{id},"kimlikNo":{pat},"besinTuru":1,"besinId":6}""", "besinId", "6",
            "api/v1/foodallergy/Update/{id}", "api/v1/foodallergy/Delete/{id}", HasGet: false),
    };

    /// <summary>
    /// MemberData needs one object array per case, so each key becomes a case of its own.
    /// </summary>
    public static IEnumerable<object[]> FormNames => Forms.Keys.Select(k => new object[] { k });

    private readonly SivitCareApiFixture _api;

    /// <summary>
    /// xUnit supplies the fixture for the SivitCareApi collection, so this class shares one running
    /// program with the other classes in that collection.
    /// </summary>
    public NursingFormsCrudTests(SivitCareApiFixture api) => _api = api;

    [Theory]
    [MemberData(nameof(FormNames))]
    public async Task Form_is_created_read_changed_listed_and_removed(string name)
    {
        var form = Forms[name];
        // The lookups are seeded before the first call because fallingpatientfollow sends place 1,
        // riskScore 2 and notifierJob 2221, which are the seeded codes.
        await EnsureFallLookupsAsync();
        // A new stay for each case means the list answers below hold only this case's row.
        var stay = await NewStayAsync();
        // The token client sends authenticated calls; every request in the case goes through it.
        using var client = _api.NewClient(withToken: true);

        var created = await PostAsync(client, form.Create, stay.Fill(form.CreateBody));
        Assert.Equal(HttpStatusCode.OK, created.Code);
        // GetDecimal reads the id whether it is written as 5 or as 5.0, and the cast then gives an
        // int.
        int id = (int)created.Body.GetProperty("id").GetDecimal();
        Assert.True(id > 0);
        // Forms reached by Add and Update paths have a null Item. Fill calls Replace on its
        // template, so a null would throw; the empty string avoids that.
        string item = stay.Fill(form.Item ?? "", id);
        // Forms without a read by id are checked only through the update, list and delete steps.
        if (form.HasGet)
            Assert.Equal(id, (int)(await GetAsync(client, item)).Body.GetProperty("id").GetDecimal());

        // The id is filled into both the path and the body, because the allergy update bodies
        // carry {id} as well.
        var updated = await PutAsync(client, stay.Fill(form.Update ?? form.Item, id), stay.Fill(form.UpdateBody, id));
        Assert.Equal(HttpStatusCode.OK, updated.Code);
        // GetProperty throws when the update answer lacks the field, so a missing field fails the
        // case here.
        var field = updated.Body.GetProperty(form.Field);
        // String values are compared without quotes, and everything else by its raw JSON text. So
        // "false", "9" and "21" must match the answer exactly as written.
        Assert.Equal(form.Value, field.ValueKind == System.Text.Json.JsonValueKind.String ? field.GetString() : field.GetRawText());
        // The list must hold exactly this id; a second row under the stay would fail the
        // comparison.
        Assert.Equal(new[] { id }, Ids(await GetAsync(client, stay.Fill(form.List))));

        // When Delete is null the Item path is used, so the plain forms are removed with an HTTP
        // DELETE on their item path.
        Assert.Equal(HttpStatusCode.OK, (await DeleteAsync(client, stay.Fill(form.Delete ?? form.Item, id))).Code);
        // Ids turns a 204 into an empty list, so both an empty array and No Content pass this
        // check.
        Assert.Empty(Ids(await GetAsync(client, stay.Fill(form.List))));
    }
}
