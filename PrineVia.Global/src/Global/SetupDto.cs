/*
 * Describes one installation setup: account and identity, base path, database and server user data
 * with passwords as plain strings, and an array of tenants, each with its company database, port,
 * service name, directory and flags for active, test system and inbound checking.
 */
using System;

namespace PrineVia.Global
{
    public class SetupDto
    {
        public string SetupId { get; set; }
        public string AccountId { get; set; }
        public string Identity { get; set; }
        public string Name { get; set; }
        public string BasePath { get; set; }
        /// <summary>
        /// Timestamp starts at DateTime.MinValue, so that value marks a setup whose time was never
        /// assigned.
        /// </summary>
        public DateTime Timestamp { get; set; } = DateTime.MinValue;
        public string DbUserName { get; set; }
        public string DbPassword { get; set; }
        public string SapServerName { get; set; }
        public string SapServerType { get; set; }
        public string SapUser { get; set; }
        public string SapPassword { get; set; }
        /// <summary>
        /// Tennants is null until assigned, not an empty array.
        /// </summary>
        public TennantsDto[] Tennants { get; set; }
    }

    public class TennantsDto
    {
        public string SapCompanyDB { get; set; }
        public int Port { get; set; }
        public string ServiceName { get; set; }
        public string Directory { get; set; }
        public bool Active { get; set; }
        public bool TestSystem { get; set; }
        public bool CheckInbound { get; set; }
    }

}
