/*
 * Provides an AutoMapper helper and typed get/set helpers over a List<ValueV2Dto> used as a
 * key-value bag. Each helper finds the first entry whose Key equals the key by ordinal,
 * case-sensitive comparison. Setters update that entry in place or append a new one, and getters
 * return the default only when no entry matches. Int, long and enum values share LongValue, so
 * their getters read each other's writes.
 */
using System.Reflection;
using AutoMapper;

namespace PrineVia.Global;

public static class DataExtensions
{
    /// <summary>
    /// Marks as ignored every public instance destination property with no same-named public
    /// instance property on the source, so AutoMapper's configuration validation does not report
    /// those members as unmapped. It returns the same expression for chaining.
    /// </summary>
    public static IMappingExpression<TSource, TDestination> IgnoreAllNonExisting<TSource, TDestination>(
        this IMappingExpression<TSource, TDestination> expression)
    {
        var flags = BindingFlags.Public | BindingFlags.Instance;
        Type sourceType = typeof(TSource);
        PropertyInfo[] destinationProperties = typeof(TDestination).GetProperties(flags);

        foreach (var property in destinationProperties)
        {
            // Matching is by name only and is case-sensitive; a source property of a different
            // type still counts as existing.
            if (sourceType.GetProperty(property.Name, flags) == null)
            {
                expression.ForMember(property.Name, opt => opt.Ignore());
            }
        }

        return expression;
    }
    
    /// <summary>
    /// A found entry's StringValue is returned even when it is null; defaultValue is used only when
    /// the key is absent.
    /// </summary>
    public static string? GetStringValue(this List<ValueV2Dto> datas, string key ,string? defaultValue)
    {
        var temp = datas.FirstOrDefault(x => x.Key == key);
        if(temp != null) return temp.StringValue;
        return defaultValue;
    }
    
    public static void SetStringValue(this List<ValueV2Dto> datas, string key, string? value)
    {
        // Upsert: only the first entry with this key is changed, so later duplicates keep their
        // old values. The other setters follow the same pattern.
        var temp = datas.FirstOrDefault(x => x.Key == key);
        if (temp == null)
        {
            temp = new ValueV2Dto();
            temp.Key = key;
            datas.Add(temp);
        }
        temp.StringValue = value;
    }
    
    public static void SetDecimalValue(this List<ValueV2Dto> datas, string key, decimal value)
    {
        var temp = datas.FirstOrDefault(x => x.Key == key);
        if (temp == null)
        {
            temp = new ValueV2Dto();
            temp.Key = key;
            datas.Add(temp);
        }
        temp.DecimalValue = value;
        
    }
    public static void SetDateTimeValue(this List<ValueV2Dto> datas, string key, DateTime value)
    {
        var temp = datas.FirstOrDefault(x => x.Key == key);
        if (temp == null)
        {
            temp = new ValueV2Dto();
            temp.Key = key;
            datas.Add(temp);
        }
        temp.DateTimeValue = value;
        
    }
    public static void DelValue(this List<ValueV2Dto> datas, string key)
    {
        var temp = datas.FirstOrDefault(x => x.Key == key);
        // Removes only the first match; any duplicate entries with the same key remain.
        if (temp != null) datas.Remove(temp);
        
    }
    
    public static decimal? GetDecimalValue(this List<ValueV2Dto> datas, string key, decimal? defaultValue)
    {
        var temp = datas.FirstOrDefault(x => x.Key == key);
        if(temp != null) return temp.DecimalValue;
        return defaultValue;
    }
    
    public static DateTime? GetDateTimeValue(this List<ValueV2Dto> datas, string key, DateTime? defaultValue)
    {
        var temp = datas.FirstOrDefault(x => x.Key == key);
        if(temp != null) return temp.DateTimeValue;
        return defaultValue;
    }
    
    public static void SetIntValue(this List<ValueV2Dto> datas, string key, int value)
    {
        var temp = datas.FirstOrDefault(x => x.Key == key);
        if (temp == null)
        {
            temp = new ValueV2Dto();
            temp.Key = key;
            datas.Add(temp);
        }
        temp.LongValue = value;
        
    }
    public static void SetBoolValue(this List<ValueV2Dto> datas, string key, bool value)
    {
        var temp = datas.FirstOrDefault(x => x.Key == key);
        if (temp == null)
        {
            temp = new ValueV2Dto();
            temp.Key = key;
            datas.Add(temp);
        }
        temp.BooleanValue = value;
        
    }
    
    public static void SetEnumValue<T>(this List<ValueV2Dto> datas, string key, T value)
    {
        var temp = datas.FirstOrDefault(x => x.Key == key);
        if (temp == null)
        {
            temp = new ValueV2Dto();
            temp.Key = key;
            datas.Add(temp);
        }

        // Convert.ToInt64 turns an enum into its underlying numeric value, so a member declared as
        // 3 is stored as 3.
        temp.LongValue = Convert.ToInt64(value);

    }
    
    public static int? GetIntValue(this List<ValueV2Dto> datas, string key ,int? defaultValue)
    {
        var temp = datas.FirstOrDefault(x => x.Key == key);
        // An existing entry must have LongValue set, or Value throws. The narrowing cast keeps
        // only the low 32 bits, so a stored 4294967297 reads back as 1.
        if(temp != null) return (int)temp.LongValue!.Value;
        return defaultValue;
    }
    
    public static T? GetEnumValue<T>(this List<ValueV2Dto> datas, string key ,T? defaultValue)
    {
        var temp = datas.FirstOrDefault(x => x.Key == key);
        // The boxed int is unboxed straight to T, so T must be int or an int-backed enum; any
        // other T throws InvalidCastException.
        if(temp != null) return (T)(object)(int)temp.LongValue!.Value;
        return defaultValue;
    }
    
    public static void SetLongValue(this List<ValueV2Dto> datas, string key, long value)
    {
        var temp = datas.FirstOrDefault(x => x.Key == key);
        if (temp == null)
        {
            temp = new ValueV2Dto();
            temp.Key = key;
            datas.Add(temp);
        }
        temp.LongValue = value;
        
    }
    
    public static long? GetLongValue(this List<ValueV2Dto> datas, string key ,long? defaultValue)
    {
        var temp = datas.FirstOrDefault(x => x.Key == key);
        if(temp != null) return temp.LongValue;
        return defaultValue;
    }
    
    public static bool GetBooleanValue(this List<ValueV2Dto> datas, string key ,bool defaultValue)
    {
        var temp = datas.FirstOrDefault(x => x.Key == key);
        // Unlike the other getters, an entry with a null BooleanValue also yields defaultValue.
        if(temp != null) return temp.BooleanValue??defaultValue;
        return defaultValue;
    }
}
