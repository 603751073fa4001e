/*
 * Lets the player open a difficulty panel, pick Easy, Normal or Hard, and then reload the
 * adventure map for that choice. The chosen level is stored in UserChapterService, and both
 * RefeshUI and the reload read it back from there, so the service holds the current difficulty
 * rather than this component. BtnDifficult wraps the reload in an action; AdventureMapView takes
 * that action when its loading check returns true, and otherwise the action runs at once.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class AdventureMapChooseDifficultMode : MonoBehaviour {

    public GameObject Panel;
    public TextMeshProUGUI CurrentText;
    public AdventureMapView AdventureMapView;
    public GameObject Hard;
    public GameObject Normal;
    public GameObject Easy;

    private Button difficultButton;

	void Start () {
        // Takes the first Button on this object or its children. SetInteractableButton relies on
        // it, so the field is still null if that is called before Start runs.
        difficultButton = gameObject.GetComponentInChildren<Button>();
	}

    public void BtnOpen()
    {
        if (Panel.gameObject.activeSelf)
        {            
            Panel.gameObject.SetActive(false);
        }
        else
        {
            Panel.gameObject.SetActive(true);
        }
    }

    public void Close()
    {
        Panel.gameObject.SetActive(false);
    }

    public void RefeshUI()
    {
        CurrentText.text = Localize.Get(Service<UserChapterService>.Instance.DifficultyType.ToString());
    }

    public void DisableMode(DifficultyType difficulty)
    {
        // Only hides the option object for that level; a value outside the three cases changes
        // nothing. EnableMode below mirrors this.
        switch(difficulty)
        {
            case DifficultyType.Easy:
                Easy.SetActive(false);
                break;
            case DifficultyType.Normal:
                Normal.SetActive(false);
                break;
            case DifficultyType.Hard:
                Hard.SetActive(false);
                break;
        }
    }

    public void EnableMode(DifficultyType difficulty)
    {
        switch (difficulty)
        {
            case DifficultyType.Easy:
                Easy.SetActive(true);
                break;
            case DifficultyType.Normal:
                Normal.SetActive(true);
                break;
            case DifficultyType.Hard:
                Hard.SetActive(true);
                break;
        }
    }

    public void BtnDifficult(int value)
    {        
        // Values 1, 2 and 3 map to Easy, Normal and Hard. Any other value leaves the text and the
        // stored difficulty as they were, yet the panel still closes and the reload still runs.
        switch (value)
        {
            case 1:
                CurrentText.text = Localize.Get(DifficultyType.Easy.ToString());
                Service<UserChapterService>.Instance.DifficultyType = DifficultyType.Easy;
                break;
            case 2:
                CurrentText.text = Localize.Get(DifficultyType.Normal.ToString());
                Service<UserChapterService>.Instance.DifficultyType = DifficultyType.Normal;
                break;
            case 3:
                CurrentText.text = Localize.Get(DifficultyType.Hard.ToString());
                Service<UserChapterService>.Instance.DifficultyType = DifficultyType.Hard;
                break;
        }
        Panel.gameObject.SetActive(false);

        System.Action action = () =>
        {
            // The lookup uses the difficulty just stored, so picking Hard asks for the chapter in
            // play on Hard. A result of 0 falls back to reloading the missions of the current
            // ChapterId.
            var chapterId = Service<UserChapterService>.Instance.GetChapterIdIsPlaying(Service<UserChapterService>.Instance.DifficultyType);

            if (chapterId != 0)
            {
                //Load data when changing the Difficulty level.
                Service<UserChapterService>.Instance.ChapterId = chapterId;
                AdventureMapView.ExecuteLoadDataChapter();
            }
            else
            {
                AdventureMapView.ExecuteLoadAllMission(Service<UserChapterService>.Instance.ChapterId);
            }

            AdventureMapView.RefreshMoveButtons();
        };

        // When the view reports true, it has been given the action, and this method returns
        // without running it, so the reload is not also started here.
        if (AdventureMapView.HasOpenLoadingWhenVerifing(action))
        {
            return;
        }

        action();
    }

    public void SetInteractableButton(bool value)
    {
        difficultButton.interactable = value;
    }
}
