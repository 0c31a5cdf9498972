/*
 * Builds the permission strings used by authorization. Every string has the form
 * "permissions.{segment}:{action}", where the action is a CrudType description; this is the same
 * form AuthorizePermAttribute produces. Public constants are segment names meant for attributes,
 * while private ones feed only GetPerms. GetPerms returns the full list in a fixed order: 14
 * view-only entries, followed by View, Create, Edit and Delete for each of the 12 score subtypes.
 * Nothing is cached, and each call builds new collections.
 */
using Lanronix.SivitCare.Api.Middleware.Permission.Enums;
using LanroNix.Utils.Extensions;

namespace Lanronix.SivitCare.Api.Middleware.Permission.Constants;

public static class PolicyPerm
{
    private const string ClaimTypeNamespace = "https://schemas.microsoft.com/ws/2008/06/identity/claims";
    /// <summary>
    /// This must stay equal to the prefix PermissionPolicyProvider tests with StartsWith; otherwise
    /// permission policies fall through to the default provider and are not found.
    /// </summary>
    public const string Name = "permissions";
    /// <summary>
    /// Joins the namespace and Name with a slash. Because it is a const, it can be used in
    /// attribute arguments and switch cases.
    /// </summary>
    public const string ClaimType = $"{ClaimTypeNamespace}/{Name}";
    /// <summary>
    /// Segments are lowercase. The handler compares whole strings exactly, so changing the case
    /// here breaks matches against the list IUserPermissionSvc returns.
    /// </summary>
    public const string Patient = "patient";
    public const string Discharge = "discharge";
    public const string Transfer = "transfer";
    public const string Admission = "admission";
    public const string Referral = "referral";
    public const string Death = "death";
    public const string Ration = "ration";
    public const string Consultation = "consultation";
    public const string Sheet = "sheet";
    public const string DoctorNote = "doctornote";
    public const string Vital = "vital";
    public const string PressureSores = "pressuresores";
    public const string PressureSoresCare = "pressuresorescare";
    public const string Invasive = "invasive";
    public const string ServiceProcessing = "serviceprocessing";
    public const string Score = "score";
    public const string Epicrisis = "epicrisis";
    public const string EpicrisisTemplate = "epicrisistemplate";
    public const string PainScale = "painscale";
    public const string NurseEvaluation = "nurseevaluation";
    public const string SkinDiagnosis = "skindiagnosis";
    public const string Restriction = "restriction";
    public const string Nutrition = "nutrition";
    public const string JobAssign = "jobassign";
    public const string Document = "document";
    public const string DrugDelivery = "drugdelivery";
    public const string PropertyDelivery = "propertydelivery";
    public const string StrongKids = "strongkids";
    public const string PatientRelative = "patientrelative";
    public const string NutritionGomez = "nutritiongomez";
    public const string Anamnesis = "anamnesis";
    public const string Reports = "reports";
    public const string ProgressTemplate = "progresstemplate";
    public const string OrderTemplate = "ordertemplate";
    public const string DiscardTransfer = "discardtransfer";
    public const string DiscardDischarged = "discarddischarged";
    public const string CheckTransferStatus = "checktransferstatus";
    public const string PatientTransfer = "patienttransfer";
    /// <summary>
    /// Score subtypes contain a dot, so they produce names such as "permissions.score.apache:"
    /// followed by the action description.
    /// </summary>
    private const string Apache = "score.apache";
    private const string Saps = "score.saps";
    private const string Sofa = "score.sofa";
    private const string Euro = "score.euro";
    private const string Prism = "score.prism";
    private const string Apgar = "score.apgar";
    private const string Snap2 = "score.snap2";
    private const string Gfr = "score.gfr";
    private const string CasusAdditive = "score.casusadditive";
    private const string CasusLogistic = "score.casuslogistic";
    private const string Braden = "score.braden";
    private const string Gks = "score.gks";
    /// <summary>
    /// These view-only segments appear only in OtherPermissionList.
    /// </summary>
    private const string WaitingForAcceptance = "waitingforacceptance";
    private const string BedStatus = "bedstatus";
    private const string UpcomingTreatments = "upcomingtreatments";
    private const string ApplyTreatment = "applytreatment";
    private const string StockList = "stocklist";
    private const string DeviceStatus = "devicestatus";
    private const string NurseTransaction = "nursetransaction";
    private const string PatientCare = "patientcare";
    private const string Laboratory = "laboratory";
    private const string Radiology = "radiology";
    private const string Surgery = "surgery";

