/*
 * Selects intake/output data by date and protocol number; it does not inherit RaldezaDto.
 */
using System;

namespace Lanronix.SivitCare.Api.Model.Dto.Request;

public class IntakeOutputReq
{
    public DateTime Date { get; set; }
    public int ProtocolNo { get; set; }
}
