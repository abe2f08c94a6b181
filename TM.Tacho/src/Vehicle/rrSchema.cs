namespace TM.Tacho.Vehicle
{
    /// <summary>The local tables and columns AssociateVehicle reads and writes.</summary>
    internal static class rrSchema
    {
        public const string VehicleTable = "tg_vehicle";
        public const string VehicleCode = "veh_code";
        public const string RegNation = "reg_nation";
        public const string RegNo = "reg_no";
        public const string ReplacementRegNo = "replacement_reg_no";
        public const string CompanyCode = "comp_code";
        public const string TachoCardTable = "tg_card";
        public const string CardCompanyTable = "tg_card_comp";
        public const string CardIssueTable = "tg_card_issue";
        public const string CardNumber = "card_no";
        public const string CardType = "card_type";
    }

    /// <summary>The tachograph media a vehicle records on (tg_vehicle.tacho_media).</summary>
    internal static class rrTachoMedia
    {
        public const string UTC = "UTC";
    }

    /// <summary>The card types of tg_card_issue.card_type.</summary>
    internal static class rrTachoCardType
    {
        public const string TachoGen1VUKey = "vu";
    }
}
