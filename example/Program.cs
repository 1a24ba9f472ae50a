// The start: it does the host's part of Unity. It lays out in code the project settings, the
// Resources assets and the build's scenes (0 Menu, 1 Arena), as the editor's files would, with
// blank placeholders for art and sound, then plays frames from typed lines.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The start of the game.
/// </summary>
public static class Program
{
    /// <summary>
    /// Input buttons of the UI keys; each is the name of its button.
    /// </summary>
    public static readonly string[] buttons = { "Start", "Pause", "Restart", "Next", "Quit", "Attach", "Detach", "Repair", "Play", "Low", "Medium", "High" };

    /// <summary>
    /// Set by the first Setup call so that later calls return at once and never register the
    /// layers, inputs, resources or scenes twice.
    /// </summary>
    static bool ready;
    /// <summary>
    /// Placeholder clip made in Setup and handed to every scene's soundtrack manager in Common as
    /// its default clip.
    /// </summary>
    static AudioClip menuClip;
    /// <summary>
    /// Crate prop made once in Setup and reused by Arena as the prop that ZD_PropsManager spreads
    /// over its areas.
    /// </summary>
    static ZD_Prop crate;

    /// <summary>
    /// Project settings, Resources assets and the build's scenes.
    /// </summary>
    public static void Setup()
    {
        if (ready)
            return;
        ready = true;

        // Project settings.
        Host.Layers("Enemy", "WheelCollider", "Weapon");
        // Registers one input button per UI key name; ZD_UIKeyInvoker on each button made by
        // Button reads the button of the same name, and Main's press command accepts only these
        // names.
        Host.Inputs(buttons);
        // Axes that Main's hold command can set.
        Host.Inputs("Vertical", "Horizontal");
        menuClip = AudioClip.Create("Menu Theme", 1, 1, 44100, false);

        // ZD_Settings: explosion, points popup and enemy HP canvas.
        ZD_Settings settings = ScriptableObject.CreateInstance<ZD_Settings>();
        // The points and HP canvases are given a UI script and a child Text or Slider;
        // ZD_Enemy.Start, for one, copies hpCanvas above each zombie and takes the first Slider in
        // it.
        settings.explosion = Host.Prefab("Explosion");
        settings.pointsCanvas = Host.Prefab("Points Canvas");
        settings.pointsCanvas.AddComponent<ZD_UIPoints>();
        Add<Text>("Points", settings.pointsCanvas);
        settings.hpCanvas = Host.Prefab("HP Canvas");
        settings.hpCanvas.AddComponent<ZD_UIHealth>();
        Add<Slider>("Enemy HP", settings.hpCanvas);
        Host.Resource("ZD_Settings", settings);

        // ZD_Waves: walkers and throwers.
        GameObject stone = Host.Prefab("Stone");
        stone.AddComponent<ZD_ThrowedObject>();
        Box(stone, Vector3.zero, Vector3.one * 0.5f, true);
        // Walkers get no thrown object and a 2 m range, so they only stand and animate when close;
        // throwers get the stone and a 12 m range, so they stop farther off and throw every
        // attackInterval seconds.
        GameObject walker = Zombie("Walker", null, 2f), thrower = Zombie("Thrower", stone.GetComponent<ZD_ThrowedObject>(), 12f);
        ZD_Waves waves = ScriptableObject.CreateInstance<ZD_Waves>();
        // Kill points per wave, with 10 per walker and 20 per thrower: wave 1 is 2×10 + 1×20 = 40
        // plus 50 for completion, and wave 2 is 3×10 + 2×20 = 70 plus 100.
        waves.wave = new[] { Wave(walker, 2, thrower, 1, 50, "Wave 1 Theme"), Wave(walker, 3, thrower, 2, 100, "Wave 2 Theme") };
        Host.Resource("ZD_Waves", waves);

        // ZD_PlayerVehicles: one vehicle with a blade.
        GameObject blade = Host.Prefab("Blade");
        ZD_Weapon weapon = blade.AddComponent<ZD_Weapon>();
        Box(blade, Vector3.zero, new Vector3(3f, 2f, 3f), true);
        // The sparks sit on a child of the blade; Print reports whether their emission is enabled.
        weapon.particles = Add<ParticleSystem>("Sparks", blade);

        GameObject vehicle = Host.Prefab("Vehicle");
        vehicle.AddComponent<Rigidbody>();
        vehicle.AddComponent<RCC_CarControllerV3>().chassis = Child("Chassis", vehicle, Vector3.zero);
        // The editor sends Reset when the component is added.
        ZD_Weapons weapons = vehicle.AddComponent<ZD_Weapons>();
        weapons.Reset();
        ZD_WeaponData.WeaponLocation location = new ZD_WeaponData.WeaponLocation();
        // Find looks for a direct child named Weapon Locations, so this line relies on that child
        // being there by now; if it were missing, Find would return null and .gameObject would
        // throw.
        location.location = Child("Blade", vehicle.transform.Find("Weapon Locations").gameObject, new Vector3(0f, 0.5f, 3.5f)).transform;
        weapons.weapons = new[] { new ZD_WeaponData { weaponName = "Blade", weaponPrefab = weapon, weaponLocation = new[] { location } } };
        ZD_PlayerManager player = vehicle.AddComponent<ZD_PlayerManager>();
        Box(vehicle, Vector3.zero, new Vector3(2f, 1.5f, 4f), false);
        // Integer arithmetic places the four wheels at the chassis corners: i = 0..3 give x = -1,
        // 1, -1, 1 and z = -1.5, -1.5, 1.5, 1.5, all at y = -0.5.
        for (int i = 0; i < 4; i++)
            Child("Wheel", vehicle, new Vector3(i % 2 * 2 - 1, -0.5f, i / 2 * 3 - 1.5f)).AddComponent<WheelCollider>();
        ZD_PlayerVehicles vehicles = ScriptableObject.CreateInstance<ZD_PlayerVehicles>();
        vehicles.playerVehicles = new[] { new ZD_PlayerVehicles.SelectablePlayerVehicles { vehicle = player, unlocked = true } };
        Host.Resource("ZD_PlayerVehicles", vehicles);

        // A prop.
        crate = Host.Prefab("Crate").AddComponent<ZD_Prop>();
        crate.transform.position = new Vector3(0f, 1f, 0f);
        // The trigger box is stored as the prop's trigger collider, 2 m on each side and centred
        // on the crate.
        crate.triggerCollider = Box(crate.gameObject, Vector3.zero, new Vector3(2f, 2f, 2f), true);

        Host.Scene("Menu", Menu);
        Host.Scene("Arena", Arena);
    }

