/*
 * Holds the sys_ configuration table names as constants, so every query builder uses one spelling
 * of each name.
 */
namespace VelvoVex
{
    /// <summary>
    /// Central definitions for table names
    /// </summary>
    public class sysTables
    {
        /// <summary>
        /// These are const, so their values are copied into each calling assembly when it compiles;
        /// after a change, every assembly that uses them must be rebuilt.
        /// </summary>
        public const string sysConnections = "sys_connections";
        public const string sysField = "sys_field";
        public const string sysField_group_setup = "sys_field_group_setup";
        public const string sysField_lookup = "sys_field_lookup";
        public const string sysField_lookup_conditions = "sys_field_lookup_conditions";
        public const string sysField_setup = "sys_field_setup";
        public const string sysLanguage = "sys_language";
        public const string sysSchema = "sys_schema";
        public const string sysSchemasLanguages = "sys_schemas_languages";
        public const string sysStaticLookup = "sys_static_lookup";
        public const string sysStaticLookups = "sys_static_lookups";
        public const string sysTable = "sys_table";
        public const string sysTableLayout = "sys_table_layout";
        public const string sysTableSetup = "sys_table_setup";
        public const string sysUserAccessControl = "sys_user_access_control";
    }
}
