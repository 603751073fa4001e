/*
 * Shows the first guerrilla story and turns on the guerrilla hero canvas pointer, then turns the
 * pointer off and finishes once the ShowGuerrillaScreen event fires.
 */
namespace Tutorial
{
    public class GuerrillaTutorial : TutorialAction
    {
        public override void Execute()
        {
            this.ShowStory("GuerrillaFirstStory", () =>
            {
                MonoReference<GuerrillaHeroCanvas>.Instance.ShowPointer(true);
                this.OnEvent("ShowGuerrillaScreen", () =>
                {
                    MonoReference<GuerrillaHeroCanvas>.Instance.ShowPointer(false);
                    this.Finish();
                });
            });
        }
    }
}