    /// <summary>
    /// Builds a zombie prefab with an animator on a Model child, enemy stats and a 1×2×1 body box
    /// raised 1 m so its base sits at the object's origin.
    /// </summary>
    static GameObject Zombie(string name, ZD_ThrowedObject throwed, float range)
    {
        GameObject zombie = Host.Prefab(name);
        zombie.AddComponent<ZD_ZombieAnimator>().animator = new[] { Add<Animator>("Model", zombie) };
        ZD_Enemy enemy = zombie.AddComponent<ZD_Enemy>();
        enemy.throwedObject = throwed;
        enemy.attackRange = range;
        Box(zombie, new Vector3(0f, 1f, 0f), new Vector3(1f, 2f, 1f), false);
        return zombie;
    }

    /// <summary>
    /// Both waves load the Arena scene; the names of the units only label ZD_EnemyData, while the
    /// prefabs decide what spawns.
    /// </summary>
    static ZD_Waves.Wave Wave(GameObject walker, int walkers, GameObject thrower, int throwers, int points, string soundtrack)
    {
        // The soundtrack is a one-sample placeholder clip carrying the given name.
        ZD_Waves.Wave wave = new ZD_Waves.Wave { sceneName = "Arena", waveCompletedPoints = points, soundtrack = AudioClip.Create(soundtrack, 1, 1, 44100, false) };
        wave.waveUnit = new[] { new ZD_WaveUnit { enemy = walker, amount = walkers, name = "Walker", points = 10 }, new ZD_WaveUnit { enemy = thrower, amount = throwers, name = "Thrower", points = 20 } };
        return wave;
    }

