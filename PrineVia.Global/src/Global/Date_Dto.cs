/*
 * Builds date entries that pair a DateTime with a format code and a numeric function qualifier.
 * Each internal factory sets Code to "102", the code SetDates in LineItem_Dto marks as YYYYMMDD,
 * and the factories differ only in Function. The caller picks the factory for the kind of date it
 * needs.
 */
using System;

namespace PrineVia.Global
{
  public class Date_Dto: DateTimePeriod_Dto
  {

    /// <summary>
    /// Forwards get and set to the inherited Value unchanged, so whatever DateTimePeriod_Dto does
    /// with it still applies.
    /// </summary>
    public override DateTime Value { get => base.Value; set => base.Value = value; }

    internal static Date_Dto MessageDate(DateTime date)
    {
      return new Date_Dto()
      {
        Code = "102",
        Function = 137,
        Value = date
      };
    }

    internal static Date_Dto DocDueDate(DateTime date)
    {
      return new Date_Dto()
      {
        Code = "102",
        Function = 138,
        Value = date
      };
    }

    internal static Date_Dto DeliveryDate(DateTime date)
    {
      return new Date_Dto()
      {
        Code = "102",
        Function = 17,
        Value = date
      };
    }

    internal static Date_Dto DespatchDate(DateTime date)
    {
      return new Date_Dto()
      {
        Code = "102",
        Function = 11,
        Value = date
      };
    }

    internal static Date_Dto DueDate(DateTime date)
    {
      return new Date_Dto()
      {
        Code = "102",
        Function = 358,
        Value = date
      };
    }

    /// <summary>
    /// AddBatch calls this only when a best-before date is given; 361 matches the property comment
    /// in PackageIdentificationDetails_Dto.
    /// </summary>
    internal static Date_Dto BestBeforeDate(DateTime date)
    {
      return new Date_Dto()
      {
        Code = "102",
        Function = 361,
        Value = date
      };
    }
  }
}
