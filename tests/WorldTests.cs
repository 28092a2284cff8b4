/*
 * Builds small game-world objects by hand and lets the test engine run their scripts frame by
 * frame, then checks positions, rotations, animations, meshes and UI values. Track makes a tagged
 * track item with an optional spinning coin child and returns its collider for trigger messages.
 * Part makes a mesh child with a chosen mesh, visibility and named material for the mesh combiner.
 * The remaining tests cover GUI rectangle scaling, angle calculation, the language popup and a
 * button that sets another object's active state.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The scripts on the game world's objects, started as the engine starts them.
public class WorldTests : GameTest
{
    /// <summary>
    /// Every item starts at (1, 0, 20), so movement is read off z; the Coin child is the part whose
    /// y rotation shows spinning.
    /// </summary>
    static Collider Track(string tag, Item.TypeItem type, bool coin)
    {
        var go = new GameObject(type.ToString()) { tag = tag };
        go.transform.localPosition = new Vector3(1f, 0f, 20f);
        var item = go.AddComponent<Item>();
        item.typeItem = type;
        if (coin) item.itemRotate = Child(go.transform, "Coin").AddComponent<ItemRotate>();
        return go.AddComponent<Collider>();
    }

    [Fact]
    public void ItemsTurnMoveAndResetThroughTheTrigger()
    {
        var trigger = new GameObject("Player").AddComponent<CoinRotation>();
        var coin = Track("Item", Item.TypeItem.None, true);
        var obstacle = Track("Item", Item.TypeItem.Moving_Obstacle, false);
        var roller = Track("Item", Item.TypeItem.MovingAndRoll, true);
        var scenery = Track("Untagged", Item.TypeItem.Moving_Obstacle, true);

        // All four colliders enter the player's trigger together; one second of play then shows
        // which ones the trigger acts on.
        foreach (var c in new[] { coin, obstacle, roller, scenery }) trigger.gameObject.SendMessage("OnTriggerEnter", c);
        Engine.Run(1f);

        // A plain coin spins 180 degrees in the second but stays in place.
        Assert.Equal(180f, coin.GetComponent<Item>().itemRotate.transform.eulerAngles.y, 1);
        Assert.Equal(new Vector3(1f, 0f, 20f), coin.transform.localPosition);
        // Moving items advance 5 units, z 20 to 15, and the roller also spins.
        Assert.Equal(15f, obstacle.transform.localPosition.z, 2);
        Assert.Equal(15f, roller.transform.localPosition.z, 2);
        Assert.True(roller.GetComponent<Item>().itemRotate.transform.eulerAngles.y > 0f);
        // The untagged object differs from the others only by tag and is neither moved nor turned.
        Assert.Equal(20f, scenery.transform.localPosition.z);
        Assert.Equal(0f, scenery.GetComponent<Item>().itemRotate.transform.eulerAngles.y);

        // Leaving the trigger puts a moved item back at its start position.
        trigger.gameObject.SendMessage("OnTriggerExit", obstacle);
        Engine.Run(1f);
        Assert.Equal(new Vector3(1f, 0f, 20f), obstacle.transform.localPosition);
    }

    [Fact]
    public void BuildingResetFreesIt()
    {
        var building = Child(new GameObject("Road").transform, "House").AddComponent<Building>();
        building.buildingActive = true;
        // The first frame runs the building's start-up, which registers it as the shared instance.
        Engine.Frame();
        Assert.Same(building, Building.instance);

        // Reset detaches the building from the road and marks it inactive.
        building.Reset();

        Assert.Null(building.transform.parent);
        Assert.False(building.buildingActive);
    }

    [Fact]
    public void StandbyPlacesTheCurrentCharacterWhichGoesBackToIdleAfterSelect()
    {
        Boot();
        // The current character decides which standby model the manager spawns.
        GameManager.SetCurrentCharacter(3);
        var manager = Build<StandbySceneManager>();
        Show(manager);

        var model = Assert.Single(manager.CharacterContainer.GetComponentsInChildren<CharacterSelecController>());
        Assert.StartsWith("Player_3_standby", model.gameObject.name);
        Assert.Equal(new Vector3(0f, -0.6f, 2.6f), model.transform.localPosition);
        Assert.Equal(180f, model.transform.eulerAngles.y);
        var animation = model.GetComponent<Animation>();
        Engine.Frame();
        Assert.True(animation.IsPlaying("idle"));

        // Select still plays after one second and is replaced by idle by 1.2 seconds.
        model.SetSelect();
        Engine.Run(1f);
        Assert.True(animation.IsPlaying("select"));
        Engine.Run(0.2f);
        Assert.True(animation.IsPlaying("idle"));
    }

    [Fact]
    public void AlphaTextFollowsTheSineOfTime()
    {
        var go = new GameObject("Tap to start");
        var texture = go.AddComponent<GUITexture>();
        go.AddComponent<AlphaText>().speedFade = 2f;

        // Alpha follows half the sine of time times speedFade: after 0.5 s at speed 2 that is
        // sin(1) * 0.5, about 0.421; red stays at 0.5.
        Engine.Run(0.5f);

        Assert.Equal(Mathf.Sin(1f) * 0.5f, texture.color.a, 3);
        Assert.Equal(0.5f, texture.color.r);
    }

    /// <summary>
    /// Naming the material after the child lets the combined material be traced to its source part.
    /// </summary>
    static MeshFilter Part(Transform parent, Vector3 position, Mesh mesh, bool shown, string material)
    {
        var go = Child(parent, material);
        go.transform.localPosition = position;
        var filter = go.AddComponent<MeshFilter>();
        filter.sharedMesh = mesh;
        var renderer = go.AddComponent<MeshRenderer>();
        renderer.enabled = shown;
        renderer.sharedMaterial = new Material(material);
        return filter;
    }

    [Fact]
    public void MeshCombineMergesShownChildMeshesInWorldSpace()
    {
        var parent = new GameObject("Block");
        parent.transform.localPosition = new Vector3(10f, 0f, 0f);
        var mesh = new Mesh { vertices = new[] { new Vector3(1f, 0f, 0f) } };
        // The parent at x 10 shifts every world vertex by 10; empty has no mesh and hidden is not
        // shown, so neither is merged.
        var empty = Part(parent.transform, Vector3.zero, null, true, "none");
        var hidden = Part(parent.transform, Vector3.zero, mesh, false, "hidden");
        var first = Part(parent.transform, new Vector3(0f, 0f, 5f), mesh, true, "stone");
        var turned = Part(parent.transform, new Vector3(0f, 2f, 0f), mesh, true, "wood");
        turned.transform.eulerAngles = new Vector3(0f, 90f, 0f);
        turned.transform.localScale = new Vector3(2f, 2f, 2f);

        // Trace: first's vertex (1,0,0) at local (0,0,5) lands at (11,0,5); turned's vertex scales
        // to (2,0,0), rotates 90 degrees about y to (0,0,-2) and moves by (10,2,0) to (10,2,-2).
        new MeshCombine().combineMeshes(parent);

        var vertices = parent.GetComponent<MeshFilter>().sharedMesh.vertices;
        Assert.DoesNotContain(Engine.Log, line => line.StartsWith("Error:"));
        Assert.Equal(2, vertices.Length);
        Assert.Equal(new Vector3(11f, 0f, 5f), vertices[0]);
        Assert.Equal((10f, 2f, -2f), (vertices[1].x, vertices[1].y, (float)System.Math.Round(vertices[1].z, 4)));
        // Merged parts have their renderers hidden so they are not drawn twice; the meshless part
        // keeps its renderer on.
        Assert.False(first.renderer.enabled || turned.renderer.enabled || hidden.renderer.enabled);
        Assert.True(empty.renderer.enabled);
        var material = parent.GetComponent<MeshRenderer>().sharedMaterial;
        // The combined renderer takes a copy of the first merged part's material, not the same
        // object.
        Assert.Equal("stone", material.name);
        Assert.NotSame(first.renderer.sharedMaterial, material);
    }

    [Fact]
    public void CalOnGuiScalesEachVariantFromTheDesign()
    {
        Screen.SetResolution(1024, 1536, true);
        var gui = new GameObject("GUI").AddComponent<CalOnGUI>();

        // The first expected rect matches a 100 size halved to 50 and centred on the halved point:
        // 512 - 25 = 487 and 384 - 25 = 359.
        Assert.Equal(new Rect(487f, 359f, 50f, 50f), gui.SetGUI(1024f, 768f, 100f));
        Assert.Equal(new Rect(974f, 718f, 100f, 100f), gui.SetGUI(1024f, 768f, 100f, true));
        Assert.Equal(new Rect(100f, 275f, 50f, 50f), gui.SetGUI(200f, 300f, 100f, 100f, true));
        Assert.Equal(new Rect(75f, 275f, 50f, 50f), gui.SetGUI(200f, 300f, 100f, 100f));
        Assert.Equal(new Rect(100f, 275f, 50f, 50f), gui.SetGUI_Left(200f, 300f, 100f, 100f));
        Assert.Equal(new Rect(75f, 250f, 100f, 100f), gui.SetGUI(200f, 300f, 100f, 100f, true, true));
        Assert.Equal(new Rect(75f, 125f, 50f, 50f), gui.SetGUI(200f, 300f, 100f, 100f, true, true, true));
        // These overloads take an explicit design size and are checked against a 2048-wide screen
        // before the resolution is put back for the factor checks.
        Screen.SetResolution(2048, 1536, true);
        Assert.Equal(new Rect(75f, 250f, 50f, 50f), gui.SetGUI(200f, 300f, 100f, 100f, 1024f, 1536f));
        Assert.Equal(new Rect(200f, 300f, 100f, 100f), gui.SetGUI(200f, 300f, 100f, 100f, 1024f, 1536f, true));
        Assert.Equal(new Rect(100f, 125f, 50f, 50f), gui.SetGUI(200f, 300f, 100f, 100f, 1024f, 1536f, true, true));
        Screen.SetResolution(1024, 1536, true);
        Assert.Equal(new Vector2(0.5f, 1f), gui.GetFactor());
        Assert.Equal(new Vector2(0.5f, 1f), gui.GlobalFactor);
    }

    [Theory]
    [InlineData(1f, 1f, 45f)]
    [InlineData(2f, -2f, -45f)]
    [InlineData(-1f, 1f, -45f)]
    [InlineData(0f, 3f, 90f)]
    public void CalculateAngleFromTheXAxis(float x, float y, float degrees)
    {
        // GetAngle measures the step from the first point to the second against the x axis in
        // degrees; (-1, 1) gives -45 rather than 135, and a straight-up step gives 90.
        Assert.Equal(degrees, CalculateAngle.GetAngle(new Vector3(1f, 1f, 0f), new Vector3(1f + x, 1f + y, 0f)), 3);
    }

    [Fact]
    public void CalculateAngleOfOnePointIsNaN()
    {
        // Two equal points give a zero-length step, for which the result is NaN.
        Assert.True(float.IsNaN(CalculateAngle.GetAngle(Vector3.one, Vector3.one)));
    }

    [Fact]
    public void LanguageSelectionListsLanguagesAndSetsTheChosenOne()
    {
        var localization = new GameObject("Localization").AddComponent<Localization>();
        // The null entry is skipped when listing languages.
        localization.languages = new[] { new TextAsset { name = "English" }, null, new TextAsset { name = "Chinese" } };
        localization.currentLanguage = "English";
        var selection = new GameObject("Language").AddComponent<LanguageSelection>();
        Engine.Frame();
        var popup = selection.GetComponent<UIPopupList>();

        Assert.Equal(new[] { "English", "Chinese" }, popup.items);
        Assert.Equal("English", popup.value);
        // Choosing in the popup writes the choice back to the localization's current language.
        popup.value = "Chinese";
        Assert.Equal("Chinese", localization.currentLanguage);
    }

    [Fact]
    public void LanguageSelectionKeepsItsItemsWithoutLocalization()
    {
        var selection = new GameObject("Language");
        // Adding the component while inactive lets an item enter the popup before start-up runs;
        // with no localization the list stays as given.
        selection.SetActive(false);
        selection.AddComponent<LanguageSelection>();
        var popup = selection.GetComponent<UIPopupList>();
        popup.items.Add("Default");
        selection.SetActive(true);
        Engine.Frame();

        popup.value = "Default";
        Assert.Equal(new[] { "Default" }, popup.items);
    }

    [Fact]
    public void ButtonActivateSetsItsTargetsState()
    {
        var button = new GameObject("Button");
        var activate = button.AddComponent<UIButtonActivate>();
        var target = new GameObject("Panel");
        activate.target = target;
        activate.state = false;

        // Each click sets the target to state rather than toggling, so two clicks with false both
        // leave it inactive.
        button.SendMessage("OnClick");
        Assert.False(target.activeSelf);
        button.SendMessage("OnClick");
        Assert.False(target.activeSelf);

        activate.state = true;
        button.SendMessage("OnClick");
        Assert.True(target.activeSelf);
        activate.target = null;
        // A click with no target must pass without an exception.
        button.SendMessage("OnClick");
    }
}
