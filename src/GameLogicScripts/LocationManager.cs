/*
 * Builds one quest manager and one realty controller together with the location manager. This
 * means the RealtyHouses data is read at that moment, and neither object is ever replaced.
 */
using GameLogicScripts.GlobalWorldManagement.GlobalEntities.GlobalPlayer.GlobalPlayerControllerComponents.PlayerLocationManagement.RealtyManagement;
using GameLogicScripts.GlobalWorldManagement.LevelManagement.GameplayManagement;

namespace GameLogicScripts.GlobalWorldManagement.LevelManagement.LocationsManagers {
    public class LocationManager {
        public PlayerQuestManager PlayerQuestManager { get; } = new PlayerQuestManager();

        public PlayerRealtyController PlayerRealtyController { get; } = new PlayerRealtyController();
    }
}
