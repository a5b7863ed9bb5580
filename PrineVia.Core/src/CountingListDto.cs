/*
 * The header of a counting document. Date and time come as separate DateTime and TimeSpan fields,
 * and IsAdHoc is a string.
 */
namespace PrineVia.Core;
public class CountingListDto
{
    public int Id { get; set; }
    public int DocNum { get; set; }
    public DateTime CountDate { get; set; }
    public TimeSpan CountTime { get; set; }
    public int CountType { get; set; }
    public int UpdateTS { get; set; }
    public string IsAdHoc { get; set; }
    public string Remarks { get; set; }
}
