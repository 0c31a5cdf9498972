/*
 * Sets Receiving to 0 and NotReceiving to 1 explicitly, so reordering the members keeps their
 * numbers.
 */
namespace Lanronix.SivitCare.Api.Model.Dto.ReportDto.Enums;

public enum ReceivingDataStatusType
{
   Receiving = 0,
   NotReceiving = 1
}
