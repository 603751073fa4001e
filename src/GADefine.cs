/// <summary>
/// The names sent to analytics: tutorial steps, screens, custom dimensions and event labels.
/// </summary>
public static class GADefine
{
    /// <summary>
    /// Tutorial steps, from the content download through each feature's tutorial.
    /// </summary>
    public enum TutorialValues
    {
        DOWNLOAD_CONTENT_1,
        DOWNLOAD_CONTENT_3,
        Tutorial_battle_3,
        Tutorial_battle_6,
        Tutorial_battle_7,
        Tutorial_battle_8,
        INPUT_NICKNAME,
        ShowHomescreen,
        SummonScreen,
        HeroDeckScreen,
        HeroRecruiting,
        MergeScreen,
        FirstMission,
        GachaTutorial,
        EditDeckTutorial,
        AdventureTutorial,
        CastleTowerTutorial,
        DungeonTutorial,
        ArenaTutorial,
        RaidTutorial,
        GuildTutorial,
    }

    /// <summary>
    /// Screen names for analytics: the title popup and the web view.
    /// </summary>
    public enum Screens
    {
        TitlePopup,
        Web,
    }

    /// <summary>
    /// Custom dimension slots; 3 is the metric slot the currency events use.
    /// </summary>
    public static class CustomDimemsions
    {
        /// <summary>
        /// The user id goes in slot 1 and the device id in slot 2.
        /// </summary>
        public const int UserId = 1;
        public const int DeviceId = 2;
    }

    public static class Labels
    {
        public static string FormatQuestNewBie(long parentId, long childId)
        {
            // Parent and child ids are joined by underscores: parent 2, child 5 gives
            // "Newbie_2_5".
            return string.Format("Newbie_{0}_{1}", parentId, childId);
        }

        public static string FormatQuestSPMission(long parentId, long childId)
        {
            // Same form as the newbie label with the SPMission prefix, e.g. "SPMission_2_5".
            return string.Format("SPMission_{0}_{1}", parentId, childId);
        }

        public static string FormatAdvantureMissionClear(string difficulty, int count, long chapterId, long missionId)
        {
            // The count goes last, after the chapter and mission ids, though it is the second
            // parameter: "Hard", 3, 10, 42 gives "Hard_10_42_3".
            return string.Format("{0}_{1}_{2}_{3}", difficulty, chapterId, missionId, count);
        }
    }
}
