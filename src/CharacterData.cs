/*
 * Character record that extends the item record with ownership, a skill id, standby and in-game
 * prefab names, movement tuning and a billing index.
 */
using CatLib;
using UnityEngine;

public class CharacterData : BasicData
{
	public bool isBuy;

	public int skillID;

	public string standByPrefab = string.Empty;

	public string gamePrefab = string.Empty;

	public float MoveSpeed = 5f;

	public float Gravity = 20f;

	public float JumpSpeed = 8f;

	public string CharacterAvator = string.Empty;

	public string BillIndex = string.Empty;
}
