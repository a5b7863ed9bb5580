/*
 * Attaches notes to a document, optionally to a numbered line; Notes starts empty, LineID may be
 * null.
 */
namespace PrineVia.Global.ZUGFeRD
{
    public class AssociatedDocument
    {
        public List<Note> Notes { get; set; } = new List<Note>();

        public int? LineID { get; set; }

        public AssociatedDocument()
        {
        }

        public AssociatedDocument(int? lineID)
        {
            LineID = lineID;
        }
    }
}
