/// <summary>
/// Shows one resource entry. ResourceChanged fills the name and id labels and tints the icon, and
/// IsSelectChanged shows or hides the selection marker. A reload command replays both from the
/// bound GameResource so the view matches its model again.
/// </summary>
public class GameResourceView :  GameResourceViewBase
{
    public UnityEngine.UI.Image ImgIcon;
    public UnityEngine.UI.Text LbName;
    public UnityEngine.UI.Text LbType;
    public UnityEngine.GameObject SelectObj;
    public override void ResourceChanged(MasterResource arg1)
    {
        // A null resource leaves the labels and tint as they were.
        if (arg1 == null)
        {
            return;
        }
        LbName.text = arg1.Name;
        LbType.text = arg1.Id.ToString();
        // Each call picks a new random tint with every channel from 0.2 to 1, so the icon is never
        // close to black.
        ImgIcon.color = new UnityEngine.Color(UnityEngine.Random.Range(0.2f, 1.00f), UnityEngine.Random.Range(0.2f, 1.00f), UnityEngine.Random.Range(0.2f, 1.00f));
    }

    public override void IsSelectChanged(bool arg1)
    {
        base.IsSelectChanged(arg1);
        SelectObj.SetActive(arg1);
    }
    public override void ReloadGameResourceViewExecuted(ReloadGameResourceViewCommand command)
    {
        base.ReloadGameResourceViewExecuted(command);
        ResourceChanged(GameResource.Resource);
        IsSelectChanged(GameResource.IsSelect);
    }
}
