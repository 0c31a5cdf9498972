/*
 * Registers the API's dependency-injection services during startup through two IServiceCollection
 * extension methods. AddPermissionAuthorization wires in a custom authorization policy provider,
 * its handler and the per-user permission service. AddSivitCareSvc registers the database context,
 * an open generic template service and the domain services, all scoped per request. Both reject a
 * null collection and return the same collection, so calls can be chained. When one service is
 * resolved, the container returns its last registration, so registering an interface again after
 * these calls replaces the implementation set here.
 */
using Lanronix.SivitCare.Api.Services;
using Lanronix.SivitCare.Api.Services.Contracts;
using Lanronix.SivitCare.Api.Utils.Helper.ScoreLogger;
using Lanronix.SivitCare.Ef;
using Lanronix.SivitCare.Ef.Entities.Interface.ScoreLogger;
using Microsoft.AspNetCore.Authorization;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.AspNetCore.Builder.Extensions;

namespace Lanronix.SivitCare.Api.Utils.Extensions;

public static class ServiceCollectionExtensions
{
    public static IServiceCollection AddPermissionAuthorization(this IServiceCollection services)
    {
        // An extension method can be called on a null receiver, so this turns that case into an
        // explicit ArgumentNullException rather than a failure inside a registration call.
        if (services == null)
            throw new ArgumentNullException(nameof(services));

        // This is a singleton because the framework uses one policy provider for the whole app, so
        // it must not take scoped services such as SivitCareContext in its constructor. If no
        // later IAuthorizationPolicyProvider registration follows, this is the one resolved.
        services.AddSingleton<IAuthorizationPolicyProvider, Middleware.Permission.Policy.PermissionPolicyProvider>();
        // Authorization handlers are resolved as a collection, so adding this one leaves any other
        // registered handlers active. The scoped lifetime gives each request its own instance.
        services.AddScoped<IAuthorizationHandler, Middleware.Permission.Policy.PermissionAuthorizationHandler>();
        services.AddScoped<IUserPermissionSvc, UserPermissionSvc>();

        return services;
    }

