/*
 * Animated dialog for a single house, opened with showParams that carry a "dialog_type" and a
 * "house_controller". The dialog type decides which of four button widgets is visible. The house
 * template supplies the icon, localized name and description, and the buy price, while the
 * controller supplies the current sale price. Every button and the background route into
 * StartAnimatedClose with a string tag. After a fixed delay, a coroutine passes that tag to
 * OnWindowClosedAction and then closes the dialog, so the caller decides what the choice does.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CoreScripts.DataManagement.GameUtilitiesManagement.ShopManagement;
using CoreScripts.DataManagement.ResourcesManagement;
using CoreScripts.DisplayManagement.UiManagement.UiBaseControllers;
using CoreScripts.DisplayManagement.UiManagement.UiBaseControllers.WidgetsUi;
using CoreScripts.SoundManagement;
using GameLogicScripts.GameDataManagement.CommonGameUi.UiHelpScripts;
using GameLogicScripts.GlobalWorldManagement.GlobalEntities.GlobalPlayer;
using GameLogicScripts.GlobalWorldManagement.GlobalEntities.GlobalPlayer.GlobalPlayerControllerComponents.PlayerLocationManagement.RealtyManagement;
using GameLogicScripts.GlobalWorldManagement.LevelManagement.LocationsManagers;
using UnityEngine;

namespace GameLogicScripts.GameDataManagement.CommonGameUi.PlayerPdaUi {
    public class UiHouseInteractionDialogView : UiBaseDialogView {

        [SerializeField]
        private UISprite _houseIconSprite;

        [SerializeField]
        private UILabel _houseNameLabel;

        [SerializeField]
        private UILabel _houseDescriptionLabel;

        [SerializeField]
        private UIWidget _emptyUiWidget;

        [SerializeField]
        private UIWidget _onlyGoUiWidget;

        [SerializeField]
        private UIWidget _goOrSellUiWidget;

        [SerializeField]
        private UIWidget _onlyBuyUiWidget;

        [SerializeField]
        private GameObject _closingBackground;

        [SerializeField]
        private GameObject _goToHouseButton;

        [SerializeField]
        private GameObject _goToHouseOnSellWidgetButton;

        [SerializeField]
        private GameObject _sellHouseButton;

        [SerializeField]
        private GameObject _buyHouseButton;

        [SerializeField]
        private UILabel _buyHousePriceLabel;

        [SerializeField]
        private UILabel _sellHousePriceLabel;

        /// <summary>
        /// Receives "go_to_house", "sell_house", "buy_house" or "close" once the close delay ends,
        /// before Close runs. It may be left null, in which case the choice is simply dropped.
        /// </summary>
        public Action<string> OnWindowClosedAction;

        protected Animation _dialogAnimation;

        /// <summary>
        /// Set on the first close request and never cleared in this class, so only the first button
        /// press on a dialog instance is acted on.
        /// </summary>
        protected bool _hideAnimationPlaying = false;

        private void Awake() {
            // Caches the Animation component used for both the show and hide clips, and moves
            // MainRoot 2000 units down from the origin.
            _dialogAnimation = GetComponent<Animation>();
            MainRoot.transform.position = new Vector3(0.0f, -2000.0f, 0.0f);
        }

        protected override void OnInitialize(Dictionary<string, object> showParams) {
            // Both keys are read with the dictionary indexer, so a missing "dialog_type" or
            // "house_controller" throws KeyNotFoundException. A value of the wrong type throws
            // InvalidCastException at the cast.
            var dialogType = (HouseInteractionDialogType)showParams["dialog_type"];
            SetDialogType(dialogType);

            UIEventListener.Get(_goToHouseButton).onClick += GoToHouseClicked;
            UIEventListener.Get(_goToHouseOnSellWidgetButton).onClick += GoToHouseClicked;
            UIEventListener.Get(_sellHouseButton).onClick += SellHouseClicked;
            UIEventListener.Get(_buyHouseButton).onClick += BuyHouseClicked;
            UIEventListener.Get(_closingBackground).onClick += CloseClicked;

            var realtyHouseController = (RealtyHouseController)showParams["house_controller"];
            GameHelper.SetSprite(_houseIconSprite, realtyHouseController.GetTemplate().IconName);
            GameHelper.SetSpriteSizeByHeight(_houseIconSprite, 328, 1000);
            _houseNameLabel.text = Localization.Get(realtyHouseController.GetTemplate().LocalizedName);
            _houseDescriptionLabel.text = Localization.Get(realtyHouseController.GetTemplate().LocalizedDescription);
            // The buy label shows the template's fixed StartPrice, while the sell label shows
            // GetCurrentPriceForSale from the controller, so the two values can differ for the
            // same house.
            _buyHousePriceLabel.text = realtyHouseController.GetTemplate().StartPrice.ToString();
            _sellHousePriceLabel.text = realtyHouseController.GetCurrentPriceForSale().ToString();

            _dialogAnimation.Play("DialogShowAnimation");
            SoundManager.Instance.PlayUiSound("ui_slide_2", 0.0f, 1.0f, false);
        }

        private void GoToHouseClicked(GameObject go) {
            StartAnimatedClose("go_to_house");
        }

        private void SellHouseClicked(GameObject go) {
            StartAnimatedClose("sell_house");
        }

        private void BuyHouseClicked(GameObject go) {
            StartAnimatedClose("buy_house");
        }

        private void CloseClicked(GameObject go) {
            StartAnimatedClose("close");
        }

        /// <summary>
        /// All widgets are disabled first, so at most one is active afterwards. A type that matches
        /// none of the four branches leaves every widget hidden.
        /// </summary>
        private void SetDialogType(HouseInteractionDialogType dialogType) {
            DisableAllWidgets();
            if (dialogType == HouseInteractionDialogType.Empty) {
                _emptyUiWidget.gameObject.SetActive(true);
            } else if (dialogType == HouseInteractionDialogType.OnlyGo) {
                _onlyGoUiWidget.gameObject.SetActive(true);
            } else if (dialogType == HouseInteractionDialogType.GoOrSell) {
                _goOrSellUiWidget.gameObject.SetActive(true);
            } else if (dialogType == HouseInteractionDialogType.OnlyBuy) {
                _onlyBuyUiWidget.gameObject.SetActive(true);
            }
        }

        private void DisableAllWidgets() {
            _emptyUiWidget.gameObject.SetActive(false);
            _onlyGoUiWidget.gameObject.SetActive(false);
            _goOrSellUiWidget.gameObject.SetActive(false);
            _onlyBuyUiWidget.gameObject.SetActive(false);
        }

        /// <summary>
        /// Repeated presses during the hide are ignored by the guard. The first press plays the
        /// hide sound and animation and starts the coroutine that reports the tag.
        /// </summary>
        protected void StartAnimatedClose(string closeParam) {
            if (_hideAnimationPlaying) return;
            _hideAnimationPlaying = true;
            SoundManager.Instance.PlayUiSound("ui_slide_1", 0.0f, 0.3f, false);
            _dialogAnimation.Play("DialogHideAnimation");
            StartCoroutine(CloseAnimationCoroutine(closeParam));
        }

        private IEnumerator CloseAnimationCoroutine(string closeParam) {
            // The callback and Close run 0.7 seconds after the hide starts. Listeners are
            // therefore notified before Close runs, while this dialog instance still exists.
            yield return new WaitForSeconds(0.7f);
            if (OnWindowClosedAction != null) {
                OnWindowClosedAction(closeParam);
            }
            Close();
        }
    }
}
