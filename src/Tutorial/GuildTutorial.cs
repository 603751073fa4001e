/*
 * Unlocks the guild feature and points at the guild button with its text hidden, then waits for
 * the guild screen. After a 0.1 second lock it shows four localized help pages, finishes, and runs
 * a guild maintenance check.
 */
namespace Tutorial
{
    using System.Collections.Generic;

    public class GuildTutorial : TutorialAction
    {
        public override void Execute()
        {
            this.ShowUnlockStory(UnlockFeatureType.Guild, () =>
            {
                this.ShowPointerTarget("GuildButton", string.Empty, pointer => pointer.HideText().LocalTranslate(0f, 40f, 0f), () =>
                {
                    // The callback given by LockUntilEvent is kept and handed to CheckMaintenance
                    // for the guild feature, which runs after Finish.
                    this.LockUntilEvent("ShowGuildScreen", callback =>
                    {
                        this.LockUntilTime(0.1f, () =>
                        {
                            var helps = new List<TutorialHelpText>();
                            helps.Add(new TutorialHelpText { Text = Localize.Get("TUTORIAL_GUILD_HELP_1") });
                            helps.Add(new TutorialHelpText { Text = Localize.Get("TUTORIAL_GUILD_HELP_2") });
                            helps.Add(new TutorialHelpText { Text = Localize.Get("TUTORIAL_GUILD_HELP_3") });
                            // Only the last page sets a Height, 340; the first three leave it at
                            // its default.
                            helps.Add(new TutorialHelpText { Text = Localize.Get("TUTORIAL_GUILD_HELP_4"), Height = 340 });
                            this.ShowHelp(helps, () =>
                            {
                                this.Finish();
                                Service<MaintenanceService>.Instance.CheckMaintenance(FeatureDefine.GUILD, callback);
                            });
                        });
                    });
                });
            });
        }
    }
}
