/// <summary>
/// Steps of the first-run tutorial, numbered 0 to 8 in the order they are listed.
/// </summary>
public enum FirstTutorialScreen
{
    FIRSTTUTORIAL_TITLE_SCREEN = 0,
    FIRSTTUTORIAL_TERMS_OF_USE = 1,
    FIRSTTUTORIAL_DOWNLOAD_1 = 2,
    FIRSTTUTORIAL_ANIMATION = 3,
    FIRSTTUTORIAL_BATTLE_1 = 4,
    FIRSTTUTORIAL_INPUT_NICKNAME = 5,
    FIRSTTUTORIAL_BATTLE_2 = 6,
    FIRSTTUTORIAL_DOWNLOAD_2 = 7,
    FIRSTTUTORIAL_HOME_SCREEN = 8,
}
