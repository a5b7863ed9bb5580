/*
 * Holds contact data as plain property bags. Each ToString joins its two parts with a space and
 * then trims, so a null part leaves no stray space at either end.
 */
using System.Linq;

namespace PrineVia.Global
{
  public class ContactCommunication_Dto
  {
    public ContactCommunicationEntry_Dto[] Entries { get; set; }

    /// <summary>
    /// Shows only the first entry. A null or empty Entries array gives null, not an empty string.
    /// </summary>
    public override string ToString() => Entries?.FirstOrDefault()?.ToString();

    public class ContactCommunicationEntry_Dto
    {
      /// <summary>
      /// aka. emailAddress
      /// </summary>
      public string AddressIdentifier { get; set; }

      /// <summary>
      /// aka. contactPersonContactTypeCode
      /// </summary>
      public string AddressCodeQualifier { get; set; }

      /// <summary>
      /// Example: with AddressCodeQualifier null and AddressIdentifier "X1", the text " X1" trims
      /// to "X1".
      /// </summary>
      public override string ToString() => $"{AddressCodeQualifier} {AddressIdentifier}".Trim();
    }
  }

  public class ContactInformation_Dto
  {
    public string ContactFunctionCode { get; set; }

    public DepartmentOrEmployeeDetails_Dto Details { get; set; }

    public override string ToString() => $"{ContactFunctionCode} {Details}".Trim();

    public class DepartmentOrEmployeeDetails_Dto
    {
      public string DepartmentOrEmployeeNameCode { get; set; }
      public string DepartmentOrEmployeeName { get; set; }
      public override string ToString() => $"{DepartmentOrEmployeeNameCode} {DepartmentOrEmployeeName}".Trim();
    }
  }
}
