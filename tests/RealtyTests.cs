/*
 * Drives the realty page end to end with xUnit. The constructor clears the scene, resets the
 * wallet to 20000, and boots the world and the page. Each test clicks rows and dialog buttons,
 * advances the engine clock past hide animations, then checks currency, ownership, the inside
 * flags and label text. The scene list, wallet and engine clock are static and shared between
 * tests, so parallel runs are turned off and each test starts from this reset.
 */
using System.Collections.Generic;
using System.Linq;
using CoreScripts.DataManagement.GameUtilitiesManagement.ShopManagement;
using CoreScripts.DataManagement.ResourcesManagement.ConcreteResourcesManagers;
using CoreScripts.DisplayManagement;
using GameLogicScripts.GameDataManagement.CommonGameUi.PlayerPdaUi;
using GameLogicScripts.GameDataManagement.CommonGameUi.PlayerPdaUi.RealtyUi;
using GameLogicScripts.GlobalWorldManagement;
using GameLogicScripts.GlobalWorldManagement.LevelManagement.LocationsManagers;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test boots the world and opens the realty page as the start does, then clicks through it.
public class RealtyTests {
    private readonly LocationManager _location;
    private readonly UiRealtyItemView[] _rows;

    public RealtyTests() {
        // Destroys each active object together with its children. The Destroyed flag makes
        // coroutines left over from an earlier test stop at their next resume.
        foreach (var transform in Object.FindObjectsOfType<Transform>()) Object.Destroy(transform.gameObject);
        // Paying the whole amount always succeeds and leaves 0, so Add then sets the wallet to
        // exactly 20000.
        HardCurrency.Instance.PayPrice(HardCurrency.Instance.Amount, false);
        HardCurrency.Instance.Add(20000);
        // The world must be booted before the page, because the location manager, with its houses,
        // is created here.
        new GameObject("GlobalWorldController").AddComponent<GlobalWorldController>();
        _location = GlobalWorldController.Instance.EntityManager.PlayerController.CurrentLocationManager;
        AssetResourcesManager.AddChildFromReference(new GameObject("Pda"), "RealtyView").GetComponent<UiRealtyView>().Initialize();
        // The rows come back in creation order, and the tests take that as the order of the
        // houses.
        _rows = Object.FindObjectsOfType<UiRealtyItemView>();
    }

    /// <summary>
    /// Looks only at direct children. The objects are named after the dialog's serialized fields
    /// without the leading underscore, so _closingBackground becomes "closingBackground".
    /// </summary>
    private static GameObject Child(Component parent, string name) => parent.transform.Find(name).gameObject;

    private static string Text(Component parent, string name) => Child(parent, name).GetComponent<UILabel>().text;

    private static void Click(GameObject go) => UIEventListener.Get(go).onClick(go);

    /// <summary>
    /// Gives null when no such dialog is open, and throws if two are open.
    /// </summary>
    private static T Dialog<T>() where T : Component => Object.FindObjectsOfType<T>().SingleOrDefault();

    // Clicks the row, then the dialog's button, and waits for the hide animation.
    private static void Choose(UiRealtyItemView row, string button) {
        Click(row.gameObject);
        Click(Child(Dialog<UiHouseInteractionDialogView>(), button));
        // 0.7 seconds is enough to finish a dialog's hide animation; the closing-background test
        // shows it ends between 0.6 and 0.7 seconds.
        EngineLoop.Advance(0.7f);
    }

    [Fact]
    public void RealtyPageShowsARowForEachHouseWithItsState() {
        var houses = _location.PlayerRealtyController.GetAllHouses();
        // The rows hold the very same controller objects, in the same order, as the realty
        // controller.
        Assert.Equal(houses, _rows.Select(row => row.RealtyHouseController));
        Assert.Equal(new[] { "Trailer", "Cottage", "Townhouse", "Villa" }, _rows.Select(row => Text(row, "houseNameLabel")));
        Assert.Equal("A cottage with a backyard.", Text(_rows[1], "houseDescriptionLabel"));
        Assert.Equal("house_cottage", Child(_rows[1], "houseIconSprite").GetComponent<UISprite>().spriteName);
        Assert.Equal("Your property", Text(_rows[0], "housePriceLabel"));
        // An owned house shows "Your property", and any other house shows its start price.
        Assert.Equal("Buy this house for 8000$", Text(_rows[1], "housePriceLabel"));
    }

