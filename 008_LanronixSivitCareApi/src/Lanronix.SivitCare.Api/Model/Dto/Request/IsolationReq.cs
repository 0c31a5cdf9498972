/*
 * Isolation state for a protocol number: a flag, the list of isolation types, a description and an
 * optional date.
 */
using System;
using System.Collections.Generic;
using Lanronix.SivitCare.Ef.Entities.Enums;
using LanroNix.Model.Dto.Abstractions;
using Microsoft.AspNetCore.Http;

namespace Lanronix.SivitCare.Api.Model.Dto.Request;

public class IsolationReq : RaldezaDto
{
    public bool IsIsolation { get; set; }

    /// <summary>
    /// Stays null, not empty, when omitted from the body.
    /// </summary>
    public List<IsolationType> IsolationTypes { get; set; }

    public string Description { get; set; }

    public int ProtocolNo { get; set; }

    public DateTime? Date { get; set; }
}
