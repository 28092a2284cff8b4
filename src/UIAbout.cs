/*
 * About window; its close button behaviour comes from UIWindow.
 */
using UnityEngine;

public class UIAbout : UIWindow {
}
