using System.Collections.Generic;
using UnityEngine;

namespace CoreScripts.DisplayManagement.UiManagement.UiBaseControllers {
    /// <summary>
    /// Base of every dialog shown by DisplayManager. Initialize hands the show parameters to the
    /// concrete dialog, and Close removes the dialog from the scene.
    /// </summary>
    public abstract class UiBaseDialogView : MonoBehaviour {
        public GameObject MainRoot => gameObject;

        public void Initialize(Dictionary<string, object> showParams) {
            OnInitialize(showParams);
        }

        protected abstract void OnInitialize(Dictionary<string, object> showParams);

        public void Close() {
            Destroy(gameObject);
        }
    }
}
