/*
 * Declares read-only lookups over coded reference lists, most taking a text key to search on and
 * all returning StatusDto-wrapped collections.
 */
using LanroNix.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto;

namespace Lanronix.SivitCare.Api.Services.Contracts
{
    public interface IHcrsSvc
    {
        /// <summary>
        /// Returns SkrsDto children of the given parent id, while every other lookup returns
        /// IdNameDto pairs.
        /// </summary>
        Task<StatusDto<IEnumerable<SkrsDto>>> GetAllByParentIdAsync(int parentId);
        Task<StatusDto<IEnumerable<IdNameDto>>> GetSearchProvinceAsync(string key); //City
        /// <summary>
        /// Narrows by a parentId as well as the text key.
        /// </summary>
        Task<StatusDto<IEnumerable<IdNameDto>>> GetSearchCountyAsync(string key, int parentId); // State
        Task<StatusDto<IEnumerable<IdNameDto>>> GetSearchJobAsync(string key); //Profession
        //Kurum Bilgileri + Kod öğeleri
        Task<StatusDto<IEnumerable<IdNameDto>>> GetSearchInstitutionsCommandCenterAsync(string key);
        Task<StatusDto<IEnumerable<IdNameDto>>> GetSearchReasonForReferralAsync(string key); //Sevk Nedeni
        Task<StatusDto<IEnumerable<IdNameDto>>> GetSearchNoICUDescriptionAsync(string key); //Sebep Açıklımaları
        Task<StatusDto<IEnumerable<IdNameDto>>> GetSearchBranchAsync(string key); //Faaliyet Tipleri

        /// <summary>
        /// This call and GetMethodsOfBirthAsync take no search key, so callers cannot narrow their
        /// results.
        /// </summary>
        Task<StatusDto<IEnumerable<IdNameDto>>> GetConsciousnessLevelAsync(); //Bilinç Durumu
        Task<StatusDto<IEnumerable<IdNameDto>>> GetMethodsOfBirthAsync(); // Doğum Yöntemleri
        /// <summary>
        /// The clinic, item and referral institution searches each take one string key.
        /// </summary>
        Task<StatusDto<IEnumerable<IdNameDto>>> GetSearchClinicAsync(string key); //Servis Listesi
        Task<StatusDto<IEnumerable<IdNameDto>>> GetSearchItemAsync(string key); //Talep Kalemleri
        Task<StatusDto<IEnumerable<IdNameDto>>> GetSearchReferralInstitutionAsync(string key); //Sevk Edilen Kurum
    }
}
