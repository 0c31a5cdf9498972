/*
 * Reads uploaded form files into byte arrays and classifies them as a DigitalArchiveFileType by
 * file extension.
 */
using System.IO;
using System.Threading.Tasks;
using Lanronix.SivitCare.Ef.Entities.Enums;
using Microsoft.AspNetCore.Http;
using Microsoft.IO;

namespace Lanronix.SivitCare.Api.Utils.Extensions;

public static class FormFileExtensions
{
    /// <summary>
    /// One shared manager pools the buffers behind every stream that GetBytes opens.
    /// </summary>
    private static readonly RecyclableMemoryStreamManager Manager = new();

    public static async Task<byte[]> GetBytes(this IFormFile formFile)
    {
        // The pooled stream goes back to the manager when it is disposed, after ToArray has copied
        // its contents into a new array.
        await using var stream = Manager.GetStream();
        await formFile.CopyToAsync(stream);
        return stream.ToArray();
    }
    public static string GetExtension(this IFormFile formFile)
    {
        return Path.GetExtension(formFile.FileName);
    }

    public static DigitalArchiveFileType GetFileTypeByExtension(this IFormFile formFile)
    {
        // Path.GetExtension keeps the leading dot and the match is lower-cased, so "scan.JPG" maps
        // to Image. A name without an extension gives "" and falls through to Other.
        switch (formFile.GetExtension().ToLower())
        {
            case ".jpeg":
            case ".jpg":
            case ".png":
                return DigitalArchiveFileType.Image;
            
            case ".mp3":
            case ".wav":
                return DigitalArchiveFileType.Sound;
            
            case ".mpeg":
            case ".mp4":
            case ".wmv":
            case ".avi":
                return DigitalArchiveFileType.Video;
            
            case ".xlsx":
            case ".docx":
            case ".pptx":
            case ".ppt":
            case ".pdf":
            case ".txt":
            case ".xls":
            case ".doc":
                return DigitalArchiveFileType.Document;
            
            default:
                return DigitalArchiveFileType.Other;
        }
    }
}
