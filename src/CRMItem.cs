using uFrame.Kernel;
using UnityEngine.UI;

/// <summary>
/// One row of the CRM popup's lists (CRMItemData): the event's name and end time; a tap opens the
/// event's detail popup, as a partner-app event on the apps list.
/// </summary>
public class CRMItem : ScrollItem
{
	public Text Name;
	public Text EndTime;

	private CRMItemData _data;

	public override void ScrollCellContent(object data)
	{
		if (data == null)
			return;
		_data = (CRMItemData)data;
		Name.text = _data.CRMEvent.Name;
		EndTime.text = Service<CRMService>.Instance.EndTimeFormat(_data.CRMEvent.EndDate);
	}

	public void OnClick()
	{
		uFrameKernel.Instance.Publish(new OpenPopupCommand
		{
			ContentType = typeof(CRMDetailPopupViewModel),
			OnCreatedViewModel = model =>
			{
				var vm = (CRMDetailPopupViewModel)model;
				vm.CRMEvent = _data.CRMEvent;
				vm.IsAttracing = _data.IsAttracting;
			}
		});
	}
}
