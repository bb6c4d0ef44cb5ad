using UnityEngine;

namespace CoreScripts.DisplayManagement.UiManagement.UiBaseControllers.WidgetsUi {
    /// <summary>
    /// Base of the widgets that a page or a list builds itself: Initialize runs OnInitialize once.
    /// </summary>
    public abstract class UiBaseWidgetView : MonoBehaviour {
        public void Initialize() {
            OnInitialize();
        }

        protected abstract void OnInitialize();
    }
}
