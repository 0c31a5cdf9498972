/*
 * Central catheter checklist for a pre-registration at a date, made of an operation code, optional
 * coded details and a run of yes/no checklist items.
 */
using LanroNix.Model.Dto.Abstractions;
using System;

namespace Lanronix.SivitCare.Api.Model.Dto.Request
{
    public class NpCentralCatheterReq : RaldezaDto
    {
        public DateTime Date { get; set; }
        public int PreRegisterId { get; set; }
        /// <summary>
        /// The only required number besides PreRegisterId; it binds as 0 when omitted, while the
        /// int? fields below bind as null.
        /// </summary>
        public int Process { get; set; }
        public int? Type { get; set; }
        public int? PurposeOfUsage { get; set; }
        public int? InsertionType { get; set; }
        public int? InsertionBy { get; set; }
        /// <summary>
        /// Each checklist item is a bool?, so true, false and unanswered (null) stay distinct.
        /// </summary>
        public bool? IsItSuccessfulOnTheFirstTry { get; set; }
        public bool? IfUnsuccessfulHasThePersonChanged { get; set; }
        public bool? HandHygiene { get; set; }
        public bool? SkinAntisepsis { get; set; }
        public bool? SkinDrying { get; set; }
        public bool? SterileDrape { get; set; }
        /// <summary>
        /// SterileGlove through FieldSterile each have an Auxiliary counterpart below with the same
        /// suffix, forming two parallel sets.
        /// </summary>
        public bool? SterileGlove { get; set; }
        public bool? SterileGown { get; set; }
        public bool? SterileBone { get; set; }
        public bool? SterileMask { get; set; }
        public bool? FieldSterile { get; set; }
        public bool? AuxiliarySterileGlove { get; set; }
        public bool? AuxiliarySterileGown { get; set; }
        public bool? AuxiliarySterileBone { get; set; }
        public bool? AuxiliarySterileMask { get; set; }
        public bool? AuxiliaryFieldSterile { get; set; }
        public bool? PostProcedureDressing { get; set; }
        public bool? CatheterArrivedInserted { get; set; }
    }
}