    [Fact]
    public void RowOpensTheDialogWithTheLayoutOfTheHouseState() {
        string OpenLayout(UiRealtyItemView row) {
            Click(row.gameObject);
            var dialog = Dialog<UiHouseInteractionDialogView>();
            // The row opens its dialog at panel depth 5002.
            Assert.Equal(5002, dialog.GetComponent<UIPanel>().depth);
            var layouts = new[] { "emptyUiWidget", "onlyGoUiWidget", "goOrSellUiWidget", "onlyBuyUiWidget" };
            // Exactly one layout may be active; Single throws otherwise.
            var open = layouts.Where(layout => Child(dialog, layout).activeSelf).Single();
            Click(Child(dialog, "closingBackground"));
            EngineLoop.Advance(0.7f);
            return open;
        }
        Click(_rows[1].gameObject);
        var buyDialog = Dialog<UiHouseInteractionDialogView>();
        Assert.Equal("Cottage", Text(buyDialog, "houseNameLabel"));
        Assert.Equal("8000", Text(buyDialog, "buyHousePriceLabel"));
        // The sale price is half the start price: 8000 / 2 = 4000.
        Assert.Equal("4000", Text(buyDialog, "sellHousePriceLabel"));
        Click(Child(buyDialog, "closingBackground"));
        EngineLoop.Advance(0.7f);

        // Trace: the Cottage is not owned, so only Buy shows. The Trailer is owned but is the only
        // home, so it cannot be sold and only Go shows. After the Cottage is bought, two houses
        // are owned, so the Trailer offers Go or Sell. Once the player is inside the Trailer, its
        // dialog is empty.
        Assert.Equal("onlyBuyUiWidget", OpenLayout(_rows[1]));
        Assert.Equal("onlyGoUiWidget", OpenLayout(_rows[0]));
        Choose(_rows[1], "buyHouseButton");
        Assert.Equal("goOrSellUiWidget", OpenLayout(_rows[0]));
        Choose(_rows[0], "goToHouseButton");
        Assert.Equal("emptyUiWidget", OpenLayout(_rows[0]));
    }

    [Fact]
    public void BuyPaysTheStartPriceOnlyWhenTheMoneyCoversIt() {
        // The Villa costs 40000, which is more than the 20000 held. PayPrice refuses, so neither
        // the money nor the ownership changes.
        Choose(_rows[3], "buyHouseButton");
        Assert.Equal(20000, HardCurrency.Instance.Amount);
        Assert.False(_rows[3].RealtyHouseController.IsPlayerOwner());
        Assert.Equal("Buy this house for 40000$", Text(_rows[3], "housePriceLabel"));

        Choose(_rows[1], "buyHouseButton");
        // 20000 - 8000 = 12000.
        Assert.Equal(12000, HardCurrency.Instance.Amount);
        Assert.True(_rows[1].RealtyHouseController.IsPlayerOwner());
        Assert.Equal("Your property", Text(_rows[1], "housePriceLabel"));
    }

    [Fact]
    public void SellCreditsTheSalePriceAndShowsTheBuyPriceAgain() {
        Choose(_rows[1], "buyHouseButton");
        Choose(_rows[1], "sellHouseButton");
        // 20000 - 8000 + 4000 = 16000.
        Assert.Equal(16000, HardCurrency.Instance.Amount);
        Assert.False(_rows[1].RealtyHouseController.IsPlayerOwner());
        Assert.Equal("Buy this house for 8000$", Text(_rows[1], "housePriceLabel"));
    }

    [Fact]
    public void GoPutsThePlayerInThatHouseAndNoOther() {
        Choose(_rows[1], "buyHouseButton");
        Choose(_rows[0], "goToHouseButton");
        // The Cottage is owned while the Trailer still is too, so its dialog uses the Go or Sell
        // layout, whose Go button has a different name.
        Choose(_rows[1], "goToHouseOnSellWidgetButton");
        Assert.Equal(new[] { false, true, false, false }, _rows.Select(row => row.RealtyHouseController.IsPlayerInside()));
        Assert.Equal("You are in this house", Text(_rows[1], "housePriceLabel"));
    }

