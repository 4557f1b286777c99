/*
 * Lists the "Type_Property" names for each record kind.
 * FieldValueReflectorProperty.GetPropertyValue splits a name at '_' and requires the prefix to
 * parse as its owner enum. It then finds the part after the prefix by reflection, and a missing
 * property gives an empty value. For the Identity, Client and Location groups, names that belong
 * to IAddress, such as City or Phone1, are read from the owner's Address object.
 */
namespace Valmenex.ValmenexDB
{
	public static class ValmenexDB_PropertyNames
    {
        /// <summary>
        /// ContactName through Phone2 are IAddress members, so these entries resolve on
        /// Identity.Address rather than on the identity itself.
        /// </summary>
        public static readonly string[] IdentityNames = new string[] {
            "Identity_Name", "Identity_URL", "Identity_Email", "Identity_Notes",
            "Identity_ContactName", "Identity_AddressLine1", "Identity_AddressLine2",
            "Identity_City", "Identity_State", "Identity_Zip", "Identity_CityStateZip",
            "Identity_Phone1", "Identity_Phone2" };
        /// <summary>
        /// No address routing exists for Calibrator, so all four names are read directly from the
        /// calibrator object.
        /// </summary>
        public static readonly string[] CalibratorNames = new string[] {
            "Calibrator_Name", "Calibrator_Email", "Calibrator_Notes", "Calibrator_Phone" };
        public static readonly string[] ClientNames = new string[] {
            "Client_Name", "Client_ContactName", "Client_Company", "Client_AddressLine1",
            "Client_AddressLine2", "Client_City", "Client_State", "Client_Zip",
            "Client_CityStateZip", "Client_Phone1", "Client_Phone2", "Client_Notes",
            "Client_Email" };
        /// <summary>
        /// The prefix is "Location", not "ClientLocation", because it must parse as the enum member
        /// Location.
        /// </summary>
        public static readonly string[] ClientLocationNames = new string[] {
            "Location_Name", "Location_ContactName", "Location_Company", "Location_AddressLine1",
            "Location_AddressLine2", "Location_City", "Location_State", "Location_Zip",
            "Location_CityStateZip", "Location_Phone1", "Location_Phone2", "Location_Notes" };
        public static readonly string[] WorkstationNames = new string[] {
            "Workstation_Name", "Workstation_Description", "Workstation_Displays",
            "Workstation_Rows", "Workstation_Cols" };
        public static readonly string[] DisplayNames = new string[] {
            "Display_Name", "Display_Manufacturer", "Display_Model", "Display_Serial",
            "Display_Notes", "Display_Col", "Display_Row" };
        /// <summary>
        /// TemporaryCalibration.PropertyNames returns these. They resolve with forceReadOnly false,
        /// so they stay editable, while every other group is forced read-only.
        /// </summary>
        public static readonly string[] CalibrationSessionNames = new string[] {
            "Calibration_Name", "Calibration_Description", "Calibration_PreNotes",
            "Calibration_PostNotes" };

    }
}
