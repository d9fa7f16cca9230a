// The start: does the engine's part of a scene. It builds a flight scene or the menu scene in
// code, as the game's scene would hold it, runs one frame for each line of input and shows state.
//   dotnet run --project example -- <scene> [Name=value ...]
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public class Host
{
    /// <summary>
    /// Each name other than "menu" must be a type in the assembly that holds Timer, or the
    /// constructor throws ArgumentException.
    /// </summary>
    static readonly string[] scenes = { "B17FlightController", "b52", "b52_corrupt", "lancaster", "menu" };
    /// <summary>
    /// The objects touched in the previous frame, with their positions. Comparing them with the
    /// next frame's touches decides whether an object gets OnMouseDown, OnMouseDrag or OnMouseUp.
    /// </summary>
    Dictionary<GameObject, Vector3> touches = new Dictionary<GameObject, Vector3>();

    public static int Main(string[] args)
    {
        // A missing or unknown scene name exits with code 2 before anything is built.
        if (args.Length == 0 || !scenes.Contains(args[0]))
        {
            Console.Error.WriteLine("usage: dotnet run --project example -- <scene> [Name=value ...]; scenes: " + string.Join(", ", scenes));
            return 2;
        }
        var host = new Host(args[0], args.Skip(1).ToArray());
        string line;
        // Frames are run only as lines arrive, and end of input ends the program with code 0.
        // Exceptions other than FormatException are not caught and stop the loop.
        while ((line = Console.ReadLine()) != null)
        {
            try
            {
                host.Line(line);
            }
            catch (FormatException e)
            {
                // A line that can't be read runs no frame; the flight goes on with the next one.
                Console.Error.WriteLine(e.Message);
            }
        }
        return 0;
    }

    /// <summary>Builds the scene, with the saved settings given as Name=value, as on a new device.</summary>
    public Host(string scene, params string[] settings)
    {
        // Reset comes first because it empties PlayerPrefs. The settings written after it are in
        // place before any script's Start, which runs on the first frame.
        Engine.Reset();
        Screen.width = 1920;
        Screen.height = 1080;
        foreach (var setting in settings)
        {
            // "Quality=2" sets the key "Quality" to 2. A setting with no '=' or a value that is
            // not an integer throws here, outside the catch in Main.
            var pair = setting.Split('=');
            PlayerPrefs.SetInt(pair[0], int.Parse(pair[1]));
        }
        if (scene == "menu")
        {
            BuildMenu();
        }
        else
        {
            // GetType takes the full type name, so these types sit in no namespace.
            BuildFlight(typeof(Timer).Assembly.GetType(scene) ?? throw new ArgumentException("no such scene: " + scene));
        }
    }

    static void BuildFlight(Type aircraftType)
    {
        // The engine walks its objects in the order they are made. So the controls and input_keys
        // get Start and Update before the aircraft's scripts in the same frame. Make returns the
        // last component, and its guiTexture is the GUITexture on the same object.
        var left = Make("DragControlLeft", typeof(GUITexture), typeof(DragControlLeft));
        var right = Make("DragControlRight", typeof(GUITexture), typeof(DragControlRight));
        Make("FlapSwitch", typeof(GUITexture), typeof(FlapSwitch));
        Make("GearSwitch", typeof(GUITexture), typeof(GearSwitch));
        Make("ButtonPause", typeof(GUITexture), typeof(ButtonPause));
        Make("input_keys", typeof(input_keys));

        var aircraft = new GameObject(aircraftType.Name);
        // With this mass and inertia, full throttle, flaps down and the stick pulled back lift each
        // aircraft off within about ten seconds of game time.
        var body = aircraft.AddComponent<Rigidbody>();
        body.mass = 10000;
        body.inertiaTensor = new Vector3(1000000, 1000000, 1000000);
        var script = aircraft.AddComponent(aircraftType);
        // Fields of other types keep their values. Every GameObject field gets a new object named
        // after the field, carrying a Renderer.
        foreach (var field in aircraftType.GetFields())
        {
            if (field.FieldType == typeof(GameObject))
            {
                field.SetValue(script, Make(field.Name, typeof(Renderer)).gameObject);
            }
            else if (field.FieldType == typeof(GUITexture))
            {
                // Only a field named "leftControl" gets the left stick; any other GUITexture field
                // gets the right one.
                field.SetValue(script, (field.Name == "leftControl" ? left : right).guiTexture);
            }
            else if (typeof(Component).IsAssignableFrom(field.FieldType))
            {
                field.SetValue(script, Make(field.Name, field.FieldType));
            }
        }

        var follow = (SmoothFollowClose)Make("Camera", typeof(SmoothFollowClose));
        follow.target = aircraft.transform;
        follow.mainCamera = follow.transform;
        ((ShadowFollow)Make("Shadow", typeof(ShadowFollow))).shadowCaster = aircraft;
        // Make returns the last type given, so the cast is to Skybox, with Light and Shadows on
        // the same object.
        var sky = (Skybox)Make("Sun", typeof(Light), typeof(Shadows), typeof(Skybox));
        sky.afternoonMat = new Material { name = "afternoon" };
        sky.overcastMat = new Material { name = "overcast" };
        sky.stormyMat = new Material { name = "stormy" };
        Make("Timer", typeof(Timer));
    }

    static void BuildMenu()
    {
        // Each of these types must declare public normalTex and hoverTex fields, or GetField gives
        // null and SetValue throws. The textures are named so that a show listing tells them
        // apart.
        foreach (var type in new[] { typeof(SettingsButton), typeof(SettingsSensitivityButton), typeof(SettingsEnvironmentButton), typeof(SettingsPhysicsButton), typeof(SettingsModeButton) })
        {
            var button = Make(type.Name, typeof(GUITexture), type);
            type.GetField("normalTex").SetValue(button, new Texture2D { name = "normal" });
            type.GetField("hoverTex").SetValue(button, new Texture2D { name = "hover" });
        }
    }

    /// <summary>An object with these components; returns the last of them.</summary>
    static Component Make(string name, params Type[] components)
    {
        // The GameObject constructor adds the Transform, so it always comes before these
        // components. Given no types, Make returns null.
        var gameObject = new GameObject(name);
        Component last = null;
        foreach (var type in components)
        {
            last = gameObject.AddComponent(type);
        }
        return last;
    }

    /// <summary>
    /// One line of input: an optional count of frames, then any of "key NAME ...", "touch OBJECT X Y",
    /// "click OBJECT" and "show [OBJECT ...]".
    /// </summary>
    public void Line(string line)
    {
        // For example, "50 key UpArrow show Timer" runs 50 frames. A count of 0 or less runs none,
        // and an empty line runs one frame with no input.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries).ToList();
        int count = 1;
        if (words.Count > 0 && int.TryParse(words[0], out int given))
        {
            count = given;
            words.RemoveAt(0);
        }
        var touched = new Dictionary<GameObject, Vector3>();
        var clicks = new List<GameObject>();
        List<GameObject> shown = null;
        string listing = null;
        // Keys are held only for the line that names them, so a line with no "key" releases them
        // all. GetKeyDown is true only on the first frame of a hold, so "3 key F" toggles the
        // flaps once.
        Input.held.Clear();
        // "key" and "show" switch a listing mode. The bare words after them are keys or object
        // names until the next keyword, and a bare word before either one throws.
        for (int i = 0; i < words.Count; i++)
        {
            switch (words[i])
            {
                case "touch":
                    if (i + 3 >= words.Count) throw new FormatException("touch needs OBJECT X Y");
                    // Touching the same object twice on one line keeps the last position.
                    touched[Find(words[i + 1])] = new Vector3(float.Parse(words[i + 2], CultureInfo.InvariantCulture), float.Parse(words[i + 3], CultureInfo.InvariantCulture), 0);
                    i += 3;
                    break;
                case "click":
                    if (i + 1 >= words.Count) throw new FormatException("click needs OBJECT");
                    clicks.Add(Find(words[++i]));
                    break;
                case "key":
                    listing = words[i];
                    break;
                case "show":
                    listing = words[i];
                    shown = new List<GameObject>();
                    break;
                default:
                    if (listing == "key")
                    {
                        // Names must match the KeyCode members exactly, case included.
                        Input.held.Add(Enum.TryParse(words[i], out KeyCode key) ? key : throw new FormatException("no such key: " + words[i]));
                    }
                    else if (listing == "show")
                    {
                        shown.Add(Find(words[i]));
                    }
                    else
                    {
                        throw new FormatException("not an input: " + words[i]);
                    }
                    break;
            }
        }
        // The line is read once, before its first frame, and the same input is given to each frame.
        for (int frame = 0; frame < count; frame++)
        {
            // Within a frame, this input runs after Start and before Update.
            Engine.Frame(() =>
            {
                // Here is a trace: "touch DragControlLeft 100 100" sends OnMouseDown and records
                // touchStart (100, 100). "touch DragControlLeft 150 80" sends OnMouseDrag, giving
                // controlLeftX 50 and controlLeftY -20. A following line without the touch sends
                // OnMouseUp, which centres the stick.
                foreach (var lifted in touches.Keys.Except(touched.Keys))
                {
                    lifted.SendMessage("OnMouseUp");
                }
                foreach (var touch in touched)
                {
                    Input.mousePosition = touch.Value;
                    touch.Key.SendMessage(touches.ContainsKey(touch.Key) ? "OnMouseDrag" : "OnMouseDown");
                }
                // A click repeats in every frame of the count, so "3 click FlapSwitch" toggles the
                // flaps three times.
                foreach (var clicked in clicks)
                {
                    clicked.SendMessage("OnMouseDown");
                    clicked.SendMessage("OnMouseUp");
                }
            });
            // After the first frame of a line, its touches count as held, so the later frames of
            // that line send OnMouseDrag.
            touches = touched;
            if (shown != null)
            {
                // The listing is printed after every frame, so a count of 5 prints it five times.
                Show(shown);
            }
        }
    }

    static GameObject Find(string name)
    {
        // An unknown name rejects the whole line while it is read, before any frame runs.
        return GameObject.Find(name) ?? throw new FormatException("no such object: " + name);
    }

    static void Show(List<GameObject> shown)
    {
        // The level is -1 until a script calls LoadLevel.
        Console.WriteLine("time {0} level {1} skybox {2}", Text(Time.time), Application.levelAsked, Text(RenderSettings.skybox));
        foreach (var gameObject in shown)
        {
            var transform = gameObject.transform;
            Console.WriteLine("{0}: position {1} rotation {2} euler {3}", gameObject.name, transform.position, transform.rotation, transform.eulerAngles);
            // The Transform is left out because its values are printed on the line above.
            // DeclaredOnly drops inherited members such as name, while public static fields such
            // as controlLeftX are listed.
            foreach (var component in transform.gameObject.GetComponents<Component>().Where(c => c != transform))
            {
                const BindingFlags members = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
                var type = component.GetType();
                var values = type.GetFields(members).Select(f => f.Name + "=" + Text(f.GetValue(component)))
                    .Concat(type.GetProperties(members).Select(p => p.Name + "=" + Text(p.GetValue(component))));
                Console.WriteLine("  {0}: {1}", type.Name, string.Join(" ", values));
            }
        }
    }

    static string Text(object value)
    {
        // Component is tested before Object because it derives from it, so a component prints its
        // GameObject's name.
        if (value is Component component) return component.gameObject.name;
        // A material named "afternoon" with the default colour prints "afternoon RGBA(0, 0, 0,
        // 0)". For an unnamed one, Trim removes the leading space left by the null name.
        if (value is Material material) return string.Join(" ", material.name, material.color).Trim();
        if (value is UnityEngine.Object unityObject) return unityObject.name;
        // Up to four decimals, with no trailing zeros: 12.34567 prints "12.3457" and 0.5 prints
        // "0.5".
        if (value is float number) return number.ToString("0.####", CultureInfo.InvariantCulture);
        return value == null ? "none" : Convert.ToString(value, CultureInfo.InvariantCulture);
    }
}
