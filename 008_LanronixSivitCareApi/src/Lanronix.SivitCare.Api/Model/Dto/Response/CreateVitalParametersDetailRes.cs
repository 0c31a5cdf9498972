using LanroNix.Model.Dto.Abstractions;
using System;

namespace Lanronix.SivitCare.Api.Model.Dto.Response
{
    public class CreateVitalParametersDetailRes : RaldezaDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int DefinitionId { get; set; }
        public DateTime? Time { get; set; }
        public string Value { get; set; }
        public string User { get; set; }
        public int ProtocolNo { get; set; }
        public int PreRegisterId { get; set; }
        public string Description { get; set; }
    }
}
