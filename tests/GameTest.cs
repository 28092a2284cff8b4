using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine's scene and the game's statics are shared, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a clean scene, fresh managers and a prefs folder of its own.
public abstract class GameTest : IDisposable
{
    readonly string prefsFolder = Path.Combine(Path.GetTempPath(), "runner-tests", Guid.NewGuid().ToString("N"));

    protected GameTest() => Restart();

    public void Dispose()
    {
        if (Directory.Exists(prefsFolder)) Directory.Delete(prefsFolder, true);
    }

    // A new launch: an empty scene and the game's statics as a new process has them; the prefs stay.
    protected void Restart()
    {
        Engine.Reset(prefsFolder);
        GameManager.characterManager = new CharacterManager();
        GameManager.missionManager = new MissionManager();
        GameManager.saveManager = new SaveManager();
        GameManager.skillManager = new SkillManager();
        GameManager.stageManager = new StageManager();
        GameManager.shopManager = new ShopManager();
        GameManager.StageIndex = 0;
        GameManager.IsSoundOn = true;
    }

    // The first scene: GameManager with its TimeManager, the SDK's entry and its callback object.
    protected static void Boot()
    {
        var go = new GameObject("GameManager");
        go.AddComponent<TimeManager>();
        go.AddComponent<GameManager>();
        new GameObject("SDKEnter").AddComponent<SDKEnter>();
        new GameObject("SDKCallBack").AddComponent<SDKCallBack>();
        Engine.Frame();
    }

    // A scene object holding T, its widget fields filled as a scene's would be; it wakes in Show.
    protected static T Build<T>() where T : Component
    {
        var go = new GameObject(typeof(T).Name);
        go.SetActive(false);
        var c = go.AddComponent<T>();
        Fill(c);
        return c;
    }

    // The bar's item prefab: T on an object that never wakes, as a prefab asset.
    protected static T Template<T>(UIBarBasic bar) where T : Component
    {
        var holder = new GameObject("Prefabs");
        holder.SetActive(false);
        var c = Child(holder.transform, typeof(T).Name).AddComponent<T>();
        Fill(c);
        bar.ItemPrefab = c.gameObject;
        return c;
    }

    // Each empty widget field gets a new child object (in a panel of its own) with that widget.
    protected static void Fill(Component c)
    {
        foreach (var f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            if (f.GetValue(c) != null || f.Name == "EventTarget" || f.Name == "ItemPrefab") continue;
            if (f.FieldType == typeof(GameObject)) f.SetValue(c, Child(c.transform, f.Name));
            else if (typeof(Component).IsAssignableFrom(f.FieldType))
            {
                var widget = Child(Child(c.transform, f.Name + "Panel").transform, f.Name).AddComponent(f.FieldType);
                if (f.FieldType.Assembly == typeof(GameManager).Assembly) Fill(widget);
                f.SetValue(c, widget);
            }
        }
    }

    protected static GameObject Child(Transform parent, string name)
    {
        var go = new GameObject(name);
        go.transform.parent = parent;
        return go;
    }

    protected static void Show(Component c)
    {
        c.gameObject.SetActive(true);
        Engine.Frame();
    }

    // The player taps a widget that is on screen.
    protected static void Tap(Component widget)
    {
        Assert.True(widget.gameObject.activeInHierarchy, widget.name + " is not on screen");
        widget.gameObject.SendMessage("OnClick");
    }

    protected static UIMsgBox Box => UIMsgBox.current ? UIMsgBox.current.GetComponent<UIMsgBox>() : null;

    protected static Recorder Listen(string type)
    {
        var r = new GameObject("Recorder").AddComponent<Recorder>();
        EventManager.instance.addEventListener(type, r.gameObject, "On");
        return r;
    }

    protected static string LastLevel => Engine.Levels.Count > 0 ? Engine.Levels[^1] : null;
}

public class Recorder : MonoBehaviour
{
    public readonly List<Events> events = new List<Events>();

    void On(Events evt) => events.Add(evt);
}

// The billing SDK answering paid: only the tests make it so.
public class PaidBilling : AndroidBilling
{
    protected override int Status(string itemid) => 1;
}