    [Fact]
    public void GoWhileAtWorkAsksToLeaveWorkAndOnlyLeavingGoes() {
        var quests = _location.PlayerQuestManager;
        quests.StartQuest("work");
        // While a quest runs, Go opens the leaving-work dialog at depth 5005 instead of moving the
        // player.
        Choose(_rows[0], "goToHouseButton");
        var leavingDialog = Dialog<UiLeavingWorkDialogView>();
        Assert.Equal(5005, leavingDialog.GetComponent<UIPanel>().depth);
        // Closing reports "close". The dialog is gone at once with no wait, the quest stays and
        // the player does not move.
        Click(Child(leavingDialog, "closingBackground"));
        Assert.Null(Dialog<UiLeavingWorkDialogView>());
        Assert.Equal("work", quests.CurrentQuest);
        Assert.False(_rows[0].RealtyHouseController.IsPlayerInside());

        Choose(_rows[0], "goToHouseButton");
        // Leaving ends the quest and then moves the player into the house.
        Click(Child(Dialog<UiLeavingWorkDialogView>(), "leaveWorkButton"));
        Assert.Null(quests.CurrentQuest);
        Assert.True(_rows[0].RealtyHouseController.IsPlayerInside());
        Assert.Equal("You are in this house", Text(_rows[0], "housePriceLabel"));
    }

    [Fact]
    public void ClosingBackgroundClosesAfterTheHideAnimationAndOnlyTheFirstClickCounts() {
        Click(_rows[1].gameObject);
        var dialog = Dialog<UiHouseInteractionDialogView>();
        var reported = new List<string>();
        dialog.OnWindowClosedAction += reported.Add;
        // Only the first click counts: it starts the hide animation, and the Buy click that
        // follows changes nothing. The dialog is still there after 0.6 seconds and gone after 0.7,
        // having reported "close" once.
        Click(Child(dialog, "closingBackground"));
        Click(Child(dialog, "buyHouseButton"));
        EngineLoop.Advance(0.6f);
        Assert.NotNull(Dialog<UiHouseInteractionDialogView>());
        EngineLoop.Advance(0.1f);
        Assert.Null(Dialog<UiHouseInteractionDialogView>());
        Assert.Equal(new[] { "close" }, reported);
        Assert.Equal(20000, HardCurrency.Instance.Amount);
        Assert.False(_rows[1].RealtyHouseController.IsPlayerOwner());
    }

    [Fact]
    public void RealtyHelperPaysForTheChoresOfTheHouseThePlayerIsIn() {
        var helperParams = new Dictionary<string, object>();
        var buttons = new[] { "removeBackyardGarbageButton", "trimGrassButton", "removeHouseGarbageButton", "clearHouseDirtButton" };
        // The player is in no house yet, so every chore button is hidden.
        var helper = DisplayManager.Instance.ShowDialogView("PlayerRealtyHelperDialogView", helperParams);
        Assert.All(buttons, button => Assert.False(Child(helper, button).activeSelf));
        helper.Close();

        // The Trailer starts with all four chores pending.
        Choose(_rows[0], "goToHouseButton");
        helper = DisplayManager.Instance.ShowDialogView("PlayerRealtyHelperDialogView", helperParams);
        Assert.All(buttons, button => Assert.True(Child(helper, button).activeSelf));
        // Each price label is named after its button, with "Button" replaced by "PriceLabel".
        Assert.Equal(new[] { "5", "3", "4", "2" }, buttons.Select(button => Text(helper, button.Replace("Button", "PriceLabel"))));

        Click(Child(helper, "removeBackyardGarbageButton"));
        Click(Child(helper, "trimGrassButton"));
        // 20000 - 5 - 3 = 19992, and each finished chore's button hides.
        Assert.Equal(20000 - 5 - 3, HardCurrency.Instance.Amount);
        Assert.False(Child(helper, "removeBackyardGarbageButton").activeSelf);
        Assert.False(Child(helper, "trimGrassButton").activeSelf);
        // A finished chore's button stays hidden after time passes.
        EngineLoop.Advance(1f);
        Assert.False(Child(helper, "removeBackyardGarbageButton").activeSelf);

        // This leaves 3 in the wallet. The chore costs 4 > 3, so it is refused: nothing is
        // charged, its button stays and the house keeps its garbage.
        HardCurrency.Instance.PayPrice(HardCurrency.Instance.Amount - 3, false);
        Click(Child(helper, "removeHouseGarbageButton"));
        Assert.Equal(3, HardCurrency.Instance.Amount);
        Assert.True(Child(helper, "removeHouseGarbageButton").activeSelf);
        Assert.True(_location.PlayerRealtyController.GetAllHouses()[0].HasGarbageInHouse);

        // The helper's closing background removes it without waiting for the clock.
        Click(Child(helper, "closingBackground"));
        Assert.Null(Dialog<UiPlayerRealtyHelperDialogView>());
    }
}
