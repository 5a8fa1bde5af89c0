// The start's scenes: engine scenes are not written as files here, so each scene is built in code
// from the real scripts, every public field filled with a named placeholder object.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static partial class Game
{
    /// <summary>
    /// Each builder sets the fields of its own scene when the engine runs it on a load; Run only
    /// uses them while Engine.scene is that scene, so after a load the other scene's fields still
    /// point at removed objects.
    /// </summary>
    public static LevelManager menu;
    public static Cameras cameras;
    public static ResetVentilation ventilation;
    public static TwistedWolfAI wolf;
    public static DoorLightLeft left;
    public static DoorLightRight right;
    public static GameObject frontDoor;
    static GameObject pitchBlack;

    /// <summary>
    /// Objects that a script shows on an event, so they start hidden.
    /// </summary>
    static string[] hidden = { "Jumpscare", "Pressed", "EmittedLight", "Distraction", "Redbear666", "award2", "PointsText", "Points" };

    static void Menu()
    {
        menu = Add<LevelManager>("Menu");
        Wire(menu);
        new GameObject("Locked", menu.award1.gameObject);
        menu.music.Play();
    }

    /// <summary>
    /// The order counts: fields set by hand before a Wire call are kept, and Wire only fills the
    /// ones still null, putting what it makes under the given parent.
    /// </summary>
    static void Night()
    {
        GameObject night = new GameObject("Night");
        cameras = night.AddComponent<Cameras>();
        TimeManager time = night.AddComponent<TimeManager>();
        ventilation = night.AddComponent<ResetVentilation>();

        GameObject tablet = new GameObject("tablet", null, false);
        tablet.AddComponent<Image>();
        tablet.AddComponent<AudioSource>();
        cameras.tablet = tablet;
        // Eight hidden camera views under the tablet, so Run's "cam n" takes n from 0 to 7.
        cameras.cameras = Enumerable.Range(0, 8).Select(i => new GameObject("cam" + i, tablet, false)).ToArray();
        cameras.cameraCurrent = Add<PlayerMovement>("Office").gameObject;
        cameras.TabletButton = new GameObject("TabletButton");
        cameras.Up = new GameObject("Up", cameras.TabletButton);
        cameras.Down = new GameObject("Down", cameras.TabletButton, false);
        cameras.Flashlight = new GameObject("Flashlight");
        cameras.Static = Overlay("Static", tablet);
        cameras.OngoingStatic = Overlay("OngoingStatic", tablet);
        cameras.ChargeMusicBox = Add<Slider>("ChargeMusicBox", tablet).gameObject;
        cameras.PowerGenerator = Add<Text>("PowerGenerator", tablet).gameObject;
        cameras.Heater = Add<Text>("Heater", tablet).gameObject;
        cameras.EverythingOff = Add<Text>("EverythingOff", tablet).gameObject;
        cameras.PowerGenerator.GetComponent<Text>().text = "Power generator";
        cameras.Heater.GetComponent<Text>().text = "Heater";
        cameras.EverythingOff.GetComponent<Text>().text = "Everything off";
        GameObject resetButton = new GameObject("ResetButton");
        // Being off the origin, the button's position shows in the text view.
        resetButton.transform.position = new Vector3(10000, 10000, 0);
        cameras.ResetVentilation = resetButton.transform;
        ventilation.ResetButton = resetButton.AddComponent<Animation>();
        Wire(cameras, tablet);
        // fix is made by Wire on the line above, so this must come after it.
        cameras.fix.position = new Vector3(0, -200, 0);

        // Handing over the cameras' Static and CameraBlip before Wire(time) makes both scripts
        // share one object instead of Wire making a second one.
        time.Static = cameras.Static;
        time.CameraBlip = cameras.CameraBlip;
        Wire(time);
        ventilation.Darkness = new GameObject("Darkness", null, false);
        ventilation.Darkness.AddComponent<Animation>();
        Wire(ventilation);
        // Stable is the blank texture that Wire(ventilation) just made, so this line must follow
        // it.
        resetButton.AddComponent<RawImage>().texture = ventilation.Stable;
        cameras.cameraCurrent.GetComponent<PlayerMovement>().darkness = ventilation.Darkness;

        left = Add<DoorLightLeft>("LeftSwitch");
        Wire(left, left.gameObject);
        right = Add<DoorLightRight>("RightSwitch");
        Wire(right, right.gameObject);
        frontDoor = new GameObject("FrontDoor");
        pitchBlack = new GameObject("PitchBlack", null, false);

        Threat<TwistedFreddyAI>("Freddy").gameObject.AddComponent<AudioSource>();
        Threat<TwistedBonnieAI>("Bonnie").gameObject.AddComponent<AudioSource>();
        // The wolf's camPos is a hidden object under cam3, shown only when a script turns it on.
        wolf = Threat<TwistedWolfAI>("Wolf", ("camPos", new GameObject("Wolf", cameras.cameras[3], false)));
        // Steps reads cameras.VentMap, which Wire(cameras) made, so no threat with steps can be
        // built before it.
        Threat<TwistedFoxyAI>("Foxy", Steps("Foxy", 4)).gameObject.AddComponent<AudioSource>();
        Threat<TwistedGoldenFreddyAI>("GoldenFreddy");
        Threat<BBAI>("BalloonBoy", Steps("BalloonBoy", 7)).gameObject.AddComponent<AudioSource>();
        Threat<TwistedChicaAI>("Chica");
        Threat<TwistedMangleAI>("Mangle");
        Threat<TwistedFredbearAI>("Fredbear").gameObject.AddComponent<Animation>();
    }

    static void SixAM()
    {
        Wire(Add<Win>("Win"));
    }

    static T Add<T>(string name, GameObject parent = null) where T : Component, new()
    {
        return new GameObject(name, parent).AddComponent<T>();
    }

    static GameObject Overlay(string name, GameObject parent)
    {
        GameObject overlay = new GameObject(name, parent, false);
        overlay.AddComponent<RawImage>();
        // Four blank frames named static0 to static3 for the Static script to go through.
        overlay.AddComponent<Static>().frames = Enumerable.Range(0, 4).Select(i => new Texture2D { name = "static" + i }).ToArray();
        return overlay;
    }

    /// <summary>
    /// The step objects step1, step2 ... of a threat's walk on the vent map, hidden.
    /// </summary>
    static (string, GameObject)[] Steps(string name, int count)
    {
        // For example, Steps("Foxy", 4) gives fields step1 to step4 holding hidden objects Foxy1
        // to Foxy4 under the vent map.
        return Enumerable.Range(1, count).Select(i => ("step" + i, new GameObject(name + i, cameras.VentMap, false))).ToArray();
    }

    /// <summary>
    /// A threat on its own object, given the night's shared objects and its own parts.
    /// </summary>
    static T Threat<T>(string name, params (string, GameObject)[] parts) where T : MonoBehaviour, new()
    {
        T threat = Add<T>(name);
        var shared = parts.Concat(new[] { ("PitchBlack", pitchBlack), ("Static", cameras.Static), ("FrontDoor", frontDoor), ("Flashlight", cameras.Flashlight) });
        foreach ((string field, GameObject value) in shared)
        {
            // GetField gives null for a field the threat's type lacks, so a shared part that the
            // type does not declare is skipped.
            typeof(T).GetField(field)?.SetValue(threat, value);
        }
        // Run after the parts are set so they survive, with whatever Wire still makes placed under
        // the threat's own object.
        Wire(threat, threat.gameObject);
        return threat;
    }

    /// <summary>
    /// Fills each public field still empty with a new object named after it, holding the field's
    /// component, or with a blank texture.
    /// </summary>
    static void Wire(Component behaviour, GameObject parent = null)
    {
        // DeclaredOnly leaves public fields inherited from a base class unfilled.
        foreach (FieldInfo field in behaviour.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
        {
            // A value-type field is never null here, so it is always skipped.
            if (field.GetValue(behaviour) != null)
            {
                continue;
            }
            if (typeof(Texture).IsAssignableFrom(field.FieldType))
            {
                // A texture field gets no object, only a bare Texture named after the field.
                field.SetValue(behaviour, new Texture { name = field.Name });
                continue;
            }
            // A field named in hidden, such as Jumpscare, gets an inactive object; every other
            // name gets an active one.
            GameObject made = new GameObject(field.Name, parent, !hidden.Contains(field.Name));
            if (field.FieldType == typeof(GameObject))
            {
                field.SetValue(behaviour, made);
            }
            else if (field.FieldType == typeof(Transform))
            {
                field.SetValue(behaviour, made.transform);
            }
            else
            {
                // Any other field type is added as a component of that type through
                // AddComponent<T>, built at run time for the field's type.
                field.SetValue(behaviour, typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(field.FieldType).Invoke(made, null));
            }
        }
    }
}
