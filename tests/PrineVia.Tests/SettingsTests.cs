/*
 * Tests the settings layer. Extension methods store typed values by name in a List<ValueV2Dto>.
 * PrineViaConfig turns string settings into typed properties with defaults, decrypts passwords and
 * fills connection-string templates.
 */
using System.Globalization;
using PrineVia.Core;
using PrineVia.Global;
using Xunit;

namespace PrineVia.Tests;

public class ValueListTests
{
    [Fact]
    public void Values_SetReplacesGetFallsBackToDefault()
    {
        var data = new List<ValueV2Dto>();
        var when = new DateTime(2024, 3, 15, 8, 0, 0);
        // Each name is written twice, and the second set replaces the first. That keeps the count
        // at 7 and leaves "str" holding "b".
        foreach (var str in new[] { "a", "b" })
        {
            data.SetStringValue("str", str);
            data.SetDecimalValue("dec", 1.5m);
            data.SetDateTimeValue("dt", when);
            data.SetIntValue("int", 7);
            data.SetLongValue("long", 1L << 40);
            data.SetBoolValue("bool", true);
            data.SetEnumValue("enum", DayOfWeek.Friday);
        }
        Assert.Equal(7, data.Count);
        // "STR" returns the default, so lookups in this list are case-sensitive, unlike
        // PrineViaConfig.
        Assert.Equal(("b", "d"), (data.GetStringValue("str", "d"), data.GetStringValue("STR", "d")));
        Assert.Equal((1.5m, when, 7, 1L << 40, true, DayOfWeek.Friday), (data.GetDecimalValue("dec", 0), data.GetDateTimeValue("dt", null), data.GetIntValue("int", 0), data.GetLongValue("long", 0), data.GetBooleanValue("bool", false), data.GetEnumValue("enum", DayOfWeek.Monday)));
        Assert.Equal((2m, (DateTime?)null, 3, 4L, false, DayOfWeek.Monday), (data.GetDecimalValue("none", 2m), data.GetDateTimeValue("none", null), data.GetIntValue("none", 3), data.GetLongValue("none", 4), data.GetBooleanValue("none", false), data.GetEnumValue("none", DayOfWeek.Monday)));
        // A boolean read of a non-boolean string does not throw, while the int read below throws
        // InvalidOperationException.
        Assert.True(data.GetBooleanValue("str", true));
        Assert.Throws<InvalidOperationException>(() => data.GetIntValue("str", 0));
        data.DelValue("str");
        // Deleting a name that is already gone is a no-op, so the count drops only once.
        data.DelValue("str");
        Assert.Equal(6, data.Count);
    }
}

public class PrineViaConfigTests
{
    /// <summary>
    /// The same key encrypts the test passwords that PrineViaConfig later decrypts.
    /// </summary>
    private static readonly byte[] Key = TimeSpan.Zero.Sequence();

    [Fact]
    public void TypedSettings_CaseInsensitiveWithDefaults()
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        var c = new PrineViaConfig();
        // These are the property defaults when no setting has been added.
        Assert.Equal(("/", 5557, 7, false, true, "localhost", TimeSpan.FromSeconds(1)), (c.HostPathBase, c.NetMqPort, c.SapServerType, c.IsHana, c.GraylogEnabled, c.SapLicServerName, c.NetMqSenderTimeout));
        c.AddSetting("SAPSERVERTYPE", "9");
        // Setting names match case-insensitively. The later empty value does not overwrite "9",
        // which in turn makes IsHana true.
        c.AddSetting("sapServerType", "");
        c.AddSetting("usecors", "True");
        // "2.5" is read as seconds. SapLicServerName then follows SapServerName instead of its
        // default.
        c.AddSetting("NetMqSenderTimeout", "2.5");
        c.AddSetting("SapServerName", "srv");
        Assert.Equal(("9", true, true, TimeSpan.FromSeconds(2.5), "srv"), (c.GetSetting("SapServerType", null), c.IsHana, c.UseCors, c.NetMqSenderTimeout, c.SapLicServerName));
        c.HostUrl = "http://set";
        Assert.Equal("http://set", c.HostUrl);
        // A value added through AddSetting wins over one assigned through the property setter.
        c.AddSetting("HostUrl", "http://cfg");
        Assert.Equal("http://cfg", c.HostUrl);
        // The bad port is accepted when stored, and FormatException appears only when NetMqPort is
        // read.
        c.AddSetting("NetMqPort", "x");
        Assert.Throws<FormatException>(() => c.NetMqPort);
    }

    [Theory]
    [InlineData("DbPassword")]
    [InlineData("SapPassword")]
    [InlineData("LicensePortalPassword")]
    public void Passwords_DecryptOrFallBackToRawText(string name)
    {
        var c = new PrineViaConfig();
        var prop = typeof(PrineViaConfig).GetProperty(name);
        // The encrypted value contains ';' yet decrypts exactly. Text that fails to decrypt is
        // returned as it stands.
        c.AddSetting(name, Rijndael.Encrypt("p@ss;1", Key));
        Assert.Equal("p@ss;1", prop.GetValue(c));
        c.AddSetting(name, "plain");
        Assert.Equal("plain", prop.GetValue(c));
    }

    [Fact]
    public void ConnectionStrings_FilledFromSettings()
    {
        var c = new PrineViaConfig();
        // With no settings, the defaults are localhost, an empty catalog, user sa and an empty
        // password.
        Assert.Equal("Data Source=localhost;Initial Catalog=;Persist Security Info=True;User ID=sa;Password=", c.GetSqlConnectionString());
        c.AddSetting("SapServerName", "srv");
        c.AddSetting("SapCompanyDB", "DB1");
        c.AddSetting("DbUserName", "u");
        c.AddSetting("DbPassword", Rijndael.Encrypt("pw", Key));
        Assert.Equal("Data Source=srv;Initial Catalog=DB1;Persist Security Info=True;User ID=u;Password=pw", c.GetSqlConnectionString());
        // A custom template replaces the built-in string, with its placeholders filled from
        // settings.
        c.AddSetting("SqlServerConnection", "{DATASOURCE}/{DATABASE}");
        Assert.Equal("srv/DB1", c.GetSqlConnectionString());
    }

    [Fact]
    public void MongoConnection_HostSettingRebuildsUrl()
    {
        var c = new PrineViaConfig();
        c.AddSetting("MongoConnection", "mongodb://localhost:27017/prinevia");
        Assert.Equal("mongodb://localhost:27017/prinevia", c.MongoConnection);
        // Giving a host together with a user and password rebuilds the URL while keeping the
        // database path.
        c.AddSetting("MONGO_PORT_27017_TCP_ADDR", "db:27017");
        c.AddSetting("MONGO_USER", "u");
        c.AddSetting("MONGO_PWD", "p");
        Assert.Equal("mongodb://u:p@db:27017/prinevia", c.MongoConnection);
    }
}
