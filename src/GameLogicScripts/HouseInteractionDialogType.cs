namespace GameLogicScripts.GameDataManagement.CommonGameUi.PlayerPdaUi {
    /// <summary>
    /// The button layouts of the house interaction dialog.
    /// </summary>
    public enum HouseInteractionDialogType {
        Empty,
        OnlyGo,
        GoOrSell,
        OnlyBuy
    }
}
