/*
 * Event class for the game's EventManager. Its static strings name each event and are used both
 * when dispatching events and when registering listeners.
 */
using CatLib;
using UnityEngine;

public class Events : CustomEvent
{
	public static string GET_COIN_EVENT = "GET_COIN_EVENT";

	public static string COUNT_TIME_EVENT = "COUNT_TIME_EVENT";

	public static string COUNT_TIME_COMPLETE_EVENT = "COUNT_TIME_COMPLETE_EVENT";

	public static string EXIT_PLAY_GAME_EVENT = "EXIT_PLAY_GAME_EVENT";

	public static string PLAY_AGAIN_EVENT = "PLAY_AGAIN_EVENT";

	public static string GET_PRIDE_COMPLETE_EVENT = "GET_PRIDE_COMPLETE_EVENT";

	public static string ON_BUY_STATUE_EVENT = "ON_BUY_STATUE_EVENT";

	/// <summary>
	/// The base is built with an empty type and the real type is assigned afterward. The default
	/// argument gives an event with an empty type.
	/// </summary>
	public Events(string eventType = "")
		: base(string.Empty)
	{
		type = eventType;
	}
}
