// The host's part: loads the boot object as the boot scene would, opens the realty page as the PDA
// would, prints the screen as text and reads commands: click N, wait SECONDS, helper, work, quit.
using System;
using System.Collections.Generic;
using System.Globalization;
using CoreScripts.DataManagement.GameUtilitiesManagement.ShopManagement;
using CoreScripts.DataManagement.ResourcesManagement.ConcreteResourcesManagers;
using CoreScripts.DisplayManagement;
using GameLogicScripts.GameDataManagement.CommonGameUi.PlayerPdaUi.RealtyUi;
using GameLogicScripts.GlobalWorldManagement;
using UnityEngine;

new GameObject("GlobalWorldController").AddComponent<GlobalWorldController>();
// The RealtyView prefab is instantiated under a fresh "Pda" root, and Initialize then builds the
// page in the scene.
AssetResourcesManager.AddChildFromReference(new GameObject("Pda"), "RealtyView").GetComponent<UiRealtyView>().Initialize();
var questManager = GlobalWorldController.Instance.EntityManager.PlayerController.CurrentLocationManager.PlayerQuestManager;
var clickables = new List<GameObject>();

while (true) {
    // Numbers are rebuilt on every pass, so "click N" always refers to the list printed just above
    // it.
    clickables.Clear();
    Console.WriteLine($"--- hard currency: {HardCurrency.Instance.Amount}, quest: {questManager.CurrentQuest ?? "none"}");
    // The checks run in order, so an object with a click listener is listed as a numbered button
    // even if it is also a widget. A panel prints its bare name. Any other enabled widget prints
    // indented, with its label text or sprite name.
    foreach (var transform in UnityEngine.Object.FindObjectsOfType<Transform>()) {
        var go = transform.gameObject;
        var widget = go.GetComponent<UIWidget>();
        if (go.GetComponent<UIEventListener>() != null) {
            clickables.Add(go);
            Console.WriteLine($"[{clickables.Count}] {go.name}");
        } else if (go.GetComponent<UIPanel>() != null) {
            Console.WriteLine(go.name);
        } else if (widget != null && widget.enabled) {
            var text = (widget as UILabel)?.text ?? (widget as UISprite)?.spriteName;
            Console.WriteLine($"    {go.name}{(text == null ? "" : ": " + text)}");
        }
    }
    Console.Write("> ");
    // End of input counts as quit. Splitting into at most two parts makes command[^1] the
    // argument, or the command word itself when there is none. For example, a bare "click" fails
    // TryParse and prints the help line.
    var command = (Console.ReadLine() ?? "quit").Trim().Split(' ', 2);
    Console.WriteLine(string.Join(' ', command));
    if (command[0] == "quit") break;
    // The numbers are 1-based. Zero or a number past the printed list falls through to the help
    // line.
    if (command[0] == "click" && int.TryParse(command[^1], out var number) && number >= 1 && number <= clickables.Count) {
        var clicked = clickables[number - 1];
        clicked.GetComponent<UIEventListener>().onClick(clicked);
    } else if (command[0] == "wait" && float.TryParse(command[^1], NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds)) {
        // Invariant culture makes "0.7" parse the same whatever the machine's locale.
        EngineLoop.Advance(seconds);
    } else if (command[0] == "helper") {
        // The parameters are empty, so DisplayManager sets no panel depth for this dialog.
        DisplayManager.Instance.ShowDialogView("PlayerRealtyHelperDialogView", new Dictionary<string, object>());
    } else if (command[0] == "work") {
        questManager.StartQuest("work");
    } else {
        Console.WriteLine("commands: click N, wait SECONDS, helper, work, quit");
    }
}
