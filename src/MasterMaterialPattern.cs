/*
 * Holds a titled list of CommonItem materials together with a price.
 */
using System.Collections.Generic;

public class MasterMaterialPattern : MasterModel
{
	public string Title
    {
        get;
        set;
	}

	public List<CommonItem> MaterialList
    {
		get;
		set;
	}

    public int Price
    {
        get;
        set;
    }
}
