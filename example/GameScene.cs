/*
 * Builds the whole scene tree in code under a root kept inactive while it is filled, sets each
 * component's serialized fields by reflection, and then lets the objects wake. After that it steps
 * the frame loop at a fixed rate and reports the visible state as one line of text. Objects used
 * only as templates sit under a separate Prefabs root that is never activated. The public fields
 * keep handles to the built objects, and TopScreen, LevelUpScreen and Status read the scene
 * through them, so they hold only after Load has returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using PrilaLia;
using UI;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// What the game's scene and prefabs hold, built in code with blank placeholders for the art, and
/// the frame loop that runs it, as the engine would.
/// </summary>
public class GameScene
{
    /// <summary>
    /// Fixed step of one sixtieth of a second; RunSeconds turns a span of time into a count of
    /// these frames.
    /// </summary>
    public const float FRAME_TIME = 1.0f / 60.0f;

    public GameObject Root;
    public Canvas Canvas;
    public Car Car;
    public GameObject CarBody;
    public GameObject[] Liveries;
    public Transform Camera;
    public GameObject Countdown;
    public GameObject Perfect;
    public Text PerfectText;

    /// <summary>
    /// Loads the scene anew, as the engine loads a single scene: the old one goes, every
    /// serialized field is set, and then the objects wake.
    /// </summary>
    public static GameScene Load()
    {
        Engine.Clear();
        GameScene scene = new GameScene();
        scene.Build();
        scene.Root.SetActive(true);
        return scene;
    }

    private void Build()
    {
        Root = Make("Scene", null);
        // Kept inactive while building so that no component under it wakes before its fields are
        // set; Load activates it last.
        Root.SetActive(false);
        GameObject prefabs = Make("Prefabs", null);
        // Never activated and not under Root, so the templates made below it stay inactive.
        prefabs.SetActive(false);

        // Only the object is made here; its ScreenManager component is added further down, once
        // both screens exist to fill its list.
        GameObject screenManager = Make("ScreenManager", Root.transform);
        Canvas = Make("Canvas", Root.transform).AddComponent<Canvas>();
        Countdown = Make("321Go", Canvas.transform);
        Countdown.AddComponent<AnimEvents>();
        // Inactive until the game shows it; Status reports "countdown" while it is active.
        Countdown.SetActive(false);
        Perfect = Make("Perfect", Canvas.transform);
        // This animator goes to GameController as its perfect sequence, and Status shows
        // PerfectText whenever Perfect is active.
        Animator perfectAnimator = Perfect.AddComponent<Animator>();
        PerfectText = Make("PerfectText", Perfect.transform).AddComponent<Text>();
        Perfect.SetActive(false);

        // Three materials named Track0, Track1 and Track2; the first is also handed to
        // TrackGenerator as its track material, so both managers hold the same object.
        Material[] trackMaterials = Placeholders<Material>("Track", 3);
        // The names, materials and transparent materials here, like the liveries and material
        // arrays in BuildCar, are each three long.
        Add<LiveryManager>(Make("LiveryManager", Root.transform),
            ("m_liveryNames", new[] { "Red", "Blue", "Gold" }),
            ("m_trackMaterials", trackMaterials),
            ("m_transparentTrackMaterials", Placeholders<Material>("TransparentTrack", 3)));

        GameObject pole = Make("Pole", prefabs.transform);
        pole.AddComponent<Pole>();
        pole.AddComponent<MeshRenderer>();
        GameObject flag = Make("Flag", prefabs.transform);
        flag.AddComponent<MeshRenderer>();
        GameObject trackSection = Make("TrackSection", prefabs.transform);
        trackSection.AddComponent<MeshFilter>();
        trackSection.AddComponent<MeshRenderer>();
        // A count of one gives an unsuffixed name, so the end section material is called just
        // EndSection.
        Add<TrackGenerator>(Make("TrackGenerator", Root.transform),
            ("m_trackWidth", 6.0f),
            ("m_initialDirection", 0.0f),
            ("m_trackThickness", 0.5f),
            ("m_polePrefab", pole),
            ("m_flagPrefab", flag),
            ("m_trackSectionPrefab", trackSection.AddComponent<TrackSection>()),
            ("m_endSectionMaterial", Placeholders<Material>("EndSection", 1)[0]),
            ("m_trackMaterial", trackMaterials[0]),
            ("m_semiTransparentMaterial", Placeholders<Material>("SemiTransparent", 1)[0]));

        SoundList sounds = Make("SoundList", Root.transform).AddComponent<SoundList>();
        // DeclaredOnly keeps to SoundList's own public fields; each must be an AudioClip or an
        // AudioClip array, or SetValue throws.
        foreach (FieldInfo field in typeof(SoundList).GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public))
        {
            // Array fields get three clips and the others one, so SkidSounds holds SkidSounds0 to
            // SkidSounds2 while Crashed holds a clip named Crashed.
            field.SetValue(sounds, field.FieldType.IsArray ? Placeholders<AudioClip>(field.Name, 3) : Placeholders<AudioClip>(field.Name, 1)[0]);
        }
        GameObject soundManager = Make("SoundManager", Root.transform);
        // The AudioSource sits on the same object as the manager that plays through it.
        Add<SimpleSoundManager>(soundManager, ("m_audioSource", soundManager.AddComponent<AudioSource>()));

        // The car comes before the camera rig and the controllers because their fields point at
        // it.
        BuildCar();
        GameObject cameraRig = Make("CameraRig", Root.transform);
        Add<CameraController>(cameraRig, ("m_target", Car.transform));
        Camera = Make("Camera", cameraRig.transform).transform;
        // The camera sits 8 units up and 10 back under the rig, so as the rig follows the car the
        // camera keeps that offset.
        Camera.localPosition = new Vector3(0.0f, 8.0f, -10.0f);
        CameraShake cameraShake = Camera.gameObject.AddComponent<CameraShake>();
        // The car's component exists already, so this last field is set directly once the camera's
        // shake exists.
        Set(Car, "m_cameraShake", cameraShake);

        // The start screen comes first in the list and the game screen second.
        Add<ScreenManager>(screenManager, ("m_screens", new UI.Screen[] { BuildStartScreen(prefabs), BuildGameScreen(prefabs) }));
        // GameManager receives the scene's car as its car prefab and levels 2 and 4 as its
        // level-up levels.
        Add<GameManager>(Make("GameManager", Root.transform),
            ("m_canvas", Canvas),
            ("m_carPrefab", Car),
            ("m_levelUpLevels", new[] { 2, 4 }));

        GameObject fireworks = Make("Fireworks", prefabs.transform);
        fireworks.AddComponent<ParticleSystem>();
        fireworks.AddComponent<CFX_AutoStopLoopedEffect>();
        GameObject levelUp = Make("LevelUpScreen", prefabs.transform);
        // The level-up template carries one Text, LiveryName, which Status reads as the first Text
        // under a shown level-up screen.
        Add<LevelUpScreen>(levelUp, ("m_liveryName", Make("LiveryName", levelUp.transform).AddComponent<Text>()));
        // The camera animator is added to the rig, while CameraShake sits on the camera under it.
        Add<GameController>(Make("GameController", Root.transform),
            ("m_car", Car),
            ("m_321_go", Countdown),
            ("m_perfectSequence", perfectAnimator),
            ("m_perfectText", PerfectText),
            ("m_cameraAnimator", cameraRig.AddComponent<Animator>()),
            ("m_fireworksPrefab", fireworks),
            ("m_levelUpScreen", levelUp.GetComponent<LevelUpScreen>()));
    }

    /// <summary>
    /// Builds Car, with Body under it holding three liveries and the Driver, whose two shoulders
    /// each hold a hand; the components come last so their fields can point at the whole tree.
    /// </summary>
    private void BuildCar()
    {
        GameObject car = Make("Car", Root.transform);
        CarBody = Make("Body", car.transform);
        // Livery0, Livery1 and Livery2 under the body.
        Liveries = Enumerable.Range(0, 3).Select(i => Make("Livery" + i, CarBody.transform)).ToArray();
        GameObject driver = Make("Driver", CarBody.transform);
        Transform[] hands = new Transform[2];
        string[] sides = { "Left", "Right" };
        for (int i = 0; i < 2; i++)
        {
            GameObject shoulder = Make(sides[i] + "Shoulder", driver.transform);
            // Index 0 is the left side at x = -0.3 and index 1 the right at 0.3, both 1.2 up; each
            // hand sits 0.5 below and 0.2 ahead of its shoulder, and hands keeps that
            // left-then-right order.
            shoulder.transform.localPosition = new Vector3(i == 0 ? -0.3f : 0.3f, 1.2f, 0.0f);
            hands[i] = Make(sides[i] + "Hand", shoulder.transform).transform;
            hands[i].localPosition = new Vector3(0.0f, -0.5f, 0.2f);
        }
        // CarCosmetics goes on before Car on the same object; its renderers are added to Body and
        // Driver.
        Add<CarCosmetics>(car,
            ("m_liveries", Liveries),
            ("m_characterMaterials", Placeholders<Material>("Character", 3)),
            ("m_carMaterials", Placeholders<Material>("Car", 3)),
            ("m_carRenderer", CarBody.AddComponent<MeshRenderer>()),
            ("m_ragdollRenderer", driver.AddComponent<SkinnedMeshRenderer>()));
        // CarRotator is added to Body and Ragdoll to Driver inside this call, so each is set up
        // before Car stores it. The hand travel curve runs straight from (0,0) to (1,1), so it
        // returns its input between 0 and 1 (0.25 gives 0.25) and holds 0 below and 1 above.
        Car = Add<Car>(car,
            ("m_carRotator", Add<CarRotator>(CarBody, ("m_springStrength", 200.0f), ("m_damping", 28.0f))),
            ("m_ragdoll", Add<Ragdoll>(driver,
                ("m_hands", hands),
                ("m_handTravelDuration", 0.2f),
                ("m_handTravelCurveX", new AnimationCurve(new Keyframe(0.0f, 0.0f), new Keyframe(1.0f, 1.0f))),
                ("m_ragdollRotationSpeed", 360.0f))),
            ("m_driverAnimator", driver.AddComponent<Animator>()));
    }

    private static UI.Screen BuildStartScreen(GameObject prefabs)
    {
        GameObject screen = Make("StartScreen", prefabs.transform);
        // Like every screen, it is built under Prefabs, with its screen ID and a level number
        // label.
        return Add<StartScreen>(screen,
            ("m_screenID", ScreenID.START_SCREEN),
            ("m_levelNumber", Make("LevelNumber", screen.transform).AddComponent<Text>()));
    }

    private static UI.Screen BuildGameScreen(GameObject prefabs)
    {
        GameObject screen = Make("GameScreen", prefabs.transform);
        // Built with a RectTransform rather than through Make, so its size can be set to 400 by
        // 20.
        GameObject bar = new GameObject("ProgressBar", typeof(RectTransform));
        bar.transform.SetParent(screen.transform, false);
        ((RectTransform)bar.transform).sizeDelta = new Vector2(400.0f, 20.0f);
        GameObject tutorial = Make("Tutorial", screen.transform);
        // The prompts are named so Status can find them, and they start inactive, so they show in
        // its list only once they are activated.
        GameObject[] prompts = new[] { "TouchToTurn", "KeepHolding", "ReleaseNow" }.Select(n => Make(n, tutorial.transform)).ToArray();
        foreach (GameObject prompt in prompts)
        {
            prompt.SetActive(false);
        }
        // The prompts are passed in the order they were named.
        Add<Tutorial>(tutorial, ("m_touchToTurn", prompts[0]), ("m_keepHolding", prompts[1]), ("m_releaseNow", prompts[2]));
        // The Marker goes under the progress bar, and Status prints its local x; Fade and
        // LevelComplete are also names Status looks for.
        return Add<GameScreen>(screen,
            ("m_screenID", ScreenID.GAMEPLAY_SCREEN),
            ("m_completionMarker", Make("Marker", bar.transform).transform),
            ("m_thisLevelNumber", Make("ThisLevel", screen.transform).AddComponent<Text>()),
            ("m_nextLevelNumber", Make("NextLevel", screen.transform).AddComponent<Text>()),
            ("m_levelCompleteSequence", Make("LevelComplete", screen.transform)),
            ("m_fullScreenFade", Make("Fade", screen.transform)));
    }

    private static GameObject Make(string name, Transform parent)
    {
        GameObject go = new GameObject(name);
        // Passing false keeps the new object at its local origin under the parent; a null parent
        // leaves it at the top of the hierarchy.
        go.transform.SetParent(parent, false);
        return go;
    }

    private static T[] Placeholders<T>(string use, int count) where T : UnityEngine.Object, new()
    {
        // Only counts above one add an index, so ("Character", 3) gives Character0 to Character2
        // and ("EndSection", 1) gives EndSection; a count of zero gives an empty array.
        return Enumerable.Range(0, count).Select(i => new T { name = count > 1 ? use + i : use }).ToArray();
    }

    private static T Add<T>(GameObject go, params (string field, object value)[] fields) where T : Component
    {
        // Fields are set in the order given, so a name passed twice ends with the later value; the
        // component is returned so calls can nest.
        T component = go.AddComponent<T>();
        foreach ((string field, object value) in fields)
        {
            Set(component, field, value);
        }
        return component;
    }

    /// <summary>
    /// Sets a serialized field, private ones and those of base classes too, as the scene does.
    /// </summary>
    private static void Set(object target, string field, object value)
    {
        // Starts at the runtime type and climbs the base classes; DeclaredOnly on each level
        // reaches private fields of a base, and the most derived match wins. A name that no class
        // in the chain declares goes past object, where t is null and GetField throws.
        for (Type t = target.GetType(); ; t = t.BaseType)
        {
            FieldInfo f = t.GetField(field, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (f != null)
            {
                f.SetValue(target, value);
                return;
            }
        }
    }

    public void RunSeconds(float seconds)
    {
        // Rounds to the nearest frame count with a floor of one: 0.5 s gives 30 frames, and 0.001
        // s or any negative span still runs one.
        int frames = Math.Max(1, (int)Math.Round(seconds / FRAME_TIME));
        for (int i = 0; i < frames; i++)
        {
            // Each frame advances by the fixed step, whatever the real time.
            Engine.RunFrame(FRAME_TIME);
        }
    }

    /// <summary>
    /// The screen on top of the canvas: the last one the screen manager put there.
    /// </summary>
    public UI.Screen TopScreen()
    {
        // Null when no screen is under the canvas.
        return Canvas.GetComponentsInChildren<UI.Screen>().LastOrDefault();
    }

    public LevelUpScreen LevelUpScreen()
    {
        // Null when no level-up screen is shown, including after OnContinuePressed has destroyed
        // it.
        return Canvas.GetComponentsInChildren<LevelUpScreen>().FirstOrDefault();
    }

    /// <summary>
    /// The active object of that name under the root, or null.
    /// </summary>
    public static GameObject Find(Component root, string name)
    {
        // The search includes root itself and takes the first match in the order
        // GetComponentsInChildren returns.
        return root == null ? null : root.GetComponentsInChildren<Transform>().Select(t => t.gameObject).FirstOrDefault(go => go.name == name);
    }

    public string Status()
    {
        UI.Screen top = TopScreen();
        // Every Text under the top screen, joined with commas; empty when there is no screen.
        string labels = top == null ? "" : string.Join(",", top.GetComponentsInChildren<Text>().Select(t => t.text));
        // Shifts the body's yaw by 270 and wraps it: 0 gives 270.0, 90 gives 0.0 and 180 gives
        // 90.0.
        float heading = (CarBody.transform.eulerAngles.y + 270.0f) % 360.0f;
        // Only the game screen has a Marker, so on the start screen this is null and the marker
        // field prints empty.
        GameObject marker = Find(top, "Marker");

        List<string> showing = new List<string>();
        if (Countdown.activeSelf)
        {
            showing.Add("countdown");
        }
        if (Perfect.activeSelf)
        {
            showing.Add(PerfectText.text);
        }
        // Each name appears only while Find reports an object of that name under the top screen.
        showing.AddRange(new[] { "TouchToTurn", "KeepHolding", "ReleaseNow", "Fade", "LevelComplete" }.Where(n => Find(top, n) != null));
        if (LevelUpScreen() != null)
        {
            // Index 0 is the LiveryName label the template was built with.
            showing.Add("level-up: " + LevelUpScreen().GetComponentsInChildren<Text>()[0].text);
        }

        // Only the first part goes through the invariant culture, so the position, heading,
        // distance and marker print with a decimal point; the second part holds only integers.
        return FormattableString.Invariant(
            $"screen={top?.name} labels={labels} | car={Car.transform.position} heading={heading:F1} distance={Car.DistanceTravelled():F1} marker={marker?.transform.localPosition.x:F1}") +
            $" | showing: {string.Join(", ", showing)} | saved level={GameManager.Instance.CurrentLevelNumber()} livery={LiveryManager.Instance.GetCurrentLiveryIndex()}";
    }
}
