namespace GameLogicScripts.GlobalWorldManagement.LevelManagement.GameplayManagement {
    /// <summary>
    /// The quest the player is running, null when none.
    /// </summary>
    public class PlayerQuestManager {
        public string CurrentQuest { get; private set; }

        public void StartQuest(string quest) {
            CurrentQuest = quest;
        }

        public void EndCurrentQuest() {
            CurrentQuest = null;
        }
    }
}