    // Scene 0: the garage with the selected vehicle and its weapon buttons.
    static void Menu()
    {
        Common();
        ZD_GamePlayManager game = new GameObject("Game Play Manager").AddComponent<ZD_GamePlayManager>();
        // Spawns the selected vehicle from ZD_PlayerVehicles into the garage; the buttons below
        // act on this copy's ZD_Weapons.
        ZD_Weapons garage = UnityEngine.Object.Instantiate(ZD_PlayerVehicles.Instance.playerVehicles[ZD_API.GetSelectedVehicle()].vehicle).GetComponent<ZD_Weapons>();
        GameObject canvas = new GameObject("Canvas");
        Button("Attach", canvas).onClick.AddListener(() => garage.AttachWeapon("Blade"));
        Button("Detach", canvas).onClick.AddListener(() => garage.DetachWeapon("Blade"));
        // Binds Repair on whatever element 0 of the weapons array is at scene build time, so a
        // later swap of that array element is not seen by this button.
        Button("Repair", canvas).onClick.AddListener(garage.weapons[0].Repair);
        // NextGame loads the scene of the latest saved wave, which is Arena for both waves.
        Button("Play", canvas).onClick.AddListener(game.NextGame);
    }

    // Scene 1: the arena with its managers and the game's menus.
    static void Arena()
    {
        Common();
        ZD_GamePlayManager game = new GameObject("Game Play Manager").AddComponent<ZD_GamePlayManager>();
        // The player's vehicle spawns 0.75 m above the manager's origin.
        game.spawnPoint = Child("Spawn Point", game.gameObject, new Vector3(0f, 0.75f, 0f)).transform;
        ZD_WaveManager waveManager = new GameObject("Wave Manager").AddComponent<ZD_WaveManager>();
        waveManager.spawnPoints = new Transform[6];
        // Six enemy spawn points lie in a line along z at 25, 40, 55, 70, 85 and 100 m; StartWave
        // picks among them with Random.Range, which Main seeds.
        for (int i = 0; i < 6; i++)
            waveManager.spawnPoints[i] = Child("Spawn Point", waveManager.gameObject, new Vector3(0f, 0f, 25f + 15f * i)).transform;
        ZD_PropsManager props = new GameObject("Props Manager").AddComponent<ZD_PropsManager>();
        // One spawn area, a 10×2×60 box centred on a child at (20, 1, 50), so it spans x 15 to 25
        // and z 20 to 80.
        props.spawnableAreas = new[] { Box(Child("Area", props.gameObject, new Vector3(20f, 1f, 50f)), Vector3.zero, new Vector3(10f, 2f, 60f), false) };
        props.props = new[] { new ZD_PropData { prop = crate, amount = 8 } };

        GameObject canvas = new GameObject("Canvas"), options = Child("Options", canvas, Vector3.zero);
        ZD_Options optionsMenu = options.AddComponent<ZD_Options>();
        optionsMenu.low = Quality("Low", optionsMenu);
        optionsMenu.med = Quality("Medium", optionsMenu);
        optionsMenu.high = Quality("High", optionsMenu);
        optionsMenu.masterVolume = Add<Slider>("Volume", options);
        // The slider's value argument is ignored; SetMasterVolume is handed the slider itself.
        optionsMenu.masterVolume.onValueChanged.AddListener(value => optionsMenu.SetMasterVolume(optionsMenu.masterVolume));
        // The value text is a child of the volume slider, where ZD_SliderTextReader sits on it.
        Add<Text>("Volume Value", optionsMenu.masterVolume.gameObject).gameObject.AddComponent<ZD_SliderTextReader>();

        ZD_UIManager ui = canvas.AddComponent<ZD_UIManager>();
        ui.options = options;
        ui.entrance = Child("Entrance", canvas, Vector3.zero);
        Button("Start", ui.entrance).onClick.AddListener(ui.StartGame);

        ui.gamePlay = Child("Game Play", canvas, Vector3.zero);
        ui.waveTexts = new[] { Add<Text>("Wave", ui.gamePlay) };
        ui.hpSlider = Add<Slider>("HP", ui.gamePlay);
        ui.armorSlider = Add<Slider>("Armor", ui.gamePlay);
        ui.enemySliders = new[] { Add<Slider>("Enemies 1", ui.gamePlay), Add<Slider>("Enemies 2", ui.gamePlay) };
        // Each enemy slider gets a child text named after it, such as Enemies 1 Count.
        foreach (Slider slider in ui.enemySliders)
            Add<Text>(slider.name + " Count", slider.gameObject);
        Text countDown = Add<Text>("Countdown", ui.gamePlay);
        countDown.text = "Get ready";
        ui.countDown = countDown.gameObject;
        // The countdown text is built active and then hidden.
        ui.countDown.SetActive(false);
        Button("Pause", ui.gamePlay).onClick.AddListener(ui.PauseGame);

        ui.gameOver = Child("Game Over", canvas, Vector3.zero);
        ui.waveOver = Child("Wave Over", canvas, Vector3.zero);
        // Each of these arrays holds the Game Over text first and the Wave Over text second.
        ui.killedZombiesTexts = new[] { Add<Text>("Killed", ui.gameOver), Add<Text>("Killed", ui.waveOver) };
        ui.earnedCoinsTexts = new[] { Add<Text>("Earned", ui.gameOver), Add<Text>("Earned", ui.waveOver) };
        ui.earnedWaveCoinsTexts = new[] { Add<Text>("Wave Coins", ui.gameOver), Add<Text>("Wave Coins", ui.waveOver) };
        ui.currentCoinsTexts = new[] { Add<Text>("Coins", ui.gameOver), Add<Text>("Coins", ui.waveOver) };
        Button("Next", ui.waveOver).onClick.AddListener(ui.NextGame);
        foreach (GameObject menu in new[] { ui.gameOver, ui.waveOver })
        {
            Button("Restart", menu).onClick.AddListener(ui.RestartGame);
            Button("Quit", menu).onClick.AddListener(ui.QuitGame);
        }
        // Every menu is built while active, so the components added to it are woken as they are
        // added, and only then hidden; what shows first is left to ZD_UIManager.
        foreach (GameObject menu in new[] { ui.entrance, ui.gamePlay, ui.gameOver, ui.waveOver, options })
            menu.SetActive(false);
    }

