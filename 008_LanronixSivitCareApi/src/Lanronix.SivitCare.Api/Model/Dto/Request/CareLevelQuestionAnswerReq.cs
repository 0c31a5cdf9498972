using LanroNix.Model.Dto.Abstractions;
using Lanronix.SivitCare.Ef.Entities.Enums;

namespace Lanronix.SivitCare.Api.Model.Dto.Request;

public class CareLevelQuestionAnswerReq : RaldezaDto
{
    /// <summary>
    /// Bakım seviyesine ilişkin soruların id'si
    /// </summary>
    public int Id { get; set; }

    /// <summary>
    /// Non-nullable enum, so an omitted Code binds as its zero member.
    /// </summary>
    public CareLevelRuleType Code { get; set; }

    /// <summary>
    /// Cevap - Alan tipi text yada datadan çektiği için value gönderiliyor bu da onun value'su yani ilgili listin value'su karşılık geliyor
    /// </summary>
    public string Answer { get; set; }
}
