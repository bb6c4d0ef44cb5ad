using System.Linq;
using CoreScripts.DataManagement.GameUtilitiesManagement.ShopManagement;
using CoreScripts.DataManagement.WorldData.SerializationData;

namespace GameLogicScripts.GlobalWorldManagement.GlobalEntities.GlobalPlayer.GlobalPlayerControllerComponents.PlayerLocationManagement.RealtyManagement {
    /// <summary>
    /// One house: whether the player owns it or is inside, and its chores still to do.
    /// </summary>
    public class RealtyHouseController {
        private readonly RealtyHouseTemplate _template;

        private readonly PlayerRealtyController _realtyController;

        private bool _isPlayerOwner;

        private bool _isPlayerInside;

        public bool HasGarbageOnBackyard = true;

        public bool HasTallGrassOnBackyard = true;

        public bool HasGarbageInHouse = true;

        public bool HasDirtInHouse = true;

        public RealtyHouseController(RealtyHouseTemplate template, PlayerRealtyController realtyController, bool isPlayerOwner) {
            _template = template;
            _realtyController = realtyController;
            _isPlayerOwner = isPlayerOwner;
        }

        public RealtyHouseTemplate GetTemplate() {
            return _template;
        }

        /// <summary>
        /// A sold house brings half of its start price.
        /// </summary>
        public int GetCurrentPriceForSale() {
            return _template.StartPrice / 2;
        }

        public bool IsPlayerInside() {
            return _isPlayerInside;
        }

        public bool IsPlayerOwner() {
            return _isPlayerOwner;
        }

        /// <summary>
        /// The player keeps a home: a house can be sold only while the player owns another one.
        /// </summary>
        public bool IsPlayerCanSellIt() {
            return _isPlayerOwner && _realtyController.GetAllHouses().Count(house => house.IsPlayerOwner()) > 1;
        }

        public void GoToHouse() {
            foreach (var house in _realtyController.GetAllHouses()) {
                house._isPlayerInside = house == this;
            }
        }

        public void SellHouse() {
            HardCurrency.Instance.Add(GetCurrentPriceForSale());
            _isPlayerOwner = false;
        }

        public void BuyHouse() {
            if (HardCurrency.Instance.PayPrice(_template.StartPrice, true)) {
                _isPlayerOwner = true;
            }
        }
    }
}
