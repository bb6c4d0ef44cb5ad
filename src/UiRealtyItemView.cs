/*
 * Row view for one house in the realty list, and the entry point of the go, buy and sell flow.
 * SetHouseModel binds a controller and fills in the icon, the localized texts and a status line
 * saying whether the player is inside, owns the house, or can buy it at the template's start
 * price. A click picks a HouseInteractionDialogType from the same checks, opens the house
 * interaction dialog for that controller, and subscribes to its close callback. The callback
 * performs go, sell or buy on the controller. A go request is routed through a leaving-work dialog
 * when a quest is active, and the status line is refreshed afterwards.
 */
using System.Collections.Generic;
using CoreScripts.DataManagement.GameUtilitiesManagement.ShopManagement;
using CoreScripts.DataManagement.WorldData.SerializationData;
using CoreScripts.DisplayManagement;
using CoreScripts.DisplayManagement.UiManagement.UiBaseControllers.WidgetsUi;
using GameLogicScripts.GameDataManagement.CommonGameUi.UiHelpScripts;
using GameLogicScripts.GlobalWorldManagement;
using GameLogicScripts.GlobalWorldManagement.GlobalEntities.GlobalPlayer;
using GameLogicScripts.GlobalWorldManagement.GlobalEntities.GlobalPlayer.GlobalPlayerControllerComponents.PlayerLocationManagement.RealtyManagement;
using UnityEngine;

namespace GameLogicScripts.GameDataManagement.CommonGameUi.PlayerPdaUi {
    public class UiRealtyItemView : UiBaseWidgetView {
        [SerializeField]
        private UISprite _houseIconSprite;

        [SerializeField]
        private UILabel _houseNameLabel;

        [SerializeField]
        private UILabel _houseDescriptionLabel;

        [SerializeField]
        private UILabel _housePriceLabel;

        [SerializeField]
        private UISprite _moneyIcon;

        [SerializeField]
        private Color _playerInsideColor;

        [SerializeField]
        private Color _playerPropertyColor;
        
        [SerializeField]
        private Color _defaultColor;
        
        /// <summary>
        /// Set by SetHouseModel and used by the click and close handlers. A click before any house
        /// is bound calls IsPlayerInside on null and throws NullReferenceException.
        /// </summary>
        public RealtyHouseController RealtyHouseController;

        /// <summary>
        /// Holds the dialog opened by the most recent click; each click replaces it.
        /// </summary>
        private UiHouseInteractionDialogView _houseInteractionDialog;

        protected override void OnInitialize() {
            // The money icon is disabled here and again in every branch of UpdatePriceView, so in
            // this class it never becomes visible.
            _moneyIcon.enabled = false;
            UIEventListener.Get(gameObject).onClick += OnItemClicked;
        }

        public void SetHouseModel(RealtyHouseController realtyHouseController) {
            RealtyHouseController = realtyHouseController;
            GameHelper.SetSprite(_houseIconSprite, realtyHouseController.GetTemplate().IconName);
            GameHelper.SetSpriteSizeByHeight(_houseIconSprite, 328, 1000);
            _houseNameLabel.text = Localization.Get(realtyHouseController.GetTemplate().LocalizedName);
            _houseDescriptionLabel.text = Localization.Get(realtyHouseController.GetTemplate().LocalizedDescription);
            UpdatePriceView();
        }

        private void UpdatePriceView() {
            // Inside is checked before ownership, so a house the player currently occupies shows
            // "you_are_in_this_house" even if the player owns it.
            if (RealtyHouseController.IsPlayerInside()) {
                _housePriceLabel.text = Localization.Get("you_are_in_this_house");
                _housePriceLabel.color = _playerInsideColor;
                _moneyIcon.enabled = false;
            } else if (RealtyHouseController.IsPlayerOwner()) {
                _housePriceLabel.text = Localization.Get("your_property");
                _housePriceLabel.color = _playerPropertyColor;
                _moneyIcon.enabled = false;
            } else {
                _moneyIcon.enabled = false;
                // Appends the start price and a dollar sign to the localized prefix, so a
                // StartPrice of 5000 produces the prefix text followed by " 5000$".
                _housePriceLabel.text = $"{Localization.Get("buy_this_house_for")} {RealtyHouseController.GetTemplate().StartPrice}$";
                _housePriceLabel.color = _defaultColor;
            }
        }

