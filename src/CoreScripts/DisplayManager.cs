using System.Collections.Generic;
using CoreScripts.DisplayManagement.UiManagement.UiBaseControllers;
using UnityEngine;

namespace CoreScripts.DisplayManagement {
    /// <summary>
    /// Shows dialogs: the prefab of the given name is loaded and instantiated, put at the "depth"
    /// of the show parameters when they hold one, and initialized with them.
    /// </summary>
    public class DisplayManager {
        public static DisplayManager Instance { get; } = new DisplayManager();

        public UiBaseDialogView ShowDialogView(string dialogName, Dictionary<string, object> showParams) {
            var dialog = Object.Instantiate(Resources.Load<GameObject>(dialogName)).GetComponent<UiBaseDialogView>();
            if (showParams.TryGetValue("depth", out var depth)) {
                dialog.GetComponent<UIPanel>().depth = (int)depth;
            }
            dialog.Initialize(showParams);
            return dialog;
        }
    }
}
