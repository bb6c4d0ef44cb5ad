/*
 * Loads the houses once, at construction, from the RealtyHouses JSON text in Resources. Each
 * template is wrapped in a house controller that points back here. GetAllHouses returns that same
 * list every time, so ownership and chore changes made through any caller are seen by all others.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using CoreScripts.DataManagement.WorldData.SerializationData;
using UnityEngine;

namespace GameLogicScripts.GlobalWorldManagement.GlobalEntities.GlobalPlayer.GlobalPlayerControllerComponents.PlayerLocationManagement.RealtyManagement {
    /// <summary>
    /// Every house of the RealtyHouses data file. The player starts owning the first one.
    /// </summary>
    public class PlayerRealtyController {
        private readonly List<RealtyHouseController> _houses;

        public PlayerRealtyController() {
            var templates = JsonSerializer.Deserialize<List<RealtyHouseTemplate>>(Resources.Load<TextAsset>("RealtyHouses").text);
            // Only index 0 starts owned, so with an empty list the player owns no house.
            _houses = templates.Select((template, index) => new RealtyHouseController(template, this, index == 0)).ToList();
        }

        public List<RealtyHouseController> GetAllHouses() {
            return _houses;
        }
    }
}
