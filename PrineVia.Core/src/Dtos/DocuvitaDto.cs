/*
 * Groups two nested data shapes: a head record that owns a list of line records, each line
 * describing one document entry with its file, link, category and optional validity period.
 */
namespace PrineVia.Core.Dtos;

public class DocuvitaDto
{
    public class DocuvitaHeadDto
    {
        public string Code { get; set; }

        public string Name { get; set; }

        public string SapObjectId { get; set; }

        public string SapType { get; set; }

        public string Template { get; set; }

        /// <summary>
        /// Starts as an empty list, so lines can be added to a new head without a null check.
        /// </summary>
        public List<DocuvitaLineDto> Lines { get; set; } = [];
    }

    public class DocuvitaLineDto
    {
        public string Code { get; set; }

        public int LineId { get; set; }

        public string Document { get; set; }

        public string FileName { get; set; }

        public string Category { get; set; }

        public string Comment { get; set; }

        public string FilePath { get; set; }

        public string Link { get; set; }

        public string Id { get; set; }

        public DateTime? ValidFrom { get; set; }

        public DateTime? ValidUntil { get; set; }

        public string Template { get; set; }
    }
}
