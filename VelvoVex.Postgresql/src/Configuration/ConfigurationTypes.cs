namespace VelvoVex.Postgresql.Configuration
{
    /// <summary>
    /// Address family of a pg_hba.conf client line (ClientAuthenticationFile and ClientConnection
    /// use these two)
    /// </summary>
    public enum IpTypes
    {
        IPv4,
        IPv6
    }

    /// <summary>
    /// Memory units of postgresql.conf values, as PostgreSQL spells them (MemorySize names and
    /// parses these)
    /// </summary>
    public enum MemoryUnits
    {
        kB,
        MB,
        GB
    }
}
