// Stand-in for the endless scroll list (outside code, not rebuilt): the adapter base and a wrapper
// that makes and binds one row for each item of the adapter, with no scrolling or row reuse.
using UnityEngine;

namespace ThirdParty.EndlessScroll {
    public abstract class EndlessScrollListAdapter {
        public abstract int GetItemsCount();

        public abstract Transform CreateViewHolder(UIScrollView scrollView, GameObject root);

        public abstract void EnableView(Transform viewHolder);

        public abstract void UpdateView(Transform viewHolder, int position);

        public abstract void DisableView(Transform viewHolder);
    }

    public class EndlessScrollListWrapper : MonoBehaviour {
        private UIScrollView _scrollView;

        public void Initialize() {
            _scrollView = gameObject.AddComponent<UIScrollView>();
        }

        public void SetAdapter(EndlessScrollListAdapter adapter) {
            for (var position = 0; position < adapter.GetItemsCount(); position++) {
                var viewHolder = adapter.CreateViewHolder(_scrollView, gameObject);
                adapter.UpdateView(viewHolder, position);
                adapter.EnableView(viewHolder);
            }
        }
    }
}
