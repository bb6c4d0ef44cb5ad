/*
 * Owns one location manager, created with the controller and never replaced.
 */
using GameLogicScripts.GlobalWorldManagement.LevelManagement.LocationsManagers;

namespace GameLogicScripts.GlobalWorldManagement.GlobalEntities.GlobalPlayer {
    public class PlayerController {
        public LocationManager CurrentLocationManager { get; } = new LocationManager();
    }
}
