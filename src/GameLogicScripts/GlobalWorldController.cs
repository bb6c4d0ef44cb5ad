using UnityEngine;

namespace GameLogicScripts.GlobalWorldManagement {
    /// <summary>
    /// The boot object: on Awake it becomes the Instance and builds the world's entities.
    /// </summary>
    public class GlobalWorldController : MonoBehaviour {
        public static GlobalWorldController Instance { get; private set; }

        public EntityManager EntityManager { get; private set; }

        private void Awake() {
            Instance = this;
            EntityManager = new EntityManager();
        }
    }
}