        private void OnItemClicked(GameObject go) {
            // Decision order: inside gives Empty, not owner gives OnlyBuy, owner who cannot sell
            // gives OnlyGo, and owner who can sell gives GoOrSell. The OnlyGo default stays only
            // if none of the checks match.
            var dialogType = HouseInteractionDialogType.OnlyGo;
            if (RealtyHouseController.IsPlayerInside()) {
                dialogType = HouseInteractionDialogType.Empty;
            } else if (!RealtyHouseController.IsPlayerOwner()) {
                dialogType = HouseInteractionDialogType.OnlyBuy;
            } else if (RealtyHouseController.IsPlayerOwner() && !RealtyHouseController.IsPlayerCanSellIt()) {
                dialogType = HouseInteractionDialogType.OnlyGo;
            } else if (RealtyHouseController.IsPlayerOwner()) {
                dialogType = HouseInteractionDialogType.GoOrSell;
            }

            // Of these keys, UiHouseInteractionDialogView.OnInitialize reads only "dialog_type"
            // and "house_controller"; the other entries are passed to the display manager as they
            // are.
            var showParams = new Dictionary<string, object> {
                { "text", "ui-confirm_delete_progress" },
                { "title", "ui-warning" },
                { "depth", 5002 },
                { "dialog_type", dialogType },
                { "house_controller", RealtyHouseController}
            };

            // The "as" cast yields null if ShowDialogView returns anything other than a
            // UiHouseInteractionDialogView. In that case the subscription on the next line throws
            // NullReferenceException.
            _houseInteractionDialog = DisplayManager.Instance.ShowDialogView("HouseInteractionDialogView", showParams) as UiHouseInteractionDialogView;
            _houseInteractionDialog.OnWindowClosedAction += OnHouseInteractionDialogClosed;
        }

        private void OnHouseInteractionDialogClosed(string closeOption) {
            // The handler unsubscribes first, so it runs at most once for each dialog it was
            // attached to.
            _houseInteractionDialog.OnWindowClosedAction -= OnHouseInteractionDialogClosed;
            if (closeOption == "go_to_house") {
                // With no current quest the player goes to the house at once. Otherwise a
                // LeavingWorkDialogView opens at depth 5005, and the move continues only in
                // OnLeavingWorkDialogClosed.
                var currentQuest = GlobalWorldController.Instance.EntityManager.PlayerController.CurrentLocationManager.PlayerQuestManager.CurrentQuest;
                if (currentQuest == null) {
                    RealtyHouseController.GoToHouse();
                } else {
                    var leavingWorkDialogParams = new Dictionary<string, object> {
                        { "depth", 5005 }
                    };

                    var leavingWorkDialog = DisplayManager.Instance.ShowDialogView("LeavingWorkDialogView", leavingWorkDialogParams) as UiLeavingWorkDialogView;
                    leavingWorkDialog.OnWindowClosedAction += OnLeavingWorkDialogClosed;
                }
            } else if (closeOption == "sell_house") {
                RealtyHouseController.SellHouse();
            } else if (closeOption == "buy_house") {
                RealtyHouseController.BuyHouse();
            } else if (closeOption == "close") {
                // do nothing.
            }
            // The refresh runs for every option, including "close", so bought or sold houses
            // update their status line. When a leaving-work dialog was opened, this refresh runs
            // before the player answers it.
            UpdatePriceView();
        }
        
        /// <summary>
        /// Only "leave_work" has an effect. It ends the current quest before calling GoToHouse,
        /// then refreshes the status line so it can show that the player is inside.
        /// </summary>
        private void OnLeavingWorkDialogClosed(string closeOption) {
            if (closeOption == "leave_work") {
                GlobalWorldController.Instance.EntityManager.PlayerController.CurrentLocationManager.PlayerQuestManager.EndCurrentQuest();
                RealtyHouseController.GoToHouse();
                UpdatePriceView();
            }
        }
    }
}