    static void Common()
    {
        // Tagged MainCamera so code that looks up the main camera by tag can find it.
        GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        camera.transform.position = new Vector3(0f, 10f, -10f);
        GameObject soundtrack = new GameObject("Soundtrack");
        soundtrack.AddComponent<AudioSource>();
        soundtrack.AddComponent<ZD_SoundtrackManager>().defaultClip = menuClip;
    }

    /// <summary>
    /// Each quality button also carries an Image, which SetQuality receives on click and which
    /// ZD_Options keeps as low, med or high.
    /// </summary>
    static Image Quality(string name, ZD_Options options)
    {
        Button button = Button(name, options.gameObject);
        Image image = button.gameObject.AddComponent<Image>();
        button.onClick.AddListener(() => options.SetQuality(image));
        return image;
    }

    /// <summary>
    /// The button's object name doubles as the key input of its ZD_UIKeyInvoker, so it should be
    /// one of the names in buttons.
    /// </summary>
    static Button Button(string name, GameObject parent)
    {
        Button button = Add<Button>(name, parent);
        button.gameObject.AddComponent<ZD_UIKeyInvoker>().input = name;
        return button;
    }

    static GameObject Child(string name, GameObject parent, Vector3 localPosition)
    {
        GameObject child = new GameObject(name);
        // With worldPositionStays false the child keeps its own local values, and the local
        // position set next is taken relative to the parent.
        child.transform.SetParent(parent.transform, false);
        child.transform.localPosition = localPosition;
        return child;
    }

    static T Add<T>(string name, GameObject parent) where T : Component
    {
        return Child(name, parent, Vector3.zero).AddComponent<T>();
    }

    static BoxCollider Box(GameObject owner, Vector3 center, Vector3 size, bool trigger)
    {
        BoxCollider box = owner.AddComponent<BoxCollider>();
        box.center = center;
        box.size = size;
        box.isTrigger = trigger;
        return box;
    }

