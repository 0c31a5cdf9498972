/*
 * Describes one signage transaction type and the options it offers. Id holds the TabelaIslemTuru
 * value. Name, Options, ThereIsOption and OptionMulti are worked out from Id on every read, so
 * changing Id changes all four. Options maps a fixed source from InpatientUtil to
 * TransactionOption items, using each source entry's Key as Id and its Value as Name.
 */
using System.Collections.Generic;
using System.Linq;
using LanroNix.Inpatient.Ef.Entities.Enums;
using LanroNix.Inpatient.Ef.Entities.Utils;
using LanroNix.Model.Dto.Abstractions;

namespace LanroNix.Inpatient.Api.Model.Dto;

public class TransactionsListDto : RaldezaDto
{
    public TabelaIslemTuru Id { get; set; }
    /// <summary>
    /// Derived from Id on every read via RalletraEnum.GetEnumDescription. It is never stored.
    /// </summary>
    public string Name => RalletraEnum<TabelaIslemTuru>.GetEnumDescription(Id);

    /// <summary>
    /// Builds a new list on every read. Callers that change the returned list do not affect later
    /// reads.
    /// </summary>
    public List<TransactionOption> Options
    {
        get
        {
            // Starts empty, so any Id without a case yields an empty list rather than null.
            var list = new List<TransactionOption>();

            // Picks the source by Id. For example, Id = Rejim copies OrderTabelaRejimRepo. Each
            // Key/Value entry becomes one TransactionOption, in the order the source enumerates.
            switch (Id)
            {
                case TabelaIslemTuru.AntibiyotikTedavisi:
                    list = InpatientUtil.OrderTabelaAntRepo.Select(s => new TransactionOption { Id = s.Key, Name = s.Value }).ToList();
                    break;
                case TabelaIslemTuru.Rejim:
                    list = InpatientUtil.OrderTabelaRejimRepo.Select(s => new TransactionOption { Id = s.Key, Name = s.Value }).ToList();
                    break;
                case TabelaIslemTuru.Aktivite:
                    list = InpatientUtil.OrderTabelaActRepo.Select(s => new TransactionOption { Id = s.Key, Name = s.Value }).ToList();
                    break;
                case TabelaIslemTuru.IdrarTakip:
                    list = InpatientUtil.OrderTabelaIdrarTakibi.Select(s => new TransactionOption { Id = s.Key, Name = s.Value }).ToList();
                    break;
                case TabelaIslemTuru.MayiIlaclari:
                    list = InpatientUtil.OrderTabelaMayi.Select(s => new TransactionOption { Id = s.Key, Name = s.Value }).ToList();
                    break;
                case TabelaIslemTuru.MobilizasyonlaIlgiliIslemler:
                    list = InpatientUtil.OrderTabelaMobilizasyonRepo.Select(s => new TransactionOption { Id = s.Key, Name = s.Value }).ToList();
                    break;
                // These four types fall through to one case and all share OrderTabelaSondaRepo.
                // Changing that source changes the options of every one of them.
                case TabelaIslemTuru.MideSondasi:
                case TabelaIslemTuru.OksijenTedavisi:
                case TabelaIslemTuru.SirtPozisyonu:
                case TabelaIslemTuru.Tansiyonproblemleri:
                    list = InpatientUtil.OrderTabelaSondaRepo.Select(s => new TransactionOption { Id = s.Key, Name = s.Value }).ToList();
                    break;
                case TabelaIslemTuru.Uzuvgozlemleri:
                    list = InpatientUtil.OrderTabelaExtremiteRepo.Select(s => new TransactionOption { Id = s.Key, Name = s.Value }).ToList();
                    break;
                case TabelaIslemTuru.KanSekeriTakibi:
                    list = InpatientUtil.OrderTabelaKanSekeri.Select(s => new TransactionOption { Id = s.Key, Name = s.Value }).ToList();
                    break;
                case TabelaIslemTuru.YataktaMonitorizasyon:
                    list = InpatientUtil.OrderTabelaMonitorizasyon.Select(s => new TransactionOption { Id = s.Key, Name = s.Value }).ToList();
                    break;
                case TabelaIslemTuru.KanTransfuzyonSureci:
                    list = InpatientUtil.OrderTabelaKan.Select(s => new TransactionOption { Id = s.Key, Name = s.Value }).ToList();
                    break;
                // Returns the empty list made above. An Id with no case has no options, so
                // ThereIsOption is false.
                default:
                    return list;
            }

            return list;
        }
    }

    /// <summary>
    /// Reads Options, so each call rebuilds the whole list just to test that it is not empty.
    /// </summary>
    public bool ThereIsOption => Options.Any();

    /// <summary>
    /// Birden fazla seçenek seçilebilir mi: seçenekleri bit olarak toplanan işlemler (InpatientUtil.TabelaIslemTuruString).
    /// </summary>
    public bool OptionMulti => Id is TabelaIslemTuru.Rejim or TabelaIslemTuru.IdrarTakip or TabelaIslemTuru.MayiIlaclari
        or TabelaIslemTuru.Uzuvgozlemleri or TabelaIslemTuru.KanSekeriTakibi or TabelaIslemTuru.YataktaMonitorizasyon
        or TabelaIslemTuru.KanTransfuzyonSureci;
}

/// <summary>
/// One selectable option. Id takes the source entry's Key and Name its Value.
/// </summary>
public class TransactionOption
{
    public int Id { get; set; }
    public string Name { get; set; }
}
