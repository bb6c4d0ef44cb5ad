/*
 * Holds the player controller, which is built once with the entity manager.
 */
using GameLogicScripts.GlobalWorldManagement.GlobalEntities.GlobalPlayer;

namespace GameLogicScripts.GlobalWorldManagement {
    public class EntityManager {
        public PlayerController PlayerController { get; } = new PlayerController();
    }
}
