/*
 * Drives a car that orbits the game's rotate point: Start copies the mesh and material of the
 * selected character prefab onto this object, sets up the smoke and lights, and picks a random
 * orbit direction. Each frame Update turns the car around GameManager.Instance.playerRotatePoint,
 * at normalSpeed while waiting and, during play, at a speed set by holding the mouse on the right
 * or left half of the screen. A trigger hit on a Car or Obstacle during play ends the run: it
 * raises PlayerDied, shows an interstitial ad, logs an analytics event and spawns burn particles.
 */
using System;
using UnityEngine;

using Firebase;
using Firebase.Analytics;
public class PlayerController : MonoBehaviour
{
    [Header("Objects References")]
    public ParticleSystem smoke;
    public GameObject tailLight;
    public GameObject spotLight;
    /// <summary>
    /// Degrees per second that Update uses during play; Start and each mouse release set it back to
    /// normalSpeed.
    /// </summary>
    [HideInInspector] public float speed;

    [Header("Gameplay Config")]
    public float normalSpeed;
    public float maxSpeed;
    public float minSpeed;

    private Rigidbody rigid;
    private MeshCollider meshCollider;

    private Vector3 moveDir;

    public static event Action PlayerDied;

    private void OnEnable()
    {
        GameManager.GameStateChanged += OnGameStateChanged;
    }
    private void OnDisable()
    {
        GameManager.GameStateChanged -= OnGameStateChanged;
    }

    private void Start()
    {
        meshCollider = GetComponent<MeshCollider>();

        // The current character index selects the prefab, and its shared mesh also goes to the
        // collider, so trigger hits follow the visible shape.
        GameObject playerPrefab = CharacterManager.Instance.characters[CharacterManager.Instance.CurrentCharacterIndex];

        Mesh mesh = playerPrefab.GetComponent<MeshFilter>().sharedMesh;
        Material material = playerPrefab.GetComponent<Renderer>().sharedMaterial;

        GetComponent<MeshFilter>().mesh = mesh;
        meshCollider.sharedMesh = mesh;
        GetComponent<Renderer>().material = material;

        rigid = GetComponent<Rigidbody>();
        speed = normalSpeed;

        // The system keeps playing with emission off, so Update can show or hide smoke by toggling
        // emission alone.
        smoke.Play();
        var smokeEmission = smoke.emission;
        smokeEmission.enabled = false;
        tailLight.SetActive(false);
        // The spotlight is on for every dayNight value except Day.
        spotLight.SetActive(GameManager.Instance.dayNight != DayNightSystem.Day);

        // Random.value lies in 0 to 1, so about half of the runs orbit around the down axis and
        // the rest around the up axis, with the y angle negated.
        if (UnityEngine.Random.value >= 0.5f)
        {
            moveDir = Vector3.down;
        }
        else
        {
            moveDir = Vector3.up;
            transform.eulerAngles = new Vector3(transform.eulerAngles.x, -transform.eulerAngles.y, transform.eulerAngles.z);
        }
    }

    private void Update()
    {
        if (GameManager.Instance.GameState == GameState.Waiting)
        {
            // RotateAround takes degrees, so with normalSpeed 30 at 60 frames per second the car
            // moves 0.5 degrees per frame.
            transform.RotateAround(GameManager.Instance.playerRotatePoint.position, moveDir, normalSpeed * Time.deltaTime);
        }
        else if (GameManager.Instance.GameState == GameState.Playing)
        {
            if (Input.GetMouseButton(0))
            {
                // Viewport x runs from 0 at the left edge to 1 at the right, so 0.5 or more means
                // the right half of the screen.
                if (Camera.main.ScreenToViewportPoint(Input.mousePosition).x >= 0.5f)
                {
                    speed = maxSpeed;
                    var smokeEmission = smoke.emission;
                    smokeEmission.enabled = true;
                    tailLight.SetActive(false);
                }
                else
                {
                    speed = minSpeed;
                    var smokeEmission = smoke.emission;
                    smokeEmission.enabled = false;
                    tailLight.SetActive(true);
                    // GetMouseButtonDown is true only on the press frame, so the brake sound plays
                    // once per press, not on every held frame.
                    if (Input.GetMouseButtonDown(0))
                    {
                        SgLib.SoundManager.Instance.PlaySound(SgLib.SoundManager.Instance.carBreak, true, 1f);
                    }
                }
            }
            // On the release frame this runs after the held branch, so the speed returns to
            // normalSpeed before the rotation below.
            if (Input.GetMouseButtonUp(0))
            {
                speed = normalSpeed;
                var smokeEmission = smoke.emission;
                smokeEmission.enabled = false;
                tailLight.SetActive(false);
            }
            transform.RotateAround(GameManager.Instance.playerRotatePoint.position, moveDir, speed * Time.deltaTime);
        }
    }

    private void OnGameStateChanged(GameState newState, GameState oldState)
    {
        if (newState == GameState.Playing)
        {
        }
    }

    public void Die()
    {
        Debug.Log("Player Die event");
        PlayerDied();
        PluginManager.SharedInstance.ShowInterstitialAds();
        FirebaseAnalytics.LogEvent("GameOver_Intertetial");

    }

    private void OnTriggerEnter(Collider other)
    {
        if (GameManager.Instance.GameState == GameState.Playing)
        {
            if (other.CompareTag("Car") || other.CompareTag("Obstacle"))
            {
                Debug.Log("ontriggerEnter");
                Camera.main.GetComponent<CameraController>().ShakeCamera();
                SgLib.SoundManager.Instance.PlaySound(SgLib.SoundManager.Instance.gameOver, true, 1f);
                if (GameManager.Instance.GameMode == GameMode.CollectCoins)
                {
                    GameManager.Instance.GameMode = GameMode.Hard;
                }

                tailLight.SetActive(false);
                smoke.Stop();
                // A Car hit also makes the rigidbody non-kinematic, so physics moves the car after
                // the crash.
                meshCollider.isTrigger = false;

                if (other.CompareTag("Car"))
                {
                    rigid.isKinematic = false;
                }
                Die();
                Burn();
            }
        }
    }

    private void Burn()
    {
        // Half a unit above the car, and parented to it so the fire moves with the body.
        ParticleSystem burn = Instantiate(GameManager.Instance.burnParticle, transform.position + new Vector3(0, 0.5f, 0), Quaternion.identity);
        burn.gameObject.SetActive(true);
        burn.transform.SetParent(transform);
        burn.Play(true);
    }
}
