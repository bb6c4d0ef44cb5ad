/*
 * Widget that lists every house returned by the player's realty controller in an endless scroll
 * list. On initialize it walks from the global world controller to the current location's
 * PlayerRealtyController. It wraps the houses from GetAllHouses in a UiRealtyItemsListAdapter,
 * then initializes the scroll wrapper and hands it that adapter.
 */
using CoreScripts.DataManagement.ResourcesManagement.ConcreteResourcesManagers;
using CoreScripts.DataManagement.WorldData;
using CoreScripts.DataManagement.WorldData.SerializationData;
using CoreScripts.DisplayManagement.UiManagement.UiBaseControllers.WidgetsUi;
using CoreScripts.SoundManagement;
using GameLogicScripts.GameDataManagement.CommonGameUi.UiHelpScripts;
using GameLogicScripts.GlobalWorldManagement.GlobalEntities.GlobalPlayer.GlobalPlayerControllerComponents.PlayerLocationManagement.RealtyManagement;
using GameLogicScripts.GlobalWorldManagement;
using GameLogicScripts.GlobalWorldManagement.LevelManagement.LocationsManagers;
using ThirdParty.EndlessScroll;
using UnityEngine;

namespace GameLogicScripts.GameDataManagement.CommonGameUi.PlayerPdaUi.RealtyUi {
    public class UiRealtyView : UiBaseWidgetView {
        
        [SerializeField]
        private EndlessScrollListWrapper _scrollListWrapper;

        private UiRealtyItemsListAdapter _itemsListAdapter;

        private PlayerRealtyController _realtyController;

        protected override void OnInitialize() {
            // The realty controller is resolved once here. The house list the adapter receives is
            // whatever GetAllHouses returns at initialization.
            _realtyController = GlobalWorldController.Instance.EntityManager.PlayerController.CurrentLocationManager.PlayerRealtyController;
            
            _itemsListAdapter = new UiRealtyItemsListAdapter(_realtyController.GetAllHouses());
            _scrollListWrapper.Initialize();
            _scrollListWrapper.SetAdapter(_itemsListAdapter);
        }
    }
}