    public static IServiceCollection AddSivitCareSvc(this IServiceCollection services)
    {
        if (services == null)
            throw new ArgumentNullException(nameof(services));

        // There is one context per request scope. Every service below that is resolved in the same
        // request shares this instance and its tracked changes, while separate requests get
        // separate contexts.
        services.AddScoped<SivitCareContext>();
        
        // This is an open generic mapping, closed on demand. Asking for ITemplateSharedSvc<Foo>
        // yields TemplateSharedSvc<Foo> for any type argument that meets the class's constraints.
        services.AddScoped(typeof(ITemplateSharedSvc<>), typeof(TemplateSharedSvc<>));


        #region services

        services.AddScoped<IPatientAlertsSvc, PatientAlertsSvc>();
        services.AddScoped<IRequirementCheckSvc, RequirementCheckSvc>();
        // Because it is scoped, every service in one request that asks for IUssClientFactory
        // shares a single factory instance.
        services.AddScoped<Api.UssWcf.Abstracts.IUssClientFactory, Api.UssWcf.UssClientFactory>();

        services.AddScoped<IAmbulanceSvc, AmbulanceSvc>();

        services.AddScoped<IUserVitalFavoriteSvc,UserVitalFavoriteSvc>();
        services.AddScoped<IPatientReferenceSvc, PatientReferenceSvc>();
        services.AddScoped<IEpicrisisTemplateSvc, EpicrisisTemplateSvc>();
        services.AddScoped<IProgressTemplateSvc, ProgressTemplateSvc>();
        services.AddScoped<IReportSvc, ReportSvc>();
        services.AddScoped<IAnamnesisSvc, AnamnesisSvc>();
        services.AddScoped<INutritionGomezSvc, NutritionGomezSvc>();
        // Score loggers are scoped like the services, so one request's logger is shared by
        // whatever services in that request depend on it.
        services.AddScoped<IPelodScoreLogger, PelodScoreLogger>();

        services.AddScoped<IActiveIngredientAllergySvc, ActiveIngredientAllergySvc>();
        services.AddScoped<IDrugAllergySvc, DrugAllergySvc>();
        services.AddScoped<IFoodAllergySvc, FoodAllergySvc>();
        services.AddScoped<INurseShiftHandover, NurseShiftHandover>();
        services.AddScoped<IGozDegerlendirmeSvc,GozDegerlendirmeSvc>();
        services.AddScoped<IFirebaseSvc,FirebaseSvc>();
        services.AddScoped<IPatientRelativeSvc, PatientRelativeSvc>();
        services.AddScoped<IStrongKidsSvc, StrongKidsSvc>();
        services.AddScoped<IPatientRestrictionDetailSvc, PatientRestrictionDetailSvc>();
        services.AddScoped<ITransactionInfoSvc, TransactionInfoSvc>();
        services.AddScoped<IFallingPatientFollowSvc, FallingPatientFollowSvc>();
        services.AddScoped<INpSkiKdeSvc, NpSkiKdeSvc>();
        services.AddScoped<INpUrinaryCatheterSvc, NpUrinaryCatheterSvc>();
        services.AddScoped<INpVipSvc, NpVipSvc>();
        services.AddScoped<INpKiIyeSvc, NpKiIyeSvc>();
        services.AddScoped<INpCentralCatheterSvc, NpCentralCatheterSvc>();
        services.AddScoped<IFallRiskHarizmiScale2Svc, FallRiskHarizmiScale2Svc>();
        services.AddScoped<IFallRiskPrecautionsSvc,FallRiskPrecautionsSvc>();
        services.AddScoped<IDrugDeliveryDetailSvc,DrugDeliveryDetailSvc>();
        services.AddScoped<IDrugDeliverySvc,DrugDeliverySvc>();
        services.AddScoped<IDssSvc,DssSvc>();
        services.AddScoped<IPropertyDeliverySvc,PropertyDeliverySvc>();
        services.AddScoped<IServiceSharedSvc,ServiceSharedSvc>();
        services.AddScoped<IPatientDocSvc,PatientDocSvc>();
        services.AddScoped<IEdemaSvc,EdemaSvc>();
        // These loggers sit in the same scope as the services, so a scoped service can depend on
        // them without lifetime conflicts.
        services.AddScoped<ISofaScoreLogger, SofaScoreLogger>();
        services.AddScoped<ISnap2ScoreLogger,Snap2ScoreLogger>();
        services.AddScoped<ISapsScoreLogger,SapsScoreLogger>();
        services.AddScoped<IPrismScoreLogger,PrismScoreLogger>();
        services.AddScoped<ICasusScoreLogger,CasusScoreLogger>();
        services.AddScoped<IEuroScoreLogger,EuroScoreLogger>();
        services.AddScoped<IApacheScoreLogger,ApacheScoreLogger>();
        services.AddScoped<ICareLevelSvc, CareLevelSvc>();
        services.AddScoped<IEpicrisisSvc, EpicrisisSvc>();
        services.AddScoped<IJobRuleAssignSvc, JobRuleAssignSvc>();
        services.AddScoped<IJobAssignSvc, JobAssignSvc>();
        services.AddScoped<IJobRuleSvc, JobRuleSvc>();
        services.AddScoped<IInfectiousDiseaseSvc, InfectiousDiseaseSvc>();
        services.AddScoped<IFallRiskScale2Svc, FallRiskScale2Svc>();
        services.AddScoped<IUssSvc, UssSvc>();
        services.AddScoped<INutritionHistorySvc, NutritionHistorySvc>();
        services.AddScoped<IPatientDeviceSvc, PatientDeviceSvc>();
        // This service is also per request, so anything it holds in fields is lost when the
        // request scope ends.
        services.AddScoped<IDistributedCacheSvc, DistributedCacheSvc>();
        services.AddScoped<INursingCarePlanSvc, NursingCarePlanSvc>();
        services.AddScoped<IFileControlOperationSvc, FileControlOperationSvc>();
        services.AddScoped<IFavoriteSvc, FavoriteSvc>();
        services.AddScoped<IPatientVisitSvc, PatientVisitSvc>();
        services.AddScoped<ILatestValuesSvc, LatestValuesSvc>();
        services.AddScoped<IPatientServiceSvc, PatientServiceSvc>();
        services.AddScoped<ICareLevelProposalSvc, CareLevelProposalSvc>();
        services.AddScoped<IUserSvc, UserSvc>();
        services.AddScoped<IPatientRationSvc, PatientRationSvc>();
        services.AddScoped<IPhysicianSvc, PhysicianSvc>();
        services.AddScoped<IPersonnelSvc, PersonnelSvc>();
        services.AddScoped<IConstantsSvc, ConstantsSvc>();
        services.AddScoped<IPatientDiagnosisSvc, PatientDiagnosisSvc>();
        services.AddScoped<IReferredSvc, ReferredSvc>();
        services.AddScoped<IHcrsSvc, HcrsSvc>();
        services.AddScoped<IDeathSvc, DeathSvc>();
        services.AddScoped<IConsultationSvc, ConsultationSvc>();
        services.AddScoped<IDeviceVitalSvc, DeviceVitalSvc>();
        services.AddScoped<IDeviceSvc, DeviceSvc>();
        services.AddScoped<IDoctorNoteSvc, DoctorNoteSvc>();
        services.AddScoped<IRoomBedSvc, RoomBedSvc>();
        services.AddScoped<IIcFollowUpSvc, IcFollowUpSvc>();
        services.AddScoped<IStateOfConsciousnessSvc, StateOfConsciousnessSvc>();
        services.AddScoped<IPatientRestrictionSvc, PatientRestrictionSvc>();
        services.AddScoped<IRulesSvc, RulesSvc>();
        services.AddScoped<IScoreSvc, ScoreSvc>();
        services.AddScoped<ISkinNoteSvc, SkinNoteSvc>();
        services.AddScoped<ISkinDiagnosisSvc,SkinDiagnosisSvc>();
        services.AddScoped<IHistoryEventSvc, HistoryEventSvc>();
        services.AddScoped<INurseEvaluationSvc, NurseEvaluationSvc>();
        services.AddScoped<IPainScaleSvc, PainScaleSvc>();
        services.AddScoped<IInvasiveSvc,InvasiveSvc>();
        services.AddScoped<IVitalSvc, VitalSvc>();
        services.AddScoped<IDashboardSvc, DashboardSvc>();

        services.AddScoped<IGlasgowComaScaleSvc, GlasgowComaScaleSvc>();
        services.AddScoped<IIsolationSvc, IsolationSvc>();
        services.AddScoped<IFallRiskScaleSvc, FallRiskScaleSvc>();
        services.AddScoped<IVitalFindingSvc, VitalFindingSvc>();
        services.AddScoped<IChronicDiseasesSvc, ChronicDiseasesSvc>();
        services.AddScoped<IPressureSoresSvc, PressureSoresSvc>();
        // The order of registrations in this method does not change behaviour, because each
        // interface maps to its implementation regardless of position unless it is registered
        // twice.
        services.AddScoped<IPatientSvc, PatientSvc>();
        services.AddScoped<IDepartmentSvc, DepartmentSvc>();
        services.AddScoped<IDataTransferSvc, DataTransferSvc>();

        #endregion

        // Returning the collection lets further registrations be chained after this call.
        return services;
    }
}
