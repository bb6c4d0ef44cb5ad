namespace CoreScripts.DataManagement.WorldData.SerializationData {
    /// <summary>
    /// A house as the RealtyHouses data file describes it.
    /// </summary>
    public class RealtyHouseTemplate {
        public string IconName { get; set; }
        public string LocalizedName { get; set; }
        public string LocalizedDescription { get; set; }
        public int StartPrice { get; set; }
    }
}
