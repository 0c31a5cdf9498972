/*
 * Holds a record with a numeric code and a name. EfaturaGrubu is a typed view that reads and
 * writes the stored EfaturaGrubuS text, and IsUcretliKurum checks the name for a marker.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Inpatient.Ef.Entities.Enums;
using LanroNix.Inpatient.Ef.Entities.Utils;
using LanroNix.Model.Interfaces;
using LanroNix.Utils.Converter;
using System.ComponentModel.DataAnnotations.Schema;

namespace LanroNix.Inpatient.Ef.Entities
{
    public class Kurum : RaldezaEntity, IRaldezaIntId
    {
		public int Id { get; set; }
		public int? GrupTipId { get; set; }
		public int? KurumKodu { get; set; }
		public string? KurumAdi { get; set; }
		public string? EfaturaGrubuS { get; set; }

		/// <summary>
		/// NotMapped keeps this enum view out of the schema, so only EfaturaGrubuS is persisted and
		/// both accessors go through it.
		/// </summary>
		[NotMapped]
		public EFaturaGrubu EfaturaGrubu
		{
			get
			{
				// Null, empty or whitespace-only text falls back to GuvencesiYok. Otherwise the
				// trimmed text, for example " 3 " becoming "3", is converted to an int and
				// resolved through GetEnum.
				var efaturaGrubu = EFaturaGrubu.GuvencesiYok;
				if (!string.IsNullOrWhiteSpace(EfaturaGrubuS))
				{
					var efaturaGrubuI = TypeConverter.ConvertTo<int>(EfaturaGrubuS.Trim());
					efaturaGrubu = RalletraEnum<EFaturaGrubu>.GetEnum(efaturaGrubuI);
				}
				 
				return efaturaGrubu;
			}
			set
			{
				// For an int-backed enum GetHashCode returns the numeric value. A member worth 3
				// is therefore stored as "3", and the getter reads it back as 3.
				EfaturaGrubuS = value.GetHashCode().ToString();
			}
		}

		public bool IsUcretliKurum()
		{
			// Ordinal search in the upper-cased name: "ABC UCRETLI" gives index 4, so the result
			// is true. KurumAdi must be non-null here.
			if (this.KurumAdi.ToUpper().IndexOf("UCRETLI", System.StringComparison.Ordinal) != -1)
			{
				return true;
			}

			return false;
		}
	}
}
