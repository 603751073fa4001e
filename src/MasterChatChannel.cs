/*
 * Data record for a chat channel, holding its name, member limit and icon, built on MasterModel.
 */
using UnityEngine;

public class MasterChatChannel : MasterModel {
	public MasterChatChannel () {
	}
	public string Name { get; set; }
  public int MaxMember { get; set; }
  public long Icon { get; set; }
}
