/*
 * Describes one upload: mandator id, relative path, file name and the stream holding the content.
 */
using System.IO;

namespace PrineVia.Core
{
    public interface IFileUpload
    {        
        string MandatorId { get; set; }
        string RelativePath { get; set; }
        string FileName { get; set; }
        Stream FileToUpload { get; set; }
    }
}
