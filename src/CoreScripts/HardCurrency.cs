using CoreScripts.SoundManagement;

namespace CoreScripts.DataManagement.GameUtilitiesManagement.ShopManagement {
    /// <summary>
    /// The player's hard currency wallet.
    /// </summary>
    public class HardCurrency {
        public static HardCurrency Instance { get; } = new HardCurrency();

        public int Amount { get; private set; } = 20000;

        /// <summary>
        /// Pays only when the amount covers the price, and says whether it did.
        /// </summary>
        public bool PayPrice(int price, bool playPaymentSound) {
            if (Amount < price) return false;
            Amount -= price;
            if (playPaymentSound) {
                SoundManager.Instance.PlayUiSound("ui_payment", 0.0f, 1.0f, false);
            }
            return true;
        }

        public void Add(int amount) {
            Amount += amount;
        }
    }
}
