using System;

namespace GameLogicScripts.GameDataManagement.CommonGameUi.UiHelpScripts {
    public static class GameHelper {
        public static void SetSprite(UISprite sprite, string spriteName) {
            sprite.spriteName = spriteName;
        }

        /// <summary>
        /// Sets the height and keeps the sprite's aspect for the width, capped at maxWidth.
        /// </summary>
        public static void SetSpriteSizeByHeight(UISprite sprite, int height, int maxWidth) {
            sprite.width = Math.Min(sprite.width * height / sprite.height, maxWidth);
            sprite.height = height;
        }
    }
}
