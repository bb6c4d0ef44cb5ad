/*
 * Dialog offering four paid cleanup actions for the player's property: removing backyard garbage,
 * trimming grass, removing house garbage and clearing house dirt. On initialize it wires click
 * handlers to the background and the four buttons, then shows each button only if
 * PlayerRealtyHelper reports that action as available, and writes the action's price into the
 * matching label. Each button handler asks HardCurrency to pay the helper's price for that action.
 * Only when the payment succeeds does it perform the action and refresh the buttons. The backyard
 * garbage handler is the exception: it hides its own button at once and refreshes after a
 * one-second coroutine delay instead of immediately.
 */
using System.Collections;
using System.Collections.Generic;
using CoreScripts.DataManagement.GameUtilitiesManagement.ShopManagement;
using CoreScripts.DisplayManagement.UiManagement.UiBaseControllers;
using CoreScripts.DisplayManagement.UiManagement.UiBaseControllers.WidgetsUi;
using GameLogicScripts.GlobalWorldManagement.LevelManagement.GameplayManagement;
using UnityEngine;

namespace GameLogicScripts.GameDataManagement.CommonGameUi.PlayerPdaUi.RealtyUi {
    public class UiPlayerRealtyHelperDialogView : UiBaseDialogView {
        [SerializeField]
        private GameObject _closingBackground;

        [SerializeField]
        private GameObject _removeBackyardGarbageButton;

        [SerializeField]
        private UILabel _removeBackyardGarbagePriceLabel;

        [SerializeField]
        private GameObject _trimGrassButton;

        [SerializeField]
        private UILabel _trimGrassPriceLabel;

        [SerializeField]
        private GameObject _removeHouseGarbageButton;

        [SerializeField]
        private UILabel _removeHouseGarbagePriceLabel;

        [SerializeField]
        private GameObject _clearHouseDirtButton;

        [SerializeField]
        private UILabel _clearHouseDirtPriceLabel;

        /// <summary>
        /// The buttons are wired first; UpdateButtonValidation then sets the initial visibility of
        /// every action and fills in the prices of the ones that are available.
        /// </summary>
        protected override void OnInitialize(Dictionary<string, object> showParams) {
            UIEventListener.Get(_closingBackground).onClick += CloseClicked;
            UIEventListener.Get(_removeBackyardGarbageButton).onClick += RemoveBackyardGarbageClicked;
            UIEventListener.Get(_trimGrassButton).onClick += TrimGrassClicked;
            UIEventListener.Get(_removeHouseGarbageButton).onClick += RemoveHouseGarbageClicked;
            UIEventListener.Get(_clearHouseDirtButton).onClick += ClearHouseDirtClicked;
            UpdateButtonValidation();
        }

        private void CloseClicked(GameObject go) {
            Close();
        }

        private void RemoveBackyardGarbageClicked(GameObject go) {
            // The boolean from PayPrice gates the whole action. If payment fails, nothing changes
            // and the button stays visible with its old price. The second argument is passed
            // through unchanged.
            if (HardCurrency.Instance.PayPrice(PlayerRealtyHelper.GetPriceToRemoveGarbageOnBackyard(), true)) {
                PlayerRealtyHelper.RemoveGarbageOnBackyard();
                // The button is hidden right away so it cannot be pressed again during the
                // one-second wait. The coroutine then rebuilds all four buttons from the helper's
                // current state, which may show this button again if removal is still possible.
                _removeBackyardGarbageButton.SetActive(false);
                StartCoroutine(WaitAndUpdateButtonValidation());
            }
        }
        
        private void TrimGrassClicked(GameObject go) {
            // This uses the same pay-then-act pattern, but the refresh runs immediately. The trim
            // button disappears once CanTrimGrassOnBackyard turns false, or shows the new price
            // otherwise.
            if (HardCurrency.Instance.PayPrice(PlayerRealtyHelper.GetPriceToTrimGrassOnBackyard(), true)) {
                PlayerRealtyHelper.TrimGrassOnBackyard();
                UpdateButtonValidation();
            }
        }
        
        private void RemoveHouseGarbageClicked(GameObject go) {
            if (HardCurrency.Instance.PayPrice(PlayerRealtyHelper.GetPriceToRemoveGarbageInHouse(), true)) {
                PlayerRealtyHelper.RemoveGarbageInHouse();
                UpdateButtonValidation();
            }
        }
        
        private void ClearHouseDirtClicked(GameObject go) {
            if (HardCurrency.Instance.PayPrice(PlayerRealtyHelper.GetPriceToClearDirtInHouse(), true)) {
                PlayerRealtyHelper.ClearDirtInHouse();
                UpdateButtonValidation();
            }
        }

        /// <summary>
        /// All four actions follow one rule: an action is shown with its current price when its
        /// Can... check is true, and hidden otherwise. Prices are read again on every refresh, so
        /// each label holds the price from the latest call, not the price at dialog open.
        /// </summary>
        private void UpdateButtonValidation() {
            if (PlayerRealtyHelper.CanRemoveGarbageOnBackyard()) {
                _removeBackyardGarbageButton.SetActive(true);
                _removeBackyardGarbagePriceLabel.text = PlayerRealtyHelper.GetPriceToRemoveGarbageOnBackyard().ToString();
            } else {
                _removeBackyardGarbageButton.SetActive(false);
            }
            
            if (PlayerRealtyHelper.CanTrimGrassOnBackyard()) {
                _trimGrassButton.SetActive(true);
                _trimGrassPriceLabel.text = PlayerRealtyHelper.GetPriceToTrimGrassOnBackyard().ToString();
            } else {
                _trimGrassButton.SetActive(false);
            }
            
            if (PlayerRealtyHelper.CanRemoveGarbageInHouse()) {
                _removeHouseGarbageButton.SetActive(true);
                _removeHouseGarbagePriceLabel.text = PlayerRealtyHelper.GetPriceToRemoveGarbageInHouse().ToString();
            } else {
                _removeHouseGarbageButton.SetActive(false);
            }
            
            if (PlayerRealtyHelper.CanClearDirtInHouse()) {
                _clearHouseDirtButton.SetActive(true);
                _clearHouseDirtPriceLabel.text = PlayerRealtyHelper.GetPriceToClearDirtInHouse().ToString();
            } else {
                _clearHouseDirtButton.SetActive(false);
            }
        }

        /// <summary>
        /// This runs on this MonoBehaviour through StartCoroutine. If the object is deactivated or
        /// destroyed before the second passes, Unity stops the coroutine and the delayed refresh
        /// never happens.
        /// </summary>
        private IEnumerator WaitAndUpdateButtonValidation() {
            yield return new WaitForSeconds(1.0f);
            UpdateButtonValidation();
        }
    }
}
