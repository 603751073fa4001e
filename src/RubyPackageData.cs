/*
 * Row payload for a ruby package list, pairing a package with the callback fired when its cell is
 * chosen.
 */
using System;

public class RubyPackageData
{
	public MasterRubyPackage Pack;
	public Action<RubyPackageView> OnChooseThisPack;
}
