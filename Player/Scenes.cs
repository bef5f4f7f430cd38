// The game's scenes, built in code as their scene files would hold them, with blank placeholder art.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Register gives the engine one builder per scene name; a builder creates that scene's objects and
/// components. The Level builder also wires the snake and the popup window to the same renderer and
/// materials.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// One clip is shared by the menu and the popup, so every button press prints as "sound click".
    /// </summary>
    static readonly AudioClip click = new AudioClip { name = "click" };

    public static void Register()
    {
        Engine.AddScene("MainMenu", () =>
        {
            AddCamera();
            new GameObject("Allads").AddComponent<Allads>();
            new GameObject("MainMenu").AddComponent<MainMenu>().Sound_Touch = click;
        });
        Engine.AddScene("LevelSelect", AddCamera);
        Engine.AddScene("Level", BuildLevel);
    }

    static void AddCamera()
    {
        new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
    }

    static void BuildLevel()
    {
        AddCamera();
        new GameObject("Allads").AddComponent<Allads>();
        // Eleven materials, "Snake 1" to "Snake 11". AddName and PopupWindow get the same array,
        // so Level 6 gives "Snake 6" from either.
        var materials = Enumerable.Range(1, 11).Select(i => new Material { name = "Snake " + i }).ToArray();
        var snake = new GameObject("Snake");
        var skin = snake.AddComponent<SkinnedMeshRenderer>();
        var addName = snake.AddComponent<AddName>();
        addName.Animal = skin;
        addName.PlayerMaterials = materials;
        snake.AddComponent<CharacterMotorC>();
        snake.AddComponent<AttackTriggerC>();
        snake.AddComponent<PlayerInputControllerC>();
        snake.AddComponent<PlayerAnimationC>();
        // A three-vertex mesh with one normal and one tangent per vertex. The third tangent's w of
        // -1 reverses that tangent's drawn direction.
        snake.AddComponent<DebugNormalsTangents>().target = new Mesh
        {
            vertices = new[] { new Vector3(0, 0, 0), new Vector3(1, 0, 0), new Vector3(0, 1, 0) },
            normals = new[] { new Vector3(0, 0, 1), new Vector3(0, 0, 1), new Vector3(0, 0, 1) },
            tangents = new[] { new Vector4(1, 0, 0, 1), new Vector4(1, 0, 0, 1), new Vector4(1, 0, 0, -1) }
        };

        var popup = new GameObject("PopupWindow").AddComponent<PopupWindow>();
        popup.inputDragSnake = snake;
        popup.Animal = skin;
        popup.PlayerMaterials = materials;
        popup.Sound_Touch = click;
        popup.Panel_Pause = new AnimationClip { name = "Panel_Pause", length = 0.5f };
        // Eleven drag targets, all hidden until the level's own one is shown.
        popup.inputDragLevels = Enumerable.Range(1, 11).Select(i => Inactive(new GameObject("Drag Level " + i))).ToArray();
        popup.DogPositions = Enumerable.Range(1, 11).Select(i => new GameObject("Dog Position " + i)).ToArray();
        // Dog position i sits at x = 10·i, so Level 5's snake goes to index 4, at (40, 0, 5).
        for (int i = 0; i < 11; i++)
            popup.DogPositions[i].transform.position = new Vector3(10 * i, 0, 5);
        var filled = new[] { typeof(GameObject), typeof(Text), typeof(Canvas) };
        // Each public PopupWindow field that is still null and whose type is exactly GameObject,
        // Text or Canvas gets a new object named after the field. Fields set above are skipped
        // because they are no longer null, and array fields are skipped because their type
        // differs.
        foreach (var field in typeof(PopupWindow).GetFields().Where(f => f.GetValue(popup) == null && filled.Contains(f.FieldType)))
        {
            var o = new GameObject(field.Name);
            if (field.FieldType == typeof(Text))
                field.SetValue(popup, o.AddComponent<Text>());
            else if (field.FieldType == typeof(Canvas))
                field.SetValue(popup, o.AddComponent<Canvas>());
            else
            {
                // The level targets and the rate prompt start hidden; the pause panels animate.
                if (field.Name.StartsWith("L") || field.Name == "Rate_Canvas")
                    o.SetActive(false);
                if (field.Name.StartsWith("Panel"))
                    o.AddComponent<Animator>();
                field.SetValue(popup, o);
            }
        }
    }

    /// <summary>
    /// Deactivates and returns the object so that it can be used inside the Select above.
    /// </summary>
    static GameObject Inactive(GameObject o)
    {
        o.SetActive(false);
        return o;
    }
}
