using UnityEngine;

namespace CoreScripts.DataManagement.ResourcesManagement.ConcreteResourcesManagers {
    public static class AssetResourcesManager {
        /// <summary>
        /// Instantiates the prefab of the given name as a child of root.
        /// </summary>
        public static GameObject AddChildFromReference(GameObject root, string referenceName) {
            var child = Object.Instantiate(Resources.Load<GameObject>(referenceName));
            child.transform.parent = root.transform;
            return child;
        }
    }
}
