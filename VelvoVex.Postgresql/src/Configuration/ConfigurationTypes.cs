namespace VelvoVex.Postgresql.Configuration
{
    /// <summary>
    /// Address family of a pg_hba.conf client line (missing from the first commit; written from
    /// ClientAuthenticationFile and ClientConnection, which use these two)
    /// </summary>
    public enum IpTypes
    {
        IPv4,
        IPv6
    }

    /// <summary>
    /// Memory units of postgresql.conf values, as PostgreSQL spells them (missing from the first
    /// commit; MemorySize names and parses these)
    /// </summary>
    public enum MemoryUnits
    {
        kB,
        MB,
        GB
    }
}
