using LanroNix.Model.Dto.Abstractions;
using Microsoft.AspNetCore.Http;

namespace Lanronix.SivitCare.Api.Model.Dto.Request;

/// <summary>
/// Files holds IFormFile uploads, so this request arrives as multipart form data, not JSON.
/// </summary>
public class CreatePressureSoreImageReq : RaldezaDto
{
    /// <summary>
    /// Basınç Yara Id
    /// </summary>
    public int PressureSoreId { get; set; }

    /// <summary>
    /// Açıklama
    /// </summary>
    public string Description { get; set; }

    /// <summary>
    /// Basınç Yara Fotoğraf(lar)
    /// </summary>
    public List<IFormFile> Files { get; set; }
}
