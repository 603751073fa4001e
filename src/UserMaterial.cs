/*
 * Tracks how many of one material a user holds. It lazily caches both the master entry and the
 * material map built from it. ResetCache clears both caches, so they are rebuilt on the next
 * access.
 */
using UnityEngine;
using System.Collections.Generic;

[FirstLetterLowercaseAttribute]
public class UserMaterial : UserMasterModel
{
	private MasterMaterial _master;
	private  Dictionary<UserMaterial,int> _materials;

	public UserMaterial()
	{
		Id = -1;
	}

	public int Quantity { get; set; }

	public override void ResetCache()
	{
		base.ResetCache();
		_master = null;
		_materials = null;
	}

	public MasterMaterial Master
	{
		get
		{
			if (_master == null)
				_master = DataService<long, MasterData>.Instance.Get<MasterMaterial>(MasterId);
			
			return _master;
		}
	}

	/// <summary>
	/// Maps each required item's user model to the number needed. GetOrCreateUserModel makes
	/// entries exist even for materials the user lacks. Dictionary.Add throws if two items resolve
	/// to the same model.
	/// </summary>
	public Dictionary<UserMaterial, int> Materials
	{
		get
		{
			if (_materials == null)
			{
				_materials = new Dictionary<UserMaterial, int>();
				var items = Master.Materials;
				foreach (var item in items)
				{
					// userModel이 없으면 생성해서 만들어준다.
					var model = Service<MaterialService>.Instance.GetOrCreateUserModel(item.ItemId);
					_materials.Add(model,item.Number);
				}
			}

			return _materials;
		}
	}
}
