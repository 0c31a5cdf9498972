/*
 * A stored pressure-sore image as raw bytes, with its description and record date.
 */
using System;
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto.Response
{
    public class PressureSoreImageRes: RaldezaDto
    {
        public int Id { get; set; }
        public byte[] Image { get; set; }
        public string Description { get; set; }
        public DateTime RecordDate { get; set; }
    }
}