    /// <summary>
    /// Starts scene 0 and plays it from typed lines until the input ends.
    /// </summary>
    public static void Main()
    {
        Setup();
        // A fixed seed makes the picks of spawn points, and so each run of typed lines,
        // repeatable.
        UnityEngine.Random.InitState(1);
        Host.Launch();
        // One frame of 0.02 s runs before the first screen is printed.
        Host.Frame(0.02f);
        Print();
        for (string line; (line = Console.ReadLine()) != null; )
        {
            // The number is always read from the last word: for "slide Volume 0.5" the name is
            // Volume and the value is 0.5, and for "wait 2" the value is 2.
            string[] word = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            string name = word.Length > 1 ? word[1] : "";
            float value;
            bool number = float.TryParse(word.Length > 0 ? word[word.Length - 1] : "", NumberStyles.Float, CultureInfo.InvariantCulture, out value);
            // Commands are checked in order and the first whose word count, keyword and name all
            // fit is run; any other line is echoed back and skips the frame and the print.
            if (word.Length == 2 && word[0] == "press" && Array.IndexOf(buttons, name) >= 0)
                Host.Press(name);
            else if (word.Length == 2 && word[0] == "click" && Find<Button>(name))
                Find<Button>(name).onClick.Invoke();
            else if (word.Length == 3 && word[0] == "slide" && number && Find<Slider>(name))
                Find<Slider>(name).value = value;
            else if (word.Length == 3 && word[0] == "hold" && number && (name == "Vertical" || name == "Horizontal"))
                Host.Hold(name, value);
            else if (word.Length == 2 && word[0] == "wait" && number && value >= 0f)
                Host.Play(value);
            else
            {
                Console.WriteLine("Can't read: " + line);
                continue;
            }
            // Each command other than wait and hold is followed by one 0.02 s frame, so a click or
            // press takes effect before the print; hold only sets the axis, which advances with
            // the next frame or wait.
            if (word[0] != "wait" && word[0] != "hold")
                Host.Frame(0.02f);
            Print();
        }
    }

    /// <summary>
    /// The active component of that object name.
    /// </summary>
    public static T Find<T>(string name) where T : Component
    {
        // Returns the first component in Host.Active's order whose object name matches, or null
        // when none does; objects with the same name, such as the two Killed texts, give only the
        // first.
        foreach (T found in Host.Active<T>())
            if (found.name == name)
                return found;
        return null;
    }

    // The screen: the scene, the UI and the objects of the world.
    static void Print()
    {
        Console.WriteLine("== " + SceneManager.GetActiveScene().name + ", currency " + ZD_API.GetCurrency());
        Show<Text>("Text", t => t.text);
        Show<Slider>("Slider", s => s.value + " / " + s.maxValue);
        Show<Image>("Image", i => i.color.ToString());
        Show<Button>("Button", b => "");
        // Assumes the vehicle has ZD_Weapons with at least one weapon, as the one vehicle built in
        // Setup does.
        Show<ZD_PlayerManager>("Vehicle", p => "HP " + p.hp + ", armor " + p.armor + ", score " + p.currentScore + ", wear " + p.GetComponent<ZD_Weapons>().weapons[0].weaponDamaged + " at " + p.transform.position);
        Show<ZD_Weapon>("Weapon", w => (w.particles.emission.enabled ? "sparks" : "no sparks") + " at " + w.transform.position);
        Show<ZD_Enemy>("Enemy", e => Animation(e.GetComponent<ZD_ZombieAnimator>()) + " at " + e.transform.position);
        Show<ZD_Prop>("Prop", p => "at " + p.transform.position);
        Show<ZD_ThrowedObject>("Thrown", t => "at " + t.transform.position);
    }

    static void Show<T>(string kind, Func<T, string> state) where T : Component
    {
        foreach (T shown in Host.Active<T>())
            Console.WriteLine(kind + " " + shown.name + ": " + state(shown));
    }

    static string Animation(ZD_ZombieAnimator zombie)
    {
        // Reads layer 0 of the first animator and returns the first of the five state names it
        // matches, or an empty string when it matches none.
        AnimatorStateInfo state = zombie.animator[0].GetCurrentAnimatorStateInfo(0);
        foreach (string name in new[] { zombie.standingUp, zombie.moving, zombie.attacking, zombie.hit, zombie.dying })
            if (state.IsName(name))
                return name;
        return "";
    }
}
