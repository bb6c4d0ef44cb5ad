/*
 * A two-choice dialog. The leave-work button and the closing background are wired on initialize,
 * each reports its own fixed string through OnWindowClosedAction, and then the dialog destroys
 * itself. It changes no game state: whoever handles the reported string decides what happens.
 */
using System;
using System.Collections.Generic;
using CoreScripts.DisplayManagement.UiManagement.UiBaseControllers;
using UnityEngine;

namespace GameLogicScripts.GameDataManagement.CommonGameUi.PlayerPdaUi {
    /// <summary>
    /// Asks whether to leave the running quest. Reports "leave_work" or "close" through
    /// OnWindowClosedAction, then closes.
    /// </summary>
    public class UiLeavingWorkDialogView : UiBaseDialogView {
        [SerializeField]
        private GameObject _closingBackground;

        [SerializeField]
        private GameObject _leaveWorkButton;

        public Action<string> OnWindowClosedAction;

        protected override void OnInitialize(Dictionary<string, object> showParams) {
            // Handlers are added with +=, not assigned, so each extra Initialize call would attach
            // another pair and report twice.
            UIEventListener.Get(_leaveWorkButton).onClick += LeaveWorkClicked;
            UIEventListener.Get(_closingBackground).onClick += CloseClicked;
        }

        private void LeaveWorkClicked(GameObject go) {
            CloseWith("leave_work");
        }

        private void CloseClicked(GameObject go) {
            CloseWith("close");
        }

        private void CloseWith(string closeParam) {
            // The callback runs before Close, so the handler still finds the dialog in the scene.
            // With no handler set, the dialog simply closes.
            if (OnWindowClosedAction != null) {
                OnWindowClosedAction(closeParam);
            }
            Close();
        }
    }
}
