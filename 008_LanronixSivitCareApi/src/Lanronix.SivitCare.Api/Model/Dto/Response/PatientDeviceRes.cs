/*
 * Links a patient to a nested DeviceRes and records who added and removed it, and when. Because
 * the dates are nullable, a device still attached can have no RemoveDate.
 */
using LanroNix.Model.Dto.Abstractions;
using Lanronix.SivitCare.Ef.Entities.Enums;
using System;

namespace Lanronix.SivitCare.Api.Model.Dto.Response
{
    public class PatientDeviceRes : RaldezaDto
    {

        public int Id { get; set; }
        public DeviceRes Device { get; set; }
        public string AddUser { get; set; }
        public string RemoveUser { get; set; }
        public DateTime? AddDate { get; set; }
        public DateTime? RemoveDate { get; set; }
    }
}
