/*
 * Shows a scrolling list of game items and acts as the item delegate for its cells. Becoming
 * visible plays SHOW and runs the load-item-menu command, and hiding plays IDLE.
 */
using UnityEngine.UI;
using uFrame.IOC;
using UnityEngine;
using uFrame.Kernel;
public class GameItemListView : GameItemListViewBase, IItemDelegate
{


    [Header("AutoViewProperties")]
    public Animator AnimManager;
    public LoopVerticalScrollRect VerticalScrollRect;



    public GameItemListView():base()
    {
    }

	//Behavoir Bindings
	public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);
        AnimManager.Play(arg1 ? "SHOW" : "IDLE");
        if (arg1)
        {
            ExecuteLoadItemMenu();
        }
    }
    
    
    public void CreateViewModelDone(object vm)
    {
		
	}
	
	//Event Handlers

	public override void SetListExecuted(SetListCommand command)
    {
        // The list is handed to the scroll rect one frame after the command, starting at index 0.
        this.DelayOneFrame(() =>
        {
            VerticalScrollRect.SetList(GameItemList.GameItemDatas, 0);
        });
    }

    public void OnGoToMaterialList()
    {
        uFrameKernel.Instance.Publish(new OpenScreenCommand()
        {
            ContentType = typeof(MaterialListViewModel)
        });
    }
}
