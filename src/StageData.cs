/*
 * Stage record: the base item fields plus whether the stage is owned.
 */
using CatLib;

public class StageData : BasicData
{
	public bool isBuy;
}
