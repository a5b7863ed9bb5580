/*
 * Keyed settings contract with a decrypting getter, CORS origin settings and a scope setter;
 * defaultValue is optional in both getters.
 */
namespace PrineVia.Core
{
    public interface IConfigExtended
    {
        void AddSetting(string key, string value);
        string GetSetting(string key, string defaultValue = null);
        string GetSettingDecrypted(string key, string defaultValue = null);

        bool CorsAllowAnyOrigin { get; set; }
        string[] CorsAllowOrigins { get; set; }

        void SetScope(string scope);
    }
}
