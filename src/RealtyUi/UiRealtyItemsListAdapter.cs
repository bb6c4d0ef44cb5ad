/*
 * Adapter that feeds a list of RealtyHouseController entries to the endless scroll list. The item
 * count comes straight from the list. View holders are created from the "RealtyItemView" reference
 * under the given root and initialized once. UpdateView binds the house at a position to a holder,
 * and EnableView and DisableView only toggle the holder's GameObject.
 */
using System.Collections.Generic;
using CoreScripts.DataManagement.ResourcesManagement;
using CoreScripts.DataManagement.ResourcesManagement.ConcreteResourcesManagers;
using GameLogicScripts.GlobalWorldManagement.GlobalEntities.GlobalPlayer.GlobalPlayerControllerComponents.PlayerLocationManagement.RealtyManagement;
using ThirdParty.EndlessScroll;
using UnityEngine;

namespace GameLogicScripts.GameDataManagement.CommonGameUi.PlayerPdaUi.RealtyUi {
    public class UiRealtyItemsListAdapter : EndlessScrollListAdapter {
        /// <summary>
        /// Only the reference is stored, so the count and the bound items follow any later changes
        /// made to the caller's list.
        /// </summary>
        private readonly List<RealtyHouseController> _items;
        
        public UiRealtyItemsListAdapter(List<RealtyHouseController> items) {
            _items = items;
        }

        public override int GetItemsCount() {
            return _items.Count;
        }

        public override Transform CreateViewHolder(UIScrollView scrollView, GameObject root) {
            var viewHolder = AssetResourcesManager.AddChildFromReference(root, "RealtyItemView");
            // Initialize runs once per holder at creation, so the item view's click handler is
            // attached before any house is bound. Holders reused by UpdateView are not initialized
            // again.
            viewHolder.GetComponent<UiRealtyItemView>().Initialize();
            return viewHolder.transform;
        }

        public override void EnableView(Transform viewHolder) {
            viewHolder.gameObject.SetActive(true);
        }

        //here we should setup viewHolders with items data
        public override void UpdateView(Transform viewHolder, int position) {
            // The position is used directly as an index into _items, so it must lie between 0 and
            // GetItemsCount() - 1.
            viewHolder.GetComponent<UiRealtyItemView>().SetHouseModel(_items[position]);
        }

        public override void DisableView(Transform viewHolder) {
            viewHolder.gameObject.SetActive(false);
        }
    }
}