    /// <summary>
    /// A new list is built on every access, so a caller that changes it does not affect the next
    /// call. The capacity of 14 equals the number of entries.
    /// </summary>
    private static List<string> OtherPermissionList => new(14)
    {
        $"{Name}.{WaitingForAcceptance}:{CrudType.View.GetDescription()}",
        $"{Name}.{BedStatus}:{CrudType.View.GetDescription()}",
        $"{Name}.{DeviceStatus}:{CrudType.View.GetDescription()}",
        $"{Name}.{UpcomingTreatments}:{CrudType.View.GetDescription()}",
        $"{Name}.{ApplyTreatment}:{CrudType.View.GetDescription()}",
        $"{Name}.{StockList}:{CrudType.View.GetDescription()}",
        $"{Name}.{NurseTransaction}:{CrudType.View.GetDescription()}",
        $"{Name}.{PatientCare}:{CrudType.View.GetDescription()}",
        $"{Name}.{Score}:{CrudType.View.GetDescription()}",
        $"{Name}.{Laboratory}:{CrudType.View.GetDescription()}",
        $"{Name}.{Radiology}:{CrudType.View.GetDescription()}",
        $"{Name}.{Surgery}:{CrudType.View.GetDescription()}",
        $"{Name}.{OrderTemplate}:{CrudType.View.GetDescription()}",
        $"{Name}.{PressureSoresCare}:{CrudType.View.GetDescription()}"
    };

    /// <summary>
    /// Expands one segment into four permissions, in the order View, Create, Edit, Delete. For
    /// example, Gks gives four "permissions.score.gks:" strings that differ only in their suffix.
    /// </summary>
    private static IEnumerable<string> GeneratePermission(string perm)
    {
        return new[]
        {
            $"{Name}.{perm}:{CrudType.View.GetDescription()}",
            $"{Name}.{perm}:{CrudType.Create.GetDescription()}",
            $"{Name}.{perm}:{CrudType.Edit.GetDescription()}",
            $"{Name}.{perm}:{CrudType.Delete.GetDescription()}"
        };
    }

    /// <summary>
    /// Returns 14 + 12 × 4 = 62 strings, with no check for duplicates. Score:View sits among the
    /// first 14, and the subtypes follow four at a time, from Apache to Gks.
    /// </summary>
    public static IEnumerable<string> GetPerms()
    {
        List<string> innerPermissions = new();

        innerPermissions.AddRange(collection: OtherPermissionList);
        innerPermissions.AddRange(GeneratePermission(Apache));
        innerPermissions.AddRange(GeneratePermission(Saps));
        innerPermissions.AddRange(GeneratePermission(Sofa));
        innerPermissions.AddRange(GeneratePermission(Euro));
        innerPermissions.AddRange(GeneratePermission(Prism));
        innerPermissions.AddRange(GeneratePermission(Apgar));
        innerPermissions.AddRange(GeneratePermission(Snap2));
        innerPermissions.AddRange(GeneratePermission(Gfr));
        innerPermissions.AddRange(GeneratePermission(CasusAdditive));
        innerPermissions.AddRange(GeneratePermission(CasusLogistic));
        innerPermissions.AddRange(GeneratePermission(Braden));
        innerPermissions.AddRange(GeneratePermission(Gks));

        return innerPermissions;
    }
}
