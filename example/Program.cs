// The Unity host's part: builds the scene, sends the scripts their messages and feeds input.
using System.Linq;
using UnityEngine;

/// <summary>
/// Acts as the host loop. Its helpers write the static Input fields and broadcast lifecycle
/// messages to every GameObject in the scene list. The player field holds the car from the latest
/// BuildScene call, and Touch and Play read it.
/// </summary>
public static class Program
{
    public static PlayerController player;

    public static void Main()
    {
        BuildScene(DayNightSystem.Night);
        // Play runs 25 frames before it logs, so each logged line shows the state after those
        // frames.
        Play("circling");
        // This changes the state from Waiting to Playing and raises GameStateChanged(Playing,
        // Waiting).
        GameManager.Instance.StartGame();
        // The mouse goes to x = 0.75 × 1080 = 810 pixels.
        Press(0.75f);
        Play("right half held");
        // The mouse goes to x = 0.25 × 1080 = 270 pixels.
        Press(0.25f);
        Play("left half pressed");
        // buttonUp is true only during the next frame, because Frames clears it after the first
        // Update.
        Release();
        Play("released");
        Touch("Obstacle");
        Play("hit an obstacle");
        PluginManager plugins = PluginManager.SharedInstance;
        plugins.ShowBannerAds();
        plugins.ShowRewardedAds();
        plugins.HideBannerAds();
        plugins.DestroyBannerAds();
    }

    public static PlayerController BuildScene(DayNightSystem dayNight)
    {
        // The old objects are disabled before the list is cleared. This removes static event
        // subscriptions, such as GameManager's PlayerDied handler, so managers from earlier builds
        // stop reacting.
        Send("OnDisable");
        GameObject.scene.Clear();
        // AddComponent runs Awake and OnEnable immediately. Start is sent only at the end, after
        // all references are wired.
        new GameObject("Camera").AddComponent<Camera>().gameObject.AddComponent<CameraController>();

        GameManager gameManager = new GameObject("GameManager").AddComponent<GameManager>();
        gameManager.dayNight = dayNight;
        gameManager.playerRotatePoint = new GameObject("Pivot").transform;
        gameManager.burnParticle = new GameObject("Burn").AddComponent<ParticleSystem>();
        CharacterManager characters = new GameObject("Characters").AddComponent<CharacterManager>();
        characters.characters = new[] { new GameObject("Red"), new GameObject("Blue") };
        foreach (GameObject character in characters.characters)
        {
            character.AddComponent<MeshFilter>().sharedMesh = new Mesh();
            character.AddComponent<Renderer>().sharedMaterial = new Material();
        }
        // Index 1 selects "Blue". The test expects the car to take this object's mesh and
        // material.
        characters.CurrentCharacterIndex = 1;

        GameObject sound = new GameObject("Sound");
        sound.AddComponent<AudioSource>();
        // The AudioSource must be added first because PlaySound fetches it with GetComponent.
        // Awake has already set SoundManager.Instance, which the next line uses.
        sound.AddComponent<SgLib.SoundManager>().carBreak = new AudioClip { name = "car_break" };
        SgLib.SoundManager.Instance.gameOver = new AudioClip { name = "game_over" };

        GameObject plugins = new GameObject("Plugins");
        plugins.AddComponent<Admob_Manager>();
        plugins.AddComponent<FirebaseManager>();
        // Admob_Manager and FirebaseManager must exist in the scene before this point, because
        // their SharedInstance getters locate them through FindObjectOfType.
        PluginManager pluginManager = plugins.AddComponent<PluginManager>();
        pluginManager.Ad_App_ID = "app";
        pluginManager.Ad_Interstitial_ID = "interstitial";
        pluginManager.Ad_BannerID = "banner";
        pluginManager.Ad_Rewarded_ID = "rewarded";

        GameObject car = new GameObject("Player");
        // The car starts 5 units from the origin. Every position the test expects stays at that
        // radius, for example (3.54, 0, 3.54).
        car.transform.position = new Vector3(5f, 0f, 0f);
        car.transform.eulerAngles = new Vector3(0f, 30f, 0f);
        car.AddComponent<MeshFilter>();
        car.AddComponent<MeshCollider>().isTrigger = true;
        car.AddComponent<Renderer>();
        car.AddComponent<Rigidbody>().isKinematic = true;
        player = car.AddComponent<PlayerController>();
        player.smoke = new GameObject("Smoke").AddComponent<ParticleSystem>();
        player.tailLight = new GameObject("TailLight");
        player.spotLight = new GameObject("SpotLight");
        player.normalSpeed = 60f;
        player.maxSpeed = 120f;
        player.minSpeed = 30f;
        // Start reaches every object, including the camera, which records its position here.
        Send("Start");
        return player;
    }

    /// <summary>
    /// After each Update broadcast, the down and up flags are cleared so they last exactly one
    /// frame. The held flag, button, stays as Press or Release set it.
    /// </summary>
    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Send("Update");
            Input.buttonDown = Input.buttonUp = false;
        }
    }

    public static void Press(float widthShare)
    {
        // The share of the screen width becomes a pixel x position; y and z stay at 0.
        Input.mousePosition = new Vector3(widthShare * Camera.screenWidth, 0f, 0f);
        Input.button = Input.buttonDown = true;
    }

    public static void Release()
    {
        Input.button = false;
        Input.buttonUp = true;
    }

    public static void Touch(string tag)
    {
        // This creates a new tagged object holding a Collider. The object also joins the scene
        // list. Only the player's components receive the message, and a one-parameter
        // OnTriggerEnter is passed the collider.
        player.gameObject.SendMessage("OnTriggerEnter", new GameObject(tag) { tag = tag }.AddComponent<Collider>());
    }

    private static void Send(string message)
    {
        // The list is copied first because handlers can create GameObjects, which appends to the
        // scene list. Changing a List while it is being enumerated throws.
        GameObject.scene.ToList().ForEach(gameObject => gameObject.SendMessage(message));
    }

    private static void Play(string step)
    {
        // 25 frames at a deltaTime of 0.02 make 0.5 seconds of simulated time.
        Frames(25);
        Debug.Log($"{step}: {GameManager.Instance.GameState}, speed {player.speed}, smoke {player.smoke.emission.enabled}, tail light {player.tailLight.activeSelf}, position {player.transform.position}");
    }
}
