/*
 * Lists the clinical scores from Apache = 0 to QSofa = 14. The ScoreType attribute on each member
 * binds it to an input DTO type, a result DTO type, a JobType and a TriggerTimeType. Some members
 * also carry a ScoreLoggerType attribute that names a logger interface. These bindings can only be
 * read by reflection on the enum fields. The using static import of IcJob lets the attributes
 * refer to JobType and TriggerTimeType unqualified.
 */
using Lanronix.Clinical.Utils;
using Lanronix.Clinical.Utils.Dto;
using Lanronix.SivitCare.Ef.Entities.Attribute;
using static Lanronix.SivitCare.Ef.Entities.Enums.IcJob;
using Lanronix.SivitCare.Ef.Entities.Interface.ScoreLogger;
using Lanronix.SivitCare.Ef.Model.Dto;

namespace Lanronix.SivitCare.Ef.Entities.Enums;

public enum ScoreType
{
    /// <summary>
    /// Each score names a JobType and a TriggerTimeType member of the same name, for example Apache
    /// with JobType.Apache and TriggerTimeType.Apache.
    /// </summary>
    [ScoreType(typeof(ApacheInputDto), typeof(ApacheResultDto), JobType.Apache, TriggerTimeType.Apache), ScoreLoggerType(typeof(IApacheScoreLogger))]
    Apache = 0,
    [ScoreType(typeof(EuroInputDto), typeof(EuroResultDto), JobType.Euro, TriggerTimeType.Euro), ScoreLoggerType(typeof(IEuroScoreLogger))]
    Euro,
    [ScoreType(typeof(SapsInputDto), typeof(SapsResultDto), JobType.Saps, TriggerTimeType.Saps), ScoreLoggerType(typeof(ISapsScoreLogger))]

    Saps,
    [ScoreType(typeof(SofaInputDto), typeof(SofaResultDto), JobType.Sofa, TriggerTimeType.Sofa), ScoreLoggerType(typeof(ISofaScoreLogger))]
    Sofa,
    [ScoreType(typeof(PrismInputDto), typeof(PrismResultDto), JobType.Prism, TriggerTimeType.Prism), ScoreLoggerType(typeof(IPrismScoreLogger))]
    Prism,
    /// <summary>
    /// Apgar, Egfr, CasusLogistic, BradenPressure, Gks, Ema and QSofa have no ScoreLoggerType
    /// attribute, so no logger interface is bound to them.
    /// </summary>
    [ScoreType(typeof(ApgarInputDto), typeof(ApgarScoreResultDto), JobType.Apgar, TriggerTimeType.Apgar)]
    Apgar,
    [ScoreType(typeof(Snap2InputDto), typeof(Snap2ResultDto), JobType.Snap2, TriggerTimeType.Snap2), ScoreLoggerType(typeof(ISnap2ScoreLogger))]
    Snap2,
    [ScoreType(typeof(GfrInputDto), typeof(GfrResultDto), JobType.Egfr, TriggerTimeType.Egfr)]
    Egfr,
    [ScoreType(typeof(CasusAdditiveInputDto), typeof(CasusResultDto), JobType.CasusAdditive, TriggerTimeType.CasusAdditive), ScoreLoggerType(typeof(ICasusScoreLogger))]
    CasusAdditive,
    /// <summary>
    /// CasusLogistic shares CasusResultDto with CasusAdditive but uses its own input DTO type.
    /// </summary>
    [ScoreType(typeof(CasusLogisticInputDto), typeof(CasusResultDto), JobType.CasusLogistic, TriggerTimeType.CasusLogistic)]
    CasusLogistic,
    [ScoreType(typeof(BradenInputDto), typeof(BradenResultDto), JobType.BradenPressure, TriggerTimeType.BradenPressure)]
    BradenPressure,
    [ScoreType(typeof(NewGlasgowInputDto), typeof(GlasgowResultDto), JobType.Gks, TriggerTimeType.Gks)]
    Gks,
    [ScoreType(typeof(PelodInputDto), typeof(PelodResultDto), JobType.Pelod, TriggerTimeType.Pelod), ScoreLoggerType(typeof(IPelodScoreLogger))]
    Pelod,
    [ScoreType(typeof(EmaInputDto), typeof(EmaResultDto), JobType.Ema, TriggerTimeType.Ema)]
    Ema,
    [ScoreType(typeof(QSofaInputDto), typeof(QSofaResultDto), JobType.QSofa, TriggerTimeType.QSofa)]
    QSofa,
    /// <summary>
    /// ApacheIIScore (0), GKS (11) and Glasgow (11) are aliases that repeat their target's
    /// attributes exactly, so a lookup of either name for a value reads the same metadata.
    /// </summary>
    [ScoreType(typeof(ApacheInputDto), typeof(ApacheResultDto), JobType.Apache, TriggerTimeType.Apache), ScoreLoggerType(typeof(IApacheScoreLogger))]
    ApacheIIScore = Apache,
    [ScoreType(typeof(NewGlasgowInputDto), typeof(GlasgowResultDto), JobType.Gks, TriggerTimeType.Gks)]
    GKS = Gks,
    [ScoreType(typeof(NewGlasgowInputDto), typeof(GlasgowResultDto), JobType.Gks, TriggerTimeType.Gks)]
    Glasgow = Gks

}
