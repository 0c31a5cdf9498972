/*
 * Maps each PatientServiceType value it handles to a new specification over GelirKodu, and throws
 * ArgumentOutOfRangeException for any other value.
 */
using System;
using Lanronix.SivitCare.Ef.Entities.Enums;
using Lanronix.SivitCare.Ef.Specification.Base;

namespace Lanronix.SivitCare.Ef.Specification.Factory
{
    public static class SpecificationFactory
    {
        /// <summary>
        /// Every concrete specification here is built over VYuklenenHizmetler, so for any other T
        /// the as casts give null instead of throwing. The result can only be used when T is
        /// VYuklenenHizmetler, and each call creates a new instance.
        /// </summary>
        public static Specification<T> Create<T>(PatientServiceType type)
        {
            return type switch
            {
                PatientServiceType.Service => new ServiceSpecification() as Specification<T>,
                PatientServiceType.Drug => new DrugSpecification() as Specification<T>,
                PatientServiceType.Consumable => new ConsumableSpecification() as Specification<T>,
                PatientServiceType.Blood => new BloodSpecification() as Specification<T>,
                PatientServiceType.Bed => new BedSpecification() as Specification<T>,
                PatientServiceType.Lab => new LabSpecification() as Specification<T>,
                PatientServiceType.Rad => new RadSpecification() as Specification<T>,
                PatientServiceType.Pat => new PatSpecification() as Specification<T>,
                PatientServiceType.Surgical => new SurgicalSpecification() as Specification<T>,
                _ => throw new ArgumentOutOfRangeException(nameof(type), type, null),
            };
        }
    }
}
