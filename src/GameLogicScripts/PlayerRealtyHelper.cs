/*
 * Tells, for the house the player is currently inside, which chores are still pending and what
 * each costs, and marks a chore done. It takes no payment itself. Every call looks the current
 * house up again through the global world controller, so it follows the player's latest GoToHouse.
 */
using GameLogicScripts.GlobalWorldManagement.GlobalEntities.GlobalPlayer.GlobalPlayerControllerComponents.PlayerLocationManagement.RealtyManagement;

namespace GameLogicScripts.GlobalWorldManagement.LevelManagement.GameplayManagement {
    /// <summary>
    /// The paid chores of the house the player is in. In no house, none can be done.
    /// </summary>
    public static class PlayerRealtyHelper {
        /// <summary>
        /// This is the first house with its inside flag set, or null. GoToHouse sets the flag on
        /// exactly the chosen house and clears it on all others, so at most one house matches.
        /// </summary>
        private static RealtyHouseController CurrentHouse => GlobalWorldController.Instance.EntityManager.PlayerController
            .CurrentLocationManager.PlayerRealtyController.GetAllHouses().Find(house => house.IsPlayerInside());

        public static bool CanRemoveGarbageOnBackyard() {
            // Comparing with true turns a null house into false, so when the player is in no house
            // every Can method answers no.
            return CurrentHouse?.HasGarbageOnBackyard == true;
        }

        public static bool CanTrimGrassOnBackyard() {
            return CurrentHouse?.HasTallGrassOnBackyard == true;
        }

        public static bool CanRemoveGarbageInHouse() {
            return CurrentHouse?.HasGarbageInHouse == true;
        }

        public static bool CanClearDirtInHouse() {
            return CurrentHouse?.HasDirtInHouse == true;
        }

        /// <summary>
        /// The prices are fixed and do not depend on the house.
        /// </summary>
        public static int GetPriceToRemoveGarbageOnBackyard() {
            return 5;
        }

        public static int GetPriceToTrimGrassOnBackyard() {
            return 3;
        }

        public static int GetPriceToRemoveGarbageInHouse() {
            return 4;
        }

        public static int GetPriceToClearDirtInHouse() {
            return 2;
        }

        /// <summary>
        /// There is no null check, so with no current house these setters throw
        /// NullReferenceException. Call one only after its matching Can method returned true.
        /// </summary>
        public static void RemoveGarbageOnBackyard() {
            CurrentHouse.HasGarbageOnBackyard = false;
        }

        public static void TrimGrassOnBackyard() {
            CurrentHouse.HasTallGrassOnBackyard = false;
        }

        public static void RemoveGarbageInHouse() {
            CurrentHouse.HasGarbageInHouse = false;
        }

        public static void ClearDirtInHouse() {
            CurrentHouse.HasDirtInHouse = false;
        }
    }
}
