// The start: does the engine's part for the game's first scene and no more. It creates the boot
// objects, runs frames, quits as the player would (Escape, then OK in the box), and prints what
// the game asked for and loaded. Progress is kept in the prefs folder (first argument, or the
// user's own), so a second run loads what the first one saved.
using System;
using UnityEngine;

if (args.Length > 0) Application.persistentDataPath = args[0];
Console.WriteLine("Prefs folder: " + Application.persistentDataPath);

var boot = new GameObject("GameManager");
boot.AddComponent<TimeManager>();
boot.AddComponent<GameManager>();
new GameObject("SDKEnter").AddComponent<SDKEnter>();
new GameObject("SDKCallBack").AddComponent<SDKCallBack>();
Engine.Run(1f);

Console.WriteLine("Levels asked for: " + string.Join(", ", Engine.Levels));
Console.WriteLine($"Progress loaded: {GameManager.TotalCoins} coins, {GameManager.PlayLife} lives, character {GameManager.CurrentCharacter}, "
    + $"characters owned {GameManager.SetCharacterBuy()}, daily reward index {GameManager.PrevDayPrideIndex}");

Engine.PressKey(KeyCode.Escape);
Engine.Run(0.2f);
UIMsgBox.current.GetComponent<UIMsgBox>().OkButton.gameObject.SendMessage("OnClick");
Console.WriteLine(Engine.Quitting ? "The player quit; progress saved." : "The game did not quit.");
